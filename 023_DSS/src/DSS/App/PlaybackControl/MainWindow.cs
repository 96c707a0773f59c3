/*
 * Hosts either a playback control window or a transcribe bar from a hidden, minimized form that
 * has no taskbar entry, and passes a dictation file named on the command line to whichever of the
 * two exists. The constructor checks the license, picks the view from the module type and the
 * stored display mode, and wires one shared PlayButtonEventOperation into it. Program then sets
 * CommandLines, which checks the path and assigns PlayDictationData. Closing one view can create
 * the other in its place; otherwise the form closes and the message loop ends. Arguments from a
 * later launch arrive through the share data and go through CommandLines again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;

using DSS.WorkflowLib;
using DSS.GUIControlLib;
using DSS.DictationLib;
using DSS.PlayerLib;
using LogType = DSS.GUIControlLib.Log.LogType;

namespace DSS.App.PlaybackControl
{
    /// <summary>
    /// Main Window
    /// </summary>
    public class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            Log.Output(LogType.INFORM, "MainWindow",
                "MainWindow", "コンストラクタが呼ばれました。");
            InitializeComponent();

            // ライセンスチェックを行う
            CommonMethods.LicenseType = CommonMethods.LicenseCheck();
            // The license type found here is kept in CommonMethods.LicenseType. With an IC
            // license, the UDP wrapper's license check is switched on once per process, guarded by
            // the static UDPWrapper.InitCheck flag. A server license sets LMwrapper.LicenseCheck
            // instead.
            if (CommonMethods.LicenseType == CommonMethods.LicenseCheckType.IC_LICENSE)
            {
                if (UDPWrapper.InitCheck == false)
                {
                    CommonMethods.LicenseType = CommonMethods.LicenseCheckType.IC_LICENSE;
                    CommonMethods.GetUDPWrapper().SetLicenseCheck(true);
                    UDPWrapper.InitCheck = true;
                }
            }
            else if (CommonMethods.LicenseType == CommonMethods.LicenseCheckType.SERVER_LICENSE)
            {
                CommonMethods.LicenseType = CommonMethods.LicenseCheckType.SERVER_LICENSE;
                LMwrapper.LicenseCheck = true;
            }

            commandLines = null;
            shareData = null;
            connectionPlayBack = null;
            dictation = null;
            // Passing false only fetches a controller that already exists. When none exists, this
            // stays null, the warning below is shown, and every later device lookup in this class
            // falls back to an empty device array.
            controller = DSS.DeviceOperation.DeviceController.GetInstance(false);	// false=保持のみで生成しない
            // Defaults to auto-play. The -O option of CommandLines can clear it, and both
            // CreatePlaybackControl and CreateTranscribeBar copy it into the view they build.
            autoPlay = true;

            // エラーメッセージの生成
            CommonMethods.CreateErrorMessages();

            // デバイス取得マネージャが非存在なら警告メッセージを表示する。
            if (this.controller == null)
            {
                // デバイス取得マネージャの生成に失敗しました
                System.Windows.Forms.MessageBox.Show(
                    DSS.GUIResourceLib.Glossary.GetString(3112),
                    DSS.GUIResourceLib.Glossary.GetString(2784),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }



            // 再生ボタンイベントを初期化
            this.playButtonEvent = new PlayButtonEventOperation();
            // 共有モード
            this.playButtonEvent.InformationReadOnly = true;
            // The hotkey object and the operation refer to each other, and the type selects the
            // playback-control hotkey set. Both views later subscribe to HotkeyRefresh on this
            // same operation.
            this.playButtonEvent.GuiHotkey = new DSS.GUIControlLib.GUIHotkeys();
            this.playButtonEvent.GuiHotkey.PlaybuttonOperation = this.playButtonEvent;
            this.playButtonEvent.GuiHotkey.Type = DSS.GUIControlLib.GUIHotkeyInfo.HotkeyType.PlaybackControl; ;

            // Device Button Event Converter の取得
            DeviceButtonEventConverter.GetInstance();

            OptionManagement.TranscribeBarDisplayMode mode;

            // In the transcription module, the stored display mode decides the view. Any other
            // module type fixes the mode to Standard, so the playback control window is used.
            if (DSS.GUIControlLib.UtilDataManager.GetInstance().ModuleType ==
                OptionManagement.ModuleType.typeTM)
            {
                Log.Output(LogType.INFORM, "MainWindow",
                    "MainWindow", "TMとして起動されました。");
                // Transcribe Bar表示情報
                OptionManagement.CfgUsTranscribeBar tool =
                    DSS.GUIControlLib.UtilDataManager.GetInstance().CfgTranscribeBar;
                // Without transcribe bar settings, the constructor returns before any view is
                // built and before device notification starts, so both view fields stay null.
                if (tool == null)
                {
                    Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                        "MainWindow", "Transcribe Bar情報（GUI）が取得できませんでした。");
                    this.Close();
                    return;
                }
                // モード（PlaybackControlWindow or TranscribeBar）
                mode = (OptionManagement.TranscribeBarDisplayMode)tool.uiDisplayMode;
            }
            else
            {
                Log.Output(LogType.INFORM, "MainWindow",
                    "MainWindow", "DMとして起動されました。");
                // PlaybackControlWindowとして起動
                mode = OptionManagement.TranscribeBarDisplayMode.Standard;
            }
            Log.Output(LogType.INFORM, "MainWindow",
                "MainWindow", "Dispaly Modeは、{0}です。", mode);

            // Standard builds the playback control window; every other mode value builds the
            // transcribe bar.
            if (mode == OptionManagement.TranscribeBarDisplayMode.Standard)
            {
                // 再生コントロールウィンドウ
                this.CreatePlaybackControl();
            }
            else
            {
                // Transcribe Bar
                this.CreateTranscribeBar();
            }

            // デバイス状態監視を開始する
            if (this.controller != null)
            {
                // Notification starts only after the view has taken its device from the
                // controller's list.
                this.controller.StartDeviceNotify();
            }
        }

        /// <summary>
        /// コマンドライン情報を取得/設定する
        /// </summary>
        public string[] CommandLines
        {
            get
            {
                return this.commandLines;
            }
            // Parses the argument array. Element 1 is either -O (open without auto-play) or -P
            // (open and play), with the path in element 2; otherwise element 1 is the path itself.
            // Each failed check logs, shows an error box and returns without touching
            // PlayDictationData, which Program reads to decide whether to run. Example: {exe, -P,
            // "C:\d\a.dss"} with quotes strips them, accepts .dss, sets FolderPath to C:\d and
            // loads the dictation.
            set
            {
                // コマンドライン情報を取得
                this.commandLines = value;
                // コマンドラインが指定されていない
                if (this.commandLines.Length <= 1)
                {
                    // Element 0 is never read as a path, so an array with one element means no
                    // file was given.
                    Log.Output(LogType.RELEASE_ERROR, "MainWindow", "CommandLines",
                        "コマンドラインが指定されていません。");
                    // 入力ファイルが指定されていません
                    System.Windows.Forms.MessageBox.Show(
                        DSS.GUIResourceLib.Glossary.GetString(2828),
                        DSS.GUIResourceLib.Glossary.GetString(1165),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                // コマンドラインの情報を取得
                string strPath = "";
                // String.Compare with ignoreCase true also matches -o and -p.
                if (String.Compare(this.commandLines[1], "-O", true) == 0)
                {
                    // 「開く」オプションで起動
                    Log.Output(LogType.INFORM, "MainWindow",
                        "CommandLines", "「開く」オプションで起動。");
                    // 自動再生OFF
                    if (this.playBackControl != null)
                    {
                        this.playBackControl.AutoPlay = false;
                        this.autoPlay = false;
                    }
                    // 自動再生OFF
                    if (this.transcribeBar != null)
                    {
                        this.transcribeBar.AutoPlay = false;
                        this.autoPlay = false;
                    }
                    // With -O or -P but no third element, the path is empty, and the extension
                    // check below rejects it.
                    strPath = this.commandLines.Length > 2 ? this.commandLines[2] : "";
                }
                else if (String.Compare(this.commandLines[1], "-P", true) == 0)
                {
                    // 「再生」オプションで起動
                    Log.Output(LogType.INFORM, "MainWindow",
                        "CommandLines", "「再生」オプションで起動。");
                    // 自動再生ON
                    this.autoPlay = true;
                    if (this.playBackControl != null)
                    {
                        this.playBackControl.AutoPlay = true;
                    }
                    if (this.transcribeBar != null)
                    {
                        this.transcribeBar.AutoPlay = true;
                    }
                    strPath = this.commandLines.Length > 2 ? this.commandLines[2] : "";
                }
                else
                {
                    // 単独起動
                    Log.Output(LogType.INFORM, "MainWindow",
                        "CommandLines", "単独起動。");
                    // Without an option, the second element is taken as the path directly, and no
                    // third element is read.
                    strPath = this.commandLines[1];
                }

                // 出力デバイスが指定されているか否か？
                string[] devices = null;
                this.playButtonEvent.GetSpeakerDevices(out devices, DeviceType.All);
                // A missing output device stops processing only when auto-play is on; opening with
                // -O needs no speaker.
                if (devices.Length == 0 && this.autoPlay == true)
                {
                    Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                        "CommandLines", "自動再生指定で AudioDevice がありません。");
                    // 出力デバイスをシステムコントロールで登録してください
                    System.Windows.Forms.MessageBox.Show(
                        DSS.GUIResourceLib.Glossary.GetString(2829),
                        DSS.GUIResourceLib.Glossary.GetString(1165),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // 最初にDQUOTEがあれば除く
                if (strPath.Length >= 2
                    && strPath.Substring(0, 1) == "\""
                    && strPath.Substring(strPath.Length - 1, 1) == "\"")
                {
                    // A path wrapped in double quotes, such as "C:\d\a.dss", loses both quote
                    // characters. A leading quote with no closing quote is left in place.
                    strPath = strPath.Remove(0, 1);
                    strPath = strPath.Remove(strPath.Length - 1, 1);
                }

                string strExt = "";
                int index = strPath.LastIndexOf('.');
                // index > 0 leaves the extension empty when there is no dot or when the only dot
                // is the first character. An empty extension fails every comparison below. Because
                // the last dot is used, a.b.dss yields .dss.
                if (index > 0)
                {
                    strExt = strPath.Substring(index);
                }
                // Extensions are compared ignoring case, so .DSS or .Wav pass. The $-prefixed
                // forms are accepted alongside the plain ones.
                if (String.Compare(strExt, ".dss", true) != 0
                    && String.Compare(strExt, ".wma", true) != 0
                    && String.Compare(strExt, ".wav", true) != 0
                    && String.Compare(strExt, ".ds2", true) != 0
                    && String.Compare(strExt, ".mp3", true) != 0
                    && String.Compare(strExt, ".$dss", true) != 0
                    && String.Compare(strExt, ".$wav", true) != 0
                    && String.Compare(strExt, ".$wma", true) != 0
                    && String.Compare(strExt, ".$mp3", true) != 0)
                {
                    Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                        "CommandLines", "DSSファイル以外のものが指定されました。");
                    // 入力ファイルが指定されていません
                    System.Windows.Forms.MessageBox.Show(
                        DSS.GUIResourceLib.Glossary.GetString(2828),
                        DSS.GUIResourceLib.Glossary.GetString(1165),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // ファイルの存在を確認する
                string strFilePath = strPath;
                // The existence check runs after the extension check, so a missing file with a bad
                // extension reports the input-file message, not the missing-file one.
                if (!System.IO.File.Exists(strFilePath))
                {
                    Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                        "CommandLines", "ファイルが存在しません。");
                    // ファイルが存在しません
                    System.Windows.Forms.MessageBox.Show(
                        DSS.GUIResourceLib.Glossary.GetString(2830),
                        DSS.GUIResourceLib.Glossary.GetString(1165),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // ディレクトリ区切り位置の取得
                int nSlashPos = strFilePath.LastIndexOf('\\');
                // The folder is cut off at the last backslash, so the path must contain one. A
                // bare name such as a.dss is rejected here even if it exists in the working
                // directory.
                if (nSlashPos == -1)
                {
                    Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                        "CommandLines", "ディレクトリパスが不正です。");
                    // 入力ファイルが指定されていません
                    System.Windows.Forms.MessageBox.Show(
                        DSS.GUIResourceLib.Glossary.GetString(2828),
                        DSS.GUIResourceLib.Glossary.GetString(1165),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // ディレクトリパスはコントロール側で持つ
                if (this.playBackControl != null)
                {
                    // Only the playback control window receives the folder. For C:\d\a.dss this is
                    // C:\d, without a trailing backslash.
                    this.playBackControl.FolderPath = strFilePath.Substring(0, nSlashPos);
                }

                // ファイル名を取得
                string strFileName = strFilePath.Substring(nSlashPos + 1, strFilePath.Length - nSlashPos - 1);

                // 引数で指定されたDSSファイルのPathからDictationデータを作成する
                DictationReference refDictation = null;
                // The dictation is built with DSSLicenseIDCheck.None, and a null result counts as
                // failure.
                DSS.FileOperationLib.FileOperation.GetDictationFromPath(strFilePath,
                    out refDictation, DSS.FileOperationLib.DSSLicenseIDCheck.None);
                if (refDictation == null)
                {
                    Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                        "CommandLines", "Dictationの作成に失敗しました。");
                    // 入力ファイルが指定されていません
                    System.Windows.Forms.MessageBox.Show(
                        DSS.GUIResourceLib.Glossary.GetString(2828),
                        DSS.GUIResourceLib.Glossary.GetString(1165),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                // Assigning through the property rather than the field forwards the dictation to
                // whichever view exists.
                this.PlayDictationData = refDictation;
            }
        }

        /// <summary>
        /// 再生ディクテーションデータを取得/設定する
        /// </summary>
        public DictationReference PlayDictationData
        {
            get
            {
                return this.dictation;
            }
            // The field is updated first and then pushed into each existing view. A view built
            // later reads the field in its Create method instead. Null is stored and forwarded
            // like any value and is only logged.
            set
            {
                this.dictation = value;
                if (this.playBackControl != null)
                {
                    // 再生するDictationを設定する。
                    this.playBackControl.PlayDictationData = value;
                }
                if (this.transcribeBar != null)
                {
                    // 再生するDictationを設定する。
                    this.transcribeBar.Dictation = value;
                }
                if (this.dictation == null)
                {
                    Log.Output(LogType.INFORM, "MainWindow",
                        "PlayDictationData", "指定されたDictationがnullです。");
                }
            }
        }

        /// <summary>
        /// ファイル共有用データを取得/設定する
        /// </summary>
        public PlaybackControlShareData ShareData
        {
            // Each assignment subscribes shareData_ReceiveCommand. Program assigns once, just
            // before Application.Run, so arguments from later launches reach this form's command
            // handling.
            set
            {
                // ファイル共有用データを取得する
                this.shareData = value;
                shareData.ReceiveCommand += new EventHandler(shareData_ReceiveCommand);
            }
        }

        /// <summary>
        /// 多重起動防止用データを取得/設定する
        /// </summary>
        public ConnectionPlaybackControl Connection
        {
            // Closing can be demanded from the connection's side: DemandedCloseWindow closes both
            // views and then this form.
            set
            {
                // DictationControlとのRemoting通信を使用するクラスを取得
                this.connectionPlayBack = value;
                // 終了を監視する
                this.connectionPlayBack.DemandedCloseWindow += new EventHandler(connectionPlayBack_DemandedCloseWindow);
            }
        }

        /// <summary>
        /// Transcribe Barを生成する
        /// </summary>
        private void CreateTranscribeBar()
        {
            // Transcribe Barを生成する
            this.transcribeBar = new TranscribeBar();

            // Transcribe Bar の表示位置設定
            OptionManagement.UsrWcTranscribeBar usrData =
                DSS.GUIControlLib.UtilDataManager.GetInstance().UserTranscribeBar;
            // The stored X and Y are offsets from the top-left of the visible screen area. For
            // offsets (100, 50) on an area starting at (0, 40), the target is (100, 90), which
            // AjustVisibleShowPosition may move so the bar at its current size stays visible.
            if (usrData != null)
            {
                this.transcribeBar.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                // アクティブスクリーンの表示域を算出して、Windowの表示位置を算出
                Rectangle visibleRect = new Rectangle();
                DSS.UtilityLib.ScreenInformation.GetVisibleShowRectangle(ref visibleRect);
                Point targetPos = new Point((int)usrData.uiPositionX + visibleRect.Left,
                                            (int)usrData.uiPositionY + visibleRect.Top);
                Size winSize = new Size(this.transcribeBar.Width, this.transcribeBar.Height);
                Point retPos = new Point();
                Size retSize = new Size();
                DSS.UtilityLib.ScreenInformation.AjustVisibleShowPosition(
                    targetPos, winSize, ref retPos, ref retSize);
                this.transcribeBar.Location = retPos;
            }
            else
            {
                Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                    "CreateTranscribeBar", "Transcribe Bar情報（オプション設定）が取得できませんでした。");
            }

            // ボタン位置情報の作成
            Hashtable hashtable = new Hashtable();
            OptionManagement.CfgUsTranscribeBar cfgData =
                DSS.GUIControlLib.UtilDataManager.GetInstance().CfgTranscribeBar;
            // Each button kind is keyed by its ControlType name as a string and mapped to its
            // configured order. The bar receives the whole table through ButtonCustomize.
            hashtable.Add(TranscribeBar.ControlType.Volume.ToString(), cfgData.uiButtonCustomizationVolumeOrder);
            hashtable.Add(TranscribeBar.ControlType.SpeedControl.ToString(), cfgData.uiButtonCustomizationSpeedControlOrder);
            hashtable.Add(TranscribeBar.ControlType.NoiseCancel.ToString(), cfgData.uiButtonCustomizationNoiseCancelOrder);
            hashtable.Add(TranscribeBar.ControlType.ToneControl.ToString(), cfgData.uiButtonCustomizationToneControlOrder);
            hashtable.Add(TranscribeBar.ControlType.SelectChannel.ToString(), cfgData.uiButtonCustomizationSelectChannelOrder);
            hashtable.Add(TranscribeBar.ControlType.InsertDeleteIndexMark.ToString(), cfgData.uiButtonCustomizationInsertDeleteIndexMarkOrder);
            hashtable.Add(TranscribeBar.ControlType.PropertyView.ToString(), cfgData.uiButtonCustomizationPropertyViewOrder);
            hashtable.Add(TranscribeBar.ControlType.SwitchViewMode.ToString(), cfgData.uiButtonCustomizationSwitchViewModeOrder);

            this.transcribeBar.ButtonCustomize = hashtable;

            // ホットキーリフレッシュイベントの取得
            if (this.playButtonEvent != null)
            {
                // Both views subscribe to the same operation's HotkeyRefresh; the close handlers
                // remove the old view's handler when switching views.
                this.playButtonEvent.HotkeyRefresh +=
                    new EventOperation.HotkeyRefreshEvent(this.transcribeBar.ShortcutRefreshEvent);
            }

            // Closedハンドラ
            this.transcribeBar.FormClosed += new System.Windows.Forms.FormClosedEventHandler(transcribeBar_FormClosed);

            // Operationを渡しておく
            this.transcribeBar.PlayButtonEventOperation = this.playButtonEvent;
            // ディバイスの取得
            // Transcribe BarではPlayボタンを渡しておいてTranscribeBar側でイベントを出力して
            // もらうようにする
            this.transcribeBar.PlayButtonEventOperation.ButtonInterface = this.transcribeBar.ButtonPanel;

            // デバイス取得
            DSS.DeviceOperation.Device[] devs = new DSS.DeviceOperation.Device[0];
            // With no controller, the array stays empty, the loop is skipped, and the bar gets no
            // device.
            if (this.controller != null)
            {
                this.controller.GetDeviceList(out devs);
            }

            foreach (DSS.DeviceOperation.Device aDev in devs)
            {
                // Each device's critical section lives only for its own iteration; using disposes
                // it on continue and break as well. The first enabled device of the foot switch
                // kind is taken.
                using (DSS.DeviceOperation.AutoCriticalSection aAutoCriticalSection
                    = new DSS.DeviceOperation.AutoCriticalSection(aDev))
                {
                    // 使用不可ディバイスは対象外
                    if (aAutoCriticalSection.IsEnable() == false)
                    {
                        continue;
                    }
                    DSS.DeviceOperation.DeviceTypeKind type = DSS.DeviceOperation.DeviceTypeKind.UNKNOWN;
                    aDev.GetType(out type);
                    if (type == DSS.DeviceOperation.DeviceTypeKind.MinozaFootSwitch)
                    {
                        this.transcribeBar.Device = aDev;
                        break;
                    }
                }
            }

            // 確認にはFoot Switchがなくてもエラーはでない
            if (this.transcribeBar.Device == null)
            {
                // A missing foot switch is only logged; the bar is still configured and later
                // shown.
                Log.Output(LogType.RELEASE_LOG, "MainWindow",
                    "CreateTranscribeBar", "Foot Switchが接続されていません。");
            }

            // APRIを表示する(ただし、権限レベルは関係ない):PM参照
            this.transcribeBar.Apri = true;

            // Copied from the form's flag, so a bar built when switching views carries the state
            // last set by CommandLines.
            this.transcribeBar.AutoPlay = this.autoPlay;
            // 指定されたDictationを設定する
            if (this.dictation != null)
            {
                this.transcribeBar.Dictation = this.dictation;
            }
            else
            {
                // During construction the dictation field is still null, so this branch always
                // logs there and the dictation arrives later through PlayDictationData. Only a
                // switch from the playback window finds it already set.
                Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                    "CreateTranscribeBar", "指定されたDictationがnullです。");
            }

            // 入力ボタン終了ボタンを強制的に非表示にさせる
            this.transcribeBar.EnabledRecording = false;
        }

        /// <summary>
        /// Playback Control Windowを生成する
        /// </summary>
        private void CreatePlaybackControl()
        {
            // 再生コントロールウィンドウを生成する
            this.playBackControl = new PlaybackControlWindow();

            // Playback Control の表示位置設定
            OptionManagement.UsrWcPlaybackControlWindow usrData =
                DSS.GUIControlLib.UtilDataManager.GetInstance().UsrPlaybackControlWindow;
            // Unlike the transcribe bar, the stored position is used as absolute screen
            // coordinates, with no visible-area adjustment.
            if (usrData != null)
            {
                this.playBackControl.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.playBackControl.Location = new System.Drawing.Point(
                    (int)usrData.uiPositionX, (int)usrData.uiPositionY);
            }
            else
            {
                Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                    "CreatePlaybackControl", "Playback control情報（オプション設定）が取得できませんでした。");
            }
            // ウィンドウ形式=デフォルト
            this.playBackControl.WindowForm =
                PlaybackControlWindow.WindowFormType.Default;

            // Without the operation, the window gets no hotkey refresh, and the gap is logged.
            if (this.playButtonEvent != null)
            {
                this.playButtonEvent.HotkeyRefresh +=
                    new EventOperation.HotkeyRefreshEvent(this.playBackControl.ShortcutRefreshEvent);
            }
            else
            {
                Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                    "CreatePlaybackControl", "Play Button Eventオブジェクトがnullでした。");
            }

            OptionManagement.ModuleType type =
                DSS.GUIControlLib.UtilDataManager.GetInstance().ModuleType;

            // デバイスを取得
            DSS.DeviceOperation.Device[] devs = new DSS.DeviceOperation.Device[0];
            if (this.controller != null)
            {
                this.controller.GetDeviceList(out devs);
            }
            foreach (DSS.DeviceOperation.Device dev in devs)
            {
                // In the dictation module, the first device in the list is taken as it is, without
                // the enable or type check. In any other module, only an enabled foot switch
                // qualifies, found as in CreateTranscribeBar.
                if (type == OptionManagement.ModuleType.typeDM)
                {
                    this.playBackControl.Device = dev;
                    break;
                }
                else
                {
                    using (DSS.DeviceOperation.AutoCriticalSection aAutoCriticalSection
                        = new DSS.DeviceOperation.AutoCriticalSection(dev))
                    {
                        // 使用不可ディバイスは対象外
                        if (aAutoCriticalSection.IsEnable() == false)
                        {
                            continue;
                        }
                        DSS.DeviceOperation.DeviceTypeKind getType = DSS.DeviceOperation.DeviceTypeKind.UNKNOWN;
                        dev.GetType(out getType);
                        if (getType == DSS.DeviceOperation.DeviceTypeKind.MinozaFootSwitch)
                        {
                            this.playBackControl.Device = dev;
                            break;
                        }
                    }
                }
            }
            // 確認にはFoot Switchがなくてもエラーはでない
            if (this.playBackControl.Device == null)
            {
                // The log level depends on the module: a missing device in the dictation module is
                // informational, while a missing foot switch elsewhere is a release log entry.
                if (type == OptionManagement.ModuleType.typeDM)
                {
                    Log.Output(LogType.INFORM, "MainWindow",
                        "CreatePlaybackControl", "デバイスが接続されていません。");
                }
                else
                {
                    Log.Output(LogType.RELEASE_LOG, "MainWindow",
                        "CreatePlaybackControl", "Foot Switchが接続されていません。");
                }
            }

            // 指定されたDictationを設定する
            if (this.dictation != null)
            {
                // Set only when a dictation is already known, as on a switch from the transcribe
                // bar. At construction time the field is null and the else branch logs.
                this.playBackControl.PlayDictationData = dictation;
            }
            else
            {
                Log.Output(LogType.RELEASE_ERROR, "MainWindow",
                    "CreatePlaybackControl", "指定されたDictationがnullです。");
            }

            // 再生ボタンイベント設定
            this.playBackControl.PlayButtonEventOperation = this.playButtonEvent;
            // 一旦展開する
            this.playBackControl.NewDictation = false;
            // Copied from the form's flag, like the transcribe bar's AutoPlay.
            this.playBackControl.AutoPlay = this.autoPlay;
            // The close handler saves the position and decides whether to switch to the transcribe
            // bar or end the application.
            this.playBackControl.FormClosed += new System.Windows.Forms.FormClosedEventHandler(playBackControl_FormClosed);
        }

        #region イベント処理
        /// <summary>
        /// ロード時のイベント処理を定義する
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs オブジェクト</param>
        private void MainWindow_Load(object sender, System.EventArgs e)
        {
            // 画面が見えていると最小化アニメーションが発生してしまうため、
            // それを避けるために最初は見えなくしておく。
            // 画面の表示を非表示
            this.Visible = false;

            // Views built in the constructor are shown only here, once the form is loading under
            // Application.Run. Views built later by a close handler are shown there directly. The
            // foot switch image is set before the first Show.
            if (this.playBackControl != null)
            {
                // フットスイッチのイメージを初期化する
                this.playBackControl.SetFootSwitchImg();
                // 表示する
                this.playBackControl.Show();
            }

            if (this.transcribeBar != null)
            {
                // 表示する
                this.transcribeBar.Show();
            }
        }

        /// <summary>
        /// Handles arguments forwarded by a later launch. The play operation's pressed state is
        /// cleared first with End(true, false). The newline-joined text written by Program is split
        /// back into an array and run through CommandLines. Each existing view is then notified
        /// through ReceiveCommand.
        /// </summary>
        void shareData_ReceiveCommand(object sender, EventArgs e)
        {
            Log.Output(LogType.INFORM, "MainWindow",
                "shareData_ReceiveCommand", "ReceiveCommandイベントが呼ばれました。");
            // ここで押下状態を消しておかないとダメ
            this.playButtonEvent.End(true, false);
            // コマンドラインを復元する
            string strCommandLines = shareData.CommandLine;
            // Splitting on newline reverses the join in Program.Main. A failed check inside
            // CommandLines shows its message and leaves the current dictation in place, but
            // ReceiveCommand is still called.
            this.CommandLines = strCommandLines.Split('\n');

            if (this.playBackControl != null)
            {
                this.playBackControl.ReceiveCommand();
            }

            if (this.transcribeBar != null)
            {
                this.transcribeBar.ReceiveCommand();
            }
        }

        void connectionPlayBack_DemandedCloseWindow(object sender, EventArgs e)
        {
            Log.Output(LogType.INFORM, "MainWindow",
                "connectionPlayBack_DemandedCloseWindow", "DemandedCloseWindowイベントが呼ばれました。");
            // Created is checked so that a view whose handle was never made, or has been
            // destroyed, is not closed. Closing a view raises its FormClosed handler, which saves
            // the position before this form closes.
            if (this.playBackControl != null && this.playBackControl.Created)
            {
                // ウィンドウを閉じる
                this.playBackControl.Close();
            }
            if (this.transcribeBar != null && this.transcribeBar.Created)
            {
                // ウィンドウを閉じる
                this.transcribeBar.Close();
            }
            this.Close();
        }

        void playBackControl_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Log.Output(LogType.INFORM, "MainWindow",
                "playBackControl_FormClosed", "Closeイベントが呼ばれました。");
            // The sender is cast directly, so this handler must be attached only to
            // PlaybackControlWindow instances, as CreatePlaybackControl does.
            PlaybackControlWindow win = (PlaybackControlWindow)sender;

            // ここでオプションに書き込む
            OptionManagement.UsrWcPlaybackControlWindow usrData =
                DSS.GUIControlLib.UtilDataManager.GetInstance().UsrPlaybackControlWindow;
            if (usrData != null)
            {
                // Coordinates are stored as uint, and CreatePlaybackControl reads them back as
                // int.
                usrData.uiPositionX = (uint)win.Location.X;
                usrData.uiPositionY = (uint)win.Location.Y;
            }

            // ここでボタン押し直しを行う
            if (win.ShowTranscribe == true)
            {
                // The new bar is built and shown before the old window is disposed. Removing the
                // handler with a new delegate works because delegates compare equal by target and
                // method.
                this.CreateTranscribeBar();
                this.transcribeBar.Show();
                if (this.playButtonEvent != null)
                {
                    this.playButtonEvent.HotkeyRefresh -=
                        new EventOperation.HotkeyRefreshEvent(win.ShortcutRefreshEvent);
                }
                win.Dispose();
                // Clearing the field keeps PlayDictationData, Load and the other handlers from
                // reaching the disposed window.
                this.playBackControl = null;
            }
            else
            {
                win.Dispose();
                this.Close();
            }
        }

        void transcribeBar_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Log.Output(LogType.INFORM, "MainWindow",
                "transcribeBar_FormClosed", "Closeイベントが呼ばれました。");
            // The sender is cast directly, so this handler must be attached only to TranscribeBar
            // instances.
            TranscribeBar win = (TranscribeBar)sender;

            // ここでオプションに書き込む
            OptionManagement.UsrWcTranscribeBar usrData =
                DSS.GUIControlLib.UtilDataManager.GetInstance().UserTranscribeBar;
            if (usrData != null)
            {
                usrData.uiPositionX = (uint)win.Location.X;
                usrData.uiPositionY = (uint)win.Location.Y;
                // Height is saved along with position; the width is not stored.
                usrData.uiSizeHeight = (uint)win.Height;
            }

            // ここでボタン押し直しを行う
            if (win.ShowPlaybackControlWindow == true)
            {
                // SetFootSwitchImg is called before Show, as in MainWindow_Load, because this
                // window is built after the form has already loaded.
                this.CreatePlaybackControl();
                this.playBackControl.SetFootSwitchImg();
                this.playBackControl.Show();
                if (this.playButtonEvent != null)
                {
                    this.playButtonEvent.HotkeyRefresh -=
                        new EventOperation.HotkeyRefreshEvent(win.ShortcutRefreshEvent);
                }
                win.Dispose();
                this.transcribeBar = null;
            }
            else
            {
                // Closing this form ends Application.Run, after which Program writes the saved
                // options.
                this.Close();
            }
        }

        #endregion

        /// <summary>
        /// このフォームによって使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The license is checked again here rather than read from CommonMethods.LicenseType,
            // and only an IC license is released through the UDP wrapper.
            if (CommonMethods.LicenseCheck() == CommonMethods.LicenseCheckType.IC_LICENSE)
            {
                // ライセンスオブジェクトの解放処理
                CommonMethods.GetUDPWrapper().EndLicense();
            }

            // The shared play operation is disposed here, after both views have stopped using it.
            if (this.playButtonEvent != null)
            {
                this.playButtonEvent.Dispose();
            }

            // デバイス取得マネージャ終了
            DSS.DeviceOperation.DeviceController device = DSS.DeviceOperation.DeviceController.GetInstance(false);
            // The controller is fetched again without creating it, so it is disposed only if one
            // exists.
            if (device != null)
            {
                device.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "MainWindow";
            this.ShowInTaskbar = false;
            this.Text = "MainWindow";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region メンバ変数
        // 再生コントロールウィンドウクラス
        private PlaybackControlWindow playBackControl;
        // 再生ボタンイベントオプティエーションクラス
        private PlayButtonEventOperation playButtonEvent;
        // コマンドライン
        private string[] commandLines;
        // ファイル共有用データ
        private PlaybackControlShareData shareData;
        // ピリオド通信用データ
        private ConnectionPlaybackControl connectionPlayBack;
        /// <summary>
        /// Set by CreateTranscribeBar and cleared when the bar hands over to the playback window.
        /// Every member that uses it checks it for null first.
        /// </summary>
        private TranscribeBar transcribeBar;
        // 再生するDictationデータ
        private DictationReference dictation;
        // デバイス取得マネージャ
        private DSS.DeviceOperation.DeviceController controller;
        // 自動再生フラグ : true=自動再生する、false=自動再生しない
        private bool autoPlay;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
