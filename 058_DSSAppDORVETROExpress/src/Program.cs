/*
 * Starts the application: sets up logging, settings and localized text, and claims named mutexes
 * so that it refuses to start while another copy or one of the related modules holds theirs. It
 * then checks for a suite installation of version 7 or later or a valid license key, loading a
 * native license DLL only when no such installation is found. Next it checks the command-line
 * mode, folder, file name and password, and shows the main window, which it also publishes over an
 * IPC remoting channel. A second launch with the close option connects to that channel instead of
 * starting. Each outcome is reported through Environment.ExitCode, which the finally block in Main
 * maps to a localized message before it releases the mutexes and the logger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DSS.DSSLogger;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.WorkflowLib;
using Microsoft.Win32;
using OptionManagement;

using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Reflection;
using System.Text;
using DSS.UtilityLib;
using System.Threading;
using System.IO;
using System.Runtime;
// the logger's components (DSS.UtilityLib names the programs ComponentType too)
using ComponentType = DSS.DSSLogger.ComponentType;

namespace DSS.App.DORVETROExpress
{
    /// <summary>
    /// All state is static and is written by Main in a fixed order. The helpers below assume that
    /// Main's earlier steps, such as Glossary, UtilDataManager and execMode, have already run when
    /// they are called.
    /// </summary>
    internal static class Program
    {
        [SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass")]
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner,
            StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// InitializeDll uses LoadLibrary, GetProcAddress and FreeLibrary. Module handles are kept
        /// as int, and 0 means no module is loaded.
        /// </summary>
        [DllImport("kernel32")]
        public static extern int LoadLibrary(string lpLibFileName);
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(int hLibModule);
        /// <summary>
        /// The procedure argument is an int, so InitializeDll passes export ordinals rather than
        /// names; Win32 reads a value whose high word is zero as an ordinal.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(int hModule, int lpProcName);

        /// <summary>
        /// Handle of the license DLL. It is 0 until InitializeDll loads the DLL and is set back to
        /// 0 after a failed setup, which is how later calls know whether to load again.
        /// </summary>
        private static int _hDLL = 0;

        /// <summary>
        /// These mutex holders stay alive for the whole run so that other processes see the names
        /// taken. The finally block in Main disposes each one that is not null. No TM holder is
        /// stored, because that mutex is released as soon as it is taken.
        /// </summary>
        private static ExecuteAuthorize authorizeEx = null;
        private static ExecuteAuthorize authorizeDM = null;
        private static ExecuteAuthorize authorizeFD = null;
        private static ExecuteAuthorize authorizePlayback = null;

        /// <summary>
        /// Created near the start of Main and kept in a static field for the life of the process.
        /// </summary>
        private static AutoPlayCanceler canceler = null;

        /// <summary>
        /// Maps an exit code to its localized text. InitializeExitMessage fills it once, after
        /// Glossary is ready, and ShowExitMessage reads it.
        /// </summary>
        private static Dictionary<int, string> exitMessage = null;

        /// <summary>
        /// Passed to MainWindow.Initialize. Main sets it from ExpressParams.Mode before calling
        /// CheckParameter, which branches on it.
        /// </summary>
        private static MainWindow.enumExecMode execMode = MainWindow.enumExecMode.PlaybackOnlyMode;
        /// <summary>
        /// File handed to MainWindow. In play-only mode it is the command-line path with its quotes
        /// removed; in recording and transcription modes CheckParameter builds it from the folder
        /// and the file name.
        /// </summary>
        private static string filePath = String.Empty;

        /// <summary>
        /// Signature of export ordinal 35. It writes a function pointer into its ref argument, and
        /// InitializeDll binds that pointer as CheckLicense.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int dlgGetFunction(ref IntPtr strChkDat);
        private static dlgGetFunction GetFunction;

        /// <summary>
        /// Native key validator. It takes the key as a byte array, and a true return means the DLL
        /// accepted the key.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool dlgCheckLicense([MarshalAs(UnmanagedType.LPArray)] byte[] buf);
        private static dlgCheckLicense CheckLicense;
        private static dlgGetTrialFunction GetTrialsFunction;
        /// <summary>
        /// Signature of export ordinal 95. It looks up a function by number and writes that
        /// function's pointer into the ref argument; InitializeDll reads a pointer left at zero as
        /// not found.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int dlgGetTrialFunction(UInt32 funcNum, ref IntPtr strChkDat);
        /// <summary>
        /// Free-trial check. CheckExpressLicense casts its int result to FreeTrialResult.
        /// </summary>
        private delegate int dlgFuncType();
        private static dlgFuncType _funcFreeTrialCheck;
        /// <summary>
        /// Writes the remaining trial span into lastSpan. ShowTrialRestDate passes that number on
        /// as remainingLicenseDays and shows it in the notice.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int dlgFuncType1(ref int lastSpan);
        private static dlgFuncType1 _funcFreeTrialLastDate;

        /// <summary>
        /// Registry paths under HKEY_LOCAL_MACHINE. The cREGKEY_EX_INSTALL key holds the license
        /// key value; the TM and DM keys hold the installed suite's Version, and the TM key is
        /// tried first.
        /// </summary>
        private const string cREGKEY_EX_INSTALL = @"SOFTWARE\Minoza\DORVETROExpress2\Install";
        private const string cREGKEY_DM_INSTALL = @"SOFTWARE\Minoza\ODMSR7\Dictation Module\Install";
        private const string cREGKEY_TM_INSTALL = @"SOFTWARE\Minoza\ODMSR7\Transcription Module\Install";
        private const string cREGVAL_VERSION = "Version";
        private const string cREGVAL_LICENSEKEY = "LicenseKey";
        private const string cREGVAL_PATH = "Path";

        /// <summary>
        /// Loaded by file name the first time InitializeDll needs it.
        /// </summary>
        private const string cDllFileName = "dsslcw.dll";

        /// <summary>
        /// Export ordinals that InitializeDll looks up with GetProcAddress.
        /// </summary>
        private const int cGetFunctionNumber = 35;
        private const int cGetFreeTrialFunctionNumber = 95;

        /// <summary>
        /// Caption and fallback text for the fatal-error boxes. They are fixed strings rather than
        /// Glossary lookups, so they do not depend on Glossary having been initialized.
        /// </summary>
        private const string ModuleName = "DORVETRO Express";
        private const string ContactDealerMessage = "An unexpected error occurred. Please contact your MINOZA dealer.";

        /// <summary>
        /// Numbers of the functions the DLL hands out through ordinal 95. InitializeDll passes 0
        /// and 9 as literals, which are the values of eFreeTrialChk and eFreeTrialLastDate.
        /// </summary>
        private enum dllFuncNo : uint
        {
            eFreeTrialChk = 0,
            eFreeTrialInstall = 1,
            eInstall = 2,
            eWorkGroupChk = 3,
            eUninstall = 4,
            eCleanup = 5,
            eRegisterServer = 6,
            eUnregisterServer = 7,
            eWorkGroupModeOk = 8,
            eFreeTrialLastDate = 9,
            eWorkGroupLastDate = 10
        }

        /// <summary>
        /// Results of the native free-trial check. CheckExpressLicense treats OK as licensed,
        /// treats Fatal and TrialOver both as an ended trial, and treats any other value as not
        /// licensed.
        /// </summary>
        public enum FreeTrialResult : uint
        {
            OK = 0,
            Fatal = 0x80004005,
            TrialOver = 0x80040170,
        }

        /// <summary>
        /// Outcome of CheckLicenseKey. FreeTrial takes the value 1 through implicit numbering.
        /// </summary>
        private enum enumLicenseCheckResult
        {
            Normal = 0,
            FreeTrial,
            InvalidKey = 2,
        }

        #region メイン処理

        /// <summary>
        /// The steps must run in this order: the logger before anything logs, UtilDataManager
        /// before its settings choose the language, Glossary before the exit messages are built,
        /// the mutexes before the license check, and the mode before CheckParameter. A return taken
        /// before the try block, such as a Glossary failure, skips the shutdown work in its finally
        /// block.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Thread.CurrentThread.Name = "DORVETROExpress - Main Thread";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The channel name includes the session ID, so each session has its own IPC endpoint.
            // This process publishes MainWindow at the URL built from it, and a later close launch
            // connects to the same URL.
            string Ch_Name = Application.ProductName + "_" + RemoteSession.SessionID;
            string Rgst_name = "MainWindow";
            string urlString = "ipc://" + Ch_Name + "/" + Rgst_name;

            // ログ出力開始(Express)
            Log.CreateInstance(ComponentType.cmpUserInterface);

            // 未処理の例外をキャッチする
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

            canceler = new AutoPlayCanceler();

            // The data manager is created for the dictation module only in record mode. Every
            // other mode, including an unrecognized one, uses the transcription module.
            OptionManagement.ModuleType moduleType = OptionManagement.ModuleType.typeTM;
            if (ExpressParams.Mode == ExpressMode.STARTUP_MODE_RECORD)
            {
                moduleType = ModuleType.typeDM;
            }
            UtilDataManager.CreateInstance(moduleType, true);
            // Falls back to the default language when the general settings are missing, so
            // Glossary can still be initialized.
            string language = CommonData.DefaultLanguage;
            OptionManagement.CfgUsGeneral cfgGeneral = UtilDataManager.GetInstance().CfgGeneral;
            if (null != cfgGeneral)
            {
                language = cfgGeneral.strLanguageSelectionLanguage;
            }
            else
            {
                Log.Output(Log.LogType.ERROR, "Program", "Main", "General情報が取得できません 。");
            }
            // A Glossary failure ends the run before the try block. No exit message is shown,
            // because those texts come from Glossary, and the shutdown steps in finally do not
            // run.
            if (!CommonMethods.GlossaryInitializeResult(Glossary.Initialize("app", language)))
            {
                Log.Output(Log.LogType.ERROR, "Program", "Main", "Glossary初期化エラー");
                Environment.ExitCode = (int)EXITCODE.EXITCODE_INTERNAL_ERROR;
                return;
            }

            // 終了メッセージ作成処理
            InitializeExitMessage();

            // Every end after this point, the early returns with their exit codes too, goes through the
            // end of Main below: the exit code's message is shown and the mutexes are released.
            try
            {

            //==========================================================
            // 二重起動の防止
            //==========================================================
            authorizeEx = ExecuteAuthorize.GetAuthorize( "Minoza_DORVETROExpress_Mutex" );
            // A null holder means another process already owns the instance mutex.
            if ( null == authorizeEx )
            {
                Log.Output(Log.LogType.ERROR, "Program", "Main", "既に他のプロセスが起動しています（二重起動）。");

                // With the close option, the second launch asks the running instance to act by
                // calling StartupNextInstance on its published MainWindow. Connect only creates a
                // proxy, so the call itself fails until the other side has published. It is
                // retried up to 20 times with 500 ms pauses, about 10 seconds in all, and the exit
                // code is left unchanged either way.
                if (ExpressParams.Close)
                {
                    // パラメータにクローズが設定されていた場合
                    IRemoteObject remote_object;
                    for (int loop = 0; loop < 20; loop++)
                    {
                        try
                        {
                            remote_object = (IRemoteObject)RemotingServices.Connect(typeof(IRemoteObject), urlString);
                            remote_object.StartupNextInstance();
                            break;
                        }
                        catch (Exception)
                        {
                        }

                        System.Threading.Thread.Sleep(500);
                    }
                }
                else
                {
                    // パラメータにクローズが設定されていない場合
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_ALREADY_RUNNING;
                }

                return;
            }

            // クローズ以外のとき
            if (!ExpressParams.Close)
            {
                //==========================================================
                // FDとの同時起動防止
                //==========================================================
                authorizeFD = ExecuteAuthorize.GetAuthorize("Minoza File Downloader Mutex Name");
                // Everything from here up to the main window runs only without the close option; a
                // close launch that finds no running instance goes straight to the finally block.
                // A null holder means the FD mutex is owned elsewhere, and, as in each module
                // check below, the exit code is ALREADY_RUNNING_INOTHER.
                if (null == authorizeFD)
                {
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "FDとの同時起動防止によりプログラムを終了します。");
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_ALREADY_RUNNING_INOTHER;
                    return;
                }

                //==========================================================
                // TMとの同時起動防止
                //==========================================================
                ExecuteAuthorize authorizeTM = ExecuteAuthorize.GetAuthorize( "TRANSCRIPTION_MUTEX" );
                // This is only a probe: the TM mutex is taken and released at once. The launch
                // therefore fails while TM holds it, but it does not block TM from starting
                // afterwards.
                if ( null == authorizeTM )
                {
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "TMとの同時起動防止によりプログラムを終了します。");
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_ALREADY_RUNNING_INOTHER;
                    return;
                }
                else
                {
                    authorizeTM.Dispose();
                }

                //==========================================================
                // DMとの同時起動防止
                //==========================================================
                authorizeDM = ExecuteAuthorize.GetAuthorize( "MINOZA-DICTATION" );
                // The DM and playback mutexes are kept until the end of Main, so other processes
                // that check these names see them taken for the whole run.
                if ( null == authorizeDM )
                {
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "DMとの同時起動防止によりプログラムを終了します。");
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_ALREADY_RUNNING_INOTHER;
                    return;
                }

                //==========================================================
                // PlaybackControlWindowとの同時起動防止
                //==========================================================
                authorizePlayback = ExecuteAuthorize.GetAuthorize( "DSSPlayMutexPreventMultiRun" );
                if ( null == authorizePlayback )
                {
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "PlaybackControlWindowとの同時起動防止によりプログラムを終了します。");
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_ALREADY_RUNNING_INOTHER;
                    return;
                }
                //=============================================================
                // Express ライセンスチェック処理（期限切れトライアル判定を含む）
                //=============================================================
                if ( !CheckDORVETROInstallation() )
                {
                    // DLLのロード
                    if (!InitializeDll())
                    {
                        // DLLのロードに失敗した時
                        Log.Output(Log.LogType.ERROR, "Program", "Main", "InitializeDllに失敗しました。");
                        // A DLL load failure is reported as an internal error, not as a license
                        // problem.
                        Environment.ExitCode = (int)EXITCODE.EXITCODE_INTERNAL_ERROR;
                        return;
                    }

                    // This code is reached only when no installation of version 7 or later was
                    // found; with such an installation, the DLL load and the key check are
                    // skipped. licenseExpired is set only for an ended trial and selects
                    // TRIAL_EXPIRED instead of NOT_LICENSED.
                    bool licenseExpired = false;
                    if (!CheckExpressLicense( out licenseExpired ))
                    {
                        Log.Output(Log.LogType.ERROR, "Program", "Main", "重大なエラーによりExpressを起動できません。");
                        //trial_expired で Expressが起動出来ない場合のプロセスリーク対策
                        if (licenseExpired)
                        {
                            Environment.ExitCode = (int)EXITCODE.EXITCODE_TRIAL_EXPIRED;
                            return;
                        }
                        else
                        {
                            Environment.ExitCode = (int)EXITCODE.EXITCODE_NOT_LICENSED;
                            return;
                        }
                    }
                }

                //=========================
                // パラメータチェック
                //=========================
                if ( ExpressParams.CommandLines.Length <= 1 )
                {
                    //------------
                    // エラー処理
                    //------------
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "コマンドラインパラメータが一つも指定されていない。");
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_1;
                    return;
                }

                // An undefined mode is rejected with PARAMETER_2, and so is any mode value the
                // branches below do not handle.
                if ( ExpressParams.Mode == ExpressMode.STARTUP_MODE_UNDEFINED )
                {
                    //------------
                    // エラー処理
                    //------------
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "不正なモードパラメータを指定された");
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_2;
                    return;
                }

                else if (ExpressParams.Mode == ExpressMode.STARTUP_MODE_RECORD)
                {
                    Log.Output(Log.LogType.INFO, "Program", "Main", "録音モードで起動");

                    execMode = MainWindow.enumExecMode.RecordingMode;
                }
                else if (ExpressParams.Mode == ExpressMode.STARTUP_MODE_TRANSCRIPTION)
                {
                    Log.Output(Log.LogType.INFO, "Program", "Main", "再生モードで起動");

                    execMode = MainWindow.enumExecMode.TranscriptionMode;
                }
                else if (ExpressParams.Mode == ExpressMode.STARTUP_MODE_PLAY_ONLY)
                {
                    // In play-only mode the second command-line entry is the file to play. Quotes
                    // are removed only when the first and last characters are both quotes, so a
                    // quoted C:\a.dss becomes C:\a.dss, a lone quote is kept, and two quotes alone
                    // become empty and fail the existence check.
                    filePath = ExpressParams.CommandLines[1];

                    if (!String.IsNullOrEmpty(filePath) && filePath.Length >= 2) {
                        if (filePath.Substring(0, 1) == "\"" && filePath.Substring(filePath.Length - 1, 1) == "\"") {
                            filePath = filePath.Remove(0, 1);
                            filePath = filePath.Remove(filePath.Length - 1, 1); } }
                    // Existence is checked here and again, together with the extension rules, by
                    // IsFileExist below.
                    if (!File.Exists(filePath))
                    {
                        //------------
                        // エラー処理
                        //------------
                        Log.Output(Log.LogType.ERROR, "Program", "Main", "ファイルが存在しません");

                        Environment.ExitCode = (int)EXITCODE.EXITCODE_TARGET_FILE_NOT_FOUND;
                        return;
                    }

                    Log.Output(Log.LogType.INFO, "Program", "Main", "PlayOnlyモードで起動");
                    execMode = MainWindow.enumExecMode.PlaybackOnlyMode;
                }
                else
                {
                    //------------
                    // エラー処理
                    //------------
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "ありえないモードパラメータを指定された");
                    Environment.ExitCode = (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_2;
                    return;
                }

                // CheckParameter returns 0 or the exit code to use. In recording and transcription
                // modes it also sets filePath.
                int returnValue = CheckParameter(); // 設定情報のチェック
                if (0 != returnValue)
                {
                    //------------
                    // エラー処理
                    //------------
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "パラメータチェックで不正な値が検出された");
                    Environment.ExitCode = returnValue;
                    return;
                }

                //--------------------
                // ファイル存在チェック
                //--------------------
                if (execMode == MainWindow.enumExecMode.TranscriptionMode || execMode == MainWindow.enumExecMode.PlaybackOnlyMode)
                {
                    // Recording mode skips this check, since it may create a new file.
                    // Transcription targets have already passed CheckParameter's extension list,
                    // which lacks .mp3 and .$mp3, so only play-only files can be admitted by those
                    // extra entries in IsFileExist.
                    if (!IsFileExist(filePath))
                    {
                        //------------
                        // エラー処理
                        //------------
                        Log.Output(Log.LogType.ERROR, "Program", "Main", "ファイルが存在しません。");
                        Environment.ExitCode = (int)EXITCODE.EXITCODE_TARGET_FILE_NOT_FOUND;
                        return;
                    }
                }

                //==========================================================
                // ロケーションコードチェック
                //==========================================================

                OptionManager om = UtilDataManager.GetInstance().OptionManager;
                // A failed server fetch only shows a warning, and startup continues.
                if (null != om)
                {
                    if (false == om.SCPServerSuccess)
                    {
                        Log.Output(Log.LogType.INFO, "Program", "Main", "レポジトリが取得できません。");
                        MessageBox.Show(Glossary.GetString(3080),
                                Glossary.GetString(4562),
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                //==========================================================
                // メイン処理
                //==========================================================
                try
                {
                    // The window is published over IPC before Initialize runs. If publishing
                    // fails, the failure is only logged and the app still runs, but close launches
                    // then cannot reach it.
                    MainWindow mainWindow = new MainWindow();
                    try
                    {
                        // In .NET remoting a zero lease time gives the published object an
                        // unlimited lifetime, so the proxy used by close launches does not expire.
                        // These values must be set before Marshal creates the object's lease.
                        LifetimeServices.LeaseTime = TimeSpan.Zero;
                        LifetimeServices.RenewOnCallTime = TimeSpan.Zero;
                        // The channel name matches the host part of urlString, and Rgst_name
                        // matches its path, so close launches connect to exactly this object.
                        ChannelServices.RegisterChannel(new IpcChannel(Ch_Name), false);
                        RemotingServices.Marshal(mainWindow, Rgst_name);
                    }
                    catch (Exception ex)
                    {
                        Log.Output(Log.LogType.WARN, "Program", "Main", ex.Message);
                    }

                    // Initialize returns EXITCODE_NONE on success; any other value becomes the
                    // process exit code.
                    int ret = mainWindow.Initialize(filePath, execMode);

                    if (ret == (int)EXITCODE.EXITCODE_NONE)
                    {
                        // 初期化成功時
                        // メイン画面表示し、メインループに移る
                        mainWindow.Visible = false;
                        Application.Run(mainWindow);
                    }
                    else
                    {
                        // 初期化失敗時
                        Log.Output(Log.LogType.ERROR, "Program", "Main", "メイン画面の初期化に失敗しました。");
                        // The failure code is kept so that the finally block shows the message
                        // registered for it.
                        Environment.ExitCode = ret;
                    }

                }
                catch (Exception ex)
                {
                    // Logging is wrapped so that a logger failure cannot stop the exit code and
                    // the error box below.
                    try
                    {
                        Log.Output(Log.LogType.FATAL, "Program", "Main", "予期せぬエラーによりプログラムを終了します。",
                                           ex);
                    }
                    catch (Exception)
                    {
                        // ログ出力に失敗しても何もしない
                    }

                    Environment.ExitCode = (int)EXITCODE.EXITCODE_FATAL;

                    MessageBox.Show(ContactDealerMessage + Environment.NewLine + Environment.NewLine
                        + "Detail:" + Environment.NewLine + ex.Message,
                    ModuleName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            }
            finally
            {
            // This runs for every end inside the try block. Settings are written back before the
            // data manager is destroyed, then the message for the final exit code is shown, and
            // then each held mutex is released.
            AppCoreModule.Dispose();
            UtilDataManager.GetInstance().WriteOptionData();
            UtilDataManager.DestoryInstance();

            // Skipped for TRIAL_EXPIRED, because CheckExpressLicense has already shown the same
            // Glossary text (4564) in its own box. DisableMessages suppresses the message for
            // every code.
            if (false == ExpressParams.DisableMessages &&
                (int)EXITCODE.EXITCODE_TRIAL_EXPIRED != Environment.ExitCode)
            {
                ShowExitMessage(Environment.ExitCode);
            }

            if (null != authorizeEx)
            {
                authorizeEx.Dispose();
            }
            if (null != authorizeDM)
            {
                authorizeDM.Dispose();
            }

            if (null != authorizeFD)
            {
                authorizeFD.Dispose();
            }

            if (null != authorizePlayback)
            {
                authorizePlayback.Dispose();
            }

            // Released last, so that the steps above can still write to the log.
            LogManager.ReleaseLogger(); // ログ終了
            }
        }

        /// <summary>
        /// 未処理例外ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="unhandledException"></param>
        private static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs unhandledException)
        {
            // Handles exceptions that no other code caught on any thread of the domain. It starts
            // from the fixed dealer text and adds the exception message when the object is an
            // Exception. It logs under this method's own class and name, then sets EXITCODE_FATAL
            // and shows the box even if logging threw.
            String message = ContactDealerMessage;
            try
            {
                Exception ex = unhandledException.ExceptionObject as Exception;

                // The logger instance is created again here, with a different component type,
                // before anything is written.
                Log.CreateInstance(ComponentType.cmpDBAdaptor);
                MethodBase mb = MethodInfo.GetCurrentMethod();

                if (null != ex)
                {
                    message += Environment.NewLine + Environment.NewLine
                            + "Detail:" + Environment.NewLine + ex.Message;

                    Log.Output(Log.LogType.FATAL, mb.DeclaringType.Name, mb.Name,
                       "予期せぬエラーによりプログラムを終了します。", ex);
                }
                else
                {
                    Log.Output(Log.LogType.FATAL, mb.DeclaringType.Name, mb.Name,
                       "予期せぬエラーによりプログラムを終了します。");
                }
            }
            catch (Exception)
            {
                // ログ出力に失敗しても何もしない
            }

            Environment.ExitCode = (int)EXITCODE.EXITCODE_FATAL;

            MessageBox.Show(message,
                    ModuleName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // 何もしない（終了しないようにする）
        }

        /// <summary>
        /// Fills exitMessage from Glossary, so it must run after Glossary.Initialize.
        /// Dictionary.Add throws on a key that is already present, so a second call, or any lookup
        /// that throws, lands in the catch and leaves only the entries added before it.
        /// </summary>
        private static void InitializeExitMessage()
        {
            if (null == exitMessage)
            {
                exitMessage = new Dictionary<int, string>();
            }

            try
            {
                // Glossary対応
                exitMessage.Add((int)EXITCODE.EXITCODE_INTERNAL_ERROR, Glossary.GetString(4535));              // 内部エラー
                exitMessage.Add((int)EXITCODE.EXITCODE_ALREADY_RUNNING, Glossary.GetString(4536));             // 既に他のプロセスが起動しています
                // This entry is built as a format string with the text of entry 4562 inserted into
                // it.
                exitMessage.Add((int)EXITCODE.EXITCODE_ALREADY_RUNNING_INOTHER, String.Format(Glossary.GetString(3874), Glossary.GetString(4562))); //いずれかのｶﾞｲﾄﾞと同時に起動することはできません。
                exitMessage.Add((int)EXITCODE.EXITCODE_NOT_LICENSED, Glossary.GetString(4538));
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_LICENSE, Glossary.GetString(4539));             // 無効なトライアルが検出された
                exitMessage.Add((int)EXITCODE.EXITCODE_SYSTEM_DATE_TAMPERING, Glossary.GetString(4540));       // システム時刻操作が検出された
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_1, Glossary.GetString(4541));  // 不正なコマンドラインパラメータ
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_2, Glossary.GetString(4542));  // 不正なコマンドラインパラメータ
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_3, Glossary.GetString(4543));  // 不正なコマンドラインパラメータ
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_4, Glossary.GetString(4544));  // 不正なコマンドラインパラメータ
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_5, Glossary.GetString(4545));  // 不正なコマンドラインパラメータ
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_6, Glossary.GetString(4546));  // 不正なコマンドラインパラメータ
                exitMessage.Add((int)EXITCODE.EXITCODE_TARGET_FILE_NOT_FOUND, Glossary.GetString(4547));       // ファイルが存在しません
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_TARGET_FILE_EXTENSION, Glossary.GetString(4548));  // ファイルの拡張子を正しく指定してください
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_TARGET_FILE_PATH, Glossary.GetString(4549));    // ファイルパスを正しく指定してください
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_TARGET_FILE_NAME, Glossary.GetString(4550));    // ファイル名を正しく指定してください
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_TARGET_FILE_PASS, Glossary.GetString(4551));    // ファイルパスを正しく指定してください
                exitMessage.Add((int)EXITCODE.EXITCODE_INVALID_TARGET_FILE_DATA, Glossary.GetString(4552));    // ファイルのデータが壊れています
                exitMessage.Add((int)EXITCODE.EXITCODE_SAME_TARGET_FILE_NAME_EXIST, Glossary.GetString(4553));   // 同名のファイルが存在します

                exitMessage.Add((int)EXITCODE.EXITCODE_STOP_BY_ERROR, Glossary.GetString(4554));               // 起動時にエラーが発生した為、起動出来ません

                exitMessage.Add((int)EXITCODE.EXITCODE_EXCESSIVE_TRANSFER, Glossary.GetString(4557));          // パスワードの試行回数上限が超過した為、ファイルを開くことができません

                exitMessage.Add((int)EXITCODE.EXITCODE_TRIAL_EXPIRED, Glossary.GetString(4564));              // トライアル利用期間が終了しました。
            }
            catch (System.Exception)
            {
                Log.Output(Log.LogType.ERROR, "Program", "InitializeExitMessage", "終了メッセージ取得処理でエラー");
            }
        }

        /// <summary>
        /// Shows a message only for a code that was registered. Codes without an entry show
        /// nothing, and so does a run in which the map was never built.
        /// </summary>
        private static void ShowExitMessage(int exitCode)
        {
            if (null == exitMessage)
            {
                return;
            }

            if (exitMessage.ContainsKey(exitCode))
            {
                MessageBox.Show(exitMessage[exitCode], Glossary.GetString(4562), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the license DLL once and binds its functions. Ordinal 35 gives the key checker;
        /// ordinal 95 is then asked for functions 0 and 9, which give the trial check and the
        /// remaining span. While the handle is set, later calls return true at once.
        /// </summary>
        private static bool InitializeDll()
        {
            try
            {
                if (0 != _hDLL)
                {
                    return true;
                }

                _hDLL = LoadLibrary(cDllFileName);
                // LoadLibrary returns 0 when the DLL cannot be found or loaded.
                if (0 == _hDLL)
                {
                    return false;
                }

                // 関数取得処理
                GetFunction = (dlgGetFunction)Marshal.GetDelegateForFunctionPointer(
                    GetProcAddress(_hDLL, cGetFunctionNumber), typeof(dlgGetFunction));
                IntPtr functionTable = IntPtr.Zero;
                // The export fills functionTable with the address of the key checker, which is
                // then bound as CheckLicense.
                GetFunction(ref functionTable);
                CheckLicense = (dlgCheckLicense)Marshal.GetDelegateForFunctionPointer(
                    functionTable, typeof(dlgCheckLicense));

                GetTrialsFunction = (dlgGetTrialFunction)Marshal.GetDelegateForFunctionPointer(
                GetProcAddress(_hDLL, cGetFreeTrialFunctionNumber), typeof(dlgGetTrialFunction));
                // Reset before each lookup, so that a lookup that writes nothing is seen as zero.
                functionTable = IntPtr.Zero;
                GetTrialsFunction(0, ref functionTable);
                // A missing trial function still returns true: the library stays loaded, and the
                // delegate stays null, which CheckExpressLicense and ShowTrialRestDate both test
                // for. In that case function 9 is not looked up either.
                if (functionTable==IntPtr.Zero)
                {
                    Log.Output(Log.LogType.ERROR, "Program", "InitializeDll", "関数1が取得できませんでした。");
                    return true;
                }
                _funcFreeTrialCheck = (dlgFuncType)Marshal.GetDelegateForFunctionPointer(
                    functionTable, typeof(dlgFuncType));
                functionTable = IntPtr.Zero;
                GetTrialsFunction(9, ref functionTable);
                if (functionTable == IntPtr.Zero)
                {
                    Log.Output(Log.LogType.ERROR, "Program", "InitializeDll", "関数2が取得できませんでした。");
                    return true;
                }
                _funcFreeTrialLastDate = (dlgFuncType1)Marshal.GetDelegateForFunctionPointer(
                    functionTable, typeof(dlgFuncType1));
            }
            catch (Exception)
            {
                // Any exception while binding frees the library and resets the handle, so this
                // call returns false and the next call tries a fresh load.
                Log.Output(Log.LogType.ERROR, "Program", "InitializeDll", "関数初期化処理で例外発生");
                // テーブル取得 関数ポインタコレクト処理中でエラー
                // DLLの解放
                if (0 != _hDLL)
                {
                    FreeLibrary(_hDLL);
                    _hDLL = 0;
                }
            }
            // True whenever the library is loaded, even if some delegates were left unbound.
            return (0 != _hDLL);
        }

        /// <summary>
        /// ODMSのインストール状態チェック
        /// </summary>
        /// <returns></returns>
        private static bool CheckDORVETROInstallation()
        {
            // Returns true only when the TM install key, or failing that the DM key, holds a
            // Version made of three dot-separated integers whose first is 7 or more and whose
            // second is not negative. For example, 7.2.1 gives true, while 6.5.0 and 7.2 give
            // false. A part such as x makes int.Parse throw, and the catch turns that into false.
            try
            {
                RegistryKey regKey = null;
                regKey = Registry.LocalMachine.OpenSubKey(cREGKEY_TM_INSTALL);
                if (null == regKey)
                {
                    // 未インストール
                    regKey = Registry.LocalMachine.OpenSubKey(cREGKEY_DM_INSTALL);
                }

                if (null == regKey)
                {
                    // 未インストール
                    return false;
                }

                string dorvetroVersion = (string)regKey.GetValue(cREGVAL_VERSION);
                // The key is closed before parsing, so a parse exception cannot leave it open.
                regKey.Close();
                if (string.IsNullOrEmpty(dorvetroVersion))
                {
                    Log.Output(Log.LogType.INFO, "Program", "CheckDORVETROInstallation", "情報Vがない。");
                    return false;
                }

                int dorvetroMinorVersion = 0;
                // x.x.x のフォーマットにしたがって処理を行う
                string[] versionArray = dorvetroVersion.Split('.');
                // A version with any other number of parts falls through to false.
                if ( versionArray.Length == 3 )
                {
                    // 順序を乱してはいけない。
                    int dorvetroMajorVersion = (int)int.Parse( versionArray[0] );
                    dorvetroMinorVersion = (int)int.Parse( versionArray[1] );
                    int dorvetroBuildNumber = (int)int.Parse( versionArray[2] );

                    // バージョン情報のフォーマットが不当でないか確認
                    if ( 7 <= dorvetroMajorVersion && 0 <= dorvetroMinorVersion )
                    {
                        Log.Output(Log.LogType.INFO, "Program", "CheckDORVETROInstallation", "ODMSインストール済み");
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                Log.Output(Log.LogType.ERROR, "Program", "CheckDORVETROInstallation", "ODMSインストールチェックで例外発生");
            }

            return false;
        }

        /// <summary>
        /// Expressのライセンスチェック
        /// </summary>
        /// <returns></returns>
        private static bool CheckExpressLicense(out bool licenseExpired)
        {
            // Returns true only for a valid full key, or for a trial key whose native check
            // returns OK. A missing key or value, an invalid key, a trial key with no bound trial
            // function, or any exception gives false. licenseExpired becomes true only when the
            // trial check returns Fatal or TrialOver, after the ended-trial box has been shown.
            bool result = false;
            licenseExpired = false;

            try
            {
                RegistryKey regExpress = null;
                regExpress = Registry.LocalMachine.OpenSubKey( cREGKEY_EX_INSTALL );
                if ( null == regExpress )
                {
                    // 未インストール
                    return false;
                }

                // A value that is not a string makes this cast throw, which the catch turns into
                // false. A missing value gives null, which CheckLicenseKey rejects.
                string keyS = (string)regExpress.GetValue(cREGVAL_LICENSEKEY);
                regExpress.Close();

                switch (CheckLicenseKey( keyS ))
                {
                    case enumLicenseCheckResult.Normal:
                        Log.Output(Log.LogType.INFO, "Program", "CheckExpress", "Expressを起動可能な情報が登録されている");
                        result = true;
                        break;

                    case enumLicenseCheckResult.FreeTrial:
                        if (null != _funcFreeTrialCheck)
                        {
                            FreeTrialResult value = (FreeTrialResult)_funcFreeTrialCheck();
                            switch (value)
                            {
                                case FreeTrialResult.OK:
                                    result = true;
                                    // The remaining-days notice is considered only when the trial
                                    // check succeeds.
                                    ShowTrialRestDate();
                                    break;

                                case FreeTrialResult.Fatal:
                                case FreeTrialResult.TrialOver:
                                    // トライアル期間終了
                                    licenseExpired = true;
                                    MessageBox.Show(Glossary.GetString(4564),
                                        Glossary.GetString(4562),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                            }
                        }
                        break;

                    case enumLicenseCheckResult.InvalidKey:
                    default:
                        Log.Output(Log.LogType.INFO, "Program", "CheckExpress", "Expressを起動可能な情報が登録されていない");
                        result = false;
                        break;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Gets the remaining span from the DLL and shows it when
        /// IsDisplayRemainingLicenseDaysMessage allows, then records when it was shown. If the
        /// function was not bound, lastSpan stays 0, and that 0 is what is judged and shown.
        /// </summary>
        private static void ShowTrialRestDate()
        {
            Log.Output(Log.LogType.INFO, "Program", "ShowTrialRestDate", "メソッドコール");

            int lastSpan = 0;
            if (null != _funcFreeTrialLastDate)
            {
                Log.Output(Log.LogType.INFO, "Program", "ShowTrialRestDate", "取得");
                _funcFreeTrialLastDate(ref lastSpan);
            }
            else
            {
                Log.Output(Log.LogType.ERROR, "Program", "ShowTrialRestDate", "取得失敗");
            }

            if (false == IsDisplayRemainingLicenseDaysMessage(lastSpan))
            {
                Log.Output(Log.LogType.INFO, "Program", "ShowTrialRestDate", "Do not display date message.");
                return;
            }

            MessageBox.Show(String.Format(Glossary.GetString(4563), lastSpan.ToString()),
                Glossary.GetString(4562), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Stored only after the box is shown, so a skipped notice does not restart the
            // interval.
            CommonMethods.SetTrialLicenseMessageLastDisplayDateTime(DateTime.Now);
        }


        /// <summary>
        /// 残日数表示を表示するのか判定する
        /// </summary>
        /// <param name="remainingLicenseDays">ライセンスの残日数</param>
        /// <returns>true:表示する false：表示しない</returns>
        private static bool IsDisplayRemainingLicenseDaysMessage(int remainingLicenseDays)
        {
            // The rules are tried in order, and the first match shows the notice: never shown
            // before; last shown before the install date; remaining days at or below the every-day
            // threshold; today earlier than the last display date; or at least the interval in
            // days since the last display. For example, with threshold 5, interval 7 and 20 days
            // left, a notice last shown 3 days ago gives false, and one shown 7 days ago gives
            // true.
            DateTime lastDisplay = CommonMethods.GetTrialLicenseMessageLastDisplayDateTime();
            if (DateTime.MinValue == lastDisplay)
            {
                return true;
            }

            DateTime instalDatde = CommonMethods.GetExpressInstalledDate();

            Log.Output(Log.LogType.INFO, "Program",
                "IsDisplayRemainingL", 
                "lastDisplayDateTime=[{0}], installedDateTime=[{1}] Days=[{2}],",
                lastDisplay.ToString(), instalDatde.ToString(), remainingLicenseDays.ToString());

            if (lastDisplay < instalDatde)
            {
                return true;
            }

            //display days
            int every_display_days = CommonMethods.GetTrialLicenseMessageEveryDisplayDays();
            if (remainingLicenseDays <= every_display_days)
            {
                return true;
            }

            int display_int = CommonMethods.GetTrialLicenseMessageDisplayInterval();
            // Only dates are compared, so times of day are ignored: a notice last shown at 23:59
            // yesterday counts as one day old at 00:01 today.
            TimeSpan ts = DateTime.Now.Date - lastDisplay.Date;
            if (0 > ts.TotalDays)
            {
                return true;
            }

            if (display_int <= ts.TotalDays)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A key passes only when it is exactly 20 characters long, starts with RR1 and is accepted
        /// by the native checker. A passing key whose character at index 9 is 9 is a free trial;
        /// any other passing key is Normal. The length is checked before Substring, so neither
        /// substring can run past the end of the key.
        /// </summary>
        private static enumLicenseCheckResult CheckLicenseKey(string strLicenseKey)
        {
            enumLicenseCheckResult result = enumLicenseCheckResult.InvalidKey;
            try
            {
                if ( string.IsNullOrEmpty( strLicenseKey ) )
                {
                    result = enumLicenseCheckResult.InvalidKey;
                }
                else if ( 20 != strLicenseKey.Length )
                {
                    result = enumLicenseCheckResult.InvalidKey;
                }
                // RR1 で始まるかのチェック
                else if ("RR1" != strLicenseKey.Substring( 0, 3 ) )
                {
                    result = enumLicenseCheckResult.InvalidKey;
                }
                else if ( CheckHash( strLicenseKey ))
                {
                    // フリートライアルかのチェック
                    if ( "9" == strLicenseKey.Substring( 9, 1 ) )
                    {
                        result = enumLicenseCheckResult.FreeTrial;
                    }
                    else
                    {
                        result = enumLicenseCheckResult.Normal;
                    }
                }
                else
                {
                    result = enumLicenseCheckResult.InvalidKey;
                }
            }
            catch (Exception)
            {
                Log.Output(Log.LogType.ERROR, "Program", "CheckLicenseKey", "CheckLicenseKeyで例外発生");
                result = enumLicenseCheckResult.InvalidKey;
            }

            return result;
        }

        /// <summary>
        /// Loads the DLL if needed and passes the key to the native checker as ASCII bytes. It
        /// returns false when the DLL cannot be loaded or the call throws.
        /// </summary>
        private static bool CheckHash(string strLicenseKey)
        {
            bool bResult = false;
            try
            {
                if (InitializeDll())
                {
                    byte[] abuff = new byte[1024];
                    // The buffer passed on holds exactly the key's bytes, 20 for any key that
                    // reaches this point.
                    abuff = System.Text.Encoding.ASCII.GetBytes(strLicenseKey);
                    bResult = CheckLicense(abuff);
                }
            }
            catch (Exception)
            {
                Log.Output(Log.LogType.ERROR, "Program", "CheckHash", "CheckHashで例外発生");
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// パラメータチェック
        /// </summary>
        /// <returns></returns>
        private static int CheckParameter()
        {
            // Returns 0 when the recording or transcription parameters are usable, otherwise the
            // exit code of the first rule that fails. Play-only mode is accepted at once, because
            // Main has already checked its file. On success filePath becomes the folder plus the
            // file name.
            if (execMode == MainWindow.enumExecMode.PlaybackOnlyMode)
            {
                return 0;
            }
            else
            {
                try
                {
                    String folder = ExpressParams.TargetFolder;
                    // In recording mode an empty target folder falls back to the configured
                    // destination folder, which is created when missing. A failure to create it is
                    // only logged, and the Directory.Exists check below then rejects the folder.
                    // Transcription mode has no fallback.
                    if ((execMode == MainWindow.enumExecMode.RecordingMode) && String.IsNullOrEmpty( folder ))
                    {
                        OptionManagement.CfgWfDirectRecording cfgDirectRecording = UtilDataManager.GetInstance().CfgDirectRecording;
                        if (null != cfgDirectRecording)
                        {
                            folder = cfgDirectRecording.strDestinationFolder;
                        }
                        else
                        {
                            Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "CfgWfDirectRecording情報が取得できません。");
                            return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_6;
                        }
                        try
                        {
                            if (!Directory.Exists(folder))
                            {
                                Directory.CreateDirectory(folder);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Output(Log.LogType.INFO, "Program", "CheckParameter", "Expressフォルダの作成に失敗", ex);
                        }
                    }
                    if (String.IsNullOrEmpty(folder))
                    {
                        Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "有効なTargetFolderのパスを取得できませんでした。");
                        return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_6;
                    }


                    //------------------------
                    // target_folderのパスチェック
                    //------------------------
                    char[] invalidPathChars = Path.GetInvalidPathChars();
                    if (folder.IndexOfAny(invalidPathChars) >= 0)
                    {
                        Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "target_folderが不正です。");
                        return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_6;
                    }
                    if (false == Directory.Exists(folder))
                    {
                        Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "target_folderが存在しません。");
                        return (int)EXITCODE.EXITCODE_INVALID_TARGET_FILE_EXTENSION;
                    }
                    // Adds a trailing separator so the name can be appended directly: C:\rec
                    // becomes C:\rec\, and filePath becomes C:\rec\memo.dss.
                    if (folder[folder.Length - 1] != Path.DirectorySeparatorChar)
                    {
                        folder += Path.DirectorySeparatorChar;
                    }

                    //------------------------
                    // ファイル名のチェック
                    //------------------------
                    // 特殊文字は含まれないかチェック
                    string filename = ExpressParams.FileName;
                    if (!NameAndPathCheck.IsValidName(filename, true, true))
                    {
                        Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "file_nameが不正です。");
                        return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_5;
                    }

                    //------------------------
                    // 拡張子のチェック
                    //------------------------
                    string extension = "";
                    // Only a dot after the first character starts an extension, so a name such as
                    // .dss has no extension and is rejected. The last dot is used, so a.b.wav
                    // gives .wav, and the comparison ignores case, so MEMO.DSS passes.
                    int nIndex = filename.LastIndexOf('.');
                    if (nIndex > 0)
                    {
                        extension = filename.Substring(nIndex);
                    }
                    if ((0 != String.Compare(extension, ".dss", true)) &&
                        (0 != String.Compare(extension, ".wma", true)) &&
                        (0 != String.Compare(extension, ".wav", true)) &&
                        (0 != String.Compare(extension, ".ds2", true)) &&
                        (0 != String.Compare(extension, ".$dss", true)) &&
                        (0 != String.Compare(extension, ".$wav", true)) &&
                        (0 != String.Compare(extension, ".$wma", true)))
                    {
                        Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "拡張子の不正です。");
                        return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_4;
                    }

                    // target_folderのパスを取得してチェック
                    filePath = folder + filename;

                    //tmpフォルダ
                    string strTmpFolder = Path.Combine(Path.GetTempPath(), "Minoza\\Express\\") + filename;

                    // ファイルパスが長すぎないかチェック
                    if ((NameAndPathCheck.IsFileNameTooLongForExp(filePath)) || (NameAndPathCheck.IsFileNameTooLongForExp(strTmpFolder)))
                    {
                        // Both the final path and the same name under the temp subfolder must pass
                        // the length rule, so a short target folder is not enough when the temp
                        // path is long.
                        Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "ファイルパスが長すぎます。");
                        return (int)EXITCODE.EXITCODE_INVALID_TARGET_FILE_PASS;
                    }
                    //------------------------
                    // パスワードのチェック
                    //------------------------
                    string strPassword = ExpressParams.Password;
                    // The password length is counted in bytes of the system default ANSI encoding
                    // and must be 4 to 16 bytes; for example, abcd passes and abc fails. In a
                    // double-byte code page each wide character counts as two bytes.
                    if (!String.IsNullOrEmpty(strPassword))
                    {
                        // バイト数のチェック
                        byte[] bPassArray = System.Text.Encoding.Default.GetBytes(strPassword);
                        if (4 > bPassArray.Length ||
                            16 < bPassArray.Length)
                        {
                            Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "パスワード文字数が不正です。");
                            return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_3;
                        }
                    }
                    // For a new recording, an encrypted extension needs a password, and a password
                    // needs an encrypted extension or .ds2. For example, memo.$dss without a
                    // password gives PARAMETER_3, memo.wav with a password gives PARAMETER_4, and
                    // memo.ds2 with a password passes. These rules are skipped in transcription
                    // mode and when the file already exists.
                    if (execMode == MainWindow.enumExecMode.RecordingMode && (!File.Exists( filePath )))
                    {
                        bool isEncExtension = false;

                        if ((0 == String.Compare(extension, ".$dss", true)) ||
                            (0 == String.Compare(extension, ".$wav", true)) ||
                            (0 == String.Compare(extension, ".$wma", true)))
                        {
                            isEncExtension = true;
                        }

                        if (isEncExtension && String.IsNullOrEmpty(strPassword))
                        {
                            Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "パスワードが必要です");
                            return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_3;
                        }

                        if (!String.IsNullOrEmpty(strPassword) && !isEncExtension && (0 != String.Compare(extension, ".ds2", true)))
                        {
                            Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "暗号化拡張子にする必要があります");
                            return (int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_4;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception thrown during these checks ends validation with
                    // EXITCODE_FATAL.
                    Log.Output(Log.LogType.ERROR, "Program", "CheckParameter", "パラメータチェックで例外発生");
                    return (int)EXITCODE.EXITCODE_FATAL;
                }
            }

            return 0;
        }

        /// <summary>
        /// Accepts a path only when three things hold: its extension is one of the listed audio
        /// types, which unlike CheckParameter's list include .mp3 and .$mp3; the file exists; and
        /// the path contains a backslash. The extension is taken the same way as in CheckParameter:
        /// from the last dot, not at index 0, ignoring case.
        /// </summary>
        private static bool IsFileExist(string path)
        {
            //------------------------
            // 拡張子のチェック
            //------------------------
            string extension = "";
            int nIndex = path.LastIndexOf('.');
            if (nIndex > 0)
            {
                extension = path.Substring(nIndex);
            }
            if ((0 != String.Compare(extension, ".dss", true)) &&
                (0 != String.Compare(extension, ".wma", true)) &&
                (0 != String.Compare(extension, ".wav", true)) &&
                (0 != String.Compare(extension, ".ds2", true)) &&
                (0 != String.Compare(extension, ".mp3", true)) &&
                (0 != String.Compare(extension, ".$dss", true)) &&
                (0 != String.Compare(extension, ".$wav", true)) &&
                (0 != String.Compare(extension, ".$wma", true)) &&
                (0 != String.Compare(extension, ".$mp3", true)))
            {
                Log.Output(Log.LogType.ERROR, "Program", "IsFileExist", "DSSファイル以外のものが指定されました。");
                return false;
            }

            //------------------------
            // ファイルの存在チェック
            //------------------------
            string filepath = path;
            if (!File.Exists(filepath))
            {
                Log.Output(Log.LogType.ERROR, "Program", "IsFileExist", "ファイルが存在しません。");
                return false;
            }

            //------------------------
            // ディレクトリのチェック
            //------------------------
            if (filepath.LastIndexOf('\\') == -1)
            {
                // A bare name such as memo.dss that exists in the current folder is still rejected
                // here, because it has no backslash.
                Log.Output(Log.LogType.ERROR, "Program", "IsFileExist", "ディレクトリパスが不正です。");
                return false;
            }
           
            return true;
        }
        #endregion

    }
}
