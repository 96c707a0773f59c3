/*
 * Converts configuration that has already been parsed into objects into the manager's DS3400 and
 * DS5000 window-data fields, either from XML element objects or, for the DS5000, straight from the
 * device's system3Info getters. Each reader keeps a completeness flag that starts true and turns
 * false on any missing or out-of-range value, yet goes on converting the remaining fields, so a
 * partly valid configuration still fills what it can. ReadDS5000XMLData ANDs these flags across
 * every section. Dictation data has to be converted first: the DS3400 folder and button readers
 * consult ds3400DictationInfo, and the DS5000 XML reader runs a separate dictation pass before the
 * sections that take ds5000DictationInfo.
 */
using DSS.DeviceOperation;
using OptionManagement;
using System;
using System.Collections;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    /// <summary>
    /// Device情報を扱うクラス
    /// </summary>
    public partial class DeviceInformationManager
    {
        /// <summary>
        /// Workが分類ごとデータを変換
        /// </summary>
        /// <param name="xmlDeviceData"></param>
        /// <param name="xmlWorktypeData"></param>
        /// <param name="blnReadComp"></param>
        private void ReadDS3400WorktypeListFromXMLData(CfgDvElmtAdmWorktypeList xmlDeviceData, CfgWfWorktype xmlWorktypeData, out bool blnReadComp)
        {
            // The flag starts true and only ever drops to false below, so any single bad value
            // marks the whole worktype section as incomplete without stopping the conversion.
            blnReadComp = true;

            // A missing worktype object or ID list gives zero entries and an incomplete result
            // rather than an exception.
            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry = (UInt16)xmlWorktypeData.arrWorktypeIDList.Count;
            }
            else
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry = 0;
                blnReadComp = false;
            }
            // The arrays are sized from the entry count, so with no data they are zero-length
            // rather than null, and the loop below never runs.
            ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeNameList = new string[ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            ds3400WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList = new DSS.DeviceOperation.BarcodeOption[ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            ds3400WorkytpeWndInfo.worktypeDataInfo.optionItemDataList = new DSS.DeviceOperation.OptionItemData[ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            ds3400WorkytpeWndInfo.worktypeDescriptionList = new string[ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry];
            // 65535, the UInt16 maximum, stays as the active index when no worktype ID equals the
            // primary worktype name.
            ds3400WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList = 65535;

            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                // Workが分類ごと
                for (int count = 0; count < xmlWorktypeData.arrWorktypeIDList.Count; count++)
                {
                    // Each worktype ID fills the same index in every parallel array, so index
                    // count refers to one worktype across names, barcode options, descriptions and
                    // option items.
                    CfgWfWorktypeID xmlWorktypeIdData = (CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[count];
                    ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[count] = xmlWorktypeIdData.strId;
                    // Exact ordinal-style comparison through CompareTo; if several IDs matched,
                    // the last matching index would be kept.
                    if (xmlDeviceData.strWorktypeListPrimaryWorktype.CompareTo(xmlWorktypeIdData.strId) == 0)
                    {
                        ds3400WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList = (UInt16)count;
                    }

                    // The XML codes are 1 for Off and 2 for On, not 0 and 1 as in most other
                    // fields of this file.
                    if (xmlWorktypeIdData.uiBarcode == 1)
                    {
                        ds3400WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[count] = BarcodeOption.Off;
                    }
                    else if (xmlWorktypeIdData.uiBarcode == 2)
                    {
                        ds3400WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[count] = BarcodeOption.On;
                    }
                    else
                    {
                        // An unknown barcode code still stores Off, so the entry always has a
                        // value, but the section is flagged incomplete.
                        ds3400WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[count] = BarcodeOption.Off;
                        blnReadComp = false;
                    }

                    ds3400WorkytpeWndInfo.worktypeDescriptionList[count] = xmlWorktypeIdData.strDescription;

                    // A fresh OptionItemData is stored first and then filled through the local
                    // reference, so the per-item lists are written into the object held by the
                    // array.
                    ds3400WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[count] = new OptionItemData();
                    OptionItemData optionItemData = ds3400WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[count];

                    // Option items are copied by position, so item index in the XML list becomes
                    // the index in labelList, defaultList and the other per-item lists.
                    for (int index = 0; index < xmlWorktypeIdData.arrOptionItemList.Count; index++)
                    {
                        CfgWfOptionItem xmlOptionItemData = (CfgWfOptionItem)xmlWorktypeIdData.arrOptionItemList[index];
                        optionItemData.labelList[index] = xmlOptionItemData.strLabel;
                        optionItemData.defaultList[index] = xmlOptionItemData.strDefault;

                        // 0 maps to Off and 1 to On; any other value leaves that input entry as
                        // the new OptionItemData holds it and only clears the flag.
                        if (xmlOptionItemData.uiEnable == 0)
                        {
                            optionItemData.inputList[index] = OnOffSetting.Off;
                        }
                        else if (xmlOptionItemData.uiEnable == 1)
                        {
                            optionItemData.inputList[index] = OnOffSetting.On;
                        }
                        else
                        {
                            blnReadComp = false;
                        }

                        // The display codes are 1 for OnTop, 2 for PreviousEntered and 3 for
                        // Blank; an unknown code falls back to OnTop and marks the read as
                        // incomplete.
                        if (xmlOptionItemData.uiInitDisplay == 1)
                        {
                            optionItemData.inputButtonDefaultList[index] = InputButtonDefault.OnTop;
                        }
                        else if (xmlOptionItemData.uiInitDisplay == 2)
                        {
                            optionItemData.inputButtonDefaultList[index] = InputButtonDefault.PreviousEntered;
                        }
                        else if (xmlOptionItemData.uiInitDisplay == 3)
                        {
                            optionItemData.inputButtonDefaultList[index] = InputButtonDefault.Blank;
                        }
                        else
                        {
                            optionItemData.inputButtonDefaultList[index] = InputButtonDefault.OnTop;
                            blnReadComp = false;
                        }

                        // The scan start and end digits are narrowed to byte, so they are only
                        // carried over unchanged when they lie between 0 and 255.
                        optionItemData.barcordStartDigitsList[index] = (byte)xmlOptionItemData.uiScanStart;
                        optionItemData.barcordStopDigitsList[index] = (byte)xmlOptionItemData.uiScanEnd;
                    }
                }
            }

 

            // Lock is On as soon as either the group or the user string is non-empty; only both
            // null or empty gives Off. The same rule is used for every lock setting in this file.
            if (!string.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupGroup) || !string.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupUser))
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.On;
            }
            else
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.Off;
            }

            // 0 gives Off and 1 gives On; another value leaves promptSetting as it was before this
            // call and flags the section incomplete.
            if (xmlDeviceData.uiWorktypeListDisplay == 0)
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.Off;
            }
            else if(xmlDeviceData.uiWorktypeListDisplay == 1)
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.On;
            }
            else
            {
                blnReadComp = false;
            }

            // The prompt lock follows the display group and user strings, separate from the
            // worktype-list lock derived above.
            if (!string.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayGroup) || !string.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayUser))
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.On;
            }
            else
            {
                ds3400WorkytpeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.Off;
            }
        }

        /// <summary>
        /// フォルダプロパティをXMLデータから変換
        /// </summary>
        /// <param name="xmlDeviceData"></param>
        /// <param name="xmlWorktypeData"></param>
        /// <param name="blnReadComp"></param>
        private void ReadDS3400FolderPropertListFromXMLData(CfgDvElmtAdmFolder xmlDeviceData, CfgWfWorktype xmlWorktypeData, int version, bool isDCP, out bool blnReadComp)
        {
            // Unlike the worktype reader, this one reads arrFolderList without a null check, so it
            // expects the folder element to carry a list.
            blnReadComp = true;

            // フォルダプロパティ
            ds3400FolderInfo.folderProperty.numOfEntry = (UInt16)xmlDeviceData.arrFolderList.Count;
            // Seven parallel arrays are sized to the folder count, and each folder fills the same
            // index in all of them.
            ds3400FolderInfo.folderProperty.folderNameList = new string[ds3400FolderInfo.folderProperty.numOfEntry];
            ds3400FolderInfo.folderProperty.folderPropertyList = new EnableSetting[ds3400FolderInfo.folderProperty.numOfEntry];
            ds3400FolderInfo.folderProperty.assignedWorkTypeList = new int[ds3400FolderInfo.folderProperty.numOfEntry];
            ds3400FolderInfo.folderProperty.deleteLockFlgList = new LockSetting[ds3400FolderInfo.folderProperty.numOfEntry];
            ds3400FolderInfo.folderProperty.encryptionflgList = new OnOffSetting[ds3400FolderInfo.folderProperty.numOfEntry];
            ds3400FolderInfo.folderProperty.encryptionPasswardList = new string[ds3400FolderInfo.folderProperty.numOfEntry];
            ds3400FolderInfo.folderProperty.folderPropertyLockSettingList = new LockSetting[ds3400FolderInfo.folderProperty.numOfEntry];

            // One pass per folder converts name, enable state, worktype link, delete lock,
            // encryption, password and lock in that order.
            for (int count = 0; count < xmlDeviceData.arrFolderList.Count; count++)
            {
                CfgDvFolder xmlFolderData = (CfgDvFolder)xmlDeviceData.arrFolderList[count];

                ds3400FolderInfo.folderProperty.folderNameList[count] = xmlFolderData.strFolderName;

                if (xmlFolderData.uiEnable == 0)
                {
                    ds3400FolderInfo.folderProperty.folderPropertyList[count] = EnableSetting.Disable;
                }
                else if (xmlFolderData.uiEnable == 1)
                {
                    ds3400FolderInfo.folderProperty.folderPropertyList[count] = EnableSetting.Enable;
                }
                else
                {
                    blnReadComp = false;
                }

                // -1 marks a folder with no assigned worktype; it remains when no worktype ID
                // matches the folder's worktype name.
                ds3400FolderInfo.folderProperty.assignedWorkTypeList[count] = -1;

                // Workが分類ごと
                if (xmlFolderData.strWorkTypeName != null && xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
                {
                    // The stored value is the position of the matching ID in the worktype list,
                    // which lines up with the indexes built by ReadDS3400WorktypeListFromXMLData
                    // from the same list. For example, a folder naming the third ID gets 2.
                    for (int worktypecount = 0; worktypecount < xmlWorktypeData.arrWorktypeIDList.Count; worktypecount++)
                    {
                        CfgWfWorktypeID xmlWorktypeIDData = (CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[worktypecount];
                        // Every ID is compared without breaking out, so with duplicate IDs the
                        // last match wins.
                        if (xmlFolderData.strWorkTypeName.CompareTo(xmlWorktypeIDData.strId) == 0)
                        {
                            ds3400FolderInfo.folderProperty.assignedWorkTypeList[count] = worktypecount;
                        }
                    }
                }
                else
                {
                    // A folder without a worktype name, or a missing worktype list, keeps -1 and
                    // makes the result incomplete.
                    blnReadComp = false;
                }

                // 0 maps to Off and 1 to On; other values leave the entry at its default and clear
                // the flag.
                if (xmlFolderData.uiAutoLock == 0)
                {
                    ds3400FolderInfo.folderProperty.deleteLockFlgList[count] = LockSetting.Off;
                }
                else if (xmlFolderData.uiAutoLock == 1)
                {
                    ds3400FolderInfo.folderProperty.deleteLockFlgList[count] = LockSetting.On;
                }
                else
                {
                    blnReadComp = false;
                }

                // Encryption is forced Off whenever the stored dictation mode is Standard,
                // whatever the XML says. This reads ds3400DictationInfo, so
                // ReadDS3400DictationSettingFromXMLData should have run first for the same data;
                // otherwise the mode left from earlier is used.
                if (ds3400DictationInfo.dssModeSetting == DSSMode.Standard)
                {
                    ds3400FolderInfo.folderProperty.encryptionflgList[count] = OnOffSetting.Off;
                }
                else if (xmlFolderData.uiEncryption == 0)
                {
                    ds3400FolderInfo.folderProperty.encryptionflgList[count] = OnOffSetting.Off;
                }
                else if (xmlFolderData.uiEncryption == 1)
                {
                    ds3400FolderInfo.folderProperty.encryptionflgList[count] = OnOffSetting.On;
                }
                else
                {
                    blnReadComp = false;
                }

                // Newer formats hold the password in encrypted form: for example version 1025 is
                // decrypted only when isDCP is true, while 1030 and above are decrypted for every
                // device, and 1010 is always copied as is.
                if ((isDCP && version >= 1020) || version >= 1030)
                {
                    if (!string.IsNullOrEmpty(xmlFolderData.strPassword))
                    {
                        // A new Cryptogram is created per folder that has a password, and only for
                        // the decrypting branch.
                        Cryptogram crypt = new Cryptogram();
                        string decrypt = string.Empty;

                        // A failed decryption yields an empty password, and the read is not marked
                        // incomplete for it.
                        if (!crypt.ExecDecrypt(xmlFolderData.strPassword, out decrypt))
                        {
                            decrypt = string.Empty;
                        }

                        ds3400FolderInfo.folderProperty.encryptionPasswardList[count] = decrypt;
                    }
                    else
                    {
                        ds3400FolderInfo.folderProperty.encryptionPasswardList[count] = string.Empty;
                    }
                }
                else
                {
                    // Older versions keep the XML password string exactly, including null.
                    ds3400FolderInfo.folderProperty.encryptionPasswardList[count] = xmlFolderData.strPassword;
                }

                // The folder lock is On when either the folder's group or user string is set.
                if (!string.IsNullOrEmpty(xmlFolderData.strGroup) || !string.IsNullOrEmpty(xmlFolderData.strUser))
                {
                    ds3400FolderInfo.folderProperty.folderPropertyLockSettingList[count] = LockSetting.On;
                }
                else
                {
                    ds3400FolderInfo.folderProperty.folderPropertyLockSettingList[count] = LockSetting.Off;
                }
            }
        }

        /// <summary>
        /// ディクテーションの設定をXMLデータから変換
        /// </summary>
        /// <param name="xmlDeviceData"></param>
        /// <param name="blnReadComp"></param>
        private void ReadDS3400DictationSettingFromXMLData(CfgDvElmtAdmDictation xmlDeviceData, out bool blnReadComp)
        {
            // Each of the three dictation settings is checked separately, so one bad code does not
            // keep the others from being stored.
            blnReadComp = true;

            // ディクテーション
            if (xmlDeviceData.uiDSSMode == 0)
            {
                // Mode 0 is Standard and 1 is DSS; the folder readers check this value later to
                // force encryption off.
                ds3400DictationInfo.dssModeSetting = DSSMode.Standard;
            }
            else if (xmlDeviceData.uiDSSMode == 1)
            {
                ds3400DictationInfo.dssModeSetting = DSSMode.DSS;
            }
            else
            {
                blnReadComp = false;
            }

            // The DSS mode lock depends only on whether its group or user string is present.
            if (!string.IsNullOrEmpty(xmlDeviceData.strDSSModeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strDSSModeUser))
            {
                ds3400DictationInfo.dssModeLockSetting = LockSetting.On;
            }
            else
            {
                ds3400DictationInfo.dssModeLockSetting = LockSetting.Off;
            }

            // The codes are 1 for Normal, 2 for SpeedRecording and 0 for All; an unknown code
            // leaves the setting as it was and clears the flag.
            if (xmlDeviceData.uiRecordingMode == 1)
            {
                ds3400DictationInfo.recordingModeSetting = DSS.DeviceOperation.RecFunction.Normal;
            }
            else if (xmlDeviceData.uiRecordingMode == 2)
            {
                ds3400DictationInfo.recordingModeSetting = DSS.DeviceOperation.RecFunction.SpeedRecording;
            }
            else if (xmlDeviceData.uiRecordingMode == 0)
            {
                ds3400DictationInfo.recordingModeSetting = DSS.DeviceOperation.RecFunction.All;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strRecordingModeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strRecordingModeUser))
            {
                ds3400DictationInfo.recordingModeLockSetting = LockSetting.On;
            }
            else
            {
                ds3400DictationInfo.recordingModeLockSetting = LockSetting.Off;
            }

            // 0 gives DownloadSetting.Off and 1 gives On; other values only mark the read as
            // incomplete.
            if (xmlDeviceData.uiDownloadFile == 0)
            {
                ds3400DictationInfo.downloadFileSetting = DownloadSetting.Off;
            }
            else if (xmlDeviceData.uiDownloadFile == 1)
            {
                ds3400DictationInfo.downloadFileSetting = DownloadSetting.On;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strDownloadFileGroup) || !string.IsNullOrEmpty(xmlDeviceData.strDownloadFileUser))
            {
                ds3400DictationInfo.downloadFileLockSetting = LockSetting.On;
            }
            else
            {
                ds3400DictationInfo.downloadFileLockSetting = LockSetting.Off;
            }
        }

        /// <summary>
        /// ファンクションボタンの設定をXMLデータから変換
        /// </summary>
        /// <param name="xmlDeviceData"></param>
        /// <param name="blnReadComp"></param>
        private void ReadDS3400FunctionButtonSettingFromXMLData(CfgDvElmtAdmButton xmlDeviceData, out bool blnReadComp)
        {
            // The overall flag collects both direct range checks and the flag from each
            // function-button conversion below.
            blnReadComp = true;
            // Reused as the out target for every GetFunctionIDFromXMLFuncBtnData call; it is ANDed
            // into blnReadComp straight after each call so no result is lost when it is
            // overwritten.
            bool blnReadCompFnc = true;

            // コントロールボタンとスライダー
            if (xmlDeviceData.uiSlideButton == 0)
            {
                // Codes 0 to 2 are cast directly to SliderType with the same numbers; anything
                // else leaves the slider type unchanged and flags the read.
                ds3400FunctionButtonInfo.slideButtonTypeSetting = (DSS.DeviceOperation.SliderType)0;
            }
            else if (xmlDeviceData.uiSlideButton == 1)
            {
                ds3400FunctionButtonInfo.slideButtonTypeSetting = (DSS.DeviceOperation.SliderType)1;
            }
            else if (xmlDeviceData.uiSlideButton == 2)
            {
                ds3400FunctionButtonInfo.slideButtonTypeSetting = (DSS.DeviceOperation.SliderType)2;
            }
            else
            {
                blnReadComp = false;
            }

            // The slider lock follows the button-customize group and user strings.
            if (!string.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeUser))
            {
                ds3400FunctionButtonInfo.slideButtonTypeLockSetting = LockSetting.On;
            }
            else
            {
                ds3400FunctionButtonInfo.slideButtonTypeLockSetting = LockSetting.Off;
            }

            // RECボタンの動作
            if (xmlDeviceData.uiRecButtonMode == 0)
            {
                // 0 maps to PressToRecord and 1 to PressToPause; other values only clear the flag.
                ds3400FunctionButtonInfo.recButtonModeSetting = DSS.DeviceOperation.RecButtonMode.PressToRecord;
            }
            else if (xmlDeviceData.uiRecButtonMode == 1)
            {
                ds3400FunctionButtonInfo.recButtonModeSetting = DSS.DeviceOperation.RecButtonMode.PressToPause;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strRecButtonModeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strRecButtonModeUser))
            {
                ds3400FunctionButtonInfo.recButtonModeLockSetting = LockSetting.On;
            }
            else
            {
                ds3400FunctionButtonInfo.recButtonModeLockSetting = LockSetting.Off;
            }

            // ファンクションボタンリスト
            ds3400FunctionButtonInfo.numOfFunctionButton = 3;
            // The four function arrays and the button ID array are all sized to the fixed count of
            // three, one slot per function button.
            ds3400FunctionButtonInfo.buttonIDList = new DSS.DeviceOperation.ButtonID[ds3400FunctionButtonInfo.numOfFunctionButton];
            ds3400FunctionButtonInfo.functionAtNewModeList = new DSS.DeviceOperation.FunctionID[ds3400FunctionButtonInfo.numOfFunctionButton];
            ds3400FunctionButtonInfo.functionAtPlayModeList = new DSS.DeviceOperation.FunctionID[ds3400FunctionButtonInfo.numOfFunctionButton];
            ds3400FunctionButtonInfo.functionAtRecModeList = new DSS.DeviceOperation.FunctionID[ds3400FunctionButtonInfo.numOfFunctionButton];
            ds3400FunctionButtonInfo.functionAtStopModeList = new DSS.DeviceOperation.FunctionID[ds3400FunctionButtonInfo.numOfFunctionButton];

            // Index 0 is filled from clsFncBtnF1, 1 from clsFncBtnF2 and 2 from clsFncBtnF3, each
            // for the New, Play, Rec and Stop modes.
            for (int i = 0; i < ds3400FunctionButtonInfo.numOfFunctionButton; i++)
            {
                switch (i)
                {
                    case 0:
                        // The button ID is cast from a fixed number, and each mode value from the
                        // XML is cast to DeviceFunctionButton before conversion. The current
                        // ds3400DictationInfo is passed along, so the dictation settings should
                        // already be stored.
                        ds3400FunctionButtonInfo.buttonIDList[i] = (ButtonID)15;
                        ds3400FunctionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiNew, ds3400DictationInfo, out blnReadCompFnc);
                        // The &= after each call keeps blnReadComp false once any single mode of
                        // any button fails to convert.
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiPlay, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiRec, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiStop, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        break;
                    case 1:
                        // Same four conversions as the first button, reading from clsFncBtnF2.
                        ds3400FunctionButtonInfo.buttonIDList[i] = (ButtonID)16;
                        ds3400FunctionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiNew, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiPlay, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiRec, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiStop, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        break;
                    case 2:
                        // Same four conversions again, reading from clsFncBtnF3.
                        ds3400FunctionButtonInfo.buttonIDList[i] = (ButtonID)20;
                        ds3400FunctionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiNew, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiPlay, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiRec, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        ds3400FunctionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiStop, ds3400DictationInfo, out blnReadCompFnc);
                        blnReadComp &= blnReadCompFnc;
                        break;
                    // The default branch is reached only if the button count grows past three;
                    // such entries would keep their default array values.
                    default:
                        break;
                }
            }

            // One lock covers the whole function-button list, set from its group and user strings.
            if (!string.IsNullOrEmpty(xmlDeviceData.strFunctionButtonGroup) || !string.IsNullOrEmpty(xmlDeviceData.strFunctionButtonUser))
            {
                ds3400FunctionButtonInfo.functionButtonListLockSetting = LockSetting.On;
            }
            else
            {
                ds3400FunctionButtonInfo.functionButtonListLockSetting = LockSetting.Off;
            }
        }



        /// <summary>
        /// 本体情報を取得する
        /// </summary>
        /// <returns></returns>
        public bool ReadDS5000BINData(Device device)
        {
            // The result is true only if every getter wrapped below reports success.
            bool blnReadComp = true;

            // The non-short-circuit & operator makes every getter run even after an earlier one
            // has failed, so as many settings as possible are read in one pass.
            blnReadComp &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out ds5000WorkytpeWndInfo.worktypeDataInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out ds5000DictationInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out ds5000BasicGeneralInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out ds5000BasicPlaybackInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out ds5000BasicRecordingInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out ds5000BasicDisplayWndInfo.basicDisplayInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ds5000AdvancedGeneralInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out ds5000AdvancedDisplayInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out ds5000SecurityInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out ds5000AuthorProfileInfo))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out ds5000FolderInfo.folderProperty))
            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out ds5000FunctionButtonInfo))
            & CommonMethods.CatchError(() =>
            {
                // The foot pedal data needs converting, so this lambda fetches it into a local
                // first rather than writing straight into a manager field.
                FootPedalSetting dsFootPedalInfo = null;
                ResultCode result = device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out dsFootPedalInfo);

                // Conversion into ds5000HansFreeWndInfo happens only on SUCCESS; on failure the
                // previous window data stays as it was.
                if (result == ResultCode.SUCCESS)
                {
                    FootPedalSettingToManager(dsFootPedalInfo, out ds5000HansFreeWndInfo);
                }

                // The raw ResultCode is returned so that CatchError judges this step the same way
                // as the single-call steps above.
                return result;
            });

            // 現在時刻情報設定
            BasicDisplayWndData tmpBasicData = new BasicDisplayWndData();
            // Default display data for the DS5000 name is built here only to copy its PC-time
            // choice; the device value read above is replaced.
            GetInitBasicDisplayWndData(_deviceNameDS5000, ref tmpBasicData, false);

            // 現在時刻
            ds5000BasicDisplayWndInfo.usePCTimeSetting = tmpBasicData.usePCTimeSetting;

            // ハンズフリー情報設定
            HandsFreeWndData tmpHandsFree = new HandsFreeWndData();
            // The foot pedal model is likewise taken from the default hands-free data instead of
            // from the device, overwriting what the conversion above set.
            GetInitHandsFreeSetting(_deviceNameDS5000, ref tmpHandsFree, false);

            // ページめくり装置モデル
            ds5000HansFreeWndInfo.footPedalModelSetting = tmpHandsFree.footPedalModelSetting;

            // The defaults copied above do not affect the returned flag, which reflects only the
            // device reads.
            return blnReadComp;
        }

        public bool ReadDS5000XMLData(string version, bool isDCP, CfgDvDevice xmlDeviceData, CfgWfAuthor xmlAuthorData, CfgWfWorktype xmlWorktypeData)
        {
            // Collects the result of every section reader; one failure makes the whole read false,
            // but all sections are still processed.
            bool blnReadCompAll = true;
            bool blnReadComp;
            // The version string is turned into a number once and passed to the folder reader,
            // which compares it against version thresholds.
            int ver = GetVersion(version);

            //ディクテーションオプション
            foreach (DictionaryEntry element in xmlDeviceData.hstElementList)
            {
                // Dictation gets its own pass so that ds5000DictationInfo is filled before the
                // recording and folder readers use it, wherever the dictation element sits in the
                // list.
                if (element.Value.GetType() == typeof(CfgDvElmtAdmDictation))
                {
                    blnReadComp = ReadDS5000DictationSettingFromXMLData((CfgDvElmtAdmDictation)element.Value, ref ds5000DictationInfo);
                    blnReadCompAll &= blnReadComp;
                }
            }

            //一般->基本
            foreach (DictionaryEntry element in xmlDeviceData.hstElementList)
            {
                // Matching uses exact runtime type equality, so an element of a derived type falls
                // through every branch here except the folder one.
                if (element.Value.GetType() == typeof(CfgDvElmtCmnGeneral))
                {
                    // One general element feeds both the basic and the advanced general info.
                    blnReadComp = ReadDS5000BasicGeneralSettingFromXMLData(
                        (CfgDvElmtCmnGeneral)element.Value,
                        ref ds5000BasicGeneralInfo,
                        ref ds5000AdvancedGeneralInfo);
                    blnReadCompAll &= blnReadComp;

                    // The same general element is read again for the playback settings, and the
                    // result is ANDed separately.
                    blnReadComp = ReadDS5000BasicPlaybackSettingFromXMLData(
                         (CfgDvElmtCmnGeneral)element.Value,
                         ref ds5000BasicPlaybackInfo);
                    blnReadCompAll &= blnReadComp;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtCmnRecording))
                {
                    // The recording reader receives the dictation info filled in the first pass.
                    blnReadComp = ReadDS5000BasicRecordingSettingFromXMLData(
                        (CfgDvElmtCmnRecording)element.Value,
                        ds5000DictationInfo,
                        ref ds5000BasicRecordingInfo);
                    blnReadCompAll &= blnReadComp;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtCmnDisplay))
                {
                    // Display settings go into the window-data object, not only into the device
                    // info structure.
                    blnReadComp = ReadDS5000BasicDisplaySettingFromXMLData(
                        (CfgDvElmtCmnDisplay)element.Value,
                        ref ds5000BasicDisplayWndInfo);
                    blnReadCompAll &= blnReadComp;
                }

                // Start 一般->詳細
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmGeneral))
                {
                    // This reader reports completeness through an out parameter instead of a
                    // return value, and it is given no target info to fill.
                    ReadDS5000AdvancedGeneralSettingFromXMLData(
                        (CfgDvElmtAdmGeneral)element.Value,
                        out blnReadComp);
                    blnReadCompAll &= blnReadComp;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmDisplay))
                {
                    blnReadComp = ReadDS5000AdvancedDisplaySettingFromXMLData(
                        (CfgDvElmtAdmDisplay)element.Value,
                        ref ds5000AdvancedDisplayInfo);
                    blnReadCompAll &= blnReadComp;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmSecurity))
                {
                    blnReadComp = ReadDS5000SecuritySettingFromXMLData(
                        (CfgDvElmtAdmSecurity)element.Value,
                        ref ds5000SecurityInfo);
                    blnReadCompAll &= blnReadComp;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmAuthorList))
                {
                    // The author list element is combined with the separate author XML data to
                    // build the profile info.
                    blnReadComp = ReadDS5000AuthorProfileListFromXMLData(
                        (CfgDvElmtAdmAuthorList)element.Value,
                        xmlAuthorData,
                        ref ds5000AuthorProfileInfo);
                    blnReadCompAll &= blnReadComp;
                }
                // End 一般->詳細

                // Start ワーク
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmWorktypeList))
                {
                    // The worktype element is read together with the shared worktype XML data,
                    // which the folder branch also uses to resolve worktype names.
                    ReadDS5000WorktypeListFromXMLData(
                        (CfgDvElmtAdmWorktypeList)element.Value,
                        xmlWorktypeData,
                        out blnReadComp);
                    blnReadCompAll &= blnReadComp;
                }
                else if (element.Value is CfgDvElmtAdmFolder)
                {
                    // This branch matches with an is test, so derived folder element types are
                    // accepted too. The dictation mode from the first pass, the numeric version
                    // and isDCP decide how encryption and passwords are read.
                    blnReadComp = ReadDS5000FolderPropertListFromXMLData(
                        (CfgDvElmtAdmFolder)element.Value,
                        xmlWorktypeData,
                        ds5000DictationInfo.dssModeSetting,
                        ver,
                        isDCP,
                        ref ds5000FolderInfo.folderProperty);
                    blnReadCompAll &= blnReadComp;
                }
                // End ワーク

                // Start ボタン
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmButton))
                {
                    // Like the advanced general reader, this one returns completeness through an
                    // out parameter.
                    ReadDS5000FunctionButtonSettingFromXMLData(
                        (CfgDvElmtAdmButton)element.Value,
                        out blnReadComp);
                    blnReadCompAll &= blnReadComp;
                }
                // End ボタン

                // Start ハンズフリー
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmHandsFree))
                {
                    // The hands-free reader fills ds5000HansFreeWndInfo in place and reports
                    // through blnReadComp.
                    ReadHandsFreeSettingFromXMLData(
                        (CfgDvElmtAdmHandsFree)element.Value,
                        ref ds5000HansFreeWndInfo,
                        out blnReadComp);

                    // ver.4.0新規項目は、RS32の設定が存在しないので無理やりRS27に書き換える
                    if (ds5000HansFreeWndInfo.footPedalModelSetting == HandsFreeWndData.FootPedalModelSetting.RS32)
                    {
                        // The replacement happens after reading and does not change the
                        // completeness flag.
                        ds5000HansFreeWndInfo.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS27;
                    }

                    blnReadCompAll &= blnReadComp;
                }
                // End ハンズフリー
            }

            // True only when every section that appeared was read completely; section types absent
            // from the list do not lower it.
            return blnReadCompAll;
        }
    }
}
