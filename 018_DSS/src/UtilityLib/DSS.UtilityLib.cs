/*
 * Holds four independent helpers. The first closes a top-level window found by its title DCTName
 * and, if asked to at construction, restarts that tool from a registry-recorded path when
 * disposed. The second is a singleton, FolderAccessChecker, that keeps one StatusInfo per
 * registered folder and relays its online/offline events. Each StatusInfo probes its folder on
 * demand and runs a background polling thread while the folder is offline, also reacting to
 * network change events for network paths. The third reads a file extension's shell type name. The
 * fourth reads the integration-software entries under a machine registry key and starts the
 * configured program.
 */
using DSS.FileOperationLib.Log;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using System.Collections.Generic;
using DSS.FileOperationLib;
using DSS.WorkflowLib;
using System.Reflection;
using DSS.CFAWrapperLib;

namespace DSS.UtilityLib
{
    /// <summary>
    /// まなびレコーダー設定ツールにメッセージを送り、ツールを終了するヘルパークラス
    /// </summary>
    public class DirectrecConfigurationToolHelper : IDisposable
    {
        /// <summary>
        /// Passed as the source name to every Logging call in this helper.
        /// </summary>
        private const string MY_CLASS_NAME = "DirectrecConfigurationToolHelper";

        /// <summary>
        /// With a null class name, FindWindow matches any top-level window whose title equals the
        /// given text exactly.
        /// </summary>
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// SendMessage is synchronous: it returns only after the target window procedure has
        /// handled the message.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

        /// <summary>
        /// Set once in the constructor. Together with KillDCT it decides whether Dispose restarts
        /// the tool.
        /// </summary>
        private bool AutoRevive = false;
        /// <summary>
        /// Becomes true only when CloseDCT has seen the window disappear after sending the close
        /// message.
        /// </summary>
        private bool KillDCT = false;
        private const string DCTName = "Directrec Configuration Tool";
        // Dct側が持つDCTCloseメッセージ
        private const UInt32 DCTCloseMsg = 0x8100;

        /// <summary>コンストラクタ</summary>
        /// <param name="revive">デキュトラクタ呼び出し時にウィンドウを復活させるならtrueで。そのままで終了させるならfalse</param>
        public DirectrecConfigurationToolHelper(bool revive)
        {
            AutoRevive = revive;
        }

        /// <summary>デキュトラクタ</summary>
        public void Dispose()
        {
            // Restart happens only when this instance itself closed the window. If the window was
            // not running, or closing timed out, Dispose does nothing even with revive set.
            if (AutoRevive && KillDCT)
            {
                StartDCT();
            }
        }

        /// <summary>ウィンドウ起動中ならクローズするメッセージを送信する</summary>
        public void CloseDCT()
        {
            // Title lookup. Zero means no such window is open, so nothing is sent and KillDCT
            // keeps its previous value.
            IntPtr DCThWnd = FindWindow(null, DCTName);
            if (DCThWnd != System.IntPtr.Zero)
            {
                // Reset before trying, so a failed attempt cannot leave a true from an earlier
                // successful call.
                KillDCT = false;
                SendMessage(DCThWnd, DCTCloseMsg, 0, 0);
                // Polling budget: err goes 1, 2, … and the loop runs while err <= 10. That allows
                // at most 11 checks, each 100 ms apart, about 1.1 s in total.
                int err = 0;
                do
                {
                    ++err;
                    Thread.Sleep(100);
                    DCThWnd = FindWindow(null, DCTName);
                    if (DCThWnd == IntPtr.Zero)
                    {
                        KillDCT = true;
                        Logging.Info(MY_CLASS_NAME, "CloseDCT", "DCTクローズに成功");
                        break;
                    }
                } while (err <= 10);

                // A timeout leaves KillDCT false, so a later Dispose will not try to start the
                // tool.
                if (!KillDCT)
                {
                    Logging.Error(MY_CLASS_NAME, "CloseDCT", "DCTクローズに失敗");
                }
            }
            else
            {
                Logging.Info(MY_CLASS_NAME, "CloseDCT", "DCTは起動していない");
            }
        }

        /// <summary>ウィンドウをプロセス開始する</summary>
        public void StartDCT()
        {
            // GetDCTPath yields null when the registry entry is missing or unreadable. In that
            // case nothing is started and nothing is logged.
            string DCTPath = GetDCTPath();
            if (!string.IsNullOrEmpty(DCTPath))
            {
                try
                {
                    // The process is launched with the argument "/h", and the call returns without
                    // waiting for it.
                    Process process = new Process()
                    {
                        StartInfo =
                    {
                        FileName = DCTPath,
                        Arguments = "/h"
                    }
                    };
                    process.Start();
                }
                catch (Exception)
                {
                    Logging.Error(MY_CLASS_NAME, "CloseDCT", "DCT起動に失敗");
                }
            }
        }

        /// <summary>まなびレコーダー設定ツールの実行パスを取得する</summary>
        private string GetDCTPath()
        {
            string result = null;

            RegistryKey reg = null;
            try
            {
                // OpenSubKey returns null for a missing key. The following GetValue then throws,
                // and the catch turns that into a null result.
                reg = Registry.LocalMachine.OpenSubKey(@"Software\Minoza\DirectrecConfigTool\Install");

                // A value that is not a string makes the cast throw, which also ends in null.
                string path = (string)reg.GetValue("Path");
                if (!string.IsNullOrEmpty(path))
                {
                    // The registry value holds the install folder, and the executable name is
                    // appended to it.
                    result = System.IO.Path.Combine(path, @"DirectrecConfigurationTool.exe");
                }
            }
            catch
            {
                result = null;
            }
            finally
            {
                // Closed in every outcome, including the exception path.
                if (reg != null)
                {
                    reg.Close();
                }
            }

            return result;
        }
    }

    /// <summary>フォルダ状態イベントデータ クラス</summary>
    public class FolderAccessEventArgs : EventArgs
    {
        /// <summary>
        /// A null path is stored as an empty string. FolderAccessChecker's relay treats an empty
        /// path as a signal to drop the event.
        /// </summary>
        internal FolderAccessEventArgs(string folderPath, bool online)
        {
            this.folderPath = (folderPath != null) ? folderPath : string.Empty;
            this.isOnline = online;
        }

        /// <summary>フォルダパス</summary>
        public string FolderPath
        {
            get
            {
                return this.folderPath;
            }
        }

        /// <summary>フォルダ状態</summary>
        public bool IsOnline
        {
            get
            {
                return this.isOnline;
            }
        }

        private string folderPath = string.Empty;
        private bool isOnline;
    }

    /// <summary>
    /// フォルダのアクセス可能か監視します
    /// 
    /// 重要：使用前に必ず RegistFolder() で目的のフォルダを登録してください
    /// 重要：使用後に必ず ReleaseInstance() で破棄してください
    /// </summary>
    public class FolderAccessChecker : IDisposable
    {
        #region StatusInfo

        /// <summary>フォルダ状態情報</summary>
        private class StatusInfo : IDisposable
        {
            /// <summary>コンストラクタ</summary>
            public StatusInfo(string folderPath)
            {
                // Same as the two-argument constructor with observe = true: it subscribes to
                // network events for network paths and starts the polling thread immediately.
                this.folderPath = (folderPath != null) ? folderPath : string.Empty;

                // ドライブ情報
                this.driveType = this.GetDriveType(this.folderPath);

                // ネットワーク情報
                if (this.driveType == DriveType.Network)
                {
                    // NetworkChange events are static, so they keep this instance reachable until
                    // Dispose removes the handlers.
                    NetworkChange.NetworkAvailabilityChanged += this.NetworkChange_NetworkAvailabilityChanged;
                    NetworkChange.NetworkAddressChanged += this.NetworkChange_NetworkAddressChanged;
                }

                // 監視スタート(フォルダ状態確認をスレッドで開始させる)
                this.StartObserver();
            }

            /// <summary>コンストラクタ</summary>
            public StatusInfo(string folderPath, bool observe)
            {
                this.folderPath = (folderPath != null) ? folderPath : string.Empty;

                // ドライブ情報
                this.driveType = this.GetDriveType(this.folderPath);

                // With observe false there is no thread and no subscription. GetStatusInfo builds
                // such throwaway instances only to read the drive type.
                if (observe)
                {
                    // ネットワーク情報
                    if (this.driveType == DriveType.Network)
                    {
                        NetworkChange.NetworkAvailabilityChanged += this.NetworkChange_NetworkAvailabilityChanged;
                        NetworkChange.NetworkAddressChanged += this.NetworkChange_NetworkAddressChanged;
                    }

                    // 監視スタート(フォルダ状態確認をスレッドで開始させる)
                    this.StartObserver();
                }
            }

            /// <summary>デストラクタ</summary>
            ~StatusInfo()
            {
                // Dispose ends with GC.SuppressFinalize, so an instance disposed explicitly is not
                // finalized afterwards.
                this.Dispose();
            }

            /// <summary>破棄(リソース解放)</summary>
            public void Dispose()
            {
                // 終了する
                dispose = true;

                // Subscribers are removed before the observer is stopped, so any notification
                // raised while it winds down reaches nobody.
                this.StatusChanged = null;

                // スレッドが実行中ならアボートする
                this.StopObserver();

                // ネットワーク情報
                if (this.driveType == DriveType.Network)
                {
                    try
                    {
                        // Only network-type instances subscribed, so only they unsubscribe. Errors
                        // here are ignored.
                        NetworkChange.NetworkAvailabilityChanged -= this.NetworkChange_NetworkAvailabilityChanged;
                        NetworkChange.NetworkAddressChanged -= this.NetworkChange_NetworkAddressChanged;
                    }
                    catch (Exception) { }
                }

                GC.SuppressFinalize(this);
            }

            /// <summary>フォルダ状態変更通知(接続？切断？)</summary>
            public event FolderAccessEventHandler StatusChanged;

            /// <summary>フォルダパス</summary>
            public string FolderPath
            {
                get
                {
                    return this.folderPath;
                }
            }

            /// <summary>ドライブ種類</summary>
            public DriveType DriveType
            {
                get
                {
                    return this.driveType;
                }
            }

            /// <summary>フォルダオンライン状態取得</summary>
            /// <param name="check">
            /// true の場合、フォルダ状態監視用スレッドの状態に関わらず存在状態を確認します。false の場合は高速に返却できます。
            /// </param>
            /// <returns>
            /// オンライン(フォルダアクセスＯＫ)の状態を返却します。
            /// </returns>
            public bool IsOnline(bool check)
            {
                // Fast path: after the first full check, check == false returns the cached value
                // without touching the disk. The very first call always probes, because isFirst
                // starts true.
                if (isFirst == false && check == false)
                {
                    // 状態確認希望の場合はフォルダアクセスが可能かを確認する
                    // 不要な場合は チェック結果 を返却する
                    return this.isOnline;
                }

                // Snapshot used at the end to raise StatusChanged only when the result differs.
                bool wasOnline = this.isOnline;

                // フォルダ状態を確認しチェック
                if (this.driveType == DriveType.Unknown)
                {
                    // A drive type that was unknown at construction, for example a drive not yet
                    // present, is resolved again on each probing call.
                    this.driveType = this.GetDriveType(this.folderPath);
                }

                // Local drive types count as online when the folder exists or can be created.
                // CreateDirectory either returns an object or throws, so a failure leaves isOnline
                // false.
                if (this.driveType == DriveType.Fixed ||
                     this.driveType == DriveType.Removable ||
                     this.driveType == DriveType.CDRom ||
                     this.driveType == DriveType.Ram)
                {
                    try
                    {
                        this.isOnline = Directory.Exists(this.folderPath);
                        if (!this.isOnline)
                        {
                            if (Directory.CreateDirectory(this.folderPath) != null)
                            {
                                this.isOnline = true;
                            }
                        }
                    }
                    catch (Exception) { }

                    if (!this.isOnline)
                    {
                        // An offline local folder gets a polling thread that reports when it comes
                        // back.
                        StartObserver();
                    }
                }
                else if (this.driveType == DriveType.Network)
                {
                    // Network paths are probed only while the network is available and the cached
                    // state is online. A cached offline state just restarts the observer and stays
                    // offline.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {
                        if (isOnline)
                        {
                            // When FileOperation.IsDeviceFolder and RemoteSession.IsVpnMode both
                            // hold, the folder is taken as online without any file-system access.
                            if(FileOperation.IsDeviceFolder(folderPath) && RemoteSession.IsVpnMode)
                            {
                                isOnline = true;
                            }
                            else
                            {
                                // The probe runs in a separate thread joined for at most 3000 ms,
                                // so a share that responds slowly delays the caller by about three
                                // seconds at most.
                                AccessResult result = new AccessResult();
                                try
                                {
                                    // スレッドでタイムアウトが発生しないように監視
                                    Thread checkThread = new Thread(new ParameterizedThreadStart(AccessCheckFunc))
                                    {
                                        Name = "StatusInfo - AccessCheckFunc",
                                        IsBackground = true,
                                        Priority = ThreadPriority.BelowNormal
                                    };
                                    checkThread.Start(result);

                                    Logging.Info(className, "IsOnline", "checkThread を終了待機します> " + folderPath);

                                    // 3秒待ってみる
                                    if (!checkThread.Join(3000))
                                    {
                                        Logging.Warn(className, "IsOnline", "タイムアウトしました> " + folderPath);

                                        // After a timeout the probe is aborted. Result.Access then
                                        // keeps what the probe had written, which is false unless
                                        // it finished setting it.
                                        checkThread.Abort();
                                    }

                                    Logging.Info(className, "IsOnline", "checkThread が終了しました");
                                }
                                catch (Exception) { }
                                // Read only after Join returned or Abort was issued, so the value
                                // seen here is the probe's last write.
                                this.isOnline = result.Access;
                            }
                         if (!this.isOnline)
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
                        // ネットワークが接続されていないとオフラインに変更
                        this.isOnline = false;
                    }
                }
                else
                {
                    // ドライブ不明は存在しないものとする
                    this.isOnline = false;
                }
                // From now on IsOnline(false) uses the cached value.
                isFirst = false;
                // The event is raised on the calling thread, and only when the state actually
                // changed.
                if (this.isOnline != wasOnline)
                {
                    this.CallStatusChanged();
                }

                return this.isOnline;
            }


            /// <summary>ドライブ情報取得(フォルダ有効性のことではありません。光学ドライブかどうかなどです)</summary>
            private DriveType GetDriveType(string folderPath)
            {
                // An empty path has no drive, so the instance treats it as offline.
                if (string.IsNullOrEmpty(folderPath))
                {
                    return DriveType.Unknown;
                }

                DriveType driveType = DriveType.Unknown;

                try
                {
                    // Normalises a bare drive such as "C:" to "C:\" and a drive-relative "C:data"
                    // to "C:\data", so the Uri below parses them as absolute file paths.
                    if ((folderPath.Length == 2) && (folderPath[1] == Path.VolumeSeparatorChar))
                    {
                        folderPath += Path.DirectorySeparatorChar;
                    }
                    else if ((folderPath.Length >= 3) && (folderPath[1] == Path.VolumeSeparatorChar) && (folderPath[2] != Path.DirectorySeparatorChar))
                    {
                        folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
                    }
                    // Trailing separators are trimmed except on a drive root: "C:\data\" becomes
                    // "C:\data", while "C:\" (length 3) stays as is.
                    if (folderPath.Length > 3)
                    {
                        folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar);
                    }

                    // A local path gives a file Uri with an empty Host, while "\\server\share"
                    // gives Host "server". Text that is not an absolute path throws and ends as
                    // Unknown.
                    Uri uri = new Uri(folderPath);
                    if (uri.IsFile)
                    {
                        if (System.String.IsNullOrEmpty(uri.Host))
                        {
                            DriveInfo info = new DriveInfo(uri.LocalPath.Substring(0, 1));
                            // NoRootDirectory for a drive letter leads to WNetGetConnection, which
                            // asks for the remote name behind "X:". The Uri is rebuilt from it so
                            // the host checks below treat it as a network path. An empty reply
                            // makes new Uri throw, giving Unknown.
                            if (info.DriveType == DriveType.NoRootDirectory)
                            {
                                StringBuilder sb = new StringBuilder(1024);
                                uint length = (uint)sb.Capacity;
                                Win32.WNetGetConnection(uri.LocalPath.Substring(0, 2), sb, ref length);
                                uri = new Uri(sb.ToString());
                            }
                            else
                            {
                                driveType = info.DriveType;
                            }
                        }
                        // A UNC path naming this machine is resolved to its local drive. For
                        // "\\PC\data\sub" the share name becomes "data", NetShareGetInfo gives its
                        // local path, say "D:\shared", and the type of drive D is used. If the
                        // share lookup fails, the path counts as Network.
                        if (uri.Host.ToUpper() == Environment.MachineName.ToUpper())
                        {
                            string localPath = uri.LocalPath;
                            localPath = localPath.TrimStart(Path.DirectorySeparatorChar);
                            if (uri.Host != string.Empty)
                            {
                                localPath = localPath.Remove(0, uri.Host.Length);
                                localPath = localPath.TrimStart(Path.DirectorySeparatorChar);
                            }
                            string path = localPath.TrimEnd(Path.DirectorySeparatorChar);
                            if (localPath.IndexOf(Path.DirectorySeparatorChar) >= 0)
                            {
                                path = localPath.Substring(0, localPath.IndexOf(Path.DirectorySeparatorChar));
                            }
                            IntPtr bufptr = IntPtr.Zero;
                            if (Win32.NetShareGetInfo(null, path, 2, ref bufptr) == 0)
                            {
                                SHARE_INFO_2 info = (SHARE_INFO_2)Marshal.PtrToStructure(bufptr, typeof(SHARE_INFO_2));
                                Win32.NetApiBufferFree(bufptr);
                                localPath = info.shi2_path;
                                DriveInfo local = new DriveInfo(localPath.Substring(0, 1));
                                driveType = local.DriveType;
                            }
                            else
                            {
                                driveType = DriveType.Network;
                            }
                        }
                        else if (!String.IsNullOrEmpty(uri.Host))
                        {
                            driveType = DriveType.Network;
                        }
                    }
                }
                catch (Exception) { }

                return driveType;
            }

            /// <summary>状態確認スレッドをスタートする</summary>
            public void StartObserver()
            {
                // Ignored for an empty path or after Dispose, so a disposed instance never starts
                // a new thread.
                if (string.IsNullOrEmpty(this.folderPath) || dispose)
                {
                    return;
                }

                try
                {
                    // 必ず停止させてから残り処理に進む
                    this.StopObserver();

                    // スレッド開始
                    threadStop = new ThreadStop();
                    // Background, so a running observer does not keep the process alive at exit.
                    this.thread = new Thread(new ParameterizedThreadStart(this.OnlineCheckFunc))
                    {
                        Name = "StatusInfo - OnlineCheckFunc",
                        IsBackground = true,
                        Priority = ThreadPriority.BelowNormal
                    };
                    this.thread.Start(threadStop);
                }
                catch (Exception ex)
                {
                    Logging.Error("StatusInfo", "StartObserver", string.Empty, ex);
                    this.thread = null;
                }
            }

            /// <summary>状態確認スレッドを停止する</summary>
            public void StopObserver()
            {
                try
                {
                    if (threadStop != null)
                    {
                        // The flag is set before the abort, so a thread that is between sleeps
                        // also exits through its loop condition.
                        threadStop.Stop = true;
                        threadStop = null;
                    }

                    if (this.thread != null)
                    {
                        Thread kill = this.thread;
                        this.thread = null;

                        // Abort raises ThreadAbortException in the observer, which OnlineCheckFunc
                        // catches without raising further notifications.
                        kill.Abort();
                    }
                }
                catch (Exception) { }
            }

            /// <summary>フォルダのオンラインチェック</summary>
            /// <param name="obj">ThreadStop</param>
            private void OnlineCheckFunc(object obj)
            {
                try
                {
                    ThreadStop st = obj as ThreadStop;
                    if (st == null)
                    {
                        return;
                    }

                    // first is the state last reported and check is the newest probe. Both start
                    // from the cached isOnline.
                    bool first = this.isOnline;
                    bool check = this.isOnline;
                    if (this.driveType == DriveType.Unknown)
                    {
                        this.driveType = this.GetDriveType(this.folderPath);
                    }

                    if (this.driveType == DriveType.Fixed ||
                         this.driveType == DriveType.Removable ||
                         this.driveType == DriveType.CDRom ||
                         this.driveType == DriveType.Ram)
                    {
                        // Local loop: probe, stop as soon as the folder is reachable, otherwise
                        // report a drop to offline right away and wait about 5 s (100 × 50 ms)
                        // before the next probe. The thread therefore only lives while the folder
                        // is offline.
                        while (!dispose && !st.Stop)
                        {
                            try
                            {
                                check = Directory.Exists(this.folderPath);
                                if (!check)
                                {
                                    if (Directory.CreateDirectory(this.folderPath) != null)
                                    {
                                        check = true;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                check = false;
                            }

                            if (check)
                            {
                                break;
                            }

                            if (check != first)
                            {
                                this.isOnline = check;
                                first = this.isOnline;
                                this.CallStatusChanged();
                            }

                            // Sleeping in 50 ms slices lets Stop or Dispose end the thread within
                            // about 50 ms instead of 5 s.
                            for (int i = 0; i < 100; i++)
                            {
                                if (dispose || st.Stop)
                                {
                                    break;
                                }
                                Thread.Sleep(50);
                            }
                        }

                        // Reports the final transition. For example, starting online with the
                        // folder missing reports offline on the first pass, and when the folder
                        // later appears it reports online here and the thread ends.
                        if (check != first)
                        {
                            this.isOnline = check;
                            this.CallStatusChanged();
                        }
                    }
                    else if (this.driveType == DriveType.Network)
                    {
                        while (!dispose && !st.Stop)
                        {
                            // Network loop: same shape as the local one, but an unavailable
                            // network ends it at once with check false, which is then reported as
                            // offline.
                            if (NetworkInterface.GetIsNetworkAvailable())
                            {
                                if (FileOperation.IsDeviceFolder(folderPath) && RemoteSession.IsVpnMode)
                                {
                                    check = true;
                                }
                                else
                                {
                                    try
                                    {
                                        check = Directory.Exists(this.folderPath);
                                        if (!check)
                                        {
                                            if (Directory.CreateDirectory(this.folderPath) != null)
                                            {
                                                check = true;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        check = false;
                                    }
                                }

                                if (!check)
                                {
                                    // If direct access fails in VPN mode,
                                    // ClientDeviceDirectory.Exists gets a second chance to declare
                                    // the folder reachable.
                                    if (RemoteSession.IsVpnMode == true)
                                    {
                                        try
                                        {
                                            if (ClientDeviceDirectory.Exists(this.folderPath))
                                            {
                                                check = true;
                                            }
                                        }
                                        catch (Exception) { }
                                    }
                                }

                                if (check)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // ネットワークケーブルが接続されていない場合はオフライン
                                check = false;
                                break;
                            }

                            if (check != first)
                            {
                                this.isOnline = check;
                                first = this.isOnline;
                                this.CallStatusChanged();
                            }
                            for (int i = 0; i < 100; i++)
                            {
                                if (dispose || st.Stop)
                                {
                                    break;
                                }
                                Thread.Sleep(50);
                            }
                        }

                        if (check != first)
                        {
                            this.isOnline = check;
                            this.CallStatusChanged();
                        }
                    }
                    else
                    {
                        // ドライブ不明はオフラインとする
                        if (this.isOnline)
                        {
                            // Unknown drive types get no polling. Only a change from online to
                            // offline is reported, once.
                            this.isOnline = false;
                            this.CallStatusChanged();
                        }
                    }
                }
                catch (ThreadAbortException) { }
            }

            /// <summary>フォルダのオンラインチェック</summary>
            private void AccessCheckFunc(object param)
            {
                try
                {
                    // Only an AccessResult is accepted, because the caller reads its answer from
                    // that object.
                    if ((param == null) || (!(param is AccessResult)))
                    {
                        return;
                    }

                    AccessResult result = param as AccessResult;
                    // Reset first, so an abort in the middle of the probe leaves the answer as
                    // false.
                    result.Access = false;

                    try
                    {
                        result.Access = Directory.Exists(this.folderPath);
                        // Creating the folder is tried only while the cached state is offline.
                        // Otherwise the answer is just whether it exists.
                        if ((!this.isOnline) && (Directory.CreateDirectory(this.folderPath) != null))
                        {
                            result.Access = true;
                        }
                    }
                    catch (Exception) { }

                    // Same VPN fallback as in the observer loop.
                    if (result.Access == false && RemoteSession.IsVpnMode == true)
                    {
                        try
                        {
                            if (ClientDeviceDirectory.Exists(this.folderPath))
                            {
                                result.Access = true;
                            }
                        }
                        catch (Exception) { }
                    }
                }
                catch (ThreadAbortException) { }
            }

            /// <summary>フォルダ状態変更通知を発生させる</summary>
            private void CallStatusChanged()
            {
                try
                {
                    // Handlers run on whichever thread noticed the change: an observer thread, an
                    // IsOnline caller, or a NetworkChange callback. Exceptions they throw are
                    // swallowed here.
                    if (this.StatusChanged != null)
                    {
                        this.StatusChanged(this, new FolderAccessEventArgs(this.folderPath, this.isOnline));
                    }
                }
                catch (Exception) { }
            }

            /// <summary>ネットワーク可用性変更通知</summary>
            private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
            {
                // Only network-type instances subscribe, and this check guards in case driveType
                // changed afterwards.
                if (this.driveType == DriveType.Network)
                {
                    if (e.IsAvailable)
                    {
                        // 監視再開(フォルダ状態確認をスレッドで開始させる)
                        this.StartObserver();
                    }
                    else
                    {
                        // Losing the network marks the folder offline straight away and notifies
                        // only if it was online. Polling resumes when availability returns.
                        bool wasOnline = this.isOnline;
                        this.isOnline = false;
                        if (this.isOnline != wasOnline)
                        {
                            this.CallStatusChanged();
                        }
                    }
                }
            }

            /// <summary>ネットワークアドレス変更通知</summary>
            private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
            {
                // An address change may mean a different route to the share, so the observer
                // probes again.
                if (this.driveType == DriveType.Network)
                {
                    // 監視再開(フォルダ状態確認をスレッドで開始させる)
                    this.StartObserver();
                }
            }

            private string folderPath = string.Empty;
            /// <summary>
            /// Starts optimistic. The first IsOnline call still probes, because isFirst is true.
            /// </summary>
            private bool isOnline = true;
            private DriveType driveType;

            private bool dispose = false;

            private Thread thread = null;
            private ThreadStop threadStop = null;

            /// <summary>
            /// True until the first full IsOnline check completes.
            /// </summary>
            private bool isFirst = true;
            /// <summary>
            /// Shared between IsOnline and its probe thread. The probe writes Access, and IsOnline
            /// reads it after Join or Abort.
            /// </summary>
            private class AccessResult
            {
                public bool Access;
                public AccessResult() { }
            }

            /// <summary>
            /// One per observer thread. Stop is polled by the loop and set by StopObserver.
            /// </summary>
            private class ThreadStop
            {
                public bool Stop;
                public ThreadStop() { }
            }
        }

        #endregion

        #region FolderAccessChecker

        /// <summary>
        /// Also used by the nested StatusInfo for its log entries.
        /// </summary>
        private const string className = "FolderAccessChecker";
        /// <summary>フォルダ監視通知イベント</summary>
        public event FolderAccessEventHandler StatusChanged;
        /// <summary>
        /// Created lazily by GetInstance. After ReleaseInstance, the next GetInstance builds a new,
        /// empty checker.
        /// </summary>
        private static FolderAccessChecker instance = null;
        /// <summary>
        /// Set while the relay re-checks other folders, so events raised during that pass do not
        /// start a nested pass.
        /// </summary>
        private bool checkProcessing = false;

        /// <summary>シングルトンインスタンスを返却する</summary>
        public static FolderAccessChecker GetInstance()
        {
            if (instance == null)
            {
                instance = new FolderAccessChecker();
            }
            return instance;
        }

        /// <summary>インスタンスを破棄する</summary>
        public static void ReleaseInstance()
        {
            if (instance != null)
            {
                instance.Dispose();
                instance = null;
            }
        }

        // フォルダ一覧
        // Key = フォルダパス(小文字), Value = 情報(ドライブ毎)
        Dictionary<string, StatusInfo> folderList = new Dictionary<string, StatusInfo>();
        /// <summary>
        /// Guards folderList only. Probing and event calls on StatusInfo objects happen outside it.
        /// </summary>
        object lockInfo = new object();

        /// <summary>コンストラクタ</summary>
        private FolderAccessChecker()
        {
        }

        /// <summary>デストラクタ</summary>
        ~FolderAccessChecker()
        {
            this.Dispose();
        }

        /// <summary>破棄(リソース解放)</summary>
        public void Dispose()
        {
            // Every StatusInfo is disposed, which stops its thread and unsubscribes its network
            // handlers, before the list is emptied.
            lock (lockInfo)
            {
                foreach (KeyValuePair<string, StatusInfo> info in folderList)
                {
                    info.Value.Dispose();
                }
                folderList.Clear();
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>ドライブ情報取得</summary>
        public DriveType GetDriveType(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return DriveType.Unknown;
            }

            StatusInfo statusInfo = null;
            DriveType driveType = DriveType.Unknown;

            // GetStatusInfo takes the same lock again. Monitor locks are re-entrant, so the nested
            // lock does not block.
            lock (lockInfo)
            {
                statusInfo = this.GetStatusInfo(path, false);
            }
            if (statusInfo != null)
            {
                driveType = statusInfo.DriveType;
            }

            return driveType;
        }

        /// <summary>ドライブ情報判定(ネットワークかどうか)</summary>
        public bool IsNetwork(string path)
        {
            return (this.GetDriveType(path) == DriveType.Network);
        }

        /// <summary>フォルダオンライン状態取得</summary>
        public bool IsOnline(string path)
        {
            // The one-argument form always asks for a fresh check, not the cached value.
            return this.IsOnline(path, true);
        }

        /// <summary>フォルダオンライン状態取得</summary>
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
                // With regist true, a path not covered by any registered folder is registered
                // under its own key, with an observer and the event relay attached.
                statusInfo = this.GetStatusInfo(path, true);
            }

            if (statusInfo != null)
            {
                // Called outside the lock, because a network probe can take about three seconds.
                online = statusInfo.IsOnline(check);
            }

            return online;
        }

        /// <summary>フォルダ監視開始(ドライブ情報の取得も行う)</summary>
        public bool RegistFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            // Key form: trailing separators removed, lower case. "C:\Data\" and "c:\data" map to
            // the same entry "c:\data".
            string key = folderPath.TrimEnd(Path.DirectorySeparatorChar).ToLower();

            // 登録済みならなにもしない
            bool found = false;
            lock (lockInfo)
            {
                // Only the existence check happens under the lock. The StatusInfo, whose
                // constructor resolves the drive type and starts a thread, is built outside it.
                found = folderList.ContainsKey(key);
            }

            if (!found)
            {
                // ロック中に重い処理を行わないように、
                // ロック中は bool による判定のみ行って、実体作成はロック外で行う

                StatusInfo statusInfo = new StatusInfo(folderPath);
                // Subscribed before insertion, so a change found by the already-running observer
                // is relayed.
                statusInfo.StatusChanged += this.StatusInfo_StatusChanged;

                lock (lockInfo)
                {
                    folderList.Add(key, statusInfo);
                }
            }

            return true;
        }

        /// <summary>フォルダ監視を終了(ドライブ情報保持を解除)する</summary>
        public bool UnregistFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            // Unknown paths are ignored, and the method still returns true. A known entry has its
            // thread stopped before removal.
            string key = folderPath.TrimEnd(Path.DirectorySeparatorChar).ToLower();
            lock (lockInfo)
            {
                if (folderList.ContainsKey(key))
                {
                    folderList[key].Dispose();
                    folderList.Remove(key);
                }
            }

            return true;
        }

        /// <summary>登録フォルダ一覧(ソート済み)</summary>
        public string[] RegisterdFolder
        {
            get
            {
                // Returns each folder's path as given at registration, not the lowercased key,
                // sorted with the default string comparison.
                List<string> results = new List<string>();
                lock (lockInfo)
                {
                    foreach (KeyValuePair<string, StatusInfo> info in folderList)
                    {
                        results.Add(info.Value.FolderPath);
                    }
                }

                // ソート
                results.Sort();

                return results.ToArray();
            }
        }

        /// <summary>フォルダ状態変更通知中継</summary>
        private void StatusInfo_StatusChanged(object sender, FolderAccessEventArgs e)
        {
            // Events with empty paths are dropped, and with no outer subscriber neither the relay
            // nor the re-check pass runs.
            if ((e != null) && (!e.FolderPath.Equals(string.Empty)) && (this.StatusChanged != null))
            {
                this.StatusChanged(this, e);

                // 他の登録フォルダでも状態が変わっているのかも知れないので、
                // 状態が異なる登録フォルダの監視を再開しておく
                if (!this.checkProcessing)
                {
                    this.checkProcessing = true;
                    try
                    {
                        // The list is copied under the lock and worked through outside it, because
                        // IsOnline and StartObserver may be slow or raise events that come back
                        // here.
                        List<StatusInfo> locals = new List<StatusInfo>();
                        lock (lockInfo)
                        {
                            locals.AddRange(this.folderList.Values);
                        }

                        foreach (StatusInfo info in locals)
                        {
                            // Compares cached states only. For example, if share A reports
                            // offline, every folder still cached as online restarts its observer.
                            // A reachable local folder's observer then probes once and exits.
                            if (info.IsOnline(false) != e.IsOnline)
                            {
                                info.StartObserver();
                            }
                        }
                    }
                    catch (Exception) { }
                    this.checkProcessing = false;
                }
            }
        }

        /// <summary>フォルダ状態データ取得(登録されているフォルダパス内なら取得する)</summary>
        private StatusInfo GetStatusInfo(string path, bool regist)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            // Same normalisation as RegistFolder, so lookups and registrations compare equal.
            string key = path.ToLower().TrimEnd(Path.DirectorySeparatorChar);

            // 最も近い登録フォルダの情報を使用する
            StatusInfo statusInfo = null;

            lock (lockInfo)
            {
                foreach (KeyValuePair<string, StatusInfo> info in folderList)
                {
                    // Prefix match on the lowercased key, ending at a separator, so a registered
                    // "c:\data" matches only itself and paths under that folder. The longest match
                    // wins, so a nested registration takes precedence over its parent.
                    if (key.IndexOf(info.Key) == 0 &&
                        (key.Length == info.Key.Length || key[info.Key.Length] == Path.DirectorySeparatorChar))
                    {
                        if ((statusInfo == null) || (info.Key.Length > statusInfo.FolderPath.Length))
                        {
                            statusInfo = info.Value;
                        }
                    }
                }
            }

            // No registered folder covers the path, so a StatusInfo is built for the path itself.
            // Regist decides whether it observes and is kept.
            if (statusInfo == null)
            {
                // まだ登録されていなければ作る
                statusInfo = new StatusInfo(path, regist);
                if (regist == true)
                {
                    statusInfo.StatusChanged += this.StatusInfo_StatusChanged;

                    lock (lockInfo)
                    {
                        // Stored under this path's own key, so later lookups of the same path or
                        // its subfolders find it by the prefix match.
                        folderList.Add(key, statusInfo);
                    }
                }
            }

            return statusInfo;
        }
    }
    #endregion

    #region ExtensionTypeName


    /// <summary>
    /// 拡張子から表示名を取得するクラス。
    /// </summary>
    public class ExtensionTypeName
    {
        /// <summary>
        /// Private constructor: the class is used only through its static method.
        /// </summary>
        private ExtensionTypeName()
        {
        }

        /// <summary>
        /// 表示名を取得します。
        /// </summary>
        /// <param name="strTypeName">表示名を受け取るための出力引数。</param>
        /// <param name="strExtension">表示名を取得したい拡張子文字列を指定します。</param>
        /// <returns>失敗するとエラーコードを返します。</returns>
        public static ResultCode GetExtensionTypeName(out string strTypeName, string strExtension)
        {
            // Result stays E_PARAM unless the shell returns a non-empty type name.
            var funcResult = Def.E_PARAM;
            strTypeName = null;

            if (string.IsNullOrEmpty(strExtension))
                return Def.E_PARAM;

            string dot = null;
            // Normalises to a dotted upper-case extension: "txt" and ".txt" both become ".TXT".
            if (strExtension.Substring(0, 1) != ".")
            {
                dot = $".{strExtension}";
            }
            else
            {
                dot = strExtension;
            }
            dot = dot.ToUpper();

            try
            {
                // USEFILEATTRIBUTES makes SHGetFileInfo treat the name as a file that need not
                // exist, so the type name comes from the extension alone.
                var shgfi =
                    SHGFI.TYPENAME |
                    SHGFI.SMALLICON |
                    SHGFI.USEFILEATTRIBUTES;

                var shfi = new SHFILEINFO();

                // The return value is not checked. Success is judged only by whether szTypeName
                // was filled.
                Win32.SHGetFileInfo(dot, 0, ref shfi, (uint)Marshal.SizeOf(shfi), shgfi);

                // An extension with no registered type name yields E_PARAM, and strTypeName stays
                // null.
                if (String.IsNullOrEmpty(shfi.szTypeName))
                {
                    return Def.E_PARAM;
                }

                strTypeName = shfi.szTypeName;

                funcResult = Def.ERR_NONE;
            }
            catch (Win32Exception)
            {
                return funcResult;
            }
            return funcResult;
        }
    }
    #endregion

    #region StartRegistry


    /// <summary>
    /// IntegrationSoftware
    /// <para>::: 連携ソフトウェアの管理に設定されている音声認識ソフトを起動する機能を提供する</para>
    /// </summary>
    public class IntegrationSoftware
    {
        #region メンバ変数

        /// <summary>
        /// Each subkey under this machine key describes one program through its Type, Path, Option
        /// and ProductName values.
        /// </summary>
        private const string SubKeyAudioIntegration = @"SOFTWARE\MINOZA\AudioIntegration";
        private const string EntryType = "Type";
        private const string EntryPath = "Path";
        private const string EntryOption = "Option";
        private const string EntryProductName = "ProductName";
        /// <summary>
        /// Shared static results of the last GetSoftwareSettingsFromRegistory call.
        /// StartVRSoftwareProcess reads them right after refreshing them.
        /// </summary>
        private static string softwarePath;
        private static string softwareOption;
        private static string softwareProductName;

        /// <summary>
        /// Compared with the numeric Type value of each subkey, so the registry value must be a
        /// DWORD.
        /// </summary>
        private enum SoftwareType
        {
            /// <summary>なし</summary>
            Unknown = 0,
            /// <summary>音声認識</summary>
            VoiceRecognition = 1,
        }

        #endregion

        #region パブリック メソッド (static)

        /// <summary>音声認識ソフト 起動有無 取得</summary>
        /// <returns>有効であれば true を返却する</returns>
        public static bool EnablesVRSoftware()
        {
            // True only when a subkey with Type 1 has a non-empty Path. Any exception from the
            // registry read becomes false.
            try
            {
                return GetSoftwareSettingsFromRegistory(SoftwareType.VoiceRecognition);
            }
            catch (Exception ex)
            {
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "例外発生", ex);
                return false;
            }
        }

        /// <summary>音声認識ソフト・プロセスを開始する</summary>
        /// <returns>成功すれば Proccess を返却する</returns>
        public static Process StartVRSoftwareProcess()
        {
            try
            {
                // Refreshes the static fields and logs the values read, even when the lookup found
                // nothing and the method returns null.
                bool isEnable = GetSoftwareSettingsFromRegistory(SoftwareType.VoiceRecognition);
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Path=[{0}]", softwarePath);
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Option=[{0}]", softwareOption);
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "ProductName=[{0}]", softwareProductName);
                if (!isEnable)
                {
                    return null;
                }

                // An empty or whitespace-only Option starts the program without arguments.
                if(string.IsNullOrWhiteSpace(softwareOption))
                    return Process.Start(softwarePath);

                return Process.Start(softwarePath, softwareOption);
            }
            catch (Exception ex)
            {
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "例外発生", ex);
                return null;
            }
        }

        #endregion

        #region プライベート メソッド (static)

        /// <summary>連携ソフトウェア管理からソフトウェア情報を取得する</summary>
        private static bool GetSoftwareSettingsFromRegistory(SoftwareType type)
        {
            try
            {
                // Cleared first, so a failed lookup leaves empty strings rather than values from
                // an earlier call.
                softwarePath = string.Empty;
                softwareOption = string.Empty;
                softwareProductName = string.Empty;

                // A missing key returns false without an exception.
                using (RegistryKey aKey = Registry.LocalMachine.OpenSubKey(SubKeyAudioIntegration))
                {
                    if (aKey == null)
                    {
                        return false;
                    }

                    // The first subkey, in GetSubKeyNames order, whose Type matches decides the
                    // outcome. Later subkeys are not examined, even when that first match has no
                    // Path.
                    foreach (string aProductKeyName in aKey.GetSubKeyNames())
                    {
                        RegistryKey aProductKey = aKey.OpenSubKey(aProductKeyName);
                        if (aProductKey != null)
                        {
                            // A subkey without a Type value, or with a non-integer one, makes this
                            // cast throw. The exception is rethrown, so the public callers return
                            // false or null.
                            if ((int)(aProductKey.GetValue(EntryType)) == (int)type)
                            {
                                softwareProductName = (string)(aProductKey.GetValue(EntryProductName));
                                if (softwareProductName == null)
                                {
                                    softwareProductName = string.Empty;
                                }

                                softwareOption = (string)(aProductKey.GetValue(EntryOption));
                                if (softwareOption == null)
                                {
                                    softwareOption = string.Empty;
                                }

                                softwarePath = (string)(aProductKey.GetValue(EntryPath));
                                if (string.IsNullOrEmpty(softwarePath))
                                {
                                    softwarePath = string.Empty;
                                    return false;
                                }

                                return true;
                            }
                        }
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                // Bare throw keeps the original stack trace for the callers' logging.
                throw;
            }
        }

        #endregion
    }
    #endregion
}
