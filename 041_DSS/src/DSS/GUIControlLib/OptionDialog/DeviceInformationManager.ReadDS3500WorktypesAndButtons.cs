/*
 * Turns imported XML configuration into the DS3500 worktype, folder, dictation and function-button
 * state that DeviceInformationManager holds, and fills the DS3400 state either from a connected
 * device or from imported XML. Each private reader maps numeric XML codes to DeviceOperation enum
 * values and sets a lock flag whenever a group or user name is present. Each reader reports
 * through an out flag whether every code was recognised. The DS3500 folder and button readers read
 * ds3500DictationInfo, so the dictation reader has to run before them; ReadDS3400XMLData keeps the
 * same order for DS3400 by reading dictation elements in a pass of their own. Results are combined
 * with &=, so one bad element clears the overall flag but does not stop the remaining reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Device Setting Information.
    /// </summary>
    public partial class DeviceInformationManager
    {
        #region Private Read Prepared XML Data
        /// <summary>
        /// Builds the DS3500 worktype window data from the device's worktype-list element and the
        /// shared worktype definitions. Missing worktype data gives zero-length arrays and a false
        /// flag, not a null reference. The device element still supplies the lock and prompt
        /// settings, because it is read after the worktype loop.
        /// </summary>
        private void ReadDS3500WorktypeListFromXMLData(OptionManagement.CfgDvElmtAdmWorktypeList xmlDeviceData, OptionManagement.CfgWfWorktype xmlWorktypeData, out bool blnReadComp)
        {
            // The method starts out as a complete read, and any missing list or unrecognised code
            // below clears the flag. Every array and setting is still filled, so callers get
            // usable data even when the flag is false.
            blnReadComp = true;
            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                // One entry per worktype ID in the definitions. The same count sizes every
                // per-worktype array allocated below, so index i means the same worktype in all of
                // them.
                ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry = (UInt16)xmlWorktypeData.arrWorktypeIDList.Count;
            }
            else
            {
                // With no definitions the count is 0, so the arrays below are created empty rather
                // than left null, and the fill loop is skipped.
                ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry = 0;
                blnReadComp = false;
            }
            // The arrays are replaced on every read, so nothing left over from an earlier import
            // survives in them.
            ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeNameList = new string[ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            ds3500WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList = new DSS.DeviceOperation.BarcodeOption[ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            ds3500WorkytpeWndInfo.worktypeDataInfo.optionItemDataList = new DSS.DeviceOperation.OptionItemData[ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            ds3500WorkytpeWndInfo.worktypeDescriptionList = new string[ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            // This value stays in place when no worktype ID equals the device's primary worktype
            // name, including when the list is empty.
            ds3500WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList = 65535;

            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                for (int i = 0; i < xmlWorktypeData.arrWorktypeIDList.Count; i++)
                {
                    OptionManagement.CfgWfWorktypeID worktypeId = (OptionManagement.CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[i];
                    ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[i] = worktypeId.strId;
                    // The name comparison is exact and ordinal-insensitive only as far as
                    // CompareTo on strings allows. If two IDs match, the later index wins because
                    // the loop never breaks.
                    if (xmlDeviceData.strWorktypeListPrimaryWorktype.CompareTo(worktypeId.strId) == 0)
                    {
                        ds3500WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList = (UInt16)i;
                    }
                    // XML code 1 means On and 2 means Off; for example uiBarcode = 2 stores
                    // BarcodeOption.Off for that worktype.
                    if (worktypeId.uiBarcode == 1)
                    {
                        ds3500WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] = DSS.DeviceOperation.BarcodeOption.On;
                    }
                    else if (worktypeId.uiBarcode == 2)
                    {
                        ds3500WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] = DSS.DeviceOperation.BarcodeOption.Off;
                    }
                    else
                    {
                        // Any other code falls back to On and marks the read as incomplete.
                        ds3500WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] = DSS.DeviceOperation.BarcodeOption.On;
                        blnReadComp = false;
                    }
                    ds3500WorkytpeWndInfo.worktypeDescriptionList[i] = worktypeId.strDescription;

                    // Each worktype gets a fresh OptionItemData, and the option items below are
                    // written into its lists by position j. Item j of the XML therefore lands in
                    // slot j of the label, default, input, button-default and digit lists.
                    ds3500WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[i] = new DSS.DeviceOperation.OptionItemData();
                    DSS.DeviceOperation.OptionItemData devWorktypeItem = ds3500WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[i];
                    for (int j = 0; j < worktypeId.arrOptionItemList.Count; j++)
                    {
                        OptionManagement.CfgWfOptionItem opItem = (OptionManagement.CfgWfOptionItem)worktypeId.arrOptionItemList[j];
                        devWorktypeItem.labelList[j] = opItem.strLabel;
                        devWorktypeItem.defaultList[j] = opItem.strDefault;
                        // uiEnable 0 maps to Off and 1 maps to On. Any other value leaves
                        // inputList[j] as OptionItemData created it and only clears the flag.
                        if (opItem.uiEnable == 0)
                        {
                            devWorktypeItem.inputList[j] = DSS.DeviceOperation.OnOffSetting.Off;
                        }
                        else if (opItem.uiEnable == 1)
                        {
                            devWorktypeItem.inputList[j] = DSS.DeviceOperation.OnOffSetting.On;
                        }
                        else
                        {
                            blnReadComp = false;
                        }
                        // uiInitDisplay 1, 2 and 3 map to DefaultSelect, Blank and Continuous in
                        // that order.
                        if (opItem.uiInitDisplay == 1)
                        {
                            devWorktypeItem.inputButtonDefaultList[j] = DSS.DeviceOperation.InputButtonDefault.DefaultSelect;
                        }
                        else if (opItem.uiInitDisplay == 2)
                        {
                            devWorktypeItem.inputButtonDefaultList[j] = DSS.DeviceOperation.InputButtonDefault.Blank;
                        }
                        else if (opItem.uiInitDisplay == 3)
                        {
                            devWorktypeItem.inputButtonDefaultList[j] = DSS.DeviceOperation.InputButtonDefault.Continuous;
                        }
                        else
                        {
                            // An unknown display code falls back to DefaultSelect, so the slot
                            // always holds a defined value, and the read is flagged incomplete.
                            devWorktypeItem.inputButtonDefaultList[j] = DSS.DeviceOperation.InputButtonDefault.DefaultSelect;
                            blnReadComp = false;
                        }
                        // The scan start and end positions are narrowed to byte. Under C#'s
                        // default unchecked conversion only the low 8 bits are kept, so 300 would
                        // become 44.
                        devWorktypeItem.barcordStartDigitsList[j] = (byte)opItem.uiScanStart;
                        devWorktypeItem.barcordStopDigitsList[j] = (byte)opItem.uiScanEnd;
                    }
                }
            }

            // Lock Setting for Work Type List Wnd.
            if ((!String.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupUser)))
            {
                // Naming either a setup group or a setup user is enough to lock the worktype list.
                // Both names empty or null leaves it unlocked.
                ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }

            // Prompt Setting
            if (xmlDeviceData.uiWorktypeListDisplay == 0)
            {
                ds3500WorkytpeWndInfo.worktypeDataInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.Off;
            }
            else if (xmlDeviceData.uiWorktypeListDisplay == 1)
            {
                ds3500WorkytpeWndInfo.worktypeDataInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.On;
            }
            else
            {
                // An unrecognised display code leaves promptSetting at whatever value it already
                // had and only clears the flag.
                blnReadComp = false;
            }

            // Lock Setting of Prompt
            if ((!String.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayUser)))
            {
                // This uses the same rule as the list lock: a display group or a display user name
                // makes the prompt locked.
                ds3500WorkytpeWndInfo.worktypeDataInfo.promptLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500WorkytpeWndInfo.worktypeDataInfo.promptLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }
        }

        /// <summary>
        /// Rebuilds the DS3500 folder property arrays from the folder element, resolves each
        /// folder's worktype name to an index in the worktype definitions, and decrypts stored
        /// passwords for newer file versions. It reads ds3500DictationInfo.dssModeSetting, so the
        /// dictation element must already have been read for the encryption flags to reflect the
        /// imported mode.
        /// </summary>
        private void ReadDS3500FolderPropertListFromXMLData(OptionManagement.CfgDvElmtAdmFolder xmlDeviceData, OptionManagement.CfgWfWorktype xmlWorktypeData, int version, bool isDCP, out bool blnReadComp)
        {
            // The number of folders in the element sizes all nine parallel arrays, so folder i has
            // its name, enable flag, worktype index, lock, encryption and voice-recognition values
            // at index i in each of them.
            ds3500FolderInfo.folderProperty.numOfEntry = (UInt16)xmlDeviceData.arrFolderList.Count;

            ds3500FolderInfo.folderProperty.folderNameList = new string[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.folderPropertyList = new DSS.DeviceOperation.EnableSetting[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.assignedWorkTypeList = new int[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.deleteLockFlgList = new DSS.DeviceOperation.LockSetting[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.encryptionflgList = new DSS.DeviceOperation.OnOffSetting[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.encryptionFormatList = new DSS.DeviceOperation.EncryptionFormat[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.encryptionPasswardList = new string[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.folderPropertyLockSettingList = new DSS.DeviceOperation.LockSetting[ds3500FolderInfo.folderProperty.numOfEntry];
            ds3500FolderInfo.folderProperty.voiceRecognitionPropertyList = new DSS.DeviceOperation.VoiceRecognitionSetting[ds3500FolderInfo.folderProperty.numOfEntry];

            // The flag starts true and is cleared by an empty folder name or by any unrecognised
            // numeric code.
            blnReadComp = true;
            for (int i = 0; i < xmlDeviceData.arrFolderList.Count; i++)
            {
                OptionManagement.CfgDvFolder folderId = (OptionManagement.CfgDvFolder)xmlDeviceData.arrFolderList[i];
                ds3500FolderInfo.folderProperty.folderNameList[i] = folderId.strFolderName;
                // An empty or null name is still stored as is; it only marks the read as
                // incomplete.
                if (String.IsNullOrEmpty(folderId.strFolderName))
                {
                    blnReadComp = false;
                }
                // uiEnable 0 maps to EnableSetting.No and 1 maps to Yes. Any other code leaves the
                // array default and clears the flag.
                if (folderId.uiEnable == 0)
                {
                    ds3500FolderInfo.folderProperty.folderPropertyList[i] = DSS.DeviceOperation.EnableSetting.No;
                }
                else if (folderId.uiEnable == 1)
                {
                    ds3500FolderInfo.folderProperty.folderPropertyList[i] = DSS.DeviceOperation.EnableSetting.Yes;
                }
                else
                {
                    blnReadComp = false;
                }
                // -1 means no worktype is assigned. It remains when the folder names no worktype,
                // when definitions are missing, or when no ID matches.
                ds3500FolderInfo.folderProperty.assignedWorkTypeList[i] = -1;
                if (folderId.strWorkTypeName != null
                    && xmlWorktypeData != null
                    && xmlWorktypeData.arrWorktypeIDList != null)
                {
                    for (int j = 0; j < xmlWorktypeData.arrWorktypeIDList.Count; j++)
                    {
                        OptionManagement.CfgWfWorktypeID worktypeId = (OptionManagement.CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[j];
                        // Like the primary worktype lookup, the scan does not stop at a match, so
                        // a duplicate ID resolves to the later index. For example, a folder naming
                        // the second definition gets index 1.
                        if (folderId.strWorkTypeName.CompareTo(worktypeId.strId) == 0)
                        {
                            ds3500FolderInfo.folderProperty.assignedWorkTypeList[i] = j;
                        }
                    }
                }

                // uiAutoLock sets the delete-lock flag: 0 means Unlock and 1 means Lock.
                if (folderId.uiAutoLock == 0)
                {
                    ds3500FolderInfo.folderProperty.deleteLockFlgList[i] = DSS.DeviceOperation.LockSetting.Unlock;
                }
                else if (folderId.uiAutoLock == 1)
                {
                    ds3500FolderInfo.folderProperty.deleteLockFlgList[i] = DSS.DeviceOperation.LockSetting.Lock;
                }
                else
                {
                    blnReadComp = false;
                }
                // In DS2 mode encryption is forced Off whatever the folder says, and the
                // encryption format is left unset. This is why the dictation setting has to be
                // read before folders.
                if (ds3500DictationInfo.dssModeSetting == DSS.DeviceOperation.DSSMode.DS2Mode)
                {
                    ds3500FolderInfo.folderProperty.encryptionflgList[i] = DSS.DeviceOperation.OnOffSetting.Off;
                }
                else if (folderId.uiEncryption == 0)
                {
                    ds3500FolderInfo.folderProperty.encryptionflgList[i] = DSS.DeviceOperation.OnOffSetting.Off;
                }
                else
                {
                    // Any nonzero code turns encryption on; for example uiEncryption = 2 gives On
                    // with F256Bits.
                    ds3500FolderInfo.folderProperty.encryptionflgList[i] = DSS.DeviceOperation.OnOffSetting.On;

                    if (folderId.uiEncryption == 1)
                    {
                        ds3500FolderInfo.folderProperty.encryptionFormatList[i] = DSS.DeviceOperation.EncryptionFormat.F128Bits;
                    }
                    else if (folderId.uiEncryption == 2)
                    {
                        ds3500FolderInfo.folderProperty.encryptionFormatList[i] = DSS.DeviceOperation.EncryptionFormat.F256Bits;
                    }
                    else
                    {
                        // An unknown nonzero code still sets encryption On but leaves the format
                        // at its array default, and the flag is cleared.
                        blnReadComp = false;
                    }
                }

                if ((isDCP && version >= 1020)
                    || (version >= 1030))
                {
                    if (!string.IsNullOrEmpty(folderId.strPassword))
                    {
                        OptionManagement.Cryptogram cg = new OptionManagement.Cryptogram();
                        string strCipherText = string.Empty;
                        // If decryption fails, the password becomes empty rather than keeping a
                        // partial or undecrypted value. strCipherText holds the ExecDecrypt output
                        // that is stored.
                        if (!cg.ExecDecrypt(folderId.strPassword, out strCipherText))
                        {
                            strCipherText = string.Empty;
                        }
                        ds3500FolderInfo.folderProperty.encryptionPasswardList[i] = strCipherText;
                    }
                    else
                    {
                        ds3500FolderInfo.folderProperty.encryptionPasswardList[i] = string.Empty;
                    }
                }
                else
                {
                    // Older files keep the password string exactly as read, including null.
                    ds3500FolderInfo.folderProperty.encryptionPasswardList[i] = folderId.strPassword;
                }

                // A folder's properties are locked when the folder names a group or a user.
                if ((!String.IsNullOrEmpty(folderId.strGroup))
                    || (!String.IsNullOrEmpty(folderId.strUser)))
                {
                    ds3500FolderInfo.folderProperty.folderPropertyLockSettingList[i] = DSS.DeviceOperation.LockSetting.Lock;
                }
                else
                {
                    ds3500FolderInfo.folderProperty.folderPropertyLockSettingList[i] = DSS.DeviceOperation.LockSetting.Unlock;
                }

                // Voice Recognition
                if (folderId.VoiceRecognition == 0)
                {
                    ds3500FolderInfo.folderProperty.voiceRecognitionPropertyList[i] = DSS.DeviceOperation.VoiceRecognitionSetting.Off;
                }
                else if (folderId.VoiceRecognition == 1)
                {
                    ds3500FolderInfo.folderProperty.voiceRecognitionPropertyList[i] = DSS.DeviceOperation.VoiceRecognitionSetting.On;
                }
                else
                {
                    // Voice recognition accepts only 0 (Off) and 1 (On). Other values leave the
                    // array default and clear the flag.
                    blnReadComp = false;
                }
            }
        }
        /// <summary>
        /// Maps the dictation element's mode, recording mode and download codes to
        /// ds3500DictationInfo, each paired with a lock flag that is set when a group or user name
        /// is given. The folder and function-button readers read the dssModeSetting stored here.
        /// </summary>
        private void ReadDS3500DictationSettingFromXMLData(OptionManagement.CfgDvElmtAdmDictation xmlDeviceData, out bool blnReadComp)
        {
            // Each unrecognised code below clears this flag and leaves the matching field at its
            // previous value instead of overwriting it.
            blnReadComp = true;
            // DSSMode
            if (xmlDeviceData.uiDSSMode == 0)
            {
                ds3500DictationInfo.dssModeSetting = DSS.DeviceOperation.DSSMode.DS2Mode;
            }
            else if (xmlDeviceData.uiDSSMode == 1)
            {
                ds3500DictationInfo.dssModeSetting = DSS.DeviceOperation.DSSMode.DS5Mode;
            }
            else
            {
                // An unknown DSS mode keeps the previous dssModeSetting, which the folder reader
                // then uses to decide whether encryption is forced off.
                blnReadComp = false;
            }

            // Lock DSSMode
            if ((!String.IsNullOrEmpty(xmlDeviceData.strDSSModeGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strDSSModeUser)))
            {
                ds3500DictationInfo.dssModeLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500DictationInfo.dssModeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }

            // RecordingMode
            if (xmlDeviceData.uiRecordingMode == 1)
            {
                // Recording mode codes map as 1 to LimitSpeedDial, 2 to LimitCueReview and 0 to
                // LimitNothing. The order of the checks does not matter because each tests a
                // distinct value.
                ds3500DictationInfo.recordingModeSetting = DSS.DeviceOperation.RecFunction.LimitSpeedDial;
            }
            else if (xmlDeviceData.uiRecordingMode == 2)
            {
                ds3500DictationInfo.recordingModeSetting = DSS.DeviceOperation.RecFunction.LimitCueReview;
            }
            else if (xmlDeviceData.uiRecordingMode == 0)
            {
                ds3500DictationInfo.recordingModeSetting = DSS.DeviceOperation.RecFunction.LimitNothing;
            }
            else
            {
                blnReadComp = false;
            }

            // Lock RecordingMode
            if ((!String.IsNullOrEmpty(xmlDeviceData.strRecordingModeGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strRecordingModeUser)))
            {
                // The recording mode is locked when either its group or its user name is
                // non-empty.
                ds3500DictationInfo.recordingModeLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500DictationInfo.recordingModeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }

            // DonwnloadFile
            if (xmlDeviceData.uiDownloadFile == 0)
            {
                ds3500DictationInfo.downloadFileSetting = DSS.DeviceOperation.DownloadSetting.Disable;
            }
            else if (xmlDeviceData.uiDownloadFile == 1)
            {
                ds3500DictationInfo.downloadFileSetting = DSS.DeviceOperation.DownloadSetting.Enable;
            }
            else
            {
                // Download codes other than 0 (Disable) and 1 (Enable) leave downloadFileSetting
                // unchanged.
                blnReadComp = false;
            }

            // Lock DonwnloadFile
            if ((!String.IsNullOrEmpty(xmlDeviceData.strDownloadFileGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strDownloadFileUser)))
            {
                ds3500DictationInfo.downloadFileLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500DictationInfo.downloadFileLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }
        }
        /// <summary>
        /// Fills the DS3500 slide button, record button and the fixed set of three function
        /// buttons. It asks GetFunctionIDFromXMLFuncBtnData for each button's function in the new,
        /// play, record and stop states, passing the already-read dictation info.
        /// </summary>
        private void ReadDS3500FunctionButtonSettingFromXMLData(OptionManagement.CfgDvElmtAdmButton xmlDeviceData, out bool blnReadComp)
        {
            blnReadComp = true;
            // This holds each lookup's own result, so it can be folded into the method's flag with
            // &= after every call.
            bool blnReadElementComp = true;
            // Slide Button Type
            if (xmlDeviceData.uiSlideButton == 0)
            {
                ds3500FunctionButtonInfo.slideButtonTypeSetting = DSS.DeviceOperation.SliderType.HL;
            }
            else if (xmlDeviceData.uiSlideButton == 1)
            {
                ds3500FunctionButtonInfo.slideButtonTypeSetting = DSS.DeviceOperation.SliderType.SP;
            }
            else if (xmlDeviceData.uiSlideButton == 2)
            {
                ds3500FunctionButtonInfo.slideButtonTypeSetting = DSS.DeviceOperation.SliderType.MB;
            }
            else
            {
                // Slide codes 0, 1 and 2 map to HL, SP and MB. Any other code leaves the slider
                // type unchanged.
                blnReadComp = false;
            }

            // Lock Slide Button Type
            if ((!String.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeUser)))
            {
                // The slide button lock follows the button-customise group and user names, not a
                // slide-specific pair.
                ds3500FunctionButtonInfo.slideButtonTypeLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500FunctionButtonInfo.slideButtonTypeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }

            // Red Botton Mode
            if (xmlDeviceData.uiRecButtonMode == 0)
            {
                // Record button code 0 maps to TwoWay and 1 maps to OneWay.
                ds3500FunctionButtonInfo.recButtonModeSetting = DSS.DeviceOperation.RecButtonMode.TwoWay;
            }
            else if (xmlDeviceData.uiRecButtonMode == 1)
            {
                ds3500FunctionButtonInfo.recButtonModeSetting = DSS.DeviceOperation.RecButtonMode.OneWay;
            }
            else
            {
                blnReadComp = false;
            }

            // Lock Red Botton Mode
            if ((!String.IsNullOrEmpty(xmlDeviceData.strRecButtonModeGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strRecButtonModeUser)))
            {
                ds3500FunctionButtonInfo.recButtonModeLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500FunctionButtonInfo.recButtonModeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }

            // The button count is fixed at three no matter what the element holds, and the four
            // function arrays are sized to match. This gives F1, F2 and F3 slots 0, 1 and 2.
            ds3500FunctionButtonInfo.numOfFunctionButton = 3;
            ds3500FunctionButtonInfo.buttonIDList = new DSS.DeviceOperation.ButtonID[ds3500FunctionButtonInfo.numOfFunctionButton];
            ds3500FunctionButtonInfo.functionAtNewModeList = new DSS.DeviceOperation.FunctionID[ds3500FunctionButtonInfo.numOfFunctionButton];
            ds3500FunctionButtonInfo.functionAtPlayModeList = new DSS.DeviceOperation.FunctionID[ds3500FunctionButtonInfo.numOfFunctionButton];
            ds3500FunctionButtonInfo.functionAtRecModeList = new DSS.DeviceOperation.FunctionID[ds3500FunctionButtonInfo.numOfFunctionButton];
            ds3500FunctionButtonInfo.functionAtStopModeList = new DSS.DeviceOperation.FunctionID[ds3500FunctionButtonInfo.numOfFunctionButton];

            // Function Button F1
            for (int i = 0; i < ds3500FunctionButtonInfo.numOfFunctionButton; i++)
            {
                // Each loop index selects which XML button object (clsFncBtnF1, F2 or F3) feeds
                // that slot.
                if (i == 0)
                {
                    ds3500FunctionButtonInfo.buttonIDList[i] = DSS.DeviceOperation.ButtonID.F1;
                    // The raw XML number is cast straight to DeviceFunctionButton; a C# enum cast
                    // accepts any value, so validation is left to GetFunctionIDFromXMLFuncBtnData,
                    // which reports it through blnReadElementComp.
                    ds3500FunctionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiNew, ds3500DictationInfo, out blnReadElementComp);
                    // Folding each result in with &= means a single unrecognised function code
                    // anywhere among the twelve lookups makes the whole read incomplete.
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiPlay, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiRec, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiStop, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                }
                else if (i == 1)
                {
                    ds3500FunctionButtonInfo.buttonIDList[i] = DSS.DeviceOperation.ButtonID.F2;
                    ds3500FunctionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiNew, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiPlay, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiRec, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiStop, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                }
                else if (i == 2)
                {
                    ds3500FunctionButtonInfo.buttonIDList[i] = DSS.DeviceOperation.ButtonID.F3;
                    ds3500FunctionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiNew, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiPlay, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiRec, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                    ds3500FunctionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiStop, ds3500DictationInfo, out blnReadElementComp);
                    blnReadComp &= blnReadElementComp;
                }
            }

            // lock Button
            if ((!String.IsNullOrEmpty(xmlDeviceData.strFunctionButtonGroup))
                || (!String.IsNullOrEmpty(xmlDeviceData.strFunctionButtonUser)))
            {
                // One lock flag covers the whole function-button list, set when a function-button
                // group or user name is present.
                ds3500FunctionButtonInfo.functionButtonListLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                ds3500FunctionButtonInfo.functionButtonListLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// get BIN Data in the device.
        /// </summary>
        /// <param name="device">Target Device</param>
        public bool ReadDS3400BINData(DSS.DeviceOperation.Device device)
        {
            // Each getter's result goes through CommonMethods.CatchError and is folded in with &=.
            // Because &= does not short-circuit, every getter still runs after an earlier one
            // returns false, so as much device data as possible is loaded.
            bool bRet = true;
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out ds3400WorkytpeWndInfo.worktypeDataInfo); });     // IsDS3400Only
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out ds3400DictationInfo); });                    // IsDS3400Only

            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out ds3400BasicGeneralInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out ds3400BasicPlaybackInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out ds3400BasicRecordingInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out ds3400BasicDisplayWndInfo.basicDisplayInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ds3400AdvancedGeneralInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out ds3400AdvancedDisplayInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out ds3400SecurityInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out ds3400AuthorProfileInfo); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out ds3400FolderInfo.folderProperty); });
            bRet &= CommonMethods.CatchError(() => { return device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out ds3400FunctionButtonInfo); });

            //Process use PC Time independently.
            BasicDisplayWndData usePCTime = new BasicDisplayWndData();
            // The use-PC-time setting is not taken from the device. It is copied from the initial
            // basic display data for the DS3400 name, and it overwrites whatever the display
            // getter filled in.
            GetInitBasicDisplayWndData(_deviceNameDS3400, ref usePCTime, false);
            ds3400BasicDisplayWndInfo.usePCTimeSetting = usePCTime.usePCTimeSetting;

            return bRet;
        }

        /// <summary>
        /// import XML File.
        /// </summary>
        /// <param name="version">Version of the XML data</param>
        /// <param name="xmlDeviceData">The device XML data</param>
        public bool ReadDS3400XMLData(String version, bool isDCP, OptionManagement.CfgDvDevice xmlDeviceData, OptionManagement.CfgWfAuthor xmlAuthorData, OptionManagement.CfgWfWorktype xmlWorktypeData)
        {
            // bResult stays true only if every element reader reports a complete read.
            bool bResult = true;
            bool blnReadElementComp = true;

            // The version string becomes one integer. For example "1.2.3" gives [1, 2, 3], padded
            // to [1, 2, 3, 0], which yields 1230 for the folder reader's 1020 and 1030 thresholds.
            int intVersion = 0;
            List<int> listVersion = GetVersionInfo(version);
            // Padding to four parts gives shorter strings the same weights as full ones; "1.3"
            // becomes [1, 3, 0, 0], which yields 1300, not 13.
            while (listVersion.Count < 4)
            {
                listVersion.Add(0);
            }
            for (int i = 0; i < listVersion.Count; i++)
            {
                int platu = 1;
                // The weight is 10 raised to the number of remaining parts, so with four parts the
                // weights are 1000, 100, 10 and 1.
                for (int j = 1; j < listVersion.Count - i; j++)
                {
                    platu *= 10;
                }
                intVersion += listVersion[i] * platu;
            }

            // Dictation elements are read in a pass of their own, so dictation settings are stored
            // before any other element reader runs, whatever order the Hashtable enumerates in.
            foreach (DictionaryEntry reserve in xmlDeviceData.hstElementList)
            {
                // The comparison is on the exact runtime type, so a subclass of the element type
                // would not match here.
                if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmDictation))
                {
                    ReadDS3400DictationSettingFromXMLData((OptionManagement.CfgDvElmtAdmDictation)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
            }
            // The second pass sends every other known element type to its reader; unknown types
            // and dictation elements fall through without effect.
            foreach (DictionaryEntry reserve in xmlDeviceData.hstElementList)
            {
                if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtCmnGeneral))
                {
                    // A common general element feeds two readers, the basic general settings and
                    // the basic playback settings, and both results count toward bResult.
                    ReadDS3400BasicGeneralSettingFromXMLData((OptionManagement.CfgDvElmtCmnGeneral)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                    ReadDS3400BasicPlaybackSettingFromXMLData((OptionManagement.CfgDvElmtCmnGeneral)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtCmnRecording))
                {
                    ReadDS3400BasicRecordingSettingFromXMLData((OptionManagement.CfgDvElmtCmnRecording)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtCmnDisplay))
                {
                    ReadDS3400BasicDisplaySettingFromXMLData((OptionManagement.CfgDvElmtCmnDisplay)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmGeneral))
                {
                    ReadDS3400AdvancedGeneralSettingFromXMLData((OptionManagement.CfgDvElmtAdmGeneral)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmDisplay))
                {
                    ReadDS3400AdvancedDisplaySettingFromXMLData((OptionManagement.CfgDvElmtAdmDisplay)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmSecurity))
                {
                    ReadDS3400SecuritySettingFromXMLData((OptionManagement.CfgDvElmtAdmSecurity)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmAuthorList))
                {
                    ReadDS3400AuthorProfileListFromXMLData((OptionManagement.CfgDvElmtAdmAuthorList)reserve.Value, xmlAuthorData, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmWorktypeList))
                {
                    ReadDS3400WorktypeListFromXMLData((OptionManagement.CfgDvElmtAdmWorktypeList)reserve.Value, xmlWorktypeData, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value is OptionManagement.CfgDvElmtAdmFolder)
                {
                    // Folder elements are matched with "is", so derived folder types are accepted
                    // too. The folder reader also receives the computed integer version and the
                    // DCP flag that decide password handling.
                    ReadDS3400FolderPropertListFromXMLData((OptionManagement.CfgDvElmtAdmFolder)reserve.Value, xmlWorktypeData, intVersion, isDCP, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
                else if (reserve.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmButton))
                {
                    ReadDS3400FunctionButtonSettingFromXMLData((OptionManagement.CfgDvElmtAdmButton)reserve.Value, out blnReadElementComp);
                    bResult &= blnReadElementComp;
                }
            }
            // True only when every element reader reported a complete read. Elements that were
            // never present do not clear it.
            return bResult;
        }
        #endregion Public
    }
}
