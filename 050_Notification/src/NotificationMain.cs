/*
 * Runs two periodic polling loops, labelled TM and DM, that scan configured folders for dictation
 * files, pick out the ones that newly arrived or newly completed, and alert the user with a sound
 * and a popup list. Each loop runs on a Windows Forms timer: a tick stops its timer, loads the
 * saved record of already-notified GUIDs, walks each folder's .xml files, collects matching
 * dictations and saves a fresh record, then hands the lists to the notify methods. Completed SR
 * items use one record file and one window shared by both loops. A third timer re-reads the
 * options and re-enables or re-times the two polling timers. Window creation, merging, positioning
 * and closing all take one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DSS;
using DSS.DictationLib;
using DSS.FileOperationLib;
using Microsoft.Win32;
using OptionManagement;

namespace Notification
{
    /// <summary>
    /// 音声通知メインクラス
    /// </summary>
    internal class NotificationMain : IDisposable
    {
        /// <summary>
        /// Delay in milliseconds before the first TM check, so the first scan runs 5 s after start
        /// instead of after the full configured interval.
        /// </summary>
        private const int FirstCheckTime = 5000;

        /// <summary>
        /// Owns the timers created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays null when the option-check interval read from the registry is not positive, and
        /// then options are never re-read.
        /// </summary>
        private System.Windows.Forms.Timer timerOption;
        private ExitReceiver exitReceiver;  // 終了スレッドシグナル用
        /// <summary>
        /// Guards windowTM, windowDM and windowSR, so a window is never created, merged into or
        /// cleared while another thread is positioning or closing one.
        /// </summary>
        private object objLockWindow = new object();  // windowの同時実行防止用

        #region TranscriptionManager用
        /// <summary>
        /// Left disabled by InitializeComponent, and enabled in the constructor only when TM is
        /// installed and its options say so.
        /// </summary>
        private System.Windows.Forms.Timer timerNotifyTM;
        private NotificationOptionTM optionTM = new NotificationOptionTM();
        /// <summary>
        /// Record file for GUIDs already reported by the new-arrival check.
        /// </summary>
        private const string dataFileNameTM = "Notification.dat";
        /// <summary>
        /// GUIDs loaded from the record at the start of a scan and used by IsNewlyArrived to decide
        /// whether an item was already reported.
        /// </summary>
        private NotifiedData notifiedDataTM = new NotifiedData(dataFileNameTM);
        /// <summary>
        /// Collects the GUIDs seen as reported or reportable during the current scan, and is saved
        /// under the same file name when the scan ends.
        /// </summary>
        private NotifiedData newNotifiedDataTM = new NotifiedData(dataFileNameTM);

        /// <summary>
        /// Also plays the sound for SR completions, because NotifyNewlyCompletedSR always passes
        /// this player.
        /// </summary>
        private DSS.PlayerLib.SimplePlayer playerTM = new DSS.PlayerLib.SimplePlayer();  // 音声再生用
        /// <summary>
        /// Null whenever no TM popup is open; notificationWindow_FormClosed sets it back to null,
        /// so the next notification creates a new window.
        /// </summary>
        private NotificationWindowTM windowTM;

        /// <summary>
        /// Checked at each TM tick; while it is true, the tick swaps the startup interval for the
        /// configured CheckInterval.
        /// </summary>
        private bool isFirstTickTM = true;
        #endregion

        #region DictationManager用
        /// <summary>
        /// Same role as timerNotifyTM, but enabled only when DM is installed.
        /// </summary>
        private System.Windows.Forms.Timer timerNotifyDM;
        private NotificationOptionDM optionDM = new NotificationOptionDM();
        /// <summary>
        /// Record file for GUIDs already reported by the completed-transcription check.
        /// </summary>
        private const string dataFileNameDM = "NotificationAuthor.dat";
        /// <summary>
        /// Loaded at the start of a DM scan and read by IsNewlyCompletedTranscription.
        /// </summary>
        private NotifiedData notifiedDataDM = new NotifiedData(dataFileNameDM);
        /// <summary>
        /// Filled during a DM scan and saved when the scan ends.
        /// </summary>
        private NotifiedData newNotifiedDataDM = new NotifiedData(dataFileNameDM);

        /// <summary>
        /// Plays the DM completion sound.
        /// </summary>
        private DSS.PlayerLib.SimplePlayer playerDM = new DSS.PlayerLib.SimplePlayer();  // 音声再生用
        /// <summary>
        /// Null whenever no DM popup is open.
        /// </summary>
        private NotificationWindowDM windowDM;

        /// <summary>
        /// While true, each DM tick swaps the startup interval for optionDM.CheckInterval.
        /// </summary>
        private bool isFirstTickDM = true;
        #endregion

        #region TranscriptionManager & DictationManager用
        /// <summary>
        /// One SR record file shared by the TM and DM loops, so an SR item reported by one loop
        /// counts as notified for the other.
        /// </summary>
        private const string dataFileNameSR = "NotificationSR.dat";
        /// <summary>
        /// Loaded at the start of whichever scan runs the SR check and read by IsNewlyCompletedSR.
        /// </summary>
        private NotifiedData notifiedDataSR = new NotifiedData(dataFileNameSR);
        /// <summary>
        /// Filled with SR GUIDs during a scan and saved afterwards.
        /// </summary>
        private NotifiedData newNotifiedDataSR = new NotifiedData(dataFileNameSR);
        /// <summary>
        /// Single SR popup shared by both loops.
        /// </summary>
        private NotificationWindowSR windowSR;
        #endregion

        /// <summary>
        /// 音声通知メインクラスコンストラクタ
        /// </summary>
        public NotificationMain()
        {
            // サービスコンポーネントの初期化
            this.InitializeComponent();

            // 終了時のReceiver
            this.exitReceiver = new ExitReceiver();
            // Closing through this event ends the message loop and releases the players and option
            // managers.
            this.exitReceiver.ReceiveExit += new EventHandler(exitReceiver_ReceiveExit);

            // 用語変換クラスの初期化
            GlossaryWrapperTM.Initialize("app", optionTM.Language);  // 用語集プロジェクト名"app"
            // Each glossary wrapper is initialised with the language taken from its own option
            // object, so TM and DM text can differ in language.
            GlossaryWrapperDM.Initialize("app", optionDM.Language);  // 用語集プロジェクト名"app"

            // When TM is not installed, timerNotifyTM keeps the disabled state set in
            // InitializeComponent and never ticks.
            bool isInstalledTM = NotificationCommon.IsInstalled(Mode.TM);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("TMがインストールされているか : {0}", isInstalledTM));
            if (isInstalledTM)
            {
                // With Interval set to 5000 ms, the first tick comes about 5 s after start; that
                // tick then switches to the configured interval.
                this.timerNotifyTM.Enabled = optionTM.Enabled;
                this.timerNotifyTM.Interval = FirstCheckTime;
            }

            // DM gets the same installation check and is enabled independently of TM.
            bool isInstalledDM = NotificationCommon.IsInstalled(Mode.DM);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("DMがインストールされているか : {0}", isInstalledDM));
            if (isInstalledDM)
            {
                this.timerNotifyDM.Enabled = optionDM.Enabled;
                // The first DM tick comes after a fixed 10000 ms (10 s); timerNotifyDM_Tick then
                // replaces this with optionDM.CheckInterval.
                this.timerNotifyDM.Interval = 10000;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~NotificationMain()
        {
            // Runs only when Dispose has not already called GC.SuppressFinalize.
            this.Dispose();
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            // Each player is set to null after disposal, so a second Dispose call skips it.
            if (this.playerTM != null)
            {
                this.playerTM.Dispose();
                this.playerTM = null;
            }
            if (this.playerDM != null)
            {
                this.playerDM.Dispose();
                this.playerDM = null;
            }

            // Ends both option managers; after this, GetOptionManager calls in the notify methods
            // depend on what the wrappers do once terminated.
            OptionManagerWrapperTM.Terminate();  // OptionManagerの終了

            OptionManagerWrapperDM.Terminate();  // OptionManagerの終了

            // Stops the finalizer from calling Dispose again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 終了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitReceiver_ReceiveExit(object sender, EventArgs e)
        {
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), String.Empty);
            // Asks the Windows Forms message loop to end; Dispose then releases the players and
            // option managers on this call.
            System.Windows.Forms.Application.Exit();
            Dispose();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerNotifyTM = new System.Windows.Forms.Timer(this.components);
            this.timerNotifyTM.Enabled = false;
            this.timerNotifyTM.Interval = 600000;
            this.timerNotifyTM.Tick += new System.EventHandler(this.timerNotifyTM_Tick);

            this.timerNotifyDM = new System.Windows.Forms.Timer(this.components);
            this.timerNotifyDM.Enabled = false;
            this.timerNotifyDM.Interval = 600000;
            this.timerNotifyDM.Tick += new System.EventHandler(this.timerNotifyDM_Tick);

            int sec = GetOptionCheckIntervalSec(30 * 60);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "OptionCheckIntervalSec : " + sec.ToString());
            if (sec > 0)
            {
                this.timerOption = new System.Windows.Forms.Timer(this.components);
                this.timerOption.Enabled = true;                
                this.timerOption.Interval = sec * 1000;
                this.timerOption.Tick += new EventHandler(this.timerOption_Tick);
            }
            else
            {
                this.timerOption = null;
            }
        }

        /// <summary>
        /// OptionCheckIntervalSecのレジストリから読み込み
        /// 値が無効の場合、defaultIntervalを返す。
        /// defaultIntervalも無効の場合、-1を返す。(毎回Optionのチェックをしない)
        /// 値が50秒以内だと50秒とする
        /// </summary>
        /// <param name="defaultInterval">レジストリの値が無効のときの取得値</param>
        /// <returns></returns>
        private int GetOptionCheckIntervalSec(int defaultInterval)
        {

            // Starts as the default, so a missing key leaves defaultInterval in place.
            int intervalSec = defaultInterval;

            // Declared outside the try so that finally can close whichever key was opened.
            RegistryKey RegKeyLocalMachine = null;
            try
            {
                // Reads machine-wide settings from the first subkey.
                RegKeyLocalMachine = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Minoza\ODMSR8\Notification");
                if (RegKeyLocalMachine == null)
                {
                    // Falls back to a second subkey only when the first does not exist.
                    RegKeyLocalMachine = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Minoza\ODMSR7\Notification");
                }

                // When neither key exists, intervalSec is still defaultInterval.
                if (RegKeyLocalMachine != null)
                {
                    // If the value is missing or is not a DWORD, the unboxing cast throws and the
                    // catch restores defaultInterval.
                    intervalSec = (int)RegKeyLocalMachine.GetValue("OptionCheckIntervalSec");
                }
            }
            catch
            {
                // レジストリ取得失敗時はdefaltIntarval秒を設定
                intervalSec = defaultInterval;
            }
            finally
            {
                // Closes the opened key on every path, including after an exception.
                if (RegKeyLocalMachine != null)
                {
                    RegKeyLocalMachine.Close();
                }
            }


            // Values from 1 to 49 are raised to 50; for example 10 becomes 50 and the default 1800
            // (30*60) stays 1800. Zero or negative values pass through unchanged, and
            // InitializeComponent then creates no option timer.
            if (0 < intervalSec && intervalSec < 50)
            {
                intervalSec = 50;
            }

            // Seconds; the caller multiplies by 1000 for the timer interval.
            return intervalSec;
        }

        /// <summary>
        /// 現在設定されているスピーカー名取得
        /// </summary>
        /// <returns>スピーカー名</returns>
        private string GetSelectedSpeaker()
        {
            // Any failure while listing devices is logged and turns into an empty name, which
            // makes PlaySound skip playback.
            try
            {
                // ODMSのスピーカー設定取得
                string dorvetroSpeakerName = GetDORVETROSpeaker();

                // PCに接続されているスピーカー一覧取得
                string[] speakerNameList = DSS.PlayerLib.AudioUtilities.GetSpeakerDevices();
                // A null or empty device list means nothing is connected, so neither the
                // configured speaker nor the default is used.
                if (speakerNameList != null && speakerNameList.Length > 0)
                {
                    // スピーカー一覧の中にODMSのスピーカー設定があるか
                    foreach (string speaker in speakerNameList)
                    {
                        // Case-insensitive match; a null configured name never equals a non-null
                        // device name, so playback falls through to the system default.
                        if (String.Compare(dorvetroSpeakerName, speaker, true) == 0)  // ODMSで指定されたスピーカーがあったら
                        {
                            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "選択しているスピーカーを使用 : " + dorvetroSpeakerName);
                            // Returns the configured name as stored, not the device list's
                            // spelling of it.
                            return dorvetroSpeakerName;
                        }
                    }

                    // Used when the configured speaker is absent or no longer connected.
                    string defaultSpeakerName = DSS.PlayerLib.AudioUtilities.GetDefaultSpeakerName();   // システムの規定スピーカーを取る
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "システム既定のスピーカーを使用 : " + defaultSpeakerName);
                    return defaultSpeakerName;
                }
                else
                {
                    // Logged so a silent notification can be traced to having no output device.
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "現在接続されているスピーカーが１つもない");
                    // An empty name tells PlaySound to skip playback.
                    return String.Empty;
                }
            }
            catch (System.Exception e)
            {
                // Logs the failure and returns an empty name, so no sound is played.
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message, e);
                return string.Empty;
            }
        }

        /// <summary>
        /// ODMSで指定されているスピーカー名取得
        /// </summary>
        /// <returns>スピーカー名</returns>
        private string GetDORVETROSpeaker()
        {
            // Stays null when the key or value is missing; GetSelectedSpeaker then finds no match
            // and uses the system default.
            string speaker = null;

            RegistryKey RegKey = null;
            try
            {
                // Per-user setting, unlike the machine-wide option interval.
                RegKey = Registry.CurrentUser.OpenSubKey(@"Software\Minoza\ODMSR8\Audio");
                if (RegKey != null)
                {
                    // A value that is not a string makes the cast throw; the catch then returns an
                    // empty string.
                    speaker = (string)RegKey.GetValue("SelectedSpeaker");
                }
            }
            catch (System.Exception e)
            {
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message, e);
                // Empty rather than null on failure; either way no connected device matches.
                speaker = string.Empty;
            }
            finally
            {
                // Closes the key on every path.
                if (RegKey != null)
                {
                    RegKey.Close();
                }
            }

            return speaker;
        }

        /// <summary>
        /// 高優先度→通常の順に並び替え
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private List<NotifyDictation> SortDictationList(List<NotifyDictation> target)
        {
            //工程状態と指示状態も関係してくると多言語間で難しい( このためカラムのソートは使用せず、自分でソートする)
            List<NotifyDictation> sortedList = new List<NotifyDictation>();
            //高優先度を先に追加する
            foreach (NotifyDictation nData in target)
            {
                // First pass copies high-priority items in input order.
                if (nData.Dictation.PriorityStatus == DSS.DssFormat.DssPriorityStatus.ddpsHigh)
                {
                    sortedList.Add(nData);
                }
            }
            //通常を追加する
            foreach (NotifyDictation nData in target)
            {
                // Second pass appends normal-priority items in input order; an item with any other
                // priority value is left out of the result.
                if (nData.Dictation.PriorityStatus == DSS.DssFormat.DssPriorityStatus.ddpsNormal)
                {
                    sortedList.Add(nData);
                }
            }
            // Example: input [N1, H1, N2, H2] gives [H1, H2, N1, N2].
            return sortedList;
        }

        /// <summary>
        /// 中央値(経過時間、フォルダ、デバイス情報)を更新する
        /// </summary>
        private List<NotifyDictation> MergeDictationList(List<NotifyDictation> target, List<NotifyDictation> add)
        {
            // A fresh list is returned, so the window's current list is not modified in place.
            List<NotifyDictation> list = new List<NotifyDictation>();
            if (target == null || add == null)
            {
                // With a null input, the result is an empty list, which the caller assigns to the
                // window as its new list.
                return list;
            }

            // Copies the window's entries first; new entries are appended after them.
            list.AddRange(target);

            foreach (NotifyDictation newData in add)
            {
                // Linear search by GUID; when no entry matches, index ends equal to list.Count.
                int index = 0;

                for (; index < list.Count; index++)
                {
                    if (list[index].Dictation.GUID == newData.Dictation.GUID)
                    {
                        break;
                    }
                }
                // A match counts as existing only inside the first target.Count positions; a GUID
                // not found has index equal to list.Count, which is at least target.Count, so it
                // is appended.
                if (index < target.Count)
                {
                    // フォルダ以下にファイルのパスがある場合もしくはファイル名がある場合は更新する。
                    if (newData.Folder.Path.ToLower() != list[index].Folder.Path.ToLower() ||
                        newData.Dictation.FileName.ToLower() != list[index].Dictation.FileName.ToLower())
                    {
                        // The replacement moves to the end of the list; the caller re-sorts by
                        // priority afterwards.
                        list.RemoveAt(index);
                        list.Add(newData);
                    }
                }
                else
                {
                    // New GUID: appended to the merged list.
                    list.Add(newData);
                }
            }

            return list;
        }
        #region タイマー
        /// <summary>
        /// options保持時間から一定時間経過でOption更新
        /// </summary>
        private void timerOption_Tick(object sender, EventArgs e)
        {
            // Installation is checked on every option tick, so uninstalling a component stops its
            // polling.
            if (NotificationCommon.IsInstalled(Mode.TM))
            {
                // 必要なら設定を取る
                this.optionTM.GetLatestSetting();
                // CheckInterval is compared directly with Interval, so both are in milliseconds;
                // the timer is touched only when something changed.
                if (this.optionTM.Enabled != this.timerNotifyTM.Enabled ||
                    this.optionTM.CheckInterval != this.timerNotifyTM.Interval)
                {
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "(TM)Change Setting: Enable   = {0}", this.optionTM.Enabled);
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "(TM)Change Setting: Interval = {0}ms", this.optionTM.CheckInterval);
                    // Enabled and interval follow the option values.
                    this.timerNotifyTM.Enabled = this.optionTM.Enabled;
                    this.timerNotifyTM.Interval = this.optionTM.CheckInterval;
                }
            }
            else
            {
                // Stops TM polling while TM is not installed.
                this.timerNotifyTM.Enabled = false;
            }

            // Same refresh logic for DM, run independently of TM.
            if (NotificationCommon.IsInstalled(Mode.DM))
            {
                // 必要なら設定を取る
                this.optionDM.GetLatestSetting();
                // Compares DM options with the DM timer's current state.
                if (this.optionDM.Enabled != this.timerNotifyDM.Enabled ||
                    this.optionDM.CheckInterval != this.timerNotifyDM.Interval)
                {
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "(DM)Change Setting: Enable   = {0}", this.optionDM.Enabled);
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "(DM)Change Setting: Interval = {0}ms", this.optionDM.CheckInterval);
                    // Applies the new DM enable state and interval.
                    this.timerNotifyDM.Enabled = this.optionDM.Enabled;
                    this.timerNotifyDM.Interval = this.optionDM.CheckInterval;
                }
            }
            else
            {
                // Stops DM polling while DM is not installed.
                this.timerNotifyDM.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// 通知ウィンドウを表示
        /// </summary>
        private void ShowNotificationWindow(NotificationWindowBase dialog)
        {
            // Callers already hold this lock; a C# lock can be re-entered by the same thread, so
            // this nested lock does not block.
            lock (this.objLockWindow)
            {
                try
                {
                    // Logged and skipped; the Show call below is not reached because return leaves
                    // the lock block.
                    if (dialog == null)
                    {
                        OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "dialog == null");
                        return;
                    }

                    // Holds all three window fields, including nulls and the dialog itself; both
                    // are skipped in the loop.
                    List<NotificationWindowBase> dialogList = new List<NotificationWindowBase>();
                    dialogList.Add(this.windowDM);
                    dialogList.Add(this.windowTM);
                    dialogList.Add(this.windowSR);

                    // The dialog picks its starting position by itself first.
                    dialog.SetDisplayInformation();
                    bool isOk;
                    // Repeats until no other open window has the same right edge (X+Width) and
                    // bottom edge (Y+Height) as the dialog.
                    do
                    {
                        isOk = true;
                        foreach (NotificationWindowBase reservedDialog in dialogList)
                        {
                            // 表示予約済みのダイアログ
                            if (reservedDialog != null && reservedDialog != dialog)
                            {
                                // 左下が一致している場合
                                if (reservedDialog.Location.X + reservedDialog.Width == dialog.Location.X + dialog.Width &&
                                    reservedDialog.Location.Y + reservedDialog.Height == dialog.Location.Y + dialog.Height)
                                {
                                    // 通知ウィンドウが完全に画面内に入っていないと感じです。
                                    isOk = false;
                                    // Asks the dialog to place itself using the other window's top
                                    // and height, moving it away from the shared corner.
                                    dialog.SetDisplayInformation(reservedDialog.Location.Y, reservedDialog.Height);

                                    // If the corner moved, leave the foreach with isOk false so
                                    // the do loop checks the new position against every window
                                    // again.
                                    if (reservedDialog.Location.X + reservedDialog.Width != dialog.Location.X + dialog.Width)
                                    {
                                        break;
                                    }
                                    else if (reservedDialog.Location.Y + reservedDialog.Height != dialog.Location.Y + dialog.Height)
                                    {
                                        break;
                                    }
                                    // 通知ウィンドウのサイズが変わらない場合。きっと画面内に入ったと考えます。
                                    isOk = true;
                                    // The corner did not move, so isOk is set back to true, which
                                    // ends the do loop instead of repeating the same placement
                                    // forever.
                                    break;
                                }
                            }
                        }
                    } while (!isOk);
                }
                catch (Exception e)
                {
                    // A positioning failure is logged, and the dialog is still shown at its
                    // current position.
                    OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログのLocation設定", e);
                }
                try
                {
                    // Shown even when positioning failed.
                    dialog.Show();
                }
                catch (Exception e)
                {
                    OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログの表示", e);
                }
            }
        }

        /// <summary>
        /// 子通知ウィンドウが破棄された時
        /// </summary>
        private void notificationWindow_FormClosed(Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Takes the same lock as the notify methods, so a field is never cleared while a merge
            // into that window is running.
            lock (this.objLockWindow)
            {
                try
                {
                    // The sender's type selects which field to release; only the three
                    // notification windows subscribe to this handler.
                    if (sender is NotificationWindowTM)
                    {
                        this.windowTM.Dispose();
                        // Setting null makes the next TM notification create a new window instead
                        // of merging into a closed one.
                        this.windowTM = null;
                    }

                    if (sender is NotificationWindowDM)
                    {
                        this.windowDM.Dispose();
                        // Releases the DM field in the same way.
                        this.windowDM = null;
                    }

                    if (sender is NotificationWindowSR)
                    {
                        this.windowSR.Dispose();
                        // Releases the shared SR field in the same way.
                        this.windowSR = null;
                    }
                }
                catch (Exception exception)
                {

                    // A disposal failure is logged, and the other fields are left as they were.
                    OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログの破棄", exception);
                }
            }
        }

        /// <summary>
        /// 音声通知
        /// </summary>
        private void PlaySound(DSS.PlayerLib.SimplePlayer player, string soundFile)
        {
            // Any playback failure is logged and does not stop the popup that follows.
            try
            {
                // 通知音が存在しない場合、終了
                if (!System.IO.File.Exists(soundFile))
                {
                    // A missing sound file is skipped without a log entry.
                    return;
                }

                OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "音声通知");

                // An empty name means there is no usable output device, so nothing is played.
                string speaker = this.GetSelectedSpeaker();
                if (!String.IsNullOrEmpty(speaker))
                {
                    // Stops any sound that is playing before switching the output device and
                    // opening the new file.
                    player.Stop();
                    player.SetSpeakerDevice(speaker);

                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Selected Speaker: {0}", speaker);

                    player.OpenFile(soundFile);
                    player.PlayAfterClose = true;
                    // Starts playback of the file opened above.
                    player.Play();
                }
            }
            catch (Exception e)
            {
                // Logs any playback failure without rethrowing.
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "音声通知", e);
            }
        }

        /// <summary>
        /// 共通の未通知(になったSR)(指示状態or工程状態が未通知かつ変更があったSR)を検索
        /// </summary>
        /// <param name="dictation">ディクテーション</param>
        /// <param name="option">完了通知設定</param>
        /// <param name="notified">OUT 通知済みならvalidになる</param>
        /// <returns>true：絞込み条件に合致したディクテーション / false：絞込み条件に合致しないディクテーション</returns>
        private bool IsNewlyCompletedSR(DictationReference dictation, NotificationOption option, out bool notified)
        {
            // The out value tells the caller the GUID is already in the SR record, so the caller
            // copies it into the new record and it stays marked as notified.
            notified = this.notifiedDataSR.AlreadyNotified(dictation.GUID);
            if (notified)
            {
                // An already-recorded SR item is never reported again.
                return false;
            }
            //選択されているのが高優先度だけ→高優先度でなかったら対象外
            if (option.HighPriority && dictation.PriorityStatus != DSS.DssFormat.DssPriorityStatus.ddpsHigh)
            {
                return false;
            }

            //割当済みのみ通知には対応しない
            if ((dictation.DictationProcess == DictationProcess.dpDictationandEdit)
                && (dictation.DictationStatus == DictationStatus.dsFinished))
            {
                return true;
            }

            // All other states are neither reported nor recorded.
            return false;
        }

        /// <summary>
        /// 共通の未通知のSRを通知
        /// </summary>
        /// <param name="list">通知対象の文書リスト</param>
        private void NotifyNewlyCompletedSR(List<NotifyDictation> list)
        {
            // Neither a sound nor a window is produced when there is nothing to report.
            if (list == null || list.Count == 0)
            {
                OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "通知対象は無い");
                return;
            }

            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "通知対象あり");
            bool isInstalledTM = NotificationCommon.IsInstalled(Mode.TM);
            // Uses the TM options whenever TM is installed and the DM options otherwise; for
            // example, with both installed, the sound, popup and auto-close settings come from
            // optionTM.
            NotificationOption op = optionDM;
            if (isInstalledTM)
            {
                op = optionTM;
            }

            if (op.IsPlaySound)
            {
                // Always plays through playerTM, whichever option object was chosen.
                PlaySound(this.playerTM, op.SoundFile);
            }

            try
            {
                // The popup depends only on IsPopup; the sound above has already played whether or
                // not a popup is shown.
                if (op.IsPopup)
                {
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログ表示");
                    lock (this.objLockWindow)
                    {
                        // Fixed column set used when TM is not installed.
                        List<ColumnItem> dm_sr = new List<ColumnItem>() { ColumnItem.PriorityLevel, ColumnItem.FileName, ColumnItem.AuthorID, ColumnItem.Folder, ColumnItem.Received };
                        // No SR window is open, so one is created; otherwise the new items are
                        // merged into the open one.
                        if (this.windowSR == null)  // 通知ウィンドウが存在していなかった場合
                        {
                            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "NotificationWindow Create");

                            UsrWcNotificationWindow window;
                            if (isInstalledTM)
                            {
                                // The window template comes from the option manager of the chosen
                                // side.
                                OptionManagerWrapperTM.GetOptionManager().GetUsrWcNotificationWindow(out window);
                            }
                            else
                            {
                                OptionManagerWrapperDM.GetOptionManager().GetUsrWcNotificationWindow(out window);
                            }

                            // Created while the lock is held, so the FormClosed handler cannot
                            // clear the field halfway through setup.
                            this.windowSR = new NotificationWindowSR(window);

                            // The handler disposes the window and sets windowSR back to null when
                            // it closes.
                            this.windowSR.FormClosed += new System.Windows.Forms.FormClosedEventHandler(notificationWindow_FormClosed);

                            // Set only when the window is created; a window that is already open
                            // keeps its earlier color.
                            this.windowSR.HighPriorityColor = op.HighPriorityDictationColor;

                            // The TM display items when TM is installed, otherwise the fixed DM
                            // set above.
                            this.windowSR.DisplayColumn = (isInstalledTM) ? optionTM.DisplayItemList : dm_sr;
                            // High-priority items are listed first.
                            this.windowSR.DictationList = this.SortDictationList(list);  // できる限り制御中のスレッド外ではコレクションにアクセスしない

                            //値が0のときは自動で閉じない
                            this.windowSR.AutoCloseTime = (op.AutoClosing) ? op.AutoClosingTime : 0;

                            // Positions the window away from the other notification windows and
                            // shows it.
                            this.ShowNotificationWindow(this.windowSR);
                        }
                        else
                        {
                            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "NotificationWindow Exist");

                            // Adds new GUIDs and replaces entries whose folder or file name
                            // changed.
                            List<NotifyDictation> dictation = MergeDictationList(this.windowSR.DictationList, list);
                            // Columns are refreshed on every merge, so a changed option shows up
                            // in the open window.
                            this.windowSR.DisplayColumn = (isInstalledTM) ? optionTM.DisplayItemList : dm_sr;
                            // The merged list is re-sorted by priority before it replaces the
                            // window's list.
                            this.windowSR.DictationList = this.SortDictationList(dictation);  // できる限り制御中のスレッド外ではコレクションにアクセスしない

                            //値が0のときは自動で閉じない
                            this.windowSR.AutoCloseTime = (op.AutoClosing) ? op.AutoClosingTime : 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while building or updating the window is logged; the sound has already
                // played.
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログ表示", e);
            }
        }


        /// <summary>
        /// TM用 定期チェック処理
        /// </summary>
        private void timerNotifyTM_Tick(object sender, System.EventArgs e)
        {
            // N.B.: This method is re-entrant because it is called from a Windows Forms
            //       Timer which will call any of its registered event handlers regardless
            //       of whether or not previous invocations of the handler are still pending.
            //       If that were to happen (which will hopefully not occur if we keep up-to-date
            //       with operating system events), the Notification window will be logically
            //       but not physically re-entrant and will have all of it state corrupted.
            //       We stop the Timer whilst the method body is not finished to prevent
            //       that from happening.
            this.timerNotifyTM.Stop();

            // While isFirstTickTM is true, the tick replaces the 5000 ms startup interval with the
            // configured CheckInterval before the timer restarts.
            if (this.isFirstTickTM)
            {
                this.timerNotifyTM.Interval = this.optionTM.CheckInterval;
            }

            // Logs the TM settings this scan will use, one per line.
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: EveryTimeRF      = {0}", this.optionTM.EveryTimeRecordingFinished);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: HighPriorityOnly = {0}", this.optionTM.HighPriority);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: ShowDialog       = {0}", this.optionTM.IsPopup);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: PlaySound        = {0}", this.optionTM.IsPlaySound);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: SoundFile        = {0}", (this.optionTM.SoundFile != null) ? this.optionTM.SoundFile : String.Empty);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: NoTmProcess      = {0}", this.optionTM.SupportBackground);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: AutoClosing      = {0}", this.optionTM.AutoClosing);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: AutoClosingTime  = {0}ms", this.optionTM.AutoClosingTime);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: DisplayItem      = {0}", this.optionTM.DisplayItemList);

            // With background monitoring on, both checks run whether or not any process is
            // running.
            bool enableNotifyNewlyArrived = true;
            bool enableNotiryCompletedSR = true;
            // With background monitoring off, each check runs only while the related application
            // holds its named mutex.
            if (!this.optionTM.SupportBackground)
            {
                //バックグラウンド監視OFF かつ TMが起動中
                bool isExecutingTM = NotificationCommon.IsExecuting("TRANSCRIPTION_MUTEX");
                //バックグラウンド監視OFF かつ DMが起動中
                bool isExecutingDM = NotificationCommon.IsExecuting("MINOZA-DICTATION");
                // New arrivals are checked only while the TM application is running.
                enableNotifyNewlyArrived = isExecutingTM;
                // SR completions are checked while either application runs; for example, DM
                // running and TM not running gives false for arrivals and true for SR.
                enableNotiryCompletedSR = isExecutingTM || isExecutingDM;
            }

            // When neither check applies, the scan is skipped and the records are left untouched.
            if (enableNotifyNewlyArrived || enableNotiryCompletedSR)
            {
                this.CheckNewlyArrivingDictation(enableNotifyNewlyArrived, enableNotiryCompletedSR);
            }
            // Restarted after the scan, so the next tick comes a full interval after the scan
            // ends.
            this.timerNotifyTM.Start();
        }

        /// <summary>
        /// 新規着信を検索
        /// </summary>
        /// <param name="enableNotifyNewlyArrived">新着通知を行うか</param>
        /// <param name="enableNotiryCompletedSR">SR完了通知を行うか</param>
        private void CheckNewlyArrivingDictation(bool enableNotifyNewlyArrived, bool enableNotiryCompletedSR)
        {
            // Scans the TM check folders and keeps separate records for new arrivals and SR
            // completions.
            OutLog.Debug(System.Reflection.MethodBase.GetCurrentMethod(), String.Empty);

            // The folder list comes from the TM options.
            List<NotifyFolder> notifyFolders = this.optionTM.CheckFolder;

            // A null list tells CheckNewlyArriveFolder to skip that check.
            List<NotifyDictation> list = (enableNotifyNewlyArrived) ? new List<NotifyDictation>() : null;
            List<NotifyDictation> completedSRList = (enableNotiryCompletedSR) ? new List<NotifyDictation>() : null;

            // The SR record is loaded only when the SR check runs, and the collection for this
            // scan starts empty.
            if (enableNotiryCompletedSR)
            {
                this.notifiedDataSR.Load();
                this.newNotifiedDataSR.Clear();
            }
            // The new-arrival record is loaded and its new set cleared the same way.
            if (enableNotifyNewlyArrived)
            {
                this.notifiedDataTM.Load();
                this.newNotifiedDataTM.Clear();
            }
            // Each folder adds to the same two lists and records.
            foreach (NotifyFolder notifyFolder in notifyFolders)
            {
                CheckNewlyArriveFolder(notifyFolder, notifyFolder.Path, ref list, ref completedSRList);
            }

            if (enableNotiryCompletedSR)
            {
                // Saved only for a check that ran, so a disabled check leaves its record file
                // unchanged.
                this.newNotifiedDataSR.Save();
            }
            if (enableNotifyNewlyArrived)
            {
                // Saves the new-arrival record gathered in this scan.
                this.newNotifiedDataTM.Save();
            }
            // All four records are emptied after saving to free memory; the next scan loads them
            // again from file.
            this.notifiedDataSR.Clear();
            this.newNotifiedDataSR.Clear();
            this.notifiedDataTM.Clear();
            this.newNotifiedDataTM.Clear();
            GC.Collect();

            // SR completions are reported before new arrivals, so their sound and window come
            // first.
            NotifyNewlyCompletedSR(completedSRList);

            // Reports new arrivals through the TM sound and window.
            NotifyNewlyArrivedDictation(list);
            list = null;
            completedSRList = null;

            // Collects again after the lists are released.
            GC.Collect();
        }

        /// <summary>
        /// 新着ディクテーションを通知し、使用した通知データを削除
        /// </summary>
        /// <param name="list">通知対象の文書リスト</param>
        private void NotifyNewlyArrivedDictation(List<NotifyDictation> list)
        {
            // Nothing is played or shown when there is nothing new.
            if (list == null || list.Count == 0)
            {
                OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "通知対象は無い");
                return;
            }
            else
            {
                OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "通知対象あり");
            }

            // The sound plays whether or not a popup is shown.
            if (this.optionTM.IsPlaySound)
            {
                PlaySound(this.playerTM, this.optionTM.SoundFile);
            }

            try
            {
                // The popup depends only on IsPopup.
                if (this.optionTM.IsPopup)
                {
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログ表示");
                    lock (this.objLockWindow)
                    {
                        // No TM window is open, so one is created; otherwise the new items are
                        // merged into the open one.
                        if (this.windowTM == null)  // 通知ウィンドウが存在していなかった場合
                        {
                            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "NotificationWindow Create");

                            UsrWcNotificationWindow window;
                            // The window template comes from the TM option manager.
                            OptionManagerWrapperTM.GetOptionManager().GetUsrWcNotificationWindow(out window);

                            // Created while the lock is held.
                            this.windowTM = new NotificationWindowTM(window);

                            // On close, the handler disposes the window and sets windowTM back to
                            // null.
                            this.windowTM.FormClosed += new System.Windows.Forms.FormClosedEventHandler(notificationWindow_FormClosed);

                            // Early auto-close value; it is assigned again below, after the list,
                            // where 0 is used when AutoClosing is off.
                            if (this.optionTM.AutoClosing && this.optionTM.AutoClosingTime > 0)
                            {
                                this.windowTM.AutoCloseTime = this.optionTM.AutoClosingTime;
                            }
                            // Color and columns come from the TM options current at creation time.
                            this.windowTM.HighPriorityColor = this.optionTM.HighPriorityDictationColor;
                            this.windowTM.DisplayColumn = this.optionTM.DisplayItemList;
                            // High-priority items are listed first.
                            this.windowTM.DictationList = this.SortDictationList(list);  // できる限り制御中のスレッド外ではコレクションにアクセスしない


                            //値が0のときは自動で閉じない
                            this.windowTM.AutoCloseTime = (this.optionTM.AutoClosing) ? this.optionTM.AutoClosingTime : 0;

                            // Positions and shows the new window.
                            this.ShowNotificationWindow(this.windowTM);
                        }
                        else
                        {
                            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "NotificationWindow Exist");

                            // Combines the open window's entries with the new items, matched by
                            // GUID.
                            List<NotifyDictation> dictation = MergeDictationList(this.windowTM.DictationList, list);
                            // Columns follow the current TM options on every merge.
                            this.windowTM.DisplayColumn = this.optionTM.DisplayItemList;
                            // The merged list is re-sorted before it replaces the window's list.
                            this.windowTM.DictationList = this.SortDictationList(dictation);  // できる限り制御中のスレッド外ではコレクションにアクセスしない

                            //値が0のときは自動で閉じない
                            this.windowTM.AutoCloseTime = (this.optionTM.AutoClosing) ? this.optionTM.AutoClosingTime : 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A window failure is logged; the sound has already played.
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログ表示", e);
            }
        }

        /// <summary>
        /// TM用 新規着信フォルダから検索
        /// </summary>
        /// <param name="folder">新着チェックフォルダ情報</param>
        /// <param name="folderPath">新着チェックパス</param>
        /// <param name="list">新着文書検索結果リスト</param>
        /// <param name="completedSRList">SR完了文書検索結果リスト</param>
        private void CheckNewlyArriveFolder(NotifyFolder folder, string folderPath, ref List<NotifyDictation> list, ref List<NotifyDictation> completedSRList)
        {
            // A null folder or path is logged, and that folder is skipped.
            if (folder == null || folderPath == null)
            {
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "引数がnull");
                return;
            }

            // Logs which folder is being scanned.
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Check Folder : " + folder.Name);
            try
            {
                // XMLがある時は、xmlファイルだけ探せばよしとするが、常にFileIO.FileSystem.GetFiles(folderPath)で取得しているため、同じ。
                string[] sfiles = System.IO.Directory.EnumerateFiles(folderPath).ToArray();
                // Files are listed once up front, so the scan works on a snapshot of the folder.
                foreach (string sfile in sfiles)
                {
                    // Case-insensitive, so ".XML" also counts.
                    if (System.IO.Path.GetExtension(sfile).ToLower() != ".xml")
                    {
                        continue;
                    }

                    //ODなら.odsファイルを期待したい
                    string sPath = System.IO.Path.ChangeExtension(sfile, null);

                    // The .xml file is taken as a companion of the file with the same name minus
                    // that extension; for example "a.ds2.xml" pairs with "a.ds2", and an .xml file
                    // without a partner is skipped.
                    if (!System.IO.File.Exists(sPath))  // 単票がないexe/xmlファイルは除く
                    {
                        continue;
                    }

                    //dictationの生成
                    DictationReference dictation = null;

                    // XMLも単票もチェック対象になっているはずなので、このタイミングで実ファイルのチェックを行なう
                    FileOperation.GetDictationFromPath(sPath, out dictation);  // 文書XMLファイルパスから文書を構成

                    //ディクテーション単票情報を取得できなかった場合は、改竄ファイルと考えて除外
                    if (dictation == null || dictation.GUID == Guid.Empty)  // ディクテーション単票情報を取得できなかった場合
                    {
                        // A file that yields no dictation or an empty GUID is skipped with a
                        // warning and never recorded.
                        OutLog.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Get dictation failed");
                        continue;
                    }

                    // A non-null list means the SR check is enabled for this scan.
                    if (completedSRList != null)
                    {
                        bool notified;
                        // The SR test uses the TM options.
                        bool isTarget = this.IsNewlyCompletedSR(dictation, this.optionTM, out notified);  // 未通知のSR検索
                        if (isTarget)
                        {
                            // Reported in this scan.
                            completedSRList.Add(new NotifyDictation(folder, dictation));
                        }

                        // Reported and previously recorded GUIDs both go into the new record, so
                        // they stay marked as notified after the save.
                        if (notified || isTarget)
                        {
                            this.newNotifiedDataSR.Add(dictation.GUID);
                        }
                    }

                    // A non-null list means the new-arrival check is enabled.
                    if (list != null)
                    {
                        // チェック対象のフォルダからディクテーションを一つ習得したので、新着かどうかの検索メソッドを呼ぶ。
                        bool notified;
                        // Checks the TM record and options.
                        bool isTarget = this.IsNewlyArrived(dictation, out notified);  // 新着検索
                        if (isTarget)
                        {
                            // Queued for the new-arrival notification.
                            list.Add(new NotifyDictation(folder, dictation));
                        }

                        // Keeps the GUID in the new-arrival record.
                        if (notified || isTarget)
                        {
                            this.newNotifiedDataTM.Add(dictation.GUID);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends the scan of this folder only; items already collected stay in
                // the lists, and files not yet reached are not added to the new records in this
                // scan.
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), String.Empty, e);
                return;
            }
        }

        /// <summary>
        /// 新着ディクテーション(新規作成・指示状態が通知済みか未割当)を検索
        /// </summary>
        /// <param name="dictation">ディクテーション</param>
        /// <param name="notified">OUT 通知済みならvalidになる</param>
        /// <returns>true：絞込み条件に合致したディクテーション / false：絞込み条件に合致しないディクテーション</returns>
        private bool IsNewlyArrived(DictationReference dictation, out bool notified)
        {
            // The out value lets the caller keep this GUID in the new record.
            notified = this.notifiedDataTM.AlreadyNotified(dictation.GUID);
            // A recorded item is reported again only when EveryTimeRecordingFinished is on and the
            // item is in the dictation process with finished status; any other recorded item is
            // skipped.
            if (notified)
            {
                //通知記録済みデータでも通知するかのチェックボックスがオンならば通知するかの処理を好こなう
                if (!this.optionTM.EveryTimeRecordingFinished ||
                    dictation.DictationProcess != DictationProcess.dpDictation ||
                    dictation.DictationStatus != DictationStatus.dsFinished)
                {
                    // Already recorded and not eligible for a repeat report.
                    return false;
                }
            }
            // When only high priority is wanted, only normal-priority items are excluded; other
            // priority values still pass.
            if (this.optionTM.HighPriority && dictation.PriorityStatus == DSS.DssFormat.DssPriorityStatus.ddpsNormal)
            {
                return false;
            }
            // New, or eligible for a repeat report, and matches the priority filter.
            return true;
        }

        /// <summary>
        /// DM用 作成文書・着信文書の中で業務完了した文書があるか検索
        /// また、通知したものを記録する。
        /// </summary>
        /// <param name="enableNotifyCompletedTranscription"></param>
        /// <param name="enableNotifyCompletedSR"></param>
        private void CheckCompletedDictation(bool enableNotifyCompletedTranscription, bool enableNotifyCompletedSR)
        {
            // Scans the DM download and sent-items folders for completed work.
            OutLog.Debug(System.Reflection.MethodBase.GetCurrentMethod(), String.Empty);

            // Download folders use the author and completion test in
            // IsNewlyCompletedTranscription.
            List<NotifyFolder> folders = this.optionDM.DownloadFolder;
            // Sent-items folders use the link-file test.
            List<NotifyFolder> sentItems = this.optionDM.SentItemsFolder;
            // Left null when a check is off, which tells CheckCompletedFolder to skip it.
            List<NotifyDictation> list = null;
            List<NotifyDictation> completedSRList = null;

            // Loads the shared SR record only when the DM loop handles SR.
            if (enableNotifyCompletedSR)
            {
                completedSRList = new List<NotifyDictation>();
                this.notifiedDataSR.Load();
                this.newNotifiedDataSR.Clear();
            }

            // Loads the DM record and starts an empty collection for this scan.
            if (enableNotifyCompletedTranscription)
            {
                list = new List<NotifyDictation>();
                this.notifiedDataDM.Load();
                this.newNotifiedDataDM.Clear();
            }

            // Each download folder is scanned in download mode.
            foreach (NotifyFolder folder in folders)
            {
                CheckCompletedFolder(CheckMode.DownloadFolder, folder, folder.Path, ref list, ref completedSRList);
            }
            // Each sent-items folder is scanned in sent-items mode.
            foreach (NotifyFolder folder in sentItems)
            {
                CheckCompletedFolder(CheckMode.SentItemsFolder, folder, folder.Path, ref list, ref completedSRList);
            }

            // Saves the SR record only when the SR check ran.
            if (enableNotifyCompletedSR)
            {
                this.newNotifiedDataSR.Save();
            }

            // Saves the DM record only when the transcription check ran.
            if (enableNotifyCompletedTranscription)
            {
                newNotifiedDataDM.Save();
            }
            // All four records are emptied to free memory; the next scan reloads them.
            this.notifiedDataSR.Clear();
            this.newNotifiedDataSR.Clear();
            this.notifiedDataDM.Clear();
            this.newNotifiedDataDM.Clear();
            GC.Collect();

            // SR completions are reported before completed transcriptions.
            NotifyNewlyCompletedSR(completedSRList);
            // Reports completed transcriptions through the DM sound and window.
            NotifyNewlyCompletedTranscription(list);
            list = null;
            completedSRList = null;

            // Collects again after the lists are released.
            GC.Collect();
        }

        /// <summary>
        /// DM counterpart of CheckNewlyArriveFolder: it pairs and parses files the same way, tests
        /// SR against optionDM, and tests completion according to checkMode.
        /// </summary>
        private void CheckCompletedFolder(CheckMode checkMode, NotifyFolder folder, string folderPath, ref List<NotifyDictation> list, ref List<NotifyDictation> completedSRList)
        {
            // A null folder or path is logged, and that folder is skipped.
            if (folder == null || folderPath == null)
            {
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "引数がnull");
                return;
            }

            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Check Folder : " + folder.Name);
            try
            {
                // XMLがある時は、xmlファイルだけ探せばよしとするが、常にFileIO.FileSystem.GetFiles(folderPath)で取得しているため、同じ。
                string[] sfiles = System.IO.Directory.EnumerateFiles(folderPath).ToArray();
                // Works on a snapshot taken before the loop.
                foreach (string sfile in sfiles)
                {
                    //ODなら.odsファイルを期待したい
                    if (System.IO.Path.GetExtension(sfile).ToLower() != ".xml")
                    {
                        // Files other than .xml are ignored.
                        continue;
                    }
                    // Strips the final .xml to find the partner file.
                    string sPath = System.IO.Path.ChangeExtension(sfile, null);
                    // An .xml file without a partner is skipped.
                    if (!System.IO.File.Exists(sPath))  // 単票がないexe/xmlファイルは除く
                    {
                        continue;
                    }

                    DictationReference dictation = null;

                    // Builds the dictation from the partner file's path.
                    FileOperation.GetDictationFromPath(sPath, out dictation);  // 文書XMLファイルパスから文書を構成

                    // Files that cannot be parsed are skipped and never recorded.
                    if (dictation == null || dictation.GUID == Guid.Empty)  // ディクテーション単票情報を取得できなかった場合
                    {
                        OutLog.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Get dictation failed");
                        continue;
                    }

                    // Runs only when the DM loop handles SR this scan.
                    if (completedSRList != null)
                    {
                        bool notified;
                        // The SR test uses the DM options.
                        bool isTarget = this.IsNewlyCompletedSR(dictation, this.optionDM, out notified);  // 未通知のSR検索
                        if (isTarget)
                        {
                            completedSRList.Add(new NotifyDictation(folder, dictation));
                        }

                        // Keeps the GUID in the shared SR record.
                        if (notified || isTarget)
                        {
                            this.newNotifiedDataSR.Add(dictation.GUID);
                        }
                    }

                    // Runs only when the transcription check is enabled.
                    if (list != null)
                    {
                        bool notified;
                        // The test depends on whether this folder came from the download list or
                        // the sent-items list.
                        bool isTarget = this.IsNewlyCompletedTranscription(dictation, checkMode, out notified);  // 新着検索
                        if (isTarget)
                        {
                            list.Add(new NotifyDictation(folder, dictation));
                        }
                        // Keeps the GUID in the DM record.
                        if (notified || isTarget)
                        {
                            this.newNotifiedDataDM.Add(dictation.GUID);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends only this folder's scan; earlier results stay in the lists.
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), String.Empty, e);
                return;
            }
        }

        /// <summary>
        /// DM用 定期チェック処理
        /// </summary>
        private void timerNotifyDM_Tick(object sender, System.EventArgs e)
        {
            // N.B.: This method is re-entrant because it is called from a Windows Forms
            //       Timer which will call any of its registered event handlers regardless
            //       of whether or not previous invocations of the handler are still pending.
            //       If that were to happen (which will hopefully not occur if we keep up-to-date
            //       with operating system events), the Notification window will be logically
            //       but not physically re-entrant and will have all of it state corrupted.
            //       We stop the Timer whilst the method body is not finished to prevent
            //       that from happening.
            this.timerNotifyDM.Stop();

            // While isFirstTickDM is true, the tick replaces the 10 s startup interval with the
            // configured CheckInterval.
            if (this.isFirstTickDM)
            {
                this.timerNotifyDM.Interval = this.optionDM.CheckInterval;
            }

            // Logs the DM settings this scan will use.
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: HighPriorityOnly = {0}", this.optionDM.HighPriority);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: ShowDialog       = {0}", this.optionDM.IsPopup);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: PlaySound        = {0}", this.optionDM.IsPlaySound);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: SoundFile        = {0}", (this.optionDM.SoundFile != null) ? this.optionDM.SoundFile : String.Empty);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: Background       = {0}", this.optionDM.SupportBackground);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: AutoClosing      = {0}", this.optionDM.AutoClosing);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: AutoClosingTime  = {0}ms", this.optionDM.AutoClosingTime);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: DisplayItem      = {0}", this.optionDM.DisplayItemList);
            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Setting: AuthorID         = {0}", this.optionDM.AuthorIDs);

            // With background monitoring on, the DM scan runs every tick.
            bool enableNotifyCompletedTranscription = true;
            if (!this.optionDM.SupportBackground)
            {
                // With background monitoring off, the scan runs only while the DM application
                // holds its named mutex.
                enableNotifyCompletedTranscription = NotificationCommon.IsExecuting("MINOZA-DICTATION");
            }

            //二件通知を有効にしている場合に差し込む
            bool enableNotifyCompletedSR = enableNotifyCompletedTranscription;
            // When TM is installed, SR completions are left to the TM loop, so only one loop
            // reports them.
            if (NotificationCommon.IsInstalled(Mode.TM))
            {
                enableNotifyCompletedSR = false;
            }

            // The SR check never runs on its own here; it runs only together with the
            // transcription check.
            if (enableNotifyCompletedTranscription)
            {
                CheckCompletedDictation(enableNotifyCompletedTranscription, enableNotifyCompletedSR);
            }
            // Restarted after the scan, so the next tick comes a full interval after the scan
            // ends.
            this.timerNotifyDM.Start();
        }

        /// <summary>
        /// 作成・着信文書の対象フォルダから(通知されていない)業務完了文書を検索
        /// </summary>
        /// <param name="dictation">ディクテーション</param>
        /// <param name="mode">検索モード</param>
        /// <param name="notified">OUT 通知済みならvalidになる</param>
        /// <returns>true：絞込み条件に合致したディクテーション / false：絞込み条件に合致しないディクテーション</returns>
        private bool IsNewlyCompletedTranscription(DictationReference dictation, CheckMode mode, out bool notified)
        {
            // The out value lets the caller keep this GUID in the DM record.
            notified = this.notifiedDataDM.AlreadyNotified(dictation.GUID);
            if (notified)
            {
                // Already-recorded items are never reported again by the DM check.
                return false;
            }
            // When only high priority is wanted, only normal-priority items are excluded.
            if (this.optionDM.HighPriority && dictation.PriorityStatus == DSS.DssFormat.DssPriorityStatus.ddpsNormal)
            {
                return false;
            }

            // The folder origin decides which completion rule applies.
            switch (mode)
            {
                // Download folders need one of the selected author IDs plus editing process with
                // finished status.
                case CheckMode.DownloadFolder:  // タイプ
                    // 選択されている作成者IDのタイプ文書だけ通知する
                    if (!this.optionDM.AuthorIDs.Contains(dictation.AuthorID))
                    {
                        // Items from authors that are not selected are neither reported nor
                        // recorded.
                        return false;
                    }
                    // For example, an item from a selected author in editing but not yet finished
                    // is not reported, and stays out of the record until it finishes.
                    return dictation.DictationProcess == DictationProcess.dpEditing &&
                           dictation.DictationStatus == DictationStatus.dsFinished;
                // Sent items, and any other mode, count as completed once a link file path is
                // present.
                case CheckMode.SentItemsFolder:  // 送信済み
                default:
                    // A null, empty or whitespace-only path means not completed yet.
                    return !String.IsNullOrWhiteSpace(dictation.LinkFilePath);  // 単票にリンクファイルパスあり
            }
        }

        /// <summary>
        /// 作成・着信文書(の対象フォルダから)の業務完了文書を通知し、使用した通知データを削除
        /// </summary>
        /// <param name="list">通知対象の文書リスト</param>
        private void NotifyNewlyCompletedTranscription(List<NotifyDictation> list)
        {
            // Nothing is played or shown when no item qualifies.
            if (list == null || list.Count == 0)
            {
                OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "通知対象は無い");
                return;
            }
            else
            {
                OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "通知対象あり");
            }

            // The DM sound uses its own player and plays whether or not a popup is shown.
            if (this.optionDM.IsPlaySound)
            {
                PlaySound(this.playerDM, this.optionDM.SoundFile);
            }

            try
            {
                // The popup depends only on IsPopup.
                if (this.optionDM.IsPopup)
                {
                    OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログ表示");
                    lock (this.objLockWindow)
                    {
                        // No DM window is open, so one is created; otherwise the new items are
                        // merged into the open one.
                        if (this.windowDM == null)  // 通知ウィンドウが存在していなかった場合
                        {
                            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "NotificationWindow Create");

                            UsrWcNotificationWindow window;
                            // The window template comes from the DM option manager.
                            OptionManagerWrapperDM.GetOptionManager().GetUsrWcNotificationWindow(out window);

                            // Created while the lock is held.
                            this.windowDM = new NotificationWindowDM(window);

                            // On close, the handler disposes the window and sets windowDM back to
                            // null.
                            this.windowDM.FormClosed += new System.Windows.Forms.FormClosedEventHandler(notificationWindow_FormClosed);

                            // Early auto-close value; it is assigned again below, after the list,
                            // where 0 is used when AutoClosing is off.
                            if (this.optionDM.AutoClosing && this.optionDM.AutoClosingTime > 0)
                            {
                                this.windowDM.AutoCloseTime = this.optionDM.AutoClosingTime;
                            }
                            // Color and columns come from the DM options current at creation time.
                            this.windowDM.HighPriorityColor = this.optionDM.HighPriorityDictationColor;
                            this.windowDM.DisplayColumn = this.optionDM.DisplayItemList;
                            // High-priority items are listed first.
                            this.windowDM.DictationList = this.SortDictationList(list);  // できる限り制御中のスレッド外ではコレクションにアクセスしない

                            //値が0のときは自動で閉じない
                            this.windowDM.AutoCloseTime = (this.optionDM.AutoClosing) ? this.optionDM.AutoClosingTime : 0;

                            // Positions and shows the new window.
                            this.ShowNotificationWindow(this.windowDM);
                        }
                        else
                        {
                            OutLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "NotificationWindow Exist");

                            // Adds new GUIDs and replaces entries whose folder or file name
                            // changed.
                            List<NotifyDictation> dictation = MergeDictationList(this.windowDM.DictationList, list);
                            this.windowDM.DisplayColumn = this.optionDM.DisplayItemList;
                            // The merged list is re-sorted by priority before it replaces the
                            // window's list.
                            this.windowDM.DictationList = this.SortDictationList(dictation);  // できる限り制御中のスレッド外ではコレクションにアクセスしない

                            //値が0のときは自動で閉じない
                            this.windowDM.AutoCloseTime = (this.optionDM.AutoClosing) ? this.optionDM.AutoClosingTime : 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A window failure is logged; the sound has already played.
                OutLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "ダイアログ表示", e);
            }
        }
    }
}
