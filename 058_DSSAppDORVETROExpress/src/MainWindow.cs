/*
 * Runs a hidden, minimized form that drives one dictation session started with a file path and a
 * mode. Initialize loads the dictation and checks the audio devices. The Load handler then starts
 * a new recording, an edit or a transcription, and shows either a PlaybackControlWindow or a
 * TranscribeBar. Each of those windows has a FormClosed handler that swaps to the other kind of
 * window, ends the transcription through a status dialog or directly, or closes this form. The
 * fields dictation, playButtonEvent, autoPlay and executingStartTranscription carry state across
 * these swaps, and Environment.ExitCode reports the result. Before a recording window opens, the
 * microphone's stored option profile is compared with the device and written to it when they
 * differ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.DssFormat;
using DSS.UtilityLib;
using DSS.FileOperationLib;
using DSS.PlayerLib;
using DSS.FolderLib;
using DSS.DictationLib;

using OptionManagement;

using DSS.CommonGUILib;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;
// the device's functions of a microphone's buttons (CustomButtonID.functionID)
using FunctionButtonID = DSS.DeviceOperation.DirectrecFunctionID;

namespace DSS.App.DORVETROExpress
{
    /// <summary>
    /// DORVETRO Expressのメインウィンドウのクラス
    /// </summary>
    public class MainWindow : Form, IRemoteObject
    {
        /// <summary>
        ///  再生系デバイスの操作クラス
        /// </summary>
        private PlaybackControlWindow playBackControl = null;

        /// <summary>
        ///  再生系デバイスのイベント操作クラス
        /// </summary>
        private PlayButtonEventOperation playButtonEvent = null;

        /// <summary>
        ///  転記バークラス
        /// </summary>
        private TranscribeBar transcribeBar = null;

        /// <summary>
        ///  対象ファイル
        /// </summary>
        private DictationReference dictation = null;

        /// <summary>
        /// listDevices 接続デバイスを探索して格納するリスト
        /// </summary>
        private DeviceController deviceController = null;

        /// <summary>
        /// コマンドラインオプションより自動再生するか（初回のみ）
        /// </summary>
        private bool autoPlay = true;

        /// <summary>
        /// コマンドラインオプションより指定されたファイルパス
        /// </summary>
        private string targetFilePath = string.Empty;

        /// <summary>
        /// コマンドラインオプションのモード
        /// </summary>
        private enumExecMode execMode = enumExecMode.PlaybackOnlyMode;

        /// <summary>
        /// Working folder under the user's temp directory. Initialize sets it in every mode but
        /// creates it only in RecordingMode, while Dispose deletes its files whatever the mode. If
        /// it is still empty or the folder does not exist at dispose time, the cleanup throws, and
        /// the exception is only logged.
        /// </summary>
        private String tempFolderPath = string.Empty;

        /// <summary>
        /// Start mode given to Initialize. RecordingMode sends MainWindow_Load to NewDictation or
        /// EditDictation. Every other value goes to StartTranscription, which runs its lock, status
        /// and start checks only for TranscriptionMode.
        /// </summary>
        public enum enumExecMode
        {
            RecordingMode,
            TranscriptionMode,
            /// <summary>
            /// Also the value Initialize resets to before it applies the argument. In this mode
            /// StartTranscription opens a window for the dictation without any status checks. When
            /// that window simply closes, a cancel exit code is reported as success.
            /// </summary>
            PlaybackOnlyMode
        }

        /// <summary>
        /// Set to true only after fileOperation.StartTranscription succeeds. While true, a closing
        /// window ends the transcription (through the status dialog or with Finished) instead of
        /// just closing, and the flag goes back to false once EndTranscription has run. It also
        /// keeps StartTranscription from repeating its checks.
        /// </summary>
        private bool executingStartTranscription = false;

        /// <summary>
        /// Taken from AppCoreModule in Initialize and used for every dictation refresh, folder
        /// lookup and start or end of transcription. The Load handler therefore needs Initialize to
        /// have run first.
        /// </summary>
        private FileOperation fileOperation = null;

        /// <summary>
        /// Bundles the device and the two setting objects so they can travel to
        /// ExecuteUpdateDeviceSettingInvoke as the single state object of
        /// ThreadPool.QueueUserWorkItem.
        /// </summary>
        private class UpdateDeviceParam
        {
            private Device device;
            private DirectrecConfigurationInfo configInfo;
            private RecordingSetting recordingInfo;

            public Device UpdateDevice
            {
                get { return device; }
                set { device = value; }
            }
            public DirectrecConfigurationInfo Config
            {
                get { return configInfo; }
                set { configInfo = value; }
            }
            public RecordingSetting Recording
            {
                get { return recordingInfo; }
                set { recordingInfo = value; }
            }
        }

        /// <summary>
        /// スレッドのコンテキストで実行する用のコントロール
        /// </summary>
        private Control invokeControl = null;

        /// <summary>
        /// メインフォームの表示が完了しているか
        /// </summary>
        private bool isShownMainForm = false;
        /// <summary>
        /// Signature StartupNextInstance uses to hand CloseForm to Control.Invoke.
        /// </summary>
        private delegate void CloseFormDelegate();
        /// <summary>
        /// StartupNextInstanceでフォームクローズ要求をするが、
        /// フォーム表示前に通知が届いた場合に再生コントロールのクローズ処理をするかを決定するフラグ
        /// （メインフォームの表示後クローズ要求が来た場合にクローズ処理を行う）
        /// </summary>
        private bool closeFormFlg = false;

        /// <summary>
        /// Designer container. Dispose disposes it only when it is non-null, and
        /// InitializeComponent does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// メインフォームクラスのデフォルトコンストラクタ
        /// </summary>
        public MainWindow()
        {
            Log.Output(Log.LogType.INF, "MainWindow", "MainWindow",
                       "コンストラクタが呼ばれました。");

            // InitializeComponent makes this form minimized and hidden from the taskbar, and hooks
            // MainWindow_Load. The real work therefore begins at load time and relies on the
            // fields that Initialize fills.
            InitializeComponent();
            // メインフォームの表示状態を未表示状態にす
            isShownMainForm = false;
            // Close()の要求が着ていない状態にする
            closeFormFlg = false;
        }

        #region Propertyメソッド

        /// <summary>
        /// プロパティ・ディクテーションデータ
        /// 直近で開いたDictationを格納する
        /// </summary>
        public DictationReference PlayDictationData
        {
            get
            {
                return dictation;
            }
            set
            {
                // The field is stored first and then pushed to whichever child window exists now.
                // A window created later does not get it from here; its Create method reads it
                // from the field.
                this.dictation = value;

                if (playBackControl != null)
                {
                    playBackControl.PlayDictationData = value;
                }
                if (transcribeBar != null)
                {
                    transcribeBar.Dictation = value;
                }

                // A null value is still stored and forwarded to the windows; it is only logged.
                if (dictation == null)
                {
                    Log.Output(Log.LogType.INF, "MainWindow", "PlayDictationData",
                               "指定されたDictationがnullです。");
                }
            }
        }

        /// <summary>
        /// Write-only switch. Assigning true shows a warning, sets the read-only exit code and sets
        /// the global read-only flag. Assigning false does nothing, so read-only mode is never
        /// cleared through it. StartTranscription and EditDictation use it for statuses that cannot
        /// be worked on, and still go on to open the window.
        /// </summary>
        private bool IsReadOnly
        {
            set
            {
                if (value)
                {
                    MessageBox.Show(Glossary.GetString(GSID.Mes_DORVETROExp_Note7),
                        Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // DORVETROExpressの終了コードを設定する
                    Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly;
                    // This form only writes ExpressParams.IsReadOnly and never reads it back.
                    ExpressParams.IsReadOnly = value;
                }
            }
        }

        #endregion

        #region Methodメソッド

        #region 初期化処理

        /// <summary>
        /// プロセスの開始に必要な初期化処理を行います
        /// </summary>
        /// <param name="filePath">起動オプションで指定された対象ファイル</param>
        /// <returns>成功したら0を返します</returns>
        public int Initialize(string filePath, enumExecMode mode)
        {

            // 全ファイルのDictation情報（DictationReference）
            dictation = null;
            // Every field is reset before the arguments are applied, so a repeated call starts
            // from the same state. DeviceController.GetInstance can return null; that only shows a
            // warning below, and later device steps test the field and skip their work.
            deviceController = DeviceController.GetInstance();
            // autoPlay is used by the first window created. CreateTranscribeBar and
            // CreatePlaybackControl copy it to the window and then clear it, and
            // CreateRecordingBar clears it as well. Auto play can therefore happen at most on the
            // first such window and never after a view swap.
            autoPlay = true;
            targetFilePath = string.Empty;
            execMode = enumExecMode.PlaybackOnlyMode;
            executingStartTranscription = false;
            // Fixed working folder under the temp path. It is computed in every mode, but the code
            // below creates it only for RecordingMode.
            tempFolderPath = Path.Combine(Path.GetTempPath(), "Minoza\\Express");

            fileOperation = AppCoreModule.GetFileOperation();

            // エラーメッセージ生成
            CommonMethods.CreateErrorMessages();

            // A missing DeviceController only warns the user. Initialize carries on and can still
            // return success, and device discovery in CreatePlaybackControl and the device
            // notification start are then skipped.
            if (deviceController == null)
            {
                // Control Panelが起動していないエラー
                MessageBox.Show(Glossary.GetString(GSID.Mes_DORVETROExp_Error1),
                                Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // デバイス操作を行う上でのイベント操作クラスの生成
            playButtonEvent = new PlayButtonEventOperation();

            // Information画面で情報が編集できないようにするかのプロパティのセット
            playButtonEvent.InformationReadOnly = true;

            // Play ボタンで使用するショートカットキー情報を取得する
            playButtonEvent.GuiHotkey = new GUIHotkeys();
            // The hotkey object and the event operation point at each other, and the hotkey type
            // starts as None. This one playButtonEvent instance is handed to every window created
            // later, so its selected device and dictation password survive swaps between windows.
            playButtonEvent.GuiHotkey.PlaybuttonOperation = playButtonEvent;
            playButtonEvent.GuiHotkey.Type = GUIHotkeyInfo.HotkeyType.None;
            // ボタンイベント変換クラスを生成
            DeviceButtonEventConverter.GetInstance();

            // A bare control created on the thread that runs Initialize.
            // ExecuteUpdateDeviceSettingInvoke calls Invoke on it from a pool thread to run the
            // device update back on this thread, and drops the update if the control was never
            // created.
            invokeControl = new Control();
            invokeControl.CreateControl();

            // パラメーター
            targetFilePath = filePath;
            // The arguments are stored only after the reset above. An empty or nonexistent path
            // leaves dictation null and is not an error at this point.
            execMode = mode;

            // Dictationサーチ
            try
            {
                // Only an existing file is loaded. When there is no file, RecordingMode goes on to
                // NewDictation, and the other modes fail later in StartTranscription with the file
                // access exit code.
                if (File.Exists(targetFilePath))
                {
                    DictationReference tempDict = null;
                    FileOperation.GetDictationFromPathForExpress(targetFilePath, out tempDict);
                    // A file that exists but cannot be read as a dictation fails Initialize before
                    // any device check runs.
                    if (tempDict == null)
                    {
                        Log.Output(Log.LogType.ERR, "MainWindow", "Initialize",
                                   "Dictationの作成に失敗しました。");
                        return ErrorCode.Fail_FileAccess_DORVETROFileAccess;
                    }
                    // Goes through the property so any child window would receive it too; no child
                    // window exists yet.
                    PlayDictationData = tempDict;
                }

                // スピーカーのチェックはRecording/Playback/Transcriptionで実施する
                String[] speakers = null;
                // Speakers are checked in every mode, so playback and transcription also fail
                // without one. The error code is returned so the caller can stop before the form
                // loads. By this point the dictation has already been stored.
                playButtonEvent.GetSpeakerDevices(out speakers, DeviceType.All);
                if (speakers.Length == 0)
                {
                    Log.Output(Log.LogType.ERR, "MainWindow", "Initialize",
                                   "スピーカーデバイスがありません。");
                    return ErrorCode.Fail_NoSelectableDevice_Speaker;
                }
                // Direct RecordingのときはマイクのチェックもOnにする
                if (enumExecMode.RecordingMode == execMode)
                {
                    // Microphones are required only in RecordingMode, because only that mode opens
                    // a recording window.
                    String[] micDevices = null;
                    playButtonEvent.GetMicrophoneDevices(out micDevices, DeviceType.All);
                    if (micDevices.Length == 0)
                    {
                        Log.Output(Log.LogType.ERR, "MainWindow", "Initialize",
                                   "マイクデバイスがありません。");
                        return ErrorCode.Fail_NoSelectableDevice_Microphone;
                    }
                }

                // 非ODMSモード作業用フォルダ存在確認してなかったら作る
                if (enumExecMode.RecordingMode == execMode)
                {
                    // A failure to create the folder is logged and ignored, so Initialize can
                    // still return success without a working folder.
                    if (!Directory.Exists(tempFolderPath))
                    {
                        Log.Output(Log.LogType.INF, "MainWindow", "Initialize", "TempFolderが存在しない");
                        try
                        {
                            Directory.CreateDirectory(tempFolderPath);
                            Log.Output(Log.LogType.INF, "MainWindow", "Initialize", "TempFolderを作成");
                        }
                        catch (Exception)
                        {
                            Log.Output(Log.LogType.INF, "MainWindow", "Initialize", "TempFolderの作成に失敗");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while loading the dictation or checking devices becomes
                // ERR_SYSTEM. Folder creation has its own catch and never ends up here.
                Log.Output(Log.LogType.EXC, "MainWindow", "Initialize", "Initializeで例外発生");
                return ErrorCode.ERR_SYSTEM;
            }

            // 成功
            return ErrorCode.Succeed;
        }
        #endregion

        #region 各機能表示処理

        /// <summary>
        /// 転記バーを生成する
        /// 既存オブジェクトがあればメモリ解放を行い生成する
        /// </summary>
        private void CreateTranscribeBar()
        {

            // Always builds a new bar in the field. The window being replaced is disposed by the
            // close handler that calls this, after the new bar is shown.
            transcribeBar = new TranscribeBar();

            // ユーザー設定情報のレコーディングバー設定を取得して初回表示場所を設定
            UsrWcTranscribeBar optionUseTranscribeBar = UtilDataManager.GetInstance().UserTranscribeBar;
            // The stored offset is measured from the visible screen area's top-left corner. With
            // rect.Left = -1280 and uiPositionX = 100, the bar goes to x = -1180.
            // AjustVisibleShowPosition then moves it onto a screen if needed. Only the adjusted
            // location is used; the adjusted size is ignored.
            if (optionUseTranscribeBar != null)
            {
                transcribeBar.StartPosition = FormStartPosition.Manual;
                Rectangle rect = Rectangle.Empty;
                ScreenInformation.GetVisibleShowRectangle(ref rect);
                Point location = new Point(
                    rect.Left + (int)optionUseTranscribeBar.uiPositionX,
                    rect.Top + (int)optionUseTranscribeBar.uiPositionY);
                Size size = new Size(transcribeBar.Width, transcribeBar.Height);
                Point adjustLocation = Point.Empty;
                Size adjustSize = Size.Empty;
                ScreenInformation.AjustVisibleShowPosition(location, size, ref adjustLocation, ref adjustSize);
                transcribeBar.Location = adjustLocation;
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreateTranscribeBar",
                    "Transcribe Bar情報（オプション設定）が取得できませんでした。");
            }

            // ボタンのカスタマイズに関する表示順情報を格納する
            Hashtable buttonCustmize = new Hashtable();
            // Keys are the ControlType member names as strings, and values are the display orders
            // from the transcription bar option. Eight controls are listed, and Hashtable.Add
            // would throw if a name appeared twice. CreateRecordingBar builds the same table from
            // the recording bar option.
            CfgUsTranscribeBar optionTranscribe = UtilDataManager.GetInstance().CfgTranscribeBar;
            buttonCustmize.Add(TranscribeBar.ControlType.Volume.ToString(),
                optionTranscribe.uiButtonCustomizationVolumeOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.SpeedControl.ToString(),
                optionTranscribe.uiButtonCustomizationSpeedControlOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.NoiseCancel.ToString(),
                optionTranscribe.uiButtonCustomizationNoiseCancelOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.ToneControl.ToString(),
                optionTranscribe.uiButtonCustomizationToneControlOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.SelectChannel.ToString(),
                optionTranscribe.uiButtonCustomizationSelectChannelOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.InsertDeleteIndexMark.ToString(),
                optionTranscribe.uiButtonCustomizationInsertDeleteIndexMarkOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.PropertyView.ToString(),
                optionTranscribe.uiButtonCustomizationPropertyViewOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.SwitchViewMode.ToString(),
                optionTranscribe.uiButtonCustomizationSwitchViewModeOrder);
            transcribeBar.ButtonCustomize = buttonCustmize;

            // ショートカットキーの再登録を行うイベント
            if (playButtonEvent != null)
            {
                // Each new window subscribes its ShortcutRefreshEvent to the shared event
                // operation, so hotkey changes reach it.
                playButtonEvent.HotkeyRefresh +=
                    new EventOperation.HotkeyRefreshEvent(transcribeBar.ShortcutRefreshEvent);
            }

            // mainForm_Shown marks the moment from which a remote close request can close a window
            // directly.
            transcribeBar.Shown += mainForm_Shown;
            // transcribeBar_FormClosed decides what happens when this bar closes: switch to the
            // playback control, end the transcription, or close this form.
            transcribeBar.FormClosed += new FormClosedEventHandler(transcribeBar_FormClosed);

            transcribeBar.PlayButtonEventOperation = playButtonEvent;
            // The shared event operation's ButtonInterface is pointed at this bar's panel. Each
            // new bar does this, so it refers to the most recently created bar.
            transcribeBar.PlayButtonEventOperation.ButtonInterface = transcribeBar.ButtonPanel;

            transcribeBar.Apri = true;
            // The bar takes the pending startup value and the field is cleared, so a bar recreated
            // after a swap does not auto play.
            transcribeBar.AutoPlay = autoPlay;
            autoPlay = false;

            // The dictation is refreshed from the file layer before it is handed over, and the
            // refreshed reference replaces the field. A bar created after a swap therefore sees
            // status changes made in the meantime.
            if (dictation != null)
            {
                // 最新のDictation情報を取得し画面に渡す
                fileOperation.GetLatestDictation(ref this.dictation);
                transcribeBar.Dictation = this.dictation;
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreateTranscribeBar",
                           "指定されたDictationがnullです。");
            }


            // Recording stays disabled on the transcription bar; CreateRecordingBar enables it.
            transcribeBar.EnabledRecording = false;
        }

        /// <summary>
        /// 録音バーに切り替える
        /// </summary>
        /// <returns>成功したらtrueを返す</returns>
        private bool CreateRecordingBar()
        {
            // Built and placed the same way as CreateTranscribeBar, but ordered by the recording
            // bar option and tied to a recording device, a target folder and a file name. It
            // returns false only when the device selection dialog is cancelled.
            transcribeBar = new TranscribeBar();

            // ユーザー設定情報のレコーディングバー設定を取得して初回表示場所を設定
            UsrWcTranscribeBar optionUseTranscribeBar = UtilDataManager.GetInstance().UserTranscribeBar;
            if (optionUseTranscribeBar != null)
            {
                transcribeBar.StartPosition = FormStartPosition.Manual;
                Rectangle rect = Rectangle.Empty;
                ScreenInformation.GetVisibleShowRectangle(ref rect);
                Point location = new Point(
                    rect.Left + (int)optionUseTranscribeBar.uiPositionX,
                    rect.Top + (int)optionUseTranscribeBar.uiPositionY);
                Size size = new Size(transcribeBar.Width, transcribeBar.Height);
                Point adjustLocation = Point.Empty;
                Size adjustSize = Size.Empty;
                ScreenInformation.AjustVisibleShowPosition(location, size, ref adjustLocation, ref adjustSize);
                transcribeBar.Location = adjustLocation;
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreateRecordingBar",
                    "Transcribe Bar情報（オプション設定）が取得できませんでした。");
            }

            // ボタンのカスタマイズに関する表示順情報を格納する
            Hashtable buttonCustmize = new Hashtable();
            CfgUsRecordingBar optionRecording = UtilDataManager.GetInstance().CfgRecordingBar;
            buttonCustmize.Add(TranscribeBar.ControlType.Volume.ToString(),
                optionRecording.uiButtonCustomizationVolumeOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.SpeedControl.ToString(),
                optionRecording.uiButtonCustomizationSpeedControlOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.NoiseCancel.ToString(),
                optionRecording.uiButtonCustomizationNoiseCancelOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.ToneControl.ToString(),
                optionRecording.uiButtonCustomizationToneControlOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.SelectChannel.ToString(),
                optionRecording.uiButtonCustomizationSelectChannelOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.InsertDeleteIndexMark.ToString(),
                optionRecording.uiButtonCustomizationInsertDeleteIndexMarkOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.PropertyView.ToString(),
                optionRecording.uiButtonCustomizationPropertyViewOrder);
            buttonCustmize.Add(TranscribeBar.ControlType.SwitchViewMode.ToString(),
                optionRecording.uiButtonCustomizationSwitchViewModeOrder);
            transcribeBar.ButtonCustomize = buttonCustmize;

            // For recording, the instruction-comment and picture-priority buttons are hidden and
            // the priority button is shown.
            transcribeBar.ShowInstructionCommentButton = false;
            transcribeBar.ShowPBInstructionCommentButton = false;
            transcribeBar.ShowPicPriorityButton = false;
            transcribeBar.ShowPriorityButton = true;
            // ショートカットキーの再登録を行うイベント
            if (playButtonEvent != null)
            {
                playButtonEvent.HotkeyRefresh +=
                    new EventOperation.HotkeyRefreshEvent(transcribeBar.ShortcutRefreshEvent);
            }

            transcribeBar.Shown += mainForm_Shown;
            // recordingBar_FormClosed copies the bar's dictation back before it decides whether to
            // swap or close.
            transcribeBar.FormClosed+=recordingBar_FormClosed;

            transcribeBar.PlayButtonEventOperation = playButtonEvent;
            transcribeBar.PlayButtonEventOperation.ButtonInterface = transcribeBar.ButtonPanel;

            // A device already held by the shared event operation is reused. Only when it holds
            // none is the user asked through GetSelectedDevice, so a swap back to recording
            // normally shows no dialog.
            transcribeBar.Device = playButtonEvent.Device;
            if (transcribeBar.Device == null)
            {
                Device selectedDevice = null;
                if (!GetSelectedDevice(out selectedDevice))
                {
                    // ユーザーがキャンセルされた場合はフォームを表示せずに終了
                    Log.Output(Log.LogType.INF, "MainWindow", "CreatePlaybackControl",
                               "デバイス選択ダイアログがキャンセルされました。");
                    return false;
                }
                transcribeBar.Device = selectedDevice;
            }

            // If the device is still null here, the bar opens without one and the microphone
            // settings sync is skipped.
            if (transcribeBar.Device == null)
            {
                Log.Output(Log.LogType.INF, "MainWindow", "CreateDirectRecording",
                           "デバイスが接続されていません。");
            }
            else
            {
                // レコーディングモード時に接続デバイスの自動更新を行う
                if (!RecMicAutoUpdate(transcribeBar.Device))
                {
                    Log.Output(Log.LogType.ERR, "MainWindow", "MainWindow",
                               "RecMicAutoUpdateがfalseを返しました。");
                }
            }

            transcribeBar.Apri = true;
            transcribeBar.AutoPlay = false; // falseにしている理由Playbackコントロール側を参照
            autoPlay = false;
            FolderReference folderRef = null;

            // 録音フォルダ
            fileOperation.GetFolderReferenceFromPath(out folderRef, Path.GetDirectoryName(targetFilePath), false);
            // Folder and file name come from the command-line path. For C:\a\b.dss the folder
            // reference is for C:\a and RecordingFileName is b.dss.
            transcribeBar.Folder = folderRef;

            transcribeBar.RecordingFileName = Path.GetFileName(targetFilePath);


            transcribeBar.EnabledRecording = true;

            // With a new dictation the field is null and the bar starts empty. In edit mode, or
            // after a swap, the current dictation is passed on.
            if (dictation != null)
            {
                transcribeBar.Dictation = dictation;
            }

            return true;
        }

        /// <summary>
        /// 指定ファイルのDictationを生成する。
        /// </summary>
        private void CreatePlaybackControl()
        {
           

            // Builds the transcription form of the playback window. Unlike the bars, its stored
            // position is applied as it is, with no visible-area offset and no on-screen
            // adjustment.
            playBackControl = new PlaybackControlWindow();

            UsrWcPlaybackControlWindow information = UtilDataManager.GetInstance().UsrPlaybackControlWindow;
            if (information != null)
            {
                playBackControl.StartPosition = FormStartPosition.Manual;
                playBackControl.Location = new Point((int)information.uiPositionX, (int)information.uiPositionY);
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreatePlaybackControl",
                "Playback control情報（オプション設定）が取得できませんでした。");
            }

            // TRANSCRIPTION here, DIRECT_RECORDING in CreateDirectRecording. The same window class
            // serves both.
            playBackControl.WindowForm = PlaybackControlWindow.WindowFormType.TRANSCRIPTION;

            // ショートカットキーの再登録を行うイベント
            if (playButtonEvent != null)
            {
                playButtonEvent.HotkeyRefresh +=
                    new EventOperation.HotkeyRefreshEvent(playBackControl.ShortcutRefreshEvent);
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreatePlaybackControl",
                           "Play Button Eventオブジェクトがnullでした。");
            }
           
            // 変数定義
            OptionManagement.ModuleType moduleType = UtilDataManager.GetInstance().ModuleType;
            // Starts empty so that, without a device controller, the loop does nothing and Device
            // stays null, which is only logged.
            Device[] deviceEx = new Device[0];

            // MainWindow側でデバイスの取得を行い、playbackコントロールに渡す。
            if (deviceController != null)
            {
                deviceController.GetDeviceList(out deviceEx);            
            }

            // For the DORVETRO module, the first listed device is taken with no check. Otherwise the
            // first accessible device in footswitch-only mode is taken.
            foreach (Device exDevice in deviceEx)
            {
                // Odmsのモジュールを起動している場合はIC Reocrder固定で取得
                if (moduleType == OptionManagement.ModuleType.DORVETRO)
                {
                    // ICRの場合はPlayback Controlウィンドウを作成して画面表示する。
                    playBackControl.Device = exDevice;
                    break;
                }
                // FCB,DirectRecording
                else
                {
                    // ACCESSできれば実際の接続状況をチェックして設定
                    using (AutoCriticalSection accessDevice = new AutoCriticalSection(exDevice))
                    {
                        // Each candidate is probed inside an AutoCriticalSection, and a device
                        // whose section cannot be enabled is skipped. The using block releases the
                        // section on every exit, break included.
                        if (accessDevice.IsEnable())
                        {


                            DeviceTypeKind deviceType;

                            // スタンドアローンモードのときFootSwitch
                            exDevice.GetType(out deviceType);
                            // In the non-DORVETRO case only a device reporting
                            // FOOTSWITCH_ONLY_MODE is taken; accessible devices of any other type
                            // are passed over.
                            if (deviceType == DeviceTypeKind.FOOTSWITCH_ONLY_MODE)
                            {
                                playBackControl.Device = exDevice;
                                break;
                            }

                        }
                    }
                }

               
            }
           
            // FootSwitchがない場合はエラーを出力する
            if (playBackControl.Device == null)
            {
                // A missing device is only logged. The window still opens and works without one.
                if (moduleType == OptionManagement.ModuleType.DORVETRO)
                {

                    Log.Output(Log.LogType.INF, "MainWindow", "CreatePlaybackControl",
                               "デバイスが接続されていません。");
                }
                else
                {
                    Log.Output(Log.LogType.WRN, "MainWindow", "CreatePlaybackControl",
                               "Foot Switchが接続されていません。");
                }
            }

  
            playBackControl.PlayButtonEventOperation = playButtonEvent;

            // CreatePlaybackControl sets NewDictation to false unconditionally; this window always
            // works on the loaded dictation.
            playBackControl.NewDictation = false;

            // 変更した設定を起動時引数に退避する
            playBackControl.AutoPlay = this.autoPlay;
            this.autoPlay = false;


            // Shown and FormClosed are wired before the window is shown by the caller, so the
            // close-request flag and the swap logic apply from its first appearance.
            playBackControl.Shown += mainForm_Shown;
            playBackControl.FormClosed+=playBackControl_FormClosed;

            if (dictation != null)
            {
                playBackControl.PlayDictationData = dictation;
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreatePlaybackControl",
                           "指定されたDictationがnullです。");
            }

        }

        /// <summary>
        /// 録音モードの生成、モードの切替時は呼ばれない
        /// </summary>
        /// <returns>成功したらtrueを返す</returns>
        private bool CreateDirectRecording()
        {
            // Recording counterpart of CreatePlaybackControl. It is used when the recording
            // display mode is Standard and when the recording bar switches view. The window is
            // created before the device dialog, so after a false return the caller still holds a
            // window that was never shown and must dispose it.
            playBackControl = new PlaybackControlWindow();

            UsrWcDirectrecordingWindow information = UtilDataManager.GetInstance().UsrDirectrecordingWindow;
            if (information != null)
            {
                playBackControl.StartPosition = FormStartPosition.Manual;
                playBackControl.Location = new Point((int)information.uiPositionX, (int)information.uiPositionY);
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreateDirectRecording",
                "Playback control情報（オプション設定）が取得できませんでした。");
            }

            // Same window class as the transcription form, switched into recording layout.
            playBackControl.WindowForm = PlaybackControlWindow.WindowFormType.DIRECT_RECORDING;

            // ショートカットキーの再登録を行うイベント
            if (playButtonEvent != null)
            {
                playButtonEvent.HotkeyRefresh +=
                    new EventOperation.HotkeyRefreshEvent(playBackControl.ShortcutRefreshEvent);
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "CreateDirectRecording",
                           "Play Button Eventオブジェクトがnullでした。");
            }
            

            playBackControl.PlayButtonEventOperation = playButtonEvent;
           
            // Reuses the shared event operation's device in the same way as CreateRecordingBar,
            // and asks through GetSelectedDevice only when none is held.
            playBackControl.Device = playButtonEvent.Device;
            if (playBackControl.Device == null)
            {
                Device selectedDevice = null;
                if (!GetSelectedDevice(out selectedDevice))
                {
                    // ユーザーがキャンセルされた場合はフォームを表示せずに終了
                    Log.Output(Log.LogType.INF, "MainWindow", "CreatePlaybackControl",
                               "デバイス選択ダイアログがキャンセルされました。");
                    return false;
                }
                playBackControl.Device = selectedDevice;
            }

            // A null device here means the window opens without one and the microphone settings
            // sync is skipped.
            if (playBackControl.Device == null)
            {
                Log.Output(Log.LogType.INF, "MainWindow", "CreateDirectRecording",
                           "デバイスが接続されていません。");
            }
            else
            {
                // レコーディングモード時に接続デバイスの自動更新を行う
                if (!RecMicAutoUpdate(playBackControl.Device))
                {
                    Log.Output(Log.LogType.ERR, "MainWindow", "MainWindow",
                               "RecMicAutoUpdateがfalseを返しました。");
                }
            }

            // Recordingする場所
            FolderReference folderRef = null;

            // The recording folder is the directory of the command-line path. The window gets both
            // the folder reference and the plain path string.
            fileOperation.GetFolderReferenceFromPath(out folderRef, Path.GetDirectoryName(targetFilePath), false);
            playBackControl.Shown += mainForm_Shown;
            playBackControl.FormClosed+=directRecording_FormClose;

            // 変更した設定を起動時引数に退避する
            playBackControl.PlayButtonEventOperation = playButtonEvent;
            playBackControl.SelectSperker = true;
            // Auto play is off for recording regardless of the startup value.
            playBackControl.AutoPlay = false;
            playBackControl.Folder = folderRef;
            playBackControl.FolderPath = Path.GetDirectoryName(targetFilePath);

            // With an existing dictation, the window edits it and keeps its status at this moment
            // in OriginalDictationStatus. Without one, it starts a new dictation.
            if (dictation != null)
            {
                playBackControl.PlayDictationData = dictation;
                playBackControl.NewDictation = false;
                playBackControl.OriginalDictationStatus = dictation.DictationStatus;
            }
            else
            {
                playBackControl.NewDictation = true;
            }
            

            return true;
        }

        /// <summary>
        /// ダイアログでデバイスを指定させる
        /// </summary>
        /// <param name="selectedDevice">選択したデバイスを返す、nullであれば指定無し</param>
        /// <returns>trueであればデバイス指定終了</returns>
        private bool GetSelectedDevice(out Device selectedDevice)
        {
            // The result depends on the connected count. With 0, GetDvrDevice is taken and no
            // dialog is shown. With 1, DeviceData is taken without showing the dialog. With more
            // than 1, the dialog is shown, and the method returns false only if it does not end
            // with OK.
            selectedDevice = null;
            using (DeviceSelection selectDialog = new DeviceSelection(DeviceSelection.CommandType.ODMSEXPRESS))
            {

                selectDialog.Text = Glossary.GetString(
                    GSID.WndTitle_DORVETRO_Express_Recording_Device_Selection_Dialog);

                // The dialog object is created in every case, because its connected count decides
                // whether it is shown at all.
                if (selectDialog.ConnectDeviceCount == 0)
                {
                    selectedDevice = selectDialog.GetDvrDevice;
                }
                else
                {
                    // デバイスを選択するダイアログを表示する
                    if (selectDialog.ConnectDeviceCount > 1 &&
                        selectDialog.ShowDialog() != DialogResult.OK)
                    {
                        Log.Output(Log.LogType.ERR, "MainWindow", "MainWindow",
                                   "デバイス選択ダイアログでキャンセルが押されました。");
                        return false;
                    }
                    selectedDevice = selectDialog.DeviceData;
                }
            }
            return true;
        }

        /// <summary>
        /// 自動的にRec Mic設定を転送する
        /// ※設定の差分がある場合はメッセージを表示する。
        /// </summary>
        /// <param name="selectedDevice">RecMic設定を転送するデバイス</param>
        /// <returns>処理 成功・失敗</returns>
        private bool RecMicAutoUpdate(Device selectedDevice)
        {
            // この時点でselectedDeviceが閉まっていないことは前提要件
            MinozaDeviceDetailType deviceType = MinozaDeviceDetailType.Unknown;
            // Type and model name are read under the device's critical section. If the section
            // cannot be enabled, both keep their initial values.
            string deviceName = string.Empty;
            using (AutoCriticalSection accessSeletedDevice = new AutoCriticalSection(selectedDevice))
            {
                if (accessSeletedDevice.IsEnable())
                {
                    deviceType = selectedDevice.DeviceDetailType;
                    selectedDevice.GetModelName(out deviceName);
                }
            }

            // 拡張社外品以外は、そのまま終了する
            if (!((deviceType & MinozaDeviceDetailType.EXTENDED_EXTERNAL_PRODUCT) ==
                MinozaDeviceDetailType.EXTENDED_EXTERNAL_PRODUCT))
            {
                // Only devices whose detail type contains the EXTENDED_EXTERNAL_PRODUCT bits are
                // synced; any other type returns here without touching the device.
                return true;
            }

            // DRの設定値を取得する
            OptionManagement.CfgDvElmtDRCustomize cfgDvElmtDRCustomize = null;
            OptionManagement.CfgDvElmtDRRecording cfgDvElmtDRRecording = null;
            // The option profile is looked up by the model name just read, so a device with no
            // matching profile gets null outputs.
            GetRecMicConfigFromOptionSetting(deviceName, out cfgDvElmtDRCustomize, out cfgDvElmtDRRecording);

            // デバイスで設定中のRECMIC情報を取得
            DirectrecConfigurationInfo recMicConfig = null;
            RecordingSetting recordingInfo = null;
            // Current values read from the device. Either can come back null, and the matching
            // comparison then reports a match, which skips that part of the sync.
            LoadDataFromDevice(selectedDevice, out recMicConfig, out recordingInfo);

            // 設定の同期要否を判断する。
            bool isSameConfig = this.IsSameConfigInfo(deviceName, cfgDvElmtDRCustomize, ref recMicConfig);
            bool isSameRecording = this.IsSameRecordingInfo(cfgDvElmtDRRecording, ref recordingInfo);

            // 設定値が異なっていた場合は、自動的に転送する処理と、自動的に転送中であることを表すダイアログを表示する処理を行う
            if (isSameConfig == false || isSameRecording == false)
            {
                // メッセージダイアログ表示  
                PopupDialog messageBox = new PopupDialog();
                messageBox.ImageIcon = Accessor.GetImage("Express_AppIcon_Rec_32");
                messageBox.SetText(Glossary.GetString(GSID.Msg_RecMicAutoUpdate_Start), 9f, false);
                messageBox.StartPosition = FormStartPosition.CenterScreen;
                // The start notice is modal, so the transfer below is queued only after the user
                // closes it.
                messageBox.ShowDialog();

                //更新処理
                UpdateDeviceParam param = new UpdateDeviceParam();
                param.UpdateDevice = selectedDevice;
                param.Config = recMicConfig;
                param.Recording = recordingInfo;
                // The transfer runs from a pool thread that Invokes back onto invokeControl's
                // thread. QueueUserWorkItem returns at once, so the completion dialog below can
                // open before the transfer has run; the transfer then runs through that dialog's
                // message loop.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteUpdateDeviceSettingInvoke), param);

                // メッセージダイアログを閉じる
                messageBox.Dispose();

                // 設定転送完了メッセージダイアログを表示する
                PopupDialog completeMessageBox = new PopupDialog();
                completeMessageBox.ImageIcon = Accessor.GetImage("Express_AppIcon_Rec_32");
                completeMessageBox.SetText(Glossary.GetString(GSID.Msg_RecMicAutoUpdate_End), 9f, false);
                completeMessageBox.StartPosition = FormStartPosition.CenterScreen;
                completeMessageBox.ShowDialog();
                completeMessageBox.Dispose();
            }

            // Every path returns true, whether or not a sync took place.
            return true;
        }

        private void ExecuteUpdateDeviceSettingInvoke(object obj)
        {
            // If invokeControl was never created, the update is dropped without any log entry.
            if (invokeControl != null && invokeControl.Created)
            {
                // Invoke blocks the pool thread until ExecuteUpdateDeviceSetting finishes on the
                // control's thread.
                invokeControl.Invoke((MethodInvoker)delegate()
                {
                    ExecuteUpdateDeviceSetting(obj);
                });
            }
        }

        private void ExecuteUpdateDeviceSetting(object obj)
        {
            UpdateDeviceParam param = obj as UpdateDeviceParam;
            // Runs on invokeControl's thread. The DIRECTREC_DEVICE section is held while writing,
            // and GetDirectrecDevice takes one more on the same device inside it.
            using (AutoCriticalSection accessSeletedDevice = new AutoCriticalSection(param.UpdateDevice, DeviceObjectKind.DIRECTREC_DEVICE))
            {
                if (accessSeletedDevice.IsEnable())
                {
                    DirectrecDevice directrecDevice = GetDirectrecDevice(param.UpdateDevice);
                    if (directrecDevice == null)
                    {
                        // 処理ができない場合は、処理終了
                        return;
                    }

                    // 更新オプションはTQ(sync)にする。
                    directrecDevice.SetDirectrecConfigurationInfo(param.Config, DeviceOperation.UpdateOption.TQ_SYNC);
                    // Both settings are set with TQ_SYNC first, and TransferAllPages is called
                    // last, once for both.
                    directrecDevice.SetRecordingSetting(param.Recording, DeviceOperation.UpdateOption.TQ_SYNC);
                    directrecDevice.TransferAllPages();
                }
            }
        }

        private bool IsSameConfigInfo(string deviceName,
            CfgDvElmtDRCustomize cfgDvElmtDRCustomize, ref  DirectrecConfigurationInfo recMicConfig)
        {
            // Returns false when any compared field differs, and writes the profile value into
            // recMicConfig as it goes; RecMicAutoUpdate later sends that object. A null on either
            // side skips the comparison and counts as a match, so nothing is sent.
            bool isMatch = true;
            if (cfgDvElmtDRCustomize == null || recMicConfig == null)
            {
                Log.Output(Log.LogType.INF, "MainWindow", "IsSame", "デバイス設定の取得に失敗したため設定自動転送を行わない");
                return isMatch;
            }
            if (cfgDvElmtDRCustomize.strUserId != recMicConfig.userID)
            {
                recMicConfig.userID = cfgDvElmtDRCustomize.strUserId;
                isMatch = false;
            }

            // The device holds buttonClick as a bool and the profile as a number. Convert.ToUInt32
            // turns true into 1 and false into 0. For example, profile 0 against device true gives
            // 0 != 1, so buttonClick becomes false.
            if (cfgDvElmtDRCustomize.uiButtonClickSuppression != System.Convert.ToUInt32(recMicConfig.buttonClick))
            {
                recMicConfig.buttonClick = (cfgDvElmtDRCustomize.uiButtonClickSuppression != 0) ? true : false;
                isMatch = false;
            }
            // The beep setting is compared as int against the device enum and cast back into
            // DrBeepSound when it differs.
            if (cfgDvElmtDRCustomize.uiBeepSound != (int)recMicConfig.beepSound)
            {
                recMicConfig.beepSound = (DrBeepSound)cfgDvElmtDRCustomize.uiBeepSound;
                isMatch = false;
            }

            // Click lock counts as on only when ClickLockEnabled equals 1, the value of
            // Convert.ToUInt32(true).
            bool boolClickLock = (cfgDvElmtDRCustomize.ClickLockEnabled == Convert.ToUInt32(true)) ? true : false;

            // Track ball, its sensitivity and the click lock sensitivity are compared only for
            // models whose name matches none of the three listed glossary strings. For those three
            // models, these device values are left as the device reported them.
            if (deviceName != Glossary.GetString(GSID.OPTION_REC_QDR10) &&
                deviceName != Glossary.GetString(GSID.OPTION_REC_QDR16) &&
                deviceName != Glossary.GetString(GSID.OPTION_REC_QDR18))
            {
                if (cfgDvElmtDRCustomize.uiTrackBall != System.Convert.ToUInt32(recMicConfig.trackBall))
                {
                    recMicConfig.trackBall = (cfgDvElmtDRCustomize.uiTrackBall != 0) ? true : false;
                    isMatch = false;
                }
                if (cfgDvElmtDRCustomize.uiTrackBallSensitivity != recMicConfig.sensitivity)
                {
                    recMicConfig.sensitivity = cfgDvElmtDRCustomize.uiTrackBallSensitivity;
                    isMatch = false;
                }

                // The device holds click lock sensitivity as an integer scaled by 1000, or 0 when
                // click lock is off. For example, click lock on with a profile value of 2 gives
                // 2000, and click lock off gives 0 whatever the profile says. The cast truncates
                // anything below a thousandth.
                UInt32 adjustClickLockSensitivity = 0;
                if (boolClickLock == false)
                {
                    adjustClickLockSensitivity = 0; //無効時は0を設定する。
                }
                else
                {
                    // （QR16とQR10の設定内容が異なっていた場合の問題対応）1000倍してINT型で送る
                    adjustClickLockSensitivity = (UInt32)(cfgDvElmtDRCustomize.ClickLockSensitivity * 1000);
                }

                // クリック感度の値が異なっていた場合は設定値情報を更新する。
                if (adjustClickLockSensitivity != recMicConfig.ClickLockSensitivity)
                {
                    recMicConfig.ClickLockSensitivity = adjustClickLockSensitivity;
                    isMatch = false;
                }
            }

            // Button assignments are checked only when the device reported a list. The replacement
            // list is built only from the profile, with one entry per profile button in profile
            // order.
            CustomButtonID[] customButtonIDs = recMicConfig.functionList;
            if (customButtonIDs != null)
            {
                List<CustomButtonID> customButtonList = new List<CustomButtonID>();
                bool changeMatch = false;
                try
                {
                    foreach (CfgDvButton profileButton in cfgDvElmtDRCustomize.arrButtonList)
                    {
                        bool isFound = false;
                        foreach (CustomButtonID device in customButtonIDs)
                        {
                            FunctionButtonID functionID = device.functionID;

                            // A device button holding one of these five shift functions is
                            // compared as UNKNOWN. A profile entry of UNKNOWN on that button
                            // therefore counts as unchanged.
                            switch (device.functionID)
                            {
                                case FunctionButtonID.FN_SHIFTF2:
                                case FunctionButtonID.FN_SHIFTCOMMA:
                                case FunctionButtonID.FN_SHIFTFASTFORWARD:
                                case FunctionButtonID.FN_SHIFTREWIND:
                                case FunctionButtonID.FN_SHIFTDOT:
                                    functionID = FunctionButtonID.UNKNOWN;
                                    break;
                            }

                            // Buttons are matched by buttonID, and the first device entry with
                            // that ID decides. A different function marks the list for rewriting.
                            if (profileButton.uiButton == (UInt32)device.buttonID)
                            {
                                isFound = true;
                                CustomButtonID addCustomButtonID = new CustomButtonID();
                                addCustomButtonID.buttonID = (ButtonID)profileButton.uiButton;
                                addCustomButtonID.functionID = (DirectrecFunctionID)profileButton.uiFunction;

                                customButtonList.Add(addCustomButtonID);

                                if (profileButton.uiFunction != (UInt32)functionID)
                                {
                                    changeMatch = true;
                                }
                                break;
                            }
                        }

                        // A profile button that the device does not list is still added, and it
                        // forces a rewrite.
                        if (!isFound)
                        {
                            CustomButtonID addCustomButtonID = new CustomButtonID();
                            addCustomButtonID.buttonID = (ButtonID)profileButton.uiButton;
                            addCustomButtonID.functionID = (DirectrecFunctionID)profileButton.uiFunction;

                            customButtonList.Add(addCustomButtonID);

                            changeMatch = true;
                        }
                    }
                    // A difference in count also forces a rewrite. This covers device buttons that
                    // are not in the profile, which are left out of the new list.
                    if (cfgDvElmtDRCustomize.arrButtonList.Count != customButtonIDs.Length)
                    {
                        changeMatch = true;
                    }
                    if (changeMatch)
                    {
                        // The whole function list is replaced, and only when something changed.
                        recMicConfig.functionList = customButtonList.ToArray();
                        isMatch = false;
                    }
                }
                catch (Exception ex)
                {
                    // An exception leaves functionList unchanged but keeps any mismatch already
                    // found, so the other changed fields are still sent.
                    Log.Output(Log.LogType.ERR, "MainWindow", "IsSame", ex.Message, ex);
                }
            }
            return isMatch;
        }

        /// <summary>
        /// Same pattern for three recording fields: each profile value is compared as uint with the
        /// device enum and written into recordingInfo when it differs. For example,
        /// RecordingSceneMode 2 against a device value of 1 sets activeMicSettingProfileType to 2
        /// and returns false.
        /// </summary>
        private bool IsSameRecordingInfo(CfgDvElmtDRRecording profileData,
            ref RecordingSetting recordingInfo)
        {
            bool isMatch = true;
            // A device without recording-setting support leaves recordingInfo null, so this check
            // reports a match and sends nothing for it.
            if (profileData == null || recordingInfo == null)
            {
                Log.Output(Log.LogType.INF, "MainWindow", "IsSame", "デバイス設定の取得に失敗したため設定自動転送を行わない");
                return isMatch;
            }

            // The uint casts compare the enums by their underlying numbers, and the reverse casts
            // store the profile number as the device enum.
            if (profileData.RecordingSceneMode !=(uint)recordingInfo.activeMicSettingProfileType)
            {
                recordingInfo.activeMicSettingProfileType = (MicSettingProfileType)profileData.RecordingSceneMode;
                isMatch = false;
            }
            if (profileData.EnableAutomaticMuteMode != (uint)recordingInfo.micMotionControl)
            {
                recordingInfo.micMotionControl = (MicMotionControl)profileData.EnableAutomaticMuteMode;
                isMatch = false;
            }
            if (profileData.EnableHandsfreeRecordingMode != (uint)recordingInfo.micStandDetection)
            {
                recordingInfo.micStandDetection = (MicStandDetection)profileData.EnableHandsfreeRecordingMode;
                isMatch = false;
            }
            return isMatch;
        }

        /// <summary>
        /// オプションの設定値を取得する
        /// </summary>
        /// <param name="customize"></param>
        /// <param name="recording"></param>
        private void GetRecMicConfigFromOptionSetting(
            string deviceName,
            out CfgDvElmtDRCustomize customize, out CfgDvElmtDRRecording recording)
        {
            // Both outputs start null and stay null when the option manager is missing or the
            // profile has no such element. The IsSame methods treat that as a match.
            customize = null;
            recording = null;

            OptionManager optionManager = UtilDataManager.GetInstance().OptionManager;
            if (optionManager == null)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "GetRecMicConfigFromOptionSetting",
                    "optionManager is null.");
                return;
            }

            DirectrecConfigurationInfo recMicConfig = new DirectrecConfigurationInfo();
            CfgDvDevice profileDevice = null;

            // The profile is selected by the model name read from the device.
            optionManager.GetCfgDvDevice(deviceName, out profileDevice);

            // The early return is tested at the top of each pass, so once both are found the loop
            // stops at the next element. If one type appears twice before then, the later entry
            // wins, and Hashtable order decides which one is later.
            foreach (DictionaryEntry elmtData in profileDevice.hstElementList)
            {
                if (customize != null && recording != null)
                {
                    return;
                }

                // Elements are matched by exact runtime type, not by key, so a subclass of either
                // type would not be picked up.
                if (elmtData.Value.GetType() ==
                    typeof(CfgDvElmtDRCustomize))
                {
                    customize = (CfgDvElmtDRCustomize)elmtData.Value;
                }
                if (elmtData.Value.GetType() ==
                    typeof(CfgDvElmtDRRecording))
                {
                    recording = (CfgDvElmtDRRecording)elmtData.Value;
                }
            }
        }

        /// <summary>
        /// デバイスからRec Mic設定を取得する
        /// </summary>
        /// <param name="objTargetDevice">対象デバイス</param>
        /// <param name="configInfo">Rec Mic設定情報を返す</param>
        public void LoadDataFromDevice(
            Device objTargetDevice,
            out DirectrecConfigurationInfo configInfo, out RecordingSetting recordingInfo)
        {
            // Both outputs start null and stay null when the section cannot be enabled, when there
            // is no direct recording part, or when an exception is thrown. Exceptions are logged
            // and not rethrown.
            configInfo = null;
            recordingInfo = null;

            try
            {
                using (AutoCriticalSection accessDevice = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.DIRECTREC_DEVICE))
                {
                    if (!accessDevice.IsEnable())
                    {
                        return;
                    }

                    // GetDirectrecDevice opens a second section on the same device while this one
                    // is held.
                    DirectrecDevice objDevice = this.GetDirectrecDevice(objTargetDevice);
                    if (objDevice == null)
                    {
                        return;
                    }

                    if (configInfo == null)
                    {
                        objDevice.GetDirectrecConfigurationInfo(out configInfo);
                    }
                    // Recording settings are read only when the device reports support for them.
                    if (objDevice.IsRecordingSettingSupported())
                    {
                        objDevice.GetRecordingSetting(out recordingInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "LoadDataFromDevice", ex.Message, ex);
            }
        }

        /// <summary>
        /// モジュールが入っているデバイスからRec Mic設定を取得する
        /// </summary>
        /// <param name="objDeivce">対象デバイス</param>
        /// <returns>成功すればダイレクトレコーディングデバイスを返す</returns>
        private DirectrecDevice GetDirectrecDevice(Device objDeivce)
        {
            // Returns the direct recording part only when the section can be enabled. The section
            // is released on return, so callers use the result inside their own section, as
            // LoadDataFromDevice and ExecuteUpdateDeviceSetting do.
            using (AutoCriticalSection accessDevice = new AutoCriticalSection(objDeivce, DeviceObjectKind.DIRECTREC_DEVICE))
            {
                if (!accessDevice.IsEnable())
                {
                    return null;
                }

                // Reached through hidDev; the value can itself be null, and both callers test for
                // that.
                return objDeivce.hidDev.directrecDev;
            }
        }

        /// <summary>
        /// DictationをTranscriptionモードで起動する
        /// </summary>
        /// <returns>開始に成功したらtrue。ダメだったらfalseを返します。</returns>
        private bool StartTranscription()
        {

            // Without a dictation from Initialize there is nothing to open. Non-recording modes
            // end here with the file access exit code, and Load then closes the form.
            if (this.dictation == null)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "StartTranscription",
                    "Dictationがない");
                Environment.ExitCode = ErrorCode.Fail_FileAccess_DORVETROFileAccess;
                return false;
            }

            DictationReference dictRef = this.dictation;

            // 最新情報、DictationStatusとか
            fileOperation.GetLatestDictation(ref dictRef);
            // The refresh can replace the reference with null when the dictation can no longer be
            // read; that also fails the start.
            if (dictRef == null)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "StartTranscription",
                    "DictationがFileOperationから取得できなかった");
                Environment.ExitCode = ErrorCode.Fail_FileAccess_DORVETROFileAccess;
                return false;
            }
            // パスワード設定
            if (execMode == enumExecMode.TranscriptionMode && executingStartTranscription == false)
            {
                // The checks below run only in TranscriptionMode and only before a start has
                // succeeded. PlaybackOnlyMode goes straight to opening the window, with no lock,
                // status or start handling.
                string password = "";
                // A stored password is used only if DecryptTest accepts it for this file. It is
                // then placed on the shared event operation, and DoInitialozePassword is cleared.
                // Otherwise an empty password goes to fileOperation.StartTranscription.
                if (dictRef.IsEncrypted == true &&
                    !string.IsNullOrEmpty(ExpressParams.Password))
                {
                    //パスワードファイルからパスワード取得
                    DssHeaderResult resultHeader =
                        DssCryptMulti.DecryptTest(dictRef.FilePath, ExpressParams.Password, false);
                    if (resultHeader == DssHeaderResult.NO_ERROR)
                    {
                        password = ExpressParams.Password;
                        playButtonEvent.DictationPassword = password;
                        playButtonEvent.DoInitialozePassword = false;
                    }
                }
                // A locked file opens read-only: the warning is shown, the lock exit code is set,
                // and the window still opens below.
                if (dictRef.IsLocked)
                {
                    Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                    "DictationはLockされている");
                    MessageBox.Show(
                        Glossary.GetString(GSID.Mes_DORVETROExp_Note3),
                        Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly_LockFile;
                    ExpressParams.IsReadOnly = true;
                }
                else
                {
                    // Transcriptionを開始できる状態か
                    bool canStart = false;
                    // If the dictation is in Recording, Inprogress gives read-only; Pending asks
                    // the user, and No gives read-only; any other status starts. If it is in
                    // Transcription, Inprogress starts only for the same typist; Pending starts
                    // for the same typist or on Yes; any other status gives read-only. Any other
                    // process gives read-only.
                    switch (dictRef.DictationProcess)
                    {
                        case DictationProcess.Recording:
                            {
                                switch (dictRef.DictationStatus)
                                {
                                    case DictationStatus.Inprogress:
                                        {
                                            Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                                            "Transcriptionを実行できないステータス(Recording.InProgress)");
                                            IsReadOnly = true;
                                            break;
                                        }
                                    case DictationStatus.Pending:
                                        {
                                            if (MessageBox.Show(string.Format(
                                                Glossary.GetString(GSID.Mes_DORVETROExp_Note1),
                                                dictRef.FileName,
                                                dictRef.DictationStatus),
                                                Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning) == DialogResult.No)
                                            {
                                                Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                                                "ユーザーの選択によりTranscriptionを行わない(Recording.Pending)");
                                                Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly;
                                                ExpressParams.IsReadOnly = true;
                                            }
                                            else
                                            {
                                                canStart = true;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            canStart = true;
                                            break;
                                        }
                                }
                                break;
                            }
                        case DictationProcess.Transcription:
                            {
                                switch (dictRef.DictationStatus)
                                {
                                    case DictationStatus.Inprogress:
                                        {
                                            // A transcription in progress under another typist is
                                            // the one case here that aborts. The method returns
                                            // false, so Load closes the form without opening any
                                            // window.
                                            if (dictRef.TypistID != System.Environment.UserName)
                                            {
                                                Log.Output(Log.LogType.ERR, "MainWindow", "StartTranscription",
                                                "TypistIDが異なるため再生不可");
                                                MessageBox.Show(Glossary.GetString(GSID.Mes_DORVETROExp_Note6),
                                                Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly;
                                                return false;
                                            }
                                            canStart = true;
                                            break;
                                        }
                                    case DictationStatus.Pending:
                                        {
                                            // The question is asked only when the pending
                                            // transcription belongs to another typist. For the
                                            // same user, && stops early and the transcription
                                            // starts without a prompt.
                                            if (dictRef.TypistID != System.Environment.UserName &&
                                                MessageBox.Show(string.Format(
                                                Glossary.GetString(GSID.Mes_DORVETROExp_Note5),
                                                dictRef.FileName,
                                                dictRef.TypistID),
                                                Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning) == DialogResult.No)
                                            {
                                                Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                                                "ユーザーの選択によりTranscriptionを行わない(Transcription.Pending)");
                                                Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly;
                                                ExpressParams.IsReadOnly = true;
                                            }
                                            else
                                            {
                                                canStart = true;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                                            "Transcriptionを実行できないステータス(Transcription.Finished)");
                                            IsReadOnly = true;
                                            break;
                                        }
                                }
                                break;
                            }
                        default:
                            {
                                Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                                "Transcriptionを実行できないステータス(ODMS管理下のファイル)");
                                IsReadOnly = true;
                                break;
                            }
                    }
                    // A start is tried only in the cases above. Read-only outcomes skip it and
                    // leave executingStartTranscription false, so closing the window later does
                    // not end the transcription.
                    if (canStart)
                    {
                        CommandSpecification spec = null;
                        // The password is passed by ref, so the call can change it.
                        ResultCode result =
                           fileOperation.StartTranscription(dictRef, out spec, ref password, false, false);

                        // An execution limit and a user cancel both return false, so the form
                        // closes. Any other failure sets ERR_SYSTEM and read-only but still opens
                        // the window.
                        if (result == ResultCode.ResultExecutionLimitation)
                        {
                            Log.Output(Log.LogType.ERR, "MainWindow", "StartTranscription",
                                "StartTranscriptionはコマンド実行が制限されている");
                            Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly;
                            return false;
                        }

                        if (result == ResultCode.ResultInterrupted)
                        {
                            Log.Output(Log.LogType.ERR, "MainWindow", "StartTranscription",
                                "StartTranscriptionはユーザーによりキャンセルされた");
                            Environment.ExitCode = ErrorCode.Error_Initialize_CancelAccount;
                            return false;
                        }

                        if (result == ResultCode.Succeeded)
                        {
                            Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                                "StartTranscriptionは正常に開始された");
                            // From here on, the close handlers end the transcription when the
                            // window closes.
                            executingStartTranscription = true;
                        }
                        else
                        {
                            Log.Output(Log.LogType.INF, "MainWindow", "StartTranscription",
                                "StartTranscriptionの実行に失敗した");
                            // Read-only is set so the window opened below works on the dictation
                            // without a started transcription.
                            Environment.ExitCode = ErrorCode.ERR_SYSTEM;
                            ExpressParams.IsReadOnly = true;
                        }
                    }
                }
            }
            // The refreshed reference becomes the shared dictation before a window is built from
            // it.
            this.dictation = dictRef;
   
            // オプション設定より表示するボタンの種類を変更
            OptionManagement.TranscribeBarDisplayMode mode = TranscribeBarDisplayMode.TranscribeBar;
            // The transcription bar option decides the view. Standard opens the playback control
            // window; any other value, or a missing option, opens the transcription bar.
            CfgUsTranscribeBar optionTranscribeBar = UtilDataManager.GetInstance().CfgTranscribeBar;
            if (optionTranscribeBar != null)
            {
                mode = (TranscribeBarDisplayMode)optionTranscribeBar.uiDisplayMode;
            }

            if (mode == TranscribeBarDisplayMode.Standard)
            {
                CreatePlaybackControl();
            }
            else
            {
                CreateTranscribeBar();
            }

            if (deviceController != null)
            {
                // Device notification starts only after the window exists. The same order is used
                // in NewDictation and EditDictation.
                deviceController.StartDeviceNotify();
            }

            // Only one of the two fields is set at this point, because only one Create method ran.
            // SetFootSwitchImg applies only to the playback window.
            if (playBackControl != null)
            {
                playBackControl.SetFootSwitchImg();
                playBackControl.Show();
            }
            else if (transcribeBar != null)
            {
                transcribeBar.Show();
            }

            return true;
        }
        /// <summary>
        /// 新規転記でDictationを開いて表示する
        /// </summary>
        /// <returns>成功ならtrue</returns>
        private bool NewDictation()
        {

            // 実行権限確認
            if (playButtonEvent != null &&
                playButtonEvent.CantNewDictaion &&
                playButtonEvent.IsExecuteNewDictation())
            {
                // A new dictation is refused only when playButtonEvent exists, CantNewDictaion is
                // set and IsExecuteNewDictation returns true. The read-only exit code is set, and
                // Load closes the form.
                Log.Output(Log.LogType.ERR, "MainWindow", "NewDictation",
                           "NewDictationできない状態");
                Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly;
                return false;
            }

            // 直近で使用した録音フォーマットに応じて録音バーを初期化
            // または、転記バーに移行する
            // オプション設定より表示するボタンの種類を変更
            OptionManagement.TranscribeBarDisplayMode mode = TranscribeBarDisplayMode.TranscribeBar;
            // The recording bar option, not the transcription one, decides between the Standard
            // recording window and the recording bar.
            CfgUsRecordingBar optionRecording = UtilDataManager.GetInstance().CfgRecordingBar;
            if (optionRecording != null)
            {
                mode = (TranscribeBarDisplayMode)optionRecording.uiDisplayMode;
            }

            if (mode == TranscribeBarDisplayMode.Standard)
            {
                // A false return means the device dialog was cancelled. The cancel exit code is
                // set and Load closes the form, so the window created before the dialog is never
                // shown.
                if (!CreateDirectRecording())
                {
                    Log.Output(Log.LogType.ERR, "MainWindow", "NewDictation",
                               "CreateDirectRecordingがfalseを返しました。");
                    Environment.ExitCode = ErrorCode.Error_Initialize_CancelAccount;
                    return false;
                }
                // CalledMainWindow is set only on the window created at startup, not on windows
                // created by later swaps.
                playBackControl.CalledMainWindow = true;
            }
            else
            {
                if (!CreateRecordingBar())
                {
                    Log.Output(Log.LogType.ERR, "MainWindow", "NewDictation",
                               "CreateRecordingBarがfalseを返しました。");
                    Environment.ExitCode = ErrorCode.Error_Initialize_CancelAccount;
                    return false;
                }
                transcribeBar.CalledMainWindow = true;
            }

            if (deviceController != null)
            {
                deviceController.StartDeviceNotify();
            }
            if (playBackControl != null)
            {
                playBackControl.SetFootSwitchImg();
                playBackControl.Show();
            }
            else if (transcribeBar != null)
            {
                transcribeBar.Show();
            }

            return true;
        }
        /// <summary>
        /// 上書き編集でDictationを直近で使用したモードで起動する
        /// </summary>
        /// <returns>成功ならtrue</returns>
        private bool EditDictation()
        {
            // Follows the same refresh and password steps as StartTranscription, but in every
            // case. Editing is allowed only for a dictation still in the Recording process and
            // only by its author.
            if (this.dictation == null)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "EditDictation",
                    "Dictationがない");
                Environment.ExitCode = ErrorCode.Fail_FileAccess_DORVETROFileAccess;
                return false;
            }
            DictationReference dictRef = this.dictation;

            // 最新情報、DictationStatusとか
            fileOperation.GetLatestDictation(ref dictRef);
            if (dictRef == null)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "EditDictation",
                    "DictationがFileOperationから取得できなかった");
                Environment.ExitCode = ErrorCode.Fail_FileAccess_DORVETROFileAccess;
                return false;
            }

            // パスワード設定
            string password = "";
            if (dictRef.IsEncrypted == true &&
                !string.IsNullOrEmpty(ExpressParams.Password))
            {
                //パスワードファイルからパスワード取得
                DssHeaderResult resultHeader =
                    DssCryptMulti.DecryptTest(dictRef.FilePath, ExpressParams.Password, false);
                if (resultHeader == DssHeaderResult.NO_ERROR)
                {
                    password = ExpressParams.Password;
                    playButtonEvent.DictationPassword = password;
                    playButtonEvent.DoInitialozePassword = false;
                }
            }

            // ステータス、プロセス確認
            if (dictRef.IsLocked)
            {
                Log.Output(Log.LogType.INF, "MainWindow", "EditDictation",
                "DictationはLockされている");
                MessageBox.Show(
                    Glossary.GetString(GSID.Mes_DORVETROExp_Note3),
                    Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly_LockFile;
                ExpressParams.IsReadOnly = true;
            }
            else
            {
                // The author comes from the startup parameters, or else from the Windows user
                // name.
                string authorID = ExpressParams.AuthorID;
                if (string.IsNullOrEmpty(authorID))
                {
                    authorID = System.Environment.UserName;
                }

                switch (dictRef.DictationProcess)
                {
                    case DictationProcess.Recording:
                        {
                            // The comparison ignores case, so "ABC" and "abc" count as the same
                            // author.
                            if (string.Compare(dictRef.AuthorID, authorID, true) == 0)
                            {
                                Log.Output(Log.LogType.INF, "MainWindow", "EditDictation",
                                "EditDictationを実行");
                            }
                            else
                            {
                                Log.Output(Log.LogType.INF, "MainWindow", "EditDictation",
                                "EditDictationを実行できない(AuthorIDが異なる)");
                                MessageBox.Show(Glossary.GetString(GSID.Mes_DORVETROExp_Note4),
                                    Glossary.GetString(GSID.WndTitle_DORVETRO_Express_Control_Dialog),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Environment.ExitCode = ErrorCode.Fail_UseExpress_Readonly;
                                ExpressParams.IsReadOnly = true;
                            }
                            break;
                        }
                    // Any process other than Recording opens read-only.
                    default:
                        {
                            Log.Output(Log.LogType.INF, "MainWindow", "EditDictation",
                            "EditDictationを実行できないステータス");
                            IsReadOnly = true;
                            break;
                        }
                }
            }
      


            // オプション設定より表示するボタンの種類を変更
            OptionManagement.TranscribeBarDisplayMode mode = TranscribeBarDisplayMode.TranscribeBar;
            CfgUsRecordingBar optionRecording = UtilDataManager.GetInstance().CfgRecordingBar;
            if (optionRecording != null)
            {
                mode = (TranscribeBarDisplayMode)optionRecording.uiDisplayMode;
            }

            // Read-only or not, the recording window is still created below.
            if (mode == TranscribeBarDisplayMode.Standard)
            {
                if (!CreateDirectRecording())
                {
                    Log.Output(Log.LogType.ERR, "MainWindow", "EditDictation",
                               "CreateDirectRecordingがfalseを返しました。");
                    Environment.ExitCode = ErrorCode.Error_Initialize_CancelAccount;
                    return false;
                }
                playBackControl.CalledMainWindow = true;
            }
            else
            {
                if (!CreateRecordingBar())
                {
                    Log.Output(Log.LogType.ERR, "MainWindow", "EditDictation",
                               "CreateRecordingBarがfalseを返しました。");
                    Environment.ExitCode = ErrorCode.Error_Initialize_CancelAccount;
                    return false;
                }
                transcribeBar.CalledMainWindow = true;
            }

            if (deviceController != null)
            {
                deviceController.StartDeviceNotify();
            }
            if (playBackControl != null)
            {
                playBackControl.SetFootSwitchImg();
                playBackControl.Show();
            }
            else if (transcribeBar != null)
            {
                transcribeBar.Show();
            }

            return true;
        }

        /// <summary>
        /// Transcription終了する
        /// </summary>
        /// <param name="targetDictationRef"></param>
        private void EndTranscription(
            DictationReference targetDictationRef,
            DictationStatus status,
            String dictationPassword)
        {
            // Maps the result onto the exit code. Success gives Succeed, a missing file gives the
            // not-found code, and anything else gives ERR_SYSTEM. Any earlier exit code is
            // overwritten, read-only codes included.
            CommandSpecification spec = null;
            ResultCode result =
                fileOperation.EndTranscription(
                    targetDictationRef, status, dictationPassword, out spec);
            // Success clears any earlier exit code, so the run ends with Succeed even if it
            // started read-only.
            if (result == ResultCode.Succeeded)
            {
                Log.Output(Log.LogType.INF, "MainWindow", "EndTranscription",
                    "EndTranscriptionは正常に終了した");

                // 変更したステータスを終了コードに設定
                Environment.ExitCode = ErrorCode.Succeed;
            }
            else if (result == ResultCode.ResultFileNotFound)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "EndTranscription",
                    "EndTranscriptionに失敗(File Not Found)");

                Environment.ExitCode = ErrorCode.Fail_FileAccess_DORVETROFileAccess_NotFile;
            }
            else
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "EndTranscription",
                    "EndTranscriptionに失敗(その他エラー)");
                Environment.ExitCode = ErrorCode.ERR_SYSTEM;
            }

            
        }

        /// <summary>
        /// Hides this form and opens the real window. The hidden form stays open until a child
        /// window's close handler or the status dialog calls Close.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            // Loadのタイミングでフォームを非表示状態にするのはフォームを
            // 表示するタイミングを遅らせたいため。
            Visible = false;

            // RecordingMode chooses by whether Initialize loaded a dictation: none gives
            // NewDictation, and one gives EditDictation. Every other mode, PlaybackOnlyMode
            // included, goes to StartTranscription.
            bool isSucceed = true;

            if (execMode == enumExecMode.RecordingMode)
            {
                // 新規転記、またはコピー編集を行う。
                if (dictation == null)
                {
                    isSucceed = this.NewDictation();
                }
                else
                {
                    isSucceed = this.EditDictation();
                }
            }
            else
            {
                isSucceed = this.StartTranscription(); // 上書き編集または、転記起動の場合
            }

            if (!isSucceed)
            {
                // On failure no child window is shown. Closing this form ends the run with the
                // exit code set by the failing method.
                this.Close();
            }
        }

       
        private void playBackControl_FormClosed(object sender,FormClosedEventArgs e)
        {
            // The sender is the closing window. The local below has the same name as the field and
            // hides it, so the Dispose calls act on the sender while the field is cleared only in
            // the swap branch.
            Log.Output(Log.LogType.INF, "MainWindow", "playBackControl_FormClosed",
                       "Closeイベントが呼ばれました。");

            // 再生操作オブジェクトを取得
            PlaybackControlWindow playBackControl = (PlaybackControlWindow)sender;

            // フォーム位置情報を保存する
            UsrWcPlaybackControlWindow information = UtilDataManager.GetInstance().UsrPlaybackControlWindow;
            // The position is saved relative to the visible area. With rect.Left = -1280 and the
            // window at x = -1180, the stored X is 1280 + (-1180) = 100.
            Rectangle rect = Rectangle.Empty;
            ScreenInformation.GetVisibleShowRectangle(ref rect);
            information.uiPositionX = (uint)(Math.Abs(rect.Left) + playBackControl.Location.X);
            information.uiPositionY = (uint)(Math.Abs(rect.Top) + playBackControl.Location.Y);
            UtilDataManager.GetInstance().UsrPlaybackControlWindow = information;

            // Information設定情報を終了させる
            if (playBackControl.PlayButtonEventOperation != null)
            {
                // Any open information window of the shared event operation is closed before the
                // next window or dialog appears.
                playBackControl.PlayButtonEventOperation.InformationWindow_InfoClose();
            }

            // 転記バーに切り替える
            if (playBackControl.ShowTranscribe)
            {
                // ShowTranscribe means the user switched view. A transcription bar replaces this
                // window and the session goes on, and the old window is disposed only after the
                // bar is shown.
                CreateTranscribeBar();
                // 転記バーを表示する
                transcribeBar.Show();
                // メモリを解放する
                playBackControl.Dispose();
                this.playBackControl = null;
            }
            else if (executingStartTranscription &&
                     Environment.ExitCode != ErrorCode.Fail_FileAccess_DORVETROFileAccess)
            {
                //転記モードを開始して終了していたら完了ダイアログを表示
                //オプション設定表示モード切り替え時は表示しない
                //ステータス未指定は表示しない

                //ステータス指定ダイアログを表示有効性取得
                if (ExpressParams.TranscriptionStatus == true)
                {
                    //ステータス指定ダイアログ表示
                    TranscribeEndStatus dlgEndStatus = new TranscribeEndStatus();
                    // This branch needs a started transcription and an exit code other than the
                    // file access failure. The status dialog is non-modal: the handler returns and
                    // leaves this form open, and dlgEndStatus_FormClosed later ends the
                    // transcription and closes it.
                    dlgEndStatus.CheckStatus = false;
                    dlgEndStatus.TopMost = true;
                    dlgEndStatus.FormClosed += new FormClosedEventHandler(this.dlgEndStatus_FormClosed);
                    dlgEndStatus.StartPosition = FormStartPosition.CenterScreen;

                    // ショートカットから起動したときは、非表示オプションをONにして表示する
                    if (playBackControl.IsHotkeyFunc == true)
                    {
                        // When a hotkey closed the window, the dialog takes over its status and
                        // next-file choice and opens minimized.
                        dlgEndStatus.IsHotkey = playBackControl.IsHotkeyFunc;
                        dlgEndStatus.Status = playBackControl.StatusType;
                        dlgEndStatus.CheckStatus = playBackControl.ExecuteNextFile;
                        dlgEndStatus.WindowState = FormWindowState.Minimized;
                    }

                    // ステータス指定ダイアログを表示する
                    dlgEndStatus.Show();
                    return;
                }
                else
                {
                    // ステータス指定ダイアログを表示無効であればステータス処理未変更で終了
                    //変更中のステータスの値を取得しEndTranscriptionを呼ぶ

                    //最新のステータスを取得し、更新可能かどうかを取得する。
                    fileOperation.GetLatestDictation(ref this.dictation);
                    // Without the status dialog, the transcription ends as Finished, using the
                    // password held by the shared event operation.
                    EndTranscription(this.dictation, DictationStatus.Finished,
                                    playButtonEvent.DictationPassword.Clone() as String);

                    executingStartTranscription = false;
                    //転記完了で終了する
                    playBackControl.Dispose();
                    Close();
                }
            }
            else
            {
                // In playback-only mode, a cancel exit code is reported as success when the window
                // simply closes.
                if (execMode == enumExecMode.PlaybackOnlyMode &&
                    Environment.ExitCode == ErrorCode.Error_Initialize_CancelAccount)
                {
                    // M12-3459
                    Environment.ExitCode = ErrorCode.Succeed;
                }

                // アプリケーションを終了する
                playBackControl.Dispose();
                Close();
            }
        }

        private void transcribeBar_FormClosed(object sender,FormClosedEventArgs e)
        {
            // Mirrors playBackControl_FormClosed for the transcription bar. It also saves the bar
            // height, and its view switch creates a playback control window.
            Log.Output(Log.LogType.INF, "MainWindow", "transcribeBar_FormClosed",
                       "Closeイベントが呼ばれました。");

            // 転記操作オブジェクトを取得
            TranscribeBar transcribeBar = (TranscribeBar)sender;

            // フォーム位置情報を保存する
            UsrWcTranscribeBar information = UtilDataManager.GetInstance().UserTranscribeBar;
            Rectangle rect = Rectangle.Empty;
            ScreenInformation.GetVisibleShowRectangle(ref rect);
            information.uiPositionX = (uint)(Math.Abs(rect.Left) + transcribeBar.Location.X);
            information.uiPositionY = (uint)(Math.Abs(rect.Top) + transcribeBar.Location.Y);
            // Unlike the playback window, the bar's height is saved as well as its position.
            information.uiSizeHeight = (uint)transcribeBar.Height;
            UtilDataManager.GetInstance().UserTranscribeBar = information;


            // Information操作を終了させる
            if (transcribeBar.PlayButtonEventOperation != null)
            {
                transcribeBar.PlayButtonEventOperation.InformationWindow_InfoClose();
            }

            //playbackコントロールに切り替える場合
            if (transcribeBar.ShowPlaybackControlWindow)
            {
                // The new window is built from the current dictation field. CreatePlaybackControl
                // does not refresh it from the file layer the way CreateTranscribeBar does.
                CreatePlaybackControl();
                playBackControl.SetFootSwitchImg();
                playBackControl.Show();
                // メモリを解放する
                 transcribeBar.Dispose();
                this.transcribeBar = null;
            }
            else if (executingStartTranscription &&
                     Environment.ExitCode != ErrorCode.Fail_FileAccess_DORVETROFileAccess)
            {

                //転記モードを開始していて終了していたら完了ダイアログを表示
                //（オプション設定表示モード切り替え時）

                //ステータス指定ダイアログを表示有効性取得
                if (ExpressParams.TranscriptionStatus == true)
                {
                    //ステータス指定ダイアログ表示
                    TranscribeEndStatus dlgEndStatus = new TranscribeEndStatus();
                    dlgEndStatus.CheckStatus = false;
                    dlgEndStatus.TopMost = true;
                    dlgEndStatus.FormClosed += new FormClosedEventHandler(this.dlgEndStatus_FormClosed);
                    dlgEndStatus.StartPosition = FormStartPosition.CenterScreen;

                    // ショートカットから起動したときは、非表示オプションをONにして表示する
                    if (transcribeBar.IsHotkeyFunc == true)
                    {
                        dlgEndStatus.IsHotkey = transcribeBar.IsHotkeyFunc;
                        dlgEndStatus.Status = transcribeBar.StatusType;
                        dlgEndStatus.CheckStatus = transcribeBar.ExecuteNextFile;
                        dlgEndStatus.WindowState = FormWindowState.Minimized;
                    }

                    // ステータス指定ダイアログを表示する
                    dlgEndStatus.Show();
                    return;
                }
                else
                {
                    // ステータス指定ダイアログを表示無効であればステータス処理未変更で終了
                    //変更中のステータスの値を取得しEndTranscriptionを呼ぶ

                    //最新のステータスを取得し、更新可能かどうかを取得する。
                    fileOperation.GetLatestDictation(ref this.dictation);
                    EndTranscription(this.dictation, DictationStatus.Finished,
                                    playButtonEvent.DictationPassword.Clone() as String);

                    executingStartTranscription = false;

                    //転記モード開始～終了、正常完了で終了する
                    transcribeBar.Dispose();
                    Close();
                }
            }
            else
            {
                if (execMode == enumExecMode.PlaybackOnlyMode &&
                    Environment.ExitCode == ErrorCode.Error_Initialize_CancelAccount)
                {
                    // M12-3459
                    Environment.ExitCode = ErrorCode.Succeed;
                }

                // アプリケーションを終了する
                transcribeBar.Dispose();
                Close();
            }
        }

        private void recordingBar_FormClosed(object sender,FormClosedEventArgs e)
        {
            // Close handler for a recording bar. It saves the position the same way as the
            // transcription bar, but its view switch opens the recording window.
            Log.Output(Log.LogType.INF, "MainWindow", "recordingBar_FormClosed",
                       "Closeイベントが呼ばれました。");

            // 録音バー操作オブジェクトを取得
            TranscribeBar transcribeBar = (TranscribeBar)sender;

            // フォーム位置情報を保存する
            UsrWcTranscribeBar information = UtilDataManager.GetInstance().UserTranscribeBar;
            Rectangle rect = Rectangle.Empty;
            ScreenInformation.GetVisibleShowRectangle(ref rect);
            information.uiPositionX = (uint)(Math.Abs(rect.Left) + transcribeBar.Location.X);
            information.uiPositionY = (uint)(Math.Abs(rect.Top) + transcribeBar.Location.Y);
            information.uiSizeHeight = (uint)transcribeBar.Height;
            UtilDataManager.GetInstance().UserTranscribeBar = information;

            // Information設定情報を終了させる
            if (transcribeBar.PlayButtonEventOperation != null)
            {
                transcribeBar.PlayButtonEventOperation.InformationWindow_InfoClose();
            }


            // The bar can have created or replaced the dictation while recording, so it is copied
            // back before CreateDirectRecording reads the field for the next window.
            dictation = transcribeBar.Dictation;



            //playbackコントロールに切り替える場合
            if (transcribeBar.ShowPlaybackControlWindow)
            {
                // If the device dialog is cancelled, the window created before that dialog is
                // released and the application ends.
                if (!CreateDirectRecording())
                {
                    playBackControl.Dispose();
                    this.playBackControl = null;
                    transcribeBar.Dispose();
                    this.transcribeBar = null;
                    Close();
                    return;
                }
                playBackControl.SetFootSwitchImg();
                playBackControl.Show();
                // メモリを解放する
                transcribeBar.Dispose();
                this.transcribeBar = null;
            }
            else if (executingStartTranscription &&
                     Environment.ExitCode != ErrorCode.Fail_FileAccess_DORVETROFileAccess)
            {
                //転記モードを開始していて終了していたら完了ダイアログを表示
                //（オプション設定表示モード切り替え時）

                //ステータス指定ダイアログを表示有効性取得
                if (ExpressParams.TranscriptionStatus == true)
                {
                    //ステータス指定ダイアログ表示
                    TranscribeEndStatus dlgEndStatus = new TranscribeEndStatus();
                    dlgEndStatus.CheckStatus = false;
                    dlgEndStatus.TopMost = true;
                    dlgEndStatus.FormClosed += new FormClosedEventHandler(this.dlgEndStatus_FormClosed);
                    dlgEndStatus.StartPosition = FormStartPosition.CenterScreen;

                    // ショートカットから起動したときは、非表示オプションをONにして表示する
                    if (transcribeBar.IsHotkeyFunc == true)
                    {
                        dlgEndStatus.IsHotkey = transcribeBar.IsHotkeyFunc;
                        dlgEndStatus.Status = transcribeBar.StatusType;
                        dlgEndStatus.CheckStatus = transcribeBar.ExecuteNextFile;
                        dlgEndStatus.WindowState = FormWindowState.Minimized;
                    }

                    // ステータス指定ダイアログを表示する
                    dlgEndStatus.Show();
                    return;
                }
                else
                {
                    // ステータス指定ダイアログを表示無効であればステータス処理未変更で終了
                    //変更中のステータスの値を取得しEndTranscriptionを呼ぶ

                    //最新のステータスを取得し、更新可能かどうかを取得する。
                    fileOperation.GetLatestDictation(ref this.dictation);
                    EndTranscription(this.dictation, DictationStatus.Finished,
                                    playButtonEvent.DictationPassword.Clone() as String);
                    executingStartTranscription = false;

                    //転記モード開始～終了、正常完了で終了する
                    transcribeBar.Dispose();
                    Close();
                }
            }
            else
            {
                if (execMode == enumExecMode.PlaybackOnlyMode &&
                    Environment.ExitCode == ErrorCode.Error_Initialize_CancelAccount)
                {
                    // M12-3459
                    Environment.ExitCode = ErrorCode.Succeed;
                }

                // アプリケーションを終了する
                transcribeBar.Dispose();
                Close();
            }
        }

        private void dlgEndStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.Output(Log.LogType.INF, "MainWindow",
                "dlgEndStatus_FormClosed", "イベント発生");

            // 終了操作オブジェクトを取得
            TranscribeEndStatus dlgEndStatus = (TranscribeEndStatus)sender;

            // ダイアログの結果からステータスを取得
            DictationStatus changeStatus = DictationStatus.Unknown; // 不正な値をセットしておく
            // FIN, PENDING and FAIL map to Finished, Pending and Failed. Any other dialog status
            // stays Unknown and is still passed to EndTranscription.
            switch (dlgEndStatus.Status)
            {
                case TranscribeEndStatus.StatusType.FIN:
                    {
                        changeStatus = DictationStatus.Finished;
                        break;
                    }
                case TranscribeEndStatus.StatusType.PENDING:
                    {
                        changeStatus = DictationStatus.Pending;
                        break;
                    }
                case TranscribeEndStatus.StatusType.FAIL:
                    {
                        changeStatus = DictationStatus.Failed;
                        break;
                    }
            }

            // 最前面属性は解除する
            dlgEndStatus.TopMost = false;

            //最新のステータスを取得し、更新可能かどうかを取得する。
            fileOperation.GetLatestDictation(ref this.dictation);
            // The dictation is refreshed first, so EndTranscription works on current data.
            EndTranscription(this.dictation, changeStatus,
                             playButtonEvent.DictationPassword.Clone() as String);


            // After a successful end, any status other than Pending or Finished, which means
            // Failed or Unknown, is reported with the cancel exit code.
            if (Environment.ExitCode == ErrorCode.Succeed &&
                changeStatus != DictationStatus.Pending &&
                changeStatus != DictationStatus.Finished)
            {
                //ユーザーによりキャンセルされた
                Log.Output(Log.LogType.INF, "MainWindow", "dlgEndStatus_FormClosed",
                "ユーザーによりキャンセルされた");

                Environment.ExitCode = ErrorCode.Error_Initialize_CancelAccount; //-65535
            }

            // Cleared here, so nothing else tries to end the transcription again while this form
            // closes.
            executingStartTranscription = false;

            // ダイアログを閉じる
            dlgEndStatus.Dispose();

            // アプリケーションを終了する(dlgEndStatus_FormClosedを解除しているので無限ループにはならない)
            Close();
        }

        private void directRecording_FormClose(object sender, FormClosedEventArgs e)
        {
            // Close handler for the recording window. It saves no position, and its view switch
            // goes to the recording bar.
            Log.Output(Log.LogType.INF, "MainWindow", "directRecording_FormClose",
                       "イベント発生");

            // 再生操作オブジェクトを取得
            PlaybackControlWindow playBackControl = sender as PlaybackControlWindow;
            // Information操作を終了させる
            if (playBackControl.PlayButtonEventOperation != null)
            {
                playBackControl.PlayButtonEventOperation.InformationWindow_InfoClose();
            }

            // 転記バーに切り替える
            if (playBackControl.ShowTranscribe)
            {
                //録音バーを表示する
                CreateRecordingBar();
                // CreateRecordingBar reuses the device held by the shared event operation, so this
                // swap shows no device dialog when a device is already held.
                transcribeBar.Show();
                // メモリを解放する
                playBackControl.Dispose();
                this.playBackControl = null;
            }
            else if (executingStartTranscription &&
                     Environment.ExitCode != ErrorCode.Fail_FileAccess_DORVETROFileAccess)
            {
                //転記モードを開始していて終了していたら完了ダイアログを表示

                //ステータス指定ダイアログを表示有効性取得
                if (ExpressParams.TranscriptionStatus == true)
                {
                    //ステータス指定ダイアログ表示
                    TranscribeEndStatus dlgEndStatus = new TranscribeEndStatus();
                    dlgEndStatus.CheckStatus = false;
                    dlgEndStatus.TopMost = true;
                    dlgEndStatus.FormClosed += new FormClosedEventHandler(this.dlgEndStatus_FormClosed);
                    dlgEndStatus.StartPosition = FormStartPosition.CenterScreen;

                    // ショートカットから起動したときは、非表示オプションをONにして表示する
                    if (playBackControl.IsHotkeyFunc == true)
                    {
                        dlgEndStatus.IsHotkey = playBackControl.IsHotkeyFunc;
                        dlgEndStatus.Status = playBackControl.StatusType;
                        dlgEndStatus.CheckStatus = playBackControl.ExecuteNextFile;
                        dlgEndStatus.WindowState = FormWindowState.Minimized;
                    }

                    // ステータス指定ダイアログを表示する
                    dlgEndStatus.Show();
                    return;
                }
                else
                {
                    // ステータス指定ダイアログを表示無効であればステータス処理未変更で終了
                    //変更中のステータスの値を取得しEndTranscriptionを呼ぶ

                    //最新のステータスを取得し、更新可能かどうかを取得する。
                    fileOperation.GetLatestDictation(ref this.dictation);
                    EndTranscription(this.dictation, DictationStatus.Finished,
                                    playButtonEvent.DictationPassword.Clone() as String);
                    executingStartTranscription = false;

                    //転記モード開始～終了、正常完了で終了する
                    playBackControl.Dispose();
                    Close();
                }

            }
            else // 上記以外ならアプリケーションを終了する
            {
                if (execMode == enumExecMode.PlaybackOnlyMode &&
                    Environment.ExitCode == ErrorCode.Error_Initialize_CancelAccount)
                {
                    // M12-3459
                    Environment.ExitCode = ErrorCode.Succeed;
                }

                playBackControl.Dispose();
                Close();
            }
        }

        /// <summary>
        /// Attached to Shown of every child window, not of this hidden form, so the first child
        /// shown allows direct closing. A close request that arrived earlier is replayed here.
        /// </summary>
        private void mainForm_Shown(object sender, EventArgs e)
        {
            // メインフォームの表示状態を表示状態にする
            isShownMainForm = true;

            // 転記コントロールウィンドウに入力フォーカスを設定
            if (playBackControl != null)
            {
                playBackControl.SetFocusControlPanel();
            }

            // フォーム表示前に&カルチャ1通知してきた場合にクローズ処理を実施する。
            if (closeFormFlg)
            {
                // Runs CloseForm again through Invoke, now with isShownMainForm true, so the open
                // child is closed.
                StartupNextInstance();
            }
        }

        /// <summary>
        /// 起動引数を他プロセスから受け取り時に転写を中断し、
        /// MainWindowを終了するように依頼する。
        /// </summary>
        public void StartupNextInstance()
        {
            // Invoke runs CloseForm on the thread that owns this form and waits for it, so this
            // can be called from another thread; the form's handle has to exist.
            this.Invoke(new CloseFormDelegate(CloseForm));
        }

        /// <summary>
        /// 再生＆転記コントロール or 録音コントロールにクローズ要求する。
        /// </summary>
        internal void CloseForm()
        {
            // Before any child has been shown, the request is only remembered in closeFormFlg.
            // After that the open child is closed, which runs its FormClosed handler and so the
            // normal finishing path.
            try
            {
                // メインフォーム表示前にクローズ要求された場合を考慮する。
                if (isShownMainForm)
                {
                    if (playBackControl != null && !playBackControl.IsFormClosing) //設定変更でウィドゥクローズ要求すると２度クローズになる
                    {
                        playBackControl.Close();
                    }
                    else if (transcribeBar != null && !transcribeBar.IsFormClosing)
                    {
                        transcribeBar.Close();
                    }
                }
                else
                {
                    //フォーム表示状態をクローズ要求状態にする
                    this.closeFormFlg = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller of Invoke does not receive
                // them.
                Log.Output(Log.LogType.ERR, "MainWindow", "CloseForm", ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// フォームが破棄されるときに発生する処理
        /// </summary>
		///
		/// <param name="disposing">フォームが破棄される場合は true；フォームが終了する場合は false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // ButtonEventOperation破棄　すべての処理を終了
            if (playButtonEvent != null)
            {
                // Disposes the event operation shared by every child window.
                playButtonEvent.Dispose();
            }

            // The singleton is fetched again instead of read from the field, so it is disposed
            // even if Initialize never ran.
            DeviceController devC = DeviceController.GetInstance();
            if (devC != null)
            {
                devC.Dispose();
            }

            // ODMS以外の場合、作業フォルダ内のファイルを削除する。
            try
            {
                // Only files directly inside the working folder are deleted, each with its
                // read-only flag cleared first; subfolders are left. A missing folder, an empty
                // path or a failed delete throws, and the rest of the cleanup is skipped with only
                // a log entry.
                DirectoryInfo di = new DirectoryInfo(tempFolderPath);
                if ((di.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    di.Attributes = FileAttributes.Normal;
                }
                foreach (FileInfo fi in di.EnumerateFiles())
                {
                    if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fi.Attributes = FileAttributes.Normal;
                    }
                    fi.Delete();
                }
            }
            catch (Exception)
            {
                Log.Output(Log.LogType.ERR, "MainWindow", "Dispose",
                           "作業用フォルダのクリーンアップで例外発生");
            }

            // The base form is disposed last, after the devices and the working folder are dealt
            // with.
            base.Dispose(disposing);
        }

        /// <summary>
        ///  デザイナサポートに必要なメソッドです。
        ///  このメソッドの内容をコード エディタで変更しないでください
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
    }
}
