/*
 * Converts the DS-3400 option state held in this manager's ds3400* fields into OptionManagement
 * XML configuration objects, and pushes the DS5000 option state into a device's system
 * information. Each DS-3400 writer reads one settings object and fills the ref parameter it is
 * given. On/off values become 0 or 1, enum choices become numeric codes, and each lock setting
 * either stores targetDeviceName in a matching User field or clears the User and Group strings.
 * The list writers build ArrayLists of per-entry objects, stop at the shorter of the declared
 * count and the backing array, and mark the primary entry by index. The DS5000 method calls the
 * system3Info setters in a fixed order and logs any exception instead of rethrowing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DSS.DeviceOperation;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Manager class for Device information
    /// </summary>
    public partial class DeviceInformationManager
    {
        /// <summary>
        /// Write DS-3400 advanced general setting values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        private void WriteDS3400AdvancedGeneralSettingToXMLData(String targetDeviceName,
                                                                ref CfgDvElmtAdmGeneral xmlDeviceData)
        {
            // Each permission flag maps ENABLE to 1; every other EditFlag value, not just a
            // disabled one, maps to 0.
            if (ds3400AdvancedGeneralInfo.fileDeletePermissionSetting == EditFlag.ENABLE)
            {
                xmlDeviceData.uiPermissionFileDelete = 1;
            }
            else
            {
                xmlDeviceData.uiPermissionFileDelete = 0;
            }

            if (ds3400AdvancedGeneralInfo.menuSetPermissionSetting == EditFlag.ENABLE)
            {
                xmlDeviceData.uiPermissionMenuSetting = 1;
            }
            else
            {
                xmlDeviceData.uiPermissionMenuSetting = 0;
            }

            if (ds3400AdvancedGeneralInfo.rewSetPermissionSetting == EditFlag.ENABLE)
            {
                xmlDeviceData.uiPermissionRewButton = 1;
            }
            else
            {
                xmlDeviceData.uiPermissionRewButton = 0;
            }

            // Lock pattern used throughout: when locked, only the User field is set to the device
            // name, and the Group field keeps whatever the incoming object already held. When not
            // locked, both User and Group are reset to empty strings, so the item is no longer
            // bound to any owner.
            if (ds3400AdvancedGeneralInfo.permissionLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strPermissionUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strPermissionGroup = "";
                xmlDeviceData.strPermissionUser = "";
            }

            // Only SYSTEM_DEFAULT (0) and USER_CUSTOM (1) are mapped; any other value leaves
            // uiSplashMessageValue as the caller passed it in.
            if (ds3400AdvancedGeneralInfo.splashMessageSetting == SplashMessage.SYSTEM_DEFAULT)
            {
                xmlDeviceData.uiSplashMessageValue = 0;
            }
            else if (ds3400AdvancedGeneralInfo.splashMessageSetting == SplashMessage.USER_CUSTOM)
            {
                xmlDeviceData.uiSplashMessageValue = 1;
            }
            // The custom text is copied whichever splash mode is selected, so a stored custom
            // message survives a switch back to the system default.
            xmlDeviceData.strSplashMessageCustom = ds3400AdvancedGeneralInfo.splashMessageStr;

            if (ds3400AdvancedGeneralInfo.splashMessageLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strSplashMessageUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSplashMessageGroup = "";
                xmlDeviceData.strSplashMessageUser = "";
            }

            if (ds3400AdvancedGeneralInfo.slideSwitchGuideSetting == OnOffSetting.ON)
            {
                xmlDeviceData.uiSlideSwitchGuide = 1;
            }
            else
            {
                xmlDeviceData.uiSlideSwitchGuide = 0;
            }

            if (ds3400AdvancedGeneralInfo.slideSwitchGuideLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strSlideSwitchGuideUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSlideSwitchGuideGroup = "";
                xmlDeviceData.strSlideSwitchGuideUser = "";
            }

            // beepEventTypeSetting is a bit mask tested one bit at a time: 1 is error, 2 is
            // pre-end, 4 is general and 16 is important. For example, a value of 5 (1 | 4) sets
            // uiAlarmError and uiAlarmGeneral to 1 and clears uiAlarmPreend and uiAlarmImportant.
            // Bit 8 is not read by this method.
            if ((ds3400AdvancedGeneralInfo.beepEventTypeSetting & 1) != 0)
            {
                xmlDeviceData.uiAlarmError = 1;
            }
            else
            {
                xmlDeviceData.uiAlarmError = 0;
            }

            if ((ds3400AdvancedGeneralInfo.beepEventTypeSetting & 4) != 0)
            {
                xmlDeviceData.uiAlarmGeneral = 1;
            }
            else
            {
                xmlDeviceData.uiAlarmGeneral = 0;
            }

            if ((ds3400AdvancedGeneralInfo.beepEventTypeSetting & 16) != 0)
            {
                xmlDeviceData.uiAlarmImportant = 1;
            }
            else
            {
                xmlDeviceData.uiAlarmImportant = 0;
            }

            if ((ds3400AdvancedGeneralInfo.beepEventTypeSetting & 2) != 0)
            {
                xmlDeviceData.uiAlarmPreend = 1;
            }
            else
            {
                xmlDeviceData.uiAlarmPreend = 0;
            }

            // The alarm lock covers all four alarm flags at once rather than each one separately.
            if (ds3400AdvancedGeneralInfo.beepEventTypeLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strAlarmUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAlarmGroup = "";
                xmlDeviceData.strAlarmUser = "";
            }
        }

        /// <summary>
        /// Write DS-3400 advanced display setting values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        private void WriteDS3400AdvancedDisplaySettingToXMLData(String targetDeviceName,
                                                                ref CfgDvElmtAdmDisplay xmlDeviceData)
        {
            // The XML code is the enum value itself, cast to uint; the cases only limit which
            // values the upper area accepts. Any other value, such as AUTHOR_STR, leaves
            // uiUpperArea unchanged.
            switch (ds3400AdvancedDisplayInfo.upperAreaSetting)
            {
                case DisplayAreaSetting.REMAIN_TIME:
                    xmlDeviceData.uiUpperArea = (uint)DisplayAreaSetting.REMAIN_TIME;
                    break;
                case DisplayAreaSetting.NUMBER_STR:
                    xmlDeviceData.uiUpperArea = (uint)DisplayAreaSetting.NUMBER_STR;
                    break;
                case DisplayAreaSetting.FILE_NAME:
                    xmlDeviceData.uiUpperArea = (uint)DisplayAreaSetting.FILE_NAME;
                    break;
            }

            if (ds3400AdvancedDisplayInfo.upperAreaLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strUpperAreaUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strUpperAreaGroup = "";
                xmlDeviceData.strUpperAreaUser = "";
            }

            // The lower area accepts five values, including AUTHOR_STR and ID_STR, which the upper
            // area switch does not handle.
            switch (ds3400AdvancedDisplayInfo.lowerAreaSetting)
            {
                case DisplayAreaSetting.REMAIN_TIME:
                    xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.REMAIN_TIME;
                    break;
                case DisplayAreaSetting.NUMBER_STR:
                    xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.NUMBER_STR;
                    break;
                case DisplayAreaSetting.AUTHOR_STR:
                    xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.AUTHOR_STR;
                    break;
                case DisplayAreaSetting.ID_STR:
                    xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.ID_STR;
                    break;
                case DisplayAreaSetting.FILE_NAME:
                    xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.FILE_NAME;
                    break;
            }

            if (ds3400AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strLowerAreaUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLowerAreaGroup = "";
                xmlDeviceData.strLowerAreaUser = "";
            }
        }

        /// <summary>
        /// Write DS-3400 advanced security GUI items values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        private void WriteDS3400SecuritySettingToXMLData(String targetDeviceName, ref CfgDvElmtAdmSecurity xmlDeviceData)
        {
            // Turning PIN authentication on maps to 1, and any other setting maps to 0; timing and
            // mistake count are written either way.
            if (ds3400SecurityInfo.supportPINAuthentication == OnOffSetting.ON)
            {
                xmlDeviceData.uiAuthenticationPINcode = 1;
            }
            else
            {
                xmlDeviceData.uiAuthenticationPINcode = 0;
            }

            // POWER_ON maps to 0 and POWER_ON_FILE_OPEN maps to 1; any other Timing value leaves
            // uiAuthenticationTiming unchanged.
            if (ds3400SecurityInfo.pinAuthenticationTiming == Timing.POWER_ON)
            {
                xmlDeviceData.uiAuthenticationTiming = 0;
            }
            else if (ds3400SecurityInfo.pinAuthenticationTiming == Timing.POWER_ON_FILE_OPEN)
            {
                xmlDeviceData.uiAuthenticationTiming = 1;
            }
            // The allowed number of PIN mistakes is copied as-is with a cast to uint; no range is
            // applied here.
            xmlDeviceData.uiMistakeCount = (uint)ds3400SecurityInfo.pinAuthenticationCount;

            if (ds3400SecurityInfo.enableUINUnlock == OnOffSetting.ON)
            {
                xmlDeviceData.uiUINUnlock = 1;
            }
            else
            {
                xmlDeviceData.uiUINUnlock = 0;
            }

            // A single lock covers all the authentication fields written above.
            if (ds3400SecurityInfo.authenticationLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strAuthenticationUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthenticationGroup = "";
                xmlDeviceData.strAuthenticationUser = "";
            }
        }

        /// <summary>
        /// Write DS-3400 AuthorProfile List values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        private void WriteDS3400AuthorProfileListToXMLData(String targetDeviceName,
                                                           ref CfgDvElmtAdmAuthorList xmlDeviceData,
                                                           ref CfgWfAuthor xmlAuthorData)
        {
            // The loop stops at whichever is smaller, the declared count or the ID array length.
            // For example, numOfAuthorProfileList = 5 with three IDs yields three entries, and a
            // count of 0 gives an empty list.
            ArrayList authorList = new ArrayList();
            for (int i = 0; i < ds3400AuthorProfileInfo.numOfAuthorProfileList &&
                 i < ds3400AuthorProfileInfo.authorIDList.Length; i++)
            {
                CfgWfAuthorID authorData = new CfgWfAuthorID();
                authorData.strId = ds3400AuthorProfileInfo.authorIDList[i];
                // When the priority array is shorter than the ID array, the missing priorities
                // default to 7.
                if (i < ds3400AuthorProfileInfo.priorityLevelList.Length)
                {
                    authorData.uiPriority = (UInt32)ds3400AuthorProfileInfo.priorityLevelList[i];
                }
                else
                {
                    authorData.uiPriority = 7;
                }
                // Every written author entry is flagged for transfer to the device.
                authorData.uiTransferToDevice = 1;
                // The primary author is set only when the active index falls inside the processed
                // range. Otherwise, as with -1 or an index past the loop,
                // strAuthorListPrimaryAuthor keeps its previous value.
                if (i == ds3400AuthorProfileInfo.activeAuthorProfileList)
                {
                    xmlDeviceData.strAuthorListPrimaryAuthor = ds3400AuthorProfileInfo.authorIDList[i];
                }

                authorList.Add(authorData);
            }
            // The author ID list in xmlAuthorData is replaced as a whole, so any entries it held
            // before are dropped.
            xmlAuthorData.arrAuthorIDList = authorList;

            // The setup lock and the prompt lock are separate, so the list contents and its
            // on-device prompt can be locked independently.
            if (ds3400AuthorProfileInfo.authorProfileLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strAuthorListSetupUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthorListSetupGroup = "";
                xmlDeviceData.strAuthorListSetupUser = "";
            }

            // The list prompt shows on the device only when promptSetting is ON (1); any other
            // value maps to 0.
            if (ds3400AuthorProfileInfo.promptSetting == OnOffSetting.ON)
            {
                xmlDeviceData.uiAuthorListDisplay = 1;
            }
            else
            {
                xmlDeviceData.uiAuthorListDisplay = 0;
            }

            if (ds3400AuthorProfileInfo.promptLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strAuthorListDisplayUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthorListDisplayGroup = "";
                xmlDeviceData.strAuthorListDisplayUser = "";
            }
        }

        /// <summary>
        /// Write DS-3400 WorkType List values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        /// <param name="xmlWorktypeData"></param>
        private void WriteDS3400WorktypeListToXMLData(String targetDeviceName, ref CfgDvElmtAdmWorktypeList xmlDeviceData,
                                                      ref CfgWfWorktype xmlWorktypeData)
        {
            // The worktype loop has the same bound as the author list: the smaller of
            // workTypeListEntry and the name array length.
            ArrayList worktypeList = new ArrayList();
            for (int i = 0; i < ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry &&
                 i < ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeNameList.Length; i++)
            {
                CfgWfWorktypeID worktypeData = new CfgWfWorktypeID();
                worktypeData.strId = ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[i];
                // A missing description becomes an empty string instead of being left null.
                if (i < ds3400WorkytpeWndInfo.worktypeDescriptionList.Length)
                {
                    worktypeData.strDescription = ds3400WorkytpeWndInfo.worktypeDescriptionList[i];
                }
                else
                {
                    worktypeData.strDescription = "";
                }
                // POPUP_AT_REC_END maps to 1 and POPUP_AT_REC_START maps to 2. If the option list
                // is shorter than the name list, the code falls back to 1. Any other option value
                // inside the list leaves uiBarcode at the default of the newly created object.
                if (i < ds3400WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList.Length)
                {
                    if (ds3400WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] ==
                        BarcodeOption.POPUP_AT_REC_END)
                    {
                        worktypeData.uiBarcode = 1;
                    }
                    else if (ds3400WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] ==
                             BarcodeOption.POPUP_AT_REC_START)
                    {
                        worktypeData.uiBarcode = 2;
                    }
                }
                else
                {
                    worktypeData.uiBarcode = 1;
                }

                // Every written worktype is flagged for transfer to the device.
                worktypeData.uiTransferToDevice = 1;

                // The primary worktype is set only if the active index lies within the processed
                // entries; otherwise the field keeps its previous value.
                if (i == ds3400WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList)
                {
                    xmlDeviceData.strWorktypeListPrimaryWorktype =
                        ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[i];
                }

                // optionItemDataList is indexed by i without a length check, so it needs an entry
                // for every processed worktype. Each entry's per-slot lists need at least ten
                // elements.
                ArrayList optionItemList = new ArrayList();
                var optionItemData = ds3400WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[i];
                // There are ten fixed option slots per worktype. Slots whose label is null or
                // empty are skipped and the rest are packed together. For example, labels only in
                // slots 0 and 3 produce a two-item list, and the second item's original slot
                // number is not kept.
                for (int j = 0; j < 10; j++)
                {
                    if (!String.IsNullOrEmpty(optionItemData.labelList[j]))
                    {
                        CfgWfOptionItem optionItem = new CfgWfOptionItem();
                        optionItem.strLabel = optionItemData.labelList[j];
                        optionItem.strDefault = optionItemData.defaultList[j];

                        // The input flag maps ON to 1; any other value maps to 0.
                        if (optionItemData.inputList[j] == OnOffSetting.ON)
                        {
                            optionItem.uiEnable = 1;
                        }
                        else
                        {
                            optionItem.uiEnable = 0;
                        }

                        // INCREASE maps to 1, DECREASE to 2 and ZERO_SUPPRESS_INCREASE to 3. Any
                        // other value also maps to 1, the same as INCREASE.
                        if (optionItemData.inputButtonDefaultList[j] == InputButtonDefault.INCREASE)
                        {
                            optionItem.uiInitDisplay = 1;
                        }
                        else if (optionItemData.inputButtonDefaultList[j] == InputButtonDefault.DECREASE)
                        {
                            optionItem.uiInitDisplay = 2;
                        }
                        else if (optionItemData.inputButtonDefaultList[j] ==
                                 InputButtonDefault.ZERO_SUPPRESS_INCREASE)
                        {
                            optionItem.uiInitDisplay = 3;
                        }
                        else
                        {
                            optionItem.uiInitDisplay = 1;
                        }

                        // The barcode scan start and stop digit positions are copied as-is with a
                        // cast to UInt32.
                        optionItem.uiScanStart = (UInt32)optionItemData.barcordStartDigitsList[j];
                        optionItem.uiScanEnd = (UInt32)optionItemData.barcordStopDigitsList[j];

                        optionItemList.Add(optionItem);
                    }
                }
                // Each worktype gets a new option list, so worktypes never share one list
                // instance.
                worktypeData.arrOptionItemList = optionItemList;
                worktypeList.Add(worktypeData);
            }
            // The worktype ID list is replaced as a whole with the entries built above.
            xmlWorktypeData.arrWorktypeIDList = worktypeList;

            // The setup lock and the prompt lock are separate, as they are for the author list.
            if (ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strWorktypeListSetupUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strWorktypeListSetupGroup = "";
                xmlDeviceData.strWorktypeListSetupUser = "";
            }

            if (ds3400WorkytpeWndInfo.worktypeDataInfo.promptSetting == OnOffSetting.ON)
            {
                xmlDeviceData.uiWorktypeListDisplay = 1;
            }
            else
            {
                xmlDeviceData.uiWorktypeListDisplay = 0;
            }

            if (ds3400WorkytpeWndInfo.worktypeDataInfo.promptLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strWorktypeListDisplayUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strWorktypeListDisplayGroup = "";
                xmlDeviceData.strWorktypeListDisplayUser = "";
            }
        }

        /// <summary>
        /// Write DS-3400 Folder Property List values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        private void WriteDS3400FolderPropertListToXMLData(String targetDeviceName,
                                                           ref CfgDvElmtAdmFolder xmlDeviceData)
        {
            // The loop is bounded by numOfEntry and the folder name array. The other per-folder
            // lists (property, assigned worktype, lock, encryption, password) are indexed by i
            // without checks, so each must be at least as long as the range processed.
            ArrayList folderList = new ArrayList();
            for (int i = 0; i < ds3400FolderInfo.folderProperty.numOfEntry &&
                 i < ds3400FolderInfo.folderProperty.folderNameList.Length; i++)
            {
                CfgDvFolder folderData = new CfgDvFolder();
                folderData.strFolderName = ds3400FolderInfo.folderProperty.folderNameList[i];
                // Only EnableSetting.Enable maps to 1; every other value maps to 0.
                if (ds3400FolderInfo.folderProperty.folderPropertyList[i] == EnableSetting.Enable)
                {
                    folderData.uiEnable = 1;
                }
                else
                {
                    folderData.uiEnable = 0;
                }

                // The assigned worktype index must be at least 0 and below both the worktype count
                // and the name array length. For example, with workTypeListEntry = 2, an index of
                // 2 or -1 fails the check and strWorkTypeName is left unset. Because this reads
                // the worktype fields, those must be filled in before this method runs.
                if ((ds3400FolderInfo.folderProperty.assignedWorkTypeList[i] >= 0) &&
                    (ds3400FolderInfo.folderProperty.assignedWorkTypeList[i] <
                     ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry) &&
                    (ds3400FolderInfo.folderProperty.assignedWorkTypeList[i] <
                     ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeNameList.Length))
                {
                    folderData.strWorkTypeName =
                        ds3400WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[
                            ds3400FolderInfo.folderProperty.assignedWorkTypeList[i]];
                }

                // The delete-lock flag becomes uiAutoLock: ENABLE maps to 1, anything else to 0.
                if (ds3400FolderInfo.folderProperty.deleteLockFlgList[i] == LockSetting.ENABLE)
                {
                    folderData.uiAutoLock = 1;
                }
                else
                {
                    folderData.uiAutoLock = 0;
                }

                // Encryption ON maps to 1, anything else to 0.
                if (ds3400FolderInfo.folderProperty.encryptionflgList[i] == OnOffSetting.ON)
                {
                    folderData.uiEncryption = 1;
                }
                else
                {
                    folderData.uiEncryption = 0;
                }

                // The password is copied even when encryption is off.
                folderData.strPassword = ds3400FolderInfo.folderProperty.encryptionPasswardList[i];

                // Each folder has its own lock, and it is written into the folder entry instead of
                // into xmlDeviceData.
                if (ds3400FolderInfo.folderProperty.folderPropertyLockSettingList[i] == LockSetting.ENABLE)
                {
                    folderData.strUser = targetDeviceName;
                }
                else
                {
                    folderData.strGroup = "";
                    folderData.strUser = "";
                }
                folderList.Add(folderData);
            }
            // The folder list replaces the previous one in xmlDeviceData as a whole.
            xmlDeviceData.arrFolderList = folderList;
        }

        /// <summary>
        /// Write DS-3400 Dictation setting values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        private void WriteDS3400DictationSettingToXMLData(String targetDeviceName, ref CfgDvElmtAdmDictation xmlDeviceData)
        {
            // CLASSIC maps to 0 and VOLUME maps to 1; any other mode leaves uiDSSMode unchanged.
            if (ds3400DictationInfo.dssModeSetting == DSSMode.CLASSIC)
            {
                xmlDeviceData.uiDSSMode = 0;
            }
            else if (ds3400DictationInfo.dssModeSetting == DSSMode.VOLUME)
            {
                xmlDeviceData.uiDSSMode = 1;
            }

            if (ds3400DictationInfo.dssModeLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strDSSModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDSSModeGroup = "";
                xmlDeviceData.strDSSModeUser = "";
            }

            // The codes do not follow the enum order: DSS is 1, PCM is 2 and MP3 is 0. Any other
            // value leaves uiRecordingMode unchanged.
            if (ds3400DictationInfo.recordingModeSetting == RecFunction.DSS)
            {
                xmlDeviceData.uiRecordingMode = 1;
            }
            else if (ds3400DictationInfo.recordingModeSetting == RecFunction.PCM)
            {
                xmlDeviceData.uiRecordingMode = 2;
            }
            else if (ds3400DictationInfo.recordingModeSetting == RecFunction.MP3)
            {
                xmlDeviceData.uiRecordingMode = 0;
            }

            if (ds3400DictationInfo.recordingModeLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strRecordingModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strRecordingModeGroup = "";
                xmlDeviceData.strRecordingModeUser = "";
            }

            // MODE_A maps to 0 and MODE_B maps to 1; any other value leaves uiDownloadFile
            // unchanged.
            if (ds3400DictationInfo.downloadFileSetting == DownloadSetting.MODE_A)
            {
                xmlDeviceData.uiDownloadFile = 0;
            }
            else if (ds3400DictationInfo.downloadFileSetting == DownloadSetting.MODE_B)
            {
                xmlDeviceData.uiDownloadFile = 1;
            }

            if (ds3400DictationInfo.downloadFileLockSetting == LockSetting.ENABLE)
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
        /// Write DS-3400 function button setting values to XMLData
        /// </summary>
        /// <param name="targetDeviceName"></param>
        /// <param name="xmlDeviceData"></param>
        private void WriteDS3400FunctionButtonSettingToXMLData(String targetDeviceName,
                                                               ref CfgDvElmtAdmButton xmlDeviceData)
        {
            // DS maps to 0, CASSETTE to 1 and NONE to 2; any other slider type leaves
            // uiSlideButton unchanged.
            if (ds3400FunctionButtonInfo.slideButtonTypeSetting == SliderType.DS)
            {
                xmlDeviceData.uiSlideButton = 0;
            }
            else if (ds3400FunctionButtonInfo.slideButtonTypeSetting == SliderType.CASSETTE)
            {
                xmlDeviceData.uiSlideButton = 1;
            }
            else if (ds3400FunctionButtonInfo.slideButtonTypeSetting == SliderType.NONE)
            {
                xmlDeviceData.uiSlideButton = 2;
            }

            // The slide button type lock is stored in the strButtonCustomize fields, not in fields
            // named after the slide button.
            if (ds3400FunctionButtonInfo.slideButtonTypeLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strButtonCustomizeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strButtonCustomizeGroup = "";
                xmlDeviceData.strButtonCustomizeUser = "";
            }

            // DIRECT maps to 1; every other RecButtonMode maps to 0.
            if (ds3400FunctionButtonInfo.recButtonModeSetting == RecButtonMode.DIRECT)
            {
                xmlDeviceData.uiRecButtonMode = 1;
            }
            else
            {
                xmlDeviceData.uiRecButtonMode = 0;
            }

            if (ds3400FunctionButtonInfo.recButtonModeLockSetting == LockSetting.ENABLE)
            {
                xmlDeviceData.strRecButtonModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strRecButtonModeGroup = "";
                xmlDeviceData.strRecButtonModeUser = "";
            }

            // The entry numbers start at -1 and are filled by GetCustomButtonEntryNo. They are
            // indexes into each per-mode function list and show which position belongs to F1, F2
            // or F3.
            int f1EntryNo = -1;
            int f2EntryNo = -1;
            int f3EntryNo = -1;
            GetCustomButtonEntryNo(ds3400FunctionButtonInfo, out f1EntryNo, out f2EntryNo, out f3EntryNo);

            // The three button objects are read out here and assigned back after the loops. That
            // write-back keeps the result correct whether CfgDvFunctionButton is a class or a
            // struct.
            OptionManagement.CfgDvFunctionButton f1Button = xmlDeviceData.clsFncBtnF1;
            OptionManagement.CfgDvFunctionButton f2Button = xmlDeviceData.clsFncBtnF2;
            OptionManagement.CfgDvFunctionButton f3Button = xmlDeviceData.clsFncBtnF3;

            // Only list positions equal to one of the three entry numbers are read; all other
            // positions are ignored. For example, with f2EntryNo = 4, functionAtNewModeList[4] is
            // converted by GetXMLFuncBtnDataFromFunctionID and stored in f2Button.uiNew. Because
            // the tests are an else-if chain, if two entry numbers are equal only the earlier
            // button gets the value. An entry number outside the list leaves that button's field
            // unchanged.
            for (int i = 0; i < ds3400FunctionButtonInfo.functionAtNewModeList.Length; ++i)
            {
                if (i == f1EntryNo)
                {
                    f1Button.uiNew =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtNewModeList[i]);
                }
                else if (i == f2EntryNo)
                {
                    f2Button.uiNew =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtNewModeList[i]);
                }
                else if (i == f3EntryNo)
                {
                    f3Button.uiNew =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtNewModeList[i]);
                }
            }

            // Play mode uses the same index matching as new mode.
            for (int i = 0; i < ds3400FunctionButtonInfo.functionAtPlayModeList.Length; ++i)
            {
                if (i == f1EntryNo)
                {
                    f1Button.uiPlay =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtPlayModeList[i]);
                }
                else if (i == f2EntryNo)
                {
                    f2Button.uiPlay =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtPlayModeList[i]);
                }
                else if (i == f3EntryNo)
                {
                    f3Button.uiPlay =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtPlayModeList[i]);
                }
            }

            // Record mode uses the same index matching as new mode.
            for (int i = 0; i < ds3400FunctionButtonInfo.functionAtRecModeList.Length; ++i)
            {
                if (i == f1EntryNo)
                {
                    f1Button.uiRec =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtRecModeList[i]);
                }
                else if (i == f2EntryNo)
                {
                    f2Button.uiRec =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtRecModeList[i]);
                }
                else if (i == f3EntryNo)
                {
                    f3Button.uiRec =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtRecModeList[i]);
                }
            }

            // Stop mode uses the same index matching as new mode.
            for (int i = 0; i < ds3400FunctionButtonInfo.functionAtStopModeList.Length; ++i)
            {
                if (i == f1EntryNo)
                {
                    f1Button.uiStop =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtStopModeList[i]);
                }
                else if (i == f2EntryNo)
                {
                    f2Button.uiStop =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtStopModeList[i]);
                }
                else if (i == f3EntryNo)
                {
                    f3Button.uiStop =
                        (UInt32)GetXMLFuncBtnDataFromFunctionID(ds3400FunctionButtonInfo.functionAtStopModeList[i]);
                }
            }

            xmlDeviceData.clsFncBtnF1 = f1Button;
            xmlDeviceData.clsFncBtnF2 = f2Button;
            xmlDeviceData.clsFncBtnF3 = f3Button;

            // One lock covers the whole function button assignment for all three buttons and all
            // four modes.
            if (ds3400FunctionButtonInfo.functionButtonListLockSetting == LockSetting.ENABLE)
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
        /// Write DS5000 object items to device BIN file
        /// </summary>
        /// <param name="device">Device file object</param>
        public void WriteDS5000DataToBIN(DSS.DeviceOperation.Device device)
        {
            // A single try wraps all the setters. If one throws, the earlier writes have already
            // been applied and the later ones are skipped. The exception is only logged, so the
            // caller gets no sign of failure.
            try
            {
                // The worktype list is written first, before the other settings.
                device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds5000WorkytpeWndInfo.worktypeDataInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);

                // In CLASSIC mode, SetDssModeClassicData adjusts the recording, folder and
                // function button data through ref, using _deviceNameDS5000. The adjusted data is
                // written right away and then written again further down with the same objects.
                if (ds5000DictationInfo.dssModeSetting == DSSMode.CLASSIC)
                {
                    SetDssModeClassicData(ref ds5000BasicRecordingInfo, ref ds5000FolderInfo.folderProperty, ref ds5000FunctionButtonInfo, _deviceNameDS5000);
                    device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds5000BasicRecordingInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds5000FolderInfo.folderProperty, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds5000FunctionButtonInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                }

                // Every setter gets STRUCTURE | PARAMETER, so both the layout and the values of
                // each section are updated.
                device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds5000DictationInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds5000BasicGeneralInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds5000BasicPlaybackInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds5000BasicRecordingInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds5000BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds5000AdvancedGeneralInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds5000AdvancedDisplayInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds5000SecurityInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                // The author profile setter is the only one given an extra argument, true.
                device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds5000AuthorProfileInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER, true);
                device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds5000FolderInfo.folderProperty, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
                device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds5000FunctionButtonInfo, UpdateOption.STRUCTURE | UpdateOption.PARAMETER);

                // The hands-free window data is converted by FootPedalSettingToDevice before it is
                // written.
                var footPedalSetting = FootPedalSettingToDevice(ds5000HansFreeWndInfo);
                device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSetting , UpdateOption.STRUCTURE | UpdateOption.PARAMETER);
            }
            catch (Exception ex)
            {
                // The error is logged against the current method, and execution continues
                // normally.
                Log.Output(Log.LogType.Error, System.Reflection.MethodBase.GetCurrentMethod(), "Write bin failed", ex);
            }
        }
    }
}
