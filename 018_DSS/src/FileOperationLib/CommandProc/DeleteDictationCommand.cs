/*
 * Deletes a list of dictation work items on a worker thread, either from a connected device
 * (directly or through VPN helpers) or from PC folders. On the PC, an item is either moved to the
 * recycle box folder or removed completely. ThreadFunc asks the user to confirm locked items,
 * validates each item, closes it in every player and dispatches it to one of three helpers. Each
 * helper updates the folder's cached item table under its workItemSync lock and advances the
 * shared progress count. Failures are collected in errorItems and reported in one completion
 * notice, and deleted PC paths are also sent as one change notification.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;						// LIB:GUIResource (DSS.GUIResourceLib)
using DSS.PlayerLib;							// LIB:AudioLib (DSS.PlayerLib)
using DSS.WorkflowLib;							// LIB:WorkflowControll (DSS.WorkflowLib)

// BSProcess

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>音声ファイル削除処理</summary>
    internal sealed class DeleteDictationCommand : CommandBase
    {
        private const string className = "DeleteDictationCommand";

        /// <summary>
        /// Progress is counted in whole items: progresMax is the list length, and a helper adds one
        /// when it finishes an item.
        /// </summary>
        private long progresMax;
        private long progresCurrent;

        /// <summary>
        /// Name of the item being processed, shown as the only file name in the progress display.
        /// </summary>
        string fileName = "";

        /// <summary>メンバーを作成する</summary>
        internal DeleteDictationCommand(DateTime started)
            : base(AsyncCommand.DeleteDictation, started, new TimeSpan(0, 0, 0, 1))
        {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        /// <summary>
        /// 更新したプログレスの状態をプレイヤーのプログレスに通知します。
        /// 継承したクラス側でオーバライドしてください。
        /// </summary>
        public sealed override void UpdateProgressNotify()
        {
            // With 4 items and 1 done, (1 / 4) * 100 gives 25; a zero max reports 0.
            long porgress = 0;
            long max = Interlocked.Read(ref progresMax);
            long current = Interlocked.Read(ref progresCurrent);
            if (0 < max)
                porgress = (long)(((double)current / max) * 100.0);

            SetProgress((int)porgress, fileName, null);
        }

        /// <summary>スレッド内で処理を呼び出す</summary>
        public sealed override void ThreadFunc(object param)
        {
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = className;

            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            DeleteDictationParam deleteParam = param as DeleteDictationParam;
            bool isCanceled = false;
            bool isAborted = false;
            //Recycle path
            string recycleBoxPath = null;
            ResultCode errorCode = ResultCode.NORMAL;
            List<ERROR_WORKITEM> errorItems = null;

            #region チェック
            // A missing or empty list, or a missing parent folder, ends progress and runs
            // AfterProcess without a completion notice.
            if (deleteParam == null || deleteParam.ParentFolder == null ||
                deleteParam.DictationList == null || deleteParam.DictationList.Count == 0)
            {
                Logging.Warn(className, "ThreadFunc", ResultCode.PARAMETER_ERROR_98998.ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }
            #endregion
            {
                // Collects the paths of PC items passed to the delete helper, each paired with
                // null properties; they are sent as one Delete change notice after the loop.
                List<ChangedFile> changedFiles = new List<ChangedFile>();

                Interlocked.Exchange(ref progresMax, deleteParam.DictationList.Count);

                MainCommand cmd = MainCommand.DELETE_ITEM_2;

                ModuleType delModule = FileOperation.Instance.Processor.MyModuleType;

                for(int i = 0; i < deleteParam.DictationList.Count; i++)
                {
                    // Abort and cancel are checked before each item; a stop leaves the remaining
                    // items untouched, but the change notice still covers the items already
                    // handled.
                    isAborted = IsAborted();
                    isCanceled = IsCanceled();
                    if(isAborted || isCanceled)
                        break;

                    // A locked item needs explicit confirmation; answering No skips it without an
                    // error entry and without advancing progress.
                    if (deleteParam.DictationList[i].IsLocked)
                    {
                        fileName = deleteParam.DictationList[i].FileName;
                        UpdateProgressNotify();
                        string msg = string.Format(Glossary.GetString(ResultCode.UIConfirmDlg_FILE_WILL_DELETE_AGREE_3049), deleteParam.DictationList[i].FileName);
                        if (showProgress.ShowMessageBox(msg, Glossary.GetStringTrimAccesskey(ResultCode.UIWarningDlg_TITLE_ERROR_1020),
                                                  System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)
                                                  == System.Windows.Forms.DialogResult.No)
                        {
                            continue;
                        }
                    }
                    WorkItemProperties realItem = null;
                    // validate WorkItem
                    ResultCode code = IsValidateExecuteWorkItemProperties(deleteParam.DictationList[i], out realItem, deleteParam.ParentFolder, cmd, delModule);
                    if (code == ResultCode.BS_SETTINGS_FOLDER_CANNOT_CONSTRAINTS_198)
                        continue;
                    if (code != ResultCode.NORMAL)
                    {
                        AddErrorItem(ref errorItems, deleteParam.DictationList[i], code);
                        continue;
                    }
                    else
                        deleteParam.DictationList[i] = realItem as DictationReference;

                    // 開いているワークアイテムを閉じる
                    Player.CloseDictationWithAllPlayer(deleteParam.DictationList[i].FilePath);

                    // Items in device folders are deleted on the device, through path-based VPN
                    // helpers when the remote session is in VPN mode. All other items go through
                    // the PC path, which uses the recycle box.
                    if (FileOperation.Instance.Processor.IsDeviceFolder(deleteParam.DictationList[i].FolderPath))
                    {
                        if (RemoteSession.IsVpnMode)
                        {
                            DeleteDictationFileFromDevice_VPN(deleteParam, deleteParam.DictationList[i], ref errorItems);
                        }
                        else
                        {
                            DeleteDictationFileFromDevice(deleteParam, deleteParam.DictationList[i], ref errorItems);
                        }
                    }
                    else
                    {
                        DeleteDictationFileFromPC(deleteParam, deleteParam.DictationList[i],
                                                  recycleBoxPath, ref errorItems);

                        // record the deleted path for the change notify
                        ChangedFile change = new ChangedFile(deleteParam.DictationList[i].FilePath, (WorkItemProperties)null);
                        // The path is recorded whether or not the PC helper succeeded.
                        changedFiles.Add(change);
                    }
                }
                isAborted = IsAborted();
                if (!isAborted)
                    isCanceled = IsCanceled();

                // The change notice is sent even after an abort, covering the items handled before
                // it.
                FileOperation.Instance.NotifyChangeCompleted(changedFiles, ChangeCompletedEventArgs.CommandType.Delete);

                if (!isAborted)
                {
                    FileOperation.Instance.Processor.NotifyAllWorkItems();
                    EndProgress();

                    // Any recorded failure makes the completion code the folder-not-exist code,
                    // with the items attached; otherwise NORMAL is reported.
                    if (errorItems != null && 0 < errorItems.Count)
                        FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(AsyncCommand.DeleteDictation, ResultCode.BS_SETTINGS_FOLDER_NOT_EXIST_99965, errorItems);
                    else
                        FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(AsyncCommand.DeleteDictation, ResultCode.NORMAL, errorItems);
                }
                // Runs for both completed and aborted runs.
                AfterProcess(this);
            }
        }

        // CALLREF: DeleteDictationCommand.ThreadFunc()
        private bool DeleteDictationFileFromPC(DeleteDictationParam deleteParam, DictationReference dictation,
                                               string recycleBoxPath,
                                               ref List<ERROR_WORKITEM> errorItems)
        {
            // Removes one PC item from its folder, either completely or by copying it into the
            // recycle box and rewriting its management data there. The root lock is held
            // throughout, and watching is suspended on the source folder and, when moving, on the
            // recycle folder. The method returns true once the item has been looked up, whether or
            // not the deletion succeeded. It returns false only when a folder cannot be resolved,
            // in which case no progress is added.
            Logging.Debug(className, "DeleteDictationFileFromPC", Logging.Args(deleteParam, dictation.FileName, recycleBoxPath, errorItems));

            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // 元フォルダを得る
                Folder folder = null;
                Folder recycleFolder = null;

                //  Calculate the original folder class from the file path
                folder = FileOperation.Instance.Processor.GetFolderAutoJudge(deleteParam.ParentFolder, dictation.FilePath);
                if (folder == null || folder.WorkItems == null)
                {
                    Logging.Error(className, "DeleteDictationFileFromPC", "Get folder:" + Logging.Str(deleteParam.ParentFolder.TargetPath));
                    return false;
                }
                folder.SuspendWatch();
                // The recycle folder is resolved only for MoveToRecycleBox; for other kinds,
                // recycleBoxPath stays null.
                if (deleteParam.DeleteKind == DeleteKinds.MoveToRecycleBox)
                {
                    recycleBoxPath = FileOperation.Instance.Processor.GetFolderPathFromType(FolderType.RecycleBox);
                    recycleFolder = FileOperation.Instance.Processor.GetFolderFromPath(recycleBoxPath);
                    if (recycleFolder == null || recycleFolder.WorkItems == null)
                    {
                        Logging.Error(className, "DeleteDictationFileFromPC", "Get folder:" + Logging.Str(recycleBoxPath));
                        folder.ResumeWatch();
                        return false;
                    }
                    recycleFolder.SuspendWatch();
                }
                fileName = dictation.FileName;
                UpdateProgressNotify();


                // get the original file pathname from hashcode
                lock (folder.workItemSync)
                {
                    WorkItemProperties source = null;
                    // revised to find hashcode of pathname
                    if (folder.WorkItems.TryGetValue(dictation.GetHashKey(), out source))
                    {
                        WorkItemProperties destItem = null;
                        ResultCode errorCode = ResultCode.NORMAL;
                        // Adaptation data is always deleted outright, and so is any item already
                        // in the recycle box, instead of being moved there again.
                        DeleteKinds finalKind = (source.IsAdaptationData ? DeleteKinds.Deletecompletely : deleteParam.DeleteKind);
                        // If deleted from the recycle bin or specified deletion of the perfect, file storage
                        if (folder.MyFolderType == FolderType.RecycleBox || finalKind == DeleteKinds.Deletecompletely)
                        {
                            errorCode = FileOperationUtilities.DeleteItemFileSet(source);
                        }
                        else
                        {
                            FolderReference destRef = new FolderReference(recycleBoxPath, recycleFolder.MyFolderType);
                            WorkItemProperties oldItem = null;
                            // Copy the file to the recycle bin
                            FileCopyAutoConvert converter = new FileCopyAutoConvert(destRef, source);
                            converter.AutoRename = true; // Always auto-rename when moving to the recycle bin
                            // The copy's new properties come back in destItem; oldItem is not used
                            // afterwards.
                            errorCode = converter.Execute(false, out destItem, out oldItem);
                        }
                        // On success the source item leaves the folder table. destItem is non-null
                        // only for the recycle-box copy, which selects between the move
                        // bookkeeping and the delete bookkeeping below.
                        if (errorCode == ResultCode.NORMAL)
                        {
                            folder.DeleteItem(source, Folder.EventType.Innner);
                            if (destItem != null)
                            {
                                // ログ
                                FileOperation.Instance.Processor.OperationLog.ItemMoved(source, folder, recycleFolder);

                                //Create release history here
                                EditJobHistory edit = new EditJobHistory();

                                // A single timestamp serves both the history entry and
                                // DeletedDate, so the two match.
                                DateTime dTime = DateTime.Now;
                                edit.Category = EditJobHistory.HistoryKind.DORVETRO;
                                edit.Kind = EditJobHistory.JobKind.AtMoveToRecycler_EmptyAdditionalValue;
                                edit.EditDate = dTime;
                                edit.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                                edit.AdditionalValue = "";

                                if (destItem.EditHistory == null)
                                {
                                    destItem.EditHistory = new Queue<EditJobHistory>();
                                }
                                destItem.EditHistory.Enqueue(edit);

                                // file change
                                destItem.FolderPath = recycleBoxPath;
                                destItem.OriginalLocation = dictation.FilePath;
                                destItem.DeletedDate = dTime;
                                ChangeDictationProcessStatus(destItem,
                                                             DictationProcess.Delete,
                                                             DictationStatus.Finished, true, false);
                                // change source folder forcibly
                                DictationXML workFile = new DictationXML(Path2.Combine(recycleBoxPath, destItem.FileName), destItem.ObjectKind);
                                // The management file of the copy in the recycle box is locked,
                                // reloaded and overwritten with the new location, dates, status
                                // and history, so that it agrees with the cached destItem. Unlock
                                // runs whether or not the load succeeded.
                                workFile.Lock();
                                if (workFile.LoadFromManageFile())
                                {
                                    workFile.FolderPath = destItem.FolderPath;
                                    workFile.OriginalLocation = destItem.OriginalLocation;
                                    workFile.DeletedDate = destItem.DeletedDate;
                                    workFile.DictationProcess = destItem.DictationProcess;
                                    workFile.DictationStatus = destItem.DictationStatus;
                                    workFile.EditHistory = destItem.EditHistory;
                                    // Validate DictationXML
                                    workFile.ValidateDictationXML("DeleteDictationFileFromPC");
                                    workFile.Save(destItem);

                                    //3.9.7.1 For Work Collector
                                    FileOperationUtilities.WCSChangeProcessStatus(source.FolderPath, source.FileName,
                                                                                  destItem.DictationProcess, destItem.DictationStatus);
                                    FileOperationUtilities.WCSChangeFolderPath(source.FolderPath, source.FileName,
                                                                               destItem.FolderPath, destItem.FileName);
                                    //end 3.9.7.1
                                }
                                workFile.Unlock();

                                if (recycleFolder != null)
                                {
                                    recycleFolder.AddItem(destItem, Folder.EventType.Innner);

                                    // Gets the linked work item from the source work item.
                                    // Update the 'Location' column of the linked work item to reflect the target's Location.
                                    bool isLinkItemChanged;
                                    FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(source, destItem.FilePath, out isLinkItemChanged);
                                }

                            }
                            else
                            {
                                // For a complete deletion, links that pointed at the source are
                                // given an empty target path.
                                FileOperationUtilities.WCSChangeProcessStatus(source.FolderPath, source.FileName, DictationProcess.Delete, DictationStatus.Finished);

                                // ログ
                                FileOperation.Instance.Processor.OperationLog.ItemDeleted(source);

                                // Gets the linked work item from the source work item.
                                // Update the 'Location' column of the linked work item to reflect the target's Location.
                                bool isLinkItemChanged;
                                FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(source, string.Empty, out isLinkItemChanged);
                            }
                        }
                        else
                        {
                            // A failed deletion or copy is recorded against the cached source
                            // item.
                            AddErrorItem(ref errorItems, source, errorCode);
                        }
                        Logging.FailedError(errorCode, className, "DeleteDictationFileFromPC", errorCode.ToString());
                    }
                }
                // Watches resume after the item lock is released, and progress then advances by
                // one item.
                folder.ResumeWatch();
                if (recycleFolder != null)
                {
                    recycleFolder.ResumeWatch();
                }
                Interlocked.Increment(ref progresCurrent);
                UpdateProgressNotify();
                return true;
            }
        }

        // CALLREF: DeleteDictationCommand.ThreadFunc()
        private bool DeleteDictationFileFromDevice(DeleteDictationParam deleteParam, DictationReference dictation,
                                                   ref List<ERROR_WORKITEM> errorItems)
        {
            // Deletes one device file under the device file lock, after a pre-check that supplies
            // the FileInfo to delete. Only on success is the item logged and removed from its
            // folder table. The method returns true only when the file was deleted. A failed
            // pre-check records an error and returns before progress advances; a failed delete
            // records an error and still advances progress.
            Logging.Debug(className, "DeleteDictationFileFromDevice", Logging.Args(dictation.FileName));

            bool errorCheck = false;
            lock (FileOperation.Instance.Processor.DeviceFileSync)
            {
                fileName = dictation.FileName;
                UpdateProgressNotify();
                FileInfo fileinfo = null;
                // Check, delete preparation
                ResultCode code = FileOperationUtilities.FilePreCheckDelete(dictation.FilePath, out fileinfo);
                if (code != ResultCode.NORMAL)
                {
                    AddErrorItem(ref errorItems, dictation, code);
                    return false;
                }

                // Delete file
                code = FileOperationUtilities.DeleteFile(fileinfo);
                if (code == ResultCode.NORMAL)
                {
                    // log
                    FileOperation.Instance.Processor.OperationLog.ItemDeleted(dictation);

                    // PCFolderRootSync is taken while DeviceFileSync is still held, so in this
                    // path the device lock is always entered first.
                    lock (FileOperation.Instance.Processor.PCFolderRootSync)
                    {
                        Folder folder = null;
                        //  Calculate the original folder class from the file path
                        folder = FileOperation.Instance.Processor.GetFolderAutoJudge(deleteParam.ParentFolder, dictation.FilePath);
                        // If the folder or its table cannot be found, the file stays deleted and
                        // the cache is left unchanged.
                        if (folder != null && folder.WorkItems != null)
                        {
                            lock (folder.workItemSync)
                            {
                                WorkItemProperties item = FileOperationProcessor.GetWorkItemPropertiesFromCache(folder, dictation.FilePath);
                                folder.DeleteItem(item, Folder.EventType.Innner);
                            }
                        }
                    }
                    errorCheck = true;
                }
                else
                {
                    AddErrorItem(ref errorItems, dictation, code);
                }
                Interlocked.Increment(ref progresCurrent);
                UpdateProgressNotify();
            }

            return errorCheck;
        }

        // CALLREF: DeleteDictationCommand.ThreadFunc()
        private bool DeleteDictationFileFromDevice_VPN(DeleteDictationParam deleteParam, DictationReference dictation,
                                                   ref List<ERROR_WORKITEM> errorItems)
        {
            // Follows the same steps as DeleteDictationFileFromDevice, but the pre-check and
            // deletion use the VPN helpers, which take the path directly instead of a FileInfo.
            Logging.Debug(className, "DeleteDictationFileFromDevice_VPN", Logging.Args(dictation.FileName));

            bool errorCheck = false;
            lock (FileOperation.Instance.Processor.DeviceFileSync)
            {
                fileName = dictation.FileName;
                UpdateProgressNotify();
                // Check, delete preparation
                ResultCode code = FileOperationUtilities.FilePreCheckDelete_DeviceVPN(dictation.FilePath);
                if (code != ResultCode.NORMAL)
                {
                    AddErrorItem(ref errorItems, dictation, code);
                    return false;
                }

                // Delete file
                code = FileOperationUtilities.DeleteFile_DeviceVPN(dictation.FilePath);
                if (code == ResultCode.NORMAL)
                {
                    // log
                    FileOperation.Instance.Processor.OperationLog.ItemDeleted(dictation);

                    lock (FileOperation.Instance.Processor.PCFolderRootSync)
                    {
                        Folder folder = null;
                        //  Calculate the original folder class from the file path
                        folder = FileOperation.Instance.Processor.GetFolderAutoJudge(deleteParam.ParentFolder, dictation.FilePath);
                        if (folder != null && folder.WorkItems != null)
                        {
                            lock (folder.workItemSync)
                            {
                                WorkItemProperties item = FileOperationProcessor.GetWorkItemPropertiesFromCache(folder, dictation.FilePath);
                                folder.DeleteItem(item, Folder.EventType.Innner);
                            }
                        }
                    }
                    errorCheck = true;
                }
                else
                {
                    AddErrorItem(ref errorItems, dictation, code);
                }
                Interlocked.Increment(ref progresCurrent);
                UpdateProgressNotify();
            }

            return errorCheck;
        }
    }
}
