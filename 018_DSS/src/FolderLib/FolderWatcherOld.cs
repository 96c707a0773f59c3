/*
 * Watches one folder for file creations, changes and deletions and turns them into work-item
 * updates and queued add, change, delete and other notices. FileSystemWatcher callbacks filter
 * each event, store it in a NotifyEventControler and set a start event, and a single extraction
 * thread drains that queue one event at a time. Each drained event rebuilds a WorkItemProperties
 * from management info or from the file itself and writes it into the processor's Folder under
 * nested locks. Initialize must succeed before any event flows, and Terminate stops the watcher
 * before it ends and joins the thread. Consumers poll the Get*Notice methods for the results.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

using DSS.UtilityLib;
using DSS.DictationLib;
using DSS.PlayerLib;
using DSS.DictationXMLLib;

using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;

namespace DSS.FolderLib
{
    /**
     * フォルダのファイル変更通知を管理する。
     */
    internal class FolderWatcherOld
    {
        /**
         * クラス名
         */
        private const string className = "FolderWatcher";
        /**
         * 抽出スレッドの待機時間。
         */
        private const int EXTRACT_WAIT_TIME = 50;   // [ms], interval of FolderWatcher::ExtractionThread() loop.

        // 監視対象とするファイルの条件を決める文字列
        private const string WATCH_FILTER = "*.*";

        /**
         * フォルダ監視オブジェクト
         */
        private FileSystemWatcher myFileSystemWatcher = null;
        /**
         * フォルダ変更通知管理オブジェクト
         */
        private NotifyEventControler myNotifyEventControler = null;

        /**
         * 監視対象とするフォルダパス。
         */
        private readonly string targetPath;

        /**
         * 識別対象として登録されている拡張子リスト。
         */
        private List<string> extentions = null;

        /**
         * 監視対象のファイル種別。
         */
        private readonly FoldersTargetFile targetType;

        /**
         * 抽出スレッド。
         */
        private Thread extractionThread = null;

        /**
         * 待機ハンドル。
         */
        private ManualResetEvent[] waitHandles = null;
        /**
         * 待機ハンドルの排他オブジェクト。
         */
        private object waitSync = new object();
        /**
         * スレッドハンドル機能
         */
        private enum WaitHandleKind
        {
            // スレッド終了
            EndExtractionEvent = 0,
            // スレッド起動
            StartExtractionEvent = 1,
            // 上限値
            WaitHandleNum = EndExtractionEvent + StartExtractionEvent + 1
        };

        /// <summary>
        /// Only stores the path and file type; no watcher, handles, thread or controller exist
        /// until Initialize runs, so every notice wrapper below does nothing before then.
        /// </summary>
        internal FolderWatcherOld(string targetPath, FoldersTargetFile targetType)
        {
            this.targetPath = targetPath;
            this.targetType = targetType;
        }
        /// <summary>
        /// Lets an instance that was never terminated still disable its watcher and stop its
        /// thread; a second Terminate after an explicit one finds the fields null and skips those
        /// steps.
        /// </summary>
        ~FolderWatcherOld()
        {
            Terminate();
        }

        /**
         * 識別対象として登録されている拡張子リストを更新する
         */
        internal void UpdateTagetExtentions(System.Collections.ArrayList extentions)
        {
            // A null argument leaves an empty list instead of null, and that list is what
            // OnFileChangedAndAdded passes on when it builds an item from the original file.
            if (null == extentions)
            {
                this.extentions = new List<string>();
                return;
            }
            // ToArray(typeof(string)) requires every element of the ArrayList to be a string and
            // throws otherwise; the resulting list is a copy, so later changes to the argument are
            // not seen.
            this.extentions = new List<string>((string[])extentions.ToArray(typeof(string)));
        }

        /**
         * ExtractionThread() を起こす。
         */
        private void WakeupExtraction()
        {
            // Does nothing unless Initialize has built the handle array of WaitHandleNum entries,
            // which is 0 + 1 + 1 = 2.
            if ((waitHandles != null) && (waitHandles.Length == (int)WaitHandleKind.WaitHandleNum))
            {
                // Setting under waitSync pairs with the Reset the extraction thread performs under
                // the same lock, so the two never interleave on the same event.
                lock (waitSync)
                {
                    try
                    {
                        // The start event is manual-reset and stays signalled until the thread
                        // resets it, so several file events raised while the thread is busy fold
                        // into one wake-up, and the inner drain loop then handles all of them.
                        waitHandles[(int)WaitHandleKind.StartExtractionEvent].Set();
                    }
                    catch (Exception e)
                    {
                        Logging.Error(className, "WakeupExtraction", string.Empty, e);
                    }
                }
            }
        }

        /**
         * ExtractionThread() を終了させる。
         */
        private void ExitExtraction()
        {
            if ((waitHandles != null) && (waitHandles.Length == (int)WaitHandleKind.WaitHandleNum))
            {
                lock (waitSync)
                {
                    try
                    {
                        // The end event is never reset, so once set it both wakes WaitAny and is
                        // seen by the non-blocking check made before each queued event.
                        waitHandles[(int)WaitHandleKind.EndExtractionEvent].Set();
                    }
                    catch (Exception e)
                    {
                        Logging.Error(className, "ExitExtraction", string.Empty, e);
                    }
                }
            }
        }

        /**
         * フォルダ監視を初期化する。
         * 
         * @return 
         * <TABLE>
         * <TR><TD>BOOL</TD><TD>初期化処理に成功した場合にTRUEが返却される。</TD></TR>
         * </TABLE>
         */
        internal bool Initialize()
        {
            DirectoryInfo targetDirector = null;

            try
            {
                // The DirectoryInfo constructor throws on a null path or invalid characters;
                // Initialize then logs the path and fails before creating anything.
                targetDirector = new DirectoryInfo(this.targetPath);
            }
            catch (Exception e)
            {
                Logging.Error(className, "Initialize", targetPath, e);
                return false;
            }

            // A missing folder still gets a controller, handles and a running thread but no
            // FileSystemWatcher, so no events are ever queued and SuspendWatch and ResumeWatch
            // return false.
            bool isRoot = targetDirector.Exists;
            // FolderWatcherの生成と初期化を実施する。
            if (isRoot)
            {
                try
                {
                    // Failing to list the folder aborts Initialize with false before any watcher,
                    // handle or thread exists; only FileInfo entries in the listing are considered
                    // below.
                    FileSystemInfo[] entries = targetDirector.GetFileSystemInfos();
                    if (entries != null && 0<entries.Length)
                    {
                        // 管理ファイルを削除しておく
                        foreach (FileSystemInfo entry in entries)
                        {
                            if (entry is FileInfo)
                            {
                                if (FileOperationUtilities.IsManageResevationFile(entry.FullName))
                                {
                                    try
                                    {
                                        // Clearing the attributes first lets Delete remove files
                                        // marked read-only; a failure on one file is logged and
                                        // the loop moves on to the next.
                                        entry.Attributes = FileAttributes.Normal;
                                        entry.Delete();
                                    }
                                    catch (Exception e)
                                    {
                                        // 読み込み専用であるかテンポラリ中など
                                        Logging.Error(className, "Initialize", entry.FullName, e);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Error(className, "Initialize", string.Empty, e);
                    return false;
                }

                try
                {
                    // The watcher is created here, but events are enabled only after the handlers
                    // are attached and the thread is running, so no callback can fire before there
                    // is a queue and a consumer.
                    myFileSystemWatcher = new FileSystemWatcher(targetPath, WATCH_FILTER);
                }
                catch (Exception e)
                {
                    Logging.Error(className, "Initialize", targetPath, e);
                    return false;
                }
            }

            // Created whether or not the folder exists, so the notice wrappers work even for a
            // missing folder.
            myNotifyEventControler = new NotifyEventControler();

            // 待機ハンドラ
            waitHandles = new ManualResetEvent[(int)WaitHandleKind.WaitHandleNum];
            // Both events start unsignalled, so the new thread blocks in WaitAny until the first
            // queued file event or Terminate.
            for (int i = 0; i < (int)WaitHandleKind.WaitHandleNum; i++)
            {
                waitHandles[i] = new ManualResetEvent(false);
            }

            // スレッドの作成
            try
            {
                extractionThread = new Thread(new System.Threading.ThreadStart(ExtractionThread));
            }
            catch (Exception e)
            {
                Logging.Error(className, "Initialize", string.Empty, e);
                // Terminate disposes the watcher created above and drops the controller;
                // extractionThread is still null here, so no Join is attempted.
                Terminate();
                return false;
            }

            // スレッドを起動
            extractionThread.Start();

            // フォルダが存在する場合のみ
            if (isRoot)
            {
                // 変化の通知範囲 (ファイル名、最終書き込み日時、最終アクセス日時)
                myFileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
                // ハンドラを追加
                myFileSystemWatcher.Changed += new FileSystemEventHandler(OnFileWatchChanged);
                // Created, Changed and Deleted share one handler; the ChangeType carried in the
                // event args selects the processing path later in ExtractionThread.
                myFileSystemWatcher.Created += new FileSystemEventHandler(OnFileWatchChanged);
                myFileSystemWatcher.Deleted += new FileSystemEventHandler(OnFileWatchChanged);
                myFileSystemWatcher.Error += new ErrorEventHandler(OnFileWatchError);

                // From here on, watcher callbacks run on thread-pool threads concurrently with the
                // extraction thread, which is why the handler and the wake-up code take local
                // snapshots and locks.
                myFileSystemWatcher.EnableRaisingEvents = true;
            }

            Logging.Info(className, "Initialize", targetPath);
            return true;
        }

        /// <summary>
        /// The watcher is turned off first so no new events are queued; the end event is then set
        /// and Join waits without timeout for the thread to finish its current event and any 50 ms
        /// sleep.
        /// </summary>
        internal void Terminate()
        {
            try
            {
                if (myFileSystemWatcher != null)
                {
                    if (myFileSystemWatcher.EnableRaisingEvents)
                    {
                        myFileSystemWatcher.EnableRaisingEvents = false;
                    }
                    myFileSystemWatcher.Dispose();
                    myFileSystemWatcher = null;
                }
            }
            catch (Exception e)
            {
                // Each stage has its own try block, so a failure while disposing the watcher still
                // lets the thread be stopped.
                Logging.Error(className, "Terminate", "myFileSystemWatcher.EnableRaisingEvents", e);
            }

            try
            {
                if (this.extractionThread != null)
                {
                    ExitExtraction();
                    this.extractionThread.Join();
                    this.extractionThread = null;
                }
            }
            catch (Exception e)
            {
                Logging.Error(className, "Terminate", "ExitExtraction", e);
            }

            if (waitHandles != null)
            {
                for (int i = 0; i < waitHandles.Length; i++)
                {
                    // Once the handles are nulled and the controller dropped, all notice wrappers
                    // return immediately and the Get methods hand back null lists.
                    waitHandles[i] = null;
                }
            }
            myNotifyEventControler = null;
        }
        /// <summary>
        /// Returns false when there is no watcher, either because the folder was missing at
        /// Initialize or Terminate has run, or when disabling throws; callbacks already in flight
        /// are dropped because OnFileWatchChanged rechecks EnableRaisingEvents.
        /// </summary>
        internal bool SuspendWatch()
        {
            if (null == myFileSystemWatcher)
            {
                return false;
            }

            bool result = true;
            try
            {
                myFileSystemWatcher.EnableRaisingEvents = false;
            }
            catch (Exception e)
            {
                Logging.Error(className, "SuspendWatch", string.Empty, e);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Changes made while the watcher was disabled are not reported once it is enabled again.
        /// </summary>
        internal bool ResumeWatch()
        {
            if (null == myFileSystemWatcher)
            {
                return false;
            }

            bool result = true;
            try
            {
                myFileSystemWatcher.EnableRaisingEvents = true;
            }
            catch (Exception e)
            {
                Logging.Error(className, "ResumeWatch", string.Empty, e);
                result = false;
            }
            return result;
        }

        /**
         * 追加資源を登録する。
         */
        internal void RegisterAddNotice(WorkItemProperties item)
        {
            // Each Register, Remove and Get wrapper forwards to the controller and silently does
            // nothing when it is absent, which is the case before Initialize and after Terminate.
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.RegisterAddNotice(item);
        }
        /**
         * この資源の追加確認を削除する。
         */
        internal void RemoveAddNotice(WorkItemProperties item)
        {
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.RemoveAddNotice(item);
        }
        /**
         * 追加確認の要求を取得する。
         */
        internal void GetAddNotice(bool remove, out List<WorkItemProperties> itemList)
        {
            // The caller receives null rather than an empty list when there is no controller, so
            // callers must check for null; the same holds for the other Get methods.
            itemList = null;
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.GetAddNotice(remove, out itemList);
        }

        /**
         * 変更資源を登録する。
         */
        internal void RegisterChangeNotice(WorkItemProperties item)
        {
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.RegisterChangeNotice(item);
        }
        /**
         * この資源の変更確認を削除する。
         */
        internal void RemoveChangeNotice(WorkItemProperties item)
        {
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.RemoveChangeNotice(item);
        }
        /**
         * 変更確認の要求を取得する。
         */
        internal void GetChangeNotice(bool remove, out List<WorkItemProperties> itemList)
        {
            itemList = null;
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.GetChangeNotice(remove, out itemList);
        }

        /**
         * 削除資源を登録する。
         */
        internal void RegisterDeleteNotice(WorkItemProperties item)
        {
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.RegisterDeleteNotice(item);
        }
        /**
         * この資源の削除確認を削除する。
         */
        internal void RemoveDeleteNotice(WorkItemProperties item)
        {
            if (null == myNotifyEventControler)
            {
                return;
            }
            // This calls RemoveDeleteNotice.
            myNotifyEventControler.RemoveDeleteNotice(item);
        }
        /**
         * 削除確認の要求を取得する。
         */
        internal void GetDeleteNotice(bool remove, out List<WorkItemProperties> itemList)
        {
            itemList = null;
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.GetDeleteNotice(remove, out itemList);
        }

        /**
         * 資源以外を登録する。
         */
        internal void RegisterOtherNotice(string path)
        {
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.RegisterOtherNotice(path);
        }
        /**
         * 別資源の確認を削除する。
         */
        internal void RemoveOtherNotice(string path)
        {
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.RemoveOtherNotice(path);
        }
        /**
         * 別資源の確認の要求を取得する。
         */
        internal void GetOtherNotice(bool remove, out List<string> itemList)
        {
            itemList = null;
            if (null == myNotifyEventControler)
            {
                return;
            }
            myNotifyEventControler.GetOtherNotice(remove, out itemList);
        }

        private void WatchReservationFile()
        {
        }

        /**
         * フォルダ変更イベントの抽出スレッド。
         * 起動イベントまたは終了イベントのいずれかが立つまで待機し、
         * 起動された場合は登録されているフォルダ変更イベントを順に処理する。
         */
        private void ExtractionThread()
        {
            // The outer loop blocks until either event is set, then drains the queue in the inner
            // loop.
            while (true)
            {
                try
                {
                    // イベント通知待ち
                    int result = WaitHandle.WaitAny(waitHandles);
                    // 終了？
                    if (result == (int)WaitHandleKind.EndExtractionEvent)
                    {
                        // WaitAny returns the lowest index among signalled handles, so when both
                        // events are set the end event at index 0 wins and anything still queued
                        // is left unprocessed.
                        return;
                    }
                    // Resetting before draining means an event queued during the drain sets the
                    // start event again and causes one more pass instead of being lost.
                    lock (waitSync)
                    {
                        // イベントのリセット
                        waitHandles[(int)WaitHandleKind.StartExtractionEvent].Reset();
                    }
                }
                catch (Exception e)
                {
                    // Any exception while waiting ends the thread.
                    Logging.Error(className, "ExtractionThread", string.Empty, e);
                    // user process abort
                    return;
                }
                while (true)
                {
                    // スレッド停止の指令があるか？
                    lock (waitSync)
                    {
                        try
                        {
                            // WaitOne(0, false) polls without blocking, so Terminate is honoured
                            // between events even when the queue is long.
                            if (waitHandles[(int)WaitHandleKind.EndExtractionEvent].WaitOne(0, false))
                            {
                                return;
                            }
                        }
                        catch (Exception e)
                        {
                            Logging.Error(className, "ExtractionThread", string.Empty, e);
                            waitHandles[(int)WaitHandleKind.EndExtractionEvent].Set();
                            return;
                        }
                    }

                    FileSystemEventArgs waitEventArgs;
                    // Either a false return or a null args object ends the drain and sends the
                    // thread back to waiting.
                    if (false == myNotifyEventControler.GetFolderChangedEvents(out waitEventArgs) || (null == waitEventArgs))
                    {
                        break;
                    }
                    // Change types other than these three fall through without any action.
                    switch (waitEventArgs.ChangeType)
                    {
                        case WatcherChangeTypes.Changed:
                            {
                                OnFileChanged(waitEventArgs);
                                break;
                            }
                        case WatcherChangeTypes.Created:
                            {
                                OnFileCreated(waitEventArgs);
                                break;
                            }
                        case WatcherChangeTypes.Deleted:
                            {
                                OnFileDeleted(waitEventArgs);
                                break;
                            }
                    }

                    // The 50 ms pause follows every processed event, so a burst of N events takes
                    // at least N × 50 ms; for example, 20 queued files take at least one second.
                    Thread.Sleep(EXTRACT_WAIT_TIME);
                }
            }
        }

        /// <summary>
        /// Tries three ways in order: build the item from management info, then from the file
        /// itself, and finally report folderattr.xml files as other notices; anything else is
        /// ignored.
        /// </summary>
        private void OnFileChangedAndAdded(FileSystemEventArgs waitEventArgs)
        {
            // 管理ファイルは解析しない
            if (FileOperationUtilities.IsManageResevationFile(waitEventArgs.FullPath))
            {
                return;
            }

            // まず、managefileから作れるか試行
            // managefileからなくて、直接ファイルから作って更新する場合がある
            WorkItemProperties workItem = null;
            string fileName = waitEventArgs.FullPath;
            // The extension comparison is case-insensitive and the cut is a fixed four characters;
            // for example, a 20-character path ending in the management extension becomes its
            // first 16 characters, naming the file that the management data describes.
            if (fileName.Length > 4 && Path.GetExtension(fileName).ToUpper() == DictationXML.MANAGE_FILE_EXT.ToUpper())
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }
            // Leaves workItem null when no item can be made from management info, which selects
            // the original-file path below.
            FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(fileName, targetType, out workItem);

            if (null != workItem)
            {
                WorkItemProperties oldItem = null;

                Folder folder;
                // Locks are taken as PCFolderRootSync, then folder.workItemSync, the same order
                // used at each place in this class.
                lock (FileOperation.Instance.Processor.PCFolderRootSync)
                {
                    // フォルダ設定が取得できない
                    folder = FileOperation.Instance.Processor.GetFolder(this.targetPath);
                    // With no folder or no WorkItems collection, the new item is discarded and no
                    // notice is raised.
                    if (null == folder || null == folder.WorkItems)
                    {
                        return;
                    }

                    // ロックを取る
                    lock (folder.workItemSync)
                    {
                        // 古い情報（無い場合がある）をおぼえておく
                        folder.WorkItems.TryGetValue(workItem.GetHashKey(), out oldItem);

                        // The lookup made just before this write decides the notice: no earlier
                        // entry under the hash key gives an add notice, and an existing one gives
                        // a change notice, while the indexer write replaces any old entry.
                        folder.WorkItems[workItem.GetHashKey()] = workItem;
                    }
                }
                // イベントを通知
                if (null==oldItem)
                {
                    // Notices are registered only after both locks are released.
                    RegisterAddNotice(workItem);
                }
                else
                {
                    RegisterChangeNotice(workItem);
                }

                return;
            }

            // ファイル監視を止める
            bool mustRestart = false;
            // NotifyFilter includes LastWrite and LastAccess, so the watcher is disabled while the
            // original file is read to keep that reading from raising new events.
            try
            {
                mustRestart = false;
                // mustRestart records whether the watcher was enabled, so a watcher that
                // SuspendWatch had turned off stays off afterwards.
                if (null != myFileSystemWatcher)
                {
                    // 現在の有効状態を覚えておく
                    mustRestart = myFileSystemWatcher.EnableRaisingEvents;
                    // 一時無効にします
                    myFileSystemWatcher.EnableRaisingEvents = false;
                }

                try
                {
                    FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(waitEventArgs.FullPath, targetType, extentions, out workItem);
                }
                finally
                {
                    // 復活させます
                    if (null != myFileSystemWatcher)
                    {
                        // The previous state is restored even if MakeNew throws.
                        myFileSystemWatcher.EnableRaisingEvents = mustRestart;
                    }
                }
            }
            catch (Exception e)
            {
                // On failure workItem keeps whatever value it had before, which then leads to the
                // folderattr check below.
                Logging.Error(className, "OnFileChangedAndAdded", string.Empty, e);
            }

            // 更新された情報を登録する。
            if (null != workItem)
            {
                lock (FileOperation.Instance.Processor.PCFolderRootSync)
                {
                    Folder folder = FileOperation.Instance.Processor.GetFolder(this.targetPath);
                    if (null == folder || null == folder.WorkItems)
                    {
                        return;
                    }

                    // ロックを取る
                    lock (folder.workItemSync)
                    {
                        // Unlike the management-info path, this path always raises an add notice,
                        // even when an entry under the same key was replaced.
                        folder.WorkItems[workItem.GetHashKey()] = workItem;
                    }
                }
                RegisterAddNotice(workItem);
                return;
            }

            // workItem update failed... このファイルはワークアイテムデータではない
            // これがフォルダの情報だとすれば、通知します
            if ("folderattr.xml" == waitEventArgs.Name.ToLower() || "folderattr.xml.optionxml" == waitEventArgs.Name.ToLower())
            {
                // The file name is lowercased before it is compared, so FolderAttr.XML also
                // matches; the full path is what goes into the other-notice list.
                RegisterOtherNotice(waitEventArgs.FullPath);
                return;
            }

            // 無視
        }
        /**
         * ファイルが変更された時に呼出される関数
         */
        private void OnFileChanged(FileSystemEventArgs waitEventArgs)
        {
            // Changed and Created events take the same path, and the add-or-change decision is
            // made from the folder's existing entries.
            OnFileChangedAndAdded(waitEventArgs);
        }

        /**
         * ファイルが作成された時に呼び出される関数
         */
        private void OnFileCreated(FileSystemEventArgs waitEventArgs)
        {
            OnFileChangedAndAdded(waitEventArgs);
        }
        /**
         * ファイルが削除された時に呼び出される関数
         */
        private void OnFileDeleted(FileSystemEventArgs waitEventArgs)
        {
            // 管理ファイルは解析しない
            if (FileOperationUtilities.IsManageResevationFile(waitEventArgs.FullPath))
            {
                // Management files are skipped on deletion just as they are on change and create.
                return;
            }

            WorkItemProperties workItem = null;
            Folder folder;
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                folder = FileOperation.Instance.Processor.GetFolder(this.targetPath);
                if (null == folder || null == folder.WorkItems)
                {
                    return;
                }
                // The lookup uses the event's full path as the dictionary key, so only items whose
                // hash key equals that path are found and removed.
                folder.WorkItems.TryGetValue(waitEventArgs.FullPath, out workItem);
                if (null == workItem)
                {
                    // ワークアイテムリストに登録されていないファイル
                    return;
                }
                lock (folder.workItemSync)
                {
                    try
                    {
                        // A failure to remove the entry is logged, and the delete notice is still
                        // raised below.
                        folder.WorkItems.Remove(workItem.GetHashKey());
                    }
                    catch (Exception e)
                    {
                        Logging.Error(className, "OnFileDeleted", string.Empty, e);
                    }
                }
            }

            // 削除イベントを通知
            if (null != workItem)
            {
                // The delete notice is raised after both locks are released.
                RegisterDeleteNotice(workItem);
            }
        }

        /**
         * 監視フォルダ内のファイルが変更、作成、または削除された時に呼び出される。
         * 対象となる変更イベントを登録し、抽出スレッドを起こす。
         * 
         * @param source
         * @param e
         * 変更イベント
         */
        private void OnFileWatchChanged(object source, FileSystemEventArgs e)
        {
            // 抑制されている場合、何もしない
            FileSystemWatcher watcher = this.myFileSystemWatcher;
            // The field is read once into a local, so a concurrent Terminate that sets it to null
            // cannot cause a failure between the check and the use; a disabled watcher means
            // events already in flight are dropped.
            if (null == watcher || false == watcher.EnableRaisingEvents)
            {
                return;
            }

            // 管理ファイルに変更はチェックしない
            if (FileOperationUtilities.IsManageResevationFile(e.FullPath))
            {
                return;
            }

            // もし登録ファイルがあれば、チェックしない。
            string resvName = FileOperationUtilities.GetManagementResvFileName(e.FullPath);
            // An existing reservation file for the path, named by GetManagementResvFileName,
            // suppresses the event.
            if (File.Exists(resvName))
            {
                return;
            }

            // リネーム目的の一時ファイルも無視
            string fileName = System.IO.Path.GetFileName(e.FullPath);
            // File names starting with "~$" are skipped.
            if (fileName.StartsWith("~$"))
            {
                return;
            }

            // 抽出スレッドを待機状態から起こすために、待ち解除フラグを立てる。
            // ExtractionThread() は通常は、WaitHandle.WaitAny(waitHandles) で待機しているのだが、
            // ここでイベントが立つと、それが解除される。
            NotifyEventControler controler = this.myNotifyEventControler;
            // The controller is snapshotted for the same reason as the watcher, since Terminate
            // sets it to null from another thread.
            if (null == controler)
            {
                return;
            }
            // The event is queued before the start event is set, so the woken thread always finds
            // it in the controller's queue.
            controler.RegisterFolderChangedEvents(e);
            WakeupExtraction();
        }
        /**
         * フォルダ監視でエラーが発生した時に呼び出される関数
         */
        private void OnFileWatchError(object source, ErrorEventArgs e)
        {
        }
    }
}
