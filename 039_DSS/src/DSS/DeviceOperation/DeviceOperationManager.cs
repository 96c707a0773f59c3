using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing;

// Event arguments.
using Event = System.EventArgs;
// Device Operation component.
using olydvmgr;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Display support information class.
    /// </summary>
    public class DisplaySupportInfo : ICloneable
    {
        /// <summary>
        /// Version information.
        /// </summary>
        public uint version;

        /// <summary>
        /// Voice playback display support status.
        /// </summary>
        public ushort voicePlay;
        /// <summary>
        /// Voice recording display support status.
        /// </summary>
        public ushort voiceRec;
        /// <summary>
        /// Music playback display support status.
        /// </summary>
        public ushort musicPlay;

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Clone.</returns>
        public object Clone()
        {
            // A shallow copy is enough here because all fields are value types.
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// PlayBack support information class.
    /// </summary>
    public class PlaybackSupportInfo : ICloneable
    {
        /// <summary>
        /// Skip Setting Index (Forward and Back) : Mappping info.
        /// </summary>
        public const ushort skipSettingIndex = 64250;

        /// <summary>
        /// Skip Setting Index (Forward and Back) : Not support in device firmware version.
        /// </summary>
        public const ushort skipSettingUnSupport = 250;


        /// <summary>
        /// Version information.
        /// </summary>
        public uint version;

        /// <summary>
        /// Voice playback mode.
        /// </summary>
        public ushort voicePlayMode;
        /// <summary>
        /// Music playback mode.
        /// </summary>
        public ushort musicPlayMode;

        /// <summary>
        /// Playback speed.
        /// </summary>
        public PlaySpeed nowSpeed;
        /// <summary>
        /// Minimum playback speed.
        /// </summary>
        public PlaySpeed minPlaySpeed;
        /// <summary>
        /// Maximum playback speed.
        /// </summary>
        public PlaySpeed maxPlaySpeed;

        /// <summary>
        /// Skip setting time of back skip.
        /// </summary>
        public ushort backSkipSetting;
        /// <summary>
        /// Skip setting time of forward skip.
        /// </summary>
        public ushort forwardSkipSetting;

        /// <summary>
        /// Equalizer mode.
        /// </summary>
        public ushort equalizerMode;
        /// <summary>
        /// Maximum number of equalizers.
        /// </summary>
        public byte maxEqualizer;

        /// <summary>
        /// WOW technology mode.
        /// </summary>
        public byte wowTechnology;

        /// <summary>
        /// Alarm Schedule Setting.
        /// </summary>
        public ushort alarmScheduleSetting;
        /// <summary>
        /// Alarm Pattern.
        /// </summary>
        public byte alarmPattern;
        /// <summary>
        /// Alarm Sound Status.
        /// </summary>
        public byte supportAlarmSound;

        /// <summary>
        /// Euphony mode.
        /// </summary>
        public byte euphonyMode;

        /// <summary>
        /// The array starts with 8 slots that are all empty until set; Clone copies the array
        /// itself.
        /// </summary>
        public PlayOptionArbiter[] PlayOptionArbiterList = new PlayOptionArbiter[8];

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Clone.</returns>
        public object Clone()
        {
            // MemberwiseClone shares reference fields, so the array is copied again to give the
            // clone its own list. The elements themselves are copied only as the array's Clone
            // copies them, so element objects may still be shared.
            PlaybackSupportInfo clone = (PlaybackSupportInfo)this.MemberwiseClone();
            if (PlayOptionArbiterList != null)
            {
                clone.PlayOptionArbiterList = (PlayOptionArbiter[])PlayOptionArbiterList.Clone();
            }

            return clone;
        }
    }

    /// <summary>
    /// Recorder voice guidance class.
    /// </summary>
    public class RecordVoiceGuidance : ICloneable
    {
        /// <summary>
        /// Version information.
        /// </summary>
        public uint version;

        /// <summary>
        /// Language.
        /// </summary>
        public ushort language;
        /// <summary>
        /// Number of voice guidance file entries.
        /// </summary>
        public ushort numOfVoiceGuidanceFile;
        /// <summary>
        /// Voice guidance file list.
        /// </summary>
        public String[] voiceGuanceFile;

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Clone.</returns>
        public object Clone()
        {
            RecordVoiceGuidance clone = (RecordVoiceGuidance)this.MemberwiseClone();
            if (voiceGuanceFile != null)
            {
                // The array is copied so changing the clone's file list does not change the
                // original's. The strings are immutable, so sharing them is harmless.
                clone.voiceGuanceFile = (String[])voiceGuanceFile.Clone();
            }

            return clone;
        }
    }

    /// <summary>
    /// Recorder icon data class.
    /// </summary>
    public class RecordIconData : ICloneable
    {
        /// <summary>
        /// Version information.
        /// </summary>
        public uint version;

        /// <summary>
        /// Icon data size.
        /// </summary>
        public ushort iconDataSize;
        /// <summary>
        /// Icon data.
        /// </summary>
        public byte[] iconData;
        /// <summary>
        /// Number of icon entries.
        /// </summary>
        public ushort iconEntryCount;
        /// <summary>
        /// Icon list.
        /// </summary>
        public Icon[] iconList;

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Clone.</returns>
        public object Clone()
        {
            RecordIconData clone = (RecordIconData)this.MemberwiseClone();
            if (iconData != null)
            {
                // Both arrays are copied so that replacing an element in the clone does not affect
                // the original. The Icon objects in iconList are still shared between the two.
                clone.iconData = (byte[])iconData.Clone();
            }
            if (iconList != null)
            {
                clone.iconList = (Icon[])iconList.Clone();
            }


            return clone;
        }
    }

    /// <summary>
    /// Recorder folder structure class.
    /// </summary>
    public class RecorderFolderStructure : ICloneable
    {
        /// <summary>
        /// Version information.
        /// </summary>
        public uint version;

        /// <summary>
        /// System folder path.
        /// </summary>
        public string systemFolderPath = "";
        /// <summary>
        /// OLGUID folder path.
        /// </summary>
        public string olGuidFolderPath = "";
        /// <summary>
        /// Recorder folder path.
        /// </summary>
        public string recorderFolderPath = "";
        /// <summary>
        /// Voice folder path.
        /// </summary>
        public string voiceFolderPath = "";
        /// <summary>
        /// Music folder path.
        /// </summary>
        public string musicFolderPath = "";
        /// <summary>
        /// Podcast folder path.
        /// </summary>
        public string podcastFolderPath = "";
        /// <summary>
        /// Folder label file path.
        /// </summary>
        public string folderLabelFilePath = "";

        /// <summary>
        /// Voice folder numbering format.
        /// </summary>
        public byte voiceFolderNumberingFormat;
        /// <summary>
        /// Voice folder name format.
        /// </summary>
        public string voiceFolderNameFormat = "";

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Clone.</returns>
        public object Clone()
        {
            // A shallow copy is enough here: every field is a value type or an immutable string.
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Dealer option integrated class.
    /// </summary>
    public class DealerOption
    {
        /// <summary>
        /// The FUCNTION_ON
        /// </summary>
        private const byte FUCNTION_ON = 1;
        /// <summary>
        /// The FUNCTION_OFF
        /// </summary>
        private const byte FUNCTION_OFF = 0;

        // Device Operation component object.
        private COLDMFunctionCustomizeInfo functionCustomInfoInterface;					// Function Customize Information object.
        private COLDMCustomizeButtonInfo customizeButtonInfoInterface;						// Customize Button Information object.
        private COLDMFootPedalOperation footPedalOperationInterface;					// Foot Pedal Operation object.
        private COLDMOptionItemNameTable optionItemNameTableInterface;					// Option Item Name Table object.
        private COLDMGreetingMessageTable greetingMessageTableInterface;				// Greeting Message Table object.


        /// <summary>
        /// Initializes a new instance of the <see cref="DealerOption"/> class.
        /// </summary>
        /// <param name="funcCustom">The function custom information interface.</param>
        /// <param name="customBtn">The custom button information interface.</param>
        /// <param name="footPedalOpe">The foot pedal operation interface.</param>
        /// <param name="optionItemNameTable">The option item name table interface.</param>
        /// <param name="greetingMesTable">The greeting message table interface.</param>
        public DealerOption(COLDMFunctionCustomizeInfo funcCustom,
                                      COLDMCustomizeButtonInfo customBtn,
                                      COLDMFootPedalOperation footPedalOpe,
                                      COLDMOptionItemNameTable optionItemNameTable,
                                      COLDMGreetingMessageTable greetingMesTable)
        {
            // The five component references are stored as given, and any of them may be null. Each
            // getter checks its own reference, so one missing component only fails the matching
            // getter.
            this.functionCustomInfoInterface = funcCustom;
            this.customizeButtonInfoInterface = customBtn;
            this.footPedalOperationInterface = footPedalOpe;
            this.optionItemNameTableInterface = optionItemNameTable;
            this.greetingMessageTableInterface = greetingMesTable;
        }

        /// <summary>
        /// Gets the function customize information.
        /// </summary>
        /// <param name="functionCustom">The function custom.</param>
        /// <returns>Status of function.</returns>
        public ResultCode GetFunctionCustomizeInfo(out FunctionCustomizeInfo functionCustom)
        {
            const ResultCode COMPONENT_ERROR = ResultCode.ReturnVarietyInformationAcquisitionError;

            // The out value is set to null first so it is null whenever COMPONENT_ERROR is
            // returned, and a new object only when the reads run.
            functionCustom = null;

            if (functionCustomInfoInterface == null)
            {
                return COMPONENT_ERROR;
            }

            functionCustom = new FunctionCustomizeInfo();

            // 振り分け経由で取得（OLDeviceManager_ID）
            functionCustom.version = functionCustomInfoInterface.Version;								//Version
            functionCustom.maxVoiceFolder = functionCustomInfoInterface.MaxVoiceFolders;				//MaxVoiceFolders
            // These enum casts do not check the raw value, so a value the enum does not define is
            // kept as an unnamed enum value.
            functionCustom.greetingMessage = (GreetingMessageSetting)functionCustomInfoInterface.Greeting_message;	//Greeting message
            // The device reports flags as bytes. Only FUCNTION_ON (1) maps to true; 0 and any
            // other value map to false.
            if (functionCustomInfoInterface.PowerOnAuthorID == FUCNTION_ON)							//PowerOnAuthorID
            {
                functionCustom.powerOnAuthorID = true;
            }
            else
            {
                functionCustom.powerOnAuthorID = false;
            }
            functionCustom.powerSaveTime = functionCustomInfoInterface.PowerSaveTime;	//PowerSaveTime
            if (functionCustomInfoInterface.PowerSave_LCD == FUCNTION_ON)				//PowerSave LCD
            {
                functionCustom.powerSaveLCD = true;
            }
            else
            {
                functionCustom.powerSaveLCD = false;
            }
            functionCustom.alarmSpec = functionCustomInfoInterface.AlarmSpec;			//AlarmSpec
            functionCustom.lcdLanguage = (LanguageSetting)functionCustomInfoInterface.LCD_Language;	//LCD language
            functionCustom.lcdDisplay = (DisplayItem)functionCustomInfoInterface.LCD_DisplayItem;		//LCD display item
            if (functionCustomInfoInterface.PriorityDisp == FUCNTION_ON)				//Priority display
            {
                functionCustom.priorityDisp = true;
            }
            else
            {
                functionCustom.priorityDisp = false;
            }
            functionCustom.cueRevSpeedUpTime = functionCustomInfoInterface.CueRevSpeedUpTime;								//Cue Rev Speed Up Time
            functionCustom.createFileLock = (LockSetting)functionCustomInfoInterface.CreateFileLock;		//Create File Lock
            functionCustom.createFilePlayLock = (LockSetting)functionCustomInfoInterface.CreateFilePlayLock;	//Lock of creation file playback function
            functionCustom.recButtonFunc = (RecFunction)functionCustomInfoInterface.REC_Button_Func;		//Function of rec button
            functionCustom.newButtonFunc = (NewButtonFunction)functionCustomInfoInterface.NEW_Button_Func;		//Function of new button

            return ResultCode.Success;
        }

        /// <summary>
        /// Gets the customize button information.
        /// </summary>
        /// <param name="customButton">The custom button.</param>
        /// <returns>Status of function.</returns>
        public ResultCode GetCustomizeButtonInfo(out CustomizeButtonInfo customButton)
        {
            const ResultCode COMPONENT_ERROR = ResultCode.ReturnVarietyInformationAcquisitionError;

            // The out value stays null when the component is missing and is set only when the
            // reads run.
            customButton = null;

            if (customizeButtonInfoInterface == null)
            {
                return COMPONENT_ERROR;
            }

            customButton = new CustomizeButtonInfo();

            // 振り分け経由で取得（OLDeviceManager_ID）
            customButton.version = customizeButtonInfoInterface.Version;	//Version
            //Number of enable buttons
            customButton.numOfEnableButton = customizeButtonInfoInterface.NumOfCustomizeEnableButton;

            // The counter is UInt16, so the loops can cover at most 65535 entries; a count at that
            // limit would keep the condition true forever.
            UInt16 i;
            //Button ID
            List<ButtonID> tempButtonIDList = new List<ButtonID>();
            // All five lists are read with the same index range 0 to numOfEnableButton - 1, so
            // buttonIDList[i], shortPushList[i], continuousPushList[i], mainWindowButtonList[i]
            // and directRecordingWindowButtonList[i] describe the same button. With a count of
            // zero every list is an empty array.
            for (i = 0; i < customButton.numOfEnableButton; i++)
            {
                UInt16 id = customizeButtonInfoInterface.get_ButtonID(i);
                ButtonID registId = (ButtonID)id;

                // A raw ID equal to skipSettingIndex (64250) is mapped to ButtonID.UnSupport
                // instead of being cast directly, so callers see an unsupported button rather than
                // an unknown enum value.
                if (id == PlaybackSupportInfo.skipSettingIndex)
                {
                    registId = ButtonID.UnSupport;  // Device not Support status.
                }
                tempButtonIDList.Add(registId);
            }
            customButton.buttonIDList = tempButtonIDList.ToArray();

            //Short Push function setting list
            List<FunctionID> tempShortPushList = new List<FunctionID>();
            for (i = 0; i < customButton.numOfEnableButton; i++)
            {
                // These casts do not check the raw value, so an undefined function number passes
                // through unchanged.
                FunctionID registId = (FunctionID)customizeButtonInfoInterface.get_ShortPush(i);

                tempShortPushList.Add(registId);
            }
            customButton.shortPushList = tempShortPushList.ToArray();

            //Long Push function setting list
            List<FunctionID> tempContinuousPushList = new List<FunctionID>();
            for (i = 0; i < customButton.numOfEnableButton; i++)
            {
                FunctionID registId = (FunctionID)customizeButtonInfoInterface.get_ContinuousPush(i);

                tempContinuousPushList.Add(registId);
            }
            customButton.continuousPushList = tempContinuousPushList.ToArray();

            //Function setting(USB MODE 1)
            List<FunctionID> tempMainWindowButtonList = new List<FunctionID>();
            for (i = 0; i < customButton.numOfEnableButton; i++)
            {
                FunctionID registId = (FunctionID)customizeButtonInfoInterface.get_UsbMode1(i);

                tempMainWindowButtonList.Add(registId);
            }
            customButton.mainWindowButtonList = tempMainWindowButtonList.ToArray();

            //Function setting(USB MODE 2)
            List<FunctionID> tempdirectRecordingWindowButtonList = new List<FunctionID>();
            for (i = 0; i < customButton.numOfEnableButton; i++)
            {
                FunctionID registId = (FunctionID)customizeButtonInfoInterface.get_UsbMode2(i);

                tempdirectRecordingWindowButtonList.Add(registId);
            }
            customButton.directRecordingWindowButtonList = tempdirectRecordingWindowButtonList.ToArray();

            return ResultCode.Success;
        }

        /// <summary>
        /// Gets the foot pedal operation.
        /// </summary>
        /// <param name="footOperation">The foot operation.</param>
        /// <returns>Status of function.</returns>
        public ResultCode GetFootPedalOperation(out FootPedalOperation footOperation)
        {
            const ResultCode COMPONENT_ERROR = ResultCode.ReturnVarietyInformationAcquisitionError;

            // The out value stays null when the component is missing and is set only when the
            // reads run.
            footOperation = null;

            if (footPedalOperationInterface == null)
            {
                return COMPONENT_ERROR;
            }

            footOperation = new FootPedalOperation();

            // 振り分け経由で取得（OLDeviceManager_ID）
            footOperation.version = footPedalOperationInterface.Version;			//Version
            // These casts to FunctionID do not check the raw value, so an undefined number passes
            // through unchanged.
            footOperation.mode = (FunctionID)footPedalOperationInterface.FootPedalMode;		//Function Setting(FOOT MODE)
            footOperation.ffButton = (FunctionID)footPedalOperationInterface.FootPedalFF;	//Function Setting(FF)
            footOperation.listenButton = (FunctionID)footPedalOperationInterface.FootPedalLISTEN;	//Function Setting(LISTEN)
            footOperation.rewButton = (FunctionID)footPedalOperationInterface.FootPedalREW;	//Function Setting(REW)

            return ResultCode.Success;
        }

        /// <summary>
        /// Gets the option item name table.
        /// </summary>
        /// <param name="optionItemName">Name of the option item.</param>
        /// <returns>Status of function.</returns>
        public ResultCode GetOptionItemNameTable(out OptionItemNameTable optionItemName)
        {
            const ResultCode COMPONENT_ERROR = ResultCode.ReturnVarietyInformationAcquisitionError;
            bool isErrException = false;

            // The out value stays null when the component is missing. On a table read failure it
            // is still returned, holding whatever was read before the failure.
            optionItemName = null;

            if (optionItemNameTableInterface == null)
            {
                return COMPONENT_ERROR;
            }

            optionItemName = new OptionItemNameTable();

            // 振り分け経由で取得（OLDeviceManager_ID）
            optionItemName.version = optionItemNameTableInterface.Version;			//Version
            optionItemName.maxCount = optionItemNameTableInterface.MaxCount;			//Max Count
            optionItemName.optionItemSize = optionItemNameTableInterface.OptionItemNameSize;	//OptionItemNameSize

            // 登録された登録項目数を返却
            optionItemName.registeredCount = optionItemNameTableInterface.RegisteredCount;	//Registered Count

            // OptionID_Input is compared with the literal 1, the same value as FUCNTION_ON.
            if (optionItemNameTableInterface.OptionID_Input == 1)					//OptionID Input
            {
                optionItemName.input = true;
            }
            else
            {
                // Any value other than 1 reads as false, so 0 and any unexpected value both report
                // the option ID input as off.
                optionItemName.input = false;
            }
            optionItemName.registration = optionItemNameTableInterface.OptionItemID_Registration;		//OptionItemID Registration

            List<string> tempOptionItemNameList = new List<string>();
            try
            {
                // Only registeredCount entries are read, not maxCount, so unused table slots are
                // never queried.
                for (UInt16 i = 0; i < optionItemName.registeredCount; i++)
                {
                    string itemName = optionItemNameTableInterface.get_OptionItemName(i);
                    // A null name is stored as an empty string, so the list keeps one entry per
                    // index and never holds null.
                    if (itemName == null)
                    {
                        itemName = "";
                    }

                    // Remove trailing white space.
                    itemName = itemName.TrimEnd();

                    tempOptionItemNameList.Add(itemName);
                }
            }
            catch (Exception)
            {
                isErrException = true;
            }
            // The array is built after the try block, so when a read fails part way the caller
            // still gets every name read before the failure, together with
            // TableInformationAcquisitionError. For example, a failure on the fourth of five names
            // returns three names.
            optionItemName.optionItemNameList = tempOptionItemNameList.ToArray();

            if (isErrException == true)
            {
                return ResultCode.TableInformationAcquisitionError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Gets the greeting message table.
        /// </summary>
        /// <param name="greetingMessage">The greeting message.</param>
        /// <returns>Status of function.</returns>
        public ResultCode GetGreetingMessageTable(out GreetingMessageTable greetingMessage)
        {
            const ResultCode COMPONENT_ERROR = ResultCode.ReturnVarietyInformationAcquisitionError;
            bool isErrException = false;

            // The out value stays null when the component is missing. On a table read failure it
            // is still returned, holding whatever was read before the failure.
            greetingMessage = null;

            if (greetingMessageTableInterface == null)
            {
                return COMPONENT_ERROR;
            }

            greetingMessage = new GreetingMessageTable();

            // 振り分け経由で取得（OLDeviceManager_ID）
            greetingMessage.version = greetingMessageTableInterface.Version;							//Version
            greetingMessage.maxCount = greetingMessageTableInterface.MaxCount;							//Max Count
            greetingMessage.greetingMessageSize = greetingMessageTableInterface.GreetingMessageSize;	//GreetingMessageSize
            // 登録された登録項目数を返却
            greetingMessage.registeredCount = greetingMessageTableInterface.RegisteredCount;			//Registered Count

            List<string> tempGreetingMessageList = new List<string>();
            try
            {
                // Only registeredCount entries are read, not maxCount, so unused table slots are
                // never queried.
                for (UInt16 i = 0; i < greetingMessage.registeredCount; i++)
                {
                    string messageTable = greetingMessageTableInterface.get_GreetingMessage(i);
                    // A null message is stored as an empty string, so the list keeps one entry per
                    // index and never holds null.
                    if (messageTable == null)
                    {
                        messageTable = "";
                    }

                    // Remove trailing white space.
                    messageTable = messageTable.TrimEnd();

                    tempGreetingMessageList.Add(messageTable);
                }
            }
            catch (Exception)
            {
                isErrException = true;
            }
            // The array is built after the try block, so when a read fails part way the caller
            // still gets every message read before the failure, together with
            // TableInformationAcquisitionError.
            greetingMessage.greetingMessageList = tempGreetingMessageList.ToArray();

            if (isErrException == true)
            {
                return ResultCode.TableInformationAcquisitionError;
            }

            return ResultCode.Success;
        }

        #region Dispose.

        /// <summary>
        /// COMコンポーネントを解放する
        /// To avoid COM component can not dispose.
        /// </summary>
        internal void Dispose()
        {
            // Each reference is set to null right after it is released, so calling Dispose again
            // skips objects that are already released. A failure on one release leaves the later
            // ones unreleased, and the exception is only traced.
            try
            {
                if (functionCustomInfoInterface != null)
                {
                    // ReleaseComObject drops this wrapper's reference, so the device component is
                    // not kept alive until garbage collection. Calling the getters after Dispose
                    // returns COMPONENT_ERROR because the field is now null.
                    Marshal.ReleaseComObject(functionCustomInfoInterface);
                    functionCustomInfoInterface = null;
                }
                if (customizeButtonInfoInterface != null)
                {
                    Marshal.ReleaseComObject(customizeButtonInfoInterface);
                    customizeButtonInfoInterface = null;
                }
                if (footPedalOperationInterface != null)
                {
                    Marshal.ReleaseComObject(footPedalOperationInterface);
                    footPedalOperationInterface = null;
                }
                if (optionItemNameTableInterface != null)
                {
                    Marshal.ReleaseComObject(optionItemNameTableInterface);
                    optionItemNameTableInterface = null;
                }
                if (greetingMessageTableInterface != null)
                {
                    Marshal.ReleaseComObject(greetingMessageTableInterface);
                    greetingMessageTableInterface = null;
                }
            }
            catch (Exception)
            {
                System.Diagnostics.Trace.WriteLine("ERR : Dealer Release");
            }

        }

        #endregion
    }
}
