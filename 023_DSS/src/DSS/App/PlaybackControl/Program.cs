/*
 * Starts the playback process. It sets up logging, the share data and the connection object, then
 * uses a named mutex so that only one instance runs. A later launch joins its arguments with
 * newlines into the share data and exits, and the running MainWindow splits and processes them.
 * The first instance picks the module type from the registry, initialises the glossary, builds
 * MainWindow, passes it the command line, and runs it only when a dictation was loaded. It then
 * saves options and releases the connection, mutex and logger in turn.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using System.Threading;

using DSS.GUIControlLib;
using DSS.FileOperationLib;
using DSS.WorkflowLib;
using DSS.DSSLogger;
using DSS.PlayerLib;
using LogType = DSS.GUIControlLib.Log.LogType;

namespace DSS.App.PlaybackControl
{
    static class Program
    {
        #region 制定数値
        // DSSPlayerディクテーションモジュールRegistryキー文字列（レジストリエディタで参照できるレジストリキー）
        private const string cstrRegKeyDSSPlayerDictationModuleInstall = "SOFTWARE\\Minoza\\ODMSR8\\Dictation Module\\Install";
        // DSSPlayerトランスクリプションモジュールRegistryキー文字列（レジストリエディタで参照できるレジストリキー）
        private const string cstrRegKeyDSSPlayerTranscriptionModuleInstall = "SOFTWARE\\Minoza\\ODMSR8\\Transcription Module\\Install";
        // WM_APPメッセージ番号
        private const int WM_APP = 0x8000;
        // 次の要求メッセージ番号
        private const int WM_NEXT_REQ = (WM_APP + 0x0001);
        // ユーザーメッセージ開始番号
        private const int WM_USER = 0x0400;
        // DSS Playerメッセージ開始番号
        private const int WM_DSSPLAY = 0x1600;
        // 表示要求を送るメッセージID
        private const int WM_DICTATION_SHOW = WM_DSSPLAY + 0x1;
        // 非表示要求を送るメッセージID
        private const int WM_DICTATION_HIDE = WM_DSSPLAY + 0x2;
        // 録音機器変更メッセージID
        private const int WM_RECORDER_CHANGE = WM_DSSPLAY + 0x3;
        #endregion

        #region 多重起動防持
        /// <summary>
        /// Holds the mutex owner for the whole run. It is null when another process already holds
        /// the name, and it is disposed near the end of Main.
        /// </summary>
        private static ExecuteAuthorize authorize = null;
        // 多重起動防止時のMUTEX名称
        private static String cMUTEX_PREVENT_MULTI_RUN = "DSSPlayMutexPreventMultiRun";
        #endregion


        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // メインスレッドの名称を設定
            System.Threading.Thread.CurrentThread.Name = "PlaybackControl - Main Thread";

            // ビジュアルスタイルを有効にする
            Application.EnableVisualStyles();
            // Windows Forms requires this call before the first window is created, so it comes
            // before any message box or form.
            Application.SetCompatibleTextRenderingDefault(false);

            Log.CreateInstance(ComponentType.PLAYER);

            // 多重起動防止オブジェクトの生成
            PlaybackControlShareData shareData = new PlaybackControlShareData();

            // DictationControlとのRemoting通信を使用するクラスを生成
            ConnectionPlaybackControl pconnection = new ConnectionPlaybackControl();

            // 多重起動防止
            // 既にPlayerは起動しているかどうかを調べる
            authorize = ExecuteAuthorize.GetAuthorize(cMUTEX_PREVENT_MULTI_RUN);
            // A null result means another instance holds the mutex, so this process only forwards
            // its arguments and ends without creating any window.
            if (authorize == null)
            {
                Log.Output(LogType.INFORM, "Program", "Main",
                    "既に他のプロセスが起動しています（二重起動）。");
                string[] args = CommonMethods.GetCommandLines();
                StringBuilder cmdLineArgs = new StringBuilder();
                foreach (string strArg in args)
                {
                    // A newline goes before every argument except the first, so {exe, -P, a.dss}
                    // becomes three lines. MainWindow splits on the same character.
                    if (cmdLineArgs.ToString() != "")
                    {
                        cmdLineArgs.Append("\n");
                    }
                    cmdLineArgs.Append(strArg);
                }
                // Writing CommandLine hands the joined text to the share data, which the running
                // instance reads in shareData_ReceiveCommand.
                shareData.CommandLine = cmdLineArgs.ToString();
                return;
            }

            AppCoreModule.NeedFileOperation = false;

            // モジュール判定
            OptionManagement.ModuleType moduleType = OptionManagement.ModuleType.typeTM;
            // トランスクライブファイルレジストリ確認
            if ((Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall) == null)
                && (Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall) != null))
            {
                // トランスクライブがなくてディクテーションだけある場合、DMで動かす
                moduleType = OptionManagement.ModuleType.typeDM;
            }
            // Transcription is the default module type. The dictation module is chosen only when
            // its install key exists under the local machine hive and the transcription key does
            // not.
            UtilDataManager.CreateInstance(moduleType);

            //　Dictationコントロールに対しウィンドウを非表示にすることを依頼する
            pconnection.RequestHideWindow();
            //-- デフォルト値の取得
            // 言語辞書初期化
            string strSelectLanguage = CommonData.DefaultLanguage;

            OptionManagement.CfgUsGeneral general
                = UtilDataManager.GetInstance().CfgGeneral;
            if (general != null)
            {
                // Without general settings, the default language from CommonData is kept and the
                // gap is logged.
                strSelectLanguage = general.strLanguageSelectionLanguage;
            }
            else
            {
                Log.Output(LogType.RELEASE_ERROR, "Program", "Main",
                    "General情報が取得できません 。");
            }
            //-- 辞書の初期化
            if (CommonMethods.GlossaryInitializeResult(DSS.GUIResourceLib.Glossary.Initialize("app", strSelectLanguage)) == false)
            {
                // If the glossary fails to initialise, Main ends here, before the main window is
                // built and before the teardown below.
                return;
            }

            // サーバー保存先が見つからない場合の確認文言
            OptionManagement.OptionManager optionManager = UtilDataManager.GetInstance().OptionManager;
            // The server warning is shown only when an option manager exists and reports that the
            // server location was not reached.
            if (optionManager != null && optionManager.SCPServerSuccess == false)
            {
                System.Windows.Forms.MessageBox.Show(
                    DSS.GUIResourceLib.Glossary.GetString(2894) + System.Environment.NewLine +
                    DSS.GUIResourceLib.Glossary.GetString(3891),
                    DSS.GUIResourceLib.Glossary.GetString(2804),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // メインウィンドウを生成する
            MainWindow win = new MainWindow();

            // コマンドライン情報を取得してGUIコントロール関連を再生成する
            win.CommandLines = CommonMethods.GetCommandLines();

            // Any failed check in CommandLines leaves PlayDictationData null, so an invalid path
            // skips the message loop but still runs the teardown.
            if (win.PlayDictationData != null)
            {
                // ウィンドウ非表示
                win.Visible = false;
                win.ShareData = shareData;
                win.Connection = pconnection;
                // Share data and connection are attached just before Run, so forwarded arguments
                // and close requests are handled only by a form that already has a dictation.
                Application.Run(win);
            }
            else
            {
                Log.Output(LogType.RELEASE_ERROR, "Program", "Main",
                    "指定されたDictation（パス）が不正です。");
            }
            shareData.Dispose();
            AppCoreModule.Dispose();

            // オプションに書き込む必要があれば書き込む
            UtilDataManager.GetInstance().WriteOptionData();
            // WriteOptionData saves the window positions stored by the FormClosed handlers; it
            // runs before the data manager is destroyed.
            UtilDataManager.DestoryInstance();

            // Dictationコントロールに対し、ウィンドウを表示することを依頼する
            pconnection.RequestShowWindow();

            //-- 多重起動防止
            authorize.Dispose();

            // The logger is released last, after every step that may still log.
            LogManager.ReleaseLogger();
        }
    }
}
