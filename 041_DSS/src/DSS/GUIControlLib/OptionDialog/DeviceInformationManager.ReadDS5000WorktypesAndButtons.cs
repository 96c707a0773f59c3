/*
 * Converts DS-5000 configuration objects read from XML into the dialog's device setting
 * structures, and writes the hands-free setting back to XML. The readers size their arrays from
 * the XML list counts and map numeric codes to enums. They turn a non-empty group or user into a
 * Rec_prohibited lock, and they report unknown codes by clearing a flag or return value instead of
 * throwing. The worktype and function button readers fill the manager's ds5000 fields, and the
 * button reader relies on ds5000DictationInfo being loaded first.
 */
using System;
using System.Windows.Forms;
using OptionManagement;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
        /// <summary>
        /// DS-5000WorktypeListデータ取得処理
        /// </summary>
        /// <param name="xmlDeviceData">デバイスXMLデータ</param>
        /// <param name="xmlWorktypeData">Worktype XMLデータ</param>
        /// <param name="blnReadComp">変数リードコンプリートフラグ</param>
        private void ReadDS5000WorktypeListFromXMLData(CfgDvElmtAdmWorktypeList xmlDeviceData,
                                                       CfgWfWorktype xmlWorktypeData,
                                                       out bool blnReadComp)
        {
            // 初期化
            blnReadComp = true;

            // WorktypeList数を取得
            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                // The count is cast to 16 bits, so a list of 65536 entries becomes 0. All arrays
                // below are sized from this cast value.
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry = (ushort)(xmlWorktypeData.arrWorktypeIDList.Count);
            }
            else
            {
                // A missing worktype configuration gives empty arrays and marks the read as
                // incomplete.
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry = 0;
                blnReadComp = false;
            }

            // WorktypeData配列作成
            this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeNameList =
                new string[this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            // All four arrays have the same length, so index i in each of them describes the same
            // worktype.
            this.ds5000WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList =
                new BarcodeOption[this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            this.ds5000WorkytpeWndInfo.worktypeDataInfo.optionItemDataList =
                new OptionItemData[this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];

            // The description array belongs to the window data rather than worktypeDataInfo, but
            // it is sized and indexed the same way.
            this.ds5000WorkytpeWndInfo.worktypeDescriptionList =
                new string[this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];

            // アクティブWorktypeの初期設定
            this.ds5000WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList = 0xFFFF;

            // The same null test guards the loop, so with missing worktype data the arrays stay
            // empty and activeWorkTypeList stays 0xFFFF. It also stays 0xFFFF when no ID equals
            // the primary worktype.
            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                for (int iCount = 0; iCount < xmlWorktypeData.arrWorktypeIDList.Count; iCount++)
                {
                    // An element of any other type makes this cast throw InvalidCastException.
                    CfgWfWorktypeID cfgWFWorktypeID = (CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[iCount];

                    this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[iCount] = cfgWFWorktypeID.strId;

                    // strWorktypeListPrimaryWorktype must not be null, or this call throws.
                    // String.CompareTo is culture-sensitive, not ordinal.
                    if (xmlDeviceData.strWorktypeListPrimaryWorktype.CompareTo(cfgWFWorktypeID.strId) == 0)
                    {
                        // If the same ID appears more than once, the last matching index becomes
                        // the active one.
                        this.ds5000WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList = (ushort)iCount;
                    }

                    // A code of 1 means NotUse and 2 means Use. Any other code falls back to
                    // NotUse and marks the read as incomplete.
                    if (cfgWFWorktypeID.uiBarcode == 1)
                    {
                        this.ds5000WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[iCount] = BarcodeOption.NotUse;
                    }
                    else if (cfgWFWorktypeID.uiBarcode == 2)
                    {
                        this.ds5000WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[iCount] = BarcodeOption.Use;
                    }
                    else
                    {
                        this.ds5000WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[iCount] = BarcodeOption.NotUse;
                        blnReadComp = false;
                    }

                    // The description is stored exactly as read, at the same index as its name.
                    this.ds5000WorkytpeWndInfo.worktypeDescriptionList[iCount] = cfgWFWorktypeID.strDescription;

                    // OptionItemList配列作成
                    this.ds5000WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[iCount] = new OptionItemData();

                    OptionItemData optionItemData = this.ds5000WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[iCount];

                    // データ取得
                    for (int optionItemCount = 0; optionItemCount < cfgWFWorktypeID.arrOptionItemList.Count; optionItemCount++)
                    {
                        // The per-item arrays inside OptionItemData are indexed by item position,
                        // so they must already be large enough for every entry in
                        // arrOptionItemList.
                        CfgWfOptionItem optionItem = (CfgWfOptionItem)cfgWFWorktypeID.arrOptionItemList[optionItemCount];

                        // The label and default texts are copied from the XML item without change.
                        optionItemData.labelList[optionItemCount] = optionItem.strLabel;
                        optionItemData.defaultList[optionItemCount] = optionItem.strDefault;

                        // A code of 0 means Off and 1 means On. Any other value leaves inputList
                        // at its current content and only clears the flag.
                        if (0 == optionItem.uiEnable)
                        {
                            optionItemData.inputList[optionItemCount] = OnOffSetting.Off;
                        }
                        else if (1 == optionItem.uiEnable)
                        {
                            optionItemData.inputList[optionItemCount] = OnOffSetting.On;
                        }
                        else
                        {
                            blnReadComp = false;
                        }

                        // Input Buttonの初期動作を取得
                        if (1 == optionItem.uiInitDisplay)
                        {
                            // Init display codes are 1 = Not_Display, 2 = Display and 3 =
                            // Display_with_barcord. Any other code falls back to Not_Display and
                            // clears blnReadComp.
                            optionItemData.inputButtonDefaultList[optionItemCount] = InputButtonDefault.Not_Display;
                        }
                        else if (2 == optionItem.uiInitDisplay)
                        {
                            optionItemData.inputButtonDefaultList[optionItemCount] = InputButtonDefault.Display;
                        }
                        else if (3 == optionItem.uiInitDisplay)
                        {
                            optionItemData.inputButtonDefaultList[optionItemCount] = InputButtonDefault.Display_with_barcord;
                        }
                        else
                        {
                            optionItemData.inputButtonDefaultList[optionItemCount] = InputButtonDefault.Not_Display;
                            blnReadComp = false;
                        }

                        // The byte cast keeps only the low 8 bits, so 300 becomes 44.
                        optionItemData.barcordStartDigitsList[optionItemCount] = (byte)optionItem.uiScanStart;
                        // The stop digit is narrowed the same way, so a stop value of 256 is
                        // stored as 0.
                        optionItemData.barcordStopDigitsList[optionItemCount] = (byte)optionItem.uiScanEnd;


                    }
                }
            }

            // Recording is locked whenever either a setup group or a setup user is named.
            if (!(String.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupGroup)) ||
                !(String.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupUser)))
            {
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.Rec_prohibited;
            }
            else
            {
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.Rec_not_prohibited;
            }

            // A display code of 0 means Off and 1 means On. Any other value leaves promptSetting
            // untouched and clears the flag.
            if (0 == xmlDeviceData.uiWorktypeListDisplay)
            {
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.Off;
            }
            else if (1 == xmlDeviceData.uiWorktypeListDisplay)
            {
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.On;
            }
            else
            {
                blnReadComp = false;
            }

            // The prompt lock follows the same rule: a non-empty group or user prohibits changes.
            if (!(String.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayGroup)) ||
                !(String.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayUser)))
            {
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.Rec_prohibited;
            }
            else
            {
                this.ds5000WorkytpeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.Rec_not_prohibited;
            }

            return;
        }


        /// <summary>
        /// DS-5000フォルダプロパティデータ取得処理
        /// </summary>
        /// <param name="xmlDeviceData">デバイスXMLデータ</param>
        /// <param name="xmlWorktypeData">Worktype XMLデータ</param>
        /// <param name="folderInfo">フォルダプロパティデータ</param>
        /// <returns>取得結果</returns>
        private bool ReadDS5000FolderPropertListFromXMLData(CfgDvElmtAdmFolder xmlDeviceData,
                                                            CfgWfWorktype xmlWorktypeData,
                                                            DSSMode dssMode,
                                                            int version,
                                                            bool isDCP,
                                                            ref FolderPropertyList folderInfo)
        {
            // 戻り値
            bool retValue = true;

            // The count is cast to 16 bits, so a list of 65536 folders would give zero-length
            // arrays.
            folderInfo.numOfEntry = (ushort)xmlDeviceData.arrFolderList.Count;

            // 配列作成
            folderInfo.folderNameList = new string[folderInfo.numOfEntry];
            // Every per-folder array has numOfEntry elements, so entry i of each array describes
            // folder i.
            folderInfo.folderPropertyList = new EnableSetting[folderInfo.numOfEntry];
            folderInfo.assignedWorkTypeList = new int[folderInfo.numOfEntry];
            folderInfo.deleteLockFlgList = new LockSetting[folderInfo.numOfEntry];
            folderInfo.encryptionflgList = new OnOffSetting[folderInfo.numOfEntry];
            folderInfo.encryptionFormatList = new EncryptionFormat[folderInfo.numOfEntry];
            folderInfo.encryptionPasswardList = new string[folderInfo.numOfEntry];
            folderInfo.folderPropertyLockSettingList = new LockSetting[folderInfo.numOfEntry];
            // xmlDeviceData.arrFolderList must not be null, because its Count is read before any
            // check. An unknown code clears retValue, but every folder is still filled in.
            for (int i = 0; i < xmlDeviceData.arrFolderList.Count; i++)
            {
                // An element of any other type makes this cast throw InvalidCastException.
                CfgDvFolder folder = (CfgDvFolder)xmlDeviceData.arrFolderList[i];

                // フォルダ名
                folderInfo.folderNameList[i] = folder.strFolderName;

                // Folder Setting Information
                if (1 == folder.uiEnable)
                {
                    // Enable codes are 1 = Enable and 0 = Disable_Hide. Another code leaves the
                    // entry at the array's default value and makes the result false.
                    folderInfo.folderPropertyList[i] = EnableSetting.Enable;
                }
                else if (0 == folder.uiEnable)
                {
                    folderInfo.folderPropertyList[i] = EnableSetting.Disable_Hide;
                }
                else
                {
                    retValue = false;
                }

                // Assigned Worktype名
                folderInfo.assignedWorkTypeList[i] = -1;
                // The value stays -1 when the folder names no worktype, when the worktype data is
                // missing, or when no ID matches. Otherwise it is an index into arrWorktypeIDList.
                if ((folder.strWorkTypeName != null)  &&
                    (xmlWorktypeData != null) && (xmlWorktypeData.arrWorktypeIDList != null))
                {
                    for (int j = 0; j < xmlWorktypeData.arrWorktypeIDList.Count; j++)
                    {
                        CfgWfWorktypeID tempWorktype = (CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[j];

                        // For example, a folder worktype "Memo" checked against IDs "Letter" and
                        // "Memo" stores 1.
                        if (folder.strWorkTypeName.CompareTo(tempWorktype.strId) == 0)
                        {
                            // With duplicate IDs the last match wins.
                            folderInfo.assignedWorkTypeList[i] = j;
                        }
                    }
                }

                // Deletion when upload completed
                if (0 == folder.uiAutoLock)
                {
                    // Auto-lock codes are 0 = Rec_not_prohibited and 1 = Rec_prohibited in
                    // deleteLockFlgList. Another code leaves the default value and makes the
                    // result false.
                    folderInfo.deleteLockFlgList[i] = LockSetting.Rec_not_prohibited;
                }
                else if (1 == folder.uiAutoLock)
                {
                    folderInfo.deleteLockFlgList[i] = LockSetting.Rec_prohibited;
                }
                else
                {
                    retValue = false;
                }

                // With DSS mode Off, encryption is always reported Off whatever uiEncryption
                // holds. encryptionFormatList[i] is then left at its array default.
                if (dssMode == DSSMode.Off)
                {
                    folderInfo.encryptionflgList[i] = OnOffSetting.Off;
                }
                else 
                {
                    if (folder.uiEncryption == 0)
                    { //off
                        folderInfo.encryptionflgList[i] = OnOffSetting.Off;
                    }
                    else
                    { // 63bitor 56bit
                        folderInfo.encryptionflgList[i] = OnOffSetting.On;
                        // A code of 1 maps to 56-bit and 2 maps to 63-bit. Any other non-zero code
                        // still turns encryption On, but the format stays at its default and the
                        // result is false.
                        if (folder.uiEncryption == 1)
                        {
                            folderInfo.encryptionFormatList[i] = EncryptionFormat.Encryption_56bit;
                        }
                        else if (folder.uiEncryption == 2)
                        {
                            folderInfo.encryptionFormatList[i] = EncryptionFormat.Encryption_63bit;
                        }
                        else
                        {
                            retValue = false;
                        }
                    }
                }

                // Stored passwords are decrypted only on newer firmware: a DCP device at version
                // 1020 or above, or any device at version 1030 or above. For example, version 1025
                // is decrypted on a DCP device, but on a non-DCP device the stored string passes
                // through unchanged.
                if (((isDCP == true) &&
                     (version >= 1020)) ||
                    (version >= 1030))
                {
                    // A null or empty stored password skips decryption and gives an empty string.
                    if (!String.IsNullOrEmpty(folder.strPassword))
                    {
                        Cryptogram cryptogram = new Cryptogram();
                        string decryptedCode = string.Empty;
                        // If decryption fails, the password becomes empty instead of keeping
                        // whatever partial text ExecDecrypt may have left in decryptedCode.
                        if (!cryptogram.ExecDecrypt(folder.strPassword, out decryptedCode))
                        {
                            decryptedCode = string.Empty;
                        }
                        // Each folder is decrypted on its own, so one failure blanks only that
                        // folder's password.
                        folderInfo.encryptionPasswardList[i] = decryptedCode;
                    }
                    else
                    {
                        folderInfo.encryptionPasswardList[i] = String.Empty;
                    }
                }
                else
                {
                    // Older firmware gets the configuration string exactly as stored, including
                    // null.
                    folderInfo.encryptionPasswardList[i] = folder.strPassword;
                }


                // A folder's properties are locked when either a group or a user is named.
                if (!(String.IsNullOrEmpty(folder.strGroup)) ||
                    !(String.IsNullOrEmpty(folder.strUser)))
                {
                    folderInfo.folderPropertyLockSettingList[i] = LockSetting.Rec_prohibited;
                }
                else
                {
                    folderInfo.folderPropertyLockSettingList[i] = LockSetting.Rec_not_prohibited;
                }
            }

            // False means at least one code was not recognized. The arrays are still fully built
            // and every folder still has an entry.
            return retValue;
        }

        /// <summary>
        /// DS-5000ディクテーション設定データ取得処理
        /// </summary>
        /// <param name="xmlDeviceData">デバイスXMLデータ</param>
        /// <param name="dictationInfo">ディクテーション設定データ</param>
        /// <returns>取得結果</returns>
        private bool ReadDS5000DictationSettingFromXMLData(CfgDvElmtAdmDictation xmlDeviceData,
                                                            ref DictationSetting dictationInfo)
        {
            // An unknown code clears retValue, and the matching field keeps whatever dictationInfo
            // already held.
            bool retValue = true;

            // DSS mode
            if (0 == xmlDeviceData.uiDSSMode)
            {
                // DSS mode codes are 0 = Off and 1 = Energy_priority. No other mode is read here.
                dictationInfo.dssModeSetting = DSSMode.Off;
            }
            else if (1 == xmlDeviceData.uiDSSMode)
            {
                dictationInfo.dssModeSetting = DSSMode.Energy_priority;
            }
            else
            {
                retValue = false;
            }

            // The lock is worked out from the group and user alone, whether or not the mode code
            // was valid.
            if (!(String.IsNullOrEmpty(xmlDeviceData.strDSSModeGroup)) ||
                !(String.IsNullOrEmpty(xmlDeviceData.strDSSModeUser)))
            {
                // Only the fact that a group or user was named is kept. The names themselves are
                // not stored in dictationInfo.
                dictationInfo.dssModeLockSetting = LockSetting.Rec_prohibited;
            }
            else
            {
                dictationInfo.dssModeLockSetting = LockSetting.Rec_not_prohibited;
            }

            // Recording mode codes are 0 = Off, 1 = New and 2 = Insert.
            if (1 == xmlDeviceData.uiRecordingMode)
            {
                dictationInfo.recordingModeSetting = RecFunction.New;
            }
            else if (2 == xmlDeviceData.uiRecordingMode)
            {
                dictationInfo.recordingModeSetting = RecFunction.Insert;
            }
            else if (0 == xmlDeviceData.uiRecordingMode)
            {
                dictationInfo.recordingModeSetting = RecFunction.Off;
            }
            else
            {
                // An out-of-range recording mode leaves recordingModeSetting as it was.
                retValue = false;
            }

            if (!(String.IsNullOrEmpty(xmlDeviceData.strRecordingModeGroup)) ||
                !(String.IsNullOrEmpty(xmlDeviceData.strRecordingModeUser)))
            {
                dictationInfo.recordingModeLockSetting = LockSetting.Rec_prohibited;
            }
            else
            {
                dictationInfo.recordingModeLockSetting = LockSetting.Rec_not_prohibited;
            }

            // A download code of 0 means Old_older and 1 means New_newer.
            if (0 == xmlDeviceData.uiDownloadFile)
            {
                dictationInfo.downloadFileSetting = DownloadSetting.Old_older;
            }
            else if (1 == xmlDeviceData.uiDownloadFile)
            {
                dictationInfo.downloadFileSetting = DownloadSetting.New_newer;
            }
            else
            {
                retValue = false;
            }

            if (!(String.IsNullOrEmpty(xmlDeviceData.strDownloadFileGroup)) ||
                !(String.IsNullOrEmpty(xmlDeviceData.strDownloadFileUser)))
            {
                dictationInfo.downloadFileLockSetting = LockSetting.Rec_prohibited;
            }
            else
            {
                dictationInfo.downloadFileLockSetting = LockSetting.Rec_not_prohibited;
            }

            return retValue;
        }

        /// <summary>
        /// DS-5000ファンクションボタン情報データ取得処理
        /// </summary>
        /// <param name="xmlDeviceData">デバイスXMLデータ</param>
        /// <param name="blnReadComp">値取得完了フラグ</param>
        private void ReadDS5000FunctionButtonSettingFromXMLData(CfgDvElmtAdmButton xmlDeviceData,
                                                                out bool blnReadComp)
        {
            // 初期化
            blnReadComp = true;

            // blnFuncID receives each lookup's own result, and it is folded into blnReadComp after
            // every call.
            bool blnFuncID = true;

            // Sliderタイプ取得
            // Normal 
            if (0 == xmlDeviceData.uiSlideButton)
            {
                // Slider codes are 0 = Normal, 1 = _1_Touch and 2 = _1_Slide. Another code leaves
                // slideButtonTypeSetting as it was and clears blnReadComp.
                this.ds5000FunctionButtonInfo.slideButtonTypeSetting = SliderType.Normal;
            }
            // 1-Touch
            else if (1 == xmlDeviceData.uiSlideButton)
            {
                this.ds5000FunctionButtonInfo.slideButtonTypeSetting = SliderType._1_Touch;
            }
            // 1-slide
            else if (2 == xmlDeviceData.uiSlideButton)
            {
                this.ds5000FunctionButtonInfo.slideButtonTypeSetting = SliderType._1_Slide;
            }
            else
            {
                blnReadComp = false;
            }

            // The slider lock comes from the ButtonCustomize group and user. The button list below
            // has its own FunctionButton group and user.
            if (!(String.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeGroup)) ||
                !(String.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeUser)))
            {
                this.ds5000FunctionButtonInfo.slideButtonTypeLockSetting = LockSetting.Rec_prohibited;
            }
            else
            {
                this.ds5000FunctionButtonInfo.slideButtonTypeLockSetting = LockSetting.Rec_not_prohibited;
            }

            // This model has a fixed set of three function buttons, F1 to F3. Each index below
            // reads the matching clsFncBtn entry.
            this.ds5000FunctionButtonInfo.numOfFunctionButton = 3;

            // Every per-button array is sized from numOfFunctionButton, so indexes 0, 1 and 2
            // stand for the same button in each list.
            this.ds5000FunctionButtonInfo.buttonIDList = 
                new ButtonID[this.ds5000FunctionButtonInfo.numOfFunctionButton];

            this.ds5000FunctionButtonInfo.functionAtNewModeList = 
                new DSS.DeviceOperation.FunctionID[this.ds5000FunctionButtonInfo.numOfFunctionButton];
            this.ds5000FunctionButtonInfo.functionAtPlayModeList = 
                new DSS.DeviceOperation.FunctionID[this.ds5000FunctionButtonInfo.numOfFunctionButton];
            this.ds5000FunctionButtonInfo.functionAtRecModeList = 
                new DSS.DeviceOperation.FunctionID[this.ds5000FunctionButtonInfo.numOfFunctionButton];
            this.ds5000FunctionButtonInfo.functionAtStopModeList = 
                new DSS.DeviceOperation.FunctionID[this.ds5000FunctionButtonInfo.numOfFunctionButton];

            // Each button takes four lookups, one each for New, Play, Rec and Stop, which makes
            // twelve lookups in total.
            for (int i = 0; i < this.ds5000FunctionButtonInfo.numOfFunctionButton; i++)
            {
                if (0 == i)
                {
                    // The casts turn each stored code into DeviceFunctionButton without a range
                    // check, so an unknown number reaches the mapper, which reports it through
                    // blnFuncID.
                    this.ds5000FunctionButtonInfo.buttonIDList[i] = ButtonID.F1PressRelease;

                    // The mapping reads this.ds5000DictationInfo, so the dictation settings must
                    // already be loaded. Otherwise the priority-search functions are judged
                    // against a stale DSS mode.
                    this.ds5000FunctionButtonInfo.functionAtNewModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiNew,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    // The & operator accumulates the flags, so one unmappable function clears
                    // blnReadComp while the remaining buttons and modes are still filled in.
                    blnReadComp = blnReadComp & blnFuncID;
                    // The same dictation snapshot is passed for every mode, so a priority search
                    // is accepted or refused in the same way for all four modes.
                    this.ds5000FunctionButtonInfo.functionAtPlayModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiPlay,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtRecModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiRec,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtStopModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiStop,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                }
                else if (1 == i)
                {
                    // F2 repeats the F1 steps with clsFncBtnF2, and blnReadComp keeps accumulating
                    // across buttons.
                    this.ds5000FunctionButtonInfo.buttonIDList[i] = ButtonID.F2PressRelease;

                    this.ds5000FunctionButtonInfo.functionAtNewModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiNew,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtPlayModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiPlay,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtRecModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiRec,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtStopModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiStop,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                }
                else if (2 == i)
                {
                    this.ds5000FunctionButtonInfo.buttonIDList[i] = ButtonID.F3PressRelease;

                    this.ds5000FunctionButtonInfo.functionAtNewModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiNew,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtPlayModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiPlay,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtRecModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiRec,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                    this.ds5000FunctionButtonInfo.functionAtStopModeList[i] =
                        this.GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiStop,
                                                             this.ds5000DictationInfo,
                                                             out blnFuncID);
                    blnReadComp = blnReadComp & blnFuncID;
                }
            }
            // The list lock is set after all buttons, whatever blnReadComp ended up as.
            if (!(String.IsNullOrEmpty(xmlDeviceData.strFunctionButtonGroup)) ||
                !(String.IsNullOrEmpty(xmlDeviceData.strFunctionButtonUser)))
            {
                this.ds5000FunctionButtonInfo.functionButtonListLockSetting = LockSetting.Rec_prohibited;
            }
            else
            {
                this.ds5000FunctionButtonInfo.functionButtonListLockSetting = LockSetting.Rec_not_prohibited;
            }

            return;
        }


        /// <summary>
        /// XMLファンクションボタンの値からファンクションIDを取得する
        /// </summary>
        /// <param name="xmlFuncBtnData">XMLファンクションボタンの値</param>
        /// <returns>ディバイス用ファンクションID</returns>
        private FunctionID GetFunctionIDFromXMLFuncBtnData(DeviceFunctionButton xmlFuncBtnData,
                                                           DictationSetting dictationInfo,
                                                           out bool blnFuncID)
        {
            // FunctionID.Off is the result both for an explicit OFF value and for any value not
            // recognized here. Only the unrecognized case clears blnFuncID.
            DSS.DeviceOperation.FunctionID deviceFuncID = FunctionID.Off;
            // The flag starts true, so only the final branch can clear it.
            blnFuncID = true;

            // The conditions are tested in order, and the first match decides the result.
            if (xmlFuncBtnData == DeviceFunctionButton.Power_OFF)
            {
                // Power_OFF becomes PowerOff, which differs from DeviceFunctionButton.OFF, the
                // value that yields FunctionID.Off.
                deviceFuncID = FunctionID.PowerOff;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.EOL)
            {
                deviceFuncID = FunctionID.EOL;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Dictation)
            {
                deviceFuncID = FunctionID.Dictation;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Fast_forward)
            {
                deviceFuncID = FunctionID.FastForward;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Rewind)
            {
                deviceFuncID = FunctionID.Rewind;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Fast_forward_continuously)
            {
                deviceFuncID = FunctionID.Fast_forward_continuously;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Rewind_contiuously)
            {
                deviceFuncID = FunctionID.Rewind_contiuously;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Record_mute)
            {
                deviceFuncID = FunctionID.RecMute;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Reset)
            {
                deviceFuncID = FunctionID.Reset;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.MIC_gain_maximum)
            {
                deviceFuncID = FunctionID.MICGainMaximum;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Monitor_volume)
            {
                deviceFuncID = FunctionID.MonitorVolume;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Contrast)
            {
                deviceFuncID = FunctionID.Contrast;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.AF_stop)
            {
                deviceFuncID = FunctionID.AFStop;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Priority_insertion)
            {
                deviceFuncID = FunctionID.PriorityInsertion;
            }
            else if ((xmlFuncBtnData == DeviceFunctionButton.Priority_search_forward) &&
                (dictationInfo.dssModeSetting != DSSMode.Off))
            {
                // This mapping applies only while DSS mode is not Off. With DSS Off the value
                // falls through to the last check, so the result is FunctionID.Off and blnFuncID
                // becomes false.
                deviceFuncID = FunctionID.PrioritySearchForward;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Index_indication)
            {
                deviceFuncID = FunctionID.IndexIndication;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Voice_instruction_playback)
            {
                deviceFuncID = FunctionID.VoiceInstructionPlayback;
            }
            else if ((xmlFuncBtnData == DeviceFunctionButton.Priority_search_backward) &&
                (dictationInfo.dssModeSetting != DSSMode.Off))
            {
                // The backward search follows the same DSS mode rule as the forward search.
                deviceFuncID = FunctionID.PrioritySearchBackward;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Key_Lock)
            {
                deviceFuncID = FunctionID.KeyLock;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.TRN_skip_forward)
            {
                deviceFuncID = FunctionID.TRNSkipForward;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.TRN_skip_backward)
            {
                deviceFuncID = FunctionID.TRNSkipBackward;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Gain_high)
            {
                deviceFuncID = FunctionID.GainHigh;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Gain_low)
            {
                deviceFuncID = FunctionID.GainLow;
            }
            else if (xmlFuncBtnData == DeviceFunctionButton.Gain_normal)
            {
                deviceFuncID = FunctionID.GainNormal;
            }
            else if (xmlFuncBtnData != DeviceFunctionButton.OFF)
            {
                // This also catches a priority search refused under DSS Off, and not only codes
                // missing from the chain.
                blnFuncID = false;
            }

            return deviceFuncID;
        }

        /// <summary>
        /// XMLフットスィッチの値からファンクションIDを取得する
        /// </summary>
        /// <param name="xmlFootPedalData">XMLフットスィッチの値</param>
        /// <returns>ディバイス用ファンクションID</returns>
        private FunctionID GetFunctionIDFromXMLFootSwitchData(DeviceHandsFreeREWPedal xmlFootPedalData,
                                                              out bool blnFuncID)
        {
            // NotUse is the result both for OFF and for unrecognized pedal values. Only the
            // unrecognized case clears blnFuncID.
            FunctionID deviceFuncID = FunctionID.NotUse;

            // The flag starts true, so only the final else can clear it.
            blnFuncID = true;

            // Pedal codes map to pedal-specific FunctionID members where they exist. For example,
            // Dictation becomes FootPedalDictation rather than FunctionID.Dictation.
            if (xmlFootPedalData == DeviceHandsFreeREWPedal.Power_OFF)
            {
                deviceFuncID = FunctionID.FootPedalPowerOff;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.Index_mark_insertion)
            {
                deviceFuncID = FunctionID.IndexMarkInsertion;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.Priority_search_forward)
            {
                // No DSS mode condition applies here, unlike the button mapper, so priority search
                // always maps.
                deviceFuncID = FunctionID.FootPedalPrioritySearchForward;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.Dictation)
            {
                deviceFuncID = FunctionID.FootPedalDictation;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.EOL)
            {
                deviceFuncID = FunctionID.FootPedalEOL;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.AF_rec)
            {
                deviceFuncID = FunctionID.AFRec;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.Rec_mute)
            {
                deviceFuncID = FunctionID.FootPedalRecMute;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.Rec_pause)
            {
                deviceFuncID = FunctionID.RecPause;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.Priority_search_backward)
            {
                deviceFuncID = FunctionID.FootPedalPrioritySearchBackward;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.Index_mark_search_forward)
            {
                deviceFuncID = FunctionID.Index_mark_search_forward;
            }
            else if (xmlFootPedalData == DeviceHandsFreeREWPedal.OFF)
            {
                // OFF is matched here so that it keeps the flag true, even though it gives the
                // same NotUse as an unknown code.
                deviceFuncID = FunctionID.NotUse;
            }
            else
            {
                blnFuncID = false;
            }

            return deviceFuncID;
        }


        /// <summary>
        /// フットスィッチ設定情報をデバイス用に変換する
        /// </summary>
        /// <param name="handsFreeWndData">ハンズフリー設定値</param>
        /// <returns>デバイス用フットスィッチ設定</returns>
        private FootPedalSetting FootPedalSettingToDevice(HandsFreeWndData handsFreeWndData)
        {
            // Starts from the window's pedal setting, so only the three fields below differ for
            // RS31.
            FootPedalSetting deviceSetting = handsFreeWndData.footPedalInfo.GetFootPedalSettingClone();

            // RS31モデルの場合、Left,Right,Centerの設定をFF,REW,Listenに変換する
            if (handsFreeWndData.footPedalModelSetting == HandsFreeWndData.FootPedalModelSetting.RS31)
            {
                // On the RS31 the Left, Center and Right pedals are sent in the FF, Listen and REW
                // slots: Left goes to FF, Right to REW and Center to Listen.
                deviceSetting.functionAtFF = handsFreeWndData.footPedalInfo.FunctionAtLeft;
                deviceSetting.functionAtREW = handsFreeWndData.footPedalInfo.FunctionAtRight;
                deviceSetting.functionAtListen = handsFreeWndData.footPedalInfo.FunctionAtCenter;
            }

            // For any model other than RS31, the setting is returned with the window's FF, REW and
            // Listen values unchanged.
            return deviceSetting;
        }

        /// <summary>
        /// ハンズフリー設定値書き込み
        /// </summary>
        /// <param name="targetDeviceName">ターゲットデバイス名</param>
        /// <param name="handsFreeData">ハンズフリー設定値</param>
        /// <param name="xmlDeviceData">XMLディバイスデータ</param>
        private void WriteHandsFreeSettingToXMLData(string targetDeviceName,
                                                    HandsFreeWndData handsFreeData,
                                                    ref CfgDvElmtAdmHandsFree xmlDeviceData)
        {
            // ハンズフリー操作
            if(handsFreeData.handsFreeOperation == HandsFreeWndData.HandsFreeOperationType.Off)
            {
                // Operation types other than Off and Transcription leave the stored value
                // unchanged.
                xmlDeviceData.uiHandsFreeSetOperation = 0;
            }
            else if (handsFreeData.handsFreeOperation == HandsFreeWndData.HandsFreeOperationType.Transcription)
            {
                xmlDeviceData.uiHandsFreeSetOperation = 1;
            }

            // 押しっぱなし操作動作設定
            if (handsFreeData.footPedalInfo.FootPedalModeSetting == FunctionID.Priority)
            {
                // Priority is stored as 31 and continuous rewind as 30. Any other mode leaves the
                // stored value unchanged.
                xmlDeviceData.uiHandsFreeSetPushMode = 31;
            }
            else if (handsFreeData.footPedalInfo.FootPedalModeSetting == FunctionID.Rewind_continuously)
            {
                xmlDeviceData.uiHandsFreeSetPushMode = 30;
            }

            // Every pedal slot is written, including the ones the selected model does not use.
            xmlDeviceData.uiHandsFreeSetREWPedal = (uint)GetXMLFootSwitchDataFromFunctionID(handsFreeData.footPedalInfo.FunctionAtREW);
            // Each slot's FunctionID passes through GetXMLFootSwitchDataFromFunctionID and is cast
            // to uint for the XML field.
            xmlDeviceData.uiHandsFreeSetLISTENPedal = (uint)GetXMLFootSwitchDataFromFunctionID(handsFreeData.footPedalInfo.FunctionAtListen);
            xmlDeviceData.uiHandsFreeSetFFPedal = (uint)GetXMLFootSwitchDataFromFunctionID(handsFreeData.footPedalInfo.FunctionAtFF);
            xmlDeviceData.uiHandsFreeSetRIGHTPedal = (uint)GetXMLFootSwitchDataFromFunctionID(handsFreeData.footPedalInfo.FunctionAtRight);
            xmlDeviceData.uiHandsFreeSetCENTERPedal = (uint)GetXMLFootSwitchDataFromFunctionID(handsFreeData.footPedalInfo.FunctionAtCenter);
            xmlDeviceData.uiHandsFreeSetLEFTPedal = (uint)GetXMLFootSwitchDataFromFunctionID(handsFreeData.footPedalInfo.FunctionAtLeft);
            xmlDeviceData.uiHandsFreeSetTOPPedal = (uint)GetXMLFootSwitchDataFromFunctionID(handsFreeData.footPedalInfo.FunctionAtTOP);

            // フットスィッチモデル情報設定
            if (handsFreeData.footPedalModelSetting == HandsFreeWndData.FootPedalModelSetting.RS27)
            {
                // Model codes are RS27 = 0, RS28 = 1 and RS31 = 2. Any other model leaves the
                // stored value unchanged.
                xmlDeviceData.uiHandsFreeSetModel = 0;
            }
            else if (handsFreeData.footPedalModelSetting == HandsFreeWndData.FootPedalModelSetting.RS28)
            {
                xmlDeviceData.uiHandsFreeSetModel = 1;
            }
            else if (handsFreeData.footPedalModelSetting == HandsFreeWndData.FootPedalModelSetting.RS31)
            {
                xmlDeviceData.uiHandsFreeSetModel = 2;
            }

            // ロックセッティング設定
            if (handsFreeData.footPedalInfo.FootPedalModeLockSetting == LockSetting.Rec_prohibited)
            {
                // A lock is written by putting the device name in the user field. The group field
                // is left as it was. The read side treats a non-empty group or user as
                // Rec_prohibited.
                xmlDeviceData.strHandsFreeSettingUser = targetDeviceName;
            }
            else
            {
                // Both fields must be cleared, because a value left in either one would still read
                // back as locked.
                xmlDeviceData.strHandsFreeSettingGroup = string.Empty;
                xmlDeviceData.strHandsFreeSettingUser = string.Empty;
            }
        }

    }
}
