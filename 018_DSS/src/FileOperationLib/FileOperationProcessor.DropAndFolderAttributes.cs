/*
 * Tracks which background commands are running and filters dropped files down to those a target
 * folder accepts. It also applies folder attribute changes, saves them, and passes them on to
 * subfolders. The three Is…Running checks and UpdateVRItems read the shared workingCommand map,
 * which pairs each running command object with its AsyncCommand kind, and they do so only while
 * holding workingCommandSync. UpdateFolderAttributes runs in a fixed order. It checks its input,
 * loads the stored folder, settles email/FTP auto-submit conflicts with a dialog, records the
 * change and may enable a parent folder. It then saves inside an OptionUsing scope, copies the
 * change to subfolders through the recursive ReflectFolderSetting, rereads the folder and sends a
 * change notice. Follow-up actions for a few attribute kinds run only after that notice.
 */
namespace DSS.FileOperationLib
{
    using DSS;
    using DSS.DictationLib;
    using DSS.DssFormat;
    using DSS.FileOperationLib.CommandProc;
    using DSS.FileOperationLib.Log;
    using DSS.FolderLib;
    using DSS.GUIResourceLib;
    using OptionManagement;
    using DSS.PlayerLib;
    using DSS.UtilityLib;
    using DSS.WorkflowLib;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// Holds workingCommandSync while enumerating workingCommand so that no other thread can
        /// change the map mid-scan. A match needs both the StartBackgroundVR kind and a
        /// BackgroundVRCommand key. It returns false when the map is null, has no match, or
        /// enumeration throws; in that last case the exception is logged and swallowed.
        /// </summary>
        public bool IsBackgroundVRRunning()
        {
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (KeyValuePair<object, AsyncCommand> keyValuePair in workingCommand)
                        {
                            if (keyValuePair.Value == AsyncCommand.StartBackgroundVR &&
                                keyValuePair.Key is BackgroundVRCommand)
                            {
                                // Returning from inside the lock block still releases the lock.
                                return true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception here only turns into a false result, so callers cannot tell a
                    // failed scan from "not running".
                    Logging.Error(CLASSNAME, "Terminate", string.Empty, e);
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan as IsBackgroundVRRunning, but it matches the StartVocAdaptation kind with a
        /// VocAdaptationCommand key.
        /// </summary>
        public bool IsVocAdaptRunning()
        {
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (KeyValuePair<object, AsyncCommand> keyValuePair in workingCommand)
                        {
                            if (keyValuePair.Value == AsyncCommand.StartVocAdaptation &&
                                keyValuePair.Key is VocAdaptationCommand)
                            {
                                return true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "Terminate", string.Empty, e);
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan again, matching the StartAcoAdaptation kind with an AcoAdaptationCommand key.
        /// </summary>
        public bool IsAcoAdaptRunning()
        {
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (KeyValuePair<object, AsyncCommand> keyValuePair in workingCommand)
                        {
                            if (keyValuePair.Value == AsyncCommand.StartAcoAdaptation &&
                                keyValuePair.Key is AcoAdaptationCommand)
                            {
                                return true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "Terminate", string.Empty, e);
                }
            }

            return false;
        }

        /// <summary>
        /// Passes the same dictationList instance to every running background VR command found
        /// under the lock, not just the first one. The result is SS_SUCCESS even when no command is
        /// running or an exception was caught and logged, so the return value says nothing about
        /// delivery.
        /// </summary>
        public ResultCode UpdateVRItems(List<VoiceRecognitionItem> dictationList)
        {
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (KeyValuePair<object, AsyncCommand> keyValuePair in workingCommand)
                        {
                            // Entries of this kind whose key is not a BackgroundVRCommand are
                            // skipped by the as-cast null check rather than throwing.
                            if (keyValuePair.Value == AsyncCommand.StartBackgroundVR)
                            {
                                BackgroundVRCommand backgroundVRCommand = keyValuePair.Key as BackgroundVRCommand;
                                if (backgroundVRCommand != null)
                                {
                                    backgroundVRCommand.UpdateDictationList(dictationList);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "Terminate", string.Empty, e);
                }
            }

            return ResultCode.SS_SUCCESS;
        }

        /// <summary>
        /// enableItems is always a new, non-null list on return, and callers should read it even on
        /// SS_SUCCESS. Many rejections return SS_SUCCESS with the list left empty, for example when
        /// the folder type does not allow the copy effect or the dictation/document kinds differ.
        /// Only a null argument, an empty drop list, a virtual target, a same-folder drop or a
        /// missing folder yield an error code.
        /// </summary>
        internal ResultCode GetAvailableDropFiles(FolderReference dropTargetFolder, List<string> dropItems, CopyEffect effect, out List<string> enableItems)
        {
            enableItems = new List<string>();
            if (dropTargetFolder == null || dropTargetFolder.TargetPath == null || dropItems == null)
            {
                const string funcname = "GetAvailableDropFiles";
                ResultCode resultCode = ResultCode.SS_E_INCORRECT_PARAM;
                Logging.Error(CLASSNAME, funcname, resultCode.ToString());
                return ResultCode.SS_E_INCORRECT_PARAM;
            }
            if (dropItems.Count == 0)
            {
                const string funcname = "GetAvailableDropFiles";
                ResultCode resultCode = ResultCode.SS_E_INVALID_FILENAME;
                Logging.Error(CLASSNAME, funcname, resultCode.ToString());
                return ResultCode.SS_E_INVALID_FILENAME;
            }
            if (this.IsVirtualFolder(dropTargetFolder.FolderType))
            {
                return ResultCode.SS_E_PROHIBITED_DROP;
            }
            // Only the first dropped item's directory is checked, so all items are assumed to come
            // from one folder. The comparison ignores case through ToUpper. For example, dropping
            // C:\Work\a.dss onto a folder whose path is c:\work is prohibited.
            if (dropTargetFolder.TargetPath.PathIs.ToUpper() == Path.GetDirectoryName(dropItems[0]).ToUpper())
            {
                return ResultCode.SS_E_PROHIBITED_DROP;
            }

            #region フォルダ区分->コピー可能確認
            var folderType = dropTargetFolder.FolderType;
            // Device folders skip the GetFolder lookup and the subfolder-to-parent resolution, so
            // their reported FolderType is used as is.
            bool isDeviceTarget = IsDeviceFolder(dropTargetFolder.IDString);
            if (!isDeviceTarget)
            {
                var fld = GetFolder(dropTargetFolder.IDString);
                if (fld == null)
                {
                    Logging.Error(CLASSNAME, "GetAvailableDropFiles", "Get source folder:" + Logging.Str(dropTargetFolder.TargetPath));
                    return ResultCode.SS_E_PROHIBITED_DROP;
                }

                // Walks up the ancestors to the nearest one that is not a SubFolder and uses its
                // type. A SubFolder inside a SubFolder inside a CustomFolder resolves to
                // CustomFolder. If every ancestor is a SubFolder, the type stays SubFolder, falls
                // to the default case and nothing is accepted.
                if (folderType == FolderType.SubFolder)
                {
                    //サブフォルダの場合親のカスタムフォルダを確認する
                    var parent = fld.ParentFolder;
                    for (; parent != null; parent = parent.ParentFolder)
                    {
                        if (parent.MyFolderType != FolderType.SubFolder)
                        {
                            folderType = parent.MyFolderType;
                            break;
                        }
                    }
                }
            }
            // FolderA–G, CustomFolder and MyDocument accept both copy and move. The tray, mail,
            // FTP, finished, recycle, sent and adaptation folders accept only EFFECT_MOVE. Every
            // other type, device types included, leaves this false and returns an empty success.
            bool isAvailLogicalCopy = false;
            switch (folderType)
            {
                case FolderType.FolderA:
                case FolderType.FolderB:
                case FolderType.FolderC:
                case FolderType.FolderD:
                case FolderType.FolderE:
                case FolderType.FolderF:
                case FolderType.FolderG:
                case FolderType.CustomFolder:
                case FolderType.MyDocument:
                    isAvailLogicalCopy = true;
                    break;

                case FolderType.RecordingTray:
                case FolderType.DictationInbox:
                case FolderType.DictationEmail:
                case FolderType.DictationFTP:
                case FolderType.Finished:
                case FolderType.RecycleBox:
                case FolderType.DocumentEMail:
                case FolderType.DocumentFTP:
                case FolderType.SentItem:
                case FolderType.Adaptation:
                    if (effect == CopyEffect.EFFECT_MOVE)
                    {
                        isAvailLogicalCopy = true;
                    }
                    break;
                default:
                    break;
            }
            if (!isAvailLogicalCopy)
            {
                return ResultCode.SS_SUCCESS;
            }
            #endregion

            #region ドロップファイルチェック
            // The target kind comes from the resolved folder type, and the source kind comes from
            // the first item's directory. Mixing dictation and document in either direction yields
            // an empty list instead of an error.
            var targetType = GetFoldersTargetFileType(folderType);
            var sourceType = GetFoldersTargetFileType(Path.GetDirectoryName(dropItems[0]));

            if ((targetType == FoldersTargetFile.Dictation && sourceType == FoldersTargetFile.Document) ||
                (targetType == FoldersTargetFile.Document && sourceType == FoldersTargetFile.Dictation))
            {
                return ResultCode.SS_SUCCESS;
            }
            ArrayList extList = null;
            List<string> validDictationExts = new List<string>();
            // For the recording tray, an item needs a supported dictation extension, a readable
            // header with a known file format, and an audio format that AudioFormatTable maps to a
            // known id. List.Contains is case-sensitive, so the uppercased extension only matches
            // uppercase list entries.
            if (folderType == FolderType.RecordingTray)
            {
                GetSupportDictationExt(null, out extList);
                for (int i = 0; i < extList.Count; i++)
                {
                    validDictationExts.Add((string)extList[i]);
                }
                // True only when the first item is in a device folder and the session is in VPN
                // mode. It is then passed on to the header reader for every item.
                bool isDeviceExtractFromNas = IsDeviceFolder(dropItems[0]) && RemoteSession.IsVpnMode;
                foreach (string item in dropItems)
                {
                    string _ext = Path.GetExtension(item).ToUpper();
                    if (validDictationExts.Contains(_ext))
                    {
                        var header = DssHeaderControl.GetHeaderControl(item, isDeviceExtractFromNas);
                        if (header != null && (header.FileFormat != DssFileFormat.Unknown))
                        {
                            DssQualityDetail qd = header.QualityDetail;
                            // Narrowing casts build the AUDIOFORMAT key from the header's quality
                            // details. The third argument is fixed at 0.
                            AUDIOFORMAT format = new AUDIOFORMAT((byte)header.FileFormat, (byte)qd.Quality, 0, (ushort)qd.Channels, (uint)qd.SamplesPerSec, (uint)qd.BitsPerSec, (ushort)qd.BitsPerSample);
                            if (AudioFormatTable.FormatToId(format) != AudioFormat.Unknown)
                            {
                                enableItems.Add(item);
                            }
                        }
                    }
                }
            }
            else if (folderType == FolderType.Adaptation)
            {
                foreach (string item in dropItems)
                {
                    enableItems.Add(item);
                }
            }
            else if (isDeviceTarget)
            {
                // Under VPN mode, items that do not come from a device folder are rejected as a
                // whole. Otherwise each item is checked against the formats supported by the
                // target device path.
                if (IsDeviceFolder(dropItems[0]) || !RemoteSession.IsVpnMode)
                {
                    DeviceSupportFormat deviceFormat = new DeviceSupportFormat(dropTargetFolder.TargetPath.PathIs);
                    foreach (string item in dropItems)
                    {
                        if (deviceFormat.IsSupport(item))
                        {
                            enableItems.Add(item);
                        }
                    }
                }
            }
            else
            {
                // Document-type trays, plus SentItem when running as the transcription module,
                // take document extensions. Every other type reaching here takes dictation
                // extensions.
                FoldersTargetFile fileType = FoldersTargetFile.Unknown;
                if (folderType == FolderType.MyDocument ||
                    folderType == FolderType.DocumentTray ||
                    folderType == FolderType.DocumentEMail ||
                    folderType == FolderType.DocumentFTP ||
                    folderType == FolderType.DocumentOutBox ||
                    (folderType == FolderType.SentItem && MyModuleType == ModuleType.TranscriptionModule))
                {
                    fileType = FoldersTargetFile.Document;
                }
                else
                {
                    fileType = FoldersTargetFile.Dictation;
                }

                // extList can stay null here, and then no extension matches and nothing is added.
                GetSupportExtensions(fileType, out extList);
                if (extList != null)
                {
                    for (int i = 0; i < extList.Count; i++)
                    {
                        validDictationExts.Add((string)extList[i]);
                    }
                }
                bool isDeviceExtractFromNas = IsDeviceFolder(dropItems[0]) && RemoteSession.IsVpnMode;
                foreach (string item in dropItems)
                {
                    string fileName = Path.GetFileName(item);
                    string _ext = Path.GetExtension(item).ToUpper();
                    // Skips names whose first two characters equal OFFICE_TEMP_FILE_HEAD. Names
                    // shorter than two characters are not tested, so Substring cannot throw.
                    if (fileName.Length >= 2 && fileName.Substring(0, 2) == OFFICE_TEMP_FILE_HEAD)
                    {
                        continue;
                    }
                    if (validDictationExts.Contains(_ext))
                    {
                        if (fileType == FoldersTargetFile.Dictation)
                        {
                            //ヘッダーチェック(テンプレート以外)
                            var header = DssHeaderControl.GetHeaderControl(item, isDeviceExtractFromNas);
                            // A dictation item is dropped when its header is unreadable, or when
                            // its format is unknown and it is not encrypted. An encrypted file
                            // with an unknown format is therefore still accepted. Document items
                            // pass on extension alone.
                            if (header == null || (header.FileFormat == DssFileFormat.Unknown && header.EncryptionStatus == DssEncryptStatus.NONE))
                            {
                                continue;
                            }
                        }
                        enableItems.Add(item);
                    }
                }
            }
            #endregion
            return ResultCode.SS_SUCCESS;
        }

        /// <summary>
        /// Pairs the work item with its result code for a later ShowErrorItemList call. A null list
        /// or null item is ignored without error.
        /// </summary>
        private void AddErrorItemList(ref List<ERROR_WORKITEM> errorList, WorkItemProperties workItem, ResultCode resultCode)
        {
            if (errorList == null || workItem == null)
            {
                return;
            }
            errorList.Add(new ERROR_WORKITEM
            {
                item = workItem,
                code = resultCode
            });
        }

        /// <summary>
        /// Forwards the collected failures under a single result code. An empty or null list sends
        /// no notification.
        /// </summary>
        private void ShowErrorItemList(List<ERROR_WORKITEM> errorList, ResultCode resultCode)
        {
            if (errorList == null || errorList.Count <= 0)
            {
                return;
            }

            NotifySyncCommandError(resultCode, errorList);
        }

        #region FolderManagement
        /// <summary>
        /// Applies the attribute values held in targetFolder to the stored folder settings and then
        /// notifies listeners. It may enable a parent or backup folder along the way, which calls
        /// this method again. It returns an error only for a null argument, a device folder or a
        /// missing stored record; every other path reports SS_SUCCESS.
        /// </summary>
        internal ResultCode UpdateFolderAttributes(FolderReference targetFolder)
        {
            if (targetFolder == null)
            {
                Logging.Error(CLASSNAME, "UpdateFolderAttributes", ResultCode.SS_E_INCORRECT_PARAM.ToString());
                return ResultCode.SS_E_INCORRECT_PARAM;
            }
            if (IsDeviceFolder(targetFolder.IDString))
            {
                Logging.Error(CLASSNAME, "UpdateFolderAttributes", ResultCode.SS_E_CANT_UPDATE_DEVICE_FOLDER.ToString());
                return ResultCode.SS_E_CANT_UPDATE_DEVICE_FOLDER;
            }
            FolderManageInfo dbInfo = null;
            // Custom folders and subfolders are looked up by their ID string, and all other
            // folders by their folder type.
            if (targetFolder.FolderType == FolderType.CustomFolder ||
                targetFolder.FolderType == FolderType.SubFolder)
            {
                dbInfo = folderDesignFacade.GetFolder(targetFolder.IDString);
            }
            else
            {
                dbInfo = folderDesignFacade.GetFolder(targetFolder.FolderType);
            }
            if (dbInfo == null)
            {
                Logging.Error(CLASSNAME, "UpdateFolderAttributes", ResultCode.SS_E_FAILED_GET_FOLDERINFO.ToString());
                return ResultCode.SS_E_FAILED_GET_FOLDERINFO;
            }

            //排他制御結果をチェック
            if (dbInfo.Folder != null)
            {
                // Runs when the request enables both email and FTP auto-submit but the stored
                // folder does not already have both on. The modal dialog blocks the caller. Yes
                // keeps only the method that was stored as off: with stored email on and FTP off,
                // the result is email off and FTP on. No restores both stored values.
                if (targetFolder.AutoSubmitForEMail != null && targetFolder.AutoSubmitForFTP != null)
                {
                    if (targetFolder.AutoSubmitForEMail.Enabled && targetFolder.AutoSubmitForFTP.Enabled)
                    {
                        if (dbInfo.Folder.clsAutoMail.uiEnable == 0 || dbInfo.Folder.clsAutoFTP.uiEnable == 0)
                        {
                            DialogResult ret = MessageBox.Show(Glossary.GetString(3288), Glossary.GetString(2804), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            if (ret == DialogResult.Yes)
                            {
                                targetFolder.AutoSubmitForEMail.Enabled = (dbInfo.Folder.clsAutoFTP.uiEnable != 0);
                                targetFolder.AutoSubmitForFTP.Enabled = !(targetFolder.AutoSubmitForEMail.Enabled);
                            }
                            else
                            {
                                targetFolder.AutoSubmitForEMail.Enabled = (dbInfo.Folder.clsAutoMail.uiEnable != 0);
                                targetFolder.AutoSubmitForFTP.Enabled = (dbInfo.Folder.clsAutoFTP.uiEnable != 0);
                            }
                        }
                    }
                }
                // Same conflict rule for the alternative email/FTP auto-submit pair.
                if (targetFolder.AutoSubmitForEMailAlternative != null && targetFolder.AutoSubmitForFTPAlternative != null)
                {
                    if (targetFolder.AutoSubmitForEMailAlternative.Enabled && targetFolder.AutoSubmitForFTPAlternative.Enabled)
                    {
                        if (dbInfo.Folder.clsAlternativeAutoMail.uiEnable == 0 || dbInfo.Folder.clsAlternativeAutoFTP.uiEnable == 0)
                        {
                            DialogResult ret = MessageBox.Show(Glossary.GetString(3288), Glossary.GetString(2804), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            if (ret == DialogResult.Yes)
                            {
                                targetFolder.AutoSubmitForEMailAlternative.Enabled = (dbInfo.Folder.clsAlternativeAutoFTP.uiEnable != 0);
                                targetFolder.AutoSubmitForFTPAlternative.Enabled = !(targetFolder.AutoSubmitForEMailAlternative.Enabled);
                            }
                            else
                            {
                                targetFolder.AutoSubmitForEMailAlternative.Enabled = (dbInfo.Folder.clsAlternativeAutoMail.uiEnable != 0);
                                targetFolder.AutoSubmitForFTPAlternative.Enabled = (dbInfo.Folder.clsAlternativeAutoFTP.uiEnable != 0);
                            }
                        }
                    }
                }
            }
            // Folders with Folder data report their change through CopyFolderDataToOption. The
            // ExtendedFolder branch below can write several attributes, but each write overwrites
            // changeAttr. If Notification, Password and Enabled all change, only Enabled is
            // reported, though all three are stored.
            ChangeFolderAttribute changeAttr = ChangeFolderAttribute.None;
            if (dbInfo.Folder != null)
            {
                changeAttr = this.CopyFolderDataToOption(dbInfo, targetFolder);
            }
            else
            {
                if (MyModuleType == ModuleType.TranscriptionModule)
                {
                    // Notification is compared and copied only when running as the transcription
                    // module.
                    uint notify = (targetFolder.Notification.Enabled == true) ? (uint)1 : (uint)0;
                    if (!targetFolder.Notification.Locked && dbInfo.ExtendedFolder != null &&
                        dbInfo.ExtendedFolder.Notification != notify)
                    {
                        dbInfo.ExtendedFolder.Notification = notify;
                        changeAttr = ChangeFolderAttribute.Notification;
                    }
                }
                if (!targetFolder.Password.Locked && dbInfo.ExtendedFolder != null &&
                    dbInfo.ExtendedFolder.Password != targetFolder.Password.PasswordIs)
                {
                    dbInfo.ExtendedFolder.Password = targetFolder.Password.PasswordIs;
                    changeAttr = ChangeFolderAttribute.Password;
                }
                uint enable = (targetFolder.Enabled.Enabled == true) ? (uint)1 : (uint)0;
                if (!targetFolder.Enabled.Locked &&
                    dbInfo.ExtendedFolder != null && dbInfo.ExtendedFolder.Enabled != enable)
                {
                    // Enabling is applied at once. Disabling builds a root reference from the
                    // stored path and asks CanDisabled, using BaseTypeCustom unless it equals
                    // OPTIONMNG_FOLDER_TYPE_INVALID. If CanDisabled refuses, nothing is written
                    // and changeAttr stays as earlier checks set it.
                    if (enable == 1)
                    {
                        dbInfo.ExtendedFolder.Enabled = enable;
                        changeAttr = ChangeFolderAttribute.Enabled;
                    }
                    else
                    {
                        FolderReference fRoot = null;
                        this.GetPCFolderReference(out fRoot, dbInfo.FolderType, true);
                        fRoot.TargetPath.PathIs = dbInfo.FolderPath;
                        FolderType parentType = folderDesignFacade.GetInnerFolderType(dbInfo.BaseTypeCustom == OPTIONMNG_FOLDER_TYPE_INVALID ? dbInfo.BaseType : dbInfo.BaseTypeCustom);
                        if (CanDisabled(fRoot, parentType))
                        {
                            dbInfo.ExtendedFolder.Enabled = enable;
                            changeAttr = ChangeFolderAttribute.Enabled;
                        }
                    }
                }
            }
            FolderReference parentInfo = null;
            if (changeAttr != ChangeFolderAttribute.None)
            {
                // Runs only when the change is an enable of a folder with Folder data, and then
                // brings a disabled parent along. For FolderA–G, the parent is enabled and saved
                // directly, but only if its enabled group and user are both empty; its reference
                // then joins the change notice. For the mail, FTP, outbox and MyDocument types, or
                // FolderType 124, the parent goes through a recursive UpdateFolderAttributes call.
                // That call sends its own notice, so parentInfo is reset to null and the parent is
                // not listed twice.
                if (changeAttr == ChangeFolderAttribute.Enabled && targetFolder.Enabled != null && targetFolder.Enabled.Enabled == true && dbInfo.Folder != null)
                {
                    if (dbInfo.InnerType == FolderType.FolderA ||
                        dbInfo.InnerType == FolderType.FolderB ||
                        dbInfo.InnerType == FolderType.FolderC ||
                        dbInfo.InnerType == FolderType.FolderD ||
                        dbInfo.InnerType == FolderType.FolderE ||
                        dbInfo.InnerType == FolderType.FolderF ||
                        dbInfo.InnerType == FolderType.FolderG)
                    {
                        FolderManageInfo parentFolder = this.folderDesignFacade.GetFolder(dbInfo.ParentType);
                        if (parentFolder != null && parentFolder.Folder != null &&
                            parentFolder.Folder.uiEnabled == 0 &&
                            parentFolder.Folder.strEnabledGroup == string.Empty &&
                            parentFolder.Folder.strEnabledUser == string.Empty)
                        {
                            parentFolder.Folder.uiEnabled = 1;
                            this.folderDesignFacade.SetFolder(parentFolder.Folder);
                            this.GetPCFolderReference(out parentInfo, parentFolder.InnerType, true);
                        }
                        else
                        {
                            parentInfo = null;
                        }
                    }
                    else if (dbInfo.InnerType == FolderType.DictationEmail ||
                             dbInfo.InnerType == FolderType.DictationFTP ||
                             dbInfo.InnerType == FolderType.DocumentEMail ||
                             dbInfo.InnerType == FolderType.DocumentFTP ||
                             dbInfo.InnerType == FolderType.DocumentOutBox ||
                             dbInfo.InnerType == FolderType.MyDocument ||
                             dbInfo.FolderType == 124u)
                    {
                        this.CreateFolderReference(out parentInfo, dbInfo.ParentType);
                        if (parentInfo != null && parentInfo.Enabled != null && !parentInfo.Enabled.Enabled)
                        {
                            parentInfo.Enabled.Enabled = true;
                            this.UpdateFolderAttributes(parentInfo);
                        }
                        parentInfo = null;
                    }
                }

                // In the transcription module, enabling or disabling a folder adds its dictations
                // to, or removes them from, the transcription tray. This happens before the new
                // setting is saved.
                if ((MyModuleType == ModuleType.TranscriptionModule) && (changeAttr == ChangeFolderAttribute.Enabled))
                {
                    List<DictationReference> dictationList;
                    GetDictationOfTranscriptionTray(dbInfo.FolderPath, out dictationList);
                    if (targetFolder.Enabled.Enabled)
                    {
                        NotifyTranscriptionTray(dictationList, NotifyType.Add);
                    }
                    else
                    {
                        NotifyTranscriptionTray(dictationList, NotifyType.Delete);
                    }
                }

                // Saves within an OptionUsing scope. Folder data is written as an object, while
                // extended-only folders are saved by type. ReflectFolderSetting then copies the
                // change to subfolders, and for DownloadTray it passes isForce as true.
                using (new OptionUsing())
                {
                    if (dbInfo.Folder != null)
                    {
                        this.folderDesignFacade.SetFolder(dbInfo.Folder);
                    }
                    else
                    {
                        this.folderDesignFacade.SetFolder(dbInfo.FolderType, false);
                    }

                    bool isPropagateToSubfolder = false;
                    if (targetFolder.FolderType == FolderType.DownloadTray)
                    {
                        isPropagateToSubfolder = true;
                    }
                    this.ReflectFolderSetting(dbInfo.FolderType, dbInfo, changeAttr, isPropagateToSubfolder);
                }
            }
            // Replaces the local targetFolder with a fresh reference read back from the saved
            // settings, so the notice and the follow-up steps see the stored state. Because the
            // parameter is passed by value, the caller's reference is not replaced.
            this.GetPCFolderReference(out targetFolder, dbInfo.FolderType, true);
            List<FolderReference> changedInfos = new List<FolderReference>();
            if (parentInfo != null)
            {
                changedInfos.Add(parentInfo);
            }
            changedInfos.Add(targetFolder);

            // The notice lists the parent, when one was enabled directly, before the target.
            SyncNotify syncNotify = new SyncNotify();
            syncNotify.ChangedFolderNotice(changedInfos);

            #region 特殊な変更項目は、設定反映後に指定
            // Runs only after saving and notifying. Backup, SupportDocument and Encryption can
            // only come from CopyFolderDataToOption, which runs only when dbInfo.Folder is
            // non-null, so dereferencing Folder in those cases does not hit null.
            switch (changeAttr)
            {
                case ChangeFolderAttribute.Backup:
                    FolderReference backFolder = null;
                    // Enables the Backup folder through a recursive call when this folder is not
                    // itself Backup, its backup flag is 1, and the Backup folder exists but is
                    // disabled.
                    if ((dbInfo.InnerType != FolderType.Backup) &&
                        (dbInfo.Folder.uiBuckup == 1) &&
                        (ResultCode.SS_SUCCESS == this.CreateFolderReference(out backFolder, ConvertFolderTypes(FolderType.Backup))) &&
                        (backFolder != null) &&
                        (backFolder.Enabled != null) &&
                        (!backFolder.Enabled.Enabled))
                    {
                        backFolder.Enabled.Enabled = true;
                        this.UpdateFolderAttributes(backFolder);
                    }
                    break;

                case ChangeFolderAttribute.SupportDocument:
                    UpdateSupportDocumentExt();
                    break;

                case ChangeFolderAttribute.Encryption:
                    if (dbInfo.Folder.uiEncryption == 1)
                    {
                        // 暗号化チェック
                        CallEncryptItemInFolder(targetFolder);
                    }
                    break;

                case ChangeFolderAttribute.BackgroundSR:
                    List<FolderReference> folderList = new List<FolderReference>();
                    folderList.Add(targetFolder);
                    syncNotify.ChangeBKSRAttributeNotify(folderList);
                    break;

                case ChangeFolderAttribute.AdaptationQueuing:
                    syncNotify.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.AttributeChange);
                    break;

                // isAdaptationRuleChanged is checked only when changeAttr is none of the cases
                // above. It is cleared before the request is sent, so each time it is set it
                // causes one redirect request.
                default:
                    if (this.isAdaptationRuleChanged)
                    {
                        this.isAdaptationRuleChanged = false;
                        syncNotify.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.AttributeChange);
                    }
                    break;
            }
            #endregion
            return ResultCode.SS_SUCCESS;
        }

        /// <summary>
        /// Copies one attribute change from baseInfo to every descendant of the folder of the given
        /// type, depth first. The same baseInfo is used at every level. It stops with success when
        /// the folder has no SubFolders list, and it never descends below an Adaptation folder.
        /// </summary>
        public ResultCode ReflectFolderSetting(uint type, FolderManageInfo baseInfo, ChangeFolderAttribute changeAttr, bool isForce)
        {
            if (baseInfo == null)
            {
                return ResultCode.SS_E_INCORRECT_PARAM;
            }

            FolderManageInfo dbInfo = folderDesignFacade.GetFolder(type);
            if (dbInfo == null)
            {
                return ResultCode.SS_E_FAILED_GET_DBINFO;
            }

            if (dbInfo.SubFolders == null)
            {
                return ResultCode.SS_SUCCESS;
            }
            if (dbInfo.InnerType == FolderType.Adaptation)
            {
                // サブフォルダ反映しない
                return ResultCode.SS_SUCCESS;
            }

            // A subfolder whose stored info is missing is skipped together with its whole subtree,
            // because continue also bypasses the recursive call at the end of the loop.
            for (int i = 0; i < dbInfo.SubFolders.Count; ++i)
            {
                UInt32 nextType = dbInfo.SubFolders[i];
                FolderManageInfo nextInfo = folderDesignFacade.GetFolder(nextType);
                if (nextInfo == null)
                {
                    continue;
                }
                // When both sides have Folder data, CopyCfgFdFolderData decides what to copy from
                // changeAttr and isForce, and the result is saved right away.
                if (nextInfo.Folder != null && baseInfo.Folder != null)
                {
                    this.CopyCfgFdFolderData(baseInfo.Folder, nextInfo.Folder, changeAttr, isForce);
                    folderDesignFacade.SetFolder(nextInfo.Folder);
                }
                else if (MyModuleType == ModuleType.TranscriptionModule)
                {
                    FolderReference currRef = null;
                    CreateFolderReference(out currRef, nextType);
                    if (currRef != null)
                    {
                        // Notification is passed on only when isForce is true. Password and
                        // Enabled are passed on regardless of isForce, but only into subfolders
                        // whose own attribute is not Locked. Each value is read from the base's
                        // Folder data if present, otherwise from its ExtendedFolder.
                        if ((changeAttr == ChangeFolderAttribute.Notification) && !currRef.Notification.Locked && (isForce == true))
                        {
                            uint currVal = (baseInfo.Folder != null) ? baseInfo.Folder.uiNotifiacation : baseInfo.ExtendedFolder.Notification;
                            if (nextInfo.Folder != null)
                            {
                                nextInfo.Folder.uiNotifiacation = currVal;
                            }
                            else
                            {
                                nextInfo.ExtendedFolder.Notification = currVal;
                            }
                        }
                        else if ((changeAttr == ChangeFolderAttribute.Password) && !currRef.Password.Locked)
                        {
                            string currVal = (baseInfo.Folder != null) ? baseInfo.Folder.strPassword : baseInfo.ExtendedFolder.Password;
                            if (nextInfo.Folder != null)
                            {
                                nextInfo.Folder.strPassword = currVal;
                            }
                            else
                            {
                                nextInfo.ExtendedFolder.Password = currVal;
                            }
                        }
                        else if ((changeAttr == ChangeFolderAttribute.Enabled) && !currRef.Enabled.Locked)
                        {
                            uint currVal = (baseInfo.Folder != null) ? baseInfo.Folder.uiEnabled : baseInfo.ExtendedFolder.Enabled;
                            if (nextInfo.Folder != null)
                            {
                                nextInfo.Folder.uiEnabled = currVal;
                            }
                            else
                            {
                                nextInfo.ExtendedFolder.Enabled = currVal;
                            }
                        }
                        // The subfolder is saved even when no attribute was copied at this level.
                        if (nextInfo.Folder != null)
                        {
                            folderDesignFacade.SetFolder(nextInfo.Folder);
                        }
                        else
                        {
                            this.folderDesignFacade.SetFolder(nextInfo.FolderType, false);
                        }
                    }
                }
                else if (MyModuleType == ModuleType.DictationModule)
                {
                    FolderReference currRef = null;
                    CreateFolderReference(out currRef, nextType);
                    if (currRef != null)
                    {
                        if ((changeAttr == ChangeFolderAttribute.Enabled) && !currRef.Enabled.Locked)
                        {
                            uint currVal = (baseInfo.Folder != null) ? baseInfo.Folder.uiEnabled : baseInfo.ExtendedFolder.Enabled;
                            if (nextInfo.Folder != null)
                            {
                                nextInfo.Folder.uiEnabled = currVal;
                            }
                            else
                            {
                                nextInfo.ExtendedFolder.Enabled = currVal;
                            }
                        }
                        if (nextInfo.Folder != null)
                        {
                            folderDesignFacade.SetFolder(nextInfo.Folder);
                        }
                        else
                        {
                            this.folderDesignFacade.SetFolder(nextInfo.FolderType, false);
                        }
                    }
                }
                // Recurses for every subfolder whose info was found, whatever the module type.
                // Each level rereads its own stored info by type, so changes saved above are
                // visible below.
                ReflectFolderSetting(nextType, baseInfo, changeAttr, isForce);
            }

            return ResultCode.SS_SUCCESS;
        }

        #endregion
    }
}
