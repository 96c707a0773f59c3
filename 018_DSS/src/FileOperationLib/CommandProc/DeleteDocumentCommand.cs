/*
 * Deletes a batch of documents on a worker thread, with per-document progress and a confirmation
 * prompt for locked documents. ThreadFunc validates the DeleteDocumentParam and sets the progress
 * maximum. It then holds the processor's PCFolderRootSync lock for the entire loop, including
 * while a message box waits for the user. For each document it finds the folder and, within the
 * folder's workItemSync lock, deletes the item's file set, removes the item and clears the linked
 * data's target file name. Failures go into a lazily created list. Unless aborted, completion is
 * reported with eCANT_PROCESS_NO_DATA if any document failed, otherwise SUCCESS, and AfterProcess
 * always runs last.
 */
#region

using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
#endregion

namespace DSS.FileOperationLib.CommandProc
{
    internal sealed class DeleteDocumentCommand : CommandBase
    {
        #region

        private const string className = "DeleteDocumentCommand";
        /// <summary>
        /// Total document count and processed count, accessed only through Interlocked so the
        /// progress callback reads consistent values.
        /// </summary>
        private long progresMax;
        private long progresCurrent;

        #endregion

        #region ### コンストラクタ

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="started"></param>
        internal DeleteDocumentCommand(System.DateTime started)
            : base(AsyncCommand.DeleteDocument, started, new System.TimeSpan(0, 0, 0, 1)) {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        #endregion

        /// <summary>
        /// Name of the document currently shown beside the progress bar.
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

            // Avoids dividing by zero before the total is set; for example, 5 of 6 gives 83.33,
            // which is truncated to 83.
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
            if (System.Threading.Thread.CurrentThread.Name == null)
                System.Threading.Thread.CurrentThread.Name = className;

            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            var arg = param as DeleteDocumentParam;
            // Reused for each document, while ret keeps the result of the most recent deletion
            // attempt.
            WorkItemProperties item = null;

            var canceled = false;
            var aborted = false;

            var ret = ResultCode.SUCCESS;

            List<ERROR_WORKITEM> errItems = null;

            // A missing or empty input only closes the progress display and finishes, without
            // sending a completion notification.
            if (arg == null || arg.ParentFolder == null || arg.DocumentList == null ||
                arg.DocumentList.Count == 0) {
                Logging.Warn(className, "ThreadFunc", unchecked((ResultCode)DictationErrorCode.eCANT_PROCESS_NO_DATA).ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }

            Interlocked.Exchange(ref progresMax, arg.DocumentList.Count);

            // 結果通知を行うモジュールがどの種類か特定する
            var moduleType = FileOperation.Instance.Processor.MyModuleType;

            // The root lock is held across every document and the locked-file prompt, so other
            // code needing this lock waits for the whole batch.
            lock (FileOperation.Instance.Processor.PCFolderRootSync) {
                foreach (var document in arg.DocumentList) {
                    // Checked before each document; a break leaves the documents already deleted
                    // removed.
                    aborted = IsAborted();
                    canceled = IsCanceled();

                    if (aborted || canceled) {
                        break;
                    }

                    Folder folder = null;
                    Folder parent = null;

                    // 対象音声のフォルダを取得する
                    folder = FileOperation.Instance.Processor.GetFolderAutoJudge(arg.ParentFolder, document.FilePath);
                    // A document whose folder cannot be resolved is skipped without suspending the
                    // watch or advancing progress.
                    if (folder == null || folder.WorkItems == null) {
                        Logging.Error(className, "ThreadFunc",
                            "Get folder:" + Logging.Str(arg.ParentFolder.TargetPath));

                        continue;
                    }

                    // The progress display shows the locked document's name before the question.
                    // Answering No skips the document without touching the watch or the counter.
                    if (document.IsLocked) {
                        fileName = document.FileName;

                        UpdateProgressNotify();

                        var message = string.Format(Glossary.GetString(3049),
                            document.FileName);

                        if (DialogResult.No ==
                            this.showProgress.ShowMessageBox(message, Glossary.GetStringTrimAccesskey(1020),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question)) {
                            continue;
                        }
                    }

                    folder.SuspendWatch();

                    fileName = document.FileName;

                    UpdateProgressNotify();
                    lock (folder.workItemSync) {
                        // A document not found among the folder's work items is neither deleted
                        // nor recorded as an error, but it still counts toward progress.
                        if (folder.WorkItems.TryGetValue(document.GetHashKey(), out item)) {
                            ret = FileOperationUtilities.DeleteItemFileSet(item, true);
                            if (ret == ResultCode.SUCCESS) {
                                folder.DeleteItem(item, Folder.EventType.Innner);

                                // 関連機能 音声定型数追加送信
                                // 連携データのファイル名情報をクリア
                                var isSaveFile = false;
                                // After the item is removed, the linked item's target file name is
                                // cleared by passing an empty string.
                                FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(item, string.Empty, out isSaveFile);
                            }
                            else {
                                // The list is created on the first failure, so it stays null when
                                // every deletion succeeds.
                                if (errItems == null) {
                                    errItems = new List<ERROR_WORKITEM>();
                                }

                                ERROR_WORKITEM work;
                                work.code = ret;
                                work.item = item;
                                work.strFolderName = "";

                                errItems.Add(work);
                            }

                            Logging.FailedError(ret, className, "ThreadFunc", ret.ToString());
                        }
                    }

                    // Incremented for each document that reaches this point, whether its deletion
                    // succeeded or failed.
                    Interlocked.Increment(ref progresCurrent);

                    UpdateProgressNotify();

                    // The watch is resumed only after the item lock is released and progress is
                    // updated.
                    folder.ResumeWatch();
                    if (parent != null) {
                        parent.ResumeWatch();
                    }
                }
            }

            // 中止要求の確認
            aborted = IsAborted();

            // 中止されていないならキャンセルを確認
            if (!aborted)
                canceled = IsCanceled();

            // 中止されていないならここで終了
            if (!aborted) {
                // Aborted runs skip this block; cancelled runs still report the documents handled
                // before the cancel.
                FileOperation.Instance.Processor.NotifyAllWorkItems();
                EndProgress();
                if (errItems != null && 0 < errItems.Count
                ) {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(
                        AsyncCommand.DeleteDocument,
                        DictationErrorCode.eCANT_PROCESS_NO_DATA.FromOld(),
                        errItems);
                }
                else {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(AsyncCommand.DeleteDocument,
                        ResultCode.SUCCESS, errItems);
                }
            }

            // Runs on every exit path that reaches the end of the method, including after an
            // abort.
            AfterProcess(this);
        }
        #endregion
    }
}
