/*
 * Holds the window-data classes that the device options dialog edits (basic display, worktype
 * list, foot pedal and hands-free), and the routines that copy DS5000 settings into
 * OptionManagement configuration records or write a model's settings to a text file. Each data
 * class deep-copies its reference members in Clone, so a cloned copy can be edited without
 * touching the original. The DS5000 writers read the manager's shared ds5000 fields and fill
 * ref-passed records in place, turning each enum choice into a numeric code. A locked setting is
 * recorded by writing the target device name as its user, and an unlocked one clears both group
 * and user. WriteDataToText picks a per-model set of fields by DeviceType, builds a
 * DeviceInfoDocument from them and writes it, logging any failure.
 */
using System;
using System.Text;
using System.Collections;
using System.Reflection;

using DSS.DeviceOperation;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{    
	public partial class DeviceInformationManager
	{
        #region define
		/// <summary>
		/// Display names resolved once through Glossary when the class is first used; each existing
		/// trailing comment gives the text the lookup is expected to return.
		/// </summary>
		private static readonly string _deviceNameDS9500 = Glossary.GetString(3020);	// "DS-9500"
		private static readonly string _deviceNameDS9100 = Glossary.GetString(3023);	// "DS-9100";
		private static readonly string _deviceNameDS9000 = Glossary.GetString(3021);	// "DS-9000";
		private static readonly string _deviceNameDS3500 = Glossary.GetString(2262);	// "DS-3500";
        #endregion
        /// <summary>
        /// Define the Display window data
        /// </summary>
        public class BasicDisplayWndData : ICloneable
        {
            #region Init
		    /// <summary>
		    /// Starts with a fresh BasicDisplaySetting so Clone can copy basicDisplayInfo without a
		    /// null check, and with PC time sync turned off.
		    /// </summary>
		    public BasicDisplayWndData()
		    {
			    this.basicDisplayInfo = new BasicDisplaySetting();
			    this.usePCTimeSetting = false;
		    }
            #endregion
            #region Public Members
            /// <summary>
            /// MemberwiseClone copies usePCTimeSetting by value but would share basicDisplayInfo,
            /// so that member is replaced with its own clone.
            /// </summary>
            public object Clone()
            {
                BasicDisplayWndData clonedObject = (BasicDisplayWndData)this.MemberwiseClone();
                clonedObject.basicDisplayInfo = (BasicDisplaySetting)this.basicDisplayInfo.Clone();

                return clonedObject;
            }

			public BasicDisplaySetting basicDisplayInfo;
			public bool usePCTimeSetting;
            #endregion
        }


        /// <summary>
        /// Define the worktype list window data
        /// </summary>
        public class WorktypeListWndData : ICloneable
        {
            #region Init
		    /// <summary>
		    /// An empty description array rather than null lets Clone and the length checks in
		    /// WriteDS5000WorktypeListToXMLData run without null guards.
		    /// </summary>
		    public WorktypeListWndData()
		    {
			    this.worktypeDataInfo = new WorkTypeList();
			    this.worktypeDescriptionList = new string[0];
		    }
            #endregion
            #region Public Members
            /// <summary>
            /// Both reference members are cloned again after MemberwiseClone; the array clone is
            /// shallow, which is enough because its string elements cannot be changed in place.
            /// </summary>
            public object Clone()
            {
                WorktypeListWndData clonedObject = (WorktypeListWndData)this.MemberwiseClone();
                clonedObject.worktypeDescriptionList = (string[])this.worktypeDescriptionList.Clone();
                clonedObject.worktypeDataInfo = (WorkTypeList)this.worktypeDataInfo.Clone();

                return clonedObject;
            }

            public WorkTypeList worktypeDataInfo;
			/// <summary>
			/// Read by index alongside workTypeNameList; the writer tolerates this array being
			/// shorter and substitutes an empty description.
			/// </summary>
			public string[]  worktypeDescriptionList;
            #endregion
        }

        /// <summary>
        /// Define the foot pedal setting window data
        /// </summary>
        public class FootPedalSettingForHandsFree : ICloneable
        {
            #region Property
            /// <summary>
            /// These three keep their own values, separate from deviceSetting; SetDeviceSetting
            /// seeds them, and later sets of FunctionAtFF, FunctionAtREW or FunctionAtListen do not
            /// update them.
            /// </summary>
            public FunctionID FunctionAtRight { get; set; }
            public FunctionID FunctionAtLeft { get; set; }
            public FunctionID FunctionAtCenter { get; set; }
            #endregion
            #region Public Method
            /// <summary>
            /// The three auto-properties are copied by MemberwiseClone, and deviceSetting is
            /// replaced with its own clone so the copy does not share the pedal setting.
            /// </summary>
            public object Clone()
            {
                FootPedalSettingForHandsFree clonedObject = (FootPedalSettingForHandsFree)this.MemberwiseClone();
                FootPedalSetting clonedDeviceSetting = (FootPedalSetting)deviceSetting.Clone();
                clonedObject.deviceSetting = clonedDeviceSetting;

                return clonedObject;
            }
            #endregion
            #region property
            /// <summary>
            /// Each wrapper property below reads and writes the matching field of the held
            /// deviceSetting, so every change goes into that one object.
            /// </summary>
            public FunctionID FootPedalModeSetting
            {
                get { return deviceSetting.footPedalModeSetting; }
                set { deviceSetting.footPedalModeSetting = value; }
            }
            public LockSetting FootPedalModeLockSetting
            {
                get { return deviceSetting.footPedalModeLockSetting; }
                set { deviceSetting.footPedalModeLockSetting = value; }
            }
            public FootSwitchOperationType OperationType
            {
                get { return deviceSetting.operationType; }
                set { deviceSetting.operationType = value; }
            }
            public FunctionID FunctionAtFF
            {
                get { return deviceSetting.functionAtFF; }
                set { deviceSetting.functionAtFF = value; }
            }
            public FunctionID FunctionAtListen
            {
                get { return deviceSetting.functionAtListen; }
                set { deviceSetting.functionAtListen = value; }
            }
            public FunctionID FunctionAtREW
            {
                get { return deviceSetting.functionAtREW; }
                set { deviceSetting.functionAtREW = value; }
            }
            public FunctionID FunctionAtTOP
            {
                get { return deviceSetting.functionAtTOP; }
                set { deviceSetting.functionAtTOP = value; }
            }
            public OnOffSetting FootPedalMicrophoneModeSetting
            {
                get { return deviceSetting.microphoneMode; }
                set { deviceSetting.microphoneMode = value; }
            }
            #endregion
            #region Init
		    /// <summary>
		    /// A default FootPedalSetting is created so the wrapper properties and Clone work
		    /// before SetDeviceSetting is ever called.
		    /// </summary>
		    public FootPedalSettingForHandsFree()
		    {
			    this.deviceSetting = new FootPedalSetting();
		    }

            /// <summary>
            /// Holds the passed setting itself, not a clone, then seeds Left from FF, Right from
            /// REW and Center from Listen.
            /// </summary>
            public void SetDeviceSetting(FootPedalSetting deviceSetting)
            {
                this.deviceSetting = deviceSetting;
                this.FunctionAtLeft = deviceSetting.functionAtFF;
                this.FunctionAtRight = deviceSetting.functionAtREW;
                this.FunctionAtCenter = deviceSetting.functionAtListen;
            }

            /// <summary>
            /// Returns a clone, so a caller can change the result without altering the setting this
            /// wrapper holds.
            /// </summary>
            public FootPedalSetting GetFootPedalSettingClone()
            {
                FootPedalSetting val = (FootPedalSetting)deviceSetting.Clone();
                return val;
            }
            #endregion
            #region member
		    /// <summary>
		    /// Every wrapper property and both clone methods go through this field; the constructor
		    /// and SetDeviceSetting are the only places that replace it.
		    /// </summary>
		    private FootPedalSetting deviceSetting;
            #endregion
        }

        /// <summary>
        /// Define the Hands free window data
        /// </summary>
        public class HandsFreeWndData : ICloneable
        {
            #region Type
            /// <summary>
            /// Dictation is 0 and Transcription follows as 1, while Off is placed apart at 100.
            /// </summary>
            public enum HandsFreeOperationType
            {
                Dictation = 0,
                Transcription,
                // the names the device settings screens give these values
                Off = 100,
            }

            /// <summary>
            /// Model values run 0 to 3 in order; RS27 is also the default of an unassigned field of
            /// this type.
            /// </summary>
            public enum FootPedalModelSetting
            {
                RS27 = 0,
                RS28,
                RS31,
                RS32
            }

		    #region Cluture Info LCID
		    //Reference
		    //http://msdn.microsoft.com/ja-jp/library/1z9yheaw.aspx

		    public enum CultureInfoLCID
		    {
			    US_English = 1033,		//英語（アメリカ）合衆国
			    Can_French = 3084, 		//フランス語（カナダ）
			    Can_English = 4105,		//英語（カナダ）
		    }
		    #endregion
            #endregion
            #region Init
		    /// <summary>
		    /// footPedalModelSetting is not set here, so it starts at its enum default, RS27.
		    /// </summary>
		    public HandsFreeWndData()
		    {
			    handsFreeOperation = HandsFreeOperationType.Dictation;
			    footPedalInfo = new FootPedalSettingForHandsFree();
		    }
            #endregion
            #region Public method
            /// <summary>
            /// handsFreeOperation and footPedalModelSetting are enum values copied by
            /// MemberwiseClone; only footPedalInfo needs its own clone.
            /// </summary>
            public object Clone()
            {
                HandsFreeWndData clonedObject = (HandsFreeWndData)this.MemberwiseClone();
                FootPedalSettingForHandsFree clonedFootPedalInfo = (FootPedalSettingForHandsFree)this.footPedalInfo.Clone();
                clonedObject.footPedalInfo = clonedFootPedalInfo;

                return clonedObject;
            }
            #endregion
            #region Member
		    public HandsFreeOperationType handsFreeOperation;
			public FootPedalSettingForHandsFree footPedalInfo;
            public FootPedalModelSetting footPedalModelSetting;
            #endregion
        }

        #region Write device setting to value document
		/// <summary>
		/// Turns the DS5000 worktype window data into one record per worktype plus list-level lock
		/// and display flags, writing into both records passed by ref.
		/// </summary>
		private void WriteDS5000WorktypeListToXMLData(string targetDeviceName, ref OptionManagement.CfgDvElmtAdmWorktypeList xmlDeviceData, ref OptionManagement.CfgWfWorktype xmlWorktypeData)
		{
            // Collects the per-worktype records; it replaces arrWorktypeIDList only after the loop
            // completes.
            ArrayList workTypelist = new ArrayList();			
			// The loop stops at whichever is smaller, the entry count or the name array length;
			// with workTypeListEntry 5 and three names, three worktypes are written.
			for(int i=0; (i < ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry) && (i < ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeNameList.Length); i++)
			{
                OptionManagement.CfgWfWorktypeID workType = new OptionManagement.CfgWfWorktypeID();
                workType.strId = ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[i];
                // A description list shorter than the name list is allowed; any worktype past its
                // end gets an empty description.
                if (i < ds5000WorkytpeWndInfo.worktypeDescriptionList.Length)
                {
                    workType.strDescription = ds5000WorkytpeWndInfo.worktypeDescriptionList[i];
                }
                else
                {
                    workType.strDescription = "";
                }
                // stopAction maps to 1 and playTop to 2; an index beyond the barcode list falls
                // back to 1, while any other option value leaves uiBarcode as the new record holds
                // it.
                if (i < ds5000WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList.Length)
                {
                    if (ds5000WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] == BarcodeOption.stopAction)
                    {
                        workType.uiBarcode = 1;
                    }
                    else if (ds5000WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] == BarcodeOption.playTop)
                    {
                        workType.uiBarcode = 2;
                    }
                }
                else
                {
                    workType.uiBarcode = 1;
                }
                // Every exported worktype is marked for transfer to the device.
                workType.uiTransferToDevice = 1;

                // 優先タイプ
				if(i == ds5000WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList)
				{
                    // The worktype whose index equals activeWorkTypeList becomes the primary one;
                    // if no written index matches, the primary worktype field is left untouched.
                    xmlDeviceData.strWorktypeListPrimaryWorktype = ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[i];
				}

                // Item
                ArrayList itemList = new ArrayList();
                // Option item data is read at the same index as the name list.
                OptionItemData workTypeItemList = ds5000WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[i];

                // Ten option slots are scanned per worktype.
                const int Maximum_Item_List = 10;
                for (int actionNo = 0; actionNo < Maximum_Item_List; ++actionNo)
                {
                    // Slots with an empty or null label are skipped, so the output is compacted;
                    // labels only in slots 0 and 3 yield two items.
                    if (string.IsNullOrEmpty(workTypeItemList.labelList[actionNo]))
                    {
                        continue;
                    }
                    OptionManagement.CfgWfOptionItem worktypeItem = new OptionManagement.CfgWfOptionItem();
                    worktypeItem.strLabel = workTypeItemList.labelList[actionNo];
                    worktypeItem.strDefault = workTypeItemList.defaultList[actionNo];
                                        
                    // The input setting becomes 1 for On and 0 for anything else.
                    if (workTypeItemList.inputList[actionNo] == OnOffSetting.On)
                    {
                        worktypeItem.uiEnable = 1;
                    }
                    else
                    {
                        worktypeItem.uiEnable = 0;
                    }
                            
                    // none maps to 1, locked to 2 and unlocked to 3; any other value also falls
                    // back to 1.
                    if (workTypeItemList.inputButtonDefaultList[actionNo] == InputButtonDefault.none)
                    {
                        worktypeItem.uiInitDisplay = 1;
                    }
                    else if (workTypeItemList.inputButtonDefaultList[actionNo] == InputButtonDefault.locked)
                    {
                        worktypeItem.uiInitDisplay = 2;
                    }
                    else if (workTypeItemList.inputButtonDefaultList[actionNo] == InputButtonDefault.unlocked)
                    {
                        worktypeItem.uiInitDisplay = 3;
                    }
                    else
                    {
                        worktypeItem.uiInitDisplay = 1;
                    }
                            
                    // Barcode start and stop digit counts are cast straight to uint.
                    worktypeItem.uiScanStart = (uint)workTypeItemList.barcordStartDigitsList[actionNo];
                    worktypeItem.uiScanEnd = (uint)workTypeItemList.barcordStopDigitsList[actionNo];

                    itemList.Add(worktypeItem);
                }
                // Each worktype gets its own item list, even when all slots were skipped and the
                // list is empty.
                workType.arrOptionItemList = itemList;

                // Add worktype data
                workTypelist.Add(workType);
			}
            // The whole worktype list in the record is replaced, not appended to.
            xmlWorktypeData.arrWorktypeIDList = workTypelist;
            
			// WT
			if( ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting == LockSetting.Lock)
			{
                // When locked, only the user is set, to the target device name; the group is left
                // as the record holds it.
                xmlDeviceData.strWorktypeListSetupUser = targetDeviceName;
			}
			else
			{
                // When unlocked, group and user are both cleared to empty strings.
                xmlDeviceData.strWorktypeListSetupGroup = "";
                xmlDeviceData.strWorktypeListSetupUser = "";
			}

			// Show wind
			if( ds5000WorkytpeWndInfo.worktypeDataInfo.promptSetting == OnOffSetting.On)
			{
                // The worktype prompt is shown when the prompt setting is On, stored as 1, and 0
                // otherwise.
                xmlDeviceData.uiWorktypeListDisplay = 1;
			}
			else
			{
                xmlDeviceData.uiWorktypeListDisplay = 0;
			}

			// Display
			if( ds5000WorkytpeWndInfo.worktypeDataInfo.promptLockSetting == LockSetting.Lock ) 
			{
                // The prompt lock follows the same rule as the list lock: device name as user when
                // locked, group and user cleared otherwise.
                xmlDeviceData.strWorktypeListDisplayUser = targetDeviceName;
			}
			else
			{
                xmlDeviceData.strWorktypeListDisplayGroup = "";
                xmlDeviceData.strWorktypeListDisplayUser = "";
			}
		}

		/// <summary>
		/// Builds one folder record per folder entry, resolving each folder's assigned worktype
		/// index to a name through the given worktype data.
		/// </summary>
		private void WriteDS5000FolderPropertListToXMLData(string targetDeviceName, FolderPropertyList folderInfo, WorktypeListWndData workytpeWndInfo, ref OptionManagement.CfgDvElmtAdmFolder xmlDeviceData)
		{
            ArrayList folderList = new ArrayList();
            // Bounded by both the entry count and the name array; the other per-folder arrays are
            // read at the same index.
            for (int i = 0; i < folderInfo.numOfEntry && i < folderInfo.folderNameList.Length; ++i)
			{
                OptionManagement.CfgDvFolder folder = new OptionManagement.CfgDvFolder();
                folder.strFolderName = folderInfo.folderNameList[i];
                // Enable maps to 1; any other value maps to 0.
                if (folderInfo.folderPropertyList[i] == EnableSetting.Enable)
                {
                    folder.uiEnable = 1;
                }
                else
                {
                    folder.uiEnable = 0;
                }

                // The index must lie in 0 to the smaller of the entry count and name array length
                // minus one; with workTypeListEntry 2, an assigned index of 2 or of -1 leaves
                // strWorkTypeName unset.
                if (folderInfo.assignedWorkTypeList[i] >= 0 
                    && folderInfo.assignedWorkTypeList[i] < workytpeWndInfo.worktypeDataInfo.workTypeListEntry
                    && folderInfo.assignedWorkTypeList[i] < workytpeWndInfo.worktypeDataInfo.workTypeNameList.Length)
                {
                    folder.strWorkTypeName = workytpeWndInfo.worktypeDataInfo.workTypeNameList[folderInfo.assignedWorkTypeList[i]];
                }
                
                // The delete-lock flag maps to 1 when Lock and 0 otherwise.
                if (folderInfo.deleteLockFlgList[i] == LockSetting.Lock)
                {
                    folder.uiAutoLock = 1;
                }
                else
                {
                    folder.uiAutoLock = 0;
                }

                // With encryption On, aes256 maps to 2 and blowfish to 1, and any other format
                // leaves uiEncryption as created; with encryption off it is 0.
                if (folderInfo.encryptionflgList[i] == OnOffSetting.On)
                {
                    if (folderInfo.encryptionFormatList[i] == EncryptionFormat.aes256)
                    {
                        folder.uiEncryption = 2;
                    }
                    else if (folderInfo.encryptionFormatList[i] == EncryptionFormat.blowfish)
                    {
                        folder.uiEncryption = 1;
                    }
                }
                else
                {
                    folder.uiEncryption = 0;
                }
                // The password is copied whether or not encryption is on.
                folder.strPassword = folderInfo.encryptionPasswardList[i];

                if (folderInfo.folderPropertyLockSettingList[i] == LockSetting.Lock)
                {
                    // Per-folder lock: device name as user when locked, group and user cleared
                    // otherwise.
                    folder.strUser = targetDeviceName;
                }
                else
                {
                    folder.strGroup = "";
                    folder.strUser = "";
                }
                folderList.Add(folder);
			}
            // The folder list in the record is replaced with the newly built one.
            xmlDeviceData.arrFolderList = folderList;
		}

		/// <summary>
		/// Maps DSS mode, recording mode and download setting to numeric codes, each with its own
		/// lock in the same user and group form as the other writers.
		/// </summary>
		private void WriteDS5000DictationSettingToXMLData(string targetDeviceName, DictationSetting dictationInfo, ref OptionManagement.CfgDvElmtAdmDictation xmlDeviceData)
		{
            // DSS maps to 0 and PC to 1; any other mode leaves uiDSSMode unchanged.
            if (dictationInfo.dssModeSetting == DSSMode.DSS)
            {
                xmlDeviceData.uiDSSMode = 0;
            }
            else if (dictationInfo.dssModeSetting == DSSMode.PC)
            {
                xmlDeviceData.uiDSSMode = 1;
            }

            if (dictationInfo.dssModeLockSetting == LockSetting.Lock)
            {
                // Locked settings name the target device as user; unlocked ones clear both group
                // and user.
                xmlDeviceData.strDSSModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDSSModeGroup = "";
                xmlDeviceData.strDSSModeUser = "";
            }
			
			// Standard maps to 1, ShareDS to 2 and PutBack to 0, so the codes do not follow the
			// enum names' order; any other value leaves the field unchanged.
			if ( dictationInfo.recordingModeSetting == RecFunction.Standard )
			{
                xmlDeviceData.uiRecordingMode = 1;
			}
			else if ( dictationInfo.recordingModeSetting == RecFunction.ShareDS)
			{
                xmlDeviceData.uiRecordingMode = 2;
			}
            else if ( dictationInfo.recordingModeSetting == RecFunction.PutBack)
			{
                xmlDeviceData.uiRecordingMode = 0;
			}

			if( dictationInfo.recordingModeLockSetting == LockSetting.Lock )
			{
                xmlDeviceData.strRecordingModeUser = targetDeviceName;
			}
			else
			{
                xmlDeviceData.strRecordingModeGroup = "";
                xmlDeviceData.strRecordingModeUser = "";
			}
			
			// Off maps to 0 and On to 1; other values leave uiDownloadFile unchanged.
			if ( dictationInfo.downloadFileSetting == DownloadSetting.Off)
			{
                xmlDeviceData.uiDownloadFile = 0;
			}
			else if ( dictationInfo.downloadFileSetting == DownloadSetting.On )
			{
                xmlDeviceData.uiDownloadFile = 1;
			}
			
			if( dictationInfo.downloadFileLockSetting == LockSetting.Lock )
			{
                xmlDeviceData.strDownloadFileUser = targetDeviceName;
			}
			else
			{
                xmlDeviceData.strDownloadFileGroup = "";
                xmlDeviceData.strDownloadFileUser = "";
			}
		}
		/// <summary>
		/// Writes the DS5000 slide switch type and the F1 to F3 button functions for the new, play,
		/// record and stop modes from ds5000FunctionButtonInfo.
		/// </summary>
		private void WriteDS5000FunctionButtonSettingToXMLData(string targetDeviceName, ref OptionManagement.CfgDvElmtAdmButton xmlDeviceData)
		{
            // create slide button setting
            if (ds5000FunctionButtonInfo.slideButtonTypeSetting == SliderType.DS9800)
            {
                // DS9800 maps to 0, DS9500 to 1 and Custom to 2; any other slider type leaves
                // uiSlideButton unchanged.
                xmlDeviceData.uiSlideButton = 0;
            }
            else if (ds5000FunctionButtonInfo.slideButtonTypeSetting == SliderType.DS9500)
            {
                xmlDeviceData.uiSlideButton = 1;
            }
            else if (ds5000FunctionButtonInfo.slideButtonTypeSetting == SliderType.Custom)
            {
                xmlDeviceData.uiSlideButton = 2;
            }
            // The slide switch lock is stored under the button-customize user and group fields.
            if (ds5000FunctionButtonInfo.slideButtonTypeLockSetting == LockSetting.Lock)
            {  
                xmlDeviceData.strButtonCustomizeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strButtonCustomizeGroup = "";
                xmlDeviceData.strButtonCustomizeUser = "";
            }
            
            // -1 marks a button that was not found; GetCustomButtonEntryNo sets all three values
            // before they are read.
            int priorityMaxValueEntryNo = -1; //Priorityのentry Noを格納する
            int contrastMaxValueEntryNo = -1;
            int footpedalRightEntryNo = -1;
            // F1 takes the entry of the Priority button, F2 the Contrast button and F3 the right
            // foot switch button.
            GetCustomButtonEntryNo(ds5000FunctionButtonInfo, out priorityMaxValueEntryNo, out contrastMaxValueEntryNo, out footpedalRightEntryNo);
            // The three button records are taken into locals, updated by the four loops below,
            // then assigned back.
            OptionManagement.CfgDvFunctionButton functionButtonF1 = xmlDeviceData.clsFncBtnF1;
            OptionManagement.CfgDvFunctionButton functionButtonF2 = xmlDeviceData.clsFncBtnF2;
            OptionManagement.CfgDvFunctionButton functionButtonF3 = xmlDeviceData.clsFncBtnF3;

			// Only the entries at the three found indices are written; a button whose index is -1
			// keeps the values its record already held for this mode.
			for(int i=0; i<ds5000FunctionButtonInfo.functionAtNewModeList.Length; i++ )
			{
                if (i == priorityMaxValueEntryNo)   //F1 button location
                {
                    functionButtonF1.uiNew = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtNewModeList[i]);
                }
                else if (i == contrastMaxValueEntryNo)  //F2 button location
                {
                    functionButtonF2.uiNew = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtNewModeList[i]);
                }
                else if (i == footpedalRightEntryNo)    //F3 button location
                {
                    functionButtonF3.uiNew = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtNewModeList[i]);
                }                
			}
			// Same index matching as the new-mode loop, filling uiPlay.
			for(int i=0; i<ds5000FunctionButtonInfo.functionAtPlayModeList.Length; i++ )
			{
                if (i == priorityMaxValueEntryNo)   //F1 button location
                {
                    functionButtonF1.uiPlay = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtPlayModeList[i]);
                }
                else if (i == contrastMaxValueEntryNo)  //F2 button location
                {
                    functionButtonF2.uiPlay = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtPlayModeList[i]);
                }
                else if (i == footpedalRightEntryNo)    //F3 button location
                {
                    functionButtonF3.uiPlay = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtPlayModeList[i]);
                }
			}
			// Same index matching, filling uiRec.
			for(int i=0; i<ds5000FunctionButtonInfo.functionAtRecModeList.Length; i++ )
			{
                if (i == priorityMaxValueEntryNo)   //F1 button location
                {
                    functionButtonF1.uiRec = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtRecModeList[i]);
                }
                else if (i == contrastMaxValueEntryNo)  //F2 button location
                {
                    functionButtonF2.uiRec = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtRecModeList[i]);
                }
                else if (i == footpedalRightEntryNo)    //F3 button location
                {
                    functionButtonF3.uiRec = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtRecModeList[i]);
                }
			}
			// Same index matching, filling uiStop.
			for(int i=0; i<ds5000FunctionButtonInfo.functionAtStopModeList.Length; i++ )
			{
                if (i == priorityMaxValueEntryNo)   //F1 button location
                {
                    functionButtonF1.uiStop = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtStopModeList[i]);
                }
                else if (i == contrastMaxValueEntryNo)  //F2 button location
                {
                    functionButtonF2.uiStop = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtStopModeList[i]);
                }
                else if (i == footpedalRightEntryNo)    //F3 button location
                {
                    functionButtonF3.uiStop = (uint)GetXMLFuncBtnDataFromFunctionID(ds5000FunctionButtonInfo.functionAtStopModeList[i]);
                }
            }
            // Assigning the locals back makes the changes reach xmlDeviceData whether
            // CfgDvFunctionButton is a class or a struct.
            xmlDeviceData.clsFncBtnF1 = functionButtonF1;
            xmlDeviceData.clsFncBtnF2 = functionButtonF2;
            xmlDeviceData.clsFncBtnF3 = functionButtonF3;

            // The function button list lock uses the same device-name-as-user rule.
            if (ds5000FunctionButtonInfo.functionButtonListLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strFunctionButtonUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strFunctionButtonGroup = "";
                xmlDeviceData.strFunctionButtonUser = "";
            }
		}

        /// <summary>
        /// Finds the list positions of the Priority, Contrast and right foot switch buttons among
        /// the first numOfFunctionButton entries of buttonIDList.
        /// </summary>
        private void GetCustomButtonEntryNo(FunctionButtonSetting functionButton, out int f1EntryNo, out int f2EntryNo, out int f3EntryNo)
        {
            // All three start as -1 so a button that is absent, or a null setting, reports not
            // found.
            f1EntryNo = -1;
            f2EntryNo = -1;
            f3EntryNo = -1;

            // A null setting returns with all three positions still -1.
            if (functionButton == null)
            {
                return;
            }
            else
            {
                // If a button ID occurs more than once, the last match wins; with buttonIDList
                // [Contrast, Priority, other] and count 3, the result is f1 1, f2 0 and f3 -1.
                for (int i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    if (functionButton.buttonIDList[i] == ButtonID.PriorityButtonID)
                    {
                        f1EntryNo = i;
                    }
                    else if (functionButton.buttonIDList[i] == ButtonID.ContrastButtonID)
                    {
                        f2EntryNo = i;
                    }
                    else if (functionButton.buttonIDList[i] == ButtonID.FootSwitchRightButtonID)
                    {
                        f3EntryNo = i;
                    }
                }
            }
        }

		/// <summary>
		/// Maps a device function to the same-named OptionManagement button value, for example
		/// Record to Rec.
		/// </summary>
		private OptionManagement.DeviceFunctionButton GetXMLFuncBtnDataFromFunctionID(DSS.DeviceOperation.FunctionID funcID)
		{
			// Non is the result for any function without a case below.
			OptionManagement.DeviceFunctionButton retData = OptionManagement.DeviceFunctionButton.Non;
			switch(funcID)
			{
			case FunctionID.Play:
				retData = OptionManagement.DeviceFunctionButton.Play;
				break;
			case FunctionID.Record:
				retData = OptionManagement.DeviceFunctionButton.Rec;
				break;
			case FunctionID.Stop:
				retData = OptionManagement.DeviceFunctionButton.Stop;
				break;
			case FunctionID.Priority:
				retData = OptionManagement.DeviceFunctionButton.Priority;
				break;
			case FunctionID.ReplayTime:
				retData = OptionManagement.DeviceFunctionButton.ReplayTime;
				break;
			case FunctionID.ReplayCount:
				retData = OptionManagement.DeviceFunctionButton.ReplayCount;
				break;
			case FunctionID.Index:
				retData = OptionManagement.DeviceFunctionButton.Index;
				break;
			case FunctionID.FolderStart:
				retData = OptionManagement.DeviceFunctionButton.FolderStart;
				break;
			case FunctionID.Contrast:
				retData = OptionManagement.DeviceFunctionButton.Contrast;
				break;
			case FunctionID.VolUp:
				retData = OptionManagement.DeviceFunctionButton.VolUp;
				break;
			case FunctionID.DelIndex:
				retData = OptionManagement.DeviceFunctionButton.DelIndex;
				break;
			case FunctionID.VolDn:
				retData = OptionManagement.DeviceFunctionButton.VolDn;
				break;
			case FunctionID.FF:
				retData = OptionManagement.DeviceFunctionButton.FF;
				break;
			case FunctionID.Rew:
				retData = OptionManagement.DeviceFunctionButton.Rew;
				break;
			case FunctionID.PlaySpeedUp:
				retData = OptionManagement.DeviceFunctionButton.PlaySpeedUp;
				break;
			case FunctionID.PlaySpeedDn:
				retData = OptionManagement.DeviceFunctionButton.PlaySpeedDn;
				break;
			case FunctionID.SkipF:
				retData = OptionManagement.DeviceFunctionButton.SkipF;
				break;
            case FunctionID.SkipB:
                retData = OptionManagement.DeviceFunctionButton.SkipB;
                break;
            case FunctionID.JogF:
                retData = OptionManagement.DeviceFunctionButton.JogF;
                break;
            case FunctionID.JogR:
                retData = OptionManagement.DeviceFunctionButton.JogR;
                break;
            case FunctionID.SeeMore:
                retData = OptionManagement.DeviceFunctionButton.SeeMore;
                break;
            case FunctionID.FileTransfer:
                retData = OptionManagement.DeviceFunctionButton.FileTransfer;
                break;
            case FunctionID.Barcode:
                retData = OptionManagement.DeviceFunctionButton.Barcode;
                break;
            case FunctionID.FootSwitchRight:
                retData = OptionManagement.DeviceFunctionButton.FootSwitchRight;
                break;
            // The center foot switch has no button value and yields Non, as do all unlisted
            // functions.
            case FunctionID.FootSwitchCenter:
                break;
            default:
				break;
			}
			return retData;
		}
		/// <summary>
		/// Maps a foot pedal function to the matching REW pedal value.
		/// </summary>
		private OptionManagement.DeviceHandsFreeREWPedal GetXMLFootSwitchDataFromFunctionID(DSS.DeviceOperation.FunctionID funcID)
		{
			// RPlay is the fallback, so any function not listed below also maps to RPlay.
			OptionManagement.DeviceHandsFreeREWPedal retData = OptionManagement.DeviceHandsFreeREWPedal.RPlay;
			switch(funcID)
			{
				case FunctionID.PlayLast10s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.PlayLast10s;
					break;
				case FunctionID.RPlay:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RPlay;
					break;
				case FunctionID.RFF:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RFF;
					break;
				case FunctionID.FastForward10s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.FastForward10s;
					break;
				case FunctionID.RRew:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RRew;
					break;
				case FunctionID.RewBack1s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RewBack1s;
					break;
				case FunctionID.RewBack3s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RewBack3s;
					break;
				case FunctionID.RewBack5s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RewBack5s;
					break;
				case FunctionID.RewBack10s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RewBack10s;
					break;
				case FunctionID.RewBack20s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RewBack20s;
					break;
				case FunctionID.RewBack30s:
					retData = OptionManagement.DeviceHandsFreeREWPedal.RewBack30s;
					break;

			}
			return retData;
		}
        
        #endregion
        #region Write device setting to text file
        /// <summary>
        /// Collects the settings of the chosen model from the manager's fields into a
        /// DeviceInfoDocument and writes it to textFilePath.
        /// </summary>
        public void WriteDataToText(string textFilePath, DSS.DeviceOperation.Device targetDevice, DeviceSettingUC.DeviceType deviceType)
        {
			DeviceInfoDocument deviceInfoDocument;
			// Each model branch passes the same ordered set of that model's fields, taking the
			// worktype and folder data out of their window wrappers.
			if(deviceType == DeviceSettingUC.DeviceType.DS5500)
			{
				deviceInfoDocument = new DeviceInfoDocument(deviceType,
				                                            targetDevice,
                                                            ds5500BasicGeneralInfo,
                                                            ds5500BasicPlaybackInfo,
                                                            ds5500BasicRecordingInfo,
				                                            ds5500BasicDisplayWndInfo,
                                                            ds5500AdvancedGeneralInfo,
                                                            ds5500AdvancedDisplayInfo,
                                                            ds5500SecurityInfo,
                                                            ds5500AuthorProfileInfo,
                                                            ds5500WorkytpeWndInfo.worktypeDataInfo,
				                                            ds5500FolderInfo.folderProperty,
                                                            ds5500DictationInfo,
                                                            ds5500FunctionButtonInfo,
                                                            ds5500HansFreeWndInfo);
			}
			else if(deviceType == DeviceSettingUC.DeviceType.DS7000)
			{
				deviceInfoDocument = new DeviceInfoDocument(deviceType,
					targetDevice,
                    ds7000BasicGeneralInfo,
                    ds7000BasicPlaybackInfo,
                    ds7000BasicRecordingInfo,
				    ds7000BasicDisplayWndInfo,
                    ds7000AdvancedGeneralInfo,
                    ds7000AdvancedDisplayInfo,
                    ds7000SecurityInfo,
                    ds7000AuthorProfileInfo,
                    ds7000WorkytpeWndInfo.worktypeDataInfo,
				    ds7000FolderInfo.folderProperty,
                    ds7000DictationInfo,
                    ds7000FunctionButtonInfo,
                    ds7000HansFreeWndInfo);
			}
            else if(deviceType == DeviceSettingUC.DeviceType.DS9000)
            {
                        deviceInfoDocument = new DeviceInfoDocument(deviceType,
                                                                    targetDevice,
                                                                    ds9000BasicGeneralInfo,
                                                                    ds9000BasicPlaybackInfo,
                                                                    ds9000BasicRecordingInfo,
                                                                    ds9000BasicDisplayWndInfo,
                                                                    ds9000AdvancedGeneralInfo,
                                                                    ds9000AdvancedDisplayInfo,
                                                                    ds9000SecurityInfo,
                                                                    ds9000AuthorProfileInfo,
                                                                    ds9000WorkytpeWndInfo.worktypeDataInfo,
                                                                    ds9000FolderInfo.folderProperty,
                                                                    ds9000DictationInfo,
                                                                    ds9000FunctionButtonInfo,
                                                                    ds9000HansFreeWndInfo);
            }
            else if (deviceType == DeviceSettingUC.DeviceType.DS9100)
            {
			    deviceInfoDocument = new DeviceInfoDocument(deviceType,
				    targetDevice,
                    ds9100BasicGeneralInfo,
                    ds9100BasicPlaybackInfo,
                    ds9100BasicRecordingInfo,
				    ds9100BasicDisplayWndInfo,
                    ds9100AdvancedGeneralInfo,
                    ds9100AdvancedDisplayInfo,
                    ds9100SecurityInfo,
                    ds9100AuthorProfileInfo,
                    ds9100WorkytpeWndInfo.worktypeDataInfo,
				    ds9100FolderInfo.folderProperty,
                    ds9100DictationInfo,
                    ds9100FunctionButtonInfo,
                    ds9100HansFreeWndInfo);
			}			
			else if(deviceType == DeviceSettingUC.DeviceType.DS9500)
			{
				// DS9500 also passes its wireless download, network list, basic mail and advanced
				// mail data.
				deviceInfoDocument = new DeviceInfoDocument(deviceType,
						targetDevice,
                        ds9500BasicGeneralInfo,
                        ds9500BasicPlaybackInfo,
                        ds9500BasicRecordingInfo,
				        ds9500BasicDisplayWndInfo,
                        ds9500AdvancedGeneralInfo,
                        ds9500AdvancedDisplayInfo,
                        ds9500SecurityInfo,
                        ds9500AuthorProfileInfo,
                        ds9500WorkytpeWndInfo.worktypeDataInfo,
				        ds9500FolderInfo.folderProperty,
				        ds9500DictationInfo,
                        ds9500FunctionButtonInfo,
                        ds9500HansFreeWndInfo,  
                        ds9500AdvancedWirelessDownloadWndInfo, // DS9500特有の設定
                        ds9500AdvancedNetworkListInfo,
                        ds9500BasicMailWndInfo,                // DS9500特有の設定
                        ds9500AdvancedMailWndInfo);
            }
            else if (deviceType == DeviceSettingUC.DeviceType.DS3500)
            {
			    deviceInfoDocument = new DeviceInfoDocument(deviceType,
				    targetDevice,
                    ds3500BasicGeneralInfo,
                    ds3500BasicPlaybackInfo,
                    ds3500BasicRecordingInfo,
				    ds3500BasicDisplayWndInfo,
                    ds3500AdvancedGeneralInfo,
                    ds3500AdvancedDisplayInfo,
                    ds3500SecurityInfo,
                    ds3500AuthorProfileInfo,
                    ds3500WorkytpeWndInfo.worktypeDataInfo,
				    ds3500FolderInfo.folderProperty,
                    ds3500DictationInfo,
                    ds3500FunctionButtonInfo,
                    ds3500HansFreeWndInfo);
			}
            else if (deviceType == DeviceSettingUC.DeviceType.DS5000)
            {
			    deviceInfoDocument = new DeviceInfoDocument(deviceType,
				    targetDevice,
                    ds5000BasicGeneralInfo,
                    ds5000BasicPlaybackInfo,
                    ds5000BasicRecordingInfo,
				    ds5000BasicDisplayWndInfo,
                    ds5000AdvancedGeneralInfo,
                    ds5000AdvancedDisplayInfo,
                    ds5000SecurityInfo,
                    ds5000AuthorProfileInfo,
                    ds5000WorkytpeWndInfo.worktypeDataInfo,
				    ds5000FolderInfo.folderProperty,
                    ds5000DictationInfo,
                    ds5000FunctionButtonInfo,
                    ds5000HansFreeWndInfo);
			}
            else if (deviceType == DeviceSettingUC.DeviceType.DS3400)
            {
                // DS3400 passes no hands-free data.
                deviceInfoDocument = new DeviceInfoDocument(deviceType,
                    targetDevice,
                    ds3400BasicGeneralInfo,
                    ds3400BasicPlaybackInfo,
                    ds3400BasicRecordingInfo,
                    ds3400BasicDisplayWndInfo,
                    ds3400AdvancedGeneralInfo,
                    ds3400AdvancedDisplayInfo,
                    ds3400SecurityInfo,
                    ds3400AuthorProfileInfo,
                    ds3400WorkytpeWndInfo.worktypeDataInfo,
                    ds3400FolderInfo.folderProperty,
                    ds3400DictationInfo,
                    ds3400FunctionButtonInfo);
            }
            else
            {
                // A device type not listed above returns here without writing anything.
                MethodBase methodInfo = MethodBase.GetCurrentMethod();
            	return;
            }

            // A failure while writing is logged as an error and not rethrown, so the caller gets
            // no sign that the file was not written.
            try
            {
                deviceInfoDocument.Write(textFilePath);
            }
            catch (Exception)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Write failed");
            }
        }
        #endregion
    }
}
