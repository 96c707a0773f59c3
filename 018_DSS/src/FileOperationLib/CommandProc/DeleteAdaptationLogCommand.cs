/*
 * Deletes a batch of adaptation log files on a worker thread and reports percentage progress as it
 * goes. ThreadFunc checks the DeleteLogParam, sets the progress maximum to the list count, then
 * calls DeleteAdaptationLogFile for each entry until an abort or cancel is seen. Each call takes
 * the processor's PCFolderRootSync lock and then the folder's workItemSync lock, deletes the
 * item's file set and drops the item from the folder's memory. Failed entries are collected in a
 * list shared by reference. Unless aborted, the run ends by notifying all work items, ending
 * progress and reporting completion, and AfterProcess runs on every path.
 */
#region

using System.Threading;
using DSS.DictationLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;

#endregion

namespace DSS.FileOperationLib.CommandProc
{
    internal sealed class DeleteAdaptationLogCommand : CommandBase
    {
        #region

        /// <summary>
        /// Used both as the logging tag and as the worker thread's name.
        /// </summary>
        private const string className = "DeleteAdaptationLogCommand";
        /// <summary>
        /// Total number of entries, set once in ThreadFunc; read and written only through
        /// Interlocked because the progress callback may run on another thread.
        /// </summary>
        private long progresMax;
        /// <summary>
        /// Count of entries handled so far, incremented once per entry that gets past the folder
        /// lookup.
        /// </summary>
        private long progresCurrent;

        #endregion

        #region ### コンストラクタ

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="started"></param>
        internal DeleteAdaptationLogCommand(System.DateTime started)
            : base(AsyncCommand.DeleteDictation, started, new System.TimeSpan(0, 0, 0, 1)) {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        #endregion

        /// <summary>
        /// Name of the entry currently being processed, shown beside the progress bar; stays empty
        /// until the first entry is reached.
        /// </summary>
        private string fileName = "";

        #region ### イベントハンドラ

        /// <summary>
        ///     プログレスバーを更新する。
        /// </summary>
        public sealed override void UpdateProgressNotify() {
            long progressNum = 0;
            var localMax = Interlocked.Read(ref progresMax);
            var localCurrent = Interlocked.Read(ref progresCurrent);

            // Guards against division by zero before the maximum is set. For example, 3 of 8 gives
            // 3 / 8.0 * 100 = 37.5, which is truncated to 37.
            if (0 < localMax) {
                progressNum = (long)(localCurrent / (double)localMax * 100);
            }

            SetProgress((int)progressNum, fileName, null);
        }

        /// <summary>
        ///     スレッド関数（別スレッドで実行される）
        /// </summary>
        /// <param name="param"></param>
        public sealed override void ThreadFunc(object param) {
            // Names the thread only if it has no name yet, since a thread name can be set just
            // once.
            if (System.Threading.Thread.CurrentThread.Name == null)
                System.Threading.Thread.CurrentThread.Name = className;

            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            var arg = param as DeleteLogParam;
            var canceled = false;
            var aborted = false;

            string recycleBoxPath = null;

            System.Collections.Generic.List<ERROR_WORKITEM> errItems = null;

            // A missing parameter, folder or list, or an empty list, only closes the progress
            // display and finishes, with no completion notification.
            if (arg == null || arg.ParentFolder == null || arg.LogList == null ||
                arg.LogList.Count == 0) {
                Logging.Warn(className, "ThreadFunc", unchecked((ResultCode)DictationErrorCode.eCANT_PROCESS_NO_DATA).ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }

            // The maximum is set before any entry is processed, so every progress update computes
            // against the real total.
            Interlocked.Exchange(ref progresMax, arg.LogList.Count);

            // 結果通知を行うモジュールがどの種類か特定する
            var moduleType = FileOperation.Instance.Processor.MyModuleType;

                // Abort and cancel are checked before each entry; entries deleted earlier stay
                // deleted when the loop breaks.
                for (var i = 0; i < arg.LogList.Count; i++) {
                    aborted = IsAborted();
                    canceled = IsCanceled();

                    if ((aborted || canceled)) {
                        break;
                    }

                    // errItems is passed by reference so the list is created only when the first
                    // failure occurs and is null otherwise.
                    DeleteAdaptationLogFile(arg, arg.LogList[i], recycleBoxPath, ref errItems);
                }

                // Checked again after the loop because a request may arrive after the last entry.
                // Cancel is read only when there was no abort.
                aborted = IsAborted();

                //中止されていないならチェック
                if (!aborted)
                    canceled = IsCanceled();



                //中止されていならここで終了
            if (!aborted) {
                // A cancelled run still takes this path and reports the entries handled before the
                // cancel; an aborted run skips it entirely.
                FileOperation.Instance.Processor.NotifyAllWorkItems();
                EndProgress();
                // One failed entry makes the whole command report eCANT_PROCESS_NO_DATA together
                // with the failure list; otherwise it reports SUCCESS.
                if (errItems != null && 0 < errItems.Count
                ) {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(
                        AsyncCommand.DeleteAdaptationLog,
                        DictationErrorCode.eCANT_PROCESS_NO_DATA.FromOld(),
                        errItems);
                }
                else {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(
                        AsyncCommand.DeleteAdaptationLog,
                        ResultCode.SUCCESS,
                        errItems);
                }
            }

            AfterProcess(this);
        }

        /// <summary>
        ///     適応ログファイルの削除
        /// </summary>
        /// <param name="deleteParam"></param>
        /// <param name="log"></param>
        /// <param name="recycleBoxPath"></param>
        /// <param name="errorItems"></param>
        /// <returns></returns>
        private bool DeleteAdaptationLogFile(DeleteLogParam deleteParam, LogReference log,
            string recycleBoxPath, ref System.Collections.Generic.List<ERROR_WORKITEM> errorItems) {
            Logging.Debug(className, "DeleteAdaptationLogFile", Logging.Args(deleteParam, log.FileName, recycleBoxPath, errorItems));
            // Holds the root lock for the whole lookup and deletion of one entry, so other code
            // holding the same lock cannot run in between.
            lock (FileOperation.Instance.Processor.PCFolderRootSync) {
                Folder folder = null;
                Folder parent = null;

                // 対象音声のフォルダを取得する
                folder = FileOperation.Instance.Processor.GetFolderAutoJudge(deleteParam.ParentFolder, log.FilePath);
                // If the folder is missing, the method returns false before suspending the watch
                // or advancing the progress counter.
                if (folder == null || folder.WorkItems == null) {
                    Logging.Error(className, "DeleteAdaptationLogFile", "Get folder:" + Logging.Str(deleteParam.ParentFolder.TargetPath));
                    return false;
                }

                // Watching stays suspended while the files are deleted and is resumed after the
                // item lock is released.
                folder.SuspendWatch();

                fileName = log.FileName;

                UpdateProgressNotify();
                lock (folder.workItemSync) {
                    WorkItemProperties item = null;
                    // An entry with no matching work item deletes nothing and records no error,
                    // but it still advances progress.
                    if (folder.WorkItems.TryGetValue(log.GetHashKey(), out item)) {

                        ResultCode ret = 0;
                            ret = FileOperationUtilities.DeleteItemFileSet(item);
                        //ファイルを削除できたらアイテムのメモリを削除
                        if (ret == 0) {
                            folder.DeleteItem(item, Folder.EventType.Innner);
                        } else {
                            if (errorItems == null) {
                                errorItems = new System.Collections.Generic.List<ERROR_WORKITEM>();
                            }
                            ERROR_WORKITEM work;
                            work.code = ret;
                            work.item = item;
                            work.strFolderName = "";
                            errorItems.Add(work);
                        }
                        Logging.FailedError(ret, className, "DeleteAdaptationLogFile", ret.ToString());
                    }
                }

                folder.ResumeWatch();
                if (parent != null) {
                    parent.ResumeWatch();
                }

                // Counted after the watch is resumed, whether or not the deletion succeeded.
                Interlocked.Increment(ref progresCurrent);

                UpdateProgressNotify();

                return true;
            }
        }
        #endregion
    }
}
