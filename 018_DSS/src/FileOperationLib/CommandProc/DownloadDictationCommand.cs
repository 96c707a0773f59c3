/*
 * Downloads dictation files from a connected device into PC folders on a worker thread, then
 * deletes or re-marks the device copies and reports the result. ThreadFunc runs fixed steps in
 * order: gather candidate items per source folder (GetDownloadDicataionItem, or SelectDictation
 * with an optional selection dialog for automatic download), filter them by header, and copy each
 * one through a temporary folder with optional encryption, conversion and backup. After the copies
 * it handles the originals, triggers auto-send, moves items by status and notifies listeners.
 * Per-run results are kept in the instance lists, which ThreadFunc clears at the start and the
 * helpers fill. Progress is shared with the UI through Interlocked counters that the copy
 * callbacks update and UpdateProgressNotify turns into a percentage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DeviceOperation;
using DSS.FileOperationLib.CommandParams;
using OptionManagement;
using DSS.CommonGUILib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.GUIResourceLib;
using DSS.WorkflowLib;
using DSS.PlayerLib;
using DSS.CFAWrapperLib;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// Command whose ThreadFunc runs on a worker thread. The lists below hold only the state of the
    /// current run, and the progress counters are written by that thread and read when progress is
    /// shown.
    /// </summary>
    internal sealed class DownloadDictationCommand : CommandBase
    {
        private const string className = nameof(DownloadDictationCommand);

        /// <summary>
        /// Progress numerator and denominator, read through Interlocked. While files are copied,
        /// the maximum is 100 and current is the percent of the current file. While originals are
        /// deleted, the maximum is the number of queued files and current counts the files handled.
        /// </summary>
        private long progresMax;
        private long progresCurrent;

        /// <summary>
        /// Values of the end flag built by GetEndFlg. ABORT_DONE is OR'ed in, but CANCEL_DONE
        /// replaces the whole value. A run that is both aborted and canceled therefore ends with 2,
        /// and ThreadFunc's final steps, which are skipped only when bit 1 is set, still run.
        /// </summary>
        private const uint NOTHING_DONE = 0;
        private const uint ABORT_DONE = 1;
        private const uint CANCEL_DONE = 2;

        /// <summary>
        /// Labels passed with every progress update: the destination folder name, the current file
        /// name, and the bytes still to copy, where -1 means no file. During deletion of originals
        /// toFolder holds the name of the file being deleted.
        /// </summary>
        string toFolder = string.Empty;
        string fileName = string.Empty;
        long remainSize = -1;

        /// <summary>
        /// Items that failed, sent with the completion notification. A non-empty list turns the
        /// final result into ResultCode.Failed.
        /// </summary>
        List<ERROR_WORKITEM> errorItems = new List<ERROR_WORKITEM>();
        /// <summary>
        /// Paths of successfully downloaded files, grouped by destination folder path with one
        /// AutoSendParam per folder. The groups are handed to FolderAutoSend after the copy phase.
        /// </summary>
        private List<AutoSendParam> _autoSendList = new List<AutoSendParam>();

        /// <summary>
        /// targetItemArray holds the new PC-side items from successful downloads. deleteItemList
        /// holds the device originals queued for deletion in STEP3. headerSetItemList holds the
        /// device originals whose header is rewritten to recording-interrupted instead of being
        /// deleted.
        /// </summary>
        private List<DictationLib.WorkItemProperties> targetItemArray = new List<DictationLib.WorkItemProperties>();
        private List<DictationLib.WorkItemProperties> deleteItemList = new List<DictationLib.WorkItemProperties>();
        private List<DictationLib.WorkItemProperties> headerSetItemList = new List<DictationLib.WorkItemProperties>();

        /// <summary>
        /// The first constructor always creates a DownloadFromDevice command. The second takes the
        /// command type, which GetDownloadDicataionItem compares with AutoDownloadFromDevice to
        /// choose automatic selection.
        /// </summary>
        internal DownloadDictationCommand(System.DateTime started)
            : base(AsyncCommand.DownloadFromDevice, started, new TimeSpan(0, 0, 0, 1, 0))
        {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }
        internal DownloadDictationCommand(System.DateTime started, AsyncCommand command)
            : base(command, started, new TimeSpan(0, 0, 0, 1, 0))
        {
            Logging.Debug(className, "Constructor", Logging.Args(started, command));
        }

        ///<summary>メインスレッドから約 100ms に一度呼び出されます。
        ///<para>処理の進捗を通知する処理をここで行います。</para></summary>
        public sealed override void UpdateProgressNotify()
        {
            // Turns the two shared counters into a whole percentage. During deletion, a maximum of
            // 4 with current 1 gives 1/4*100 = 25. A maximum of 0 or less leaves 0, so nothing is
            // divided by zero.
            long currentPos = 0;
            long maximumPos = Interlocked.Read(ref progresMax);
            long progressValue = Interlocked.Read(ref progresCurrent);

            if (0 < maximumPos)
                currentPos = (long)(((double)progressValue / (double)maximumPos) * 100);

            this.SetProgress((int)currentPos, toFolder, fileName, remainSize);
        }

        /// <summary>
        /// Stores the labels for a new file and resets the counter (the caller passes 0). It then
        /// pushes a progress update at once and pauses 50 ms before returning.
        /// </summary>
        private void ReUpdateProgressNotify(string _toFolder, string _fileName, long _remainSize, long _progresCurrent)
        {
            toFolder = _toFolder;
            fileName = _fileName;
            remainSize = _remainSize;
            this.progresCurrent = _progresCurrent;

            UpdateProgressNotify();
            Thread.Sleep(50);
        }

        /// <summary>
        /// Abort is checked before cancel, so cancel wins when both are set. The flag passed in is
        /// updated in place and also returned, so a loop can test it and keep the value in one
        /// call.
        /// </summary>
        uint GetEndFlg(ref uint endflg)
        {
            if (this.IsAborted())
                endflg |= ABORT_DONE;

            if (this.IsCanceled())
                endflg = CANCEL_DONE;

            return endflg;
        }

        ///<summary>serProgressメソッドから行われる進捗通知が終了した後に
        ///<para>呼び出される内容の記述を行います。</para></summary>
        ///<param name="param">処理に必要な情報(DownloadDictationParamを渡して下さい)</param>
        public sealed override void ThreadFunc(Object param)
        {
            // Names the worker thread for logging only when it has no name yet. An existing name
            // is kept.
            if (System.Threading.Thread.CurrentThread.Name == null)
            {
                System.Threading.Thread.CurrentThread.Name = className;
            }

            Logging.Info(className, nameof(ThreadFunc), Logging.Args(param));
            FileOperationTrashCleaner.CleanRecordedTrashFiles();

            DownloadDictationParam dlpara = param as DownloadDictationParam;
            // If the event is missing it is created signaled, and then it is reset. Anything
            // waiting on it blocks while this run is active, and each exit path below sets it
            // again.
            if (fileOperation.WaitTillDownloadFinishedMsg == null)
            {
                fileOperation.WaitTillDownloadFinishedMsg = new ManualResetEvent(true);
            }
            if (fileOperation.WaitTillDownloadFinishedMsg != null)
            {
                fileOperation.WaitTillDownloadFinishedMsg.Reset(); // Wait here until the download processing is finished.
            }

            uint endflg = NOTHING_DONE;
            // With no parameter or no folder lists, nothing is downloaded and no completion
            // notification is sent. Progress is ended, AfterProcess runs and the event is released
            // before returning.
            if ((dlpara == null) || (dlpara.SourceFolderList == null) || (dlpara.DestFolderList == null))
            {
                Logging.Warn(className, nameof(ThreadFunc), ResultCode.CommonPBadParam.ToString());
                this.EndProgress();
                this.AfterProcess(this);
                if (fileOperation.WaitTillDownloadFinishedMsg != null)
                {
                    fileOperation.WaitTillDownloadFinishedMsg.Set();
                }
                return;
            }

            // 通知情報のクリア
            errorItems.Clear();
            // Clears the per-run lists that the helpers fill, so results left by an earlier run on
            // this instance are not reported again.
            _autoSendList.Clear();
            targetItemArray.Clear();
            deleteItemList.Clear();
            headerSetItemList.Clear();

            // Makes sure EndProgress is called only once in the notification steps, whichever of
            // STEP5 or STEP6 reaches it first.
            bool finishedFlag = false;
            try
            {
                // The bar shows marquee activity while the candidates are gathered and the count
                // is not yet known. Once items exist it switches to blocks with a maximum of 100
                // for per-file percentages.
                SetProgress(0, string.Empty, string.Empty, -1);
                if (this.showProgress != null)
                {
                    this.showProgress.Style = ProgressBarStyle.Marquee;
                }

                // STEP1 ダウンロード対象のアイテムを取得
                Logging.Debug(className, nameof(ThreadFunc), "----- STEP1 ----- (ダウンロード対象を取得)");
                ArrayList dictationInFolderList = new ArrayList();
                // dictationInFolderList receives one List<DictationReference> per entry, read by
                // folderIndex in step with SourceFolderList. A return of 0 (nothing found, or
                // preparation canceled) skips copying, deletion and header updates, but not the
                // notification steps after the try.
                if (GetDownloadDicataionItem(dlpara, ref dictationInFolderList) == 0)
                {
                    Logging.Debug(className, nameof(ThreadFunc), "ダウンロードするアイテムがありません");
                }
                else
                {
                    if (this.showProgress != null)
                    {
                        this.showProgress.Style = ProgressBarStyle.Blocks;
                    }
                    Interlocked.Exchange(ref progresMax, 100);

                    // STEP2 ダウンロード処理
                    Logging.Debug(className, nameof(ThreadFunc), "----- STEP2 ----- (フォルダごとにファイルをダウンロード)");
                    for (int folderIndex = 0; folderIndex < dlpara.SourceFolderList.Count; folderIndex++)
                    {
                        // Abort or cancel is checked before each folder. A non-zero flag stops the
                        // loop, and because STEP3 requires NOTHING_DONE, the originals are then
                        // left alone.
                        if (GetEndFlg(ref endflg) != NOTHING_DONE)
                        {
                            Logging.Warn(className, nameof(ThreadFunc), string.Format("ダウンロードを中止します(A) : {0}", endflg));
                            break;
                        }

                        // Before copying, each folder's items are filtered by header. Entries
                        // without a readable header are dropped. When the device's download
                        // setting is On, entries whose header is not a plain existing file are
                        // also dropped.
                        List<DictationLib.DictationReference> dictationList = (List<DictationReference>)dictationInFolderList[folderIndex];

                        // STEP2(4) ダウンロード前に不要なファイルリストを除去
                        RemoveNoNeedFileFromList(ref dictationList);
                        if (dictationList == null)
                        {
                            Logging.Debug(className, nameof(ThreadFunc), string.Format("{0} 対象外のファイルを除いた結果、 ダウンロードアイテムは 0件(null) になりました", dlpara.SourceFolderList[folderIndex].FolderType));
                        }
                        else
                        {
                            Logging.Debug(className, nameof(ThreadFunc), string.Format("{0} 対象外のファイルを除いた結果、 ダウンロードアイテムは {1}件 になりました", dlpara.SourceFolderList[folderIndex].FolderType, dictationList.Count));
                        }

                        if (dictationList.Count != 0)
                        {
                            // The per-folder copy returns only the abort or cancel flag. Failures
                            // of single items go to errorItems and do not stop the loop.
                            endflg = DownloadDictationItemArray(dlpara, folderIndex, dictationList);
                            if (endflg != NOTHING_DONE)
                            {
                                Logging.Warn(className, nameof(ThreadFunc), string.Format("ダウンロードを中止します(B) : {0}", endflg));
                                break;
                            }
                        }
                    }

                    // Originals are handled only when no folder was stopped by abort or cancel.
                    if (endflg == NOTHING_DONE)
                    {
                        // STEP3 ダウンロード後にオリジナルのファイルを削除
                        Logging.Debug(className, nameof(ThreadFunc), "----- STEP3 ----- (オリジナルファイルを削除)");

                        DeviceOperation.Device device = null;
                        bool readOnlyAttrAccess = false;
                        bool readOnlyAttrAccess_OldValue = false;
                        // Reading the device's read-only attribute decides two things. It decides
                        // whether the attribute may be toggled for deletion below. With
                        // DataLossPrevention on, it also decides whether deletion happens at all,
                        // because an unreadable attribute turns OriginalDelete off for this run.
                        if (dlpara.OriginalDelete && (deleteItemList.Count > 0))
                        {
                            device = this.GetDeviceByFolderPath(deleteItemList[0].FolderPath); // 同じデバイスから出力されたアイテム同士を取り扱うことが保証される
                            if (device != null)
                            {
                                readOnlyAttrAccess = this.GetReadOnlyAttrAccess(device, out readOnlyAttrAccess_OldValue);
                                if (dlpara.DataLossPrevention && !readOnlyAttrAccess)
                                    dlpara.OriginalDelete = false;
                            }
                        }
                        if (dlpara.OriginalDelete && (deleteItemList.Count > 0))
                        {
                            Logging.Debug(className, nameof(ThreadFunc), "オリジナルファイルを削除する必要があります");

                            // 実行対象ファイル存在チェック
                            bool path_exists = false;
                            // The folder of the first queued original must still be reachable:
                            // through the client device API in VPN mode, or the local file system
                            // otherwise. If it is not, deletion is skipped and only a log entry is
                            // written.
                            if (RemoteSession.IsVpnMode)
                            {
                                path_exists = ClientDeviceDirectory.Exists(deleteItemList[0].FolderPath);
                            }
                            else
                            {
                                path_exists = Directory.Exists(deleteItemList[0].FolderPath);
                            }

                            if (path_exists)
                            {
                                DialogResult result = DialogResult.Yes;
                                // When confirmation is required, the progress window is closed for
                                // the message box and reopened afterwards. Without confirmation
                                // the answer defaults to Yes.
                                if (dlpara.OriginalDeleteConfirm)
                                {
                                    this.EndProgress();
                                    result = MessageBoxOfTopMost.ShowMessageBox(Glossary.GetString(1422),
                                        Glossary.GetString(1298), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    this.RestartProgress();
                                }
                                if (result == DialogResult.Yes)
                                {
                                    Logging.Debug(className, nameof(ThreadFunc), "オリジナルファイルを削除します");

                                    // A separate deletion progress window replaces the download
                                    // window. Its maximum is the number of queued originals, so
                                    // each deleted file adds one step. The old window is restored
                                    // after the loop, with its To label set to toFolder.
                                    this.EndProgress();
                                    ShowProgress backupProgress = this.showProgress;
                                    this.showProgress = new ShowProgress(AsyncCommand.DeleteDictation);
                                    Interlocked.Exchange(ref progresCurrent, 0);
                                    Interlocked.Exchange(ref progresMax, deleteItemList.Count);
                                    SetProgress(0, string.Empty, string.Empty, -1);
                                    this.RestartProgress();

                                    // The device attribute is switched to writable only if it
                                    // could be read and was set, and it is set back after the
                                    // loop. An unreadable attribute leaves the device unchanged.
                                    if (readOnlyAttrAccess && readOnlyAttrAccess_OldValue)
                                        SetReadOnlyAttrAccess(device, false); // change to writeable
                                    foreach (DictationLib.WorkItemProperties property in deleteItemList)
                                    {
                                        // Abort or cancel stops deletion before the next file.
                                        // Files already deleted stay deleted, and the device
                                        // attribute is still restored below.
                                        if (this.IsAborted() || this.IsCanceled())
                                        {
                                            Logging.Warn(className, nameof(ThreadFunc), "削除処理を中止します");
                                            break;
                                        }
                                        toFolder = property.FileName;
                                        this.UpdateProgressNotify();
                                        try
                                        {
                                            // Each original is first closed in every player. Its
                                            // read-only file attribute is cleared and the file is
                                            // deleted through the API that matches the VPN mode.
                                            // An exception for one file is logged and the loop
                                            // moves on to the next file.
                                            Player.CloseDictationWithAllPlayer(property.FilePath);
                                            if (RemoteSession.IsVpnMode)
                                            {
                                                if ((ClientDeviceFile.GetAttributes(property.FilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                                {
                                                    ClientDeviceFile.SetAttributes(property.FilePath, FileAttributes.Normal);
                                                }
                                                ClientDeviceFile.Delete(property.FilePath);
                                            }
                                            else
                                            {
                                                if ((File.GetAttributes(property.FilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                                {
                                                    File.SetAttributes(property.FilePath, FileAttributes.Normal);
                                                }
                                                File.Delete(property.FilePath);
                                            }

                                            Folder folder = FileOperation.Instance.Processor.GetFolder(property.FolderPath);
                                            // A missing folder or items table skips both removing
                                            // the work item and incrementing the counter below.
                                            // Otherwise the item is removed under the folder's
                                            // workItemSync lock, but only if the folder still
                                            // lists that path.
                                            if ((folder == null) || (folder.WorkItems == null))
                                            {
                                                continue;
                                            }
                                            lock (folder.workItemSync)
                                            {
                                                if (folder.WorkItems.ContainsKey(property.FilePath))
                                                {
                                                    folder.DeleteItem(property, Folder.EventType.Innner);
                                                }
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            Logging.Error(className, nameof(ThreadFunc), "削除処理中に失敗", exc);
                                        }
                                        Interlocked.Increment(ref progresCurrent);
                                    }
                                    if (readOnlyAttrAccess && readOnlyAttrAccess_OldValue)
                                        SetReadOnlyAttrAccess(device, true); // recover old value

                                    this.EndProgress();
                                    this.showProgress = backupProgress;
                                    this.showProgress.To = toFolder;
                                    this.RestartProgress();
                                }
                                else if (IsDS9500(deleteItemList[0].FolderPath))
                                {
                                    // Update the downloaded original files when the device is DS-9500
                                    foreach (DictationLib.WorkItemProperties property in deleteItemList)
                                    {
                                        headerSetItemList.Add(property);
                                    }
                                }
                            }
                            else
                            {
                                Logging.Debug(className, nameof(ThreadFunc), "オリジナルファイルを削除する必要がありましたが、フォルダにアクセスできません。");
                            }
                        }
                        else
                        {
                            Logging.Debug(className, nameof(ThreadFunc), "オリジナルファイルを削除する必要はありません");
                        }
                        // Originals in headerSetItemList, which were downloaded but not deleted on
                        // that model, get their header status rewritten. The device is made
                        // writable when its attribute was set. Each file's own read-only attribute
                        // is cleared for the write and put back afterwards, in both VPN and local
                        // mode.
                        if (headerSetItemList.Count > 0)
                        {
                            Logging.Debug(className, nameof(ThreadFunc), "Change header status of downloaded original files to Recording.Interrupted in case of DS-9500.");

                            device = this.GetDeviceByFolderPath(headerSetItemList[0].FolderPath); // 同じデバイスから出力されたアイテム同士を取り扱うことが保証される
                            if (device != null)
                            {
                                readOnlyAttrAccess = this.GetReadOnlyAttrAccess(device, out readOnlyAttrAccess_OldValue);

                                if (readOnlyAttrAccess && readOnlyAttrAccess_OldValue)
                                    SetReadOnlyAttrAccess(device, false); // change to writeable
                                foreach (DictationLib.WorkItemProperties property in headerSetItemList)
                                {
                                    if (RemoteSession.IsVpnMode)
                                    {
                                        FileAttributes backupAttr_Vpn = ClientDeviceFile.GetAttributes(property.FilePath);
                                        if ((backupAttr_Vpn & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                        {
                                            ClientDeviceFile.SetAttributes(property.FilePath, FileAttributes.Normal);
                                        }
                                        SetHeaderStatus(property, RemoteSession.IsVpnMode);
                                        if ((backupAttr_Vpn & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                        {
                                            ClientDeviceFile.SetAttributes(property.FilePath, FileAttributes.ReadOnly);
                                        }
                                    }
                                    else
                                    {
                                        FileAttributes backupAttr = File.GetAttributes(property.FilePath);
                                        if ((backupAttr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                        {
                                            File.SetAttributes(property.FilePath, FileAttributes.Normal);
                                        }

                                        SetHeaderStatus(property, RemoteSession.IsVpnMode);

                                        if ((backupAttr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                        {
                                            File.SetAttributes(property.FilePath, FileAttributes.ReadOnly);
                                        }
                                    }
                                }
                                if (readOnlyAttrAccess && readOnlyAttrAccess_OldValue)
                                    SetReadOnlyAttrAccess(device, true); // recover old value
                            }
                        }
                    }

                    Logging.Debug(className, nameof(ThreadFunc), "----- DL処理終了 -----");

                    // A second check catches an abort or cancel raised during STEP3. Here it only
                    // logs, but the flag decides below whether the notification steps run.
                    if (GetEndFlg(ref endflg) != NOTHING_DONE)
                    {
                        Logging.Warn(className, nameof(ThreadFunc), string.Format("処理を中止します : {0}", endflg));
                    }
                }
            }
            catch (Exception excp)
            {
                Logging.Error(className, nameof(ThreadFunc), string.Empty, excp);
            }

            // 処理結果を通知
            if ((endflg & ABORT_DONE) == 0)
            {
                // STEP4 自動送信
                Logging.Debug(className, nameof(ThreadFunc), "----- STEP4 ----- (自動送信)");
                // Auto-send is called with the collected folder groups, which may be empty when
                // nothing was copied or the run was canceled before any item finished.
                FileOperation.Instance.Processor.FolderAutoSend(this._autoSendList);

                // STEP5 ダウンロード終了通知
                Logging.Debug(className, nameof(ThreadFunc), "----- STEP5 ----- (ダウンロード終了通知)");
                // RemoveInvalidItem may drop entries from targetItemArray, so the count is checked
                // again before the completion notification.
                if (targetItemArray.Count > 0)
                {
                    FileOperationUtilities.RemoveInvalidItem(ref targetItemArray);
                }

                if (targetItemArray.Count > 0)
                {
                    FileOperation.Instance.Processor.NotifyDownloadCommandCompleted(targetItemArray, DownloadCommandCompleteEventArgs.CommandType.Download,
                        DownloadCommandCompleteEventArgs.AutoSendType.AccordingOptionSetting);

                    if (!finishedFlag)
                    {
                        this.EndProgress();
                        finishedFlag = true;
                    }

                    // The device is told the download reached 100 percent. In VPN mode the full
                    // source path is passed and matched by substring against the volume names.
                    // Otherwise its first two characters, such as E: from E:\Folder, must match a
                    // volume name exactly. UpdateDisplay runs only when a device matched.
                    bool endToDevice;
                    if (RemoteSession.IsVpnMode)
                    {
                        endToDevice = DownloadEndToDevice(dlpara.SourceFolderList[0].TargetPath.PathIs);
                    }
                    else
                    {
                        endToDevice = DownloadEndToDevice(dlpara.SourceFolderList[0].TargetPath.PathIs.Substring(0, 2));
                    }
                    if (endToDevice)
                    {
                        UpdateDisplay(dlpara);
                    }
                    // The completion window is given the drive of the first source folder.
                    if (dlpara.ShowComplete)
                    {
                        ShowDownloadFinished dFinished = new ShowDownloadFinished();
                        dFinished.DeviceDrive = Path2.GetDrivePath(dlpara.SourceFolderList[0].TargetPath.PathIs);
                        dFinished.Show();
                    }
                }
                // The event is released here, before the move to the finished folder, so waiters
                // may resume while STEP6 to STEP8 still run. It is set again at the end on the
                // success path.
                if (fileOperation.WaitTillDownloadFinishedMsg != null)
                {
                    fileOperation.WaitTillDownloadFinishedMsg.Set(); // Complete the downlaod processing.

                }

                // STEP6 ダウンロード終了後はFinishedフォルダへ移動
                Logging.Debug(className, nameof(ThreadFunc), "----- STEP6 ----- (Finishedフォルダへ移動)");
                // The list is filtered again, and the downloaded items are moved according to
                // their status, but only when some remain.
                FileOperationUtilities.RemoveInvalidItem(ref targetItemArray);

                if (!finishedFlag)
                {
                    this.EndProgress();
                    finishedFlag = true;
                }
                if (targetItemArray.Count != 0)
                {
                    FileOperation.Instance.Processor.MoveDictationArrayOnStatusChanged2(targetItemArray, true);
                }

                // STEP7 通知
                Logging.Debug(className, nameof(ThreadFunc), "----- STEP7 ----- (変更通知)");
                FileOperation.Instance.Processor.NotifyAllWorkItems();

                // STEP8 エラー通知
                if (errorItems != null)
                {
                    if (0 < errorItems.Count)
                    {
                        Logging.Debug(className, nameof(ThreadFunc), "----- AfterProcess(A) -----");
                        this.AfterProcess(this);
                        FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, ResultCode.Failed, errorItems);
                        return;
                    }
                }
                FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, ResultCode.Success, errorItems);
            }

            // Reached on success and after an abort. After an abort this is the only place the
            // event is set.
            if (fileOperation.WaitTillDownloadFinishedMsg != null)
            {
                fileOperation.WaitTillDownloadFinishedMsg.Set();
            }
            Logging.Debug(className, nameof(ThreadFunc), "----- AfterProcess(B) -----");
            this.AfterProcess(this);
            Logging.Debug(className, nameof(ThreadFunc), "----- 終了 -----");
        }

        /// <summary>
        /// Opens the first file found in the first source folder that lists any files, reads its
        /// first four bytes into a 24-byte buffer, closes it and returns. In VPN mode a file that
        /// fails to open is skipped and the next one is tried. Locally, a failure to open throws
        /// and ends the method. Every exception is swallowed.
        /// </summary>
        private void UpdateDisplay(DownloadDictationParam downloadParam)
        {
            try
            {
                foreach (FolderReference targetFolder in downloadParam.SourceFolderList)
                {
                    if (RemoteSession.IsVpnMode)
                    {
                        foreach (string filename in ClientDeviceDirectory.GetFiles(targetFolder.TargetPath.PathIs))
                        {
                            IntPtr handle;
                            //OpenFile
                            if (ClientDeviceFile.OpenFile(filename, out handle, FileAcess_VPN.Read))
                            {
                                byte[] headerBuffer = new byte[24];
                                uint size;
                                ClientDeviceFile.ReadFile(handle, ref headerBuffer, 4, out size);
                                ClientDeviceFile.CloseFile(handle);
                                return;
                            }
                        }
                    }
                    else
                    {
                        foreach (string filename in Directory.EnumerateFiles(targetFolder.TargetPath.PathIs))
                        {
                            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            if (stream != null)
                            {
                                byte[] headerBuffer = new byte[24];
                                stream.Read(headerBuffer, 0, 4);
                                stream.Close();
                                stream.Dispose();
                                return;
                            }
                        }
                    }
                }

            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// ダウンロード処理の前段階として、ダウンロード対象となるファイルリストを取得します。
        /// "Logging.Debug"レベルでログを出力します。
        /// </summary>
        /// <param name="downloadParam"></param>
        /// <param name="dictationInFolderList">ArrayList</param>
        /// <returns>対象アイテム数</returns>
        private int GetDownloadDicataionItem(DownloadDictationParam downloadParam, ref ArrayList dictationInFolderList)
        {
            // Fills dictationInFolderList and returns the total item count, using one of three
            // sources. An explicit DictationList becomes a single entry. Automatic download
            // delegates to SelectDictation. A normal download reads each source folder whose
            // destination, or the specific folder, is enabled.
            int itemCount = 0;

            if (downloadParam.DictationList == null)
            {
                if (CommandType == AsyncCommand.AutoDownloadFromDevice)
                {
                    Logging.Debug(className, nameof(GetDownloadDicataionItem), "----- 自動ダウンロードの対象アイテムを取得します -----");
                    itemCount = SelectDictation(downloadParam, out dictationInFolderList);
                    Logging.Debug(className, nameof(GetDownloadDicataionItem), string.Format("自動ダウンロードの対象アイテムを取得しました({0}件)。", itemCount));

                }
                else
                {
                    Logging.Debug(className, nameof(GetDownloadDicataionItem), "----- 通常ダウンロードの対象アイテムを取得します -----");
                    for (int folderIndex = 0; folderIndex < downloadParam.SourceFolderList.Count; folderIndex++)
                    {
                        // STEP1(1)準備 出力先フォルダの判定⇒　ダウンロード対象フォルダの判定へ移行
                        //<Enable flag check with destination folder and advanced configuration>
                        //Download                 Normal/Advanced Download                   Enable download

                        //Y                        Normal                                     Y
                        //Y                        Advanced->unchecked                        Y
                        //Y                        Advanced->checked,unspecified              Y
                        //Y                        Advanced->checked,specified                N

                        //N                        Normal                                     N
                        //N                        Advanced->unchecked                        N
                        //N                        Advanced->checked,unspecified              N
                        //N                        Advanced->checked,specified                Y
                        Logging.Debug(className, nameof(GetDownloadDicataionItem), "----- 出力先フォルダのEnabledを確認 -----");
                        // useStordingPath follows the enabled flag of the destination at the same
                        // index. With a SpecificFolder, that one folder's flag is used for every
                        // source folder.
                        bool useStordingPath = false;
                        bool useAdvancedPath = false;
                        if (downloadParam.SpecificFolder == null)
                        {
                            // 通常のダウンロード先を使用するフラグをたてる
                            Logging.Debug(className, nameof(GetDownloadDicataionItem), "通常の出力先が有効か判定します");
                            // When there are fewer destination folders than source folders,
                            // useStordingPath stays false.
                            if (folderIndex < downloadParam.DestFolderList.Count)
                            {
                                if (downloadParam.DestFolderList[folderIndex].Enabled != null
                                    && downloadParam.DestFolderList[folderIndex].Enabled.Enabled)
                                {
                                    useStordingPath = true;
                                }
                                Logging.Debug(className, nameof(GetDownloadDicataionItem), string.Format("通常のDL先( {0} ) は {1}", downloadParam.DestFolderList[folderIndex].FolderType, useStordingPath));
                            }

                        }
                        else //指定先ダウンロードの場合は、Enable属性を調べるのみとする
                        {
                            Logging.Debug(className, nameof(GetDownloadDicataionItem), "AdvancedDownloadの指定先が有効か判定します");
                            if (downloadParam.SpecificFolder.Enabled != null
                                && downloadParam.SpecificFolder.Enabled.Enabled)
                            {
                                useAdvancedPath = true;
                            }
                            Logging.Debug(className, nameof(GetDownloadDicataionItem), string.Format("AdvancedDownloadの指定先( {0} ) は {1} です", downloadParam.SpecificFolder.FolderType, useAdvancedPath));
                        }

                        //<Download target dictation with destination folder and advanced configuration>
                        //Download                 Normal/Advanced Download          Output folder                          Dictation source
                        //Y                        Normal                            all                                    Y
                        //Y                        Advanced, unchecked               all                                    Y
                        //Y                        Advanced, checked                 Unspecified                            N
                        //Y                        Advanced, checked                 Specified                              N
                        //N                        Normal                            all                                    N
                        //N                        Advanced, unchecked               all                                    N
                        //N                        Advanced, checked                 Unspecified                            N
                        //N                        Advanced, checked                 Spcified                               Y
                        Logging.Debug(className, nameof(GetDownloadDicataionItem), "----- ダウンロード対象のアイテムを取得します -----");
                        List<DictationReference> dictationList = null;
                        // Enabled folders add their device items, or an empty list when the read
                        // gives null. Disabled folders add an empty list, so entry i always
                        // belongs to SourceFolderList[i] for the folders visited.
                        if (useAdvancedPath || useStordingPath) //出力先で定義されたアイテムを取得する
                        {
                            FileOperationProcessor.GetDeviceFolderItemsList(downloadParam.SourceFolderList[folderIndex], out dictationList, false);
                            if (dictationList == null)
                            {
                                dictationList = new List<DictationReference>();
                            }
                            dictationInFolderList.Add(dictationList);
                            itemCount += dictationList.Count;
                            Logging.Debug(className, nameof(GetDownloadDicataionItem), string.Format("デバイスフォルダ( {0} ) から {1}件 のDictationを取得しました", downloadParam.SourceFolderList[folderIndex].FolderType, dictationList.Count));
                        }
                        else
                        {
                            dictationInFolderList.Add(new List<DictationReference>());
                            Logging.Debug(className, nameof(GetDownloadDicataionItem), string.Format("デバイスフォルダ( {0} ) からは ダウンロードアイテムを取得しません", downloadParam.SourceFolderList[folderIndex].FolderType));
                        }

                        // A cancel stops the scan early and leaves fewer entries than source
                        // folders. The check at the end then forces the count to 0, so ThreadFunc
                        // never uses the partial list.
                        if (IsPrepareCancel())
                        {
                            Logging.Warn(className, nameof(GetDownloadDicataionItem), "ダウンロード準備処理がキャンセルされました。");
                            break;
                        }
                    }
                }
            }
            else
            {
                // An explicit DictationList is stored as entry 0 only. ThreadFunc therefore
                // processes it with folderIndex 0 and the destination at that index.
                dictationInFolderList.Add(downloadParam.DictationList);
                itemCount = downloadParam.DictationList.Count;
                Logging.Debug(className, nameof(GetDownloadDicataionItem), string.Format("downloadParam.DictationList({0}件)をダウンロードアイテムとします。", itemCount));
            }

            // IsPrepareCancel also resets the progress display to 0 each time it is called.
            if (IsPrepareCancel())
            {
                itemCount = 0;
                Logging.Debug(className, nameof(GetDownloadDicataionItem), "ダウンロード準備処理がキャンセルされました。ダウンロードアイテムを0件とします。");
            }
            return itemCount;
        }
        
        /// <summary>
        /// Copies one source folder's items. For each item it picks a destination through
        /// GetDestFolder, suspends watching of the destination and backup folders while the file is
        /// written, and hands the work to DownloadDictationItemArrayHelper. Per-item failures go to
        /// errorItems; the return value reports only abort or cancel.
        /// </summary>
        uint DownloadDictationItemArray(DownloadDictationParam downloadParam, int folderIndex, List<DictationReference> dictationList)
        {
            FolderReference destFolderRef = null;
            Folder destFolder = null;

            FolderReference backupFolderRef = null;
            Folder backupFolder = null;

            uint endflg = NOTHING_DONE;

            // ダウンロードファイル用一時保存フォルダ取得
            string tempPath = Path2.Combine(Path.GetTempPath(), @"Minoza\Download");
            try
            {
                // Creates the temporary download folder. A failure is only logged, and the loop
                // still runs.
                Directory.CreateDirectory(tempPath);
            }
            catch (Exception exc)
            {
                Logging.Error(className, nameof(DownloadDictationItemArray), string.Empty, exc);
            }
            // The backup folder reference. Backups happen only when this reference exists and the
            // destination has AutoBackup enabled.
            FileOperation.Instance.GetFolder(out backupFolderRef, FolderType.Backup);

            // Holds the result of the previous item. After a FailedNotFound, each later item first
            // checks that its source folder still exists. If it does not, the item is recorded as
            // an error under the removable-disk display name and skipped without trying a copy.
            ResultCode resultOfGetDestFolder = ResultCode.Success;
            foreach (DictationReference dictation in dictationList)
            {
                if (GetEndFlg(ref endflg) != NOTHING_DONE)
                {
                    break;
                }

                // Make a copyped temporary dictation for the DL'ed file.
                DictationReference workItem = new DictationReference((DictationLib.WorkItemProperties)dictation);

                if (downloadParam.JobDataEdit)
                {
                    DictationLib.WorkItemProperties property = workItem;
                    this.JobDataEdit(property, EditJobDataCommonDialog.StyleType.Download, Path2.GetDrivePath(property.FilePath), "", false);
                }

                // All per-item work runs under PCFolderRootSync, which GetDestFolder also takes.
                // C# lock is re-entrant on the same thread, so this nesting is allowed, and other
                // threads doing PC folder lookups wait until the item is done.
                lock (FileOperation.Instance.Processor.PCFolderRootSync)
                {
                    // ダウンロード先ファイルとダウンロード対象ファイル存在チェック
                    if (resultOfGetDestFolder == ResultCode.FailedNotFound)
                    {
                        bool exists = false;
                        if (RemoteSession.IsVpnMode)
                        {
                            exists = ClientDeviceDirectory.Exists(dictation.FolderPath);
                        }
                        else
                        {
                            exists = Directory.Exists(dictation.FolderPath);
                        }
                        if (!exists)
                        {
                            //ダウンロード元ファイルの存在チェック時はアイテムが存在しないフォルダ（リムーバブルディスク）と表示する
                            if (errorItems == null)
                            {
                                errorItems = new List<ERROR_WORKITEM>();
                            }
                            ERROR_WORKITEM tmpItem;
                            tmpItem.code = resultOfGetDestFolder;
                            tmpItem.item = workItem;
                            tmpItem.strFolderName = Glossary.GetString(2394); //デバイスフォルダ[リムーバルディスク]のベースネームを設定します。
                            errorItems.Add(tmpItem);

                            continue;
                        }

                    }

                    Folder newDestFolder = null;
                    // The result code is not checked. When no folder is found, destFolder keeps
                    // the previous item's folder, while GetDestFolder sets destFolderRef to null.
                    // When a new folder is found, the previously suspended folders are resumed and
                    // the new destination (and the backup, if enabled) are suspended.
                    GetDestFolder(downloadParam, folderIndex, workItem.AuthorID, workItem.WorkTypeID, out newDestFolder, out destFolderRef);
                    if (newDestFolder != null)
                    {
                        if (destFolder != null)
                        {
                            destFolder.ResumeWatch();
                        }
                        if (backupFolder != null)
                        {
                            backupFolder.ResumeWatch();
                        }
                        destFolder = newDestFolder;
                        destFolder.SuspendWatch();
                        backupFolder = null;
                        if ((backupFolderRef != null) && (destFolderRef.AutoBackup != null) && (destFolderRef.AutoBackup.Enabled))
                        {
                            backupFolder = FileOperation.Instance.Processor.GetFolderFromPath(backupFolderRef.IDString);
                            backupFolder.SuspendWatch();
                        }
                    }

                    // On this error and the access error below, watching is resumed before
                    // continue skips the rest of the loop.
                    if ((destFolder == null) || (destFolder.WorkItems == null))
                    {
                        Logging.Error(className, nameof(ThreadFunc), "Get dest folder:");
                        if (errorItems == null)
                        {
                            errorItems = new List<ERROR_WORKITEM>();
                        }
                        ERROR_WORKITEM tmpItem;
                        tmpItem.code = ResultCode.FailedUnableOption;
                        tmpItem.item = workItem;
                        tmpItem.strFolderName = destFolderRef != null ? destFolderRef.TargetName.NameIs : "";
                        errorItems.Add(tmpItem);
                        if (destFolder != null)
                        {
                            destFolder.ResumeWatch();
                        }
                        if (backupFolder != null)
                        {
                            backupFolder.ResumeWatch();
                        }
                        continue;
                    }

                    if (!CheckFolderAccess(destFolder.TargetPath))
                    {
                        Logging.Error(className, nameof(ThreadFunc), "Get dest folder:");
                        if (errorItems == null)
                        {
                            errorItems = new List<ERROR_WORKITEM>();
                        }

                        ERROR_WORKITEM tmpItem;
                        tmpItem.code = ResultCode.FailedUnableOption;
                        tmpItem.item = workItem;
                        tmpItem.strFolderName = destFolderRef != null ? destFolderRef.TargetName.NameIs : "";
                        errorItems.Add(tmpItem);
                        destFolder.ResumeWatch();
                        if (backupFolder != null)
                        {
                            backupFolder.ResumeWatch();
                        }
                        continue;
                    }

                    // resultOfGetDestFolder is updated only here, so the check at the top of the
                    // loop reflects the last item that reached the helper.
                    if (dictation != null)
                    {
                        resultOfGetDestFolder = DownloadDictationItemArrayHelper(destFolderRef, destFolder, backupFolderRef, backupFolder, downloadParam, workItem);
                    }
                    if (destFolder != null)
                    {
                        destFolder.ResumeWatch();
                    }
                    if (backupFolder != null)
                    {
                        backupFolder.ResumeWatch();
                    }
                }
            }
            return endflg;
        }

        /// <summary>
        /// Decides whether the helper copies the item. For the same file, it sets sameFile and
        /// returns IsSameFile's needToDelete, so a same file flagged for deletion is still copied.
        /// Otherwise it runs the password check and refreshes destPath. An existing destination
        /// then leads to auto rename or a rename/overwrite prompt; any other prompt answer returns
        /// false and skips the item.
        /// </summary>
        private bool IsProcess(ref string destPath, out bool sameFile, DictationLib.WorkItemProperties workItem, DownloadDictationParam downloadParam, FileCopyAutoConvert autoCopy)
        {
            // ダウンロード対象がダウンロード先と同一であればasyncCommandCompleteには通知せず、製品通知にファイル名だけ追加します(DSS Pro ライトとしている処理と同じ)
            sameFile = false;
            bool needToDelete = false;
            if (this.IsSameFile(workItem, destPath, out needToDelete))
            {
                sameFile = true;
                return needToDelete;
            }

            autoCopy.CheckEncryptPassword(); // Encryption
            destPath = autoCopy.OutputPath; // Again because of rename

            // 既に存在するのかをチェック
            if (!File.Exists(destPath))
            {
                return true;
            }

            // ファイルが既にダウンロード先に存在している
            if (downloadParam.AutoRename)
            {
                autoCopy.AutoRename = true;
            }
            else
            {
                // Windowでファイル名重複の場合の確認処理
                PromptFileRenameOverwite promptFileRenameOverwite = new PromptFileRenameOverwite(Path.GetFileName(destPath));
                ProgressWindow.ShowForm(promptFileRenameOverwite);
                if (promptFileRenameOverwite.SelectedAction == PromptFileRenameOverwite.SelectAction.RENAME)
                {
                    autoCopy.AutoRename = true;
                }
                else if (promptFileRenameOverwite.SelectedAction == PromptFileRenameOverwite.SelectAction.OVERWRITE)
                {
                    autoCopy.AutoRename = false;
                    autoCopy.IsOverwriteSelected = true;
                }
                else
                {
                    return false;
                }
            }
            destPath = autoCopy.OutputPath; // Again because of rename
            return true;
        }

        /// <summary>
        /// Downloads one item and records the outcome in the instance lists. It resets the progress
        /// for the file, sets DownloadDate, prepares a FileCopyAutoConvert with the rename format,
        /// and lets IsProcess decide whether to copy. Without a password or conversion format, the
        /// plain copy path is used; otherwise the encrypting and converting path runs. On success
        /// the new item joins targetItemArray and auto-send, and the original is queued for
        /// deletion or a header update.
        /// </summary>
        ResultCode DownloadDictationItemArrayHelper(FolderReference destFolderRef, Folder destFolder, FolderReference backupFolderRef, Folder backupFolder, DownloadDictationParam downloadParam, DictationLib.DictationReference dictation)
        {
            DictationLib.WorkItemProperties workItem = dictation as DictationLib.WorkItemProperties;

            this.ReUpdateProgressNotify(destFolderRef.TargetName.NameIs, workItem.FileName, workItem.FileSize, 0);

            // ダウンロード日時を更新する 
            workItem.DownloadDate = DateTime.Now;

            FileCopyAutoConvert autoCopy = new FileCopyAutoConvert(destFolderRef, workItem);
            autoCopy.displayEncryptDialog += new FileCopyAutoConvert.DisplayEnprypDialogEventHandler(FileCopyAutoConvert_DisplayEncryptDialog);
            autoCopy.RenameFormat = downloadParam.RenameFormat;
            autoCopy.RenameFormatSeparator = downloadParam.RenameFormatSeparator;
            autoCopy.AutoRename = false;

            // ダウンロード対象がダウンロード先にすでに存在する場合はダウンロードしない。
            string destPath = autoCopy.OutputPath;

            ResultCode returnCode = ResultCode.Success;
            DictationLib.WorkItemProperties newItem = null;

            bool sameFile;
            if (IsProcess(ref destPath, out sameFile, workItem, downloadParam, autoCopy))
            {
                string savepw = autoCopy.EncryptPassword; // 暗号化が正常終了した時にコピーを作成するのでパスワード文を取っておく
                DictationLib.WorkItemProperties newDestFolderItem = null; // 同名のアイテムが存在した場合は上書きする
                // Both conditions are read from autoCopy after IsProcess has run its password
                // check, so they reflect the state after that check.
                if ((autoCopy.EncryptPassword == null) && (autoCopy.ConvertFormat == AudioFormat.None))
                {
                    returnCode = this.DownloadDictationItemWithoutConvert_viaTemporary(destFolderRef, destFolder, destPath, backupFolderRef, backupFolder, autoCopy, workItem, ref newDestFolderItem, out newItem, downloadParam);
                }
                else
                {
                    returnCode = this.DownloadDictationItemWithConvert_viaTemporary(downloadParam, destFolderRef, destFolder, destPath, backupFolderRef, backupFolder, autoCopy, workItem, ref newDestFolderItem, out newItem, savepw);
                }
                if (returnCode == ResultCode.Success)
                {
                    this.targetItemArray.Add(newItem);
                    // An item that was overwritten at the destination is removed from the folder's
                    // items under workItemSync. The new item was already added by the copy method.
                    lock (destFolder.workItemSync)
                    {
                        if (newDestFolderItem != null)
                        {
                            destFolder.DeleteItem(newDestFolderItem, Folder.EventType.Innner);
                        }
                    }

                    // Auto-send grouping is skipped once the run is aborted or canceled. Otherwise
                    // the new path is added to the group whose folder path equals this
                    // destination's path, or a new group is created. Two files downloaded into one
                    // folder therefore give one group with two paths.
                    if (!this.IsAborted() && !this.IsCanceled())
                    {
                        DictationLib.WorkItemProperties itemForAutoSend = newItem as DictationLib.WorkItemProperties;
                        bool fileForAutoSendexists = false;
                        foreach (AutoSendParam autoSendParam in this._autoSendList)
                        {
                            if (autoSendParam.Folder.TargetPath.PathIs == destFolderRef.TargetPath.PathIs)
                            {
                                autoSendParam.FileList.Add(itemForAutoSend.FilePath);
                                fileForAutoSendexists = true;
                                break;
                            }
                        }
                        if (!fileForAutoSendexists)
                        {
                            AutoSendParam autoSendParam = new AutoSendParam();
                            autoSendParam.Folder = destFolderRef;
                            autoSendParam.FileList.Add(itemForAutoSend.FilePath);
                            this._autoSendList.Add(autoSendParam);
                        }
                    }

                    // Delete the original -------------->
                    // ダウンロード終了後にオリジナルファイルを削除する
                    bool removeFlg = false; // Initialize the flag that can be deleted.
                    if ((downloadParam.Effect == CopyEffect.EFFECT_MOVE) ||
                        (downloadParam.OriginalDelete == true)
                        )
                    {
                        removeFlg = true;
                    }
                    // ロックファイル 対応
                    if (removeFlg && workItem.IsLocked && !downloadParam.DeleteLockedFile)
                    {
                        removeFlg = false;
                        Logging.Info(className, nameof(DownloadDictationItemArrayHelper), "ダウンロード後削除オプションは有効だがロックファイルのため削除対象外:" + workItem.FilePath);
                    }
                    // ロックファイル 対応 ここまで
                    if (removeFlg == true)
                    {
                        this.deleteItemList.Add(workItem);
                        Logging.Info(className, nameof(DownloadDictationItemArrayHelper), "削除オプション対象ファイル:" + workItem.FilePath);
                    }
                    else
                    {
                        // Save the downloaded file path for updating if the device is DS-9500.
                        if (IsDS9500(workItem.FolderPath))
                        {
                            this.headerSetItemList.Add(workItem);
                            Logging.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Update header status to Recording.Interrupted. TargetFile:" + workItem.FilePath);
                        }
                    }
                }
                else if (returnCode != ResultCode.SucceededFileExisted)
                {
                    if (errorItems == null)
                    {
                        errorItems = new List<ERROR_WORKITEM>();
                    }
                    ERROR_WORKITEM tmpItem;
                    tmpItem.code = returnCode;
                    tmpItem.item = workItem;
                    //アイテムが存在しないフォルダ　ダウンロード先がソースデータボックスの場合
                    if (returnCode == ResultCode.FailedNotFound)
                        tmpItem.strFolderName = Glossary.GetString(2394); //デバイスフォルダ[リムーバルディスク]のベースネームを設定します。
                    else
                        tmpItem.strFolderName = destFolderRef.TargetName.NameIs;
                    errorItems.Add(tmpItem);
                }
                Logging.FailedError(returnCode, className, nameof(ThreadFunc), returnCode.ToString());
            }
            else if (sameFile)
            {
                // Delete the original -------------->
                // ダウンロード対象がダウンロード先と同一で、
                // ダウンロード終了後にオリジナルファイルを削除するオプションが
                // 設定されていた場合は実行する。
                bool removeFlg = false; // Initialize the flag that can be deleted.
                if ((downloadParam.Effect == CopyEffect.EFFECT_MOVE) ||
                    (downloadParam.OriginalDelete == true))
                {
                    removeFlg = true;
                }
                // ロックファイル 対応
                if (removeFlg && workItem.IsLocked && !downloadParam.DeleteLockedFile)
                {
                    removeFlg = false;
                    Logging.Info(className, nameof(DownloadDictationItemArrayHelper), "(同一ファイル)ダウンロード後削除オプションは有効だがロックファイルのため対象外:" + workItem.FilePath);
                }
                // ファイルダウンロード時　元ファイルがバスに同一ファイルがダウンロードできた場合
                if (removeFlg && IsDS9500(workItem.FolderPath))
                    removeFlg = false;
                if (removeFlg)
                {
                    this.deleteItemList.Add(workItem);
                    Logging.Info(className, nameof(DownloadDictationItemArrayHelper), "(同一ファイル)削除オプション対象ファイル:" + workItem.FilePath);
                }
            }

            return returnCode;
        }

        /// <summary>
        /// Plain copy path. The device file is first copied into the temporary folder. The new item
        /// is built from that temp file with a fresh job number and a download history entry, and
        /// its XML is written beside it. The file is then moved into the destination, the XML is
        /// saved for the new path, and the item is added to the folder. On failure the destination
        /// file goes to trash, and the temp XML is removed if present.
        /// </summary>
        private ResultCode DownloadDictationItemWithoutConvert_viaTemporary(FolderReference destFolderRef, Folder destFolder, string destPath, FolderReference backupFolderRef, Folder backupFolder, FileCopyAutoConvert autoCopy, DictationLib.WorkItemProperties workItem, ref DictationLib.WorkItemProperties overwriteItem, out DictationLib.WorkItemProperties newItem, DownloadDictationParam downloadParam)
        {
            // out
            newItem = null;
            // local
            ResultCode resultCode = ResultCode.UncategorizedError;

            string srcPath = Path2.Combine(workItem.FolderPath, workItem.FileName);
            // UTF-8のファイル名がWindowsがUTF-8を解釈できないために発生する問題を修正
            string tempFilePath = null;
            // Copy errors FailedNoResource and FailedInternal are reported as FailedNotFound. That
            // code makes DownloadDictationItemArray check whether the source folder still exists
            // before the next item.
            resultCode = DownloadToTemporaryPath(srcPath, destPath, out tempFilePath);
            if (resultCode != ResultCode.Success)
            {
                if ((resultCode == ResultCode.FailedNoResource) || (resultCode == ResultCode.FailedInternal))
                    resultCode = ResultCode.FailedNotFound;
                return resultCode;
            }

            // 上書対象のアイテムプロパティ取得
            overwriteItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(destFolder, destPath);

            // 上書されたアイテムプロパティクリア
            if (overwriteItem != null)
            {
                // An item already cached at destPath has its file set removed before the new file
                // is moved there. The caller removes it from the folder's item list once the
                // download has succeeded.
                FileOperationUtilities.DeleteItemFileSet(overwriteItem);
            }
            // ダウンロードしたファイルのプロパティ作成
            FileOperationProcessor.MakeNewDictationProperty(new FileInfo(tempFilePath), out newItem, true);
            //ダウンロード日時のみ旧アイテム情報を引き継ぎます。（他の項目はファイル情報から取得する項目です・・・要起案した方が良さそう）
            newItem.DownloadDate = workItem.DownloadDate;
            //バグ9755で増えたが、xmlのschedule_idを0にリセットします。ダウンロードの場合は他機へ物理移動する為初期化する。
            FileOperationUtilities.SetNewJobNumber(newItem);

            // オペレーションログ (ダウンロード)
            FileOperation.Instance.Processor.OperationLog.ItemDownloaded(workItem, destFolder);
            // ジョブ履歴 (ダウンロード)
            AddJobHistory_Downloaded(newItem, srcPath);

            // コピー元のアイテムがヘッダ付けファイルかどうか
            if ((workItem.FileFormat != DssFileFormat.DS2) &&
                (workItem.FileFormat != DssFileFormat.DSS) &&
                (workItem.FileFormat != DssFileFormat.DSS_PRO))
            {
                // For formats other than DS2, DSS and DSS_PRO, the created and completed dates are
                // copied from the source item instead of being read from the temp file.
                newItem.CreatedDate = workItem.CreatedDate; //バグ対応9453
                newItem.CompletedDate = workItem.CompletedDate;
            }
            // 1件分のXML_JOBTYPEのみ保存する為にアイテムプロパティのXMLを作成する
            DictationXML itemXml = new DictationXML(newItem.FilePath, newItem.ObjectKind);
            // The item XML is first saved beside the temp file, between Lock and Unlock. After a
            // successful move it is saved again for movedPath.
            itemXml.Lock();
            itemXml.SaveAll(newItem);
            itemXml.Unlock();

            if (downloadParam.JobDataEdit)
                this.CopyJobData(newItem, workItem, EditJobDataCommonDialog.StyleType.Download, Path2.GetDrivePath(workItem.FilePath));
            // Rename the object name.
            if (Path.GetFileName(destPath).ToLower() == workItem.FileName.ToLower())
            {
                // target file name may be a new number, so object name should be equal it.
                this.CustomRenameItem(ref newItem, workItem, downloadParam.AutoRename, downloadParam.RenameFormat, downloadParam.RenameFormatSeparator);
            }

            // movedPath combines the destination directory with newItem's file name, which the
            // rename above may have changed. newItemXmlPath still points at the temp file's XML
            // and is deleted at the end.
            string movedPath = Path2.Combine(Path.GetDirectoryName(destPath), newItem.FileName);
            // ゴミ同時移動対策
            string newItemXmlPath = newItem.FilePath + ".xml";

            // The backup is taken from the temp file, before the move into the destination.
            if (backupFolder != null)
            {
                // ダウンロード先フォルダにバックアップの場合
                // newItem は　AddItemする前に FilePath を切り替えると errorcode:-99932 になるので新しい変数に FilePath を切り替える
                DictationLib.WorkItemProperties backupItem = new DictationLib.WorkItemProperties(newItem);
                backupItem.FolderPath = Path.GetDirectoryName(destPath);
                FileOperationUtilities.BackupItem(destFolder, newItem, backupItem, false, null, new FileCopyAutoConvert.ProgressCallback(FileCopyProgress));
            }

            // The access authority for movedPath is taken before the move and closed afterwards. A
            // failed close turns the result into FailedWriteToXFSFile, even when the move itself
            // succeeded.
            FileAccessAuthority movedPathAccess = FileAccessAuthority.GetAuthority(movedPath);
            // ディレクトリ情報を更新してから、ファイルを移動する
            resultCode = FileOperationUtilities.MoveFile(new FileInfo(newItem.FilePath), movedPath);
            if (resultCode == ResultCode.Success)
            {
                // 登録したフォルダ情報にはディレクトリ情報まで付いているので
                // ディレクトリ情報のみ取得して Folder に渡す
                newItem.FolderPath = Path.GetDirectoryName(destPath);
                // Destinations in a network folder mark the item as located on the server.
                if (Folder.IsNetworkFolder(newItem.FolderPath))
                {
                    newItem.Location = LocationStatus.Server;
                }
                DictationXML newXML = new DictationXML(movedPath, newItem.ObjectKind);
                newXML.Lock();
                bool ret = newXML.SaveAll(newItem);
                newXML.Unlock();

                // The item joins the folder only when its XML at the new path was saved. Otherwise
                // the result becomes FailedWriteToXFSFile, and the file is trashed below.
                if (ret)
                {
                    //ファイル名，FileSieizeを再度更新するのでEvent.Innerで対応する
                    destFolder.AddItem(newItem, Folder.EventType.Innner);
                }
                else
                {
                    resultCode = ResultCode.FailedWriteToXFSFile;
                }
            }
            else if (File.Exists(newItem.FilePath)) //ファイルの移動に失敗した場合は、一時保存先フォルダのファイルを消去しておく
            {
                // When the move fails, the temp copy's read-only attribute is cleared and the copy
                // is deleted.
                FileInfo fi = new FileInfo(newItem.FilePath);
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
                File.Delete(newItem.FilePath);
            }

            if (!movedPathAccess.CloseFile())
            {
                resultCode = ResultCode.FailedWriteToXFSFile;
            }
            movedPathAccess.Dispose();

            //エラーが発生したら移動先ファイルはゴミ箱行きにする
            if (resultCode != ResultCode.Success)
            {
                //ごみ箱に移す
                if (!FileOperationTrashCleaner.CleanTrash(new TrashDictationInfo { RecordDate = DateTime.Now, FolderPath = Path.GetDirectoryName(movedPath), DictationFileName = Path.GetFileName(movedPath) }))
                {
                    // On any failure the destination file is sent to trash. If trashing fails, the
                    // result becomes FailedUnableTrash. If it succeeds, FailedWriteToXFSFile
                    // becomes FailedUnableOption and other codes are kept.
                    resultCode = ResultCode.FailedUnableTrash;
                }
                else
                {
                    if (resultCode == ResultCode.FailedWriteToXFSFile)
                    {
                        resultCode = ResultCode.FailedUnableOption;
                    }
                }
            }

            // Delete the item file itself, not the moved file. (ゴミ同時移動対策)
            if (File.Exists(newItemXmlPath))
            {
                File.Delete(newItemXmlPath);
            }

            // -------------->
            return resultCode;
        }

        /// <summary>
        /// Encrypting and converting path. After the temp copy and property setup, a password makes
        /// the temp file encrypted into an Enc folder under the temp folder, and the unencrypted
        /// temp file is deleted. With auto conversion enabled, the item is converted and then
        /// backed up. The unconverted file is moved into the destination unless a successful
        /// conversion has OriginalDeletion set. The converted item, if any, is returned for
        /// auto-send.
        /// </summary>
        private ResultCode DownloadDictationItemWithConvert_viaTemporary(DownloadDictationParam downloadParam, FolderReference destFolderRef, Folder destFolder, string destPath, FolderReference backupFolderRef, Folder backupFolder, FileCopyAutoConvert autoCopy, DictationLib.WorkItemProperties workItem, ref DictationLib.WorkItemProperties overwriteItem, out DictationLib.WorkItemProperties newItem, string strEcryptPassword)
        {
            // out
            newItem = null;
            // local
            ResultCode resultCode = ResultCode.UncategorizedError;

            // ファイルを一時フォルダにダウンロードする。
            string srcPath = Path2.Combine(workItem.FolderPath, workItem.FileName);
            // UTF-8のファイル名がWindowsがUTF-8を解釈できないために発生する問題を修正
            string tempFilePath = null;
            resultCode = DownloadToTemporaryPath(srcPath, destPath, out tempFilePath);
            if (resultCode != ResultCode.Success)
            {
                if ((resultCode == ResultCode.FailedNoResource) || (resultCode == ResultCode.FailedInternal))
                    resultCode = ResultCode.FailedNotFound; //エラー時に　FailedFileNotFound(-99937)が必要
                return resultCode;
            }

            FileOperation.Instance.Processor.OperationLog.ItemDownloaded(workItem, destFolder);

            FileOperationProcessor.MakeNewDictationProperty(new FileInfo(tempFilePath), out newItem, true);
            //ダウンロード日時のみ旧アイテム情報を引き継ぎます。（他の項目はファイル情報から取得する項目です・・・要起案した方が良さそう）
            newItem.DownloadDate = workItem.DownloadDate;
            // 9755修正で増えたが初期化位置が他の初期化と異なっていたので見なしました（ここだけ先に処理している理由は実際の動きを見ていないので把握できませんでした。
            FileOperationUtilities.SetNewJobNumber(newItem);
            // ジョブ履歴 (ダウンロード)
            AddJobHistory_Downloaded(newItem, srcPath);
            // コピー元のアイテムがヘッダ付けファイルかどうか

            if ((workItem.FileFormat != DssFileFormat.DS2) &&
                (workItem.FileFormat != DssFileFormat.DSS) &&
                (workItem.FileFormat != DssFileFormat.DSS_PRO))
            {
                newItem.CreatedDate = workItem.CreatedDate;  //バグ対応9453
                newItem.CompletedDate = workItem.CompletedDate;
            }
            // 1件分のXML_JOBTYPEのみ保存する為にアイテムプロパティのXMLを作成する
            DictationXML itemXml = new DictationXML(newItem.FilePath, newItem.ObjectKind);
            itemXml.Lock();
            itemXml.SaveAll(newItem);
            itemXml.Unlock();

            if (downloadParam.JobDataEdit)
                this.CopyJobData(newItem, workItem, EditJobDataCommonDialog.StyleType.Download, Path2.GetDrivePath(workItem.FilePath));
            // Rename the object name.
            if (Path.GetFileName(destPath).ToLower() == workItem.FileName.ToLower())
            {
                // target file name may be a new number, so object name should be equal it.
                this.CustomRenameItem(ref newItem, workItem, downloadParam.AutoRename, downloadParam.RenameFormat, downloadParam.RenameFormatSeparator);
            }

            // ダウンロードしたファイルのコンバートを行う。
            string movedPath = null;
            string newItemXmlPath = newItem.FilePath + ".xml";
            DictationLib.WorkItemProperties convertedDestFolderItem;
            bool moved = true;

            // ファイルのパスワード暗号化処理
            if (!string.IsNullOrEmpty(strEcryptPassword))
            {
                // backupItem is a copy of the unencrypted temp item, kept only so its file can be
                // deleted after encryption.
                DictationLib.WorkItemProperties backupItem = new DictationLib.WorkItemProperties(newItem);
                // 一時ダウンロードフォルダに暗号化フォルダを作成してそこに移動
                autoCopy = new FileCopyAutoConvert(new FolderReference(Path2.Combine(GetDownloadTempPath(), "Enc"), FolderType.Unknown) { EncryptionFormat = destFolderRef.EncryptionFormat }, newItem);
                autoCopy.UpdateProgress = new FileCopyAutoConvert.ProgressCallback(FileCopyProgress);
                autoCopy.AutoRename = downloadParam.AutoRename; // 被ったら 暗号化に 投げてあげる必要アリ
                autoCopy.EncryptPassword = strEcryptPassword; // 暗号化を実行するトリガ
                // Conversion is switched off for this step. Execute replaces newItem with the
                // encrypted item and may set overwriteItem for the caller.
                autoCopy.ConvertFormat = AudioFormat.None; // ライトでは、暗号化と変換は共存しないので
                autoCopy.NewName = Path.GetFileName(newItem.FilePath);
                resultCode = autoCopy.Execute(backupFolder != null, out newItem, out overwriteItem);

                // Encryptに成功しているかどうかを取得
                FileCopyAutoConvert.EncryptType encType;
                string encPassword;
                // Encryption is logged only when both the new item and autoCopy report it. The
                // manual type also logs the password through ManualEncrypted.
                if (newItem.IsEncrypted && autoCopy.IsEncrypted(out encType, out encPassword))
                {
                    // オペレーションログ(暗号化)
                    DictationLib.WorkItemProperties encOpItem = new DictationLib.WorkItemProperties(WorkItemKind.Dictation);
                    encOpItem.FileName = autoCopy.EncryptedFileName;
                    FileOperation.Instance.Processor.OperationLog.ItemEncrypted(encOpItem);

                    if (encType == FileCopyAutoConvert.EncryptType.Manual)
                    {
                        // オペレーションログ(手動で暗号化)
                        FileOperation.Instance.Processor.OperationLog.ManualEncrypted(newItem.FileName, encPassword);
                    }
                }
                // What to do in the case of Encryption?
                if (Path.GetFileName(autoCopy.NewName).ToLower() != Path.GetFileName(newItem.FileName).ToLower())
                {
                    // オペレーションログ (アップロード成功後のリネーム)
                    DictationLib.WorkItemProperties opItem = new DictationLib.WorkItemProperties(WorkItemKind.Dictation);
                    opItem.FileName = autoCopy.NewName;
                    FileOperation.Instance.Processor.OperationLog.ItemRenamed(opItem, newItem.FileName);
                }
                if (File.Exists(backupItem.FilePath))
                {
                    FileInfo fi = new FileInfo(backupItem.FilePath);
                    if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fi.Attributes = FileAttributes.Normal;
                    }
                    File.Delete(backupItem.FilePath);
                }
            }

            // Original movement path
            movedPath = Path2.Combine(Path.GetDirectoryName(destPath), newItem.FileName);
            // ゴミ箱移動対策
            newItemXmlPath = newItem.FilePath + ".xml";

            convertedDestFolderItem = null;
            moved = false;
            // Conversion runs only when the destination has AutoConversion enabled with a format.
            // Success sets moved, and FailedWriteToXFSFile is mapped to FailedUnableOption. Any
            // other failure code is kept and prevents the move below.
            if ((destFolderRef.AutoConversion != null)
                && (destFolderRef.AutoConversion.Enabled)
                && (destFolderRef.AutoConversion.Format != AudioFormat.None))
            {
                resultCode = ConvertItem(out convertedDestFolderItem, destFolder, newItem, strEcryptPassword, downloadParam.AutoRename, false, new FileCopyAutoConvert.ProgressCallback(FileCopyProgress), true,  autoCopy.IsOverwriteSelected);
                if (resultCode == ResultCode.Success)
                {
                    moved = true;
                }
                else if (resultCode == ResultCode.FailedWriteToXFSFile)
                {
                    resultCode = ResultCode.FailedUnableOption;
                }
            }

            // 『バックアップ』の処理
            // convert後にコピーしないと転送ファイルを綺麗にコピー出来ない
            // ファイル削除と暗号化の前ではバックアップ先フォルダファイル番号ではだめ！
            if (backupFolder != null)
            {
                // ダウンロード先フォルダにバックアップの場合
                // newItem は　AddItemする前に FilePath を切り替えると errorcode:-99932 になるので新しい変数に FilePath を切り替える
                DictationLib.WorkItemProperties backupItem = new DictationLib.WorkItemProperties(newItem);
                backupItem.FolderPath = Path.GetDirectoryName(destPath);
                FileOperationUtilities.BackupItem(destFolder, newItem, backupItem, false, null, new FileCopyAutoConvert.ProgressCallback(FileCopyProgress));
            }

            // 転送元のオリジナルファイルか移動済みの転送先ファイルかを判定するフラグ
            bool notDestFlag;
            // notDestFlag stays true unless the file was moved and added to the destination
            // folder. While it is true, the temp file is deleted at the end.
            notDestFlag = true;

            // 変換に成功しオリジナルファイルを削除する場合は移動しない
            if (!moved || !destFolderRef.AutoConversion.OriginalDeletion)
            {
                if (resultCode == ResultCode.Success)
                {
                    // 事前バックアップ後のファイル削除に失敗した場合
                    if (File.Exists(movedPath) && (convertedDestFolderItem != null)
                        && (movedPath.ToLower() != convertedDestFolderItem.FilePath.ToLower()))
                    {
                        resultCode = FileOperationUtilities.DeleteFile(new FileInfo(movedPath));
                    }

                    if (!File.Exists(movedPath))
                    {
                        // ディレクトリ情報を更新してから、ファイルを移動する
                        FileAccessAuthority movedPathAccess = FileAccessAuthority.GetAuthority(movedPath);
                        resultCode = FileOperationUtilities.MoveFile(new FileInfo(newItem.FilePath), movedPath);
                        if (resultCode == ResultCode.Success)
                        {
                            // 登録したフォルダ情報にはディレクトリ情報まで付いているので
                            // ディレクトリ情報のみ取得して Folder に渡す
                            newItem.FolderPath = Path.GetDirectoryName(destPath);
                            if (Folder.IsNetworkFolder(newItem.FolderPath))
                            {
                                newItem.Location = LocationStatus.Server;
                            }
                            DictationXML newXML = new DictationXML(movedPath, newItem.ObjectKind);
                            newXML.Lock();
                            bool ret = newXML.SaveAll(newItem);
                            newXML.Unlock();

                            if (ret)
                            {
                                destFolder.AddItem(newItem, Folder.EventType.Innner);
                                notDestFlag = false;
                            }
                            else
                            {
                                resultCode = ResultCode.FailedWriteToXFSFile;
                            }
                        }
                        if (!movedPathAccess.CloseFile())
                        {
                            resultCode = ResultCode.FailedWriteToXFSFile;
                        }
                        movedPathAccess.Dispose();

                        //エラーが発生したら移動先ファイルはゴミ箱行きにする
                        if (resultCode != ResultCode.Success)
                        {
                            //ごみ箱に移す
                            if (!FileOperationTrashCleaner.CleanTrash(new TrashDictationInfo { RecordDate = DateTime.Now, FolderPath = Path.GetDirectoryName(movedPath), DictationFileName = Path.GetFileName(movedPath) }))
                            {
                                resultCode = ResultCode.FailedUnableTrash;
                            }
                            else
                            {
                                if (resultCode == ResultCode.FailedWriteToXFSFile)
                                {
                                    resultCode = ResultCode.FailedUnableOption;
                                }
                            }
                        }
                    }
                }
            }

            // 一時ダウンロードファイル削除
            //<ファイルの削除に失敗してもエラーコードは返しません
            if ((notDestFlag == true) && File.Exists(newItem.FilePath))
            {
                FileInfo fi = new FileInfo(newItem.FilePath);
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
                File.Delete(newItem.FilePath);
            }

            // Delete the item file itself, not the moved file. (ゴミ箱移動対策)
            if (File.Exists(newItemXmlPath))
            {
                File.Delete(newItemXmlPath);
            }

            // Replace returning item with the file that was moved from autoSendProcess.
            // This is a setting of the entry point of autoSendProcess.
            newItem = (convertedDestFolderItem != null) ? convertedDestFolderItem : newItem;

            return resultCode;
        }

        /// <summary>
        /// デバイスのダウンロードファイル設定を取得する
        /// </summary>
        /// <returns></returns>
        private DownloadSetting GetDownloadSupportInfo(string strPath)
        {
            // Reads the device's download file setting under a critical section on its system
            // object. Off is returned when the section cannot be taken, the system info chain is
            // missing, or the setting is null or Invalid. Otherwise the device's value is
            // returned.
            DeviceOperation.Device device = FileOperation.Instance.Processor.GetDeviceFromDrive(Path2.GetDrivePath(strPath));

            using (AutoCriticalSection section = new AutoCriticalSection(device, DeviceObjectKind.System))
            {
                if (!section.IsEnable())
                {
                    return DownloadSetting.Off;
                }
                else
                {
                    if ((device.storageDev.odiDev == null) ||
                        (device.storageDev.odiDev.systemInfo == null) ||
                        (device.storageDev.odiDev.systemInfo.system3Info == null))
                    {
                        return DownloadSetting.Off;
                    }

                    DictationSetting setting = null;
                    device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out setting);

                    if ((setting == null) || (setting.downloadFileSetting == DownloadSetting.Invalid))
                    {
                        return DownloadSetting.Off;
                    }
                    else
                    {
                        return setting.downloadFileSetting;
                    }
                }
            }
        }


        /// <summary>
        /// ヘッダ付きファイルのみを取得したい場合に、ヘッダ付きでないファイルをListから除きます。
        /// </summary>
        /// <param name="dictationList"></param>
        private void RemoveNoNeedFileFromList(ref List<DictationLib.DictationReference> dictationList)
        {
            // Null or empty lists are left unchanged.
            if (dictationList == null || dictationList.Count == 0)
            {
                return;
            }
            // The setting is read only from the first item's path, so the whole list is treated as
            // coming from one device.
            bool onlyDssFile = false;
            // Check whether only DSS file is specified for downloading.
            if (DownloadSetting.On ==
                GetDownloadSupportInfo(Path2.Combine(dictationList[0].FolderPath, dictationList[0].FileName)))
            {
                onlyDssFile = true;
            }

            List<DictationLib.DictationReference> removeList = new List<DictationLib.DictationReference>();
            if (removeList == null)
            {
                return;
            }

            bool vpnProtocol = false;
            if (true && RemoteSession.IsVpnMode)
            {
                vpnProtocol = true;
            }

            // Items whose header cannot be read, or whose format is Invalid, are always removed.
            // When the setting is On, items whose status word is not file-exists or whose process
            // word is not NONE are removed too. Removal waits until after the loop because a List
            // cannot change while foreach enumerates it.
            foreach (DictationLib.DictationReference item in dictationList)
            {
                DssHeaderControl dssHeaderControl = DssHeaderControl.GetHeaderControl(item.FilePath, vpnProtocol);
                if (dssHeaderControl == null
                    || dssHeaderControl.FileFormat == DssFileFormat.Invalid)
                {
                    removeList.Add(item);
                    continue;
                }

                if (onlyDssFile)
                {
                    if (dssHeaderControl.StatusWord != DssStatusWord.DSS_STATUSWORD_FILEEXIST
                        || dssHeaderControl.ProcessWord != DssProcessWord.DSS_PROCESSWORD_NONE)
                    {
                        removeList.Add(item);
                        continue;
                    }
                }
            }

            if (removeList.Count == 0)
            {
                return;
            }

            foreach (DictationLib.DictationReference itemToBeRemoved in removeList)
            {
                dictationList.Remove(itemToBeRemoved);
            }
        }

        /// <summary>
        /// Picks the destination for one item. A SpecificFolder wins. Otherwise the first rule
        /// whose author and worktype both match is used. If neither gives a folder, the destination
        /// at folderIndex is used when it exists. Success requires both a folder and a reference;
        /// otherwise both out values are set back to null.
        /// </summary>
        private ResultCode GetDestFolder(DownloadDictationParam param, int folderIndex, string authorId, string worktypeID, out Folder folder, out FolderReference folderRef)
        {
            folder = null;
            folderRef = null;

            if (param == null)
            {
                Logging.Error(className, nameof(GetDestFolder), ResultCode.Bug.ToString());
                return ResultCode.Bug;
            }

            if (folderIndex < 0)
            {
                Logging.Error(className, nameof(GetDestFolder), ResultCode.CommonPBadParam.ToString());
                return ResultCode.CommonPBadParam;
            }


            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // 指定フォルダ
                if (param.SpecificFolder != null)
                {
                    folderRef = param.SpecificFolder;
                    folder = FileOperation.Instance.Processor.GetFolderFromPath(folderRef.IDString);
                }
                // 著者ごとにダウンロード先を変える時
                else if (param.RuleList != null)
                {
                    foreach (CfgWfRule rule in param.RuleList)
                    {
                        // An empty rule value matches anything, comparison ignores case, and a
                        // null on either side never matches. A rule with an empty author and
                        // worktype LETTER matches worktype letter from any author, but not an item
                        // whose worktype ID is null.
                        bool authorMatch = false;
                        if (rule.strAuthor != null && authorId != null)
                        {
                            if (rule.strAuthor == string.Empty || rule.strAuthor.ToUpper() == authorId.ToUpper())
                            {
                                authorMatch = true;
                            }
                        }

                        bool worktypeMatch = false;
                        if (rule.strWorktype != null && worktypeID != null)
                        {
                            if (rule.strWorktype == string.Empty || rule.strWorktype.ToUpper() == worktypeID.ToUpper())
                            {
                                worktypeMatch = true;
                            }
                        }

                        if (authorMatch && worktypeMatch)
                        {
                            // A matching rule whose folder reference cannot be resolved ends the
                            // rule scan, and the destination list is used as a fallback.
                            FileOperation.Instance.Processor.GetPCFolderReferenceFromSelectFolder(out folderRef, rule.strFolder);
                            if (folderRef == null)
                            {
                                break;
                            }
                            folder = FileOperation.Instance.Processor.GetFolderFromPath(folderRef.IDString);
                            break;
                        }
                    }
                }

                // 該当フォルダが見付からなかった
                if ((folder == null) && (param.DestFolderList.Count > folderIndex))
                {
                    if ((folder == null) ||
                        (folder.TargetPath.ToUpper() != param.DestFolderList[folderIndex].TargetPath.PathIs.ToUpper()))
                    {
                        folderRef = param.DestFolderList[folderIndex];
                        folder = FileOperation.Instance.Processor.GetFolderFromPath(folderRef.IDString);
                    }
                }
            }

            if ((folder != null) && (folderRef != null))
            {
                return ResultCode.Success;
            }
            else
            {
                folder = null;
                folderRef = null;
                return ResultCode.UncategorizedError;
            }

        }

        /// <summary>
        /// returns "true" if two file is same.
        /// illegalFile returns "true" when two file is same and destPath exists both workitem and local file (Illegal file).
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="destPath"></param>
        /// <param name="illegalFile"></param>
        /// <returns></returns>
        private bool IsSameFile(DictationLib.WorkItemProperties workItem, string destPath, out bool illegalFile)
        {
            // Looks up the PC folder for destPath; the reference stays null when there is none.
            // The comparison is then left to the processor's IsSameFile.
            FolderReference targetFolderReference = null;
            Folder destFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, destPath);
            if (destFolder != null)
            {
                FileOperation.Instance.Processor.GetPCFolderReference(out targetFolderReference, destFolder, false);
            }

            return FileOperation.Instance.Processor.IsSameFile(workItem.FilePath, destPath, targetFolderReference, out illegalFile);
        }

        private bool DownloadEndToDevice(string drive)
        {
            // Tells the device that holds the given drive or path that the download is at 100
            // percent. It uses the first device whose storage section can be taken and whose
            // volume names match. A missing controller gives an empty device list, and any
            // exception is logged and returns false.
            try
            {
                DeviceController devController = DeviceController.GetInstance(false);
                // デバイス一覧を取得
                Device[] _devices;

                // when DeviceController is null return device array length zero
                if (devController != null)
                {
                    devController.GetDeviceList(out _devices);
                }
                else
                {
                    _devices = new Device[0];
                }

                for (int i = 0; i < _devices.Length; i++)
                {
                    using (AutoCriticalSection section = new AutoCriticalSection(_devices[i].storageDev))
                    {
                        if (!section.IsEnable())
                        {
                            continue;
                        }
                        string[] volumeNameList = null;
                        _devices[i].storageDev.GetVolumeName(out volumeNameList);
                        // VPN mode matches when the passed string contains a volume name, ignoring
                        // case. Otherwise the upper-cased drive must equal an entry of the volume
                        // list exactly.
                        if (true && RemoteSession.IsVpnMode)
                        {
                            bool blCustomerDrive = false;
                            for (int j = 0; j < volumeNameList.GetLength(0); j++)
                            {
                                blCustomerDrive = (drive.ToUpper()).Contains(volumeNameList[j].ToUpper());
                                if (blCustomerDrive)
                                {
                                    break;
                                }
                            }

                            if (blCustomerDrive == false)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (Array.IndexOf(volumeNameList, drive.ToUpper()) < 0)
                            {
                                continue;
                            }
                        }
                        _devices[i].storageDev.SetDownloadProgress(100);
                        return true;
                    }
                }
            }
            catch (Exception exp)
            {
                Logging.Error(className, nameof(DownloadEndToDevice), string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// ダウンロードアイテムを精査します
        /// </summary>
        /// <param name="param">Advanced Download対象定義のパラメータ</param>
        /// <returns></returns>
        private int SelectDictation(DownloadDictationParam param, out ArrayList dictationInFolderList)
        {
            // Builds the candidate list for automatic download. Each source folder with a
            // destination at the same index is read when that destination is enabled with
            // AutoDownload in normal mode, or when advanced mode downloads all files. Items are
            // filtered by header, and only those not already at the destination are kept. The kept
            // items go into one flat list, with per-folder counts in filesInFolderList that later
            // split it back into one entry per source folder.
            dictationInFolderList = new ArrayList();
            List<DictationSelect> downloadItem = new List<DictationSelect>();
            List<int> filesInFolderList = new List<int>();
            if (param.AdvancedDownload && param.DownloadAllFiles)
            {
                Logging.Debug(className, nameof(SelectDictation), string.Format("Advanced Download 全ファイルダウンロード"));
            }
            // 全フォルダからDL対象アイテムをリストアップ
            for (int deviceIndex = 0; deviceIndex < param.SourceFolderList.Count; deviceIndex++)
            {
                // Counts the items kept for this folder. The count is added to filesInFolderList
                // even when it stays 0 because the folder was not read.
                int overlapFileCount = 0;
                // Source folders that have no destination at the same index are not looked at. They
                // get a count of 0, so the counts stay in step with the folders.
                if (deviceIndex >= param.DestFolderList.Count)
                {
                    filesInFolderList.Add(0);
                    continue;
                }
                // <Automatic download condition>
                //Download File        Download setting        Original setting    Automatic download
                //Y                    General                 Y                   Y
                //Y                    Advanced, unchecked     Y                   Y
                //Y                    Avanced, checked        Y or N              N

                //N                    General                 Y                   N
                //N                    Advanced, unchecked     Y                   N
                //N                    Avanced, checked        Y or N              Y

                if ((param.DestFolderList[deviceIndex].Enabled != null && param.DestFolderList[deviceIndex].Enabled.Enabled
                    && param.DestFolderList[deviceIndex].AutoDownload != null && param.DestFolderList[deviceIndex].AutoDownload.Enabled
                    && (!param.AdvancedDownload)) || (param.AdvancedDownload && param.DownloadAllFiles))
                {
                    List<DictationReference> dictationList = new List<DictationReference>();
                    FileOperationProcessor.GetDeviceFolderItemsList(param.SourceFolderList[deviceIndex], out dictationList, false);
                    if (dictationList == null)
                    {
                        Logging.Debug(className, nameof(SelectDictation), string.Format("デバイスフォルダ( {0} ) から 0件(null) のDictationを取得しました", param.SourceFolderList[deviceIndex].FolderType));
                    }
                    else
                    {
                        Logging.Debug(className, nameof(SelectDictation), string.Format("デバイスフォルダ( {0} ) から {1}件 のDictationを取得しました", param.SourceFolderList[deviceIndex].FolderType, dictationList.Count));
                    }

                    // The folder's items are read before the source folder's own Enabled flag is
                    // checked. A disabled source folder adds 0, and its items are dropped.
                    if (!param.SourceFolderList[deviceIndex].Enabled.Enabled)
                    {
                        // ファイルダウンロード設定がOFFのため、ファイルを無効
                        filesInFolderList.Add(0);
                        Logging.Debug(className, nameof(SelectDictation), string.Format("デバイスフォルダ( {0} ) が無効のため、Dictation取得の対象外", param.SourceFolderList[deviceIndex].FolderType));
                        continue;
                    }
                    // <Download preparation process (download isn't offered here, because it is too early)>

                    // DS-220,620対応 前提は　DSS->DST
                    RemoveNoNeedFileFromList(ref dictationList);
                    if (dictationList == null)
                    {
                        Logging.Debug(className, nameof(SelectDictation), string.Format("対象外のファイルを除いた結果、 デバイスフォルダ( {0} ) のダウンロードアイテムは 0件(null) になりました", param.SourceFolderList[deviceIndex].FolderType));
                    }
                    else
                    {
                        Logging.Debug(className, nameof(SelectDictation), string.Format("対象外のファイルを除いた結果、 デバイスフォルダ( {0} ) のダウンロードアイテムは {1}件 になりました", param.SourceFolderList[deviceIndex].FolderType, dictationList.Count));
                    }

                    if (dictationList != null)
                    {
                        foreach (DictationLib.DictationReference dictationReference in dictationList)
                        {
                            FolderReference destFolderRef = null;
                            Folder destFolder = null;
                            if (this.GetDestFolder(param, deviceIndex, dictationReference.AuthorID, dictationReference.WorkTypeID, out destFolder, out destFolderRef) == ResultCode.Success)
                            {
                                // This FileCopyAutoConvert is built only to compute the would-be
                                // output path with the rename format, which IsSameFile then
                                // compares with the source.
                                FileCopyAutoConvert autoCopy = new FileCopyAutoConvert(destFolderRef, dictationReference as DictationLib.WorkItemProperties);
                                autoCopy.RenameFormat = param.RenameFormat;
                                autoCopy.RenameFormatSeparator = param.RenameFormatSeparator;
                                bool needToDelete = false;
                                bool sameFile = this.IsSameFile(dictationReference as DictationLib.WorkItemProperties, autoCopy.OutputPath, out needToDelete);
                                // An item is kept when it differs from the destination file, or
                                // when it is the same file but flagged for deletion. A same file
                                // that is not flagged is queued only for deletion of the original:
                                // that requires OriginalDelete, an unlocked file or permission to
                                // delete locked files, and a device other than the IsDS9500 model.
                                if (!sameFile || needToDelete)
                                {
                                    downloadItem.Add(new DictationSelect(param.SourceFolderList[deviceIndex], dictationReference));
                                    overlapFileCount++;
                                }
                                else if (sameFile && !needToDelete && param.OriginalDelete)
                                {
                                    if (!dictationReference.IsLocked || (dictationReference.IsLocked && param.DeleteLockedFile))
                                    {
                                        //ファイルダウンロード時　元ファイルがバスに同一ファイルがダウンロードできた場合
                                        if (!IsDS9500(dictationReference.FolderPath))
                                            this.deleteItemList.Add(dictationReference);
                                    }
                                }
                            }
                            // A cancel inside the item loop ends this folder. The count so far is
                            // still added, and the outer check then stops the scan.
                            if (IsPrepareCancel())
                            {
                                Logging.Warn(className, nameof(SelectDictation), "キャンセルされました(A)");
                                break;
                            }
                        }
                    }
                }
                Logging.Debug(className, nameof(SelectDictation), string.Format("同一ファイルを除いた結果、 デバイスフォルダ( {0} ) のダウンロードアイテムは {1}件 になりました", param.SourceFolderList[deviceIndex].FolderType, overlapFileCount));
                filesInFolderList.Add(overlapFileCount);
                if (IsPrepareCancel())
                {
                    Logging.Warn(className, nameof(SelectDictation), "キャンセルされました(B)");
                    break;
                }
            }
            if (downloadItem.Count == 0)
            {
                Logging.Debug(className, nameof(SelectDictation), "ダウンロード対象のアイテムはありません");
                return 0;
            }

            // アイテムをソートする 
            SortDictationSelect(downloadItem);

            if (IsPrepareCancel())
            {
                Logging.Warn(className, nameof(SelectDictation), "キャンセルされました(C)");
                return 0;
            }

            int itemCount = 0;
            bool shouldIncrementItemCount = false;
            // With SelectDictationWithAutoDownload, the user picks items in a dialog. If the
            // dialog is dismissed without OK or cannot be shown, no entries are built and 0 is
            // returned. Otherwise each item keeps the Select value it was created with.
            if (param.SelectDictationWithAutoDownload)
            {
                // 自動ダウンロード選択ウィンドウ表示
                // ダウンロード対象アイテムを表示して選択する
                shouldIncrementItemCount = ShowDownloadSelection(downloadItem);
            }
            else
            {
                shouldIncrementItemCount = true;
            }
            if (shouldIncrementItemCount)
            {
                // ダウンロードアイテム数取得
                int nextItem = 0;
                // The flat list is walked with nextItem, taking filesInFolderList[i] items for
                // folder i. Counts of 2, 0 and 1 give items 0 and 1 to folder 0, none to folder 1,
                // and item 2 to folder 2. Only selected items are added and counted.
                for (int i = 0; i < param.SourceFolderList.Count; i++)
                {
                    // ダウンロードアイテム作成
                    List<DictationReference> downloadArrayItem = new List<DictationReference>();
                    for (int j = 0; j < filesInFolderList[i]; j++)
                    {
                        if (downloadItem[nextItem].Select)
                        {
                            downloadArrayItem.Add(downloadItem[nextItem].Dictation);
                            ++itemCount;
                        }
                        nextItem++;
                    }

                    // 処理項目追加
                    dictationInFolderList.Add(downloadArrayItem);
                }
            }

            return itemCount;
        }

        /// <summary>
        /// デバイス名、ファイル名の順で、ファイルをソートします。
        /// </summary>
        /// <param name="selection"></param>
        void SortDictationSelect(List<DictationSelect> selection)
        {
            if (selection == null)
            {
                Logging.Error(className, nameof(SortDictationSelect), ResultCode.Bug.ToString());
            }
            // 作られたリストは、フォルダ順であることが約束されているので、
            // フォルダ順を無視したソートを行う
            for (int outer = 0; outer < selection.Count - 1; ++outer)
            {
                // Exchange sort within runs of equal FolderType. The inner scan stops at the first
                // item of another folder type, so items never move between folders and
                // SelectDictation's per-folder counts stay valid. File names compare ignoring
                // case: a, C, b in one folder becomes a, b, C when outer 1 swaps C and b.
                for (int inner = outer + 1; inner < selection.Count; ++inner)
                {
                    if (selection[outer].Folder.FolderType != selection[inner].Folder.FolderType)
                    {
                        break;
                    }
                    if (string.Compare(selection[outer].Dictation.FileName, selection[inner].Dictation.FileName, true) > 0)
                    {
                        DictationSelect placeHolder = selection[outer];
                        selection[outer] = selection[inner];
                        selection[inner] = placeHolder;
                    }
                }
            }
        }

        private bool ShowDownloadSelection(List<DictationSelect> items)
        {
            // Shows the selection dialog with every non-null item ticked at first, then copies
            // each returned row's Checked state back to the item at the same index. Progress is
            // ended before the dialog and restarted only when rows come back. True means a
            // selection was applied.
            if (items == null || items.Count == 0)
            {
                return false;
            }

            List<ItemSelect> itemList = new List<ItemSelect>();
            List<DictationSelect> targetSelect = new List<DictationSelect>();     //選択ダイアログ上でキャンセルされたものを除外するために
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null)
                {
                    ItemSelect itemSelect = new ItemSelect();
                    itemSelect.FolderType = items[i].Folder.FolderType;
                    itemSelect.FileName = items[i].Dictation.FileName;
                    itemSelect.RecordingTime = items[i].Dictation.RecordingTime;
                    itemSelect.Select = true;
                    itemList.Add(itemSelect);
                    targetSelect.Add(items[i]);
                }
            }

            if (itemList.Count == 0)
            {
                return false;
            }
            List<CustomListviewItem> ListViewItems;

            EndProgress();
            ListViewItems = null;
            try
            {
                Form ownerForm = this.GetParentForm();
                if (ownerForm == null)
                {
                    ListViewItems = this.ShowDownloadSelectionDialog(itemList, null);
                }
                else
                {
                    // When the main form is found, the dialog is created through Invoke on that
                    // form's thread, so it runs on the UI thread with the form as owner. Otherwise
                    // it is shown from this worker thread with no owner. Exceptions are logged and
                    // treated like a dismissed dialog.
                    ListViewItems = (List<CustomListviewItem>)ownerForm.Invoke(new Func<List<ItemSelect>, Form, List<CustomListviewItem>>(this.ShowDownloadSelectionDialog), new object[]{itemList, ownerForm});
                }
            }
            catch (Exception exp)
            {
                Logging.Error(className, "ShowForm", string.Empty, exp);
            }

            // 選択された自動ダウンロードリストの結果を取得
            if (ListViewItems != null)
            {
                for (int i = 0; i < ListViewItems.Count; i++)
                {
                    targetSelect[i].Select = ((ListViewItem)ListViewItems[i]).Checked;
                }
                RestartProgress();
                return true;
            }

            return false;
        }

        /// <summary>
        /// dss manager のメインフォームを取得
        /// </summary>
        /// <returns></returns>
        private Form GetParentForm()
        {
            // Returns the open form whose caption equals the process's main window title, or null
            // when none matches.
            using (Process thisProcess = Process.GetCurrentProcess())
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text == thisProcess.MainWindowTitle)
                    {
                        return f;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// ダウンロード選択ウィンドウを表示します。
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="ownerForm"></param>
        /// <returns></returns>
        private List<CustomListviewItem> ShowDownloadSelectionDialog(List<ItemSelect> itemList, Form ownerForm)
        {
            // Shows the dialog topmost, centered on a visible owner or otherwise on the screen.
            // Its list rows are returned only when it closes with OK.
            using (DownloadSelectionDialog dSelect = new DownloadSelectionDialog())
            {
                if (ownerForm != null && ownerForm.Visible)
                {
                    dSelect.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    dSelect.StartPosition = FormStartPosition.CenterScreen;
                }
                dSelect.TopMost = true;
                dSelect.Items = itemList;
                dSelect.ShowInTaskbar = true;
                DialogResult result;
                if (ownerForm == null)
                {
                    result = dSelect.ShowDialog();
                }
                else
                {
                    result = dSelect.ShowDialog(ownerForm);
                }
                if (result == DialogResult.OK)
                {
                    return dSelect.ListViewItems;
                }
                return null;
            }
        }

        #region Download
        private bool IsPrepareCancel()
        {
            // Serves as the cancel check during preparation. Each call also resets the bar to 0
            // with empty labels.
            this.SetProgress(0, string.Empty, string.Empty, -1);
            return this.IsAborted() || this.IsCanceled();
        }

        /// this is for DS-330, process while holding device side section
        private bool DownloadProgress(long copySize, long totalSize)
        {
            // Copy callback for the non-VPN path. It turns bytes copied into a percent of the
            // current file; for example, 512 of 2048 bytes gives 25. An update is pushed only when
            // the percent changes, and returning true asks the copy to stop on abort or cancel.
            long oldValue = Interlocked.Read(ref progresCurrent);
            long newValue = (copySize * 100) / totalSize;
            if (oldValue != newValue)
            {
                Interlocked.Exchange(ref this.remainSize, totalSize - copySize);
                Interlocked.Exchange(ref this.progresCurrent, newValue);

                this.UpdateProgressNotify();
            }
            if (this.IsAborted() || this.IsCanceled())
            {
                return true; // Cancel Flag ON!
            }
            return false;
        }

        /** this is for DS-760 (VPN Mode), don't process while holding device side section
        * @return 0:Success     1:Abort
        */
        private uint DownloadProgress_VPN(ulong totalSize, ulong copySize, uint userParam)
        {
            // Does the same as DownloadProgress for the VPN copy, with the size arguments in the
            // other order and unsigned. It returns 0 to continue and 1 to stop.
            long oldValue = Interlocked.Read(ref progresCurrent);
            long newValue = (long)((copySize * 100) / totalSize);
            if (oldValue != newValue)
            {
                Interlocked.Exchange(ref this.remainSize, (long)(totalSize - copySize));
                Interlocked.Exchange(ref this.progresCurrent, newValue);

                this.UpdateProgressNotify();
            }
            bool cancel = false;
            if (this.IsAborted() || this.IsCanceled())
            {
                cancel = true; // Cancel Flag ON!
            }
            if (!cancel)
            {
                return 0;
            }

            return 1;
        }

        private bool FileCopyProgress(int progress)
        {
            // Progress callback for backup, encryption and conversion, which report a percent
            // directly. Returning true requests a stop on abort or cancel.
            if (Interlocked.Read(ref progresCurrent) != progress)
            {
                Interlocked.Exchange(ref this.progresCurrent, progress);
                this.UpdateProgressNotify();
            }
            if (this.IsAborted() || this.IsCanceled())
            {
                return true; // Cancel Flag ON!
            }
            return false;
        }

        private string GetDownloadTempPath()
        {
            // ダウンロードファイル用一時保存フォルダ取得
            return Path2.Combine(Path.GetTempPath(), @"Minoza\Download");
        }


        private ResultCode DownloadToTemporaryPath(string srcPath, string destPath, out string tempPath)
        {
            // Copies srcPath into the temporary folder under the destination's base name with the
            // source's extension, so the temp file already carries its final name. For example,
            // destination D:\Out\Work_1.DS2 and source E:\Rec\Work.DSS give Work_1.DSS. An empty
            // destPath keeps the source name. VPN mode copies through the client device API, and
            // local mode through FileCopyWithProgress.Copy.
            ResultCode resultCode = ResultCode.UncategorizedError;

            tempPath = null;

            // Create temp folder
            string downloadTempPath = this.GetDownloadTempPath();
            // ダウンロードしたファイルを一時フォルダに保存する為
            // 同じ名前のファイルを同じ場所に保存出来ない問題を回避する
            // ファイル名は 保存先フォルダで被らないことが確定しているので...
            if (string.IsNullOrEmpty(destPath))
            {
                tempPath = Path2.Combine(downloadTempPath, Path.GetFileName(srcPath));
            }
            else
            {
                string fn = Path.GetFileNameWithoutExtension(destPath) + Path.GetExtension(srcPath);
                tempPath = Path2.Combine(downloadTempPath, fn);
            }

            if (true && RemoteSession.IsVpnMode)
            {
                resultCode = FileCopyWithProgress.Download_DeviceVPN(tempPath, srcPath, new ClientFileAccesserWrapper.PROGRESSNOTIFYFUNC(DownloadProgress_VPN));
            }
            else
            {
                resultCode = FileCopyWithProgress.Copy(tempPath, srcPath, new FileCopyWithProgress.CopyCallback(DownloadProgress));
            }

            return resultCode;
        }
        #endregion

        #region JobHistory
        private void AddJobHistory_Downloaded(DictationLib.WorkItemProperties property, string srcPath)
        {
            // Appends a normal DownloadFromDevice history entry with the current time, this
            // machine and user, and the source path. The queue is created first when the item has
            // none.
            EditJobHistory historyInfo = new EditJobHistory();
            historyInfo.Category = EditJobHistory.HistoryKind.Normal;
            historyInfo.Kind = EditJobHistory.JobKind.DownloadFromDevice;

            historyInfo.EditDate = DateTime.Now;
            historyInfo.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
            historyInfo.AdditionalValue = srcPath;

            if (property.EditHistory == null)
            {
                property.EditHistory = new Queue<EditJobHistory>();
            }

            property.EditHistory.Enqueue(historyInfo);
        }
        #endregion

        #region データ損失防止機能
        /// <summary>
        /// check the device's model name is DS-9500 or not
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private bool IsDS9500(string folderPath)
        {
            // Compares the model name text exactly. Any lookup failure gives an empty name, so the
            // result is false.
            bool isDS9500 = false;

            if (GetModelName(folderPath) == "DS-9500")
            {
                isDS9500 = true;
            }
            return isDS9500;
        }

        /// <summary>
        /// Get device model name from AudioSDK.
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private string GetModelName(string folderPath)
        {
            // Returns an empty string when no device holds the folder's drive, when the device
            // reports a failure, or when an exception occurs.
            MethodBase medthodInfo = MethodInfo.GetCurrentMethod();
            string modelName = "";
            try
            {
                DeviceOperation.Device device = this.GetDeviceByFolderPath(folderPath);
                if (device != null)
                {
                    if (device.GetModelName(out modelName) != DeviceOperation.ResultCode.Success)
                    {
                        modelName = "";
                    }
                }
                Logging.Info(medthodInfo, string.Format("Device model name is {0}.", modelName));
            }
            catch (Exception exc)
            {
                string errMsg = "Unexpected exception occured.";
                Logging.Error(medthodInfo, errMsg, exc);
            }
            return modelName;
        }

        /// <summary>
        /// Get device by folder path from DeviceController.
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private DeviceOperation.Device GetDeviceByFolderPath(string folderPath)
        {
            MethodBase medthodInfo = MethodInfo.GetCurrentMethod();
            DeviceOperation.Device device = null;
            // Maps the folder's drive to a device. Exceptions are logged and give null.
            try
            {
                device = FileOperation.Instance.Processor.GetDeviceFromDrive(Path2.GetDrivePath(folderPath));
            }
            catch (Exception exc)
            {
                string errMsg = "Unexpected exception occured.";
                Logging.Error(medthodInfo, errMsg, exc);
            }
            return device;
        }

        /// <summary>
        /// Get ReadOnly Attribute access with old value.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="readOnlyAttr"></param>
        /// <returns></returns>
        private bool GetReadOnlyAttrAccess(DeviceOperation.Device device, out bool readOnlyAttr)
        {
            MethodBase medthodInfo = MethodInfo.GetCurrentMethod();
            // Returns false only when reading the attribute throws, in which case readOnlyAttr is
            // false. Callers change the device attribute only when this returns true and
            // readOnlyAttr is true.
            bool accessibility = true;
            readOnlyAttr = false;

            try
            {
                readOnlyAttr = device.GetReadOnlyAttribute();
            }
            catch (Exception)
            {
                accessibility = false;
                Logging.Warn(medthodInfo, "AudioSDK ReadOnlyAttribute access exception is occuerd.");
            }
            Logging.Info(medthodInfo, "Device ReadOnlyAttribute = {0}", readOnlyAttr);
            return accessibility;
        }

        /// <summary>
        /// Set AudioSDK ReadOnlyAttribute.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="readOnlyAttr"></param>
        private void SetReadOnlyAttrAccess(DeviceOperation.Device device, bool readOnlyAttr)
        {
            MethodBase medthodInfo = MethodInfo.GetCurrentMethod();
            // Exceptions are logged and not rethrown, so a failed change leaves the device as it
            // was without stopping the caller.
            try
            {
                device.SetReadOnlyAttribute(readOnlyAttr);
                Logging.Info(medthodInfo, string.Format("Set ReadOnlyAttribute to {0}.", readOnlyAttr));
            }
            catch (Exception exc)
            {
                string errMsg = "Unexpected exception occured.";
                Logging.Error(medthodInfo, errMsg, exc);
            }
        }

        /// <summary>
        /// Set header status.
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="vpn"></param>
        private void SetHeaderStatus(DictationLib.WorkItemProperties workItem, bool vpn)
        {
            // Joins the folder path and file name with a backslash and updates that file.
            StringBuilder sb = new StringBuilder(workItem.FolderPath);
            sb.Append(@"\");
            sb.Append(workItem.FileName);
            string filePath = sb.ToString();
            this.SetHeaderStatus(filePath, vpn);
        }

        /// <summary>
        /// Set header status.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="vpn"></param>
        private void SetHeaderStatus(string filePath, bool vpn)
        {
            MethodBase medthodInfo = MethodInfo.GetCurrentMethod();
            // Rewrites one file's header to recording-interrupted with process word NONE, then
            // flushes the drive. A header flagged read-only is written first with the INITIALIZED
            // flag and then again with the read-only flag. The write is skipped when the file has
            // no header or the read failed, and header errors are logged, not thrown.
            bool oldValue = DssHeaderControl.EnableThrowException;
            // Exceptions from header access are switched off for this call. The old setting is put
            // back on the normal path and when an exception is thrown.
            DssHeaderControl.EnableThrowException = false;

            DssHeaderInfo headerInfo = new DssHeaderInfo();
            try
            {
                using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(filePath, vpn))
                {
                    DssHeaderResult result = control.GetHeaderInfo(out headerInfo);
                    if (result != DssHeaderResult.Success)
                    {
                        string errMsg =
                            string.Format("Error occured while invoking DssHeaderControl.GetHeaderInfo()." +
                                          " DssHeaderResult={0}", result);
                        Logging.Error(medthodInfo, errMsg);
                    }
                    if ((control != null) && (control.HasHeader) && (result == DssHeaderResult.Success))
                    {
                        headerInfo.ProcessWord = DssProcessWord.DSS_PROCESSWORD_NONE;
                        headerInfo.StatusWord = DssStatusWord.DSS_STATUSWORD_RECORDINGINTERRUPTED;
                        DssAttributeFlag attributeFlag = headerInfo.AttributeFlag;
                        if (attributeFlag == DssAttributeFlag.ATTRIBUTEFLAG_READONLY)
                        {
                            headerInfo.AttributeFlag = DssAttributeFlag.ATTRIBUTEFLAG_INITIALIZED;
                        }

                        result = control.SetHeaderInfo(headerInfo);
                        if (result != DssHeaderResult.Success)
                        {
                            string errMsg =
                                string.Format("Error occured while invoking DssHeaderControl.SetHeaderInfo()." +
                                              " DssHeaderResult={0}", result);
                            Logging.Error(medthodInfo, errMsg);
                        }

                        // Since we need the out file unchanged, we need to change it again to its original attribute.
                        if (attributeFlag == DssAttributeFlag.ATTRIBUTEFLAG_READONLY)
                        {
                            headerInfo.AttributeFlag = attributeFlag;
                            result = control.SetHeaderInfo(headerInfo);
                            if (result != DssHeaderResult.Success)
                            {
                                string errMsg =
                                    string.Format("Error occured while invoking" +
                                    " DssHeaderControl.SetHeaderInfo() for AttributeFlag into ReadOnly." +
                                    " DssHeaderResult={0}", result);
                                Logging.Error(medthodInfo, errMsg);
                            }
                        }
                        // The file flushing process is done for each file instead of all updated files.

                        ResultCode resultCode = FileOperationUtilities.DeviceFlush(Path2.GetDrivePath(filePath));
                        if (resultCode != ResultCode.Success)
                        {
                            string errMsg =
                                string.Format("Error occured while invoking" +
                                " FileOperationUtilities.DeviceFlush()." +
                                " ResultCode={0}", resultCode);
                            Logging.Error(medthodInfo, errMsg);
                        }
                    }
                    DssHeaderControl.EnableThrowException = oldValue;
                }
            }
            catch (Exception exc)
            {
                DssHeaderControl.EnableThrowException = oldValue;
                string errMsg = "Unexpected exception occured.";
                Logging.Error(medthodInfo, errMsg, exc);
            }
        }
        #endregion
    }
}
