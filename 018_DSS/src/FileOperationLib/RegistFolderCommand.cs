/*
 * Registers a folder under a parent folder reference through the shared FileOperation processor,
 * then walks its sub-directories on a background thread and registers each one, depth by depth.
 * Start validates the arguments, registers the folder itself, raises the add notices and launches
 * RegistSubFolderThread. Cancel signals stopEvent, which the thread polls between directories. The
 * status field is shared by the caller and the worker thread: Start moves it from Ready to
 * Processing, and it ends as Completed or Canceled. Because Start refuses any status other than
 * Ready, an instance runs at most once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// フォルダ登録のコマンドクラス
    /// </summary>
    class RegistFolderCommand : IFoCommand
    {
        /// <summary>
        /// クラス名
        /// </summary>
        protected const string className = "RegistFolderCommand";
        /// <summary>
        /// 登録先の親フォルダー
        /// </summary>
        protected FolderReference parentFolder = null;
        /// <summary>
        /// 表示を行うフォルダー名
        /// </summary>
        protected string displayName = string.Empty;
        /// <summary>
        /// 登録するフォルダのパス
        /// </summary>
        protected string folderPath = string.Empty;
        /// <summary>
        /// サブフォルダを全て
        /// </summary>
        protected bool registAllSubFolders = false;
        /// <summary>
        /// ステータス
        /// </summary>
        protected FoCommandStatus status = FoCommandStatus.Ready;
        /// <summary>
        /// 処理スレッド
        /// </summary>
        protected Thread procThread = null;
        /// <summary>
        /// 処理中止要求フラグ
        /// </summary>
        protected AutoResetEvent stopEvent = new AutoResetEvent(false);

        /// <summary>
        /// 空コンストラクタ使用禁止
        /// </summary>
        protected RegistFolderCommand()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親フォルダ</param>
        /// <param name="displayName">表示を行うフォルダー名</param>
        /// <param name="path">登録するフォルダのパス</param>
        internal RegistFolderCommand(FolderReference parent, string displayName, string path)
        {
            // Null names and paths become empty strings, so Start rejects them with
            // Error_InvalidArgument instead of failing later.
            this.parentFolder = parent;
            this.displayName = (displayName != null) ? displayName : string.Empty;
            this.folderPath = (path != null) ? path : string.Empty;
        }

        /// <summary>
        /// コマンドを実行する
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode Start()
        {
            // The parent, display name and path are all required. This check comes before the busy
            // check, so a bad command returns Error_InvalidArgument whatever its status.
            if (parentFolder == null || string.IsNullOrEmpty(displayName) || string.IsNullOrEmpty(folderPath))
            {
                return ResultCode.Error_InvalidArgument;
            }
            if (status != FoCommandStatus.Ready)
            {
                return ResultCode.Error_Busy;
            }

            // Under a virtual parent the new folder is registered as a custom folder; otherwise it
            // is registered as a sub-folder.
            FolderType ftype = FolderType.SubFolder;

            //対象フォルダが仮想フォルダ配下にあるならカスタムフォルダとして登録
            if (FileOperation.Instance.Processor.IsVirtualFolder(parentFolder.FolderType))
            {
                ftype = FolderType.CustomFolder;
            }

            // Start returns the result of this registration call whether or not the worker thread
            // later starts.
            ResultCode res = FileOperation.Instance.Processor.RegisterNewFolder(parentFolder, ftype, displayName, folderPath, true, false);
            if (res == ResultCode.NoError)
            {
                //アクセスチェックフラグセット
                FileOperation.Instance.Processor.UpdateAccessCheckFolder();

                //通知を行う
                SyncNotify notify = new SyncNotify();
                notify.AddFolderNotice();

                //スレッド起動
                status = FoCommandStatus.Processing;
                // The thread is created only when none exists. stopEvent is reset first, so a
                // signal left by an earlier Cancel does not stop the new walk at its first
                // directory.
                if (procThread == null)
                {
                    stopEvent.Reset();
                    try
                    {
                        procThread = new Thread(new ThreadStart(RegistSubFolderThread));
                        // A background thread does not keep the process alive, and the priority is
                        // lowered relative to normal threads.
                        procThread.IsBackground = true;
                        procThread.Priority = ThreadPriority.BelowNormal;
                        procThread.Start();
                    }
                    catch (Exception ex)
                    {
                        // If the thread cannot start, procThread is cleared and the error is
                        // logged. The folder itself stays registered.
                        procThread = null;
                        Log.Logging.Error(className, "Start", "Thread.Start()", ex);
                    }
                }
            }

            return res;
        }
        /// <summary>
        /// コマンドをキャンセルする
        /// </summary>
        /// <returns></returns>
        public ResultCode Cancel()
        {
            // Cancel does something only when a worker thread was created; otherwise it returns
            // NoError at once.
            if (procThread != null)
            {
                //停止要求
                stopEvent.Set();
                try
                {
                    // The loop polls status every 100 ms for up to 30 rounds. A worker that does
                    // not leave Processing on its own gets about three seconds before it is
                    // aborted and marked Canceled.
                    for (int i = 0; i < 30; i++)
                    {
                        if (status != FoCommandStatus.Processing)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                    if (status == FoCommandStatus.Processing)
                    {
                        procThread.Abort();
                        status = FoCommandStatus.Canceled;
                    }
                }
                catch
                {
                    //処理なし
                }
            }

            // Cancel reports NoError in every case, including after an abort or a swallowed
            // exception.
            return ResultCode.NoError;
        }

        /// <summary>
        /// コマンドのステータスを取得する
        /// </summary>
        public FoCommandStatus Status
        {
            get { return status; }
        }

        /// <summary>
        /// サブフォルダ登録を実際に行うスレッド
        /// </summary>
        protected void RegistSubFolderThread()
        {
            // dirList holds the directories of the current depth and chldList collects the next
            // depth, so the walk is breadth-first. noticeFlag records that something was
            // registered since the last add notice.
            List<string> dirList = new List<string>();
            List<string> chldList = new List<string>();
            bool noticeFlag = false;    //「追加通知」フラグ

            try
            {
                dirList = new List<string>(Directory.GetDirectories(folderPath));

                // fType is used only for the FolderReference built for each parent; the folders
                // themselves are registered as SubFolder below. On the first depth the parent
                // counts as a custom folder when the command's parent is virtual, and fType is
                // reset to SubFolder after the first pass.
                FolderType fType = FolderType.SubFolder;

                //対象フォルダが仮想フォルダ配下にあるならカスタムフォルダとして登録
                if (FileOperation.Instance.Processor.IsVirtualFolder(parentFolder.FolderType))
                {
                    fType = FolderType.CustomFolder;
                }

                // Each pass handles one depth, and the loop ends when a pass queues no children.
                // With registAllSubFolders false, only the immediate sub-directories of folderPath
                // are processed.
                while (dirList.Count > 0)
                {
                    string currParentPath = Path.GetDirectoryName(dirList[0]);
                    FolderReference parent = new FolderReference(currParentPath, fType);

                    foreach (string accessPath in dirList)
                    {
                        // stopEvent is an auto-reset event checked with a zero timeout, so the
                        // test never blocks and consumes the signal when it sees it.
                        if (stopEvent.WaitOne(0, false))
                        {
                            status = FoCommandStatus.Canceled;
                            break;
                        }

                        // Directories that disappeared after they were listed are skipped.
                        if (Directory.Exists(accessPath))
                        {
                            // Entries with the same parent are contiguous in dirList, because each
                            // listing is added in one piece. A change of parent path therefore
                            // starts a new group: a new FolderReference is built and any pending
                            // add notice for the previous group is sent. For example, with
                            // children of folderPath/B and folderPath/C queued, the notice for B's
                            // additions fires at the first entry under C.
                            if (currParentPath != Path.GetDirectoryName(accessPath))
                            {
                                currParentPath = Path.GetDirectoryName(accessPath);
                                parent = new FolderReference(currParentPath, fType);
                                if (noticeFlag)
                                {
                                    //「追加通知」送信
                                    AddFolderNotice();
                                    noticeFlag = false;
                                }
                            }

                            string fName = Path.GetFileName(accessPath);

                            //既に登録済みなら無視
                            if (FileOperation.Instance.Processor.GetFolder(accessPath) != null)
                            {
                                // A folder already known to the processor is skipped, and its own
                                // sub-directories are then not queued.
                                continue;
                            }

                            //フォルダを登録する
                            ResultCode res = FileOperation.Instance.Processor.RegisterNewFolder(parent, FolderType.SubFolder, fName, accessPath, true, false);
                            if (res == ResultCode.NoError)
                            {
                                //全てのサブフォルダ対象ならその下位フォルダを取得する
                                if (registAllSubFolders)
                                {
                                    // Only folders registered in this pass add their children to
                                    // the next depth.
                                    chldList.AddRange(Directory.GetDirectories(accessPath));
                                }

                                noticeFlag = true;
                            }
                        }
                    }

                    // Sends the notice for the last group of this depth before moving to the next
                    // one.
                    if (noticeFlag)
                    {
                        //「追加通知」送信
                        AddFolderNotice();
                        noticeFlag = false;
                    }

                    //次の対象を取得
                    dirList = new List<string>(chldList.ToArray());
                    chldList = new List<string>();

                    //ルートフォルダかどうかで、指定フォルダをルートかそれ以外とする
                    fType = FolderType.SubFolder;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the walk and is logged, for example one from
                // Directory.GetDirectories on a missing or inaccessible directory; the status is
                // still settled below.
                Log.Logging.Error(className, "RegistSubFolderThread", string.Empty, ex);
            }

            // Only a Processing status becomes Completed, so a Canceled status set by the walk or
            // by Cancel is kept.
            if (status == FoCommandStatus.Processing)
            {
                status = FoCommandStatus.Completed;
            }
        }

        /// <summary>
        /// フォルダ（PC/CF){追加通知を行う
        /// </summary>
        protected void AddFolderNotice()
        {
            // The event carries every registered PC folder reference, not only the ones just
            // added, with the change type AddFolder.
            List<FolderReference> refList = null;

            //現在登録されているフォルダリストのうち「ローカルフォルダ」のリストを作成し、
            //フォルダのステータスが変更されたことを表すイベントにデータを渡す
            FileOperation.Instance.Processor.GetAllPCFolderReferences(out refList);
            FolderStatusChangedEventArgs eArgs = new FolderStatusChangedEventArgs();
            eArgs.targetFolders = refList;
            eArgs.changeType = FolderStatusChangedType.AddFolder;

            //オブザーバーへ通知する
            try
            {
                // The event is raised only when FileOperation reports it enabled. Exceptions from
                // observers are logged and do not reach the worker thread.
                if (FileOperation.Instance.IsEnablePCFolderAddedEvent() == true)
                {
                    FileOperation.Instance.PCFolderAddedInvoke(eArgs);
                }
            }
            catch (Exception ex)
            {
                Log.Logging.Error(className, "AddFolderNotice", string.Empty, ex);
            }
        }
 
    }
}
