/*
 * Opens the web page of a device manual chosen by region. Initialize reads an install path from a
 * registry key chosen by module type and marks the object ready. DisplayManualDownloadSite then
 * reads the service configuration file under that path to get an index URL, and starts an
 * asynchronous download of that index into a temp folder. When the download finishes, the
 * completion handler picks the locale that matches the machine's destination code, reads its URL
 * from the downloaded XML, deletes the file and opens the URL in a browser. Calls made before a
 * successful Initialize do nothing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using DSS.GUIResourceLib;
using Microsoft.Win32;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Device Manual クラス。
    /// </summary>
    public class DeviceManual
    {
        #region フィールド変数

        #region レジストリ（内部文字列）

        /// <summary>
        /// These keys are opened under HKEY_LOCAL_MACHINE, and Initialize reads the Path value from
        /// whichever one matches the module type.
        /// </summary>
        private const string cREGISTORY_DICTATION_MODULE = @"SOFTWARE\Minoza\ODMSR7\Dictation Module\Install";
        private const string cREGISTORY_TRANSCRIPTION_MODULE = @"SOFTWARE\Minoza\ODMSR7\Transcription Module\Install";
        private const string cPATH = "Path";
        private const string cDESTINATION = "Destination";
        private const string cLICENSEKEY = "LicenseKey";

        #endregion

        #region ファイルパス

        /// <summary>
        /// This relative path is appended to the install path with no separator, so the registry
        /// Path value must end in a backslash for the file to be found.
        /// </summary>
        private const string cCONFIGFILE_PATH = "UpdateService\\olservice.dat";
        /// <summary>
        /// Subfolder of the user's temp path where the manual index is saved, then parsed and
        /// deleted by the completion handler.
        /// </summary>
        private const string cUPDATEMANAGER_FOLDER_PATH = @"Minoza\UpdateManager";

        #endregion

        #region 地域名

        private const string cDESTINATION_OT = "OT";
        private const string cDESTINATION_TELRIVAN = "TELRIVAN";
        private const string cDESTINATION_ASIA = "ASIA";
        private const string cDESTINATION_MELVENO = "MELVENO";
        #endregion

        /// <summary>
        /// 初期化済か否か
        /// </summary>
        private bool _blnInitialized;
        /// <summary>
        /// 起動元モジュール種別
        /// </summary>
        private ModuleType _enumModuleType;
        /// <summary>
        /// インストールパス（アクティベーションモジュールパス）
        /// </summary>
        private string _strIntallPath;
        /// <summary>
        /// エラー情報を表示するか否か
        /// </summary>
        private bool _blnShowErrorMessage;

        #region プロキシ関連

        /// <summary>
        /// プロキシ用のプロキシ
        /// </summary>
        private System.Net.IWebProxy _pxyProxy;

        #endregion


        #region ダウンロード関連

        /// <summary>
        /// Created on the first download and then reused, so every later call goes through the same
        /// client and handler. If a download is still running, DownloadFileAsync throws, and the
        /// catch in DisplayManualDownloadSite logs it.
        /// </summary>
        private System.Net.WebClient _webClient;
        /// <summary>
        /// Shared between the two steps: DisplayManualDownloadSite sets it before starting the
        /// download, and the completion handler reads and deletes the file at this path.
        /// </summary>
        private string _strDownloadFilePath;

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化
        /// </summary>
        public DeviceManual()
        {
            _blnInitialized = false;
            _blnShowErrorMessage = false;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="objOptionManager">オプションマネージャ</param>
        /// <param name="enumModuleType">起動元モジュール種別</param>
        /// <param name="blnShowErrorMessage">エラー情報を表示するか否か</param>
        public void Initialize(IOptionManager objOptionManager, ModuleType enumModuleType, bool blnShowErrorMessage)
        {
            // The module type is stored before the switch, so it is kept even when initialization
            // stops early below.
            _enumModuleType = enumModuleType;

            // モジュール種別に応じたレジストリキー
            string strRegKey;
            switch (_enumModuleType)
            {
                case ModuleType.DM:
                    strRegKey = cREGISTORY_DICTATION_MODULE;
                    break;
                case ModuleType.TM:
                    strRegKey = cREGISTORY_TRANSCRIPTION_MODULE;
                    break;
                // Any other module type returns without marking the object initialized, so
                // DisplayManualDownloadSite later does nothing.
                default:
                    return;
            }

            // Registoryのインストールパスを取得する
            RegistryKey key = Registry.LocalMachine.OpenSubKey(strRegKey);
            // A missing key also leaves _blnInitialized false, with the same silent result.
            if (key == null)
            {
                return;
            }
            // If the Path value is missing, this is null. Concatenation treats null as empty, so
            // the config file path becomes cCONFIGFILE_PATH alone, a relative path.
            _strIntallPath = (string)key.GetValue(cPATH);

            // エラー表示有無
            _blnShowErrorMessage = blnShowErrorMessage;

            // 初期化済
            _blnInitialized = true;
        }

        /// <summary>
        /// Device Manual ダウンロードサイト表示
        /// </summary>
        public void DisplayManualDownloadSite()
        {
            // 初期化されていない場合は何もしない
            if (!_blnInitialized)
            {
                return;
            }

            // Every failure while building the URL or starting the download is logged as fatal and
            // not rethrown, so this method never passes an exception to its caller.
            try
            {
                // ダウンロード対象のURLを取得する
                // device_manual_info情報のurlを元に、update_manager.xmlをダウンロード
                string updateManagerUrl = GetManualInfoURL();

                // An empty or null result, such as when the config file is missing, ends the call
                // without any message to the user.
                if (string.IsNullOrEmpty(updateManagerUrl))
                {
                    return;
                }

                // 一時フォルダが存在するか確認  なければ作成
                string destDir = Path.Combine(Path.GetTempPath(), cUPDATEMANAGER_FOLDER_PATH);
                // A failed create is only logged, and the code still goes on to start the
                // download.
                if (!Directory.Exists(destDir))
                {
                    VRLog.Output(VRLog.LogType.Info, "DeviceManual", "DisplayManualDownloadSite", "TempFolderが存在しない");
                    try
                    {
                        Directory.CreateDirectory(destDir);
                        VRLog.Output(VRLog.LogType.Info, "DeviceManual", "DisplayManualDownloadSite", "TempFolderを作成");
                    }
                    catch (Exception)
                    {
                        VRLog.Output(VRLog.LogType.Error, "DeviceManual", "DisplayManualDownloadSite", "TempFolderの作成に失敗");
                    }
                }

                // 削除用にファイルパスを生成
                Uri uri = new Uri(updateManagerUrl);
                // The local file name is the last segment of the URL. For example, a URL ending in
                // /update_manager.xml is saved as update_manager.xml inside destDir.
                _strDownloadFilePath = Path.Combine(destDir, Path.GetFileName(uri.AbsoluteUri));

                // WebClientの生成
                if (_webClient == null)
                {
                    // non-blockingでソフト本体のメインスレッドを処理停止しないよう対策を行う
                    _webClient = new WebClient();
                    // When no proxy has been set on the field, the system default proxy is used.
                    _webClient.Proxy = _pxyProxy ?? WebRequest.DefaultWebProxy;
                    // The handler is attached only when the client is created, so repeated calls
                    // never attach it twice.
                    _webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                }
                // ダウンロード実行
                _webClient.DownloadFileAsync(uri, _strDownloadFilePath);
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Fatal, "DeviceManual", "DisplayManualDownloadSite", string.Empty, ex);
            }
        }

        #region 非同期完了イベント

        /// <summary>
        /// WebClientの完了イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void webClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                // A cancelled download has no Error, so it gets the warning box but no log entry.
                if (e.Error != null || e.Cancelled)
                {
                    // 情報の取得に失敗
                    if (e.Error != null)
                    {
                        Log.Output(Log.LogType.Error, "DeviceManual", "webClient_DownloadFileCompleted", "Show Device Manual Download Site Error", e.Error);
                    }

                    // WebClient raises this completion event through the synchronization context
                    // captured when the download started, so this box appears on the UI thread
                    // when the download was started from it.
                    MessageBox.Show(Glossary.GetString(Glossary.ID.Manual_GetManualInfoInvalidError), Glossary.GetString(Glossary.ID.Common_TranscriptionManager), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                FileInfo info = null;
                info = new FileInfo(_strDownloadFilePath);
                // A missing or zero-length file is skipped silently, with no message and no
                // browser.
                if (info.Exists && info.Length != 0)
                {
                    //　 xmlを読み込み、destinationコードに対応したDevice ManualのURLを表示する
                    string destination = string.Empty;
                    CommonMethods.GetDestinationCode(out destination);

                    string destinationText;
                    // Only the four listed codes select their own locale; any other value,
                    // including an empty code left by GetDestinationCode, goes to the default
                    // branch.
                    switch (destination)
                    {
                        case "2":   // OT
                            {
                                destinationText = cDESTINATION_OT;
                                break;
                            }

                        case "4":   // US
                            {
                                destinationText = cDESTINATION_TELRIVAN;
                                break;
                            }
                        case "6":   // EU
                            {
                                destinationText = cDESTINATION_MELVENO;
                                break;
                            }
                        case "8":   // アジア
                            {
                                destinationText = cDESTINATION_ASIA;
                                break;
                            }
                        // Unknown destination codes fall back to the MELVENO locale.
                        default:
                            {
                                // 見つからない場合はEU
                                destinationText = cDESTINATION_MELVENO;
                                break;
                            }
                    }
                    XmlDocument document = new XmlDocument();
                    // A null resolver stops the loader from fetching external DTDs or entities
                    // that the downloaded file refers to.
                    document.XmlResolver = null;
                    document.Load(info.FullName);

                    string downloadURL = "";

                    // The first locale whose type attribute equals destinationText wins. If none
                    // match, downloadURL stays empty and the scheme check below rejects it. A
                    // locale with no type attribute makes GetNamedItem return null, the Value
                    // access throws, and the outer catch logs the exception.
                    foreach (XmlNode locale in document.SelectNodes("root/minoza_device_manual/locale"))
                    {
                        if (locale.Attributes.GetNamedItem("type").Value == destinationText)
                        {
                            downloadURL = locale.SelectSingleNode("channel/url").InnerText;
                            break;
                        }
                    }

                    // The file is deleted before the URL check, so it is removed whether or not a
                    // usable URL was found.
                    info.Delete();

                    Log.Output(Log.LogType.Debug, "DeviceManual", "webClient_DownloadFileCompleted", string.Format("URLを取得 - {0}",downloadURL));

                    // http/https以外のURLは開かない
                    Uri manualUri;
                    // Only absolute http or https URLs get past this check. An empty URL, a
                    // relative path or any other scheme is logged and dropped without opening
                    // anything.
                    if (!Uri.TryCreate(downloadURL, UriKind.Absolute, out manualUri) || (manualUri.Scheme != Uri.UriSchemeHttp && manualUri.Scheme != Uri.UriSchemeHttps))
                    {
                        Log.Output(Log.LogType.Error, "DeviceManual", "webClient_DownloadFileCompleted", "URLが不正");
                        return;
                    }

                    try
                    {
                        // Starting a URL hands it to the shell's default handler for its scheme;
                        // if no handler is registered, the shell raises Win32Exception.
                        System.Diagnostics.Process.Start(manualUri.AbsoluteUri);
                    }
                    // 既定のアプリケーションが登録されていない場合は、IEブラウザで表示
                    catch (Win32Exception)
                    {
                        Log.Output(Log.LogType.Info, "DeviceManual", "webClient_DownloadFileCompleted", "既定のブラウザで表示できない");
                        System.Diagnostics.Process.Start("iexplore.exe", manualUri.AbsoluteUri);

                    }


                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Fatal, "DeviceManual", "webClient_DownloadFileCompleted", string.Empty, ex);
            }
        }

        #endregion

        #endregion

        #region 内部イベント

        /// <summary>
        /// 設定ファイルの読み込み
        /// </summary>
        /// <param name="objConfigureInformation">設定情報</param>
        private void LoadConfigFile(out ConfigureInformation objConfigureInformation)
        {
            // 初期化
            objConfigureInformation = null;

            string strPath = _strIntallPath + cCONFIGFILE_PATH;

            // 設定ファイルが存在しない
            if (!File.Exists(strPath))
            {
                // 情報の取得に失敗
                Log.Output(Log.LogType.Error, "DeviceManual", "LoadConfigFile", "設定ファイルが存在しなかった");
                return;
            }

            // The string returned by ConfigLoad is parsed as XML. If that text is not well-formed,
            // LoadXml throws, and the exception passes up to the caller.
            string strConfigFileInfo = new com.pelnotia.Service.Communication().ConfigLoad(strPath);

            XmlDocument doc = new XmlDocument();
            // 設定情報を文字列から読み込む
            doc.LoadXml(strConfigFileInfo);

            // ConfigureInformationクラスのインスタンス作成
            objConfigureInformation = new ConfigureInformation(doc);
        }


        /// <summary>
        /// Device Manual ダウンロードサイトURL取得
        /// </summary>
        private string GetManualInfoURL()
        {
            string resultUrl = "";

            // 設定ファイルの読み込み
            ConfigureInformation objConfigureInformation;
            LoadConfigFile(out objConfigureInformation);
            // A null result means the config file was absent. Exceptions from LoadConfigFile are
            // not caught here and reach the catch in DisplayManualDownloadSite.
            if (objConfigureInformation == null)
            {
                return resultUrl;
            }

            resultUrl = objConfigureInformation.DeviceManualInfoURL;

            return resultUrl;
        }

        #endregion

    }
}
