/*
 * Runs the tray application's hidden main form: it ties the notify icon, its context menu and
 * several timers to the download engine and device manager, and turns their callbacks into icon,
 * menu and dialog changes. The constructor builds the device manager first, hands it with this
 * form to FileDownloaderMain, registers the form's callbacks, then clears old backups and starts
 * the daily deletion check. Download start and end events drive a two-frame icon animation and
 * disable or enable every menu item. The debug log setting drives a repeating balloon tip whose
 * interval and display time come from configuration. Calls that may arrive on worker threads are
 * marshalled to the UI thread with Invoke.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using DSS.Utility;
using Minoza.DSS.Glossary;
using DSS.App.FileDownloader.GUI;
using DSS.App.FileDownloader.DeviceUtils;
using DSS.App.FileDownloader.DownloadUtils;
using DSS.App.FileDownloader.Properties;
using GUICommonUtil.Help;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// メインウィンドウ
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Pairs a glossary message ID with the buttons and icon for one error dialog;
        /// errorMessageTable maps each ErrorType to one of these and ShowErrorMessage reads it.
        /// </summary>
        private struct MessageBoxInfo
        {
            public int GlossaryID;
            public MessageBoxButtons Buttons;
            public MessageBoxIcon Icon;

            public MessageBoxInfo(int glossaryID, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                GlossaryID = glossaryID;
                Buttons = buttons;
                Icon = icon;
            }
        }

        //--------------------------------------------

        private struct AnimationIconInformation
        {
            /// <summary>
            /// Frames cycled by ChangeAnimationIcon while logging is off; the index wraps on this
            /// array's length, which also bounds DebugLogFrameIcons, so both arrays must keep the
            /// same count.
            /// </summary>
            public Icon[] FrameIcons;

            /// <summary>
            /// Frames used instead of FrameIcons while DebugLogWritter.OutputsLog is true.
            /// </summary>
            public Icon[] DebugLogFrameIcons;

            /// <summary>
            /// Next frame to show; reset to 0 when a download starts and wrapped back to 0 after
            /// the last frame.
            /// </summary>
            public int CurrentFrameIndex;

            /// <summary>
            /// Ticks every 300 ms from startup until Terminate disposes it; iconAnimationTimer_Tick
            /// ignores ticks unless enablesIconAnimation is set.
            /// </summary>
            public System.Windows.Forms.Timer FrameChangeTimer;
        }

        /// <summary>
        /// Source of the external exit request; its OnReceiveExit event is hooked in the
        /// constructor to exitReceiver_OnReceiveExit.
        /// </summary>
        private ExitReceiver exitReceiver = new ExitReceiver();

        /// <summary>
        /// Download engine, created in the constructor with deviceManager and this form; its
        /// IsDownloading and IsMovingToRegularFolder flags decide whether the menu is busy and when
        /// exit may proceed.
        /// </summary>
        private FileDownloaderMain appMain;

        /// <summary>
        /// Filled by InitializeErrorMessageTable; ErrorType values missing from it fall back to
        /// message 2009 with OK and the Hand icon.
        /// </summary>
        private Dictionary<ErrorType, MessageBoxInfo> errorMessageTable = new Dictionary<ErrorType, MessageBoxInfo>();

        /// <summary>
        /// Idle tray icon at the size from GetIconSize, shown when no animation runs and logging is
        /// off.
        /// </summary>
        private Icon defaultNotifyIcon;

        /// <summary>
        /// Idle icon used instead of defaultNotifyIcon while DebugLogWritter.OutputsLog is true.
        /// </summary>
        private Icon defaultNotifyDebugLogIcon;

        /// <summary>
        /// A mutable struct held in a field, so statements like
        /// this.animationIcon.CurrentFrameIndex += 1 change the stored value; copying it into a
        /// local and changing the copy would leave the field untouched.
        /// </summary>
        private AnimationIconInformation animationIcon;

        /// <summary>
        /// True between a download start and end event; gates frame changes on each animation tick
        /// and keeps ChangeNotifyIcon() from replacing the moving icon with the idle one.
        /// </summary>
        private bool enablesIconAnimation;

        /// <summary>
        /// Repeats the debug log balloon tip; its interval and enabled state are set only through
        /// UpdateDebugLogBalloonTip, and ChangeNotifyIcon() checks it for null because it is
        /// created in InitializeCustomComponent.
        /// </summary>
        private System.Windows.Forms.Timer debugLogBalloonTipIntarvalTimer;

        // 設定画面などを開いているか
        private bool isAliveFolderSettingsDialog = false;
        /// <summary>
        /// Set while the option settings dialog is open; UpdateContextMenuItem treats this and the
        /// other two dialog flags as busy.
        /// </summary>
        private bool isAliveOptionSettingsDialog = false;
        private bool isAliveVersionInformationDialog = false;

        /// <summary>観測機器着脱制御</summary>
        private readonly DeviceUtils.DeviceManager deviceManager;
        /// <summary>
        /// Day on which BackupFolderDelete last ran; DeleteCheckTimer_Tick reruns the deletion once
        /// the current date passes it.
        /// </summary>
        private DateTime DeleteBaseDate;
        //--------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindow()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // 観測機器着脱制御オブジェクト生成
            deviceManager = new DeviceUtils.DeviceManager();

            // The manager is initialized before FileDownloaderMain receives it below.
            deviceManager.Initialize();

            // The error table is filled before any callback that could reach ShowErrorMessage is
            // registered.
            InitializeErrorMessageTable();

            // Creates the designer controls and the components container; the custom setup below
            // writes into these menu items and adds its timers to that container, so it must come
            // after this call.
            InitializeComponent();

            InitializeCustomComponent();

            InitializeAnimationIcon();

            // Mainクラスのインスタンス生成
            appMain = new FileDownloaderMain(deviceManager, this);


            // Mainクラスへのコールバック登録
            AddCallbackProcess(appMain);


            // Mainクラスへダウンロード状態変更のコールバックを登録する(ノーティファイアイコン)
            FileDownloaderMain.DownloadingEventHandler handler = new FileDownloaderMain.DownloadingEventHandler(ChangeNotifyIcon);

            // Download state changes reach ChangeNotifyIcon(sender, e) through this handler and
            // drive the tray animation.
            appMain.ActivateEventNotify(handler);

            exitReceiver.OnReceiveExit += new EventHandler(exitReceiver_OnReceiveExit);

            // バックアップフォルダ削除
            BackupFolderDelete();

            // Starts the check that runs every five minutes (Interval 300000 ms in the designer)
            // and repeats the backup deletion after the date changes.
            DeleteCheckTimer.Start();


            // 現在接続中の観測機器を確認
            this.BeginInvoke(new Action(() => { deviceManager.CheckDeviceAll();}));

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m">Message メッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // No.3-10 Windowメッセージ処理
            deviceManager.DeviceMessageProc(ref m, out List<ConnectedDevice> taken);

            // Every window message goes to the device manager first and then to the normal form
            // handling; the device list it returns through taken is not used here.
            base.WndProc(ref m);
        }

        /// <summary>
        /// ユーザコンポーネントを初期化する.
        /// </summary>
        private void InitializeCustomComponent()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            this.Icon = Properties.Resources.Icon_FD;
            notifyIcon.Text = ApplicationInfo.GetApplicationLongName();
            // The balloon text is built from glossary entries 1020 and 1009 passed together in one
            // call.
            notifyIcon.BalloonTipText = Glossary.GetString(new int[] { 1020, 1009 });
            this.SettingsToolStripMenuItem.Text = Glossary.GetString(1036);
            this.ContentToolStripMenuItem.Text = Glossary.GetString(1017);
            this.VersionToolStripMenuItem.Text = Glossary.GetString(1018);	// 更新履歴(このプログラムについて)
            this.ExitToolStripMenuItem.Text = Glossary.GetString(1019);
            //------------
            Size iconSize = GetIconSize();
            // Both idle icons are made from the same resource at the DPI-based size from
            // GetIconSize.
            this.defaultNotifyIcon = new Icon(Resources.Icon_ODTD_Notify, iconSize);
            this.defaultNotifyDebugLogIcon = new Icon(Resources.Icon_ODTD_Notify, iconSize);

            // Added to components so the form's Dispose releases it; its interval is left for
            // UpdateDebugLogBalloonTip to set.
            this.debugLogBalloonTipIntarvalTimer = new System.Windows.Forms.Timer(this.components);
            this.debugLogBalloonTipIntarvalTimer.Tick += new System.EventHandler(this.debugLogBalloonTipIntarvalTimer_Tick);

            // Each change of the log setting calls ChangeNotifyIcon(), which swaps the idle icon
            // and turns the repeating balloon tip on or off.
            DebugLogWritter.AddLogSettingChangedCallback(ChangeNotifyIcon);
            // Monitoring starts only after the callback and the balloon timer exist, since the
            // callback uses that timer.
            DebugLogWritter.StartLogSettingChangedMonitoring();
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// Mainクラスのコールバックを登録する.
        /// </summary>
        /// <param name="appMain"></param>
        private void AddCallbackProcess(FileDownloaderMain appMain)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Engine error reports open ShowErrorMessage with an ErrorType.
            appMain.AddInformErrorOccurredCallback(ShowErrorMessage);
            appMain.AddInformDownloadFinishedCallback(ShowDownloadFinishedDialog);
            // Download end and start re-enable and disable every menu item.
            appMain.AddEndDownladCallback(UpdateContextMenuItemForNotBusy);
            appMain.AddStartDownladCallback(UpdateContextMenuItemForBusy);
            // Device add or remove reports pass a busy flag straight to UpdateContextMenu.
            appMain.AddDeviceAddAndRemoveCallback(UpdateContextMenu);
            appMain.AddDeviceCallback(ShowAddDeviceDialog);


            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// アニメーションアイコンを初期化する.
        /// </summary>
        private void InitializeAnimationIcon()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            Size iconSize = GetIconSize();
            // Two frames, so the animation alternates between them.
            this.animationIcon.FrameIcons = new Icon[]
                {
                    new Icon(Resources.Icon_ODTD_Notify_Animation_1, iconSize),
                    new Icon(Resources.Icon_ODTD_Notify_Animation_2, iconSize)
                };

            this.animationIcon.DebugLogFrameIcons = new Icon[]
                {
                    new Icon(Resources.Icon_ODTD_Notify_Animation_1, iconSize),
                    new Icon(Resources.Icon_ODTD_Notify_Animation_2, iconSize)
                };

            this.animationIcon.CurrentFrameIndex = 0;

            this.animationIcon.FrameChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.animationIcon.FrameChangeTimer.Tick += new System.EventHandler(this.iconAnimationTimer_Tick);
            // 300 ms per frame; with two frames the cycle repeats every 600 ms.
            this.animationIcon.FrameChangeTimer.Interval = 300;
            // Enabled at once and left running; the enablesIconAnimation flag decides whether a
            // tick changes anything.
            this.animationIcon.FrameChangeTimer.Enabled = true;

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// ノーティファイアイコンを変更する
        /// </summary>
        private void ChangeNotifyIcon()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // While an animation runs the icon is left alone, because ChangeAnimationIcon already
            // picks debug or normal frames on each tick.
            if (!this.enablesIconAnimation)
            {
                if (DebugLogWritter.OutputsLog)
                {
                    this.notifyIcon.Icon = this.defaultNotifyDebugLogIcon;
                }
                else
                {
                    this.notifyIcon.Icon = this.defaultNotifyIcon;
                }
            }

            if (this.debugLogBalloonTipIntarvalTimer == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "OUT, this.debugLogBalloonTipIntarvalTimer == null", null);
                return;
            }

            // When logging is on, a balloon is shown immediately rather than after one full timer
            // interval.
            if (DebugLogWritter.OutputsLog)
            {
                this.DisplayBalloonTip();
            }

            // The repeating balloon timer ends up enabled only when logging is on and the
            // configured interval is positive.
            bool enables = DebugLogWritter.OutputsLog;
            this.UpdateDebugLogBalloonTip(enables);
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, DebugLogWritter.OutputsLog=[{0}]", DebugLogWritter.OutputsLog.ToString());
        }

        /// <summary>
        /// DebugLogバルーンヒントのタイマーを更新する.
        /// </summary>
        /// <param name="enables"></param>
        private void UpdateDebugLogBalloonTip(bool enables)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Stays 0 when reading the configuration throws, which disables the timer below.
            int interval = 0;

            try
            {
                interval = ConfigBase.CreateInstance(true).DebugLogBalloonTipInterval;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            // A zero or negative interval, or a failed read, turns the balloon timer off whatever
            // enables says.
            if (interval <= 0)
            {
                enables = false;
            }
            // Configuration holds seconds and the timer takes milliseconds: 30 becomes 30000,
            // while 0 stays 0.
            interval *= 1000;

            this.UpdateDebugLogBalloonTip(enables, interval);
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, interval=[{0}]msec", interval.ToString());
        }

        /// <summary>
        /// DebugLogバルーンヒントのタイマーを設定する.
        /// </summary>
        /// <param name="enables"></param>
        /// <param name="interval"></param>
        private void UpdateDebugLogBalloonTip(bool enables, int interval)
        {
            try
            {
                /////////////////////////////////
                //マルチスレッドセーフ対応
                /////////////////////////////////

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // This may be called off the UI thread, so the timer is touched only there; Invoke
                // re-enters this method on the UI thread and blocks until it returns.
                if (this.InvokeRequired)
                {
                    Action<bool, int> action = this.UpdateDebugLogBalloonTip;
                    this.Invoke(action, new object[] { enables, interval });
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());
                    return;
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());

                /////////////////////////////////

                if (0 < interval)
                {
                    // Only a positive interval is written, because a Windows Forms Timer rejects
                    // intervals below 1; when disabling with 0 the previous interval is kept.
                    this.debugLogBalloonTipIntarvalTimer.Interval = interval;
                }
                this.debugLogBalloonTipIntarvalTimer.Enabled = enables;

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                ShowUnexpectedErrorMessageBox(ex);
            }
        }

        #region 右クリックメニュー 起動時にメニュー更新する必要があります
        /// <summary>
        /// 右クリックメニュー 開かれるタイミングで
        /// </summary>
        /// <param name="sender">イベント発生場所(contextMenu)</param>
        /// <param name="e">イベント</param>
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // The menu state is recomputed on a thread-pool task; UpdateContextMenu then
                // marshals back to the menu's thread, and the menu opens without waiting for the
                // result.
                Action action = this.UpdateContextMenuItem;
                Task.Factory.StartNew(() =>
                {
                    action.Invoke();
                });

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 終了メニューが選択された時に実行するイベント.
        /// </summary>
        /// <param name="sender">イベント発生場所(exitToolStripMenuItem)</param>
        /// <param name="e">イベント</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
                this.Terminate();
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// プログラム終了指示窓から、プログラム終了の通知を受け取った時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void exitReceiver_OnReceiveExit(object sender, EventArgs e)
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // The whole menu is disabled at once so nothing else can be started while shutdown
                // waits.
                this.UpdateContextMenu(true);

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                        // Polls every 100 ms until neither a download nor a move to the regular
                        // folder is in progress; the loop has no time limit.
                        while (true)
                        {
                            bool isStandBy = false;

                            if (this.appMain.IsDownloading)
                            {
                                isStandBy = true;
                            }
                            else if (this.appMain.IsMovingToRegularFolder)
                            {
                                isStandBy = true;
                            }

                            if (!isStandBy)
                            {
                                break;
                            }

                            Thread.Sleep(100);
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "Exception", ex);
                    }
                    finally
                    {
                        // Runs in finally, so the program ends even when the wait loop throws.
                        this.Terminate();
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
                    }
                });
            }
            catch (Exception ex)
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Exception", ex);
            }
        }

        #endregion

        /// <summary>
        /// オプション設定メニューをクリックした時に実行するイベント.
        /// </summary>
        /// <param name="sender">イベント発生場所(optionSettingsToolStripMenuItem)</param>
        /// <param name="e">イベント</param>
        private void optionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Track what this call acquired so the finally block undoes only that.
            bool isLockTaken = false;
            bool enablesWorking = false;

            try
            {
                // Waits at most 1 ms for the engine's exclusion lock; if another operation holds
                // it, the click returns without opening the dialog.
                Monitor.TryEnter(this.appMain.ExclusionSynchronizar, 1, ref isLockTaken);
                if (!isLockTaken)
                {
                    return;
                }

                // Checked under the lock so only one exclusive operation runs at a time; when it
                // is already set the click also returns.
                if (this.appMain.IsWorkingExclusion)
                {
                    return;
                }

                this.appMain.IsWorkingExclusion = true;

                enablesWorking = true;
                // Disables the menu while the dialog is open so it cannot be reopened and Exit
                // cannot be chosen meanwhile.
                this.UpdateContextMenuItemForBusy();

                this.isAliveOptionSettingsDialog = true;

                try
                {
                    // Device-add handling is skipped while settings are edited and restored in the
                    // inner finally even if the dialog throws.
                    deviceManager.SetDeviceAddSkip(true);

                    using (OptionSettingsDialog optionDialog = new OptionSettingsDialog())
                    {
                        optionDialog.Owner = this;
                        // Modal; the lock stays held and IsWorkingExclusion stays true until the
                        // dialog closes.
                        optionDialog.ShowDialog();
                    }
                }
                finally
                {
                    deviceManager.SetDeviceAddSkip(false);
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                this.ShowUnexpectedErrorMessageBox(ex);
            }
            finally
            {
                // This finally also runs after the early returns above, so the menu is re-enabled
                // and the dialog flag cleared even when the dialog was never shown.
                this.UpdateContextMenuItemForNotBusy();
                this.isAliveOptionSettingsDialog = false;

                // The exclusion flag is reset only when this call set it, and the lock released
                // only when it was taken, so another operation's state is left intact.
                if (enablesWorking)
                {
                    this.appMain.IsWorkingExclusion = false;
                }

                if (isLockTaken)
                {
                    Monitor.Exit(this.appMain.ExclusionSynchronizar);
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
        }

        /// <summary>
        /// ヘルプメニューが選択された時に実行するイベント.
        /// </summary>
        /// <param name="sender">イベント発生場所(helpToolStripMenuItem)</param>
        /// <param name="e">イベント</param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // Opens help for the COMMON topic; any exception is logged and shown as an
                // unexpected error.
                HelpAccesser.Show(HelpAccesser.HelpTopic.COMMON);

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// バージョン情報メニュー(変更履歴)が選択された時に実行するイベント.
        /// </summary>
        /// <param name="sender">イベント発生場所(versionInformationToolStripMenuItem)</param>
        /// <param name="e">イベント</param>
        private void versionInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // Unlike the settings handler, this takes no lock and sets no exclusion flag; it
                // only disables the menu while the dialog is open.
                this.UpdateContextMenuItemForBusy();

                this.isAliveVersionInformationDialog = true;
                using (VersionInformationDialog versionInformationDialog = new VersionInformationDialog())
                {
                    versionInformationDialog.Owner = this;
                    versionInformationDialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                this.ShowUnexpectedErrorMessageBox(ex);
            }
            finally
            {
                this.UpdateContextMenuItemForNotBusy();
                this.isAliveVersionInformationDialog = false;

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
        }

        /// <summary>
        /// タスクトレイアプリケーションを終了する.
        /// </summary>
        private void Terminate()
        {
            try
            {
                // Hidden before disposal so no stale icon stays in the tray.
                notifyIcon.Visible = false;
                // Sets the engine's termination flag before the message loop is asked to end.
                this.appMain.IsTerminateProgram = true;
                this.animationIcon.FrameChangeTimer.Dispose();
                notifyIcon.Dispose();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            finally
            {
                try
                {
                    // If Application.Exit throws, Environment.Exit(0) ends the process directly.
                    Application.Exit();
                }
                catch (Exception)
                {
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// エラーダイアログを表示する.
        /// エラー番号に従ってエラーメッセージを決める
        /// </summary>
        private void ShowErrorMessage(ErrorType errorCode)
        {
            MessageBoxInfo messageInfo;

            // An unknown code falls back to the generic entry 2009 with OK and Hand, the same
            // values OtherError has in the table.
            if (this.errorMessageTable.ContainsKey(errorCode))
            {
                messageInfo = this.errorMessageTable[errorCode];
            }
            else
            {
                messageInfo = new MessageBoxInfo(2009, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // ちらつき防止のため、直接 ErrorDialogをモーダル表示しない
            using (DummyDialog dummy = new DummyDialog())
            {
                // The message box is shown through a short-lived helper dialog owned by this
                // hidden form and disposed once the box closes.
                dummy.Owner = this;

                string errMessage = Glossary.GetString(messageInfo.GlossaryID);
                dummy.ShowMessageBox(errMessage, messageInfo.Buttons, messageInfo.Icon);
            }
            
        }

        /// <summary>
        /// 予期しないエラーを表示する.
        /// </summary>
        /// <param name="ex">例外</param>
        private void ShowUnexpectedErrorMessageBox(Exception ex)
        {
            // Message 2009 is used as a format string with the exception text inserted; the same
            // ID is the fallback in ShowErrorMessage.
            string message = Glossary.GetFormatString(2009, ex.Message);
            this.ShowErrorMessageBox(message);
        }

        /// <summary>
        /// エラーメッセージボックスを表示する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        private void ShowErrorMessageBox(string message)
        {
            using (DummyDialog dummy = new DummyDialog())
            {
                dummy.Owner = this;
                dummy.ShowErrorMessageBox(message);
            }
        }

        /// <summary>
        /// 警告メッセージボックスを表示する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        private void ShowWarningMessageBox(string message)
        {
            using (DummyDialog dummy = new DummyDialog())
            {
                dummy.Owner = this;
                dummy.ShowWarningMessageBox(message);
            }
        }

        /// <summary>
        /// コンテキストメニューバーの更新.
        /// </summary>
        public void UpdateContextMenuItem()
        {
            // Can run on a thread-pool task from contextMenuStrip_Opening; it only reads flags and
            // engine state and leaves UI changes to UpdateContextMenu.
            try
            {
                bool isBusy = false;

                // Any open dialog, a running download or a move to the regular folder makes the
                // menu busy, and the checks stop at the first true one: with the version dialog
                // open and no download, isBusy is true.
                if (this.isAliveFolderSettingsDialog)
                {
                    isBusy = true;
                }
                else if (this.isAliveOptionSettingsDialog)
                {
                    isBusy = true;
                }
                else if (this.isAliveVersionInformationDialog)
                {
                    isBusy = true;
                }
                else if (this.appMain.IsDownloading)
                {
                    isBusy = true;
                }
                else if (this.appMain.IsMovingToRegularFolder)
                {
                    isBusy = true;
                }
                else
                {
                    isBusy = false;
                }

                this.UpdateContextMenu(isBusy);
            }
            catch (Exception ex)
            {
                // Errors are only logged; no message box is shown from here.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// Registered as the download end callback; enables all four items.
        /// </summary>
        public void UpdateContextMenuItemForNotBusy()
        {
            this.UpdateContextMenu(false);
        }

        /// <summary>
        /// Registered as the download start callback; disables all four items, Exit included.
        /// </summary>
        private void UpdateContextMenuItemForBusy()
        {
            this.UpdateContextMenu(true);
        }

        /// <summary>
        /// コンテキストメニューバーの更新.
        /// </summary>
        /// <param name="isBusy">ビジー状態か否か</param>
        private void UpdateContextMenu(bool isBusy)
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                ///===========================
                /// メニュー利用可能性更新
                ///===========================

                // どのメニューからでも取得するために配列化しました。
                ToolStripMenuItem[] menuItemArray = { this.SettingsToolStripMenuItem,
                                                      this.ContentToolStripMenuItem,
                                                      this.VersionToolStripMenuItem,
                                                      this.ExitToolStripMenuItem};

                ToolStrip toolStrip = null;
                // The first item that reports a parent ToolStrip is used only to learn which
                // thread owns the menu.
                foreach (ToolStripMenuItem menuItem in menuItemArray)
                {
                    toolStrip = menuItem.GetCurrentParent();
                    if (toolStrip != null)
                    {
                        break;
                    }
                }

                // If no item reports a parent, a warning is logged and nothing changes.
                if (toolStrip == null)
                {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, menuItem.GetCurrentParent() = null", null);
                    return;
                }

                // From a worker thread the same method is re-run on the menu's thread through
                // Invoke, which blocks until it finishes.
                if (toolStrip.InvokeRequired)
                {
                    Action<bool> action = this.UpdateContextMenu;
                    toolStrip.Invoke(action, new object[] { isBusy });
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, toolStrip.InvokeRequired = [{0}]", toolStrip.InvokeRequired.ToString());
                    return;
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "toolStrip.InvokeRequired = [{0}]", toolStrip.InvokeRequired.ToString());

                // Busy disables all four items including Exit and not busy enables all four; no
                // item keeps its own state.
                if (isBusy)
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "isDownloading=[{0}]", isBusy.ToString());
                    this.SettingsToolStripMenuItem.Enabled = false;
                    this.ContentToolStripMenuItem.Enabled = false;
                    this.VersionToolStripMenuItem.Enabled = false;
                    this.ExitToolStripMenuItem.Enabled = false;
                }
                else
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "isDownloading=[{0}]", isBusy.ToString());
                    this.SettingsToolStripMenuItem.Enabled = true;
                    this.ContentToolStripMenuItem.Enabled = true;
                    this.VersionToolStripMenuItem.Enabled = true;
                    this.ExitToolStripMenuItem.Enabled = true;
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                this.ShowUnexpectedErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// ダウンロード完了ダイアログ表示
        /// </summary>
        private void ShowDownloadFinishedDialog()
        {
            // Called back by the engine when a download finishes; the dialog is modal and owned by
            // this form, so the call returns only after the user closes it.
            using (DownloadFinishDialog dialog = new DownloadFinishDialog())
            {
                dialog.SetMessageLine(2);
                dialog.Owner = this;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// 観測機器挿入検知メッセージ表示ダイアログ表示
        /// </summary>
        private void ShowAddDeviceDialog()
        {
            // Called back by the engine for a detected device; modal, so the calling thread waits
            // until it closes.
            using (DeviceDetectedDialog dummy = new DeviceDetectedDialog())
            {
                dummy.Owner = this;
                dummy.ShowDialog();
            }
        }

        /// <summary>
        /// ダウンロードステータスに応じたノーティファイアイコンの変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeNotifyIcon(object sender, DownloadingEventArgs e)
        {
            // A download start restarts the animation from frame 0 and shows that frame at once;
            // later frames come from the 300 ms timer.
            if (e.IsDownloading)
            {
                this.enablesIconAnimation = true;
                this.animationIcon.CurrentFrameIndex = 0;
                this.ChangeAnimationIcon();
            }
            else
            {
                // When the download ends the animation stops and the idle icon matching the
                // current log setting is restored.
                this.enablesIconAnimation = false;
                if (DebugLogWritter.OutputsLog)
                {
                    this.notifyIcon.Icon = this.defaultNotifyDebugLogIcon;
                }
                else
                {
                    this.notifyIcon.Icon = this.defaultNotifyIcon;
                }
            }

        }

        private void iconAnimationTimer_Tick(object sender, EventArgs e)
        {
            if (this.enablesIconAnimation)
            {
                this.ChangeAnimationIcon();
            }
        }

        private void debugLogBalloonTipIntarvalTimer_Tick(object sender, EventArgs e)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            // Each tick of the interval timer repeats the same balloon shown when logging was
            // switched on.
            this.DisplayBalloonTip();
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// バルーンチップを表示する.
        /// </summary>
        private void DisplayBalloonTip()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // Stays 0 if reading the configuration fails, so no balloon is shown.
            int displayTime = 0;

            try
            {
                displayTime = ConfigBase.CreateInstance(true).DebugLogBalloonTipDisplayTime;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            // Zero or negative display time means no balloon at all.
            if (displayTime <= 0)
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, displayTime=[{0}]sec", displayTime.ToString());
                return;
            }
            // Seconds to milliseconds: a configured 10 becomes 10000.
            displayTime *= 1000;

            this.ShowBaloonTip(displayTime);
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, displayTime=[{0}]msec", displayTime.ToString());
        }

        /// <summary>
        /// バルーンチップを表示する.
        /// </summary>
        /// <param name="displayTime">表示時間(msec)</param>
        private void ShowBaloonTip(int displayTime)
        {
            try
            {
                /////////////////////////////////
                //マルチスレッドセーフ対応
                /////////////////////////////////

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // Called from timer ticks and the log-setting callback, so the balloon is shown
                // only on the UI thread by re-entering this method through Invoke.
                if (this.InvokeRequired)
                {
                    Action<int> action = this.ShowBaloonTip;
                    this.Invoke(action, new object[] { displayTime });
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());
                    return;
                }

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "this.InvokeRequired = [{0}]", this.InvokeRequired.ToString());

                /////////////////////////////////

                notifyIcon.ShowBalloonTip(displayTime);
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// アニメーションアイコンを変更する.
        /// </summary>
        private void ChangeAnimationIcon()
        {
            // The frame set follows the log setting at every tick, so toggling logging
            // mid-download switches sets at the next frame.
            if (DebugLogWritter.OutputsLog)
            {
                notifyIcon.Icon = this.animationIcon.DebugLogFrameIcons[this.animationIcon.CurrentFrameIndex];
            }
            else
            {
                notifyIcon.Icon = this.animationIcon.FrameIcons[this.animationIcon.CurrentFrameIndex];
            }

            notifyIcon.Visible = true;

            // Advance and wrap: with two frames the index runs 0, 1, 0, 1, bounded by
            // FrameIcons.Length for both arrays.
            this.animationIcon.CurrentFrameIndex += 1;
            if (this.animationIcon.CurrentFrameIndex >= this.animationIcon.FrameIcons.Length)
            {
                this.animationIcon.CurrentFrameIndex = 0;
            }
        }

        /// <summary>
        /// アイコンサイズを取得する.
        /// </summary>
        /// <returns></returns>
        private Size GetIconSize()
        {
            // このプロセスのDPIを計算
            float dpi;
            // Reads the horizontal DPI from a Graphics created for this form.
            using (Graphics gp = this.CreateGraphics())
            {
                dpi = gp.DpiX;
            }

            // DPIからアイコンサイズを算出
            if (dpi <= 108f)
            {
                // Up to 108 DPI gives 16 px, so 96 DPI at 100% scaling gets 16 x 16.
                return new Size(16, 16);
            }
            else if (dpi >= 133f)
            {
                // 133 DPI and above gives 24 px, for example 144 DPI at 150%.
                return new Size(24, 24);
            }
            // Values between the two limits, such as 120 DPI at 125%, give 20 px.
            return new Size(20, 20);
        }

        /// <summary>
        /// エラータイプ毎にエラー表示するメッセージ番号を初期化する
        /// </summary>
        private void InitializeErrorMessageTable()
        {
            // Cleared first so a second call does not throw on duplicate keys from Dictionary.Add.
            this.errorMessageTable.Clear();

            this.errorMessageTable.Add(ErrorType.NoError, new MessageBoxInfo(-1, MessageBoxButtons.OK, MessageBoxIcon.None));
            this.errorMessageTable.Add(ErrorType.Fialed, new MessageBoxInfo(3021, MessageBoxButtons.OK, MessageBoxIcon.Hand));
            this.errorMessageTable.Add(ErrorType.FolderCheckError, new MessageBoxInfo(3020, MessageBoxButtons.OK, MessageBoxIcon.Hand));
            this.errorMessageTable.Add(ErrorType.OtherError, new MessageBoxInfo(2009, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        /// <summary>
        /// DeleteCheckTimerイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteCheckTimer_Tick(object sender, EventArgs e)
        {
            // Stopped during the check so the next five minutes count from its end.
            DeleteCheckTimer.Stop();
            // True only once the date has moved past the day of the last deletion, so deletion
            // runs at most once per day, within about five minutes after the date changes while
            // the program runs.
            if (DateTime.Compare(DateTime.Today, DeleteBaseDate) > 0)
            {
                BackupFolderDelete();
            }
            DeleteCheckTimer.Start();
        }

        /// <summary>
        /// 期限切れのバックアップフォルダを削除する
        /// </summary>
        private void BackupFolderDelete()
        {
            // Age limit in days passed to GetBackupFoldersForDelete together with today's date.
            int deleteDays = 90;
            var backupParentPath = FileOperator.GetBackupParentPath();
            // Recorded before the search so DeleteCheckTimer_Tick waits for the next day even when
            // nothing is deleted.
            DeleteBaseDate = DateTime.Today;

            var targetFolders = DownloadManager.GetBackupFoldersForDelete(backupParentPath, DeleteBaseDate, deleteDays);
            // Deletion is called and logged only when at least one folder is returned.
            if (targetFolders.Any())
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "期限の過ぎたバックアップフォルダを削除します");
                DownloadManager.DeleteBackupFolders(targetFolders);
            }
        }
    }
}
