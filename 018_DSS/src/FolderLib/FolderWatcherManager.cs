/*
 * Keeps one shared manager that watches registered folder trees and feeds each file or subfolder
 * change, one at a time, to the folder and work-item handling of FileOperation.Instance.Processor.
 * AddFolder and RemoveFolder keep a reference-counted table of WatchInfo entries keyed by
 * normalized, lower-cased path, each wrapping two recursive FileSystemWatcher objects, and the
 * first AddFolder starts a single background thread. Watcher callbacks run on the watchers' own
 * threads; they only filter, rewrite and enqueue a WatcherEvent, putting it on waitQueue while its
 * folder is paused or a management reservation file exists and on eventQueue otherwise. The
 * background thread builds and disposes watchers, re-sorts waitQueue on every pass and dispatches
 * eventQueue entries to the file and directory handlers. lockFolder guards the path, pause and
 * terminate lists, and lockQueue guards both queues.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using DSS.DictationLib;
using DSS.DictationXMLLib;

namespace DSS.FolderLib
{
	#region FolderWatcher操作クラス

	/// <summary>
	/// Single shared instance, reached through GetInstance and torn down through ReleaseInstance,
	/// which RemoveFolder calls when folderList becomes empty.
	/// </summary>
	internal class FolderWatcherManager : IDisposable
	{
		private const string className = "FolderWatcherManager";
		/// <summary>
		/// File names compared case-insensitively by IsFolderAttribute and IsTargetFile; changes to
		/// them are reported to the owning Folder through RegisterOtherNotice instead of producing
		/// work items.
		/// </summary>
		internal const string folderAttribute = "folderattr.xml";
		internal const string folderAttributeOpt = folderAttribute + ".optionxml";

		/// <summary>
		/// Milliseconds: the worker thread waits this long on stopEvent at the top of each pass and
		/// again after each dispatched event, so it both paces the loop and bounds how late a stop
		/// request is noticed.
		/// </summary>
		private const int WAIT_TIME = 50;

		/// <summary>
		/// スレッド終了用シグナル
		/// </summary>
		private System.Threading.AutoResetEvent stopEvent = new System.Threading.AutoResetEvent(false);

		#region 監視パス情報、処理用変数等
		/// <summary>
		/// Created lazily by GetInstance and cleared by ReleaseInstance before Dispose runs, so a
		/// later GetInstance builds a fresh manager.
		/// </summary>
		private static FolderWatcherManager instance = null;

		/// <summary>
		/// ウォッチャー情報リスト<br/>
		/// key:パス名
		/// </summary>
		private Dictionary<string, WatchInfo> folderList = new Dictionary<string, WatchInfo>();

		/// <summary>
		/// パス非監視リスト<br/>
		/// key : パス名, value : 一時停止回数<br/>
		/// 一時停止した（呼んだ）回数分再開を呼ばないとイベント処理を再開しない、という仕様になっています<br/>
		/// ロックオブジェクトは"lockFolder"を使用すること
		/// </summary>
		private Dictionary<string, int> pauseFolderList = new Dictionary<string, int>();

		/// <summary>
		/// リソース開放対象のリスト
		/// </summary>
		private List<WatchInfo> terminateList = new List<WatchInfo>();

		/// <summary>
		/// ウォッチ用データアクセスロックオブジェクト
		/// </summary>
		private object lockFolder = new object();
		#endregion

		#region ウォッチ実行スレッド、イベント用変数等
		/// <summary>
		/// 通知処理を行うスレッド
		/// </summary>
		private System.Threading.Thread watchEventThread = null;

		/// <summary>
		/// 通知処理用データアクセスロックオブジェクト
		/// </summary>
		private object lockQueue = new object();

		/// <summary>
		/// 待ちキュー<br/>
		/// 管理ファイル作成待ちなどで、まだイベント処理を行えない（処理が不完全な）ファイルの通知情報を保持するキューです
		/// </summary>
		private Queue<WatcherEvent> waitQueue = new Queue<WatcherEvent>();

		/// <summary>
		/// イベントキュー
		/// </summary>
		private Queue<WatcherEvent> eventQueue = new Queue<WatcherEvent>();

		/// <summary>
		/// Snapshot of one change notification, fixed after construction; string fields default to
		/// empty so handlers can call ToLower or IndexOf without null checks, and EventTime is the
		/// moment the object was built, which the worker uses to expire held events.
		/// </summary>
		internal class WatcherEvent
		{
			/// <summary>
			/// 操作タイプ
			/// </summary>
			private WatcherChangeTypes changeType;

			/// <summary>
			/// True only for events built by the directory watcher's handlers; the worker thread
			/// uses it to choose directory handlers over file handlers.
			/// </summary>
			private bool isDirectory = false;

			/// <summary>
			/// フルパス名
			/// </summary>
			private string fullPath = string.Empty;

			/// <summary>
			/// ファイル名
			/// </summary>
			private string name = string.Empty;

			/// <summary>
			/// 変更前のフルパス
			/// </summary>
			private string oldFullPath = string.Empty;

			/// <summary>
			/// 変更前のファイル名
			/// </summary>
			private string oldName = string.Empty;

			/// <summary>
			/// イベント発生時間
			/// </summary>
			private DateTime eventTime = DateTime.Now;

			#region WatcherEvent コンストラクタ
			/// <summary>
			/// A null argument leaves the defaults: empty paths and the zero ChangeType value.
			/// </summary>
			public WatcherEvent(FileSystemEventArgs e)
			{
				if (e != null)
				{
					this.changeType = e.ChangeType;
					this.fullPath = e.FullPath;
					this.name = e.Name;
				}
			}

			/// <summary>
			/// Chains to the one-argument constructor, then marks the event as a directory change
			/// when e is not null.
			/// </summary>
			public WatcherEvent(FileSystemEventArgs e, bool isDir) : this(e)
			{
				if (e != null)
				{
					this.isDirectory = isDir;
				}
			}

			/// <summary>
			/// Also keeps the old path and name, which OnFileRenamed and OnDirectoryRenamed need.
			/// </summary>
			public WatcherEvent(RenamedEventArgs e)
			{
				if (e != null)
				{
					this.changeType = e.ChangeType;
					this.fullPath = e.FullPath;
					this.name = e.Name;
					this.oldFullPath = e.OldFullPath;
					this.oldName = e.OldName;
				}
			}

			public WatcherEvent(RenamedEventArgs e, bool isDir) : this(e)
			{
				if (e != null)
				{
					this.isDirectory = isDir;
				}
			}

			/// <summary>
			/// Used to rewrite or synthesize events, such as a rename turned into Changed or
			/// Deleted, or a reservation-file deletion turned into Changed on the management file;
			/// null strings become empty and the old path and name stay empty.
			/// </summary>
			public WatcherEvent(WatcherChangeTypes changeType, string fullPath, string name, bool isDir)
			{
				this.changeType = changeType;
				this.fullPath = ((fullPath != null) ? fullPath : string.Empty);
				this.name = ((name != null) ? name : string.Empty);
				this.isDirectory = isDir;
			}
			#endregion

			#region WatcherEvent プロパティ
			/// <summary>
			/// 操作タイプ
			/// </summary>
			public WatcherChangeTypes ChangeType
			{
				get { return this.changeType; }
			}

			public bool IsDirectory
			{
				get { return this.isDirectory; }
			}

			/// <summary>
			/// フルパス名
			/// </summary>
			public string FullPath
			{
				get { return this.fullPath; }
			}

			/// <summary>
			/// ファイル名
			/// </summary>
			public string Name
			{
				get { return this.name; }
			}

			/// <summary>
			/// 変更前のフルパス
			/// </summary>
			public string OldFullPath
			{
				get { return this.oldFullPath; }
			}

			/// <summary>
			/// 変更前のファイル名
			/// </summary>
			public string OldName
			{
				get { return this.oldName; }
			}

			/// <summary>
			/// イベント発生時間
			/// </summary>
			public DateTime EventTime
			{
				get { return this.eventTime; }
			}
			#endregion
		}

		/// <summary>イベントハンドラデリゲート</summary>
		internal delegate void FileWatchEventHandler(object sender, WatcherEvent arg);
		#endregion

		#region Constructor/Destructor
		private FolderWatcherManager()
		{
		}
		~FolderWatcherManager()
		{
		}
		#endregion

		/// <summary>
		/// インスタンス破棄など
		/// </summary>
		public void Dispose()
		{
			// Signal the worker first; it sees the signal at its next WaitOne, either at the top
			// of a pass or after the event it is dispatching.
			stopEvent.Set();

			// スレッドが終了するまで待機する
			if (watchEventThread != null)
			{
				try
				{
					Logging.Warn(className, "Dispose", "watchEventThread を終了待機します");
					// Waits up to 2000 ms; if the thread is still running, its state is logged and
					// it is aborted so Dispose does not stay blocked on a handler that hangs.
					if (watchEventThread.Join(2000) == false)
					{
						// 終了待機が2秒経過した場合はエラー
						// デッドロックが発生している可能性のあるスレッド情報
						string threadString = string.Empty;
						try
						{
							// Built inside its own try so that a failure while reading thread
							// state still leaves the error logged and the abort done.
							threadString =
								string.Format(" ApartmentState : {0} \r\n IsAlive : {1} \r\n IsBackground : {2} \r\n IsThreadPoolThread : {3} \r\n ThreadState : {4}"
									, Enum.GetName(typeof(System.Threading.ApartmentState), watchEventThread.GetApartmentState())
									, watchEventThread.IsAlive
									, watchEventThread.IsBackground
									, watchEventThread.IsThreadPoolThread
									, Enum.GetName(typeof(System.Threading.ThreadState), watchEventThread.ThreadState)
								);
						}
						catch (Exception)
						{
						}

						Logging.Error(className, "Dispose",
							">> デッドロックが発生する可能性がありました <<" +
							"\r\n----- [Detail] -----\r\n" +
							threadString + "\r\n" +
							"--------------------\r\n");

						watchEventThread.Abort();
					}
					Logging.Warn(className, "Dispose", "watchEventThread が終了しました");
				}
				catch (Exception)
				{
				}
				// Cleared so that AddFolder on this same object would start a new thread.
				watchEventThread = null;
			}

			// 監視情報等の除去
			lock (lockFolder)
			{
				// Disposes both active watchers and those waiting for termination under
				// lockFolder; each Dispose is wrapped so that one failing watcher does not stop
				// the rest.
				foreach(KeyValuePair<string, WatchInfo> pair in folderList)
				{
					try
					{
						pair.Value.Dispose();
					}
					catch (Exception)
					{
					}
				}
				folderList.Clear();
				// Pause counts are dropped together with the folders they referred to.
				pauseFolderList.Clear();
				foreach (WatchInfo info in terminateList)
				{
					try
					{
						info.Dispose();
					}
					catch (Exception)
					{
					}
				}
				terminateList.Clear();
			}
		}

		#region インスタンス破棄、取得
		/// <summary>
		/// インスタンスを取得する
		/// </summary>
		/// <returns>FolderWatcherManager</returns>
		public static FolderWatcherManager GetInstance()
		{
			// Lazily creates the shared instance on first call.
			if (instance == null)
			{
				instance = new FolderWatcherManager();
			}
			return instance;
		}

		/// <summary>
		/// インスタンスを破棄する
		/// </summary>
		public static void ReleaseInstance()
		{
			if (instance != null)
			{
				// instance is cleared before Dispose, so a GetInstance call made during or after
				// disposal gets a new manager rather than the one being torn down.
				FolderWatcherManager obj = instance;
				instance = null;
				obj.Dispose();
			}
		}
		#endregion

		/// <summary>
		/// フォルダを監視リストに追加する
		/// </summary>
		/// <param name="extensions">拡張子 ex : ".txt"</param>
		public ResultCode AddFolder(string folderPath, ArrayList extensions)
		{
			// An empty path returns InvalidParam without touching any list.
			if (string.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidParam;
			}

			List<string> liExtensions = new List<string>();
			// Normalize, then lower-case, so 'C:', 'c:\' and 'C:\' all map to the key 'c:\'.
			string folder = FolderPathPlastic(folderPath);	
			string key = folder.ToLower();
			ResultCode ret = ResultCode.Failed;
			try
			{
				if (extensions == null)
				{
					liExtensions = new List<string>();
				}
				else
				{
					// ToArray(typeof(string)) throws when the list holds a non-string; that is
					// logged and the empty list is kept, so the folder is still registered with no
					// extensions, which lets only folder-attribute files through IsTargetFile.
					liExtensions = new List<string>((string[])extensions.ToArray(typeof(string)));
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "AddFolder", folderPath, e);
			}

			lock (lockFolder)
			{
				try
				{
					// The first registration creates an uninitialized WatchInfo with
					// ReferenceCount 1, and the worker thread creates its FileSystemWatcher
					// objects later; repeat registrations only raise the count and keep the first
					// call's extensions.
					if (folderList.ContainsKey(key) == false)
					{
						WatchInfo info = new WatchInfo(folder);
						info.Extensions = liExtensions;
						info.Changed += new FileWatchEventHandler(this.OnFileWatchChanged);
						info.Error += new ErrorEventHandler(this.OnFileWatchError);
						this.folderList.Add(key, info);
					}
					else
					{
						this.folderList[key].ReferenceCount++;
					}
					ret = ResultCode.OK;

					// 監視実行スレッドを起動させる
					if (this.watchEventThread == null)
					{
						this.stopEvent.Reset();
						this.watchEventThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.WatchEventThread));
						this.watchEventThread.Name = "FolderWatcherManager - WatchEventThread";
						this.watchEventThread.IsBackground = true;
						this.watchEventThread.Priority = System.Threading.ThreadPriority.BelowNormal;
						this.watchEventThread.Start();
					}
				}
				catch (Exception e)
				{
					Logging.Error(className, "AddFolder", folderPath, e);
				}
			}

			// OK for both a new and a repeated registration; Failed only when an exception
			// occurred inside the lock.
			return ret;
		}

		/// <summary>
		/// 監視リストから対象フォルダを除去する
		/// </summary>
		public ResultCode RemoveFolder(string folderPath)
		{
			// An empty path returns InvalidParam.
			if (string.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidParam;
			}

			// Same normalization as AddFolder, so the key matches the one stored there.
			string key = FolderPathPlastic(folderPath).ToLower();
			ResultCode ret = ResultCode.Failed;
			lock (this.lockFolder)
			{
				try
				{
					if (this.folderList.ContainsKey(key))
					{
						// Each AddFolder needs one RemoveFolder: with ReferenceCount 2 the first
						// call only lowers it to 1. At 0 the entry moves to terminateList so that
						// the worker thread, not this caller, disposes the watchers.
						this.folderList[key].ReferenceCount--;
						if (this.folderList[key].ReferenceCount == 0)
						{
							this.terminateList.Add(this.folderList[key]);
							this.folderList.Remove(key);
						}

						// 監視停止情報削除
						List<string> dels = new List<string>();
						// Pause entries whose path starts with the key are removed even when other
						// references keep the folder registered, so pauses on the folder and below
						// it are forgotten.
						foreach (KeyValuePair<string, int> pair in this.pauseFolderList)
						{
							if (pair.Key.IndexOf(key) == 0)
							{
								dels.Add(pair.Key);
							}
						}
						foreach (string delkey in dels)
						{
							this.pauseFolderList.Remove(delkey);
						}

						ret = ResultCode.OK;
					}
					else
					{
						ret = ResultCode.NotFound;
					}
				}
				catch (Exception e)
				{
					Logging.Error(className, "RemoveFolder", folderPath, e);
				}
			}

			lock (this.lockQueue)
			{
				try
				{
					// 待ちキューから対象フォルダのファイルを削除
					Queue<WatcherEvent> list = new Queue<WatcherEvent>();
					while (this.waitQueue.Count > 0)
					{
						WatcherEvent e = this.waitQueue.Dequeue();
						if (e.FullPath.ToLower().IndexOf(key) != 0)
						{
							list.Enqueue(e);
						}
					}
					this.waitQueue = list;

					// キューから対象フォルダのファイルを削除
					list = new Queue<WatcherEvent>();
					while (this.eventQueue.Count > 0)
					{
						WatcherEvent e = this.eventQueue.Dequeue();
						if (e.FullPath.ToLower().IndexOf(key) != 0)
						{
							list.Enqueue(e);
						}
					}
					this.eventQueue = list;
				}
				catch (Exception e)
				{
					Logging.Error(className, "RemoveFolder", "remove queue", e);
				}
			}

			// When the last folder is gone the shared instance is released, which stops the worker
			// thread and disposes the remaining watchers, including the ones just moved to
			// terminateList.
			if (this.folderList.Count == 0)
			{
				ReleaseInstance();
			}

			return ret;
		}

		/// <summary>
		/// フォルダ監視機能用のクラスを取得する
		/// </summary>
		public FolderWatcher GetFolderWatcher(string folderPath)
		{
			// Returns null when the path is empty or not registered; the lookup is an exact match
			// on the normalized key, not a prefix match.
			FolderWatcher watcher = null;
			WatchInfo info = null;
			if (GetWatchInfo(out info, folderPath) == ResultCode.OK)
			{
				watcher = new FolderWatcher(info);
			}
			return watcher;
		}

		/// <summary>
		/// 監視を行うかどうかを設定する
		/// </summary>
		public ResultCode EnableWatch(string folderPath, bool enable)
		{
			// Passes GetWatchInfo's code through; enabling or disabling only toggles
			// EnableRaisingEvents on that folder's watchers and leaves queued events in place.
			WatchInfo info = null;
			ResultCode ret = GetWatchInfo(out info, folderPath);
			if (ret == ResultCode.OK)
			{
				info.EnableWatch = enable;
			}
			return ret;
		}

		/// <summary>
		/// フォルダ監視を一時停止する
		/// </summary>
		public ResultCode PauseWatch(string folderPath, bool pause)
		{
			// Pause counts nest: pause, pause, resume leaves the count at 1 and the folder still
			// held back, and a second resume removes the entry.
			if (string.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidParam;
			}
			ResultCode ret = ResultCode.Error;
			try
			{
				string folder = FolderPathPlastic(folderPath).ToLower();
				lock (this.lockFolder)
				{
					// The folder is accepted only if it is a registered folder or lies below one,
					// by prefix comparison against each key; otherwise the result stays Error and
					// nothing is recorded.
					foreach (KeyValuePair<string, WatchInfo> pair in this.folderList)
					{
						if (folder.IndexOf(pair.Key) == 0)
						{
							ret = ResultCode.OK;
							break;
						}
					}
					if (ret == ResultCode.OK)	// ウォッチ情報があるときだけ登録する
					{
						if (pause)
						{
							if (this.pauseFolderList.ContainsKey(folder))
							{
								this.pauseFolderList[folder]++;
							}
							else
							{
								this.pauseFolderList.Add(folder, 1);
							}
						}
						else
						{
							// Resuming a folder that has no pause entry changes nothing but still
							// returns OK.
							if (this.pauseFolderList.ContainsKey(folder))
							{
								this.pauseFolderList[folder]--;
								if (this.pauseFolderList[folder] <= 0)
								{
									this.pauseFolderList.Remove(folder);
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "PauseWatch", string.Empty, e);
			}
			return ret;
		}

		/// <summary>
		/// ウォッチ情報を取得する
		/// </summary>
		private ResultCode GetWatchInfo(out WatchInfo info, string folderPath)
		{
			// info is null on every return other than OK.
			info = null;

			if (String.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidParam;
			}

			string key = FolderPathPlastic(folderPath).ToLower();
			ResultCode ret = ResultCode.Failed;
			lock (this.lockFolder)
			{
				try
				{
					// Exact key lookup, so a subfolder of a watched folder returns Failed.
					if (this.folderList.ContainsKey(key))
					{
						info = this.folderList[key];
						ret = ResultCode.OK;
					}
				}
				catch (Exception e)
				{
					Logging.Error(className, "GetWatchInfo", string.Empty, e);
				}
			}
			return ret;
		}


		#region ファイル監視通知、通知キュー処理等
		/// <summary>
		/// 監視イベント処理スレッド
		/// </summary>
		private void WatchEventThread()
		{
			// Each pass checks for stop, sets up and tears down watchers, re-sorts waitQueue once
			// and then drains eventQueue; passes repeat until stopEvent is signaled or the abort
			// flag is raised.
			try
			{
				bool continueFlag = true;
				while (continueFlag == true)
				{
					// Returns true as soon as stopEvent is set, otherwise after WAIT_TIME; because
					// it is an AutoResetEvent, this wait consumes the signal.
					if (this.stopEvent.WaitOne(WAIT_TIME, false))
					{
						continueFlag = false;
						break;
					}

					// 強制終了
					if (FileOperation.Instance.IsAbortAddDictationProperty == true)
					{
						continueFlag = false;
						break;
					}

					// 未初期化、不要なフォルダ監視情報を取得する
					List<WatchInfo> list = new List<WatchInfo>();
					List<WatchInfo> termList = new List<WatchInfo>();
					lock (this.lockFolder)
					{
						foreach (KeyValuePair<string, WatchInfo> pair in this.folderList)
						{
							if (pair.Value.IsInitialized == false)
							{
								list.Add(pair.Value);
							}
						}
						termList.AddRange(this.terminateList);
						this.terminateList.Clear();
					}

					// フォルダ監視情報を初期化
					foreach (WatchInfo info in list)
					{
						// Initialize does nothing more for an entry already set up; an entry that
						// fails stays uninitialized and is collected again on the next pass.
						info.Initialize();
					}
					// フォルダ監視情報を破棄
					foreach (WatchInfo info in termList)
					{
						info.Dispose();
					}


					// 処理する通知キュー取得
					WatcherEvent[] waitQueues = new WatcherEvent[0];
					lock (this.lockQueue)
					{
						// The whole waitQueue is taken out and cleared, and each entry is then put
						// back or promoted, so held events are re-checked about every WAIT_TIME.
						waitQueues = this.waitQueue.ToArray();
						this.waitQueue.Clear();
					}


					// 監視一時停止中フォルダ、管理ファイル未作成対象から通知キューの再振り分け
					if (waitQueues.Length > 0)
					{
						List<string> lastFolders = new List<string>();
						List<string> LastRenames = new List<string>();

						WatcherEvent lastEvent = null;

						foreach (WatcherEvent arg in waitQueues)
						{
							// 時間切れは処理しない
							
							TimeSpan ts = DateTime.Now - arg.EventTime;
							// Held events expire after one hour; a negative age, from a clock set
							// back, also drops the entry.
							double wait = ts.TotalHours;
							if (wait < 0 || wait >= 1)
							{
								continue;
							}
							

							// Within one batch, renames are deduplicated by lower-cased new path,
							// while other events are skipped only when they repeat the previous
							// non-rename event with the same type and exact, case-sensitive path;
							// Changed a, Changed a, Changed b keeps the first and third.
							if (arg.ChangeType == WatcherChangeTypes.Renamed)
							{
								if (LastRenames.Contains(arg.FullPath.ToLower()))
								{
									continue;
								}
								LastRenames.Add(arg.FullPath.ToLower());
							}
							else
							{
								if (lastEvent != null && lastEvent.ChangeType == arg.ChangeType && String.Compare(lastEvent.FullPath, arg.FullPath) == 0)
								{
									continue;
								}
								lastEvent = arg;
							}


							// Same tests as OnFileWatchChanged: a paused folder or an existing
							// management reservation file keeps the event waiting, otherwise it
							// joins eventQueue behind the entries already there.
							bool isWait = false;

							// 監視停止中のフォルダか
							if (IsPauseTarget(arg.FullPath) == true)
							{
								isWait = true;
							}
							else
							{
								if (ExistManagementResvFile(arg.FullPath) == true)
								{
									isWait = true;
								}
							}

							lock (this.lockQueue)
							{
								if (isWait)
								{
									this.waitQueue.Enqueue(arg);
								}
								else
								{
									this.eventQueue.Enqueue(arg);
								}
							}
						}
						lastFolders.Clear();
						LastRenames.Clear();
					}


					WatcherEvent waitEventArgs = null;
					// 通知キューの処理を行う
					while (this.eventQueue.Count > 0)
					{
						waitEventArgs = null;

						// 強制終了
						if (FileOperation.Instance.IsAbortAddDictationProperty == true)
						{
							continueFlag = false;
							break;
						}

						try
						{
							// キュー取得
							lock (this.lockQueue)
							{
								if (this.eventQueue.Count > 0)
								{
									waitEventArgs = (WatcherEvent)this.eventQueue.Dequeue();
								}
							}
							if (waitEventArgs == null)
							{
								break;
							}

							// キュー情報処理
							if (waitEventArgs.IsDirectory)
							{
								// Only Created, Deleted and Renamed are handled here, the types
								// the directory watcher is wired to raise.
								switch (waitEventArgs.ChangeType)
								{
									case WatcherChangeTypes.Created:
									case WatcherChangeTypes.Deleted:
										OnDirectoryAddedAndDeleted(waitEventArgs);
										break;
									case WatcherChangeTypes.Renamed:
										OnDirectoryRenamed(waitEventArgs);
										break;
								}
							}
							else
							{
								// The combined Created|Deleted value is matched and ignored;
								// Created and Changed both build or update a work item after the
								// processing flag on FileOperation is set, and this method clears
								// that flag only in its finally block.
								switch (waitEventArgs.ChangeType)
								{
									case WatcherChangeTypes.Created | WatcherChangeTypes.Deleted:
										break;
									case WatcherChangeTypes.Created:
									case WatcherChangeTypes.Changed:
										{
											FileOperation.Instance.IsAddDictationpropertyProcessing = true;
											OnFileChangedAndAdded(waitEventArgs);
										}
										break;
									case WatcherChangeTypes.Deleted:
										{
											OnFileDeleted(waitEventArgs);
										}
										break;
									case WatcherChangeTypes.Renamed:
										{
											OnFileRenamed(waitEventArgs);
										}
										break;
								}
							}

							// 強制終了待ち
							if (this.stopEvent.WaitOne(WAIT_TIME, false))
							{
								continueFlag = false;
								break;
							}
						}
						catch (Exception ex)
						{
							Logging.Error(className, "WatchEventThread", waitEventArgs.FullPath, ex);
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException te)
			{
				Logging.Warn(className, "WatchEventThread", te.Message);
			}
			catch (Exception e)
			{
				Logging.Error(className, "WatchEventThread", e.Message);
			}
			finally
			{
				FileOperation.Instance.IsAddDictationpropertyProcessing = false;
			}
		}



		/// <summary>
		/// ファイルが登録、変更された場合の通知処理
		/// </summary>
		/// <param name="waitEventArgs">通知情報</param>
		private void OnFileChangedAndAdded(WatcherEvent waitEventArgs)
		{
			// 管理ファイルの未完成ファイル情報ファイルは対象外
			// 完成ファイルの削除と同時に通知が来る（2008/10/30現在）が同様の処理を行うと、
			// ドキュメントファイル名の処理が走るので除く 
			if (FileOperationUtilities.IsManageResevationFile(waitEventArgs.FullPath) == true)
			{
				return;
			}

			// Folder-attribute files produce no work item; the owning Folder is only told, through
			// RegisterOtherNotice, that its attribute file changed.
			if (FolderWatcherManager.IsFolderAttribute(waitEventArgs.FullPath))
			{
				// どんなフォルダかの情報ファイル
				Folder folder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, waitEventArgs.FullPath);		// 本来はパスだけだから取得する必要はないが、念のため取得
				if (folder != null)
				{
					folder.RegisterOtherNotice(waitEventArgs.FullPath);
				}
				return;
			}

			// プロパティの作成
			WorkItemProperties props = null;

			// fullPath may be rewritten to the body file below, while waitEventArgs.FullPath keeps
			// the original path for the Folder lookup.
			string fullPath = waitEventArgs.FullPath;

			// 管理ファイルの処理
			if (FolderWatcherManager.IsManagedFile(fullPath) == true)
			{
				// For a management file the last four characters are removed to get the body
				// file's path, and a management file whose body does not exist is ignored.
				fullPath = fullPath.Substring(0, fullPath.Length - 4);

				// 管理ファイルのみを転送したときの処理
				// ファイル本体が存在しない管理ファイルは除外する
				if (File.Exists(fullPath) == false)
				{
					return;
				}
			}

			// 指示書ファイル判定
			// 指示書ファイルは抽出しない
			if (this.IsInstructionComment(fullPath) == true)
			{
				return;
			}
			
			// The folder is resolved from the event's path; a null folder or WorkItems list drops
			// the event.
			Folder fold = FileOperation.Instance.Processor.GetFolderAutoJudge(null, waitEventArgs.FullPath);

			if (fold == null || fold.WorkItems == null)
			{
				return;
			}


			// プロパティ作成
			if (fold.TargetType == FoldersTargetFile.Dictation)
			{
				FileOperationProcessor.MakeNewDictationPropertyFromManageInfo(new FileInfo(fullPath), out props);
			}
			else if (fold.TargetType == FoldersTargetFile.Document)
			{
				FileOperationProcessor.MakeNewDocumentPropertyFromManageInfo(new FileInfo(fullPath), out props);
			}
			else if (fold.TargetType == FoldersTargetFile.Log)
			{
				// ログファイルは管理ファイルから作成しない
				FileOperationProcessor.MakeNewLogProperty(new FileInfo(fullPath), out props);
				if (props != null)
				{
					// ワークアイテムに追加
					lock (FileOperation.Instance.Processor.PCFolderRootSync)
					{
						lock (fold.workItemSync)
						{
							fold.ChangeItem(props, Folder.EventType.FolderWatcher);
						}
					}
				}
				return;
			}

			// A property built from management information gets a job number if it has none, then
			// adds or replaces the item; locks are taken PCFolderRootSync first and the folder's
			// workItemSync second, the same order as in OnFileDeleted.
			if (props != null)
			{
				// ジョブ番号セット
				if (props.JobNumber == 0)
				{
					FileOperationUtilities.SetNewJobNumber(props, true, true);
				}

				// ワークアイテムに追加
				lock (FileOperation.Instance.Processor.PCFolderRootSync)
				{
					lock (fold.workItemSync)
					{
						fold.ChangeItem(props, Folder.EventType.FolderWatcher);
					}
				}
				return;
			}

			// ファイルソースプロパティ作成
			try
			{
				string[] extensions = (string[])fold.Extentions.ToArray(typeof(string));
				FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(
					waitEventArgs.FullPath, fold.TargetType, new List<string>(extensions), out props, true, true
				);
			}
			catch (Exception e)
			{
				Logging.Error(className, "OnFileChangedAndAdded", string.Empty, e);
			}

			if (props != null)
			{
				// ジョブ番号セット
				if (props.JobNumber == 0)
				{
					FileOperationUtilities.SetNewJobNumber(props, true, true);
				}

				// ワークアイテムに追加
				lock (FileOperation.Instance.Processor.PCFolderRootSync)
				{
					lock (fold.workItemSync)
					{
						fold.ChangeItem(props, Folder.EventType.FolderWatcher);
					}
				}
				return;
			}
		}

		/// <summary>
		/// ファイルが削除された場合の通知処理
		/// </summary>
		/// <param name="waitEventArgs">通知情報</param>
		private void OnFileDeleted(WatcherEvent waitEventArgs)
		{
			// 管理ファイルの未完成ファイル情報ファイルは対象外
			// 完成ファイルの削除と同時に通知が来る（2008/10/30現在）が同様の処理を行うと、
			// ドキュメントファイル名の処理が走るので除く 
			if (FileOperationUtilities.IsManageResevationFile(waitEventArgs.FullPath) == true)
			{
				return;
			}

			// Deleting an attribute file is reported to the Folder the same way as a change, not
			// as an item deletion.
			if (FolderWatcherManager.IsFolderAttribute(waitEventArgs.FullPath))
			{
				// どんなフォルダかの情報ファイル
				Folder folder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, waitEventArgs.FullPath);		// 本来はパスだけだから取得する必要はないが、念のため取得
				if (folder != null)
				{
					folder.RegisterOtherNotice(waitEventArgs.FullPath);
				}
				return;
			}


			WorkItemProperties props = null;

			// Lookup and removal run under both locks, so the work-item dictionary cannot change
			// between finding the item and deleting it.
			lock (FileOperation.Instance.Processor.PCFolderRootSync)
			{
				Folder fold = FileOperation.Instance.Processor.GetFolderAutoJudge(null, waitEventArgs.FullPath);

				if (fold == null || fold.WorkItems == null)
				{
					return;
				}

				lock (fold.workItemSync)
				{
					try
					{
						// ワークアイテムから削除する
						fold.WorkItems.TryGetValue(waitEventArgs.FullPath, out props);
						if (props != null)
						{
							fold.DeleteItem(props, Folder.EventType.FolderWatcher);
						}
						return;
					}
					catch (Exception e)
					{
						Logging.Error(className, "OnFileDeleted", string.Empty, e);
					}
				}
			}
		}

		/// <summary>
		/// ファイル名が変更された場合の通知処理
		/// </summary>
		/// <param name="waitEventArgs">通知情報</param>
		private void OnFileRenamed(WatcherEvent waitEventArgs)
		{
			// 管理ファイルの未完成ファイル情報ファイルは対象外
			// 完成ファイルの削除と同時に通知が来る（2008/10/30現在）が同様の処理を行うと、
			// ドキュメントファイル名の処理が走るので除く 
			if (FileOperationUtilities.IsManageResevationFile(waitEventArgs.FullPath) == true)
			{
				return;
			}

			// ドキュメント関連ファイルのリネーム処理に流す
			FileOperation.Instance.Processor.RenamedFileFromFolderWatcher(waitEventArgs.OldFullPath, waitEventArgs.FullPath);

			try
			{
				// 直接編集の場合はメモリ上の削除処理も行う
				if (string.IsNullOrEmpty(waitEventArgs.OldFullPath) == false && File.Exists(waitEventArgs.OldFullPath) == false)
				{
					OnFileDeleted(new WatcherEvent(
							waitEventArgs.ChangeType, waitEventArgs.OldFullPath, waitEventArgs.OldName, false
						));
				}

				// 直接編集対応 
				if (string.IsNullOrEmpty(waitEventArgs.FullPath) == false && File.Exists(waitEventArgs.FullPath) == true)
				{
					// プロパティ作成
					OnFileChangedAndAdded(waitEventArgs);
				}
			}
			catch (Exception ex)
			{
				Logging.Error(className, "OnFileRenamed", string.Empty, ex);
			}
		}

		/// <summary>
		/// ディレクトリが新規作成、削除された場合の通知処理
		/// </summary>
		/// <param name="waitEventArgs">通知情報</param>
		private void OnDirectoryAddedAndDeleted(WatcherEvent waitEventArgs)
		{
			try
			{
				// Creation and deletion both go through the same refresh call with the directory's
				// path.
				FileOperation.Instance.Processor.RefreshFolderFromFolderWatcher(waitEventArgs.FullPath);
			}
			catch (Exception ex)
			{
				Logging.Error(className, "OnDirectoryAddedAndDeleted", string.Empty, ex);
			}
		}

		/// <summary>
		/// ディレクトリ名が変更された場合の通知処理
		/// </summary>
		/// <param name="waitEventArgs">通知情報</param>
		private void OnDirectoryRenamed(WatcherEvent waitEventArgs)
		{
			try
			{
				// Old and new full paths are passed in that order.
				FileOperation.Instance.Processor.RenameFolderFromFolderWatcher(waitEventArgs.OldFullPath, waitEventArgs.FullPath);
			}
			catch (Exception ex)
			{
				Logging.Error(className, "OnDirectoryRenamed", string.Empty, ex);
			}
		}


		/// <summary>
		/// 登録フォルダに変更があると呼ばれるファイル監視イベント
		/// </summary>
		private void OnFileWatchChanged(object sender, WatcherEvent arg)
		{
			// Runs on a FileSystemWatcher thread, so it only filters, rewrites and enqueues; the
			// work itself waits for the worker thread.
			try
			{
				string fName = Path.GetFileName(arg.FullPath);
				// Names starting with '~$' are dropped before any other test.
				if (fName.StartsWith("~$"))
				{
					return;
				}

				// ファイルサーバで転送側用の管理ファイルの未作成情報ファイルが
				// 削除通知で来るため、管理ファイルの未作成情報ファイルの削除通知を
				// 作成通知として扱う
				if (FileOperationUtilities.IsManageResevationFile(arg.FullPath) == true)
				{
					// A deleted reservation file becomes a Changed event on the management file
					// beside it, made by replacing the last extension, so the body 'x.doc' plus
					// the reservation extension becomes 'x.doc' plus the management extension;
					// other reservation-file events are dropped.
					if (arg.ChangeType == WatcherChangeTypes.Deleted)
					{
						string fullPath = Path.ChangeExtension(arg.FullPath, DictationXML.MANAGE_FILE_EXT.ToLower());
						string filename = Path.GetFileName(fullPath);
						arg = new WatcherEvent(WatcherChangeTypes.Changed, fullPath, filename, arg.IsDirectory);
					}
					else
					{
						return;
					}
				}

				bool isWait = false;

				// フォルダ情報、監視停止対象フォルダ以下を除く
				if (FolderWatcherManager.IsFolderAttribute(arg.FullPath) == false)
				{
					// 監視、再開途中のフォルダ以下は、待ちキューへ振り分ける
					if (IsPauseTarget(arg.FullPath) == true)
					{
						isWait = true;
					}

					// 管理ファイルの未作成処理
					else if (ExistManagementResvFile(arg.FullPath) == true)
					{
						isWait = true;
					}
				}

				lock (this.lockQueue)
				{
					if (isWait)
					{
						this.waitQueue.Enqueue(arg);
					}
					else
					{
						// 通知キューへの登録
						this.eventQueue.Enqueue(arg);
					}
				}
			}
			catch (Exception ex)
			{
				Logging.Error(className, "OnFileWatchChanged", string.Empty, ex);
			}
		}

		/// <summary>
		/// 登録フォルダ監視操作で内部エラーが発生したときに呼ばれるイベント
		/// </summary>
		private void OnFileWatchError(object source, ErrorEventArgs arg)
		{
		}

		/// <summary>
		/// 指示書ファイルかどうか
		/// </summary>
		private bool IsInstructionComment(string filePath)
		{
			// 指示書ファイルの判定処理
			// ファイル名１ファイル名２
			// ２ファイル名の末尾がFileOperationUtilities.INSTRUCTION_COMMENT_ADD_NAMEの時は
			// 指示書とみなし、ファイル名１とファイル名２の拡張子が同じ場合に指示書ファイルとする

			if (String.IsNullOrEmpty(filePath))
			{
				return false;
			}

			bool ret = false;
			try
			{
				string fName = Path.GetFileNameWithoutExtension(filePath);
				// A candidate is a name without extension, at least three characters long, whose
				// last two characters equal INSTRUCTION_COMMENT_ADD_NAME, case-insensitively; for
				// 'memo' plus that suffix plus '.doc', orgName is 'memo.doc'.
				if (fName.Length >= 3 &&
					fName.Substring(fName.Length - 2).ToLower() == FileOperationUtilities.INSTRUCTION_COMMENT_ADD_NAME.ToLower())
				{
					string orgName = fName.Substring(0, fName.Length - 2) + Path.GetExtension(filePath);
					// 指示書ファイルの名前がおかしくても判定できるよう、同一フォルダ内の存在も確認する
					ret = File.Exists(Path2.Combine(Path.GetDirectoryName(filePath), orgName));
					if (ret == false)
					{
						// Otherwise the folder's work items are searched for one whose
						// InstructionCommentName equals this file name, case-insensitively; the
						// dictionary is copied before iterating.
						Folder fol = FileOperation.Instance.Processor.GetFolder(Path.GetDirectoryName(filePath));
						if (fol != null && fol.WorkItems != null)
						{
							string instruction = Path.GetFileName(filePath).ToLower();
							lock (fol.workItemSync)
							{
								foreach (KeyValuePair<string, WorkItemProperties> pair in new Dictionary<string, WorkItemProperties>(fol.WorkItems))
								{
									if (string.IsNullOrEmpty(pair.Value.InstructionCommentName) == false &&
										pair.Value.InstructionCommentName.ToLower() == instruction)
									{
										ret = true;
										break;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged and the value reached so far is returned.
				Logging.Error(className, "IsInstructionComment", string.Empty, e);
			}
			return ret;
		}

		/// <summary>
		/// 管理ファイル未作成かどうか
		/// </summary>
		private bool ExistManagementResvFile(string fullPath)
		{
			bool ret = false;
			if (string.IsNullOrEmpty(fullPath) == false)
			{
				// A management-file path is mapped back to its body file by dropping the last four
				// characters, as in OnFileChangedAndAdded, before FileOperationUtilities gives the
				// reservation file name.
				if (FolderWatcherManager.IsManagedFile(fullPath))
				{
					// 管理ファイルで来た時は本体ファイルのパスに切り替える
					fullPath = fullPath.Substring(0, fullPath.Length - 4);
				}

				// An event is held exactly as long as that reservation file exists on disk.
				if (File.Exists(FileOperationUtilities.GetManagementResvFileName(fullPath)))
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// 監視停止対象かどうか
		/// </summary>
		/// <param name="filePath">ファイル名</param>
		private bool IsPauseTarget(string filePath)
		{
			if (String.IsNullOrEmpty(filePath))
			{
				return false;
			}

			bool ret = false;
			try
			{
				// Only the file's own folder is looked up, normalized and lower-cased like the
				// keys PauseWatch stores, so a file two levels below a paused folder does not
				// match.
				string folder = Path.GetDirectoryName(filePath).ToLower();
				folder = FolderWatcherManager.FolderPathPlastic(folder);

				lock (this.lockFolder)
				{
					ret = this.pauseFolderList.ContainsKey(folder);
				}
			}
			catch (Exception e)
			{
				// On any error the file is treated as not paused.
				Logging.Error(className, "IsPauseTarget", string.Empty, e);
			}
			return ret;
		}
		#endregion

		/// <summary>
		/// フォルダパスを監視用に統一する<br/>
		/// ローカルドライブのルートディレクトリの場合は最後にフォルダセパレータを付加する
		/// </summary>
		/// <param name="folderPath">ユーザーが登録対象入力したフォルダのパス</param>
		public static string FolderPathPlastic(string folderPath)
		{
			if (String.IsNullOrEmpty(folderPath))
			{
				// Null and empty are returned unchanged.
				return folderPath;
			}

			// ドライブ文字一文字だけだった場合
			if (folderPath.Length == 2 && folderPath[1] == Path.VolumeSeparatorChar)
			{
				folderPath = folderPath + Path.DirectorySeparatorChar;
			}
			// ドライブ文字の後にディレクトリセパレータが付加されていない場合
			else if (folderPath.Length >= 3 && 
				folderPath[1] == Path.VolumeSeparatorChar && folderPath[2] != Path.DirectorySeparatorChar)
			{
				folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
			}

			// ドライブ文字以外で末尾にフォルダセパレータを付いている場合は取る
			if (folderPath.Length > 3)
			{
				// TrimEnd removes every trailing separator, so 'C:\data\\' and '\\server\share\'
				// lose theirs too; letter case is left for callers to lower.
				folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar);
			}

			return folderPath;
		}

		#region IsManagedFile, IsFolderAttribute
		/// <summary>
		/// 管理ファイルかどうか
		/// </summary>
		public static bool IsManagedFile(string path)
		{
			// ファイル名の長さで範囲チェックして、すべてのファイルで拡張子の判断を行わないように調整
			// フルパスでチェック
			bool ret = false;
			if (String.IsNullOrEmpty(path) == false)
			{
				// Compares only the last extension, case-insensitively; the length test skips
				// paths of four characters or fewer.
				if (path.Length > 4 && Path.GetExtension(path).ToUpper() == DictationXML.MANAGE_FILE_EXT.ToUpper())
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Matches the file name alone, so either attribute file in any watched subfolder counts,
		/// in any letter case.
		/// </summary>
		public static bool IsFolderAttribute(string path)
		{
			bool ret = false;

			if (String.IsNullOrEmpty(path) == false)
			{
				path = Path.GetFileName(path).ToLower();
				if (path == FolderWatcherManager.folderAttribute || path == FolderWatcherManager.folderAttributeOpt)
				{
					ret = true;
				}
			}
			return ret;
		}
		#endregion

		#region Class WatchInfo
		/// <summary>
		/// Per-folder registration: the normalized path, the extension filter, the reference count
		/// kept by AddFolder and RemoveFolder, and two recursive watchers, one for file names and
		/// writes and one for directory names; filtered events leave through Changed, which the
		/// manager wires to OnFileWatchChanged.
		/// </summary>
		internal class WatchInfo : IDisposable
		{
			private string folderPath = string.Empty;
			private List<string> extensions = new List<string>();
			private int refCount = 1;						// 最初に参照された時にインスタンス作成のため初期値１
			private bool enableWatch = true;				// フォルダ監視結果の呼び出しメソッドを実行するかどうか

			private FileSystemWatcher fileWatcher = null;
			private FileSystemWatcher directoryWatcher = null;
			/// <summary>
			/// Set once both watchers are built; the manager's worker thread calls Initialize on
			/// every entry for which this is false.
			/// </summary>
			private bool initialized = false;
			/// <summary>
			/// Guards creating, disposing and enabling the two watchers, which are called from
			/// different threads.
			/// </summary>
			private object lockWatcher = new object();
			/// <summary>
			/// '*.*' with subdirectories included; selection by extension is done afterward in
			/// IsTargetFile.
			/// </summary>
			private const string WATCH_FILTER = "*.*";

			/// <summary>
			/// Plain delegate fields; the manager attaches its handlers once, when it creates the
			/// entry.
			/// </summary>
			public FileWatchEventHandler Changed;
			public ErrorEventHandler Error;

			#region コンストラクタ、デストラクタ
			public WatchInfo(string path)
			{
				if (!String.IsNullOrEmpty(path))
				{
					this.folderPath = FolderWatcherManager.FolderPathPlastic(path);
				}
			}

			/// <summary>
			/// Disposes the watchers if Dispose was not called; Dispose suppresses this finalizer.
			/// </summary>
			~WatchInfo()
			{
				Dispose();
			}
			#endregion 


			#region Dispose()
			public void Dispose()
			{
				// Each watcher is disposed and nulled separately so a failure on one still
				// releases the other; a second call finds both null.
				lock (this.lockWatcher)
				{
					try
					{
						if (this.fileWatcher != null)
						{
							this.fileWatcher.Dispose();
							this.fileWatcher = null;
						}
					}
					catch (Exception)
					{
					}
					try
					{
						if (this.directoryWatcher != null)
						{
							this.directoryWatcher.Dispose();
							this.directoryWatcher = null;
						}
					}
					catch (Exception)
					{
					}
				}
				GC.SuppressFinalize(this);
			}
			#endregion

			#region フォルダ監視初期化 Initialize()
			/// <summary>
			/// フォルダ監視の初期化
			/// </summary>
			public bool Initialize()
			{
				// An empty path, left when the constructor got null or empty, fails without
				// creating watchers.
				if (String.IsNullOrEmpty(this.folderPath))
				{
					return false;
				}

				bool ret = true;

				lock (this.lockWatcher)
				{
					try
					{
						// 監視インスタンス生成
						if (this.fileWatcher == null && !this.initialized)
						{
							this.fileWatcher = new FileSystemWatcher(this.folderPath, WATCH_FILTER);
							this.fileWatcher.IncludeSubdirectories = true;

							// 内部バッファーサイズ
							// デフォルト8kbでは監視はできるものの、内容が壊れている通知が来たのでバッファサイズ変更 
							// ローカル操作の場合はもう少し拡張バッファを多めにしておく
							if (!UtilityLib.NameAndPathCheck.IsNetworkPath(this.folderPath))
							{
								this.fileWatcher.InternalBufferSize = 262144;
							}
							else
							{
								this.fileWatcher.InternalBufferSize = 65536;
							}

							// The file watcher reports file-name and last-write changes; create,
							// change and delete share one handler and rename has its own.
							this.fileWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
							this.fileWatcher.Changed += new FileSystemEventHandler(this.FileSystemWatcher_FileChanged);
							this.fileWatcher.Created += new FileSystemEventHandler(this.FileSystemWatcher_FileChanged);
							this.fileWatcher.Deleted += new FileSystemEventHandler(this.FileSystemWatcher_FileChanged);
							this.fileWatcher.Renamed += new RenamedEventHandler(this.FileSystemWatcher_FileRenamed);
							this.fileWatcher.Error += new ErrorEventHandler(this.FileSystemWatcher_Error);
							// Events start only if EnableWatch was not turned off before
							// initialization.
							this.fileWatcher.EnableRaisingEvents = this.enableWatch;
						
					
							// The second watcher is limited to directory-name changes, so folder
							// create, delete and rename arrive separately and are marked
							// IsDirectory.
							this.directoryWatcher = new FileSystemWatcher(this.folderPath, FolderWatcherManager.WatchInfo.WATCH_FILTER);
							this.directoryWatcher.IncludeSubdirectories = true;
							this.directoryWatcher.NotifyFilter = NotifyFilters.DirectoryName;
							this.directoryWatcher.Created +=new FileSystemEventHandler(this.FileSystemWatcher_DirChanged);
							this.directoryWatcher.Deleted +=new FileSystemEventHandler(this.FileSystemWatcher_DirChanged);
							this.directoryWatcher.Renamed +=new RenamedEventHandler(this.FileSystemWatcher_DirRenamed);
							this.directoryWatcher.Error += new ErrorEventHandler(this.FileSystemWatcher_Error);
							this.directoryWatcher.EnableRaisingEvents = this.enableWatch;
							this.initialized = true;
						}
					}
					catch (Exception)
					{
						ret = false;
					}
				}

				return ret;
			}
			#endregion


			#region プロパティ定義

			/// <summary>
			/// Changed only by AddFolder and RemoveFolder under the manager's lockFolder; starts at
			/// 1.
			/// </summary>
			public int ReferenceCount
			{
				get
				{
					return this.refCount;
				}
				set
				{
					this.refCount = value;
				}
			}

			public bool IsInitialized
			{
				get
				{
					return this.initialized;
				}
			}

			/// <summary>
			/// フォルダパス
			/// </summary>
			public string FolderPath
			{
				get
				{
					return this.folderPath;
				}
			}

			public List<string> Extensions
			{
				get
				{
					return this.extensions;
				}
				set
				{
					// null is stored as an empty list, which lets through only folder-attribute
					// files.
					if (value == null)
					{
						this.extensions = new List<string>();
					}
					else
					{
						this.extensions = value;
					}
				}
			}

			public bool EnableWatch
			{
				get
				{
					return this.enableWatch;
				}
				set
				{
					// Does nothing when the value is unchanged; before Initialize only the flag
					// changes and Initialize applies it. The flag is stored only after both
					// watchers accept the value, so an exception leaves the old flag.
					if (this.enableWatch != value)
					{
						lock (this.lockWatcher)
						{
							try
							{
								if (this.fileWatcher != null)
								{
									this.fileWatcher.EnableRaisingEvents = value;
								}
								if (this.directoryWatcher != null)
								{
									this.directoryWatcher.EnableRaisingEvents = value;
								}
								this.enableWatch = value;
							}
							catch (Exception e)
							{
								Logging.Error(className, "EnableWatch", this.folderPath, e);
							}
						}
					}
				}
			}
			#endregion


			#region FileSystemWatcher イベントハンドラ
			/// <summary>
			/// 対象ファイルかどうか
			/// </summary>
			private bool IsTargetFile(string fullPath)
			{
				if (String.IsNullOrEmpty(fullPath))
				{
					return false;
				}

				string fileName = Path.GetFileName(fullPath).ToLower();
				if (fileName == FolderWatcherManager.folderAttribute ||
					fileName == FolderWatcherManager.folderAttributeOpt)
				{
					// Attribute files pass regardless of the extension list.
					return true;
				}

				bool ret = false;

				try
				{
					// この処理は少し遅い 2008/07/08
					string ext = Path.GetExtension(fileName);
					// For management or reservation files the extension before the last one is
					// tested, so 'a.wav' plus either extension is judged by '.wav'.
					if (ext == DictationXML.MANAGE_FILE_EXT.ToLower() || ext == FileOperationUtilities.MANAGE_RESEVATION_EXT.ToLower())
					{
						ext = Path.GetExtension(Path.GetFileNameWithoutExtension(fileName));
					}
 
					// Both sides are compared in lower case; registered extensions need the
					// leading dot, as in '.txt'.
					string[] validExt = this.extensions.ToArray();
					for (int i = 0; i < validExt.Length; i++)
					{
						if (ext == ((string)validExt[i]).ToLower())
						{
							ret = true;
							break;
						}
					}
				}
				catch (Exception)
				{
				}
				return ret;
			}

			/// <summary>
			/// ファイル通知イベント監視処理（ファイル作成時）
			/// </summary>
			private void FileSystemWatcher_FileChanged(object sender, FileSystemEventArgs e)
			{
				Logging.Debug("TEST", "FileChanged", string.Format("FileName : {0}, Type : {1}", e.Name, e.ChangeType.ToString()));
				// Files outside the extension list raise nothing; an accepted event is handed to
				// Changed directly on the watcher's thread.
				if (!IsTargetFile(e.FullPath))
				{
					return;
				}

				if (Changed != null)
				{
					Changed(this, new WatcherEvent(e));
				}
			}

			/// <summary>
			/// ファイル通知イベント監視処理（ファイル名変更時）
			/// </summary>
			private void FileSystemWatcher_FileRenamed(object sender, RenamedEventArgs e)
			{
				Logging.Debug("TEST", "FileRenamed", string.Format("FileName : {0}, Type : {1}", e.Name, e.ChangeType.ToString()));
				bool newIsValidFile = IsTargetFile(e.FullPath);
				bool oldIsValidFile = IsTargetFile(e.OldFullPath);
				WatcherEvent arg = null;

				// 新旧両方とも監視対象のファイルの場合は通知する
				if (newIsValidFile && oldIsValidFile)
				{
					arg = new WatcherEvent(e);
				}
				// どちらかだけが監視対象のファイルの場合は変更か削除通知に置き換えて通知する
				else if (newIsValidFile)
				{
					arg = new WatcherEvent(WatcherChangeTypes.Changed, e.FullPath, e.Name, false);
				}
				else if (oldIsValidFile)
				{
					arg = new WatcherEvent(WatcherChangeTypes.Deleted, e.OldFullPath, e.OldName, false);
				}
				if (arg != null && Changed != null)
				{
					Changed(this, arg);
				}
			}

			/// <summary>
			/// フォルダ通知イベント監視処理（フォルダ作成、削除時）
			/// </summary>
			private void FileSystemWatcher_DirChanged(object sender, FileSystemEventArgs e)
			{
				Logging.Debug("TEST", "DirChanged", string.Format("DirName : {0}, Type : {1}", e.Name, e.ChangeType.ToString()));
				// Directory events skip IsTargetFile, so every folder change below the root is
				// passed on.
				if (Changed != null)
				{
					Changed(this, new WatcherEvent(e, true));
				}
			}

			/// <summary>
			/// フォルダ通知イベント監視処理（フォルダ名変更時）
			/// </summary>
			private void FileSystemWatcher_DirRenamed(object sender, RenamedEventArgs e)
			{
				Logging.Debug("TEST", "DirRenamed", string.Format("DirName : {0}, Type : {1}", e.Name, e.ChangeType.ToString()));
				if (Changed != null)
				{
					Changed(this, new WatcherEvent(e, true));
				}
			}

			/// <summary>
			/// 内部エラー発生通知
			/// </summary>
			private void FileSystemWatcher_Error(object sender, ErrorEventArgs e)
			{
				// Passes watcher errors, such as an internal buffer overflow, on to the manager's
				// OnFileWatchError.
				if (Error != null)
				{
					Error(this, e);
				}
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
