/*
 * Ends an edit or recording session on a dictation. It checks the request, picks a destination
 * folder, and then works under the PC folder root lock. Under that lock it copies the item's files
 * into the destination under the save name, rewrites the management XML with status, history and
 * dates, and updates the in-memory item lists of the source and destination folders. Folder
 * watching is suspended during the file work and resumed before each later return, and a
 * cross-folder move into a non-device folder is bracketed by a reservation file. The saved item
 * may then be backed up, encrypted, auto-sent or announced, and a change notice is raised when the
 * method reaches its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using OptionManagement;
using DSS.FileOperationLib.Log;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// ファイル群を操作するクラス.
    /// </summary>
	internal partial class FileOperationProcessor
	{
        #region Public Method

        /// <summary>
        /// 編集終了処理.<br/>
        /// 指定された口述ファイルを保存先フォルダへ移動&ファイル名変更後、口述ファイルの基本情報の更新を行います.
        /// </summary>
        /// <param name="targetDictationRef">口述ファイルの参照クラス.</param>
        /// <param name="status">口述ステータス.</param>
        /// <param name="saveFolderRef">保存先のフォルダの参照クラス.</param>
        /// <param name="saveFileName">保存先でのファイル名.</param>
        /// <param name="newDictation">true:新規録音、false:通常.</param>
        /// <param name="originalStatus">オリジナルの状態.</param>
        /// <param name="autoSend">自動送信を行うかどうか.</param>
        /// <returns>処理結果.</returns>
        internal ResultCode EndEditDictation(
            DictationReference targetDictationRef,
            DictationStatus status,
            FolderReference saveFolderRef,
            string saveFileName,
            bool newDictation,
            DictationStatus originalStatus,
            bool autoSend)
        {
            // Stays Success unless an early return replaces it; the final return hands it back
            // unchanged.
            ResultCode result = ResultCode.Success;
            Folder srcFolder = null;
            Folder destFolder = null;
            // Working item that collects the new file name, status, dates and history; it is what
            // gets saved to the XML and placed back into the folder lists.
            WorkItemProperties originalDictationRef = null;
            DictationXML fileInfoOtherPartner = null;
            DictationXML newFileInfo = null;
            // Checks run in this order: reference and paths, status, destination folder, virtual
            // folder, then the file on disk. Each failure logs and returns before any file or
            // folder is touched.
            if (targetDictationRef == null || targetDictationRef.FolderPath == null || targetDictationRef.FilePath == null)
            {
                result = ResultCode.Folder_EndEditDictation_BadRequest;
                Logging.Error(CLASSNAME, "EndEditDictation", result.ToString());
                return result;
            }
            // Only Finished, Interrupted and Incomplete are accepted. Incomplete later restores
            // the previousDictationInfo values instead of writing a new status.
            if (status != DictationStatus.Finished && status != DictationStatus.Interrupted && status != DictationStatus.Incomplete)
            {
                result = ResultCode.FailedInvalidParameters;
                Logging.Error(CLASSNAME, "EndEditDictation", result.ToString());
                return result;
            }
            // Without a destination, the recording tray is used only when the dictation already
            // lives there; the path comparison ignores case. Any other source folder leaves
            // saveFolderRef null, so the next check fails.
            if (saveFolderRef == null)
            {
                string recordingFolder = GetFolderPathFromType(FolderType.RecordingTray);
                if (string.Compare(targetDictationRef.FolderPath, recordingFolder, true) == 0)
                {
                    CreateFolderReference(out saveFolderRef, ConvertFolderTypes(FolderType.RecordingTray));
                }
            }
            else
            {
                // A caller reference that has a TargetPath is rebuilt from that path, so
                // FolderType, Enabled, AutoBackup and IDString below come from the newly created
                // reference.
                if (saveFolderRef.TargetPath != null)
                {
                    CreateFolderReference(out saveFolderRef, saveFolderRef.TargetPath.PathIs);
                }
            }
            if (saveFolderRef == null)
            {
                result = ResultCode.Folder_EndEditDictation_BadRequest;
                Logging.Error(CLASSNAME, "EndEditDictation", result.ToString());
                return result;
            }
            if (IsVirtualFolder(saveFolderRef.FolderType))
            {
                Logging.Error(CLASSNAME, "EndEditDictation", "Virtual Folder");
                return ResultCode.FailedInvalidParameters;
            }
            if (targetDictationRef.IDString == null || (File.Exists(targetDictationRef.FilePath) == false))
            {
                result = ResultCode.Folder_EndEditDictation_AlreadyDeleted_TargetItem;
                Logging.Error(CLASSNAME, "EndEditDictation", result.ToString());
                return result;
            }
            // A disabled destination is enabled and its attributes persisted before anything is
            // saved into it.
            if (saveFolderRef != null && saveFolderRef.Enabled != null && saveFolderRef.Enabled.Enabled == false)
            {
                saveFolderRef.Enabled.Enabled = true;
                UpdateFolderAttributes(saveFolderRef);
            }

            // The history entry is prepared here and appended after any existing history further
            // down. A new recording maps Finished to NEW_COMPLETE and Interrupted or Incomplete to
            // NEW_INTERRUPT. An existing one maps them to STOP_COMPLETE and STOP_INTERRUPT.
            EditJobHistory editHistory = new EditJobHistory();
            editHistory.Editor = new UserInfo(System.Environment.MachineName, System.Environment.UserName);
            editHistory.Category = EditJobHistory.HistoryKind.EDIT_SYSTEM;
            editHistory.EditDate = DateTime.Now;
            if (newDictation)
            {
                editHistory.Kind = (status == DictationStatus.Finished) ? EditJobHistory.JobKind.NEW_COMPLETE : EditJobHistory.JobKind.NEW_INTERRUPT;
            }
            else
            {
                editHistory.Kind = (status == DictationStatus.Finished) ? EditJobHistory.JobKind.STOP_COMPLETE : EditJobHistory.JobKind.STOP_INTERRUPT;
            }
            // Incomplete, or a null or empty save name, keeps the current file name. For example,
            // Incomplete with saveFileName "b.wav" still saves under the dictation's present name.
            if ((status != DictationStatus.Interrupted && status != DictationStatus.Finished) || string.IsNullOrEmpty(saveFileName))
            {
                saveFileName = targetDictationRef.FileName;
            }

            // All folder, item and file changes happen under PCFolderRootSync, so code holding the
            // same lock never sees an item halfway through a move.
            lock (this.PCFolderRootSync)
            {
                destFolder = GetFolder(saveFolderRef.IDString);
                if (destFolder == null)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation", "Get dest folder:" + Logging.Str(saveFolderRef.TargetPath));
                    result = ResultCode.Folder_EndEditDictation_Device_Access_Error;
                    return result;
                }
                string saveFolderPath = destFolder.TargetPath;
                // An offline destination falls back to GetOfflinePath; if that gives null, nothing
                // has been suspended yet and the method returns NoSaveFolder.
                if (Folder.IsOnline(saveFolderPath) == false)
                {
                    saveFolderPath = GetOfflinePath(destFolder);
                }
                if (saveFolderPath == null)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation", (ResultCode.Folder_EndEditDictation_NoSaveFolder).ToString());
                    result = ResultCode.Folder_EndEditDictation_NoSaveFolder;
                    return result;
                }
                string savePath = Path2.Combine(saveFolderPath, saveFileName);

                string srcFolderPath = targetDictationRef.FolderPath;
                // Both paths are upper-cased before comparison, so "C:\Tray" and "c:\tray" count
                // as the same folder. In that case no move takes place and the item is only
                // updated in the destination.
                bool runningMove = srcFolderPath.ToUpper().CompareTo(saveFolderPath.ToUpper()) != 0;
                // For a device destination the item's file set is deleted instead of copied, and
                // no reservation file or auto-send is used.
                bool isTargetDevice = IsDeviceFolder(saveFolderPath);
                srcFolder = GetFolderFromPath(srcFolderPath);
                // The source folder is required only for a move; a same-folder save works from the
                // destination folder alone.
                if (srcFolder == null && runningMove)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation", "Get source folder:" + Logging.Str(srcFolderPath));
                    result = ResultCode.Folder_EndEditDictation_Device_Access_Error;
                    return result;
                }
                // Carries only the new name, for the operation log entry that records either a
                // creation or an edit.
                WorkItemProperties savedItem = new WorkItemProperties(WorkItemKind.Dictation);
                savedItem.FileName = saveFileName;
                if (newDictation)
                {
                    FileOperation.Instance.Processor.OperationLog.ItemCreated(savedItem, srcFolder);
                }
                else
                {
                    FileOperation.Instance.Processor.OperationLog.ItemEdited(savedItem);
                }

                // Watching is suspended so that the folders' own change detection does not react
                // to the copy and delete below. Every return after this point must resume both
                // watches, as the failure paths and the common exit do.
                if (runningMove)
                {
                    srcFolder.SuspendWatch();
                }

                destFolder.SuspendWatch();

                FileInfo resvFile = null;
                ResultCode resvResult = ResultCode.Success;
                // The reservation file sits next to savePath and exists only for cross-folder
                // moves into non-device folders. If it cannot be created, the file work is
                // skipped, watches are resumed and its error is returned without changing any item
                // list.
                if (runningMove && !isTargetDevice)
                {
                    string fileName = FileOperationUtilities.GetManagementResvFileName(savePath);
                    resvResult = FileOperationUtilities.CreateManageResevFile(fileName, out resvFile);
                    if (resvResult != ResultCode.Success)
                    {
                        Logging.Error(CLASSNAME, "EndEditDictation", "CreateManageResevFile");
                    }
                }
                if (resvResult == ResultCode.Success)
                {
                    if (runningMove)
                    {
                        // In a move the stored item from the source folder is copied into a new
                        // WorkItemProperties. The changes below therefore reach the folder lists
                        // only through the DeleteItem and AddItem calls at the end.
                        WorkItemProperties originalItem;
                        if (!srcFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out originalItem) || originalItem == null)
                        {
                            Logging.Error(CLASSNAME, "EndEditDictation", "Get item:" + Logging.Str(targetDictationRef.IDString));
                            result = ResultCode.Folder_EndEditDictation_Device_Access_Error;
                            if (resvFile != null)
                            {
                                resvFile.Delete();
                            }
                            destFolder.ResumeWatch();
                            srcFolder.ResumeWatch();
                            return result;
                        }
                        originalDictationRef = new WorkItemProperties(originalItem);
                    }
                    else
                    {
                        // Without a move, the item is used exactly as the destination folder's map
                        // returns it, and no copy is made here; ChangeItem or DeleteItem and
                        // AddItem later report the update.
                        if (!destFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out originalDictationRef) || originalDictationRef == null)
                        {
                            Logging.Error(CLASSNAME, "EndEditDictation", "Get item:" + Logging.Str(targetDictationRef.IDString));
                            result = ResultCode.Folder_EndEditDictation_Device_Access_Error;
                            destFolder.ResumeWatch();
                            return result;
                        }
                    }

                    if (isTargetDevice)
                    {
                        FileOperationUtilities.DeleteItemFileSet(originalDictationRef);
                    }
                    else
                    {
                        // Captured before the item changes; a non-finished new recording may
                        // replace it with a path in the direct-recording destination folder.
                        string originalLocation = targetDictationRef.OriginalLocation;

                        WorkItemProperties copiedItem;
                        WorkItemProperties savedItem_;
                        FolderReference renameReference = new FolderReference(saveFolderPath, destFolder.MyFolderType);
                        // Copies the original item's files into saveFolderPath under saveFileName;
                        // the returned items are not used afterwards.
                        FileCopyAutoConvert converter = new FileCopyAutoConvert(renameReference, originalDictationRef);
                        converter.NewName = saveFileName;

                        converter.Execute(false, out savedItem_, out copiedItem);
                        if (runningMove)
                        {
                            // After a move, the management file at the new location supplies
                            // FolderPath and LastMovedDate. If it cannot be loaded, FolderPath
                            // falls back to the destination path. Lock and Unlock bracket the
                            // read.
                            fileInfoOtherPartner = new DictationXML(Path2.Combine(saveFolderPath, saveFileName));
                            fileInfoOtherPartner.Lock();
                            if (fileInfoOtherPartner.LoadFromManageFile())
                            {
                                originalDictationRef.FolderPath = fileInfoOtherPartner.FolderPath;
                                originalDictationRef.LastMovedDate = fileInfoOtherPartner.LastMovedDate;
                            }
                            else
                            {
                                originalDictationRef.FolderPath = saveFolderPath;
                            }
                            fileInfoOtherPartner.Unlock();

                            FileOperation.Instance.Processor.OperationLog.ItemMoved(originalDictationRef, srcFolder, destFolder);
                        }
                        originalDictationRef.FileName = saveFileName;
                        originalDictationRef.IsLocked = targetDictationRef.IsLocked;
                        originalDictationRef.DictationProcess = DictationProcess.NO_SERVER_PROCESS;
                        originalDictationRef.DictationStatus = status;
                        // Only Finished stamps the current time; DateTime.MinValue is written
                        // otherwise, and Incomplete overwrites it again from
                        // previousDictationInfo.
                        originalDictationRef.CompletedDate = (status == DictationStatus.Finished) ? DateTime.Now : DateTime.MinValue;
                        // Items whose folder path is a network folder are marked as shared.
                        if (FolderLib.Folder.IsNetworkFolder(originalDictationRef.FolderPath))
                        {
                            originalDictationRef.Location = LocationStatus.Shared;
                        }

                        if (originalDictationRef.EditHistory == null)
                        {
                            originalDictationRef.EditHistory = new Queue<EditJobHistory>();
                        }
                        // A non-empty caller history that is not the same queue object replaces
                        // the stored one. It is copied through ToArray, so the two objects never
                        // share one queue.
                        if (targetDictationRef.EditHistory != null && 0 < targetDictationRef.EditHistory.Count && !targetDictationRef.EditHistory.Equals(originalDictationRef.EditHistory))
                        {
                            originalDictationRef.EditHistory = new Queue<EditJobHistory>(targetDictationRef.EditHistory.ToArray());
                        }
                        // An empty history first gets a RECORD entry dated at the item's creation,
                        // so a first edit ends with two entries: RECORD, then this edit.
                        if (originalDictationRef.EditHistory.Count == 0)
                        {
                            EditJobHistory firstHistory = new EditJobHistory();
                            firstHistory.Editor = new UserInfo(System.Environment.MachineName, System.Environment.UserName);
                            firstHistory.Kind = EditJobHistory.JobKind.RECORD;
                            firstHistory.Category = EditJobHistory.HistoryKind.EDIT_SYSTEM;
                            firstHistory.EditDate = originalDictationRef.CreatedDate;
                            originalDictationRef.EditHistory.Enqueue(firstHistory);
                        }
                        originalDictationRef.EditHistory.Enqueue(editHistory);

                        UpdateHeaderEditInfo(originalDictationRef, targetDictationRef);

                        // The XML at the saved location is locked for the whole update and
                        // unlocked only after Save.
                        newFileInfo = new DictationXML(savePath);
                        newFileInfo.Lock();
                        newFileInfo.LoadFromManageFile();
                        // Interrupted and Finished write the item's new process, status, history
                        // and lock flag. Incomplete instead restores process, status, created and
                        // completed dates from previousDictationInfo on both the XML and the item.
                        if ((status == DictationStatus.Interrupted) || (status == DictationStatus.Finished))
                        {
                            newFileInfo.DictationProcess = originalDictationRef.DictationProcess;
                            newFileInfo.DictationStatus = originalDictationRef.DictationStatus;
                            newFileInfo.EditHistory = originalDictationRef.EditHistory;
                            newFileInfo.IsLocked = originalDictationRef.IsLocked;
                        }
                        else
                        {
                            newFileInfo.DictationProcess = previousDictationInfo.Process;
                            newFileInfo.DictationStatus = previousDictationInfo.Status;
                            newFileInfo.CreatedDate = previousDictationInfo.CreatedDate;
                            newFileInfo.CompletedDate = previousDictationInfo.CompletedDate;
                            originalDictationRef.DictationProcess = previousDictationInfo.Process;
                            originalDictationRef.DictationStatus = previousDictationInfo.Status;
                            originalDictationRef.CreatedDate = previousDictationInfo.CreatedDate;
                            originalDictationRef.CompletedDate = previousDictationInfo.CompletedDate;
                        }
                        // Every non-finished save records an original location. For a new
                        // recording, if the direct-recording settings name a destination folder
                        // that can be found, the location becomes that folder's path joined with
                        // the item's file name.
                        if (status != DictationStatus.Finished)
                        {
                            if (newDictation == true)
                            {
                                CfgWfDirectRecording recordingSettings = null;
                                FolderManageInfo folder = null;
                                ((IOptionManager)MyOptionmanager).GetCfgWfDirectRecording(out recordingSettings);
                                if (recordingSettings != null)
                                {
                                    folder = this.folderDesignFacade.GetSelectFolder(recordingSettings.strDestinationFolder);
                                }
                                if (folder != null)
                                {
                                    originalLocation = Path2.Combine(folder.FolderPath, originalDictationRef.FileName);
                                }
                            }
                            originalDictationRef.OriginalLocation = originalLocation;
                            newFileInfo.OriginalLocation = originalDictationRef.OriginalLocation;
                        }

                        // Written after both branches so the XML always ends with the item's
                        // completed date, including the value restored for Incomplete.
                        newFileInfo.CompletedDate = originalDictationRef.CompletedDate;
                        newFileInfo.ValidateDictationXML("EndEditDictation");

                        newFileInfo.Save(originalDictationRef);
                        newFileInfo.Unlock();

                        // Passes the final process and status of the saved item, after any
                        // Incomplete restore.
                        FileOperationUtilities.WCSChangeProcessStatus(
                            originalDictationRef.FolderPath,
                            originalDictationRef.FileName,
                            originalDictationRef.DictationProcess,
                            originalDictationRef.DictationStatus
                        );
                    }
                }

                // Waits 50 ms after the file work, before the reservation file is removed and
                // watching resumes.
                Thread.Sleep(50);

                if (resvFile != null)
                {
                    resvFile.Delete();
                    resvFile = null;
                }

                destFolder.ResumeWatch();

                if (runningMove)
                {
                    srcFolder.ResumeWatch();
                }
                // A reservation failure is returned only after both watches have resumed, and the
                // item lists stay unchanged.
                if (resvResult != ResultCode.Success)
                {
                    result = resvResult;
                    return result;
                }

                // List updates by case: a device target only drops the item from the source
                // folder; a move drops it from the source and adds it to the destination. A
                // same-folder save with an unchanged name reports a change, and a rename replaces
                // the old entry with the new one.
                if (isTargetDevice)
                {
                    srcFolder.DeleteItem(targetDictationRef, Folder.EventType.Innner);
                }
                else
                {
                    if (runningMove)
                    {
                        srcFolder.DeleteItem(targetDictationRef, Folder.EventType.Innner);
                        destFolder.AddItem(originalDictationRef, Folder.EventType.Innner);
                    }
                    else
                    {
                        if (targetDictationRef.FileName == originalDictationRef.FileName)
                        {
                            destFolder.ChangeItem(originalDictationRef, Folder.EventType.Innner);
                        }
                        else
                        {
                            destFolder.DeleteItem(targetDictationRef, Folder.EventType.Innner);
                            destFolder.AddItem(originalDictationRef, Folder.EventType.Innner);
                        }
                    }
                }
                // Backup runs when a new recording finishes, or when an item that was not Finished
                // before becomes Finished, and the destination has AutoBackup enabled. Finishing
                // an already Finished dictation again creates no new backup.
                if (status == DictationStatus.Finished)
                {
                    if (newDictation || originalStatus != DictationStatus.Finished)
                    {
                        if (saveFolderRef.AutoBackup != null && saveFolderRef.AutoBackup.Enabled == true)
                        {
                            FileOperationUtilities.BackupItem(destFolder, originalDictationRef);
                        }
                    }
                }

                // A new reference built from destFolder supplies the encryption and auto-submit
                // settings for the steps below.
                FolderReference saveRef = null;
                CreateFolderReference(out saveRef, destFolder);
                if (saveRef != null)
                {
                    // Encryption runs only for Finished items. On success the encrypted item
                    // replaces the saved one in the destination list, and its name is the one
                    // passed to auto-send.
                    if (saveRef.AutoEncryption != null && saveRef.AutoEncryption.Enabled == true && status == DictationStatus.Finished)
                    {
                        FileCopyAutoConvert encryptConverter = new FileCopyAutoConvert(saveRef, originalDictationRef);
                        encryptConverter.displayEncryptDialog += new FileCopyAutoConvert.DisplayEnprypDialogEventHandler(displayEncryptDialog_forEndEditDictation);
                        encryptConverter.ConvertFormat = AudioFormat.CodeNone;
                        encryptConverter.CheckEncryptPassword();
                        WorkItemProperties copiedItem = null;
                        WorkItemProperties savedItem_ = null;
                        if (encryptConverter.Execute(false, out savedItem_, out copiedItem) == ResultCode.Success)
                        {
                            saveFileName = savedItem_.FileName;
                            destFolder.DeleteItem(originalDictationRef, Folder.EventType.Innner);
                            destFolder.AddItem(savedItem_, Folder.EventType.Innner);
                            originalDictationRef = savedItem_;
                        }
                    }
                    // Auto-send needs autoSend, a non-device destination, and e-mail or FTP
                    // submission enabled. When autoSend is true but neither is enabled, nothing
                    // further happens.
                    if (autoSend && !isTargetDevice)
                    {
                        if ((saveRef.AutoSubmitForEMail != null && saveRef.AutoSubmitForEMail.Enabled == true) ||
                            (saveRef.AutoSubmitForFTP != null && saveRef.AutoSubmitForFTP.Enabled == true))
                        {
                            string[] savedItems = { saveFileName };
                            CommandSpecification cmdSpec;
                            FolderAutoSend(saveFolderRef, savedItems, out cmdSpec);
                        }
                    }
                    else
                    {
                        // Without auto-send, only a Finished item with no server process triggers
                        // a download-completed notice, and that notice carries auto-send disabled.
                        if (originalDictationRef.DictationProcess == DictationProcess.NO_SERVER_PROCESS &&
                            originalDictationRef.DictationStatus == DictationStatus.Finished)
                        {
                            List<WorkItemProperties> targetList = new List<WorkItemProperties>();
                            targetList.Add(originalDictationRef);
                            FileOperation.Instance.Processor.NotifyDownloadCommandCompleted(targetList, DownloadCommandCompleteEventArgs.CommandType.Edit, DownloadCommandCompleteEventArgs.AutoSendType.SpecifiedDisable);
                        }
                    }
                }
            }

            // Raised after the folder lock has been released, and only on paths that reach the end
            // of the method.
            SyncNotify syncNotify = new SyncNotify();
            syncNotify.ChangedItemNotice();

            return result;
        }
        #endregion

    }
}
