/*
 * Starts the dictation module as a single guarded instance. It creates the log, hooks an
 * unhandled-exception handler, then takes named execution authorizations in a fixed order: in
 * standalone mode a probe of a client's authorization, then its own single-instance authorization,
 * then a probe of a shared transcription lock. It exits if any of these cannot be obtained. The
 * glossary is initialized only on the probe-failure paths, to show a localized error. Otherwise it
 * starts an auto-play canceler, reads version information, runs MainWindow, and finally releases
 * its own authorization and the logger.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Threading;
using Microsoft.Win32;

using DSS.DSSLogger;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.WorkflowLib;
using DSS.UtilityLib;
using OptionManagement;
using ComponentType = DSS.DSSLogger.ComponentType;

namespace DSS.App.DictationModule
{
    static class Program
    {
        #region member variables

        /// <summary>
        /// 多重起動防止用ミューテックス取得用のキー名称
        /// </summary>
        private const string ModuleName = "Dictation Module";

        /// <summary>
        /// 共通エラーメッセージ名称
        /// </summary>
        private const string ContactDealerMessage = "An unexpected error occurred. Please contact your MINOZA dealer.";

        /// <summary>
        /// 多重起動防止用ミューテックス
        /// </summary>
        private static WorkflowLib.ExecuteAuthorize authorize = null;

        /// <summary>
		/// 自動再生抑止クラス
        /// </summary>
        private static AutoPlayCanceler canceler = null;

        #endregion

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
			// Set MainThread Name
			Thread.CurrentThread.Name = "DictationModule - Main Thread";
			
            // ログオブジェクトの生成
            Log.CreateInstance(ComponentType.DictationModule);

            // 想定しない例外捕捉イベントハンドラの登録
			Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

			// These calls must come before any form is created, so they run ahead of every window
			// and message box below.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            // ディクテーション連動再生オブジェクト生成
            ConnectionPlaybackControl playback =
                new ConnectionPlaybackControl();

            // Standalone mode is read from the registry by isStandaloneMode; the client check
            // below happens only in that mode.
            if (isStandaloneMode() == true)
            {
                // スタンドアローンの場合、SCPClientが動いているか？
                ExecuteAuthorize executeAuthorize = ExecuteAuthorize.GetAuthorize("MinozaAdministrationCenterClient");
                // A null result means the client already holds that authorization, so this module
                // refuses to start alongside it.
                if (executeAuthorize == null)
                {
                    Log.Output(Log.LogType.ERROR, "Program", "Main", "SCPClientとの同時起動防止によりプログラムを終了します。");

                    // If the glossary cannot be initialized, the program exits silently after
                    // logging, because the message text comes from the glossary.
                    if (InitGlossary() == true)
                    {
                        MessageBox.Show(
                            String.Format(Glossary.GetString(4754), ModuleName)
                          , Glossary.GetString(1038)
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Error);
                    }
                    return;
                }
                // The authorization was taken only as a test, so it is released at once rather
                // than kept for the session.
                executeAuthorize.Dispose();

            }

            // 多重起動防止用ミューテックスの作成
            // Start the application, just if no other instance is already running.
            authorize = ExecuteAuthorize.GetAuthorize("MINOZA-DICTATION");
            // A null result means another instance is running; the playback object created above
            // asks that instance to restore its window, which is why the object is built before
            // these checks.
            if (authorize == null)
            {
                Log.Output(Log.LogType.ERROR, "Program", "Main", "二重起動防止によりプログラムを終了します。");

                // 起動しているインスタンスのウィンドウを前面に表示する。
                playback.RequestRestoreWindow();
                return;
            }

            // TM -- DM間の排他制御用ミューテックス
            ExecuteAuthorize taskMutex = ExecuteAuthorize.GetAuthorize("TRANSCRIPTION_MUTEX");
            // The same probe pattern as the client check: a null result means the lock is held
            // elsewhere and startup stops.
            if (taskMutex == null)
            {
                // TMと共存は認めない
                Log.Output(Log.LogType.ERROR, "Program", "Main", "TMとの同時起動防止によりプログラムを終了します。");

                if (InitGlossary())
				{
                    MessageBox.Show(
                        String.Format(Glossary.GetString(3874), ModuleName)
                      , Glossary.GetString(1038)
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Error);
                }

                return;
            }
            // Unlike authorize, which is kept until Application.Run returns, this lock is only
            // tested and released immediately.
            taskMutex.Dispose();

            // 自動再生抑止アプリケーションを起動する。

            canceler = new AutoPlayCanceler();

			#region GUARD: Main Application
              
            // A failure to read version information is logged and ignored, so startup continues.
            try
            {
                // Wordのバージョン情報の取得
                WordInformation.GetInstance();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.ERROR, "Program"
                                            , "Main"
                                            , "Wordバージョンチェックエラー"
                                            , ex);
            }

            try
            {
                // ディクテーション連動再生オブジェクトを渡す。
                MainWindow window = new MainWindow(playback);
                // If the constructor left the window disposed, Run is skipped and execution goes
                // straight to cleanup.
                if (window.IsDisposed == false)
                {
                    Application.Run(window);
                }
            }
            catch (Exception exp)
            {
                // Logging has its own guard so a logging failure cannot prevent the error dialog
                // from appearing.
                try
                {
                    Log.Output(Log.LogType.ERROR, "Program"
                                                , "Main"
                                                , "予期せぬエラーによりプログラムを終了します。"
                                                , exp);
                }
                catch (Exception)
                {
                    // エラー処理中にエラーが起きた時の処理
                }

                // The text is built from the fixed English constant and the exception message, not
                // from the glossary. After this, execution falls through, so authorize is still
                // disposed and the logger released.
                MessageBox.Show(ContactDealerMessage + Environment.NewLine
                                + Environment.NewLine + "Detail:" + Environment.NewLine + exp.Message
                              , ModuleName
                              , MessageBoxButtons.OK
                              , MessageBoxIcon.Error);
            }

            #endregion

			// Releases all authorization objects.
            authorize.Dispose();

			// Release the log object
			DSS.DSSLogger.LogManager.ReleaseLogger();
		}

        /// <summary>
        /// 例外発生時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="unhandledException"></param>
        static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs unhandledException)
        {
            // Starts from the generic message; detail is appended only when the exception object
            // really is an Exception.
            string errorMessage = ContactDealerMessage;

            try
            {
                // ExceptionObject is typed as object and may not derive from Exception, in which
                // case exp is null and the entry is logged without it.
                Exception exp = unhandledException.ExceptionObject as Exception;

                Log.CreateInstance(ComponentType.DictationModule);
                // Supplies this handler's class and method names as the source of the log entry.
                MethodBase methodBase = MethodBase.GetCurrentMethod();

                if (exp != null)
                {
                    errorMessage += Environment.NewLine + Environment.NewLine + "Detail:" + Environment.NewLine + exp.Message;
                    Log.Output(Log.LogType.FATAL
                                                    , methodBase.DeclaringType.Name
                                                    , methodBase.Name
                                                    , "予期せぬエラーによりプログラムを終了します。"
                                                    , exp);
                }
                else
                {
                    Log.Output(Log.LogType.FATAL
                                                    , methodBase.DeclaringType.Name
                                                    , methodBase.Name
                                                    , "予期せぬエラーによりプログラムを終了します。");
                }
            }
            catch (Exception)
            {
                // エラー処理中にエラーが起きた時の処理
            }

            // Shown even if logging threw, because any error in the block above is swallowed.
            MessageBox.Show(errorMessage
                          , ModuleName
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Error);
        }

        /// <summary>
        /// Glossaryの初期化を行う
        /// </summary>
        private static bool InitGlossary()
        {
            // The system-locale language is the fallback, used when no configured language is
            // found below.
            string lang = CommonMethods.GetDefaultLanguageBySystemLocale();

            // マネージャーの定義ファイルから取得した言語が UtilityManager にキャッシュされているかを確認
            UtilDataManager instance = UtilDataManager.GetInstance();

            // UtilityManager にキャッシュされていない場合
            // スタンドアローンであるならローカルの定義ファイルを利用する
            if ((instance == null) && (isStandaloneMode() == true))
            {
                // A local instance is created only when nothing is cached and the machine is
                // standalone. A failure returns false, so the caller skips its message box.
                try
                {
                    // マネージャーの定義ファイルから取得した言語に代わって、ローカルにある定義ファイルから取得した言語を優先して使用する。
                    UtilDataManager.CreateInstance(ModuleType.DM, true, true);
                }
                catch (System.Exception)
                {
                    return false;
                }

                // Fetched again so that the newly created instance is used below.
                instance = UtilDataManager.GetInstance();
            }
            

            // In non-standalone mode with nothing cached, instance stays null and the locale
            // language is kept.
            if (instance != null)
            {
                CfgUsGeneral cfgGeneral = instance.CfgGeneral;

                if (cfgGeneral != null)
                {
                    lang = cfgGeneral.strLanguageSelectionLanguage;
                    // The configured language is also stored as the shared default, for use
                    // outside this method.
                    CommonData.DefaultLanguage = lang;
                }
            }

            Log.Output(Log.LogType.INFORMATION, "DictationModule.Program", "InitGlossary", "言語取得（{0}）", lang);

            // 定義ファイルから取得した言語について glosarry に対して 初期化を行い、 InitializeResultType enum で初期化成否を示す。
            return CommonMethods.GlossaryInitializeResult(Glossary.Initialize("app", lang));
        }

        /// <summary>
        /// アプリケーションの動作モードを確認する
        /// </summary>
        /// <returns></returns>
        private static bool isStandaloneMode()
        {
            // スタンドアローン判定用の変数
            bool isStandalone = false;

            // スタンドアローン類型
            const int STANDALONE = 0;

            // The registry key decides the mode. Any missing or unreadable piece of data yields
            // false, that is, not standalone.
            RegistryKey retkey = null;

            //Hive : HKEY_LOCAL_MACHINE / Hive内の位置 : SOFTWARE\Minoza\ODMSR8\Install
            retkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Minoza\ODMSR8\Install");

            // InstallModeキーの取得を確認
            if (retkey == null)
            {
                // インストール情報が取得できないので、スタンドアローンではないと判定する
                return false;
            }

            // キーの値を取得し、数値に変換できるか確認する
            int istandaloneMode;
            // The value is converted to text and then parsed, so a missing value or non-numeric
            // text fails the parse. For example, "0" gives standalone and "2" does not.
            if (!int.TryParse(Convert.ToString(retkey.GetValue("InstallMode")), out istandaloneMode))
            {
                // 数値に変換できなかった場合は、クラスターと判定する
                return false;
            }

            // 取得した値がスタンドアローン類型かを確認し、該当する場合は、isStandaloneをtrueにセットする
            if (istandaloneMode == STANDALONE)
            {
                isStandalone = true;
            }

            // True only when InstallMode parses to exactly 0.
            return isStandalone;
        }
    }
}
