/*
 * Checks for software updates and applies pre-downloaded updaters for the application, delegating
 * the actual work to an external UpdateManager.exe through UpdateManagerWrapper. Initialize must
 * run first: it reads the install path, the updater storage folder and the proxy choice from the
 * shared Configuration singleton, and the public update methods refuse to work until it succeeds.
 * A manual check reads the update-info URL from an XML settings file under the install directory,
 * probes the network and the server with a HEAD request, then asks the manager to check. The
 * automatic path prefers a finished pre-downloaded updater newer than the running version and asks
 * the user before running it. Otherwise it checks online only when today's date is not the
 * recorded last-check date. Warning dialogs appear only for manual checks.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using com.pelnotia.Service;
using SOLLATRA.GUIControlLib;
using SOLLATRA.GUIResourceLib;
using SOLLATRA.OptionManagement;
using SOLLATRA.UpdateManagerLibrary;

namespace SOLLATRA.App.DCP
{
    /// <summary>
    /// ソフトウェアアップデータ
    /// </summary>
    class Updater
    {
        #region Fields

        /// <summary>
        /// サーバ通信用設定ファイルの場所
        /// </summary>
        private const string cCONFIGFILE_PATH = @"UpdateService\olservice.dat";

        /// <summary>
        /// スタイルシートファイルの場所
        /// </summary>
        private const string cSTYLESHEET_PATH = @"UpdateService\RSSCore.xsl";

        /// <summary>
        /// ソフトウェアパッケージ名
        /// </summary>
        private const string SOFTWARE_PACKAGE_NAME = "Dictation Management System R7";

        /// <summary>
        /// ソフトウェアモジュール名
        /// </summary>
        private const string SOFTWARE_MODULE_NAME = "DORVETRO R7 DCP";

        /// <summary>
        /// アップデートマネージャー起動タイムアウト
        /// </summary>
        private const int UPDATE_MANAGER_BOOT_TIMEOUT = 5000;

        /// <summary>
        /// アップデートマネージャー名
        /// </summary>
        private const string UPDATE_MANAGER_EXE_NAME = "UpdateManager.exe";

        /// <summary>
        /// 初期化済み
        /// </summary>
        private bool _blnInitialized;

        /// <summary>
        ///  エラーメッセージ表示フラグ
        /// </summary>
        private bool _blnShowErrorMessage;

        /// <summary>
        /// 自動チェックフラグ
        /// </summary>
        private bool _blnblnAutoCheck;

        /// <summary>
        ///  アップデーターのインストールパス
        /// </summary>
        private string _strIntallPath;

        /// <summary>
        /// スタイルシートファイルパス
        /// </summary>
        private string _strStyleSheetPath;

        /// <summary>
        /// Proxyサーバー情報
        /// </summary>
        private IWebProxy _pxyProxy;

        /// <summary>
        /// アップデータ格納場所
        /// </summary>
        private string _strSoftwareUpdataBasePath;

        #endregion

        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Updater()
        {
            // Stays false until Initialize finishes without an exception, so CheckSoftwareUpdate
            // returns Error and ExecuteAutoSoftwareUpdate returns false before then.
            _blnInitialized = false;

            // Both flags are overwritten by Initialize; these values only matter if Initialize
            // throws before reaching them.
            _blnShowErrorMessage = false;
            _blnblnAutoCheck = false;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Updateの初期化を行います
        /// </summary>
        /// <param name="blnAutoCheck">自動アップデートか</param>
        public void Initialize( bool blnAutoCheck)
        {
            // Failures outside the proxy block, such as reading Configuration, are logged and
            // leave _blnInitialized false, so no half-set state is used later.
            try
            {
                Configuration configuration = Configuration.GetInstance();

                // インストールディレクトリを取得する
                _strIntallPath = Configuration.GetInstallPath();

                // ソフトウェアアップデータ格納場所の取得
                _strSoftwareUpdataBasePath = UpdateManagerCommon.DCPUpdataBasePath;


                // Proxyの情報を取得する Proxyの値が認識出来ない時はProxyを使用しない
                try
                {
                    // The stored integer is cast to Proxy. A value matching none of the three
                    // cases leaves _pxyProxy as it was: null on a fresh instance, or whatever an
                    // earlier Initialize set.
                    Proxy proxy = (Proxy)configuration.uiProxyValue;
                    switch (proxy)
                    {
                        case Proxy.Browser:
                            {
                                // Uses the process-wide default proxy, normally the system
                                // setting.
                                _pxyProxy = WebRequest.DefaultWebProxy;
                                break;
                            }
                        case Proxy.NonUse:
                            {
                                // A null Proxy on HttpWebRequest makes the probe connect directly,
                                // with no proxy.
                                _pxyProxy = null;
                                break;
                            }
                        case Proxy.UseProxy:
                            {
                                string strProxyAddress = configuration.strProxyAddress;

                                // An address and port that cannot form a valid proxy URI throw
                                // here and are handled by the catch below.
                                _pxyProxy = new WebProxy(strProxyAddress, (int)configuration.uiProxyPort);
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Proxy errors are not fatal: the updater falls back to a direct connection
                    // and initialization still completes.
                    DCPLogger.Error("Updater", "Initialize", "Proxy設定取得時にエラーが発生したためProxyを使用せずに処理を継続", ex);
                    _pxyProxy = null;

                    // Proxyの取得に失敗した場合はメッセージを表示するが処理は継続する
                    MessageBox.Show(Glossary.GetString(3427),
                        Glossary.GetString(1754),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                this._blnblnAutoCheck = blnAutoCheck;

                // Automatic checks stay silent, so the missing-URL and network warnings in
                // CheckSoftwareUpdate and CheckNetWorkStatus appear only for a manual check.
                _blnShowErrorMessage = !blnAutoCheck;

                // スタイルシートファイルパスを作成する
                _strStyleSheetPath = _strIntallPath + cSTYLESHEET_PATH;

                // Set last, so any exception above leaves the instance uninitialized.
                _blnInitialized = true;
            }
            catch (Exception ex)
            {
                DCPLogger.Error("Updater", "Initialize", "初期化処理で例外発生", ex);
            }
        }

        /// <summary>
        ///  ソフトウェアのアップデートを行います
        /// </summary>
        /// <returns>処理実行結果</returns>
        public UpdateResult CheckSoftwareUpdate()
        {
            DCPLogger.Info("Updater", "CheckSoftwareUpdate", "Method start.");
            // Proxy values are read again from Configuration for logging. They can differ from the
            // proxy chosen in Initialize if the configuration changed since.
            string strMsg = string.Format("AutoCheck:[{0}]\tProxyValue:[{1}]\tProxyAddress:[{2}]\tProxyPort:[{3}]",
                _blnblnAutoCheck,
                Configuration.GetInstance().uiProxyValue,
                Configuration.GetInstance().strProxyAddress,
                Configuration.GetInstance().uiProxyPort);
            DCPLogger.Info("Updater", "CheckSoftwareUpdate", strMsg);

            // 初期化されていない場合はエラー
            if (!_blnInitialized)
            {
                DCPLogger.Error("Updater", "CheckSoftwareUpdate", "初期化されていない");

                return UpdateResult.Error;
            }

            // 接続先情報ファイルのパスを取得する
            string strUpdateInfoURL = GetUpdateInfoURL();

            // Empty when the settings file is missing or yields no URL. A malformed file instead
            // throws out of GetUpdateInfoURL, and that exception is not caught here.
            if (string.IsNullOrEmpty(strUpdateInfoURL))
            {
                DCPLogger.Error("Updater", "CheckSoftwareUpdate", "アップデータ情報XMLのURLを取得できなかった");

                if (_blnShowErrorMessage)
                {
                    // 設定ファイルにアクセスできない場合
                    MessageBox.Show(Glossary.GetString(1758),
                                Glossary.GetString(1161),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }

                return UpdateResult.NotFoundDownloadServer;
            }

            // Throws UriFormatException if the configured string is not an absolute URI.
            Uri uiDownloadServer = new Uri(strUpdateInfoURL);

            // Passed to the manager as its name string, "DCP".
            ManagementType managementType = ManagementType.DCP;
            string strSoftwareVersion = Configuration.GetSoftwareVersion();

            // インターネットに接続可能かチェックする
            if (!CheckNetWorkStatus())
            {
                DCPLogger.Error("Updater", "CheckSoftwareUpdate", "サーバーにアクセス出来なかった");

                return UpdateResult.NotFoundDownloadServer;
            }

            // ガイダンス表示要否
            bool blnGuidance = true;

            // 起動ディレクトリからUpdateManager.exeのパスを作る
            string strExePath = Path.Combine(Application.StartupPath, UPDATE_MANAGER_EXE_NAME);

            // The wrapper is disposed as soon as the check request has been issued.
            using (UpdateManagerWrapper umw = new UpdateManagerWrapper())
            {
                // Success below only means the checks before launch passed. The results of
                // Initialize and CheckUpdate are not examined.
                if (umw.Initialize(strExePath, "100", UPDATE_MANAGER_BOOT_TIMEOUT))
                {
                    // Hands over the package and module names, the management type, the running
                    // version, the server URL and whether this is an automatic check.
                    umw.CheckUpdate(SOFTWARE_PACKAGE_NAME, SOFTWARE_MODULE_NAME, managementType.ToString(), strSoftwareVersion,
                        uiDownloadServer.AbsoluteUri, blnGuidance, _blnblnAutoCheck);
                }
            }

            DCPLogger.Info("Updater", "CheckSoftwareUpdate", "Method end.");

            return UpdateResult.Success;
        }

        /// <summary>
        /// Entry point for the automatic flow. True comes only from running a pre-downloaded
        /// updater and tells the caller that the application should restart.
        /// </summary>
        public bool ExecuteAutoSoftwareUpdate()
        {
            // 初期化されていない場合はエラー
            if (!_blnInitialized)
            {
                DCPLogger.Error("Updater", "ExecuteAutoSoftwareUpdate", "初期化されていない");

                return false;
            }
            else
            {
                // Delegates to ExecuteAutoSoftwareUpdateFromUpdateService once initialization is
                // confirmed.
                return ExecuteAutoSoftwareUpdateFromUpdateService();
            }
        }

        /// <summary>
        /// ソフトウェアアップデートの最終実行日時を更新
        /// </summary>
        public static void UpdateSoftwareLastCheckTime()
        {
            try
            {
                Configuration coniguration = Configuration.GetInstance();
                // DateTime.Today carries no time of day, so IsSoftwareAutoUpdateCheck compares
                // whole calendar days.
                coniguration.dtDCPLastUpdate = DateTime.Today;
                // Static, so it works without an Updater instance. A write failure is only logged,
                // and the old date remains.
                coniguration.WriteConfiguration();
            }
            catch (Exception ex)
            {
                DCPLogger.Error("Updater", "UpdateSoftwareLastCheckTime", "Configurations 取得失敗", ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// UpdateServerの接続先のURLを取得します。
        /// </summary>
        /// <returns>UpdateServerの接続先のURL</returns>
        private string GetUpdateInfoURL()
        {
            // Stays empty when the settings file is absent; callers test the result with
            // IsNullOrEmpty.
            string strResult = "";

            ConfigureInformation objConfigureInformation;

            // 設定ファイルを読み込む
            LoadConfigFile(out objConfigureInformation);

            // 設定ファイルから情報を取得
            if (objConfigureInformation == null)
            {
                // LoadConfigFile leaves the object null only when the file does not exist.
                return strResult;
            }

            strResult = objConfigureInformation.SoftwareUpdateInfoURL;

            return strResult;
        }

        /// <summary>
        /// サーバ通信用設定ファイルを読み込み、設定を構成する
        /// </summary>
        /// <param name="objConfigureInformation">Config情報格納クラスインスタンス</param>
        private void LoadConfigFile( out ConfigureInformation objConfigureInformation )
        {
            // 出力パラメータ初期化
            objConfigureInformation = null;

            // Built from the install path set in Initialize, so this depends on Initialize having
            // run.
            string strConfigFilePath = _strIntallPath + cCONFIGFILE_PATH;

            // 設定ファイルが存在しなかったら、処理を終了する
            if ( !File.Exists( strConfigFilePath ) )
            {
                DCPLogger.Error("Updater", "LoadConfigFile", "設定ファイルが存在しなかった");

                return;
            }

            // 設定ファイルの内容を文字列に格納する
            Communication objCommunication = new Communication();

            // XmlDocument.LoadXml throws XmlException on malformed content. Nothing here catches
            // it, so it reaches GetUpdateInfoURL's caller.
            string strConfigureInfo = objCommunication.ConfigLoad(strConfigFilePath);
            XmlDocument objXmlDoc = new XmlDocument();
            objXmlDoc.LoadXml( strConfigureInfo );

            // 設定ファイルから情報を取得する
            objConfigureInformation = new ConfigureInformation(objXmlDoc);

            return;
        }

       
        /// <summary>
        /// ServerにネットワークがCheckを行います。
        /// </summary>
        /// <returns>True:アップデートサーバーにアクセス出来る</returns>
        private bool CheckNetWorkStatus()
        {
            // An empty message means success; each failing branch sets a message, and that alone
            // decides the false result below.
            string strErrorMessage = string.Empty;
            WebExceptionStatus webExStatus = WebExceptionStatus.Success;

            // The cheap local adapter check runs first, so the 30-second server probe is attempted
            // only when some network interface is up.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                // ネットワークに接続されていない
                strErrorMessage = Glossary.GetString(3382) + Environment.NewLine + Glossary.GetString(3384);
            }
            else if (!IsUpdateServerAccessible(out webExStatus))
            {
                // A proxy host that cannot be resolved gets its own message, because retrying
                // without fixing the proxy settings would fail the same way.
                if (webExStatus == WebExceptionStatus.ProxyNameResolutionFailure)
                {
                    // Proxyの名前解決に失敗した
                    strErrorMessage = Glossary.GetString(4236);
                }
                else
                {
                    // アップデートサーバに接続されていない
                    strErrorMessage = Glossary.GetString(1760) + Environment.NewLine + Glossary.GetString(3384);
                }
            }

            // Every failure is logged, whether or not a dialog is shown.
            if (!string.IsNullOrEmpty(strErrorMessage))
            {
                DCPLogger.Error("Updater", "CheckNetWorkStatus", strErrorMessage);

                // Suppressed for automatic checks, per the flag set in Initialize.
                if (_blnShowErrorMessage)
                {
                    MessageBox.Show(strErrorMessage,
                                Glossary.GetString(1161),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// サーバー証明書の検証を行います
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="certificate">Xcertificate</param>
        /// <param name="chain">Xchain</param>
        /// <param name="sslPolicyErrors">SSL Policy Errors</param>
        /// <returns>検証が成功したかどうか</returns>
        private bool OnRemoteCertificateValidationCallback(
            Object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // 証明書にエラーがない場合のみ通信を許可する
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// アップデートサーバーにアクセス出来るかを確認する
        /// </summary>
        /// <param name="webExStatus">通信エラー時のステータス</param>
        /// <returns>True:アクセス出来る</returns>
        private bool IsUpdateServerAccessible(out WebExceptionStatus webExStatus)
        {
            // サーバー証明書の検証方法を設定する
            ServicePointManager.ServerCertificateValidationCallback =
                new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);

            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;

            // The settings file is read again here. This line sits outside the try, so an empty or
            // invalid URL throws to the caller instead of returning false.
            Uri dlServ = new Uri(GetUpdateInfoURL());

            // Stays Success when the failure is not a WebException, which leads CheckNetWorkStatus
            // to its general server message.
            webExStatus = WebExceptionStatus.Success;

            // The wait cursor is restored in finally on every exit path, including the early
            // returns.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // A URL whose scheme is not HTTP or HTTPS makes this cast throw
                // InvalidCastException, which the general catch turns into false.
                webRequest = (HttpWebRequest)WebRequest.Create(dlServ);

                if (webRequest == null)
                {
                    return false;
                }

                // タイムアウト時間を30秒に設定する
                webRequest.Timeout = 30000;
                // Uses the proxy from Initialize; null means a direct connection.
                webRequest.Proxy = _pxyProxy;
                // HEAD asks only for the status line and headers. Any non-success HTTP status,
                // such as 404, makes GetResponse throw a WebException with ProtocolError.
                webRequest.Method = "HEAD";

                webResponse = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (WebException ex)
            {
                // Timeout, name resolution and proxy failures are told apart by this status;
                // CheckNetWorkStatus singles out ProxyNameResolutionFailure.
                webExStatus = ex.Status;
                DCPLogger.Error("Updater", "IsUpdateServerAccessible", ex.Message);

                return false;
            }
            catch (Exception ex)
            {
                DCPLogger.Error("Updater", "IsUpdateServerAccessible", ex.Message);

                return false;
            }
            finally
            {
                if (webResponse != null)
                {
                    // Closing the response releases the connection back to the pool.
                    webResponse.Close();
                }

                // Cursorを戻す
                Cursor.Current = oldCursor;
            }

            return true;
        }

        /// <summary>
        /// アップデートサーバからソフトウェアのインストールを行うように依頼する
        /// </summary>
        /// <returns>ソフトウェアのアップデート時、ソフトウェアの再起動を行うかどうか</returns>
        private bool ExecuteAutoSoftwareUpdateFromUpdateService()
        {
            // The version the running application reports, used both to prune old updaters and to
            // choose a newer one.
            string currentVersion = Configuration.GetSoftwareVersion();

            // 今回使うアップデータ以外を一旦片付ける
            CleanupDownloadedSoftwareUpdata(currentVersion);

            // 事前ダウンロード済みアップデータがあれば問い合わせ
            if (IsDownloadedSoftwareUpdataExists(currentVersion))
            {
                bool execute = false;
                // A pre-downloaded updater is never run without the user's Yes.
                if (MessageBox.Show(
                    Glossary.GetString(3399),
                    Glossary.GetString(1754),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    execute = true;
                }

                // If the user declines or the execution fails, the method returns false without an
                // online check on this start.
                if (execute && ExecuteDownloadedUpdata(currentVersion))
                {
                    return true;
                }
            }
            else
            {
                // チェック間隔を確認
                if (IsSoftwareAutoUpdateCheck())
                {
                    // Success, NoUpdate and AutoUpdateCheckError record today's date, so the next
                    // automatic check waits for another day. Other results leave the date
                    // unchanged, so the next start tries again.
                    UpdateResult result = CheckSoftwareUpdate();
                    switch (result)
                    {
                        case UpdateResult.Success:
                            UpdateSoftwareLastCheckTime();
                            break;

                        case UpdateResult.NoUpdate:
                            UpdateSoftwareLastCheckTime();
                            break;

                        case UpdateResult.AutoUpdateCheckError:
                            UpdateSoftwareLastCheckTime();
                            break;

                        default:
                            // エラー時はチェックした時間を更新しない
                            break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ソフトウェアアップデートの再確認日時が訪れていればtrueを返す
        /// </summary>
        private bool IsSoftwareAutoUpdateCheck()
        {
            try
            {
                Configuration configuration = Configuration.GetInstance();
                // Any differing date triggers a check, including a future date. For example, a
                // date recorded three days ago returns true, and today's date returns false.
                if (configuration.dtDCPLastUpdate != DateTime.Today)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // If the configuration cannot be read, the check is skipped rather than forced.
                DCPLogger.Error("Updater", "IsSoftwareAutoUpdateCheck", "Configurations 取得失敗", ex);
            }

            return false;
        }

        /// <summary>
        /// 最新に更新済みのソフトウェアアップデータ以外を削除
        /// </summary>
        private void CleanupDownloadedSoftwareUpdata(string currentVersion)
        {
            // With no storage folder there is nothing to prune; the scan below would otherwise
            // throw DirectoryNotFoundException.
            if (!Directory.Exists(_strSoftwareUpdataBasePath))
            {
                return;
            }

            // 現行のバージョンを取得
            ulong currentModuleVersion = ModuleInformation.VersionStringToInt(currentVersion);

            // 保存ディレクトリ配下のスキャン
            DirectoryInfo dirInfo = new DirectoryInfo(_strSoftwareUpdataBasePath);
            foreach (DirectoryInfo subDir in dirInfo.EnumerateDirectories())
            {
                // 追加が終わってないものは対象外
                string finFilePath = System.IO.Path.Combine(subDir.FullName, "fin");
                // The "fin" marker shows that a folder was completely written. Folders without it
                // are never deleted here and never chosen by DownloadedUpdataPath.
                if (!System.IO.File.Exists(finFilePath))
                {
                    continue;
                }

                ModuleInformation information = ModuleInformation.Load(subDir.FullName);
                // Folders whose information fails to load or is not valid are kept. Only valid
                // ones at or below the current version are deleted.
                if (information != null &&
                    information.IsValid &&
                    information.ModuleVersion <= currentModuleVersion)
                {
                    try
                    {
                        // Recursive delete. A failure is logged and the scan continues with the
                        // next folder.
                        subDir.Delete(true);
                    }
                    catch (Exception ex)
                    {
                        DCPLogger.Error("Updater", "CleanupDownloadedSoftwareUpdata", "最新でないアップデータの削除失敗", ex);
                    }
                }

                // Disposed whether or not the folder was deleted.
                if (information != null)
                {
                    information.Dispose();
                }
            }
        }

        /// <summary>
        /// 現在のバージョンより最新の事前ダウンロード済みのアップデータを返す
        /// </summary>
        /// <param name="currentVersion">現在のソフトウェアのバージョン</param>
        /// <returns>アップデータパス</returns>
        private string DownloadedUpdataPath(string currentVersion)
        {
            // An empty string means no updater was found; callers test its length.
            if (!Directory.Exists(_strSoftwareUpdataBasePath))
            {
                return string.Empty;
            }

            string path = string.Empty;
            // The threshold rises as newer folders are found, so the result is the highest
            // version. With current 100 and folders at 105 and 103, the 105 folder raises it to
            // 105, 103 then fails the test, and the 105 path is returned.
            ulong currentModuleVersion = ModuleInformation.VersionStringToInt(currentVersion);

            // 保存ディレクトリ配下のスキャン
            DirectoryInfo dirInfo = new DirectoryInfo(_strSoftwareUpdataBasePath);
            foreach (DirectoryInfo subDir in dirInfo.EnumerateDirectories())
            {
                // 追加が終わってないものは対象外
                string finFilePath = System.IO.Path.Combine(subDir.FullName, "fin");
                if (!System.IO.File.Exists(finFilePath))
                {
                    continue;
                }

                ModuleInformation information = ModuleInformation.Load(subDir.FullName);
                if (information != null &&
                    information.IsValid &&
                    information.ModuleVersion > currentModuleVersion)
                {
                    // 見つかったアップデータの方が新しいので入れ替え
                    currentModuleVersion = information.ModuleVersion;
                    path = subDir.FullName;
                }

                if (information != null)
                {
                    information.Dispose();
                }
            }

            // Empty when no finished, valid folder is newer than the running version.
            return path;
        }

        /// <summary>
        /// 現在のバージョンより最新の事前ダウンロード済みのアップデータが存在するか確認
        /// </summary>
        /// <param name="currentVersion">現在のソフトウェアのバージョン</param>
        /// <returns>trueは存在する</returns>
        private bool IsDownloadedSoftwareUpdataExists(string currentVersion)
        {
            string path = DownloadedUpdataPath(currentVersion);

            // Without a newer updater, the caller falls through to the dated online check.
            if (path.Length <= 0)
            {
                return false;
            }

            using (UpdateManagerWrapper umw = new UpdateManagerWrapper())
            {
                // 起動ディレクトリからUpdateManager.exeのパスを作る
                string exePath = Path.Combine(Application.StartupPath, UPDATE_MANAGER_EXE_NAME);
                // Starts the manager without connecting to a server before reporting true; its
                // return value does not affect the answer.
                umw.InitializeWithoutConnect(exePath, "100", UPDATE_MANAGER_BOOT_TIMEOUT);

                DCPLogger.Info("Updater", "IsDownloadedSoftwareUpdataExists", "ダウンロード済みのアップデータが存在する");

                return true;
            }
        }

        /// <summary>
        /// Runs the newest pre-downloaded updater via the manager and passes this executable's
        /// path. It rescans the folder, so it picks the same updater as
        /// IsDownloadedSoftwareUpdataExists unless the folder changed in between.
        /// </summary>
        private bool ExecuteDownloadedUpdata(string currentVersion)
        {
            if (!Directory.Exists(_strSoftwareUpdataBasePath))
            {
                return false;
            }

            bool result = false;
            string path = DownloadedUpdataPath(currentVersion);

            if (path.Length > 0)
            {
                using (UpdateManagerWrapper umw = new UpdateManagerWrapper())
                {
                    // 起動ディレクトリからUpdateManager.exeのパスを作る
                    string exePath = Path.Combine(Application.StartupPath, UPDATE_MANAGER_EXE_NAME);
                    if (umw.Initialize(exePath, "100", UPDATE_MANAGER_BOOT_TIMEOUT))
                    {
                        // Execute's result becomes the return value; true propagates up as the
                        // restart signal of ExecuteAutoSoftwareUpdate.
                        result = umw.Execute(path, Application.ExecutablePath, string.Empty);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
