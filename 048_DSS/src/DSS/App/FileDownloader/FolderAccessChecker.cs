/*
 * Tracks whether registered folders can be reached, and notifies subscribers when that state
 * changes. A single shared checker keeps a dictionary from a lowercased path, with trailing
 * backslashes trimmed, to a StatusInfo. Each StatusInfo works out the folder's drive type, caches
 * an online flag and can run a background observer thread. That thread polls about every five
 * seconds until the folder exists or can be created. For network folders it also restarts on the
 * system's network availability and address events. Every change is raised by the StatusInfo to
 * the checker, which forwards it to its own subscribers. The checker then restarts the observer of
 * any registered folder whose cached state disagrees. Only the dictionary is guarded by lockInfo;
 * the flags inside each StatusInfo are shared with its threads without a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using SOLLATRA.App.FileDownloader;

namespace DSS.App.FileDownloader
{
    public class FolderAccessEventArgs : EventArgs
    {
        #region プロパティ
        private string folderPath = string.Empty;
        private bool isOnline;

        public string FolderPath
        {
            get
            {
                return folderPath;
            }
        }

        public bool IsOnline
        {
            get
            {
                return isOnline;
            }
        }
        #endregion プロパティ

        internal FolderAccessEventArgs(string folderPath, bool online)
        {
            // A null path becomes empty, which the checker's forwarding handler treats as "do not
            // forward".
            this.folderPath = (folderPath != null ? folderPath : string.Empty);
            this.isOnline = online;
        }
    }

    /// <summary>
    /// アクセスフォルダのオンライン状態をチェックして、通知するクラス
    /// </summary>
    public class FolderAccessChecker : IDisposable
    {
        #region クラス名
        private const string className = "FolderAccessChecker";
        #endregion クラス名

        /// <summary>
        /// Holds the state of one folder: drive type, cached online flag, first-check flag, dispose
        /// flag and the current observer thread.
        /// </summary>
        private class StatusInfo : IDisposable
        {
            /// <summary>
            /// A reference holder, so the probe thread can write its result where the waiting
            /// caller can still read it after Join or Abort.
            /// </summary>
            private class AccessResult
            {
                public bool Access;
            }
            /// <summary>
            /// Each StartObserver creates a new ThreadStop. A thread that is being replaced still
            /// sees Stop set on its own instance, even after the field points to a newer one.
            /// </summary>
            private class ThreadStop
            {
                public bool Stop;
            }

            public event FolderAccessEventHandler StatusChanged;

            #region プロパティ
            private string folderPath = string.Empty;
            private DriveType driveType;
            /// <summary>
            /// The flag starts out true and isFirst starts out true. This way the first IsOnline
            /// call always performs a real check, and it raises an event only if the folder turns
            /// out to be offline.
            /// </summary>
            private bool isOnline = true;
            private bool isFirst = true;
            private bool dispose;

            public string FolderPath
            {
                get
                {
                    return folderPath;
                }
            }

            public DriveType DriveType
            {
                get
                {
                    return driveType;
                }
            }
            #endregion プロパティ

            private Thread thread;
            private ThreadStop threadStop;

            public StatusInfo(string folderPath)
            {
                this.folderPath = (folderPath != null ? folderPath : string.Empty);
                this.driveType = GetDriveType(this.folderPath);

                // Only network folders listen to the static NetworkChange events. Dispose removes
                // the handlers under the same condition.
                if (driveType == DriveType.Network)
                {
                    NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
                    NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
                }

                // The observer starts at once. For a folder that already exists or can be created,
                // the thread ends after its first probe.
                StartObserver();
            }

            /// <summary>
            /// With observe false, nothing is subscribed and no thread starts. GetStatusInfo uses
            /// this form for a lookup-only entry that is never registered.
            /// </summary>
            public StatusInfo(string folderPath, bool observe)
            {
                this.folderPath = (folderPath != null ? folderPath : string.Empty);
                this.driveType = GetDriveType(this.folderPath);

                if (observe)
                {
                    if (driveType == DriveType.Network)
                    {
                        NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
                        NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
                    }

                    StartObserver();
                }
            }

            ~StatusInfo()
            {
                Dispose();
            }

            public void Dispose()
            {
                // Setting dispose stops both polling loops, and it makes any later StartObserver
                // return at once. Clearing StatusChanged means no event is raised during teardown.
                dispose = true;
                StatusChanged = null;
                StopObserver();

                if (driveType == DriveType.Network)
                {
                    try
                    {
                        NetworkChange.NetworkAvailabilityChanged -= NetworkChange_NetworkAvailabilityChanged;
                        NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;
                    }
                    catch (Exception xcp)
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                    }
                }

                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// オンライン状態を返す
            /// </summary>
            /// <param name="check">指定したフォルダのアクセスを再チェックするかどうか</param>
            /// <returns>true:オンライン false:オフライン</returns>
            public bool IsOnline(bool check)
            {
                // Once a first check has been made, check=false answers from the cached flag
                // without touching the disk or network.
                if (!isFirst && !check)
                {
                    return isOnline;
                }

                bool oldOnline = isOnline;
                // A type that could not be found at construction is looked up again on each real
                // check, so a drive that appears later gets classified.
                if (driveType == DriveType.Unknown)
                {
                    this.driveType = GetDriveType(this.folderPath);
                }

                if (driveType == DriveType.Fixed ||
                    driveType == DriveType.Removable ||
                    driveType == DriveType.CDRom ||
                    driveType == DriveType.Ram)
                {
                    try
                    {
                        // A local folder counts as online if it exists or can be created. An
                        // exception leaves the previous value, and the failure is logged.
                        isOnline = Directory.Exists(folderPath);
                        if (!isOnline)
                        {
                            if (Directory.CreateDirectory(folderPath) != null)
                            {
                                isOnline = true;
                            }
                        }
                    }
                    catch (Exception xcp)
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                    }

                    if (!isOnline)
                    {
                        StartObserver();
                    }
                }
                else if (driveType == DriveType.Network)
                {
                    // A network folder is probed only while it is still believed online. An
                    // offline one is left to the observer thread, so it stays offline here until
                    // that thread finds it again.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {
                        if (isOnline)
                        {
                            AccessResult result = new AccessResult();
                            try
                            {

                                Thread thread = new Thread(new ParameterizedThreadStart(AccessCheckFunc));
                                thread.Name = "StatusInfo - AccessCheckFunc";
                                thread.IsBackground = true;
                                thread.Priority = ThreadPriority.BelowNormal;
                                thread.Start(result);

                                // The probe is bounded to 3000 ms. If it has not finished, the
                                // thread is aborted and result.Access keeps false, so the folder
                                // is reported offline and polling starts.
                                if (!thread.Join(3000))
                                {
                                    thread.Abort();
                                }
                            }
                            catch (Exception xcp)
                            {
                                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                            }

                            isOnline = result.Access;
                            if (!isOnline)
                            {
                                StartObserver();
                            }
                        }
                        else
                        {
                            StartObserver();
                        }
                    }
                    else
                    {
                        // With no network interface available, the folder is marked offline
                        // without probing.
                        isOnline = false;
                    }
                }
                else
                {
                    // Unknown or NoRootDirectory types are always reported offline.
                    isOnline = false;
                }

                isFirst = false;

                // StatusChanged is raised only when this check flips the state. A repeated check
                // with the same answer raises nothing.
                if (isOnline != oldOnline)
                {
                    CallStatusChanged();
                }

                return isOnline;
            }

            /// <summary>
            /// フォルダのドライブ種別取得
            /// </summary>
            /// <param name="folderPath">フォルダパス</param>
            /// <returns>ドライブ種別</returns>
            private DriveType GetDriveType(string folderPath)
            {
                // Returns Unknown for an empty path, and for any path that throws while being
                // parsed or queried.
                if (string.IsNullOrEmpty(folderPath))
                {
                    return DriveType.Unknown;
                }

                DriveType driveType = DriveType.Unknown;

                try
                {
                    // "C:"だけだとドライブのルートにならないので"C:\"に直しておく
                    if (folderPath.Length == 2 && folderPath[1] == Path.VolumeSeparatorChar)
                    {
                        folderPath += Path.DirectorySeparatorChar;
                    }
                    // "C:\"が正常であるので"C:"の次に"\"が有れば正常とみなす
                    else if (folderPath.Length >= 3 && folderPath[1] == Path.VolumeSeparatorChar && folderPath[2] != Path.DirectorySeparatorChar)
                    {
                        folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
                    }

                    // Trailing separators are trimmed only beyond three characters, so a drive
                    // root such as "C:\" keeps its backslash.
                    if (folderPath.Length > 3)
                    {
                        folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar);
                    }

                    Uri uri = new Uri(folderPath);
                    if (uri.IsFile)
                    {
                        // An empty host means a drive-letter path; DriveInfo gives its type from
                        // the first letter.
                        if (string.IsNullOrEmpty(uri.Host))
                        {
                            DriveInfo driveInfo = new DriveInfo(uri.LocalPath.Substring(0, 1));
                            // For a NoRootDirectory drive letter, WNetGetConnection is asked for
                            // the remote name of the two-character device such as "X:". The URI is
                            // rebuilt from that name, so the host checks below treat it as a
                            // share. If no name comes back, building the Uri throws and the result
                            // stays Unknown.
                            if (driveInfo.DriveType == DriveType.NoRootDirectory)
                            {
                                StringBuilder networkshare = new StringBuilder(1024);
                                UInt32 networkshare_sz = (UInt32)networkshare.Capacity;

                                Win32.WNetGetConnection(uri.LocalPath.Substring(0, 2), networkshare, ref networkshare_sz);

                                uri = new Uri(networkshare.ToString());
                            }
                            else
                            {
                                driveType = driveInfo.DriveType;
                            }
                        }

                        // A share on this same machine is resolved to its local path. Example: on
                        // a machine named PC1, "\\PC1\Data\In" gives the share name "Data".
                        // NetShareGetInfo level 2 then returns that share's local path, and the
                        // drive letter of that path gives the type.
                        if (uri.Host.ToUpper() == Environment.MachineName.ToUpper())
                        {
                            string path = uri.LocalPath;
                            path = path.TrimStart('\\');
                            if (uri.Host != string.Empty)
                            {
                                path = path.Remove(0, uri.Host.Length);
                                path = path.TrimStart('\\');
                            }
                            string target = path.TrimEnd('\\');

                            if (path.IndexOf('\\') >= 0)
                            {
                                target = path.Substring(0, path.IndexOf('\\'));
                            }

                            IntPtr pShareInfo = IntPtr.Zero;
                            if (Win32.NetShareGetInfo(null, target, 2, ref pShareInfo) == 0)
                            {
                                SHARE_INFO_2 si = (SHARE_INFO_2)Marshal.PtrToStructure(pShareInfo, typeof(SHARE_INFO_2));
                                path = si.shi2_path;
                                Win32.NetApiBufferFree(pShareInfo);

                                DriveInfo driveInfo = new DriveInfo(path.Substring(0, 1));
                                driveType = driveInfo.DriveType;
                            }
                            else
                            {
                                // If the share cannot be looked up, a path on this machine is
                                // still treated as a network folder.
                                driveType = DriveType.Network;
                            }
                        }
                        else if (!string.IsNullOrEmpty(uri.Host))
                        {
                            driveType = DriveType.Network;
                        }
                    }
                }
                catch (Exception xcp)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                }

                return driveType;
            }
            /// <summary>
            /// フォルダのオンライン確認のためのスレッドを開始する（すでに開始している場合は再起動する）
            /// </summary>
            public void StartObserver()
            {
                // Does nothing for an empty path or after Dispose, so a disposed entry never
                // restarts polling.
                if (string.IsNullOrEmpty(folderPath) || dispose)
                {
                    return;
                }

                try
                {
                    // Any running observer is stopped first, so at most one observer thread per
                    // entry is referenced at a time.
                    StopObserver();

                    threadStop = new ThreadStop();
                    thread = new Thread(new ParameterizedThreadStart(OnlineCheckFunc));
                    thread.Name = "StatusInfo - OnlineCheckFunc";
                    thread.IsBackground = true;
                    thread.Priority = ThreadPriority.BelowNormal;
                    thread.Start(threadStop);

                }
                catch (Exception xcp)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                    // On a start failure the thread field is cleared, so StopObserver will not
                    // abort a thread that never ran.
                    thread = null;
                }
            }

            /// <summary>
            /// フォルダのオンライン確認のためのスレッドを終了する
            /// </summary>
            public void StopObserver()
            {
                try
                {
                    if (threadStop != null)
                    {
                        // The stop flag is set before Abort, so a thread that is sleeping or
                        // between probes leaves its loop even if the abort has no effect. The
                        // fields are cleared before the abort so that a following StartObserver
                        // builds fresh ones.
                        threadStop.Stop = true;
                        threadStop = null;
                    }

                    if (thread != null)
                    {
                        Thread instance = thread;
                        thread = null;
                        instance.Abort();
                    }
                }
                catch (Exception xcp)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                }
            }

            private void OnlineCheckFunc(object obj)
            {
                try
                {
                    ThreadStop threadParam = obj as ThreadStop;
                    if (threadParam == null)
                    {
                        return;
                    }

                    // online holds the last state this thread reported. exist holds the latest
                    // probe result.
                    bool online = isOnline;
                    bool exist = isOnline;

                    if (driveType == DriveType.Unknown)
                    {
                        this.driveType = GetDriveType(this.folderPath);
                    }

                    if (driveType == DriveType.Fixed ||
                        driveType == DriveType.Removable ||
                        driveType == DriveType.CDRom ||
                        driveType == DriveType.Ram)
                    {
                        // Each pass probes the folder, creating it if it is missing. The first
                        // success breaks out, and the state change is reported after the loop.
                        while (!dispose && !(threadParam.Stop))
                        {
                            try
                            {
                                exist = Directory.Exists(folderPath);
                                if (!exist)
                                {
                                    if (Directory.CreateDirectory(folderPath) != null)
                                    {
                                        exist = true;
                                    }
                                }
                            }
                            catch (Exception xcp)
                            {
                                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                                exist = false;
                            }

                            if (exist)
                            {
                                break;
                            }

                            // Raised only when going offline inside the loop. The local online
                            // copy is updated so the same offline state is not reported again on
                            // the next pass.
                            if (exist != online)
                            {
                                this.isOnline = exist;
                                online = isOnline;
                                CallStatusChanged();
                            }

                            // Example: 100 sleeps of 50 ms wait about 5 seconds between probes. A
                            // stop or dispose request is still seen within about 50 ms.
                            for (int cnt = 0; cnt < 100; cnt++)
                            {
                                if (dispose || threadParam.Stop)
                                {
                                    break;
                                }

                                Thread.Sleep(50);
                            }
                        }

                        // Reports the recovery found by the break, or a final state that differs
                        // when the loop ended on a stop request.
                        if (exist != online)
                        {
                            this.isOnline = exist;

                            CallStatusChanged();
                        }
                    }
                    else if (driveType == DriveType.Network)
                    {
                        while (!dispose && !(threadParam.Stop))
                        {
                            // A missing network ends polling at once with exist false. The check
                            // after the loop then reports offline if the folder was online. The
                            // availability event restarts polling later.
                            if (NetworkInterface.GetIsNetworkAvailable())
                            {
                                try
                                {
                                    exist = Directory.Exists(folderPath);
                                    if (!exist)
                                    {
                                        if (Directory.CreateDirectory(folderPath) != null)
                                        {
                                            exist = true;
                                        }
                                    }
                                }
                                catch (Exception xcp)
                                {
                                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                                    exist = false;
                                }

                                if (exist)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                exist = false;
                                break;
                            }

                            if (exist != online)
                            {
                                this.isOnline = exist;
                                online = isOnline;

                                CallStatusChanged();
                            }

                            for (int cnt = 0; cnt < 100; cnt++)
                            {
                                if (dispose || threadParam.Stop)
                                {
                                    break;
                                }

                                Thread.Sleep(50);
                            }
                        }

                        if (exist != online)
                        {
                            this.isOnline = exist;
                            CallStatusChanged();
                        }
                    }
                    else
                    {
                        // An unsupported drive type is marked offline once, and the thread ends.
                        if (isOnline)
                        {
                            isOnline = false;
                            CallStatusChanged();
                        }
                    }
                }
                catch (ThreadAbortException xcp)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "ThreadAbortException", xcp);
                }
            }

            private void AccessCheckFunc(object param)
            {
                try
                {
                    if (param == null || !(param is AccessResult))
                    {
                        return;
                    }

                    AccessResult result = param as AccessResult;
                    // Reset first, so an abort before the probe finishes leaves the result as not
                    // accessible.
                    result.Access = false;

                    try
                    {
                        result.Access = Directory.Exists(folderPath);
                        if (!isOnline)
                        {
                            if (Directory.CreateDirectory(folderPath) != null)
                            {
                                result.Access = true;
                            }
                        }
                    }
                    catch (Exception xcp)
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                    }
                }
                catch (ThreadAbortException xcp)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "ThreadAbortException", xcp);
                }
            }

            /// <summary>
            /// Exceptions thrown by subscribers are logged and not passed on. A failing handler
            /// therefore cannot end the observer thread or break IsOnline.
            /// </summary>
            private void CallStatusChanged()
            {
                try
                {
                    if (StatusChanged != null)
                    {
                        StatusChanged(this, new FolderAccessEventArgs(folderPath, isOnline));
                    }
                }
                catch (Exception xcp)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                }
            }

            private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
            {
                if (driveType == DriveType.Network)
                {
                    // When the network returns, the observer restarts, and its first probe decides
                    // whether the folder is back online.
                    if (e.IsAvailable)
                    {
                        StartObserver();
                    }
                    else
                    {
                        // A lost network marks the folder offline at once, without a probe. The
                        // event is raised only if it was online.
                        bool old = isOnline;
                        isOnline = false;
                        if (isOnline != old)
                        {
                            CallStatusChanged();
                        }
                    }
                }
            }

            private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
            {
                if (driveType == DriveType.Network)
                {
                    // An address change restarts polling, so the folder is probed again through
                    // the new network configuration.
                    StartObserver();
                }
            }
        }

        #region プライベート変数
        /// <summary>
        /// The single shared checker. GetInstance and ReleaseInstance create and clear it without a
        /// lock.
        /// </summary>
        private static FolderAccessChecker instance;
        /// <summary>
        /// Keys are lowercased paths with trailing backslashes trimmed. Each value keeps the path
        /// exactly as it was given.
        /// </summary>
        private Dictionary<string, StatusInfo> folderList = new Dictionary<string, StatusInfo>();
        private object lockInfo = new object();
        /// <summary>
        /// Set while a cross-check sweep runs, so an overlapping status change does not start a
        /// second sweep.
        /// </summary>
        private bool checkProcessing;
        #endregion プライベート変数

        #region プロパティ
        public event FolderAccessEventHandler StatusChanged;
        #endregion プロパティ

        /// <summary>
        /// フォルダアクセスチェッカーオブジェクトを取得する
        /// </summary>
        /// <returns>フォルダアクセスチェッカーオブジェクト</returns>
        public static FolderAccessChecker GetInstance()
        {
            // Created lazily on first use. After ReleaseInstance, the next call builds a new,
            // empty checker.
            if (instance == null)
            {
                instance = new FolderAccessChecker();
            }
            return instance;
        }

        /// <summary>
        /// フォルダアクセスチェッカーオブジェクトを解放する
        /// </summary>
        public static void ReleaseInstance()
        {
            if (instance != null)
            {
                // Disposes every registered folder, which stops their observer threads before the
                // reference is dropped.
                instance.Dispose();
                instance = null;
            }
        }

        private FolderAccessChecker()
        {
        }

        ~FolderAccessChecker()
        {
            Dispose();
        }

        public void Dispose()
        {
            lock (lockInfo)
            {
                // Each entry is disposed under the lock, which stops its thread and network
                // subscriptions; the dictionary is then emptied.
                foreach (KeyValuePair<string, StatusInfo> pair in folderList)
                {
                    pair.Value.Dispose();
                }
                folderList.Clear();
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// フォルダのドライブ種別を返す
        /// </summary>
        /// <param name="path">フォルダのパス</param>
        /// <returns>ドライブ種別</returns>
        public DriveType GetDriveType(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return DriveType.Unknown;
            }

            StatusInfo statusInfo = null;
            DriveType driveType = DriveType.Unknown;

            lock (lockInfo)
            {
                // Lookup without registering: a path outside every registered folder gets a
                // temporary entry. That entry only classifies the drive; it starts no thread and
                // is not kept.
                statusInfo = GetStatusInfo(path, false);
            }

            if (statusInfo != null)
            {
                driveType = statusInfo.DriveType;
            }

            return driveType;
        }

        /// <summary>
        /// フォルダがネットワーク上のフォルダであるかを返す
        /// </summary>
        /// <param name="path">フォルダのパス</param>
        /// <returns>true:ネットワークフォルダ false:ローカルフォルダ</returns>
        public bool IsNetwork(string path)
        {
            return GetDriveType(path) == DriveType.Network;
        }

        /// <summary>
        /// フォルダのオンライン状態を返す
        /// </summary>
        /// <param name="path">フォルダのパス</param>
        /// <returns>true:オンライン false:オフライン</returns>
        public bool IsOnline(string path)
        {
            // Always forces a fresh check rather than using the cached state.
            return IsOnline(path, true);
        }

        /// <summary>
        /// フォルダのオンライン状態を返す
        /// </summary>
        /// <param name="path">フォルダのパス</param>
        /// <param name="check">指定したフォルダのアクセスを再チェックするかどうか</param>
        /// <returns>true:オンライン false:オフライン</returns>
        public bool IsOnline(string path, bool check)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            StatusInfo statusInfo = null;
            bool online = true;

            lock (lockInfo)
            {
                // Registering lookup: a path outside every registered folder is added under its
                // own key, with an observer running, on first query.
                statusInfo = GetStatusInfo(path, true);
            }

            if (statusInfo != null)
            {
                online = statusInfo.IsOnline(check);
            }

            return online;
        }

        public bool RegistFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            // Example: "D:\Inbox\" and "d:\inbox" give the same key "d:\inbox", so the second
            // registration is skipped.
            string key = folderPath.TrimEnd('\\').ToLower();

            bool exists = false;
            lock (lockInfo)
            {
                exists = folderList.ContainsKey(key);
            }
            if (!exists)
            {
                // The entry is built outside the lock, and its observer thread starts before it is
                // added to the dictionary.
                StatusInfo statusInfo = new StatusInfo(folderPath);
                statusInfo.StatusChanged += StatusInfo_StatusChanged;
                lock (lockInfo)
                {
                    folderList.Add(key, statusInfo);
                }
            }

            // Returns true whether the folder was newly added or already registered.
            return true;
        }

        public bool UnregistFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            // Removes only an exact key match; entries for parent or child folders are kept.
            string key = folderPath.TrimEnd('\\').ToLower();

            lock (lockInfo)
            {
                if (folderList.ContainsKey(key))
                {
                    // Disposed before removal, which stops its thread and unsubscribes it from
                    // network events.
                    folderList[key].Dispose();
                    folderList.Remove(key);
                }
            }

            return true;
        }

        /// <summary>
        /// 登録されているフォルダ一覧を返す
        /// </summary>
        /// <returns>登録されているフォルダ一覧</returns>
        public string[] RegisterdFolder
        {
            get
            {
                List<string> folderNames = new List<string>();

                lock (lockInfo)
                {
                    foreach (KeyValuePair<string, StatusInfo> pair in folderList)
                    {
                        // Lists the paths as they were registered, not the lowercased keys. They
                        // are sorted with the default string comparer.
                        folderNames.Add(pair.Value.FolderPath);
                    }
                }

                folderNames.Sort();

                return folderNames.ToArray();
            }
        }

        private void StatusInfo_StatusChanged(object sender, FolderAccessEventArgs e)
        {
            // Events with an empty path, or raised when the checker has no subscribers, are
            // neither forwarded nor followed by a sweep.
            if (e != null && e.FolderPath != string.Empty && StatusChanged != null)
            {
                StatusChanged(this, e);

                if (!checkProcessing)
                {
                    checkProcessing = true;
                    try
                    {
                        // 同じドライブ上に存在するフォルダで状態が異なるものがあった場合
                        // すべてのフォルダに変更を通知して再チェックをさせる
                        List<StatusInfo> infoList = new List<StatusInfo>();
                        lock (lockInfo)
                        {
                            // The entries are copied under the lock, so the sweep below can call
                            // IsOnline and StartObserver without holding it.
                            infoList.AddRange(folderList.Values);
                        }
                        foreach (StatusInfo info in infoList)
                        {
                            // The sweep covers every registered folder. IsOnline(false) answers
                            // from each cached flag, except for a folder never checked before,
                            // which gets a real check here.
                            if (info.IsOnline(false) != e.IsOnline)
                            {
                                info.StartObserver();
                            }
                        }
                    }
                    catch (Exception xcp)
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", xcp);
                    }
                    checkProcessing = false;

                }
            }
        }

        /// <summary>
        /// This picks the registered entry whose key is the longest text prefix of the path. For
        /// example, "C:\DSS\In\Sub" matches "c:\dss\in" over "c:\dss". The match ends at a
        /// separator, so "c:\dss2" does not match "c:\dss".
        /// </summary>
        private StatusInfo GetStatusInfo(string path, bool regist)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            string pathBase = path.ToLower().TrimEnd('\\');
            StatusInfo statusInfo = null;

            lock (lockInfo)
            {
                foreach (KeyValuePair<string, StatusInfo> pair in folderList)
                {
                    // A key matches when it starts the lowercased path and is followed by the end
                    // of the path or a separator.
                    if (pathBase.IndexOf(pair.Key) == 0 &&
                        (pathBase.Length == pair.Key.Length || pathBase[pair.Key.Length] == Path.DirectorySeparatorChar))
                    {
                        if (statusInfo == null || pair.Key.Length > statusInfo.FolderPath.Length)
                        {
                            statusInfo = pair.Value;
                        }
                    }
                }
            }

            if (statusInfo == null)
            {
                // With regist false, the returned entry has no observer, no event handler and no
                // dictionary slot.
                statusInfo = new StatusInfo(path, regist);
                if (regist)
                {
                    statusInfo.StatusChanged += StatusInfo_StatusChanged;
                    lock (lockInfo)
                    {
                        // Stored under the lowercased, trimmed form of the queried path, the same
                        // key format that RegistFolder uses.
                        folderList.Add(pathBase, statusInfo);
                    }
                }
            }

            return statusInfo;
        }
    }
}
