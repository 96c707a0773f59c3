using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DSS.App.FileDownloader.Properties;
using SOLLATRA.App.FileDownloader;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// アプリケーションのメインウィンドウ。
    /// </summary>
    public partial class MainWindow : Form
    {

        /// <summary>
        /// メイン処理。
        /// </summary>
        private FileDownloaderMain appMain;

        /// <summary>
        /// アプリケーション終了処理。
        /// </summary>
        private ExitReceiver exitReceiver;

        #region ステータス通知アイコン用

        /// <summary>
        /// 通常時の通知アイコン。
        /// </summary>
        private Icon defaultNotifyIcon;

        /// <summary>
        /// 通常時の通知アイコン(デバッグログ用)。
        /// </summary>
        private Icon defaultNotifyDebugLogIcon;

        /// <summary>
        /// ダウンロード中の通知アイコン用情報。
        /// </summary>
        private AnimationIconInformation animationIcon;

        /// <summary>
        /// エラーメッセージ。
        /// </summary>
        private Dictionary<ErrorType, MessageBoxInfo> errorMessageTable;

        /// <summary>
        /// アイコンのアニメーションを有効にする場合true
        /// </summary>
        private bool enablesIconAnimation;

        /// <summary>
        /// 通知領域吹き出し表示間隔用タイマー。
        /// </summary>
        private Timer debugLogBalloonTipIntarvalTimer;

        #endregion ステータス通知アイコン用

        /// <summary>
        /// フォルダ設定ダイアログが開かれている場合true。
        /// </summary>
        private bool isAliveFolderSettingsDialog;

        /// <summary>
        /// オプション設定ダイアログが開かれている場合true。
        /// </summary>
        private bool isAliveOptionSettingsDialog;

        /// <summary>
        /// バージョン情報ダイアログが開かれている場合true。
        /// </summary>
        private bool isAliveVersionInformationDialog;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MainWindow()
        {
            // Created first, but its OnReceiveExit event is only subscribed at the very end of the
            // constructor, after appMain exists, because the exit handler polls appMain.
            this.exitReceiver = new ExitReceiver();
            // The dictionary must exist before InitializeErrorMessageTable fills it, and both
            // happen before ShowErrorMessage is registered as a callback further down.
            this.errorMessageTable = new Dictionary<ErrorType, MessageBoxInfo>();

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Filling the table this early means any error the main processing reports through
            // ShowErrorMessage already finds its glossary ID, buttons and icon.
            this.InitializeErrorMessageTable();

            // The designer method creates notifyIcon, every menu item and the components
            // container; InitializeCustomComponent and InitializeAnimationIcon both write to
            // these, so this call must come before them.
            this.InitializeComponent();
            // Replaces the designer captions and icons with localized ones and sets up the
            // debug-log balloon timer, which ChangeNotifyIcon needs to exist.
            this.InitializeCustomComponent();

            // ｱﾆﾒｰｼｮﾝ用ｱｲｺﾝを初期化
            this.InitializeAnimationIcon();

            // ﾒｲﾝ処理ｲﾝｽﾀﾝｽを作成
            this.appMain = new FileDownloaderMain(null);

            // ｺｰﾙﾊﾞｯｸ処理を追加
            this.AddCallbackProcess(this.appMain);

            // ｵﾌﾗｲﾝ用フォルダの監視を開始
            this.appMain.StartOfflineFolderMonitor();

            // ﾀﾞｳﾝﾛｰﾄﾞ状態取得ｲﾍﾞﾝﾄ時の処理
            FileDownloaderMain.DownloadingEventHandler event1 = new FileDownloaderMain.DownloadingEventHandler(this.ChangeNotifyIcon);
            // The two-argument ChangeNotifyIcon overload is wired here; it starts or stops the
            // icon animation and posts itself to the UI thread with BeginInvoke when a download
            // thread raises it.
            this.appMain.ActivateEventNotify(event1);

            // 終了要求受信時の処理
            this.exitReceiver.OnReceiveExit += new EventHandler(this.exitReceiver_OnReceiveExit);

            // The form is fully wired once this runs: callbacks registered, offline folder
            // monitoring started and the exit receiver listening.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// コンストラクタ(カスタム初期化)。 
        /// </summary>
        private void InitializeCustomComponent()
        {
            // Everything here overwrites or extends what InitializeComponent built, so it depends
            // on that method having run first.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // The form's own icon is taken from the compiled resources, replacing the icon the
            // designer loaded from the resource file.
            this.Icon = Properties.Resources.Icon_FD;
            // The tray tooltip gets the application's long name, replacing the fixed designer
            // text.
            this.notifyIcon.Text = ApplicationInfo.GetApplicationLongName();

            // The balloon text is composed from two glossary entries; DisplayBalloonTip later
            // shows this same text each time the balloon appears.
            this.notifyIcon.BalloonTipText = Glossary.GetString(new int[] { 3016, 1009 });

            // Every caption below comes from a glossary ID, so the designer's English captions
            // only remain if these lines are removed.
            this.downloadLogToolStripMenuItem.Text = Glossary.GetString(3001);
            // The array overload joins two glossary entries into one caption, used for both the
            // folder and option settings items.
            this.folderSettingsToolStripMenuItem.Text = Glossary.GetString(new int[] { 3101, 1009 });
            this.optionSettingsToolStripMenuItem.Text = Glossary.GetString(new int[] { 3701, 1009 });
            this.downloadFolderAToolStripMenuItem.Text = Glossary.GetString(3002);
            this.downloadFolderBToolStripMenuItem.Text = Glossary.GetString(3003);
            this.downloadFolderCToolStripMenuItem.Text = Glossary.GetString(3004);
            this.downloadFolderDToolStripMenuItem.Text = Glossary.GetString(3005);
            this.downloadFolderEToolStripMenuItem.Text = Glossary.GetString(3006);
            this.downloadFolderFToolStripMenuItem.Text = Glossary.GetString(3007);
            this.downloadFolderGToolStripMenuItem.Text = Glossary.GetString(3008);
            this.downloadAllToolStripMenuItem.Text = Glossary.GetString(3009);
            this.helpToolStripMenuItem.Text = Glossary.GetString(3010);
            this.legalNoticesToolStripMenuItem.Text = Glossary.GetString(3017);
            this.trademarksToolStripMenuItem.Text = Glossary.GetString(3018);
            this.thirdPartySoftwareToolStripMenuItem.Text = Glossary.GetString(3019);
            this.versionInformationToolStripMenuItem.Text = Glossary.GetString(3011);
            this.exitToolStripMenuItem.Text = Glossary.GetString(3012);
            // The placeholder keeps its parentheses around the glossary text; UpdateDownloadLog
            // re-adds this same item whenever the log list comes back empty.
            this.noItemToolStripMenuItem.Text = "(" + Glossary.GetString(3013) + ")";

            // GetIconSize picks 16, 20 or 24 pixels from the screen DPI, and both idle icons are
            // built at that size so they match the animation frames.
            Size iconSize = this.GetIconSize();
            // Idle icon used when debug logging is off; ChangeNotifyIcon and the download-end path
            // switch back to it.
            this.defaultNotifyIcon = new Icon(Properties.Resources.Icon_FD_Notify, iconSize);
            // Idle icon used while DebugLogWritter.OutputsLog is true, letting the tray show that
            // debug logging is active.
            this.defaultNotifyDebugLogIcon = new Icon(Properties.Resources.Icon_FD_Notify_DebugLog, iconSize);
            
            // Adding the timer to components means the form's Dispose(true) disposes it; its
            // Interval and Enabled are set only later by UpdateDebugLogBalloonTip, so it does not
            // tick until then.
            this.debugLogBalloonTipIntarvalTimer = new System.Windows.Forms.Timer(this.components);
            // Each tick calls DisplayBalloonTip, which rereads the display time from the config on
            // every tick.
            this.debugLogBalloonTipIntarvalTimer.Tick += new System.EventHandler(this.debugLogBalloonTipIntarvalTimer_Tick);

            // The parameterless ChangeNotifyIcon runs when the log setting changes, refreshing the
            // idle icon and starting or stopping the periodic balloon.
            DebugLogWritter.AddLogSettingChangedCallback(this.ChangeNotifyIcon);
            // Monitoring starts only after the callback is registered, so the first detected
            // change already reaches ChangeNotifyIcon.
            DebugLogWritter.StartLogSettingChangedMonitoring();

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        #endregion コンストラクタ

        #region (private) 初期化処理

        /// <summary>
        /// メイン処理にコールバック処理を追加する。
        /// </summary>
        /// <param name="appMain">メイン処理</param>
        private void AddCallbackProcess(FileDownloaderMain appMain)
        {
            // Registers the UI-side handlers the main processing calls back into. Download finish
            // and move finish each get two handlers: one takes a bool and opens a progress-finish
            // dialog on a separate task, the other takes a NotificationResult and shows its
            // notices modally. UpdateContextMenuItemForNotBusy is registered both for download end
            // and for device attach or detach, while download start disables the menu, and
            // DownloadLogWriter errors are shown through ShowWarningMessageBox.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // ｴﾗｰ発生通知用処理
            appMain.AddInformErrorOccurredCallback(this.ShowErrorMessage);

            // 機器選択処理
            appMain.AddSelectDeviceCallback(this.ShowSelectDeviceDialog);

            // 復号化用ﾊﾟｽﾜｰﾄﾞ取得処理
            appMain.AddGetDecryptionPasswordCallback(this.ShowDecryptDialog);

            // ﾀﾞｳﾝﾛｰﾄﾞ失敗通知用処理
            appMain.AddInformDecryptionFailedCallback(this.ShowDecryptionFailedMessage);

            // ﾀﾞｳﾝﾛｰﾄﾞ終了通知用処理(進捗状況ﾀﾞｲｱﾛｸﾞ用)
            appMain.AddInformDownloadFinishedCallback(this.ShowDownloadFinishedDialog);

            // ﾀﾞｳﾝﾛｰﾄﾞ終了通知用処理(注意事項ﾀﾞｲｱﾛｸﾞ用)
            appMain.AddInformDownloadFinishedCallback(this.ShowDownloadFinishedMessageDialog);

            // 通常フォルダへ書き出し終了通知用処理(進捗状況ﾀﾞｲｱﾛｸﾞ用)
            appMain.AddInformMoveFinishedCallback(this.ShowMoveFinishedDialog);

            // 通常フォルダへ書き出し終了通知用処理(注意事項ﾀﾞｲｱﾛｸﾞ用)
            appMain.AddInformMoveFinishedCallback(this.ShowMoveFinishedMessageDialog);
            
            // 原稿削除確認用処理
            appMain.AddComfirmOriginalFileDeleteCallback(this.ComfirmOriginalFileDelete);

            // ﾀﾞｳﾝﾛｰﾄﾞ終了通知時の処理
            appMain.AddEndDownladCallback(this.UpdateContextMenuItemForNotBusy);

            // ﾀﾞｳﾝﾛｰﾄﾞ開始通知時の処理
            appMain.AddStartDownladCallback(this.UpdateContextMenuItemForBusy);

            // ﾃﾞﾊﾞｲｽが着脱された際の処理
            appMain.AddDeviceAddAndRemoveCallback(this.UpdateContextMenuItemForNotBusy);

            // ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞ取得失敗通知用処理
            DownloadLogWriter.AddInformErrorOccurredCallback(this.ShowWarningMessageBox);
            
            // All callbacks are now in place; the constructor starts offline folder monitoring
            // only after this returns.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// ｱﾆﾒｰｼｮﾝ用ｱｲｺﾝを初期化する。
        /// </summary>
        private void InitializeAnimationIcon()
        {
            // Builds two parallel frame sets and the frame timer; ChangeAnimationIcon later reads
            // both arrays with one shared index.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Frames use the same DPI-based size as the idle icons, so switching between animation
            // and idle keeps the tray icon size constant.
            Size iconSize = this.GetIconSize();

            // ﾌﾚｰﾑｱｲｺﾝ
            this.animationIcon.FrameIcons = new Icon[]
                {
                    new Icon(Properties.Resources.Icon_FD_Notify_Animation_1, iconSize),
                    new Icon(Properties.Resources.Icon_FD_Notify_Animation_2, iconSize),
                    new Icon(Properties.Resources.Icon_FD_Notify_Animation_3, iconSize),
                };
            // This set must keep the same length as FrameIcons: ChangeAnimationIcon wraps the
            // index using FrameIcons.Length but also uses it to index this array.
            this.animationIcon.DebugLogFrameIcons = new Icon[]
                {
                    new Icon(Properties.Resources.Icon_FD_Notify_AnimationDebugLog_1, iconSize),
                    new Icon(Properties.Resources.Icon_FD_Notify_AnimationDebugLog_2, iconSize),
                    new Icon(Properties.Resources.Icon_FD_Notify_AnimationDebugLog_3, iconSize),
                };

            // ﾌﾚｰﾑ番号
            this.animationIcon.CurrentFrameIndex = 0;

            // 更新ﾀｲﾏｰ
            this.animationIcon.FrameChangeTimer = new Timer(this.components);
            // The tick handler returns at once unless enablesIconAnimation is true, so the timer
            // can run permanently without changing the icon while idle.
            this.animationIcon.FrameChangeTimer.Tick += new EventHandler(this.iconAnimationTimer_Tick);
            // 300 ms per frame; with three frames one full cycle of the animation takes 900 ms.
            this.animationIcon.FrameChangeTimer.Interval = 300;
            // The timer stays enabled for the form's whole life; only Terminate disposes it, and
            // the enablesIconAnimation flag alone decides whether ticks do any work.
            this.animationIcon.FrameChangeTimer.Enabled = true;

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        #endregion (private) 初期化処理

        #region (private) 通知アイコン変更処理

        /// <summary>
        /// 通知アイコンを変更する。
        /// </summary>
        private void ChangeNotifyIcon()
        {
            // Called when the debug log setting changes; refreshes the idle icon and restarts or
            // stops the periodic balloon to match DebugLogWritter.OutputsLog.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // While a download animates, the frame icons own the tray icon, so only the idle icon
            // is swapped here; ChangeAnimationIcon checks OutputsLog on each frame and picks the
            // matching frame set itself.
            if (this.enablesIconAnimation == false)
            {
                // OutputsLog alone chooses between the debug-log and the normal idle icon.
                if (DebugLogWritter.OutputsLog == true)
                {
                    this.notifyIcon.Icon = this.defaultNotifyDebugLogIcon;
                }
                else
                {
                    this.notifyIcon.Icon = this.defaultNotifyIcon;
                }
            }


            // Guards a call arriving before InitializeCustomComponent created the timer; the icon
            // has already been updated above, only the balloon handling is skipped.
            if (this.debugLogBalloonTipIntarvalTimer == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "OUT, this.debugLogBalloonTipIntarvalTimer == null", (Exception)null);
                return;
            }

            // With logging on, one balloon is shown immediately, because the periodic timer first
            // fires only a full interval after it is enabled.
            if (DebugLogWritter.OutputsLog == true)
            {
                this.DisplayBalloonTip();
            }

            // ﾊﾞﾙｰﾝﾁｯﾌﾟ定周期表示を開始
            this.UpdateDebugLogBalloonTip(DebugLogWritter.OutputsLog);


            // The final log line records the OutputsLog value the icon and timer were set from.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, DebugLogWritter.OutputsLog=[{0}]", DebugLogWritter.OutputsLog.ToString());
        }

        /// <summary>
        /// 通知領域吹き出し表示間隔を初期化する。
        /// </summary>
        /// <param name="enables">初期化完了後の吹き出し表示間隔タイマの状態</param>
        private void UpdateDebugLogBalloonTip(bool enables)
        {
            // Reads the balloon interval in seconds from the config, converts it to milliseconds
            // and hands it to the two-argument overload, which applies it on the UI thread.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // ﾊﾞﾙｰﾝﾁｯﾌﾟ表示間隔を取得
            int interval = 0;
            // A config read failure is only logged and leaves interval at 0, which then disables
            // the periodic balloon below.
            try
            {
                // A fresh config instance is created on each call, so an edited interval takes
                // effect the next time the log setting changes.
                interval = ConfigBase.CreateInstance(true).DebugLogBalloonTipInterval;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            // ﾊﾞﾙｰﾝﾁｯﾌﾟ表示間隔の設定値が0の場合は、周期表示しない。
            if (interval <= 0)
            {
                // An interval of 0 or below overrides the caller: for example a configured value
                // of 0 keeps the timer off even when debug logging is on.
                enables = false;
            }

            // msecに変更
            interval = interval * 1000;

            // Worked example: a configured 60 becomes 60000 ms; a configured 0 becomes 0, which
            // the overload does not apply to Interval but still uses to disable the timer.
            this.UpdateDebugLogBalloonTip(enables, interval);

            // Logs the millisecond value actually passed on.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, interval=[{0}]msec", interval.ToString());
        }

        /// <summary>
        /// 通知領域吹き出し表示間隔を初期化する。
        /// </summary>
        /// <param name="enables">初期化完了後の吹き出し表示間隔タイマの状態</param>
        /// <param name="interval">吹き出し表示間隔(msec)</param>
        private void UpdateDebugLogBalloonTip(bool enables, int interval)
        {
            // Applies the interval and enabled state to the balloon timer, which belongs to the UI
            // thread, moving itself there first when needed.
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // Invoke is synchronous, so a caller on another thread waits until the timer has
                // been updated on the UI thread before this call returns.
                if (this.InvokeRequired)
                {
                    // InvokeRequired = trueの場合、UIｽﾚｯﾄﾞではないので、
                    // UIｽﾚｯﾄﾞの処理として、呼出してから戻る
                    Action<bool, int> act = this.UpdateDebugLogBalloonTip;
                    // The re-entered call runs with InvokeRequired false and takes the branch
                    // below.
                    this.Invoke(act, enables, interval);

                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());
                    return;
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());

                // Only positive values are applied because a Windows Forms Timer rejects an
                // Interval below 1; with 0 the previous interval is kept and only Enabled changes.
                if (interval > 0)
                {
                    this.debugLogBalloonTipIntarvalTimer.Interval = interval;
                }

                // Setting Enabled to false stops further ticks at once; setting it to true starts
                // ticks after one interval.
                this.debugLogBalloonTipIntarvalTimer.Enabled = enables;

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                // Any failure here is both logged and shown to the user through the generic
                // unexpected-error message.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        #endregion (private) 通知アイコン変更処理

        #region ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ

        /// <summary>
        /// [コンテキストメニュー] 表示時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Runs each time the tray menu is about to open; it never sets e.Cancel, so the menu
            // always opens.
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // The download log submenu is rebuilt synchronously on the UI thread, so it lists
                // the current newest logs before the menu is drawn.
                this.UpdateDownloadLog();

                // ﾒﾆｭｰ初期化
                System.Action act = this.UpdateContextMenuItem;
                // The enabled states are computed on a thread pool task; UpdateContextMenu then
                // marshals back to the UI thread, so the menu can open before its items are
                // enabled or disabled.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    act();
                });

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                // Only failures while starting the task or rebuilding the log list arrive here;
                // errors inside the task are caught by UpdateContextMenuItem itself.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// [コンテキストメニュー] 「閉じる」をクリック時の処理
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Exit from the menu ends the program at once without waiting; UpdateContextMenu
                // disables this item while busy, so it is only clickable when idle.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
                 
                // Terminate hides and disposes the tray icon and then calls Application.Exit.
                this.Terminate();

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Shown only if Terminate itself throws past its own handling.
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 終了要求受信時・ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void exitReceiver_OnReceiveExit(object sender, EventArgs e)
        {
            try
            {
                // Before waiting, every menu item is disabled through UpdateContextMenu(true), so
                // no new download or dialog can start while the program waits to exit.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // ｺﾝﾃｷｽﾄﾒﾆｭｰの有効・無効状態設定
                this.UpdateContextMenu(true); 


                // バックグランドで終了待ちを実行
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // The wait runs on a background task so the handler returns at once and the UI
                    // thread keeps processing while downloads finish.
                    try
                    {
                        // Marks the start of the background wait in the debug log.
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                        // Polls every 100 ms until appMain reports neither a download nor a move
                        // to the regular folder; for example a download still running for 2
                        // seconds takes about 20 polls.
                        while (true)
                        {
                            // ﾌｧｲﾙ処理中の場合は、終了しない。
                            bool isWaiting = false;
                            // A running download alone is enough to keep waiting; the move check
                            // is only reached when no download is running.
                            if (this.appMain.IsDownloading == true)
                            {
                                isWaiting = true;
                            }
                            else if (this.appMain.IsMovingToRegularFolder == true)
                            {
                                isWaiting = true;
                            }

                            if (isWaiting == false)
                            {
                                // Leaving the loop falls through to the finally block, which ends
                                // the program.
                                break;
                            }

                            // 100ms待機
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    catch (Exception ex)
                    {
                        // なにもしないで、return
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "Exception", ex);
                    }
                    finally
                    {
                        // ﾀｽｸﾄﾚｲの終了ﾒﾆｭｰ呼出し
                        this.Terminate();

                        // Terminate runs in the finally block, so the program exits even if
                        // polling appMain throws; Terminate itself moves to the UI thread with
                        // Invoke.
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
                    }
                });
            }
            catch (Exception ex)
            {
                // なにもしないで、return
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Exception", ex);
            }
        }

        /// <summary>
        /// [コンテキストメニュー] 「A」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadFolderAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a download of folder A through appMain; the item is enabled only when
            // EnablesDownloadFolder(FolderA) returned true at the last idle menu update.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Aﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadFolder(DictationFolder.FolderType.FolderA);

            // appMain.DownloadFolder is not wrapped in try here, so any exception it throws leaves
            // this handler.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [コンテキストメニュー] 「B」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadFolderBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as folder A but for FolderB; the enabled state comes from
            // EnablesDownloadFolder(FolderB).
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            
            // Bﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadFolder(DictationFolder.FolderType.FolderB);

            // Marks the end of the folder B click in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [コンテキストメニュー] 「C」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadFolderCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as folder A but for FolderC; the enabled state comes from
            // EnablesDownloadFolder(FolderC).
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            
            // Cﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadFolder(DictationFolder.FolderType.FolderC);

            // Marks the end of the folder C click in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [コンテキストメニュー] 「D」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadFolderDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as folder A but for FolderD; the enabled state comes from
            // EnablesDownloadFolder(FolderD).
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Dﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadFolder(DictationFolder.FolderType.FolderD);

            // Marks the end of the folder D click in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [コンテキストメニュー] 「E」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadFolderEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as folder A but for FolderE; the enabled state comes from
            // EnablesDownloadFolder(FolderE).
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            
            // Eﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadFolder(DictationFolder.FolderType.FolderE);

            // Marks the end of the folder E click in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [コンテキストメニュー] 「F」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadFolderFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as folder A but for FolderF; the enabled state comes from
            // EnablesDownloadFolder(FolderF).
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            
            // Fﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadFolder(DictationFolder.FolderType.FolderF);

            // Marks the end of the folder F click in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [コンテキストメニュー] 「G」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadFolderGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as folder A but for FolderG; the enabled state comes from
            // EnablesDownloadFolder(FolderG).
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            
            // Gﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadFolder(DictationFolder.FolderType.FolderG);

            // Marks the end of the folder G click in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [コンテキストメニュー] 「A-G」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void downloadAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls DownloadAll with false and null; the item is enabled only when
            // EnablesDownloadAll returned true at the last idle menu update.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            
            // A-Gﾌｫﾙﾀﾞのﾀﾞｳﾝﾛｰﾄﾞ
            this.appMain.DownloadAll(false, null);

            // Marks the end of the download-all click in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// [Context Menu] Popup the folder setting dialog box.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void folderSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the folder settings dialog only when it can take both the shared lock and the
            // IsWorkingExclusion flag, and holds both until the dialog closes.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
           
            // These two flags record what this call actually took, so the finally block releases
            // only that and nothing taken by someone else.
            bool isLockAcquired = false;
            bool isWorkingExclusionStarted = false;

            try
            {
                // Waits at most 1 ms for the lock; the ref form sets isLockAcquired reliably, so
                // the finally block knows whether Exit is needed even if an exception occurs.
                System.Threading.Monitor.TryEnter(this.appMain.ExclusionSynchronizar, 1, ref isLockAcquired);
                if (isLockAcquired == false)
                {
                    // Returning when the lock is held elsewhere still runs the finally block,
                    // which resets the menu to the idle state.
                    return;
                }

                // Monitor is re-entrant for the owning thread, so the lock alone would not stop a
                // second entry from the UI thread during a modal dialog's message loop; this flag
                // check covers that case.
                if (this.appMain.IsWorkingExclusion == true)
                {
                    return;
                }

                DebugLogWritter.Debug(MethodBase.GetCurrentMethod(), "Monitor - IN");


                // The flag is set while the lock is held, so check and set happen as one step for
                // every code path that uses ExclusionSynchronizar.
                this.appMain.IsWorkingExclusion = true;
                // Remembered so the finally block clears IsWorkingExclusion only when this call
                // set it.
                isWorkingExclusionStarted = true;

                // ﾒﾆｭｰを初期化
                this.UpdateContextMenuItemForBusy();

                // While true, UpdateContextMenuItem reports busy, so reopening the tray menu keeps
                // the items disabled while the dialog is open.
                this.isAliveFolderSettingsDialog = true;

                // フォルダ設定ダイアログの表示
                using (FolderSettingsDialog dialog = new FolderSettingsDialog())
                {
                    // ShowDialog is modal, so the lock and the exclusion flag stay held for the
                    // whole time the dialog is open.
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // A failure while opening or running the dialog is shown as a generic error, then
                // the finally block undoes the state.
                this.ShowUnexpectedErrorMessageBox(ex);
            }
            finally
            {
                // ﾒﾆｭｰを初期化
                this.UpdateContextMenuItemForNotBusy();

                // Cleared right after the menu reset, so later menu updates no longer treat the
                // folder dialog as open.
                this.isAliveFolderSettingsDialog = false;

                // Only the call that set the flag clears it; an early return above leaves another
                // operation's flag untouched.
                if (isWorkingExclusionStarted == true)
                {
                    // The flag is cleared before the lock is released, so the next thread that
                    // takes the lock sees it already false.
                    this.appMain.IsWorkingExclusion = false;
                }

                if (isLockAcquired == true)
                {
                    // Exit is called only when TryEnter succeeded; calling it without owning the
                    // lock would throw SynchronizationLockException.
                    System.Threading.Monitor.Exit(this.appMain.ExclusionSynchronizar);
                    DebugLogWritter.Debug(MethodBase.GetCurrentMethod(), "Monitor - OUT");
                }

                // Logs the end of the handler on every path, including the early returns.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
        }

        /// <summary>
        /// [Context Menu] Popup the option setting dialog box.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event args</param>
        private void optionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same locking and flag pattern as the folder settings handler, applied to the option
            // settings dialog.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            
            // Track what this call took, so the finally block undoes only that.
            bool isLockAcquired = false;
            bool isWorkingExclusionStarted = false;

            try
            {
                // Waits at most 1 ms for the shared lock and gives up silently if another holder
                // has it.
                System.Threading.Monitor.TryEnter(this.appMain.ExclusionSynchronizar, 1, ref isLockAcquired);
                if (isLockAcquired == false)
                {
                    // The early return still runs the finally block, which resets the menu to
                    // idle.
                    return;
                }

                // Stops a re-entrant click on the UI thread that the re-entrant monitor would
                // otherwise let through.
                if (this.appMain.IsWorkingExclusion == true)
                {
                    return;
                }

                DebugLogWritter.Debug(MethodBase.GetCurrentMethod(), "Monitor - IN");


                // Set while holding the lock so other users of ExclusionSynchronizar see the
                // dialog as an exclusive operation.
                this.appMain.IsWorkingExclusion = true;
                isWorkingExclusionStarted = true;
                
                // ﾒﾆｭｰを初期化
                this.UpdateContextMenuItemForBusy();

                // Makes UpdateContextMenuItem report busy while the option dialog is open.
                this.isAliveOptionSettingsDialog = true;

                // オプション設定ダイアログの表示
                using (OptionSettingsDialog optionDialog = new OptionSettingsDialog())
                {
                    // Modal, so the lock and flag stay held until the dialog closes.
                    optionDialog.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Errors are shown as the generic unexpected-error message before the finally
                // block restores state.
                this.ShowUnexpectedErrorMessageBox(ex);
            }
            finally
            {
                // ﾒﾆｭｰを初期化
                this.UpdateContextMenuItemForNotBusy();

                // Cleared so later menu updates no longer count the option dialog as open.
                this.isAliveOptionSettingsDialog = false;

                if (isWorkingExclusionStarted == true)
                {
                    // Cleared before releasing the lock, in the same order as the folder settings
                    // handler.
                    this.appMain.IsWorkingExclusion = false;
                }

                if (isLockAcquired == true)
                {
                    // Released only when TryEnter succeeded in this call.
                    System.Threading.Monitor.Exit(this.appMain.ExclusionSynchronizar);
                    DebugLogWritter.Debug(MethodBase.GetCurrentMethod(), "Monitor - OUT");
                }

                // Logs the end of the handler on every path.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }

        }

        /// <summary>
        /// [Context Menu] Show Help
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // Opens the common help topic; any failure is shown as an unexpected error below.
                HelpAccesser.Show(HelpAccesser.HelpTopic.COMMON);

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Shows a generic error box built from the exception message.
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Show Trademarks ReadMe.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void trademarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The method is captured once and reused for both log lines.
                var method = MethodBase.GetCurrentMethod();
                DebugLogWritter.Info(method, "IN");

                // Any failure is only logged; unlike the other handlers no message box is shown.
                LegalNoticer.ShowTrademarks();

                DebugLogWritter.Info(method, "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Swallows the exception after logging it.
                return;
            }
        }

        /// <summary>
        /// Show 3rd Party Software ReadMe.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void thirdPartySoftwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Captured once for both log lines.
                var method = MethodBase.GetCurrentMethod();
                DebugLogWritter.Info(method, "IN");

                // Like the trademarks item, a failure is only logged and not shown.
                LegalNoticer.ShowThirdPartySoftware();

                DebugLogWritter.Info(method, "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Swallows the exception after logging it.
                return;
            }
        }

        /// <summary>
        /// [コンテキストメニュー] 「バージョン情報」をクリック時の処理。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void versionInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the settings dialogs, this one takes no lock and no exclusion flag; it
                // only disables the menu and sets its isAlive flag.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // ﾒﾆｭｰを初期化
                this.UpdateContextMenuItemForBusy();

                // Keeps the menu reported as busy if it is reopened while this dialog is open.
                this.isAliveVersionInformationDialog = true;

                using (VersionInformationDialog dialog = new VersionInformationDialog())
                {
                    // Modal; the finally block runs after it closes.
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Shown as a generic error before the finally block re-enables the menu.
                this.ShowUnexpectedErrorMessageBox(ex);
            }
            finally
            {
                // ﾒﾆｭｰを初期化
                this.UpdateContextMenuItemForNotBusy();

                // Cleared after the menu is reset to idle.
                this.isAliveVersionInformationDialog = false;

                // Logs the end of the handler on every path.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
        }

        #endregion ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ

        #region (private) メッセージ表示処理

        /// <summary>
        /// 終了処理。
        /// </summary>
        private void Terminate()
        {
            if (this.InvokeRequired)
            {
                // The exit request's task ends the program on the UI thread, which owns the tray
                // icon (under Mono, hiding it from another thread waits for the tray window's unmap,
                // which only the UI thread takes in, and the program hung).
                Action act = this.Terminate;
                // Invoke blocks the calling thread, such as the exit-wait task, until termination
                // has run on the UI thread.
                this.Invoke(act);
                // The re-entered call did all the work, so this path returns without touching the
                // tray icon itself.
                return;
            }

            // Order matters: the icon is hidden, the main processing is flagged, the animation
            // timer is disposed so no further tick touches the icon, and only then is the icon
            // disposed.
            try
            {
                // ﾀｽｸﾄﾚｲから削除する前に、非表示にしておく(ﾀｽｸﾄﾚｲのｱｲｺﾝが残らないようにする為)
                this.notifyIcon.Visible = false;

                // ﾌﾗｸﾞを設定
                this.appMain.IsTerminateProgram = true;

                // ﾀｲﾏｰを解放
                this.animationIcon.FrameChangeTimer.Dispose();

                // ｱｲｺﾝを解放
                this.notifyIcon.Dispose();
            }
            catch (Exception ex)
            {
                // Cleanup errors are only logged; the finally block still ends the program.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            finally
            {
                try
                {
                    // Application.Exit closes the forms and ends the message loop.
                    Application.Exit();
                }
                catch (Exception)
                {
                    // If Application.Exit throws, Environment.Exit ends the process directly with
                    // exit code 0.
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// メイン処理の終了通知用処理(メインウィンドウから進捗状況ﾀﾞｲｱﾛｸﾞ表示)。
        /// </summary>
        /// <param name="evacuatesOffline">オフラインからコピーした場合true</param>
        private void ShowDownloadFinishedDialog(bool evacuatesOffline)
        {
            // Callback for the end of a download; evacuatesOffline controls both the dialog's
            // constructor argument and its message line.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // The dialog runs on a thread pool task, so the callback returns at once and the main
            // processing does not wait for the user to close it.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // Disposed when ShowDialog returns on that task's thread.
                    using (DownloadFinishDialog finishDialog = new DownloadFinishDialog(evacuatesOffline))
                    {
                        if (evacuatesOffline == true)
                        {
                            // With evacuatesOffline true the dialog gets 10, otherwise 6; the
                            // choice depends on that flag alone.
                            finishDialog.SetMessageLine(10);
                        }
                        else
                        {
                            finishDialog.SetMessageLine(6);
                        }


                        // Modal on the task's thread, which blocks only that pool thread until the
                        // user closes it.
                        finishDialog.ShowDialog();
                    }
                });

            // Logged as soon as the task is queued, usually before the dialog is visible.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");

        }

        /// <summary>
        /// メイン処理の終了通知用処理(メインウィンドウから注意事項ﾀﾞｲｱﾛｸﾞ表示)。
        /// </summary>
        /// <param name="result">ﾀﾞｳﾝﾛｰﾄﾞの処理結果。</param>
        private void ShowDownloadFinishedMessageDialog(NotificationResult result)
        {
            // Second download-finished callback; shows the collected notices modally on the
            // calling thread, so the caller waits until it is closed.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // An empty notice list shows nothing: for example Count 0 returns here, while Count 2
            // opens the dialog with both notices.
            if (result.NoticeList.Count < 1)
            {
                // Records the zero count that made the dialog unnecessary.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, result.NoticeList.Count=[{0}]", result.NoticeList.Count.ToString());
                return;
            }

            using (DownloadFinishMessageDialog dialog = new DownloadFinishMessageDialog())
            {
                // The whole result is handed to the dialog, which reads its notices itself.
                dialog.Result = result;
                // Blocks until the user closes the dialog.
                dialog.ShowDialog();
            }

            // Reached only when the dialog was shown.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// メイン処理の終了通知用処理(メインウィンドウから進捗状況ﾀﾞｲｱﾛｸﾞ表示)。
        /// </summary>
        /// <param name="staysOffline">オフラインのままの場合true</param>
        private void ShowMoveFinishedDialog(bool staysOffline)
        {
            // Callback for the end of a move to the regular folder, mirroring
            // ShowDownloadFinishedDialog with the staysOffline flag.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Shown on a thread pool task, so the callback returns without waiting for the user.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // staysOffline goes to the constructor and also selects the message line
                    // below.
                    using (MoveFinishedDialog finishDialog = new MoveFinishedDialog(staysOffline))
                    {
                        if (staysOffline == true)
                        {
                            // With staysOffline true the dialog gets 10, otherwise 6.
                            finishDialog.SetMessageLine(10);
                        }
                        else
                        {
                            finishDialog.SetMessageLine(6);
                        }
                        
                        
                        // Modal on the task's thread only.
                        finishDialog.ShowDialog();
                    }
                });

            // Logged once the task is queued.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");

        }

        /// <summary>
        /// メイン処理の終了通知用処理(メインウィンドウから注意事項ﾀﾞｲｱﾛｸﾞ表示)。
        /// </summary>
        /// <param name="result">ﾀﾞｳﾝﾛｰﾄﾞの処理結果。</param>
        private void ShowMoveFinishedMessageDialog(NotificationResult result)
        {
            // Second move-finished callback; shows notices modally and returns only after the
            // dialog closes.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // No notices, no dialog: Count 0 returns immediately.
            if (result.NoticeList.Count < 1)
            {
                // Records the zero count that skipped the dialog.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, result.NoticeList.Count=[{0}]", result.NoticeList.Count.ToString());
                return;
            }

            using (MoveFinishMessageDialog dialog = new MoveFinishMessageDialog())
            {
                // The dialog reads the notices from the full result.
                dialog.Result = result;
                // Blocks the calling thread until closed.
                dialog.ShowDialog();
            }

            // Reached only when the dialog was shown.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// エラーメッセージ表示処理
        /// </summary>
        /// <param name="errorCode">発生したエラー</param>
        /// <param name="ex">例外情報</param>
        private void ShowErrorMessage(ErrorType errorCode, Exception ex)
        {
            // Filled either from the table or from the fallback below before the message is built.
            MessageBoxInfo info;
            // Unknown error types fall back to glossary 83002 with OK and a Hand icon, the same
            // entry OtherError has, so any ErrorType without its own row still shows a message.
            if (this.errorMessageTable.ContainsKey(errorCode) == true)
            {
                info = this.errorMessageTable[errorCode];
            }
            else
            {
                // 定義外のｴﾗｰ
                info = new MessageBoxInfo(83002, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // A DummyDialog instance shows the message box and is disposed as soon as the box
            // closes.
            using (DummyDialog dialog = new DummyDialog())
            {
                // The exception object itself is passed to GetFormatString here, while
                // ShowUnexpectedErrorMessageBox passes only ex.Message.
                string message = Glossary.GetFormatString(info.GlossaryID, ex);
                // Buttons and icon come from the same table row as the glossary ID.
                dialog.ShowMessageBox(message, info.Buttons, info.Icon);
            }
        }

        /// <summary>
        /// 例外情報を表示する。
        /// </summary>
        /// <param name="ex">例外情報</param>
        private void ShowUnexpectedErrorMessageBox(Exception ex)
        {
            // Every unexpected error uses glossary 83002 formatted with the exception's message
            // text.
            string message = Glossary.GetFormatString(83002, ex.Message);
            // Routed through ShowErrorMessageBox so the box is hosted and disposed the same way as
            // other errors.
            this.ShowErrorMessageBox(message);
        }

        /// <summary>
        /// エラーメッセージを表示する。
        /// </summary>
        /// <param name="message">メッセージ</param>
        private void ShowErrorMessageBox(string message)
        {
            // The dialog object exists only for the duration of the message box.
            using (DummyDialog dialog = new DummyDialog())
            {
                dialog.ShowErrorMessageBox(message);
            }
        }

        /// <summary>
        /// 警告メッセージを表示する。
        /// </summary>
        /// <param name="message">メッセージ</param>
        private void ShowWarningMessageBox(string message)
        {
            // Also registered as the DownloadLogWriter error callback, so log-file problems appear
            // as warnings rather than errors.
            using (DummyDialog dialog = new DummyDialog())
            {
                dialog.ShowWarningMessageBox(message);
            }
        }

        #endregion (private) メッセージ表示処理

        #region (public) コンテキストメニュー処理(パブリック)

        /// <summary>
        /// [コンテキストメニュー] メニューの表示・非表示を設定する。
        /// </summary>
        public void UpdateContextMenuItem()
        {
            // Decides busy or idle from this form's dialog flags and appMain's state and passes
            // the result to UpdateContextMenu, which moves to the UI thread itself, so this public
            // method can run on any thread.
            try
            {
                // Busy if any one condition holds; the else-if chain stops at the first true one,
                // which does not change the result.
                bool isBusy = false;

                // An open folder settings dialog keeps every item disabled.
                if (this.isAliveFolderSettingsDialog == true)
                {
                    isBusy = true;
                }
                else if (this.isAliveOptionSettingsDialog == true)
                {
                    isBusy = true;
                }
                else if (this.isAliveVersionInformationDialog == true)
                {
                    // The version dialog also counts as busy although it takes no lock.
                    isBusy = true;
                }
                else if (this.appMain.IsDownloading == true)
                {
                    // A running download makes the menu busy even when no dialog is open.
                    isBusy = true;
                }
                else if (this.appMain.IsMovingToRegularFolder == true)
                {
                    // A move to the regular folder counts the same as a download.
                    isBusy = true;
                }
                else
                {
                    // Only when no dialog is open and appMain is neither downloading nor moving do
                    // the per-folder checks run.
                    isBusy = false;
                }

                // The calculated state is applied on the UI thread by UpdateContextMenu.
                this.UpdateContextMenu(isBusy);
            }
            catch (Exception ex)
            {
                // Errors are only logged here, since this often runs on a background task with no
                // good place for a message box.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// [Context Menu] Context menu of non-busy status
        /// </summary>
        public void UpdateContextMenuItemForNotBusy()
        {
            // Forces the idle state without checking the isAlive flags or appMain's busy
            // properties; it is the callback for download end and for device attach or detach.
            this.UpdateContextMenu(false);
        }

        /// <summary>
        /// [Context Menu] Context menu of busy status
        /// </summary>
        private void UpdateContextMenuItemForBusy()
        {
            // Forces the busy state; used before dialogs open and on download start.
            this.UpdateContextMenu(true);
        }

        #endregion (public) コンテキストメニュー処理(パブリック)

        #region (private) コンテキストメニュー処理

        /// <summary>
        /// [コンテキストメニュー] メニューの表示・非表示を設定する。
        /// </summary>
        /// <param name="isBusy">ダウンロード中・ｺﾋﾟｰ中の場合はtrue</param>
        private void UpdateContextMenu(bool isBusy)
        {
            // Enables or disables all sixteen listed items as one group, marshalling to the thread
            // that owns the menu first.
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // Used only to find some item that currently has a parent ToolStrip, whose thread
                // then decides whether to marshal.
                ToolStripMenuItem[] items = new ToolStripMenuItem[] 
                {
                    this.folderSettingsToolStripMenuItem,
                    this.optionSettingsToolStripMenuItem,
                    this.downloadFolderAToolStripMenuItem,
                    this.downloadFolderBToolStripMenuItem,
                    this.downloadFolderCToolStripMenuItem,
                    this.downloadFolderDToolStripMenuItem,
                    this.downloadFolderEToolStripMenuItem,
                    this.downloadFolderFToolStripMenuItem,
                    this.downloadFolderGToolStripMenuItem,
                    this.downloadAllToolStripMenuItem,
                    this.helpToolStripMenuItem,
                    this.legalNoticesToolStripMenuItem,
                    this.trademarksToolStripMenuItem,
                    this.thirdPartySoftwareToolStripMenuItem,
                    this.versionInformationToolStripMenuItem,
                    this.exitToolStripMenuItem,
                };

                ToolStrip toolStrip = null;
                // The first item with a non-null parent ends the search; submenu items report
                // their drop-down as the parent.
                foreach (ToolStripMenuItem menuItem in items)
                {
                    // GetCurrentParent=nullの場合があるので、検索
                    toolStrip = menuItem.GetCurrentParent();
                    if (toolStrip != null)
                    {
                        break;
                    }
                }
                // With no parent found the enabled states are left as they are and the call only
                // logs a warning.
                if (toolStrip == null)
                {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, menuItem.GetCurrentParent() = null", (Exception)null);
                    return;
                }

                // ｺﾝﾃｷｽﾄﾒﾆｭｰの親のｺﾝﾄﾛｰﾙがﾊﾝﾄﾞﾙ作成総称であるかを示す値
                if (toolStrip.InvokeRequired == true)
                {
                    // InvokeRequired = trueの場合、ｺﾝﾄﾛｰﾙDownloadFolderAToolStripMenuItemの
                    // ﾊﾝﾄﾞﾙが作成されている下位ｽﾚｯﾄﾞから実行されていることを示すので、
                    // ｺﾝﾄﾛｰﾙDownloadFolderAToolStripMenuItemのﾊﾝﾄﾞﾙが作成されている元ｽﾚｯﾄﾞ(UIｽﾚｯﾄﾞ)の
                    // 処理として、呼出してから戻る
                    Action<bool> action = this.UpdateContextMenu;
                    // Invoke is synchronous and re-enters this method on the owning thread, where
                    // InvokeRequired is false.
                    toolStrip.Invoke(action, isBusy);

                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, toolStrip.InvokeRequired = [{0}]", toolStrip.InvokeRequired.ToString());
                    // The re-entered call already applied the state, so this call does nothing
                    // more.
                    return;
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "toolStrip.InvokeRequired = [{0}]", toolStrip.InvokeRequired.ToString());

                // Busy disables every item in the list, including Help, Legal Notices and Exit;
                // the download log item is not in the list and stays usable.
                if (isBusy == true)
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "isDownloading=[{0}]", isBusy.ToString());

                    // [フォルダ設定] 無効にする
                    this.folderSettingsToolStripMenuItem.Enabled = false;

                    // [オプション設定] 無効にする
                    this.optionSettingsToolStripMenuItem.Enabled = false;

                    // [フォルダAダウンロード] 無効にする
                    this.downloadFolderAToolStripMenuItem.Enabled = false;

                    // [フォルダBダウンロード] 無効にする
                    this.downloadFolderBToolStripMenuItem.Enabled = false;

                    // [フォルダCダウンロード] 無効にする
                    this.downloadFolderCToolStripMenuItem.Enabled = false;

                    // [フォルダDダウンロード] 無効にする
                    this.downloadFolderDToolStripMenuItem.Enabled = false;

                    // [フォルダEダウンロード] 無効にする
                    this.downloadFolderEToolStripMenuItem.Enabled = false;

                    // [フォルダFダウンロード] 無効にする
                    this.downloadFolderFToolStripMenuItem.Enabled = false;

                    // [フォルダGダウンロード] 無効にする
                    this.downloadFolderGToolStripMenuItem.Enabled = false;

                    // [すべてのフォルダのダウンロード] 無効にする
                    this.downloadAllToolStripMenuItem.Enabled = false;

                    // ヘルプ
                    this.helpToolStripMenuItem.Enabled = false;

                    // 使用許可条件
                    this.legalNoticesToolStripMenuItem.Enabled = false;

                    // 商標
                    this.trademarksToolStripMenuItem.Enabled = false;

                    // 第三資源使用許可条件
                    this.thirdPartySoftwareToolStripMenuItem.Enabled = false;

                    // バージョン情報
                    this.versionInformationToolStripMenuItem.Enabled = false;

                    // [終了] 無効にする
                    this.exitToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // Idle enables the fixed items, while each download item takes whatever
                    // appMain reports at this moment for its folder.
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "isDownloading=[{0}]", isBusy.ToString());

                    // [フォルダ設定] 有効にする
                    this.folderSettingsToolStripMenuItem.Enabled = true;

                    // [オプション設定] 有効にする
                    this.optionSettingsToolStripMenuItem.Enabled = true;

                    // [フォルダAダウンロード] 使用不能なら無効にする
                    this.downloadFolderAToolStripMenuItem.Enabled = this.appMain.EnablesDownloadFolder(DictationFolder.FolderType.FolderA);

                    // [フォルダBダウンロード] 使用不能なら無効にする
                    this.downloadFolderBToolStripMenuItem.Enabled = this.appMain.EnablesDownloadFolder(DictationFolder.FolderType.FolderB);

                    // [フォルダCダウンロード] 使用不能なら無効にする
                    this.downloadFolderCToolStripMenuItem.Enabled = this.appMain.EnablesDownloadFolder(DictationFolder.FolderType.FolderC);

                    // [フォルダDダウンロード] 使用不能なら無効にする
                    this.downloadFolderDToolStripMenuItem.Enabled = this.appMain.EnablesDownloadFolder(DictationFolder.FolderType.FolderD);

                    // [フォルダEダウンロード] 使用不能なら無効にする
                    this.downloadFolderEToolStripMenuItem.Enabled = this.appMain.EnablesDownloadFolder(DictationFolder.FolderType.FolderE);

                    // [フォルダFダウンロード] 使用不能なら無効にする
                    this.downloadFolderFToolStripMenuItem.Enabled = this.appMain.EnablesDownloadFolder(DictationFolder.FolderType.FolderF);

                    // [フォルダGダウンロード] 使用不能なら無効にする
                    this.downloadFolderGToolStripMenuItem.Enabled = this.appMain.EnablesDownloadFolder(DictationFolder.FolderType.FolderG);

                    // [すべてのフォルダのダウンロード] 使用不能なら無効にする
                    this.downloadAllToolStripMenuItem.Enabled = this.appMain.EnablesDownloadAll();

                    // ヘルプ
                    this.helpToolStripMenuItem.Enabled = true;

                    // 使用許可条件
                    this.legalNoticesToolStripMenuItem.Enabled = true;

                    // 商標
                    this.trademarksToolStripMenuItem.Enabled = true;

                    // 第三資源使用許可条件
                    this.thirdPartySoftwareToolStripMenuItem.Enabled = true;

                    // バージョン情報
                    this.versionInformationToolStripMenuItem.Enabled = true;

                    // Exit
                    this.exitToolStripMenuItem.Enabled = true;
                }

                // Logs the end after the states were applied.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Failures show the generic error box on whatever thread reached this point.
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        #endregion (private) コンテキストメニュー処理

        #region (private) 機器選択ダイアログ用
        /// <summary>
        /// 原稿削除確認メッセージを表示する。
        /// </summary>
        /// <returns>原稿削除を承認する場合はtrue、否認する場合はfalse</returns>
        private bool ComfirmOriginalFileDelete()
        {
            // Callback the main processing uses before deleting original files; it returns the
            // user's choice synchronously.
            using (DummyDialog dialog = new DummyDialog())
            {
                // Returns whatever ShowComfirmMessageBox returns for glossary message 80003; the
                // using block disposes the dialog after the return value is computed.
                return dialog.ShowComfirmMessageBox(Glossary.GetString(80003));
            }
        }

        /// <summary>
        /// 機器選択ダイアログを表示する。
        /// </summary>
        /// <param name="deviceList">表示対象機器リスト</param>
        /// <param name="folderType">表示対象フォルダ種別</param>
        /// <returns></returns>
        private FileDownloaderMain.DeviceSelectResult ShowSelectDeviceDialog(List<StorageDevice> deviceList, DeviceSelectDialog.DownloadedFolderType folderType)
        {
            // Modal device picker used as a callback; the main processing waits for the returned
            // result.
            using (DeviceSelectDialog dialog = new DeviceSelectDialog(deviceList, folderType))
            {
                // Any result other than OK is treated below as no selection.
                DialogResult result = dialog.ShowDialog();
                FileDownloaderMain.DeviceSelectResult deviceSelectResult;
                // SelectedDevice is copied whatever the user did, so on cancel IsSelected is what
                // tells the caller to ignore it.
                deviceSelectResult.SelectedDevice = dialog.SelectedDevice;

                if (result == DialogResult.OK)
                {
                    // Only DialogResult.OK counts as a real selection.
                    deviceSelectResult.IsSelected = true;
                }
                else
                {
                    // Cancel, closing the window or any other result all give false.
                    deviceSelectResult.IsSelected = false;
                }

                // The struct is returned by value, with both fields assigned on every path as a
                // local struct requires before use.
                return deviceSelectResult;
            }
        }
        #endregion (private) 機器選択ダイアログ用

        #region (private) 復号化ダイアログ用
        /// <summary>
        /// 復号化に必要なﾊﾟｽﾜｰﾄﾞ入力ダイアログを表示する。
        /// </summary>
        /// <param name="fileName">復号化する原稿のﾌｧｲﾙ名</param>
        /// <returns>復号化ﾊﾟｽﾜｰﾄﾞ</returns>
        private string ShowDecryptDialog(string fileName)
        {
            // Asks for the password of one encrypted file and returns it, or null when the dialog
            // is not confirmed with OK.
            using (DecryptDialog dialog = new DecryptDialog())
            {
                // The file name is set before ShowDialog so the dialog can show which file needs
                // the password.
                dialog.FileName = fileName;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Read after the dialog closed but before it is disposed.
                    return dialog.DecryptionPassword;
                }
                else
                {
                    // null tells the caller the user did not confirm with OK.
                    return null;
                }
            }
        }

        /// <summary>
        /// 復号化に失敗した場合、ﾒｯｾｰｼﾞを表示する。
        /// </summary>
        /// <param name="fileName">復号化に失敗した原稿のﾌｧｲﾙ名</param>
        private void ShowDecryptionFailedMessage(string fileName)
        {
            // Warns that decryption of the named file failed; glossary 80004 is formatted with
            // that file name.
            using (DummyDialog dialog = new DummyDialog())
            {
                string message = Glossary.GetFormatString(80004, fileName);
                // A warning box, not an error box, is shown.
                dialog.ShowWarningMessageBox(message);
            }
        }
        #endregion (private) 復号化ダイアログ用

        #region (private) ステータス通知アイコン用

        /// <summary>
        /// ダウンロード状況に応じ、ステータス通知領域のアイコンを切り替える。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void ChangeNotifyIcon(object sender, DownloadingEventArgs e)
        {
            // Starts or stops the tray animation from a DownloadingEventArgs notification.
            if (this.InvokeRequired)
            {
                // The download's thread tells of its start and end: the icon is changed on the UI
                // thread, which paints it (under Mono a change from another thread disposes the
                // bitmap the tray window is painting), without holding up the download.
                this.BeginInvoke(new FileDownloaderMain.DownloadingEventHandler(this.ChangeNotifyIcon), sender, e);
                // The queued call repeats this method on the UI thread, where InvokeRequired is
                // false.
                return;
            }

            // Start: enable the flag, reset to frame 0 and draw it now instead of waiting up to
            // 300 ms for the next timer tick.
            if (e.IsDownloading == true)
            {
                // ｱｲｺﾝを変更
                this.enablesIconAnimation = true;

                // ﾌﾚｰﾑ番号を初期化
                this.animationIcon.CurrentFrameIndex = 0;

                // Draws frame 0 and advances the index to 1 for the next tick.
                this.ChangeAnimationIcon();
            }
            else
            {
                // Stop: clearing the flag makes the next tick return without touching the icon.
                this.enablesIconAnimation = false;

                // The idle icon is chosen by OutputsLog, the same rule the parameterless
                // ChangeNotifyIcon uses.
                if (DebugLogWritter.OutputsLog == true)
                {
                    this.notifyIcon.Icon = this.defaultNotifyDebugLogIcon;
                }
                else
                {
                    this.notifyIcon.Icon = this.defaultNotifyIcon;
                }
            }
        }

        /// <summary>
        /// タイマー・イベントハンドラ。
        /// アイコンのアニメーション状態を更新する。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void iconAnimationTimer_Tick(object sender, EventArgs e)
        {
            // A Windows Forms Timer ticks on the UI thread, so this flag and the frame index are
            // read on the same thread the download handler writes them on after marshalling.
            if (this.enablesIconAnimation == false)
            {
                return;
            }

            // Draws the current frame and advances the index.
            this.ChangeAnimationIcon();
        }

        /// <summary>
        /// 吹き出し表示間隔タイマー・イベントハンドラ。
        /// 通知領域に吹き出しを表示する。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void debugLogBalloonTipIntarvalTimer_Tick(object sender, EventArgs e)
        {
            // Fires at the configured balloon interval while debug logging is on.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // The display time is reread from the config on each tick.
            this.DisplayBalloonTip();

            // Marks the end of the balloon tick in the debug log.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// 設定された表示時間で、通知領域に吹き出しを表示する。
        /// </summary>
        private void DisplayBalloonTip()
        {
            // Shows the balloon for the configured number of seconds, or not at all when that
            // value is 0 or below.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // ﾊﾞﾙｰﾝﾁｯﾌﾟ表示時間を取得
            int displayTime = 0;
            // A config read failure is logged and leaves displayTime at 0, which skips the
            // balloon.
            try
            {
                // A new config instance is created each time, so an edited display time takes
                // effect on the next balloon.
                displayTime = ConfigBase.CreateInstance(true).DebugLogBalloonTipDisplayTime;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            // 表示時間の設定値が0以下の場合は、表示しない。
            if (displayTime <= 0)
            {
                // Records the value that suppressed the balloon, still in seconds.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, displayTime=[{0}]sec", displayTime.ToString());
                return;
            }

            // msecに変更
            displayTime = displayTime * 1000;

            // Worked example: a configured 5 seconds becomes 5000 ms here.
            this.ShowBaloonTip(displayTime);

            // Records the millisecond value passed on.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, displayTime=[{0}]msec", displayTime.ToString());
        }

        /// <summary>
        /// 通知領域に吹き出しを表示する。
        /// </summary>
        /// <param name="displayTime">吹き出し表示時間(msec)</param>
        private void ShowBaloonTip(int displayTime)
        {
            // Shows the balloon on the UI thread; unlike UpdateDebugLogBalloonTip, a failure here
            // is only logged and never shown.
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // Invoke waits until the balloon call has run on the UI thread.
                if (this.InvokeRequired)
                {
                    // UIｽﾚｯﾄﾞではないので、UIｽﾚｯﾄﾞの処理として呼出してから戻る
                    Action<int> showAction = this.ShowBaloonTip;
                    // The re-entered call takes the direct path below.
                    this.Invoke(showAction, displayTime);

                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());
                    return;
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());

                // Shows the BalloonTipText set in InitializeCustomComponent for displayTime
                // milliseconds.
                this.notifyIcon.ShowBalloonTip(displayTime);

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                // Swallowed after logging.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// 通知アイコンを切り替える
        /// </summary>
        /// <remarks>
        /// このﾒｿｯﾄﾞは、ｱﾆﾒｰｼｮﾝにのみ利用される。
        /// </remarks>
        private void ChangeAnimationIcon()
        {
            {
                // OutputsLog is checked on every frame, so turning debug logging on or off during
                // a download changes the frame set at the next frame.
                if (DebugLogWritter.OutputsLog == true)
                {
                    this.notifyIcon.Icon = this.animationIcon.DebugLogFrameIcons[this.animationIcon.CurrentFrameIndex];
                }
                else
                {
                    this.notifyIcon.Icon = this.animationIcon.FrameIcons[this.animationIcon.CurrentFrameIndex];
                }
                // Visibility is set again on every frame.
                this.notifyIcon.Visible = true;

                // 次のﾌﾚｰﾑ番号を設定
                this.animationIcon.CurrentFrameIndex++;
                // The index cycles 0, 1, 2, 0 with three frames; it wraps on FrameIcons.Length and
                // is also used for DebugLogFrameIcons.
                if (this.animationIcon.CurrentFrameIndex >= this.animationIcon.FrameIcons.Length)
                {
                    // Wrapping after the last frame keeps both array accesses in range as long as
                    // the two arrays are the same length.
                    this.animationIcon.CurrentFrameIndex = 0;
                }
            }
        }
        #endregion (private) ステータス通知アイコン用

        #region (private) ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞ関連
        /// <summary>
        /// ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞ・ﾒﾆｭｰを作成する。
        /// </summary>
        private void UpdateDownloadLog()
        {
            // Clearing also removes the placeholder item, which is added back at the end if no
            // names are listed.
            this.downloadLogToolStripMenuItem.DropDownItems.Clear();
            // Starts as an empty array so an empty result leads to the placeholder path below.
            string[] fileNames = new string[0];

            try
            {
                // Asks for at most five log file names, matching the five fixed click handlers
                // below.
                fileNames = DownloadLogWriter.GetNewerLog(5);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                string fileName;
                // An access denial shows glossary 3015 and any other failure glossary 3014, both
                // in parentheses in a single disabled item, and the method returns with only that
                // item.
                if (ex is System.UnauthorizedAccessException)
                {
                    fileName = "(" + Glossary.GetString(3015) + ")";
                }
                else
                {
                    fileName = "(" + Glossary.GetString(3014) + ")";
                }

                ToolStripMenuItem item = new ToolStripMenuItem(fileName);
                item.Enabled = false;

                // The disabled item is the only entry in the submenu after a failure.
                this.downloadLogToolStripMenuItem.DropDownItems.Add(item);

                return;
            }

            // One handler per menu position: the file at position i gets evtHandler[i], which
            // opens rank i + 1.
            EventHandler[] evtHandler = new EventHandler[5];
            evtHandler[0] = new EventHandler(this.Open1stLogFile);
            evtHandler[1] = new EventHandler(this.Open2ndLogFile);
            evtHandler[2] = new EventHandler(this.Open3rdLogFile);
            evtHandler[3] = new EventHandler(this.Open4thLogFile);
            evtHandler[4] = new EventHandler(this.Open5thLogFile);

            // Kept in step with the item's position in DropDownItems, since the handler later uses
            // that position to find the item's text.
            int index = 0;
            foreach (string fileName in fileNames)
            {
                // Worked example: the third name gets evtHandler[2], that is Open3rdLogFile, which
                // calls OpenLogFile(3) and reads DropDownItems[2].Text.
                EventHandler evt = new EventHandler(evtHandler[index].Invoke);

                // The item's displayed text is the file name itself, which OpenLogFile later
                // combines with the log folder path.
                ToolStripMenuItem item = new ToolStripMenuItem(fileName, null, evt);
                this.downloadLogToolStripMenuItem.DropDownItems.Add(item);

                index++;
            }

            // No names at all leaves the submenu empty, so the disabled placeholder is shown
            // instead.
            if (this.downloadLogToolStripMenuItem.DropDownItems.Count == 0)
            {
                this.downloadLogToolStripMenuItem.DropDownItems.Add(this.noItemToolStripMenuItem);
            }
        }

        /// <summary>
        /// 最新の1番目のﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞをﾒﾓ帳で開く。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void Open1stLogFile(object sender, EventArgs e)
        {
            // Opens the file named by the first log item.
            this.OpenLogFile(1);
        }

        /// <summary>
        /// 最新の2番目のﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞをﾒﾓ帳で開く。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void Open2ndLogFile(object sender, EventArgs e)
        {
            // Opens the file named by the second log item.
            this.OpenLogFile(2);
        }

        /// <summary>
        /// 最新の3番目のﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞをﾒﾓ帳で開く。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void Open3rdLogFile(object sender, EventArgs e)
        {
            // Opens the file named by the third log item.
            this.OpenLogFile(3);
        }

        /// <summary>
        /// 最新の4番目のﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞをﾒﾓ帳で開く。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void Open4thLogFile(object sender, EventArgs e)
        {
            // Opens the file named by the fourth log item.
            this.OpenLogFile(4);
        }

        /// <summary>
        /// 最新の5番目のﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞをﾒﾓ帳で開く。
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄｵﾌﾞｼﾞｪｸﾄ</param>
        private void Open5thLogFile(object sender, EventArgs e)
        {
            // Opens the file named by the fifth log item.
            this.OpenLogFile(5);
        }

        /// <summary>
        /// ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞをﾒﾓ帳で開く。
        /// </summary>
        /// <param name="rank">開くﾛｸﾞの順位(次のどちらか 1:最新、2:最新の1つ前、3:最新の2つ前、4:最新の3つ前、5:最新の4つ前)</param>
        private void OpenLogFile(int rank)
        {
            // Maps a 1-based rank to the log item at that position and opens the file named by its
            // text.
            try
            {
                // Example: rank 4 with only three items does nothing, so a stale handler never
                // indexes past the list.
                if (this.downloadLogToolStripMenuItem.DropDownItems.Count >= rank)
                {
                    // rank is 1-based while DropDownItems is 0-based, so rank 1 reads index 0.
                    string fileName = this.downloadLogToolStripMenuItem.DropDownItems[rank - 1].Text;
                    // Opens the name shown in the menu, as the submenu was built when it last
                    // opened.
                    OpenLogFile(fileName);
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                // A failure to open the file shows the generic error box.
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞをﾒﾓ帳で開く。
        /// </summary>
        /// <param name="fileName">ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞのﾌｧｲﾙ名</param>
        private void OpenLogFile(string fileName)
        {
            // Combines the log folder and the file name and passes the full path to Process.Start.
            System.Diagnostics.Process.Start(Path.Combine(DownloadLogWriter.GetFolderPath(), fileName));
        }

        #endregion (private) ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞ関連

        #region (private) ﾀﾞｳﾝﾛｰﾄﾞ通知領域ｱｲｺﾝ
        /// <summary>
        /// 通知領域のアイコンのダブルクリックイベントハンドラ。
        /// 最新のﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞファイルを開く。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon opens only the single newest download log.
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                string[] fileNames = new string[0];

                try
                {
                    // Requests one name, so only the newest log is considered.
                    fileNames = DownloadLogWriter.GetNewerLog(1);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                    // Unlike the menu path, which shows a placeholder item, a failure here shows a
                    // warning built from glossary 80031 and the exception message.
                    string message = Glossary.GetFormatString(80031, ex.Message);
                    this.ShowWarningMessageBox(message);

                    return;
                }

                // With no logs at all the double-click does nothing.
                if (fileNames.Length > 0)
                {
                    // Opened through the same path as the menu items.
                    this.OpenLogFile(fileNames[0]);
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                // Catches failures outside the log lookup, such as opening the file.
                this.ShowUnexpectedErrorMessageBox(ex);
            }

            // Reached after success or the outer catch, but not after the early return in the
            // inner catch.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// 画面解像度(DPI)に応じたアイコンサイズを取得する。
        /// </summary>
        /// <returns>Size</returns>
        private Size GetIconSize()
        {
            // Maps the horizontal DPI to an icon size: 108 or less gives 16x16, 133 or more gives
            // 24x24, and anything in between gives 20x20; for example 96 dpi gives 16, 120 dpi
            // gives 20 and 144 dpi gives 24.
            float dpi;

            // Only DpiX of a Graphics created for this form is read, and the Graphics is disposed
            // right after.
            using (Graphics graphics = this.CreateGraphics())
            {
                // 画面解像度(DPI)を取得する。
                dpi = graphics.DpiX;
            }

            // 96DPI:100% 定義
            if (dpi <= 108)
            {
                // 100%：このとき理論値は96dpi
                return new Size(16, 16);
            }
            else if (dpi >= 133)
            {
                // 150%：このとき理論値は144dpi
                return new Size(24, 24);
            }
            else
            {
                // 125%：このとき理論値は120dpi
                return new Size(20, 20);
            }
        }
        #endregion (private) ﾀﾞｳﾝﾛｰﾄﾞ通知領域ｱｲｺﾝ

        #region (private) エラーメッセージテーブル初期化
        /// <summary>
        /// エラーﾒｯｾｰｼﾞﾃｰﾌﾞﾙを初期化する。
        /// </summary>
        private void InitializeErrorMessageTable()
        {
            // Clearing first keeps repeated calls from failing, because Dictionary.Add throws on a
            // key that is already present.
            this.errorMessageTable.Clear();
            // NoError has glossary ID -1 and no icon.
            this.errorMessageTable.Add(ErrorType.NoError, new MessageBoxInfo(-1, MessageBoxButtons.OK, MessageBoxIcon.None));
            // A failed device addition gets its own glossary message with a Hand icon.
            this.errorMessageTable.Add(ErrorType.FialedAddDevice, new MessageBoxInfo(80030, MessageBoxButtons.OK, MessageBoxIcon.Hand));
            // OtherError uses the same glossary ID and icon as the fallback ShowErrorMessage
            // applies to types missing from the table.
            this.errorMessageTable.Add(ErrorType.OtherError, new MessageBoxInfo(83002, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }
        #endregion (private) エラーメッセージテーブル初期化
    }
}
