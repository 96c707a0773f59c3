/*
 * Tracks whether registered folders can be reached and raises events when that changes. A
 * singleton FolderAccessChecker keeps a dictionary, guarded by one lock, that maps lowercased
 * paths with trailing backslashes trimmed to StatusInfo objects, and lookups pick the longest
 * registered path that ends on a separator. Each StatusInfo sorts its path into local, network or
 * unknown and checks that the folder exists, creating it if missing. While a folder is
 * unreachable, a background thread polls it every five seconds until it appears or, for network
 * folders, until the network is reported unavailable. StatusInfo events go to the checker's
 * handler, which re-raises them and restarts the observers of other folders whose cached state
 * differs; network folders also restart their observer when network availability or addresses
 * change.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace SOLLATRA.App.FileDownloader
{
	#region foldermanage funcs
	public class FolderAccessChecker : IDisposable
	{
		#region Private field
		//--------------------
		// Statics Private Field
		//--------------------
		private const string className = "FolderAccessChecker";
		/// <summary>
		/// Single shared instance, created lazily by GetInstance and cleared by ReleaseInstance.
		/// </summary>
		private static FolderAccessChecker instance = null;
		//--------------------
		// Private Field
		//--------------------
		private class StatusInfo : IDisposable
		{
			#region Event handler
			/// <summary>
			/// アクセス状態変更時に呼び出されるイベントハンドラ
			/// </summary>
			public event FolderAccessEventHandler StatusChanged;
			#endregion event handler
			#region Private field
			//--------------------
			// Private Field
			//--------------------
			private string folderPath = string.Empty;
			/// <summary>
			/// Unknown is resolved again lazily in IsOnline and OnlineCheckFunc; only Fixed,
			/// Removable, CDRom, Ram and Network can ever be reported reachable.
			/// </summary>
			private DriveType driveType = DriveType.Unknown;
			/// <summary>
			/// Starts true so the first IsOnline call on a network path runs the timed access probe
			/// rather than going straight to the observer.
			/// </summary>
			private bool isOnline = true;
			/// <summary>
			/// Forces a real check on the first IsOnline call even when check is false.
			/// </summary>
			private bool isFirst = true;
			/// <summary>
			/// Set by Dispose; StartObserver and both observer loops test it, so no new polling
			/// starts or continues after disposal.
			/// </summary>
			private bool dispose = false;
			private Thread thread = null;
			/// <summary>
			/// Each observer thread gets its own stop object, so an old thread that has not exited
			/// yet still sees Stop true after a new observer is started.
			/// </summary>
			private ThreadStop threadStop = null;
			#endregion Private field
			#region Public method
			//--------------------
			// Public Method
			//--------------------
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="folderPath"></param>
			public StatusInfo(string folderPath)
			{
				// A null path becomes empty, which GetDriveType maps to Unknown and StartObserver
				// ignores.
				this.folderPath = (folderPath != null) ? folderPath : string.Empty;
				this.driveType = this.GetDriveType(this.folderPath);
				if (this.driveType == DriveType.Network)
				{
					NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
					NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
				}
				// For a local folder that already exists the thread checks once and ends;
				// otherwise it keeps polling.
				this.StartObserver();
			}
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="folderPath"></param>
			/// <param name="observe"></param>
			public StatusInfo(string folderPath, bool observe)
			{
				this.folderPath = (folderPath != null) ? folderPath : string.Empty;
				this.driveType = this.GetDriveType(this.folderPath);
				// With observe false, as GetStatusInfo uses for one-off probes of unregistered
				// paths, there are no network subscriptions and no thread.
				if (observe)
				{
					if (this.driveType == DriveType.Network)
					{
						NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
						NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
					}
					this.StartObserver();
				}
			}
			/// <summary>
			/// デストラクタ
			/// </summary>
			~StatusInfo()
			{
				this.Dispose();
			}
			/// <summary>
			/// リソースの解放
			/// </summary>
			public void Dispose()
			{
				// Setting the flag first makes StartObserver return early, so network events that
				// arrive during teardown cannot start new threads; clearing StatusChanged stops
				// further events to the checker.
				this.dispose = true;
				this.StatusChanged = null;
				this.StopObserver();
				if (this.driveType == DriveType.Network)
				{
					try
					{
						// Removal with new delegate instances works because delegates compare
						// equal when target and method match.
						NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
						NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
					}
					catch (Exception e)
					{
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
					}
				}
				// Prevents the finalizer from running Dispose a second time.
				GC.SuppressFinalize(this);
			}
			/// <summary>
			/// フォルダパス
			/// </summary>
			public string FolderPath
			{
				get { return this.folderPath; }
			}
			/// <summary>
			/// フォルダの種類
			/// </summary>
			public DriveType DriveType
			{
				get { return this.driveType; }
			}
			/// <summary>
			/// フォルダがアクセス可能かどうか
			/// </summary>
			/// <param name="check"></param>
			/// <returns></returns>
			public bool IsOnline(bool check)
			{
				// After the first call, check false returns the cached value without touching disk
				// or network; the checker's rescan relies on this.
				if (!this.isFirst && !check) return this.isOnline;

				bool prevStatus = this.isOnline;

				if (this.driveType == DriveType.Unknown)
				{
					this.driveType = this.GetDriveType(this.folderPath);
				}

				// For local drive types a missing folder is created, so true means it exists or
				// was just created; an exception leaves isOnline at its previous value.
				if (this.driveType == DriveType.Fixed ||
					this.driveType == DriveType.Removable ||
					this.driveType == DriveType.CDRom ||
					this.driveType == DriveType.Ram)
				{
					try
					{
						this.isOnline = Directory.Exists(this.folderPath);
						if (!this.isOnline && Directory.CreateDirectory(this.folderPath) != null)
						{
							this.isOnline = true;
						}
					}
					catch (Exception e)
					{
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
					}
					if (!this.isOnline) this.StartObserver();
				}
				else if (this.driveType == DriveType.Network)
				{
					// With no network interface available the folder is marked offline at once.
					if (NetworkInterface.GetIsNetworkAvailable())
					{
						AccessResult retCheck = new AccessResult();
						// Only a folder that was online gets a probe; it runs on its own thread,
						// joined for up to 3000 ms, so a hanging share blocks the caller no longer
						// than that. A folder already offline keeps false and its observer is
						// restarted.
						if (this.isOnline)
						{
							try
							{
								Thread thread = new Thread(new ParameterizedThreadStart(this.AccessCheckFunc));
								thread.Name = "StatusInfo - AccessCheckFunc";
								thread.IsBackground = true;
								thread.Priority = ThreadPriority.BelowNormal;
								thread.Start(retCheck);
								if (!thread.Join(3000))
								{
									thread.Abort();
								}
							}
							catch (Exception e)
							{
								DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
							}
							// AccessResult starts false, so a probe that times out or throws
							// counts as offline, for example a share that takes more than 3 s to
							// answer.
							this.isOnline = retCheck.Access;
							if (!this.isOnline) this.StartObserver();
						}
						else
						{
							this.StartObserver();
						}
					}
					else
					{
						this.isOnline = false;
					}
				}
				else
				{
					// Unknown and other drive types are always offline.
					this.isOnline = false;
				}

				this.isFirst = false;
				// The event fires only when the result differs from the value on entry.
				if (this.isOnline != prevStatus) this.CallStatusChanged();
				return this.isOnline;
			}
			#endregion Public method
			#region Private method
			//--------------------
			// Private Method
			//--------------------
			/// <summary>
			/// フォルダの種類を取得する
			/// </summary>
			/// <param name="folderPath"></param>
			/// <returns></returns>
			private DriveType GetDriveType(string folderPath)
			{
				// Normalizes the path, turns a mapped drive letter into its network path, then
				// classifies it; an empty path is Unknown.
				if (string.IsNullOrEmpty(folderPath)) return DriveType.Unknown;

				DriveType ret = DriveType.Unknown;

				try
				{
					// X: の形になっていることがあるため補正する
					if (folderPath.Length == 2 && folderPath[1] == Path.VolumeSeparatorChar)
					{
						folderPath = folderPath + Path.DirectorySeparatorChar;
					}
					// X:abcd などのように「X:」の後に\がくっついていない場合は補正する
					else if (folderPath.Length >= 3 && folderPath[1] == Path.VolumeSeparatorChar && folderPath[2] != Path.DirectorySeparatorChar)
					{
						// Examples: "C:" becomes "C:\", "C:data" becomes "C:\data".
						folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
					}

					// ドライブルートの場合は、問題なし
					if (folderPath.Length > 3)
					{
						// "C:\data\" is trimmed to "C:\data"; a three-character root such as "C:\"
						// keeps its separator.
						folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar);
					}

					// A relative path makes Uri throw; the catch below then returns Unknown.
					Uri uri = new Uri(folderPath);

					// ファイルであるかどうか
					if (uri.IsFile)
					{
						// 絶対パスであるかどうか
						if (string.IsNullOrEmpty(uri.Host))
						{
							DriveInfo drive = new DriveInfo(uri.LocalPath.Substring(0, 1));

							// ネットワークドライブ
							if (drive.DriveType == DriveType.NoRootDirectory)
							{
								StringBuilder fileServer = new StringBuilder(1024);
								uint bufSize = (uint)fileServer.Capacity;
								Win32.WNetGetConnection(uri.LocalPath.Substring(0, 2), fileServer, ref bufSize);
								uri = new Uri(fileServer.ToString());
							}
							// ネットワークドライブ以外
							else
							{
								ret = drive.DriveType;
							}
						}

						// 自コンピュータかどうか
						if (uri.Host.ToUpper() == Environment.MachineName.ToUpper())
						{
							// 対象フォルダ名を取得する
							string targetDir = uri.LocalPath;
							// Example: for a share path on host PC1 such as \\PC1\docs\sub,
							// LocalPath loses its leading separators, then the host, giving
							// "docs\sub", and the share name is "docs".
							targetDir = targetDir.TrimStart(Path.DirectorySeparatorChar);
							if (uri.Host != string.Empty)
							{
								targetDir = targetDir.Remove(0, uri.Host.Length);
								targetDir = targetDir.TrimStart(Path.DirectorySeparatorChar);
							}
							targetDir = targetDir.TrimEnd(Path.DirectorySeparatorChar);
							string shareName = targetDir;

							// \が含まれている場合は、共有設定されているフォルダまで切り出す
							if (targetDir.IndexOf(Path.DirectorySeparatorChar) >= 0)
							{
								shareName = targetDir.Substring(0, targetDir.IndexOf(Path.DirectorySeparatorChar));
							}

							// 共有設定されているフォルダかどうかを取得する
							IntPtr bufPtr = IntPtr.Zero;
							// Asks the local machine (null server) for share details at level 2,
							// whose path field gives the folder's real local path; the drive type
							// of that path's first letter becomes the result, and the buffer is
							// freed after copying.
							int retValue = Win32.NetShareGetInfo(null, shareName, 2, ref bufPtr);
							if (retValue == (int)Win32.NetError.NERR_Success)
							{
								// 共有設定されている場合は、エクスプローラで見れるフォルダ名が取得出来る
								SHARE_INFO_2 data = (SHARE_INFO_2)Marshal.PtrToStructure(bufPtr, typeof(SHARE_INFO_2));
								targetDir = data.shi2_path;
								Win32.NetApiBufferFree(bufPtr);

								// ネットワーク共有されているドライブ
								DriveInfo drive = new DriveInfo(targetDir.Substring(0, 1));
								ret = drive.DriveType;
							}
							else
							{
								// 共有設定されていない場合、ローカルだがネットワーク扱いとする
								ret = DriveType.Network;
							}
						}
						else if (!string.IsNullOrEmpty(uri.Host))
						{
							// ネットワーク上のフォルダ
							ret = DriveType.Network;
						}
					}
				}
				catch (Exception e)
				{
					// Any failure while classifying leaves the result Unknown.
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
				}

				return ret;
			}
			/// <summary>
			/// オブザーバを開始させる
			/// </summary>
			public void StartObserver()
			{
				// No-op for an empty path or after disposal; otherwise any running observer is
				// replaced by a new one. Called from the constructors, IsOnline, the network event
				// handlers and the checker's rescan.
				if (string.IsNullOrEmpty(this.folderPath)) return;
				if (this.dispose) return;

				try
				{
					// 多重起動抑止
					this.StopObserver();

					this.threadStop = new ThreadStop();
					this.thread = new Thread(new ParameterizedThreadStart(this.OnlineCheckFunc));
					this.thread.Name = "StatusInfo - OnlineCheckFunc";
					this.thread.IsBackground = true;
					this.thread.Priority = ThreadPriority.BelowNormal;
					this.thread.Start(this.threadStop);
				}
				catch (Exception e)
				{
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
					this.thread = null;
				}
			}
			/// <summary>
			/// オブザーバを停止する
			/// </summary>
			public void StopObserver()
			{
				try
				{
					// Fields are cleared before the abort, so a later StartObserver never touches
					// this thread again.
					if (this.threadStop != null)
					{
						this.threadStop.Stop = true;
						this.threadStop = null;
					}
					if (this.thread != null)
					{
						Thread t = this.thread;
						this.thread = null;
						t.Abort();
					}
				}
				catch (Exception e)
				{
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
				}
			}

			/// <summary>
			/// オブザーバ実処理
			/// </summary>
			/// <param name="obj"></param>
			private void OnlineCheckFunc(object obj)
			{
				try
				{
					ThreadStop thdStop = obj as ThreadStop;
					if (thdStop == null) return;

					// prev and curr start from the cached state; changes while still offline are
					// raised inside the loop, and the final change after it.
					bool prev = this.isOnline;
					bool curr = this.isOnline;

					if (this.driveType == DriveType.Unknown)
					{
						this.driveType = this.GetDriveType(this.folderPath);
					}

					if (this.driveType == DriveType.Fixed ||
						this.driveType == DriveType.Removable ||
						this.driveType == DriveType.CDRom ||
						this.driveType == DriveType.Ram)
					{
						while (!this.dispose && !thdStop.Stop)
						{
							try
							{
								curr = Directory.Exists(this.folderPath);
								if (!curr && Directory.CreateDirectory(this.folderPath) != null)
								{
									curr = true;
								}
							}
							catch (Exception e)
							{
								DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
								curr = false;
							}
							// Going online breaks out before raising; the block after the loop
							// raises it. Example: cached true, folder missing, so the first pass
							// sets false and raises; later the folder appears, the loop breaks,
							// and isOnline becomes true with a second event before the thread
							// ends.
							if (curr) break;
							if (curr != prev)
							{
								this.isOnline = curr;
								prev = this.isOnline;
								this.CallStatusChanged();
							}

							// Waits 100 × 50 ms = 5 s in short slices so stop or disposal is
							// noticed within about 50 ms.
							for (int i = 0; i < 100; i++)
							{
								if (this.dispose || thdStop.Stop) break;
								System.Threading.Thread.Sleep(50);
							}
						}
						if (curr != prev)
						{
							this.isOnline = curr;
							this.CallStatusChanged();
						}
					}
					else if (this.driveType == DriveType.Network)
					{
						while (!this.dispose && !thdStop.Stop)
						{
							if (NetworkInterface.GetIsNetworkAvailable())
							{
								try
								{
									curr = Directory.Exists(this.folderPath);
									if (!curr && Directory.CreateDirectory(this.folderPath) != null)
									{
										curr = true;
									}
								}
								catch (Exception e)
								{
									DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
									curr = false;
								}
								if (curr) break;
							}
							else
							{
								// Losing the network ends polling with curr false; the
								// availability handler restarts the observer when the network
								// returns.
								curr = false;
								break;
							}
							if (curr != prev)
							{
								this.isOnline = curr;
								prev = this.isOnline;
								this.CallStatusChanged();
							}

							for (int i = 0; i < 100; i++)
							{
								if (this.dispose || thdStop.Stop) break;
								System.Threading.Thread.Sleep(50);
							}
						}
						if (curr != prev)
						{
							this.isOnline = curr;
							this.CallStatusChanged();
						}
					}
					else if (this.isOnline)
					{
						this.isOnline = false;
						this.CallStatusChanged();
					}
				}
				catch (ThreadAbortException e)
				{
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "ThreadAbortException", e);
				}
			}

			/// <summary>
			/// Shared between IsOnline and the probe thread; Access defaults to false.
			/// </summary>
			private class AccessResult
			{
				public bool Access;

				public AccessResult()
				{
				}
			}

			private class ThreadStop
			{
				public bool Stop = false;

				public ThreadStop()
				{
				}
			}

			/// <summary>
			/// アクセスチェック実処理
			/// </summary>
			/// <param name="param"></param>
			private void AccessCheckFunc(object param)
			{
				try
				{
					if (param == null || !(param is AccessResult))
					{
						return;
					}

					AccessResult retCheck = param as AccessResult;
					// Reset before probing so an exception leaves the result offline.
					retCheck.Access = false;
					try
					{
						retCheck.Access = Directory.Exists(this.folderPath);
						if (!this.isOnline && Directory.CreateDirectory(this.folderPath) != null)
						{
							retCheck.Access = true;
						}
					}
					catch (Exception e)
					{
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
					}
				}
				catch (ThreadAbortException e)
				{
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "ThreadAbortException", e);
				}
			}
			/// <summary>
			/// Runs on caller threads and on observer threads, so subscribers may be called on a
			/// background thread; exceptions from handlers are logged, not passed on.
			/// </summary>
			private void CallStatusChanged()
			{
				try
				{
					if (this.StatusChanged != null)
					{
						this.StatusChanged(this, new FolderAccessEventArgs(this.folderPath, this.isOnline));
					}
				}
				catch (Exception e)
				{
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
				}
			}
			/// <summary>
			/// When the network returns, the observer is restarted to check again; when it goes
			/// away, the folder is marked offline at once and the event fires only if it was
			/// online.
			/// </summary>
			private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
			{
				if (this.driveType == DriveType.Network)
				{
					if (e.IsAvailable)
					{
						this.StartObserver();
					}
					else
					{
						bool prev = this.isOnline;
						this.isOnline = false;
						if (this.isOnline != prev)
						{
							this.CallStatusChanged();
						}
					}
				}
			}
			private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
			{
				if (this.driveType == DriveType.Network)
				{
					this.StartObserver();
				}
			}
			#endregion Private method
		}
		/// <summary>
		/// Keys are lowercased with trailing backslashes trimmed; each value is owned here and
		/// disposed on removal.
		/// </summary>
		private Dictionary<string, StatusInfo> folderList = new Dictionary<string, StatusInfo>();
		/// <summary>
		/// Guards folderList; StatusInfo checks run outside it so a slow share does not block other
		/// callers.
		/// </summary>
		private object lockInfo = new object();
		/// <summary>
		/// Prevents nested rescans: the rescan can restart observers, which may raise more changes
		/// into this same handler.
		/// </summary>
		private bool checkProcessing = false;
		#endregion Private field
		#region Statics Public method

		public static FolderAccessChecker GetInstance()
		{
			if (instance == null)
			{
				instance = new FolderAccessChecker();
			}
			return instance;
		}

		/// <summary>
		/// リソースの解除
		/// </summary>
		public static void ReleaseInstance()
		{
			// Disposes every StatusInfo; the next GetInstance builds a fresh instance.
			if (instance != null)
			{
				instance.Dispose();
				instance = null;
			}
		}

		#endregion Statics Public method
		#region Public method
		//--------------------
		// Public Method
		//--------------------
		/// <summary>
		/// イベントハンドラ
		/// </summary>
		public event FolderAccessEventHandler StatusChanged;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private FolderAccessChecker()
		{
		}
		/// <summary>
		/// デストラクタ
		/// </summary>
		~FolderAccessChecker()
		{
			this.Dispose();
		}
		/// <summary>
		/// リソースの解放
		/// </summary>
		public void Dispose()
		{
			lock (this.lockInfo)
			{
				foreach (KeyValuePair<string, StatusInfo> info in this.folderList)
				{
					info.Value.Dispose();
				}
				this.folderList.Clear();
			}
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// 指定フォルダ・ファイルの種類を取得する
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public DriveType GetDriveType(string path)
		{
			// Finds the longest covering registered entry; an unregistered path is probed with a
			// temporary non-observing StatusInfo that is not stored.
			if (string.IsNullOrEmpty(path)) return DriveType.Unknown;

			StatusInfo info = null;
			DriveType ret = DriveType.Unknown;

			lock (this.lockInfo)
			{
				info = this.GetStatusInfo(path, false);
			}
			if (info != null)
			{
				ret = info.DriveType;
			}

			return ret;
		}
		/// <summary>
		/// ネットワークフォルダかどうか
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool IsNetwork(string path)
		{
			return (this.GetDriveType(path) == DriveType.Network);
		}
		/// <summary>
		/// アクセス可能かどうか
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool IsOnline(string path)
		{
			// Forces a fresh check rather than the cached state.
			return this.IsOnline(path, true);
		}

		/// <summary>
		/// アクセス可能かどうか
		/// </summary>
		/// <param name="path"></param>
		/// <param name="check"></param>
		/// <returns></returns>
		public bool IsOnline(string path, bool check)
		{
			// An empty path is offline; an unregistered path is registered with its own observer
			// as a side effect.
			if (string.IsNullOrEmpty(path)) return false;

			StatusInfo info = null;
			Boolean ret = true;
			lock (this.lockInfo)
			{
				info = this.GetStatusInfo(path, true);
			}
			if (info != null)
			{
				ret = info.IsOnline(check);
			}

			return ret;
		}
		/// <summary>
		/// フォルダの登録
		/// </summary>
		/// <param name="folderPath"></param>
		/// <returns></returns>
		public bool RegistFolder(string folderPath)
		{
			// A repeat registration does nothing and still returns true. Example key: "D:\Data\"
			// becomes "d:\data", while StatusInfo keeps the original casing for RegisterdFolder.
			if (string.IsNullOrEmpty(folderPath)) return false;

			string path = folderPath.TrimEnd('\\').ToLower();
			bool exists = false;

			lock (this.lockInfo)
			{
				exists = this.folderList.ContainsKey(path);
			}
			if (!exists)
			{
				StatusInfo info = new StatusInfo(folderPath);
				info.StatusChanged += new FolderAccessEventHandler(this.StatusInfo_StatusChanged);
				lock (this.lockInfo)
				{
					this.folderList.Add(path, info);
				}
			}

			return true;
		}
		/// <summary>
		/// フォルダの登録解除
		/// </summary>
		/// <param name="folderPath"></param>
		/// <returns></returns>
		public bool UnregistFolder(string folderPath)
		{
			if (string.IsNullOrEmpty(folderPath)) return false;

			string path = folderPath.TrimEnd('\\').ToLower();

			lock (this.lockInfo)
			{
				if (this.folderList.ContainsKey(path))
				{
					// Disposing first stops the observer thread and removes network handlers; an
					// unknown path still returns true.
					this.folderList[path].Dispose();
					this.folderList.Remove(path);
				}
			}

			return true;
		}
		/// <summary>
		/// 登録済みフォルダ名一覧取得
		/// </summary>
		public string[] RegisterdFolder
		{
			get
			{
				// Returns the original-case paths, sorted.
				List<string> ret = new List<string>();

				lock (this.lockInfo)
				{
					foreach (KeyValuePair<string, StatusInfo> info in this.folderList)
					{
						ret.Add(info.Value.FolderPath);
					}
				}
				ret.Sort();

				return ret.ToArray();
			}
		}
		#endregion Public method
		#region Private method
		//--------------------
		// Private Method
		//--------------------
		private void StatusInfo_StatusChanged(object sender, FolderAccessEventArgs e)
		{
			// Forwards the event; returns before the rescan if nobody is subscribed.
			if (e == null) return;
			if (e.FolderPath == string.Empty) return;
			if (this.StatusChanged == null) return;
			this.StatusChanged(this, e);
			if (this.checkProcessing) return;
			//----
			this.checkProcessing = true;
			try
			{
				// Snapshot taken under the lock so IsOnline and StartObserver run without holding
				// it; every folder whose cached state differs from the reported one gets its
				// observer restarted.
				List<StatusInfo> statusList = new List<StatusInfo>();
				lock (this.lockInfo)
				{
					statusList.AddRange(this.folderList.Values);
				}
				foreach (StatusInfo status in statusList)
				{
					if (status.IsOnline(false) != e.IsOnline)
					{
						status.StartObserver();
					}

				}
			}
			catch (Exception exception)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", exception);
			}
			this.checkProcessing = false;
		}

		/// <summary>
		/// フォルダの状態情報を取得する
		/// </summary>
		/// <param name="path"></param>
		/// <param name="regist"></param>
		/// <returns></returns>
		private StatusInfo GetStatusInfo(string path, bool regist)
		{
			// Longest-prefix match: registered "c:\data" matches "C:\Data\Sub\" because the next
			// character is a separator, but not "c:\database".
			if (string.IsNullOrEmpty(path)) return null;

			string rootPath = path.ToLower().TrimEnd('\\');
			StatusInfo ret = null;

			// Callers already hold lockInfo; C# lock is re-entrant on the same thread, so this
			// does not deadlock.
			lock (this.lockInfo)
			{
				// 登録済みのパス情報から値を検索
				foreach (KeyValuePair<string, StatusInfo> info in this.folderList)
				{
					if (rootPath.IndexOf(info.Key) == 0 &&
						(rootPath.Length == info.Key.Length || rootPath[info.Key.Length] == Path.DirectorySeparatorChar))
					{
						// A candidate replaces the current choice when its key is longer than that
						// entry's FolderPath.
						if (ret == null || info.Key.Length > ret.FolderPath.Length)
						{
							ret = info.Value;
						}
					}
				}
			}

			if (ret == null)
			{
				// 登録されていないパスに関しては登録を行う
				ret = new StatusInfo(path, regist);
				if (regist)
				{
					ret.StatusChanged += new FolderAccessEventHandler(this.StatusInfo_StatusChanged);
					lock (this.lockInfo)
					{
						this.folderList.Add(rootPath, ret);
					}
				}
			}

			return ret;
		}
		#endregion Private method
	}

	#endregion foldermanage funcs
}
