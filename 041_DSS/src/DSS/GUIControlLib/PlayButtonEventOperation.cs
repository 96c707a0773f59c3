/*
 * Connects a PlayerWrapper, which plays and records dictations, to a ButtonInterface that shows
 * the transport buttons and to the hardware devices that DeviceController reports. Button clicks,
 * hotkeys and device presses become wrapper calls. Wrapper events come back through handlers that
 * call ChangeStatus, which recomputes the buttons' enabled and on states from the current
 * PlayerState. The ButtonInterface setter wires the button handlers, and it has to run before the
 * many members that use buttonInterface without a null check. Ending a recording sets
 * afterSaveStatus and then calls playerWrapper_SaveProcessEnd, which writes the final dictation
 * status and raises finishedClick or pendingClick. Dialogs switch ModuleType to Dialog while open
 * and restore it afterwards.
 */
using DSS.FolderLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DSS.CommonGUILib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;
using DSS.FileOperationLib;

using DSS.PlayerLib;
using DSS.DssFormat;
using DSS.WorkflowLib;

using OptionManagement;
using ValueChangedEventHandler = DSS.GUIControlLib.EventBase.ValueChangedEventHandler;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// プレイボタンイベント操作クラス。
    /// </summary>
    public class PlayButtonEventOperation : EventOperation
    {
        #region implements
        /// <summary>
        /// 部分消去終端保存後状態列挙型。
        /// </summary>
        public enum AfterSaveStatus
        {
            /// <summary>
            /// なし。
            /// </summary>
            None,
            /// <summary>
            /// 保存終端。
            /// </summary>
            Finish,
            /// <summary>
            /// 常態。
            /// </summary>
            Pending,
            /// <summary>
            /// キャンセル。
            /// </summary>
            Cancel,
            /// <summary>
            /// 音声採取。
            /// </summary>
            AudioCapture,
        }

        /// <summary>
        /// モジュール列挙型。
        /// </summary>
        public enum Module
        {
            /// <summary>
            /// 録音窓
            /// </summary>
            RcordingWindow = 0,
            /// <summary>
            /// DirectRecording has the same value 0 as RcordingWindow, so any comparison against
            /// RcordingWindow, such as the one in AddDevice that triggers ChangeMode(false), is
            /// also true when the module was set as DirectRecording.
            /// </summary>
            DirectRecording = RcordingWindow,
            /// <summary>
            /// メイン窓
            /// </summary>
            MainWindow = 1,
            /// <summary>
            /// ダイアログ
            /// </summary>
            Dialog = 2,
            /// <summary>
            /// Transcribeバー(PlayBarAuthorのX05Ver)
            /// </summary>
            TranscribBar = 3,
            /// <summary>
            /// 再生バー（メイン窓）
            /// </summary>
            PlaybackDM = 4,
            /// <summary>
            /// 再生バー（Transcribe窓）
            /// </summary>
            PlaybackTM = 5,
            /// <summary>
            /// 再生バー（Transcribe窓-録音）
            /// </summary>
            PlaybackTMRec = 6,
            /// <summary>
            /// 録音バー
            /// </summary>
            VoiceRecognition = 7,
            /// <summary>
            /// コンファレンス録音・メイン窓
            /// </summary>
            VideoConferenceRecording = 8,
            /// <summary>
            /// 再生バー（PlayBarAuthor
            /// </summary>
            PlayBarAuthor = 9,
            /// <summary>
            /// 再生バー（スタンドアローンPlayBar）
            /// </summary>
            StandAlonePlayBar = 10,
        }

        /// <summary>
        /// Mouseイベント処理デリゲート。
        /// </summary>
        /// <param name="e">マウスイベント引数。</param>
        public delegate void OnMouseEvent(MouseEventArgs e);
        /// <summary>
        /// Visible状態変更イベントハンドラー。
        /// </summary>
        /// <param name="sender">送信側オブジェクト(PlayButtonEventOperation)。</param>
        /// <param name="e">VisibleChangedEventArgs型。</param>
        public delegate void VisibleChangedEventHandler(object sender, VisibleChangedEventArgs e);

        private const int WM_USER = 0x400;
        /// <summary>
        /// Window message that deviceButtonEvents_ExcuteShortCutKeys posts to parentForm, with the
        /// pressed Keys value as wParam; ExcuteShortCutMessage exposes the number so the receiving
        /// form can recognise it.
        /// </summary>
        private const int WM_EXCUTE_SHORT_CUT = 0x7400;
        /// <summary>
        /// Stays null until AddDevice sees the first foot switch, so FootSwitchList can return
        /// null; DeleteDevice removes entries but does not set the list back to null when it
        /// empties.
        /// </summary>
        private List<Device> footSwitchList;
        /// <summary>
        /// Created once in the constructor and not replaced afterwards; the many members that read
        /// it without a null check depend on that.
        /// </summary>
        private PlayerWrapper playerWrapper;
        private ButtonInterface buttonInterface;
        /// <summary>
        /// A single instance reused for the status bar, tool bar and transcribe bar visibility
        /// events; Visible is overwritten before each raise, so a handler that keeps the object
        /// will later see other values.
        /// </summary>
        private VisibleChangedEventArgs visibleArgs;
        /// <summary>
        /// Non-null only while an information window exists: Info_MouseUp creates it when null and
        /// closes it otherwise, and InformationWindow_FormClose disposes it and sets it back to
        /// null.
        /// </summary>
        private InformationWindow _frmInformation;
        /// <summary>
        /// Raised after ChangeStatus by both playerWrapper_UpdateState and
        /// playerWrapper_UpdateStateWrapper, passing on the wrapper's sender and arguments
        /// unchanged.
        /// </summary>
        private EventHandler updateStateWrapper;
        /// <summary>
        /// Raised by playerWrapper_OpenEnded right after the play button stops blinking.
        /// </summary>
        private EventHandler openEndedWrapper;
        private DeviceController deviceController;
        private Control parentControl;
        /// <summary>
        /// Assigned through ParentForm; its Move event repositions the information window, and its
        /// handle receives the posted shortcut message while it is created.
        /// </summary>
        private Form parentForm;
        private OnMouseEvent parentMouseUp;
        private OnMouseEvent parentMouseDown;
        private MouseEventArgs mouseArgs;
        /// <summary>
        /// Raised with the new information window as sender before UpdateInformationDictation fills
        /// it; the close event below is raised from FormClosed before the field is cleared.
        /// </summary>
        private EventHandler evtInformationWindowCreate;
        private EventHandler evtInformationWindowClose;
        /// <summary>
        /// Kept as a field while the finish dialog is open so that HotkeyChangeSavingFolder and
        /// HotkeySendDictation can click its buttons; the dialog is disposed when
        /// ShowDictaionFinishedDialog ends but the reference remains, so those methods also test
        /// Created.
        /// </summary>
        private DictationFinishedDialog finishedDialog;
        /// <summary>
        /// Kind of window hosting the bar; setting ModuleType pushes it into every
        /// DeviceButtonEventOperation, and the Device setter reads it to decide whether unselected
        /// devices lose their button events.
        /// </summary>
        private Module module;
        /// <summary>
        /// One entry per connected device, added by AddDevice and removed by DeleteDevice; each
        /// entry shares this object's playerWrapper, buttonInterface and recordingCommands.
        /// </summary>
        private List<DeviceButtonEventOperation> deviceButtonEvents;
        /// <summary>
        /// Command table built once by SetRecordingCommand that maps device-side commands onto
        /// methods of this class; the same instance is handed to every DeviceButtonEventOperation.
        /// </summary>
        private RecordingCommands recordingCommands;
        /// <summary>
        /// Name that InitializeToRecord gives the recording: in the transcribe bar module for every
        /// recording, in the direct recording module only for new ones.
        /// </summary>
        private string strAudioCaptureFileName;
        private Keys selectFolderKey;
        private Keys sendKey;
        private EditJobDataDialog jobDataDialog;
        /// <summary>
        /// Set to Cancel by InitializeToRecord and before the finish dialog opens, and replaced by
        /// the result of ShowJobDataDialog when that dialog is shown.
        /// </summary>
        private DialogResult jobDataResult;
        private ComposeFileName composeFileName;
        /// <summary>
        /// Player state saved by Indicator_DragStart before it pauses, and handed to RestoreAction
        /// by Indicator_DragEnd, so dragging the position indicator returns the player to what it
        /// was doing.
        /// </summary>
        private PlayerState prevState;
        /// <summary>
        /// True once playerWrapper_SaveProcessEnd has handled a Pending, Finish or Cancel outcome;
        /// End then skips its confirmation dialogs. Initialize and InitializeToRecord set it back
        /// to false.
        /// </summary>
        private bool operationEnded;
        /// <summary>
        /// Time scale to restore when recording stops, because playerWrapper_UpdateState forces
        /// Minitus1 while recording; TimeScale_ValueChanged keeps it equal to the user's latest
        /// choice.
        /// </summary>
        private TimeDomain.enumScale prevTimeScale;
        private ContextMenuStrip devicesMenu;
        /// <summary>
        /// When set, Pending_Click saves into this folder instead of the wrapper's current folder.
        /// </summary>
        private FolderReference recordingFolder;
        private bool informationReadOnly;
        /// <summary>
        /// Stored display choice that ChangeStatus applies in every non-recording state;
        /// RestoreDiaplayLengthInstedOfRemaining sets it from the options.
        /// </summary>
        private bool displayLengthInsteadOfRemaning;
        /// <summary>
        /// Host-supplied delegates behind recordingCommands.NewDictation and EditDictation; while
        /// they are null those commands return false.
        /// </summary>
        private RecordingCommands.ReturnCommand newDictation;
        private RecordingCommands.ReturnCommand editDictation;
        /// <summary>
        /// Value read through TopMost and copied into each dialog shown here; assigning
        /// ButtonInterface resets it to false.
        /// </summary>
        private bool parentTopMost;
        /// <summary>
        /// Becomes true when ChangeStatus sees the Recording state. For a new dictation it gates
        /// FinishedCheck, CancelCheck, NewDictationCheck and End. InitializeToRecord clears it for
        /// new recordings.
        /// </summary>
        private bool firstEditted;
        /// <summary>
        /// Position snapshot taken by SavePlayPosition and seeked back to by
        /// RestorePlayPosition(false).
        /// </summary>
        private int intPlaybackPosition;
        /// <summary>
        /// Hidden form created and laid out in the constructor; the hotkey timers below are created
        /// separately from it.
        /// </summary>
        private Form timerForm;
        /// <summary>
        /// WinForms timers, so Tick runs on the UI thread every 50 ms while a hotkey-started verbal
        /// comment, fast forward or rewind is held; each tick polls the key and releases the
        /// on-screen button once the key is up.
        /// </summary>
        private Timer vervalRecTimer;
        private Timer fastForwardTimer;
        private Timer rewindTimer;
        /// <summary>
        /// Hotkeys read from the keyboard configuration by InitVerbalRecordKeys and InitPlayKeys;
        /// the timers poll exactly these combinations, and they stay Keys.None when no entry is
        /// found.
        /// </summary>
        private Keys verbalKeys;
        private Keys fastForwardKeys;
        private Keys rewindKeys;
        /// <summary>
        /// Buffer for GetKeyboardState with one byte per virtual key code; a set 0x80 bit in a byte
        /// means that key is down.
        /// </summary>
        private byte[] keyState = new byte[256];
        /// <summary>
        /// True between a hotkey press and its release; a timer tick releases its button only while
        /// its own flag is set, then clears it and stops the timer.
        /// </summary>
        private bool vervalButtonPushed;
        private bool fastForwardPushed;
        private bool rewindPushed;
        /// <summary>
        /// Virtual key codes for Shift, Control and Alt (VK_MENU), used as indexes into keyState by
        /// IsKeyPushing.
        /// </summary>
        private int cVK_SHIFT = 0x10;
        private int cVK_CONTROL = 0x11;
        private int cVK_MENU = 0x12;
        /// <summary>
        /// Number of hotkeys InitPlayKeys looks for, fast forward and rewind; its loop stops once
        /// it has counted that many matches.
        /// </summary>
        private int cNUM_OF_DOWN_ON_PLAY_HOT_KEYS = 2;
        /// <summary>
        /// Win32 GetAsyncKeyState; the 0x8000 bit of the result is set while the key is physically
        /// down at the time of the call.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern short GetAsyncKeyState(int vKey);
        /// <summary>
        /// Win32 GetKeyboardState; fills keyState with the calling thread's keyboard state, which
        /// IsKeyPushing uses for the modifier keys.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool GetKeyboardState([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] byte[] lpKeyState);
        /// <summary>
        /// Poll interval in milliseconds shared by the three hotkey release timers.
        /// </summary>
        private const int cVERVAL_BUTTON_INTERVAL = 50;
        /// <summary>
        /// Hotkey helper given a back-reference to this object in the constructor; the GuiHotkey
        /// setter copies its Type into it.
        /// </summary>
        GUIHotkeys hotoKeys;
        /// <summary>
        /// When true, playback running to the end beeps in playerWrapper_UpdateState, and the
        /// information window opens with its process status disabled.
        /// </summary>
        private bool startTranscription;
        private Keys changeSavingFolderShortcutKeys;
        private Keys sendNotFinishedDictationShortcutKeys;
        /// <summary>
        /// State seen by the previous playerWrapper_UpdateState call, used to detect the step from
        /// Playing to Pausing at the end of the file.
        /// </summary>
        private PlayerState enumBeforeState;
        /// <summary>
        /// True once a name has been chosen through the information window, the job data dialog or
        /// ItemChanged; while it is false, a new dictation's name is refreshed through
        /// playerWrapper.UpdateFileName.
        /// </summary>
        private bool fileNameChanged;
        /// <summary>
        /// Password that last decrypted the dictation; OpenDictation, Initialize,
        /// InitializeToRecord and PlayStop clear it under the rules written at each.
        /// </summary>
        private string targetPassword = "";
        /// <summary>
        /// One-shot flag: setting DoInitialozePassword to false keeps targetPassword through the
        /// next OpenDictation, Initialize or InitializeToRecord, and each of those sets the flag
        /// back to true.
        /// </summary>
        private bool initializePassword = true;
        /// <summary>
        /// Outcome chosen before a save; playerWrapper_SaveProcessEnd reads it to pick the
        /// dictation status and the event to raise.
        /// </summary>
        private AfterSaveStatus afterSaveStatus;
        /// <summary>
        /// Result of the last finish dialog; End returns false when it was Cancel, so the recording
        /// window stays open.
        /// </summary>
        private DialogResult finishedResult;
        /// <summary>
        /// Set true while Decrypt handles an OK from the password dialog and false on each exit
        /// from that path or on cancel; after a wrong-password message it stays true while the
        /// dialog is shown again.
        /// </summary>
        private bool stateIsDecrypt;
        /// <summary>
        /// Set to false by Decrypt when the user cancels the password dialog; nothing in this class
        /// sets it back to true.
        /// </summary>
        private bool decryptStatus = true;
        private bool cantNewDictaion;
        /// <summary>
        /// Re-entry guard for ShowDeviceNotFoundMessage, true only while its message box is open.
        /// </summary>
        private bool showDeviceNotFoundMessage;
        /// <summary>
        /// Module saved when FileOperation reports that the job data dialog is opening, restored
        /// when it closes; it holds one level, so a second open before the close overwrites it.
        /// </summary>
        private Module prevModule;
        /// <summary>
        /// Set at the start of Finished_Click and cleared when End returns or when Finished_Click
        /// rejects a recording made only of an instruction comment; while it is set, ItemChanged
        /// leaves EdittedFileName alone.
        /// </summary>
        private bool finishing;  // CS00008
        /// <summary>
        /// Makes ChangeStatus warn about a missing speaker once per instance.
        /// </summary>
        private bool isNoSpeakerMessageAlreadyShow;
        /// <summary>
        /// Host predicate; while it returns true, the info button does not close an open
        /// information window.
        /// </summary>
        private Func<bool> getAlivedNotItemDialog;
        private NumericValueEventHandler coreAudioDuration;
        private EventHandler coreAudioUpdateStateWrapper;

        /// <summary>
        /// フットスイッチの接続状態変更通知。
        /// </summary>
        public Action FootSwitchConnectionChanged;
        #endregion

        #region public event

        /// <summary>
        /// ステータスバー表示変更イベント。
        /// </summary>
        public event VisibleChangedEventHandler StatusBarVisibleChanged
        {
            add
            {
                this.statusBarVisibleChanged += value;
            }
            remove
            {
                this.statusBarVisibleChanged -= value;
            }
        }

        /// <summary>
        /// ツールバー表示変更イベント。
        /// </summary>
        public event VisibleChangedEventHandler ToolBarVisibleChanged
        {
            add
            {
                this.toolBarVisibleChanged += value;
            }
            remove
            {
                this.toolBarVisibleChanged -= value;
            }
        }

        /// <summary>
        /// Transclibeバー表示変更イベント。
        /// </summary>
        public event VisibleChangedEventHandler TrasclibeBarVisibleChanged
        {
            add
            {
                this.trasclibeBarVisibleChanged += value;
            }
            remove
            {
                this.trasclibeBarVisibleChanged -= value;
            }
        }

        /// <summary>
        /// スピード値変更イベント。
        /// </summary>
        public event ValueChangedEventHandler SpeedValueChanged
        {
            add
            {
                this.speedValueChanged += value;
            }
            remove
            {
                this.speedValueChanged -= value;
            }
        }

        /// <summary>
        /// Backing delegates for the public events above; raising code tests each for null before
        /// calling it.
        /// </summary>
        private event VisibleChangedEventHandler statusBarVisibleChanged;
        private event VisibleChangedEventHandler toolBarVisibleChanged;
        private event VisibleChangedEventHandler trasclibeBarVisibleChanged;
        private event ValueChangedEventHandler speedValueChanged;
        #endregion

        #region event
        /// <summary>
        /// Backing delegates for device-level and save-related events, raised by the
        /// deviceButtonEvents_* forwarders, playerWrapper_SaveProcessEnd and the wrapper event
        /// handlers.
        /// </summary>
        private event EventHandler finishedClick;
        private event EventHandler pendingClick;
        private event EventHandler updateDevice;
        private event EventHandler hotkeysOnOffEvent;
        private event EventHandler downlaodAllEvent;
        /// <summary>
        /// A plain delegate field rather than an event, but subscribed and removed through
        /// GetPCTimeEvent in the same way as the others.
        /// </summary>
        private EventHandler getPCTimeEvent;
        private event EventHandler directRecordingEvent;
        private event EventHandler newDictationEvent;
        private event EventHandler editDictationEvent;
        private event EventHandler eraseEvent;
        private event EventHandler updateInstructionCommentPlay;
        /// <summary>
        /// Invoked with true by the Info, InstComment, Priority, Start, End and Setting handlers,
        /// and with false by the play, navigation, fast forward, rewind and double-click handlers.
        /// </summary>
        public event EventOperation.IntroScanStopEvent introScanStop;
        #region ダブルイベント発生の対処
        public event EventHandler SpeakerNotificationEventHandler;
        /// <summary>
        /// Re-raises the wrapper's speaker notification with this object as sender and new
        /// EventArgs, so subscribers do not receive the wrapper's sender or arguments.
        /// </summary>
        public void SpeakerNotification(object sender, EventArgs args)
        {
            if (SpeakerNotificationEventHandler != null)
                SpeakerNotificationEventHandler.Invoke(this, new EventArgs());
        }
        #endregion



        #endregion

        #region public method

        /// <summary>
        /// インデックスマーク挿入コールバック。
        /// </summary>
        public event EventHandler InsertIndexMarkCallBack;

        /// <summary>
        /// インデックスマーク削除コールバック。
        /// </summary>
        public event EventHandler DeleteIndexMarkCallBack;

        /// <summary>
        /// やり直しコールバック。
        /// </summary>
        public event EventHandler RedoCallBack;

        /// <summary>
        /// 元に戻すコールバック。
        /// </summary>
        public event EventHandler UndoCallBack;

        /// <summary>
        /// プロパティ変更イベント。
        /// </summary>
        public event PropertyPage.PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Raised by playerWrapper_InitializeToRecordEnd after the default job data has been
        /// applied.
        /// </summary>
        private event PlayerWrapper.InitializeToRecordEndEventHandler initializeToRecordEnd;

        /// <summary>
        /// 保存開始イベント。
        /// </summary>
        public event EventHandler startToSave;
        /// <summary>
        /// Raised at the end of playerWrapper_SetMicCompleted and from
        /// playerWrapper_StartModeChange respectively.
        /// </summary>
        private event EventHandler setMicCompleted;
        private event EventHandler startModeChange;

        /// <summary>
        /// プロパティペインガイド表示更新要求イベント
        /// </summary>
        public event PropertyPane.RefreshEvent PropertyPaneRefresh;        //CS00015

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public PlayButtonEventOperation()
        {
            {
                // The wrapper is created first because the event subscriptions and state snapshots
                // further down use it.
                Log.Output(Log.LogType.Info, GetType().Name, "PlayButtonEventOperation", "コンストラクタが呼ばれました。");
                playerWrapper = new PlayerWrapper();
                if (playerWrapper == null)
                    Log.Output(Log.LogType.Error, GetType().Name, "PlayButtonEventOperation", "Player wrapperの作成に失敗しました。");

                // The three release timers share the 50 ms interval; each polls one hotkey in its
                // own Tick handler.
                timerForm = new Form();
                vervalRecTimer = new Timer();
                fastForwardTimer = new Timer();
                rewindTimer = new Timer();
                this.vervalRecTimer.Interval = cVERVAL_BUTTON_INTERVAL;
                this.vervalRecTimer.Tick += new EventHandler(vervalRecTimer_Tick);
                this.fastForwardTimer.Interval = cVERVAL_BUTTON_INTERVAL;
                this.fastForwardTimer.Tick += new EventHandler(fastForwardTimer_Tick);
                this.rewindTimer.Interval = cVERVAL_BUTTON_INTERVAL;
                this.rewindTimer.Tick += new EventHandler(rewindTimer_Tick);
                // Layout values for the hidden helper form, which is hidden right after.
                this.timerForm.AutoScaleDimensions = new SizeF(6F, 12F);
                this.timerForm.AutoScaleMode = AutoScaleMode.Font;
                this.timerForm.ClientSize = new Size(292, 266);
                this.timerForm.Name = "Form1";
                this.timerForm.Text = "Form1";
                this.timerForm.ResumeLayout(false);
                timerForm.Hide();

                statusBarVisibleChanged = null;
                toolBarVisibleChanged = null;
                trasclibeBarVisibleChanged = null;
                buttonInterface = null;
                informationReadOnly = false;
                isNoSpeakerMessageAlreadyShow = false;

                #region PlayerWrapper events
                // Player feedback reaches this class through these subscriptions. Several handlers
                // write into ButtonInterface without a null check, so an interface must be
                // assigned before the wrapper starts raising events.
                playerWrapper.UpdateDuration += new NumericValueEventHandler(playerWrapper_UpdateDuration);
                playerWrapper.UpdatePosition += new NumericValueEventHandler(playerWrapper_UpdatePosition);
                playerWrapper.UpdateState += new UpdateStateEventHandler(playerWrapper_UpdateState);
                playerWrapper.UpdateLevel += new UpdateLevelEventHandler(this.playerWrapper_UpdateLevel);
                playerWrapper.UpdateDevice += new EventHandler(playerWrapper_UpdateDevice);
                playerWrapper.UpdateIndexMark += new EventHandler(playerWrapper_UpdateIndexMark);
                playerWrapper.UpdateVerbalComment += new EventHandler(playerWrapper_UpdateVerbalComment);
                playerWrapper.UpdateStateWrapper += new EventHandler(playerWrapper_UpdateStateWrapper);
                playerWrapper.OpenEnded += new EventHandler(playerWrapper_OpenEnded);
                playerWrapper.UpdateInstructionCommentPlay += new EventHandler(playerWrapper_UpdateInstructionCommentPlay);
                playerWrapper.SetMicCompleted += new EventHandler(playerWrapper_SetMicCompleted);
                playerWrapper.StartToSave += new EventHandler(playerWrapper_StartToSave);
                playerWrapper.StartModeChange += new EventHandler(playerWrapper_StartModeChange);
                playerWrapper.SpeakerNotificationEventHandler += new EventHandler(SpeakerNotification);
                #endregion

                visibleArgs = new VisibleChangedEventArgs();
                _frmInformation = null;

                parentMouseUp = null;
                parentMouseDown = null;
                // Default mouse arguments: no button, one click, position 0,0.
                mouseArgs = new MouseEventArgs(System.Windows.Forms.MouseButtons.None, 1, 0, 0, 0);

                finishedClick = null;
                pendingClick = null;

                // The connection notification is the only caller of AddDevice, so
                // deviceButtonEvents starts empty and fills as devices are reported.
                deviceController = DeviceController.GetInstance();
                if (deviceController != null)
                    deviceController.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(deviceController_DeviceConnectionNotify);
                else
                    Log.Output(Log.LogType.Error, GetType().Name, "PlayButtonEventOperation", "Device Controllerが取得できませんでした。");

                hotkeysOnOffEvent = null;
                downlaodAllEvent = null;
                getPCTimeEvent = null;
                directRecordingEvent = null;
                eraseEvent = null;

                finishedDialog = null;
                // Starts as MainWindow, so until ModuleType is set, InsertIndexMark and
                // DeleteIndexMark also write mark changes through FileOperation.EditDictation.
                module = Module.MainWindow;
                prevModule = Module.MainWindow;
                strAudioCaptureFileName = "";
                deviceButtonEvents = new List<DeviceButtonEventOperation>();
                // Runs before any device can be added, since AddDevice hands recordingCommands to
                // each DeviceButtonEventOperation.
                SetRecordingCommand();
                jobDataDialog = null;
                composeFileName = new ComposeFileName(UtilDataManager.GetInstance().OptionManager);

                if (playerWrapper != null)
                {
                    // Both snapshots start at the wrapper's initial state, so the first drag and
                    // the first state update compare against a defined value.
                    prevState = playerWrapper.State;
                    enumBeforeState = playerWrapper.State;
                }
                operationEnded = false;
                prevTimeScale = TimeDomain.enumScale.Full;
                devicesMenu = new ContextMenuStrip();
                recordingFolder = null;
                updateInstructionCommentPlay = null;
                // Length display is the default until RestoreDiaplayLengthInstedOfRemaining reads
                // the options.
                displayLengthInsteadOfRemaning = true;

                parentControl = null;
                parentForm = null;
                newDictation = null;
                editDictation = null;
                parentTopMost = false;
                firstEditted = false;

                InsertIndexMarkCallBack = null;
                DeleteIndexMarkCallBack = null;
                RedoCallBack = null;
                UndoCallBack = null;
                intPlaybackPosition = 0;
                vervalButtonPushed = false;
                fastForwardPushed = false;
                rewindPushed = false;
                verbalKeys = Keys.None;
                fastForwardKeys = Keys.None;
                rewindKeys = Keys.None;
                // Loads the verbal comment hotkey from the keyboard configuration before the
                // hotkey helper is set up.
                InitVerbalRecordKeys();
                propertyChanged = null;
                // The hotkey helper gets a back-reference to this object, and its registrations
                // are reset and set once here.
                hotoKeys = new GUIHotkeys();
                hotoKeys.PlaybuttonOperation = this;

                hotoKeys.Regist = false;
                hotoKeys.ResetHokey();
                hotoKeys.SetHokey();

                startTranscription = false;

                changeSavingFolderShortcutKeys = Keys.None;
                sendNotFinishedDictationShortcutKeys = Keys.None;

                initializeToRecordEnd = null;

                fileNameChanged = false;

                afterSaveStatus = AfterSaveStatus.None;
                finishedResult = DialogResult.OK;

                stateIsDecrypt = false;

                decryptStatus = true;
                cantNewDictaion = false;
                showDeviceNotFoundMessage = false;

                InitVerbalRecordKeys();
                InitPlayKeys();

                // Subscribes to the job data dialog notifications; Dispose removes the same
                // handler.
                FileOperation fileOperation = AppCoreModule.GetFileOperation();  // CS00008
                if (fileOperation != null)
                {
                    fileOperation.EditJobDataShow += new FileOperationLib.EditJobDataShowEventHandler(fileOperation_EditJobDataShow);
                }

                finishing = false;
            }
        }

        public bool CantNewDictaion
        {
            get { return cantNewDictaion; }
            set { cantNewDictaion = value; }
        }

        /// <summary>
        /// 新規録音番号を設定する。
        /// </summary>
        public int NewRecordingNo
        {
            // Forwarded to the wrapper, and ignored when there is none; CurrentRecordingNo below
            // works the same way.
            set
            {
                if (this.playerWrapper == null)
                    return;
                this.playerWrapper.NewRecordingNo = value;
            }
        }
        /// <summary>
        /// 現在の録音番号を設定する。
        /// </summary>
        public int CurrentRecordingNo
        {
            set
            {
                if (this.playerWrapper == null)
                    return;
                this.playerWrapper.CurrentRecordingNo = value;
            }
        }
        public bool IsRecoedMode { get { if (playerWrapper == null) return false; return playerWrapper.IsRecoedMode; } }
        /// <summary>
        /// Subscriptions go directly onto the wrapper's event; with no wrapper they are dropped
        /// without error. SaveProgress works the same way.
        /// </summary>
        public event NumericValueEventHandler OpenProgress
        {
            add
            {
                if (playerWrapper == null)
                    return;
                playerWrapper.OpenProgress += value;
            }
            remove
            {
                if (playerWrapper == null)
                    return;
                playerWrapper.OpenProgress -= value;
            }
        }
        public event NumericValueEventHandler SaveProgress
        {
            add
            {
                if (playerWrapper == null)
                    return;
                playerWrapper.SaveProgress += value;
            }
            remove
            {
                if (playerWrapper == null)
                    return;
                playerWrapper.SaveProgress -= value;
            }
        }

        /// <summary>
        /// Stored, then copied into the finish dialog each time ShowDictaionFinishedDialog opens
        /// it.
        /// </summary>
        public Keys ChangeSavingFolderShortCut
        {
            set { this.changeSavingFolderShortcutKeys = value; }
        }

        public bool FileNameChanged { get { return this.fileNameChanged; } set { this.fileNameChanged = value; } }

        public Keys SendNotSendDictationShortCut
        {
            set { this.sendNotFinishedDictationShortcutKeys = value; }
        }

        public bool StartTranscription
        {
            get { return this.startTranscription; }
            set { this.startTranscription = value; }
        }

        /// <summary>
        /// 再生するファイルのパスワードを設定または取得する
        /// </summary>
        public string DictationPassword
        {
            get { return this.targetPassword; }
            set { this.targetPassword = value; }
        }

        /// <summary>
        /// パスワードの初期化を実行するかどうか
        /// </summary>
        public bool DoInitialozePassword
        {
            // See initializePassword: false affects only the next open or initialize call.
            set { this.initializePassword = value; }
        }

        /// <summary>
        /// GUIスイッチを設定および呼び出しを行う
        /// </summary>
        public override GUIHotkeys GuiHotkey
        {
            get
            {
                return base.GuiHotkey;
            }
            // Keeps the private hotkey helper's Type equal to the one assigned through the base
            // property; a null value leaves the helper unchanged.
            set
            {
                base.GuiHotkey = value;
                if (base.GuiHotkey != null)
                {
                    hotoKeys.Type = base.GuiHotkey.Type;
                }
            }
        }



        #region profy

        /// <summary>
        /// プロパティ変更イベント。
        /// </summary>
        public event PropertyPage.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                propertyChanged += value;
            }
            remove
            {
                propertyChanged -= value;
            }
        }

        /// <summary>
        /// 最初の編集かどうかを設定または取得する。
        /// </summary>
        public bool FirstEditted
        {
            get
            {
                return firstEditted;
            }
            set
            {
                firstEditted = value;
            }
        }

        /// <summary>
        /// 新規ディクテーションかどうかを設定または取得する。
        /// </summary>
        public bool NewDictation
        {
            get
            {
                if (playerWrapper == null) return false;
                return playerWrapper.NewDictation;
            }
            // Forwarded to the wrapper; without one the getter returns false and the setter does
            // nothing.
            set
            {
                if (playerWrapper == null) return;
                playerWrapper.NewDictation = value;
            }
        }

        /// <summary>
        /// ParentTopMost is write-only and TopMost read-only, both over parentTopMost.
        /// </summary>
        public bool ParentTopMost
        {
            set { parentTopMost = value; }
        }
        public bool TopMost
        {
            get { return parentTopMost; }
        }


        /// <summary>
        /// 読み取りのみかどうかを設定または取得する。
        /// </summary>
        public bool InformationReadOnly
        {
            get
            {
                return informationReadOnly;
            }
            set
            {
                informationReadOnly = value;
            }
        }
        /// <summary>
        /// インストラクションコメントのプレ状態更新イベント。
        /// </summary>
        public event EventHandler UpdateInstructionCommentPlay
        {
            add
            {
                updateInstructionCommentPlay += value;
            }
            remove
            {
                updateInstructionCommentPlay -= value;
            }
        }

        /// <summary>
        /// 録音フォルダを設定する。
        /// </summary>
        public FolderReference RecordingFolder
        {
            set
            {
                recordingFolder = value;
            }
        }
        #endregion



        /// <summary>
        /// オープンモードを取得する。
        /// オープンモードがNoneの場合でも、動作状態に遷移する時もあるので、動作状態での判断はUninitializedで判定すること。
        /// </summary>
        public OpenMode OpenMode
        {
            get
            {
                // Returns Normal when there is no wrapper.
                if (playerWrapper == null) return OpenMode.Normal;
                return playerWrapper.OpenMode;
            }
        }

        /// <summary>
        /// フォルダ選択ダイアログを開くショートカットキー。
        /// </summary>
        public Keys SelectFolderKey
        {
            get { return this.selectFolderKey; }
            set { this.selectFolderKey = value; }
        }

        /// <summary>
        /// 送信ボタンを押すショートカットキー。
        /// </summary>
        public Keys SendKey
        {
            get { return this.sendKey; }
            set { this.sendKey = value; }
        }

        /// <summary>
        /// 消去イベントを設定または取得する。
        /// </summary>
        public event EventHandler EraseEvent
        {
            add
            {
                eraseEvent += value;
            }
            remove
            {
                eraseEvent -= value;
            }
        }
        /// <summary>
        /// 新規ディクテーションイベント。
        /// </summary>
        public event EventHandler NewDictationEvent
        {
            add
            {
                newDictationEvent += value;
            }
            remove
            {
                newDictationEvent -= value;
            }
        }
        /// <summary>
        /// ディクテーション編集イベント。
        /// </summary>
        public event EventHandler EditDictationEvent
        {
            add
            {
                editDictationEvent += value;
            }
            remove
            {
                editDictationEvent -= value;
            }
        }

        /// <summary>
        /// Module型。
        /// </summary>
        public Module ModuleType
        {
            get
            {
                return module;
            }
            set
            {
                // The new type is logged. For MainWindow and PlaybackDM, button events are
                // re-enabled on every device (argument 0x000E) before the type is passed to each
                // device handler; other types leave device event state to the Device setter.
                module = value;
                Log.Output(Log.LogType.Info, GetType().Name, "ModuleType", "モジュールタイプは{0}です。", module);
                foreach (DeviceButtonEventOperation deviceButtonEvent in deviceButtonEvents)
                {
                    if (module == Module.MainWindow || module == Module.PlaybackDM)
                    {
                        if (deviceButtonEvent.Device != null)
                        {
                            deviceButtonEvent.Device.SetButtonEventControl(true, 0x000E);
                        }
                    }
                    deviceButtonEvent.ModuleType = module;
                }
            }
        }

        public event EventHandler HotkeysOnOffEvent
        {
            add
            {
                hotkeysOnOffEvent += value;
            }
            remove
            {
                hotkeysOnOffEvent -= value;
            }
        }
        public event EventHandler DownloadAllEvent
        {
            add
            {
                downlaodAllEvent += value;
            }
            remove
            {
                downlaodAllEvent -= value;
            }
        }
        public event EventHandler GetPCTimeEvent
        {
            add
            {
                getPCTimeEvent += value;
            }
            remove
            {
                getPCTimeEvent -= value;
            }
        }
        public event EventHandler DirectRecordingEvent
        {
            add
            {
                directRecordingEvent += value;
            }
            remove
            {
                directRecordingEvent -= value;
            }
        }

        public double SpeedInitValue { get { if (playerWrapper == null) return 1.0; return playerWrapper.SpeedInitValue; } }


        /// <summary>
        /// プレイヤのデバイス更新イベント。
        /// </summary>
        public event EventHandler UpdateDevice
        {
            add
            {
                updateDevice += value;
            }
            remove
            {
                updateDevice -= value;
            }
        }

        /// <summary>
        /// デバイスの種類をマイクの種類を取得する(CommonCode)
        /// </summary>
        public DeviceType MicrophoneDeviceType
        {
            get
            {
                if (playerWrapper == null)
                    return DeviceType.Unknown;
                return playerWrapper.MicrophoneDeviceType;
            }
        }

        public DeviceType SpeakerDeviceType
        {
            get
            {
                if (playerWrapper == null)
                    return DeviceType.Unknown;
                return playerWrapper.SpeakerDeviceType;
            }
        }
        public string SpeakerDevice
        {
            get { return playerWrapper.SpeakerDevice; }
        }

        /// <summary>
        /// 完了ボタン押下イベント。
        /// </summary>
        public event EventHandler FinishedClick
        {
            add
            {
                finishedClick += value;
            }
            remove
            {
                finishedClick -= value;
            }
        }

        /// <summary>
        /// 常態ボタン押下イベント。
        /// </summary>
        public event EventHandler PendingClick
        {
            add
            {
                pendingClick += value;
            }
            remove
            {
                pendingClick -= value;
            }
        }

        private OnMouseEvent ParentMouseUp
        {
            get
            {
                return this.parentMouseUp;
            }
            set
            {
                this.parentMouseUp = value;
            }
        }
        private OnMouseEvent ParentMouseDown
        {
            get
            {
                return this.parentMouseDown;
            }
            set
            {
                this.parentMouseDown = value;
            }
        }
        public Control ParentControl
        {
            get
            {
                return this.parentControl;
            }
            set
            {
                parentControl = value;
                if (parentControl == null)
                {
                    Log.Output(Log.LogType.Error, GetType().Name, "ParentControl", "親のフォームにnullが指定されました。");
                    return;
                }
                parentControl.Move -= new EventHandler(ParentForm_Move);
                parentControl.Move += new EventHandler(ParentForm_Move);
            }
        }
        public Form ParentForm
        {
            get
            {
                return this.parentForm;
            }
            set
            {
                parentForm = value;
                if (parentForm == null)
                {
                    Log.Output(Log.LogType.Error, GetType().Name, "ParentForm", "親のフォームにnullが指定されました。");
                    return;
                }
                parentForm.Move -= new EventHandler(ParentForm_Move);
                parentForm.Move += new EventHandler(ParentForm_Move);
            }
        }

        public bool EnableAllButton
        {
            set
            {
                if (buttonInterface == null) return;

                buttonInterface.EnableRecordButton = value;
                buttonInterface.EnableFastForwardButton = value;
                buttonInterface.EnableRewindButton = value;
                buttonInterface.EnablePreviousIndexMarkButton = value;
                buttonInterface.EnableNextIndexMarkButton = value;
                buttonInterface.EnablePlayButton = value;
                buttonInterface.EnableStartButton = value;
                buttonInterface.EnableEndButton = value;
            }
        }

        public int[] IndexMarks
        {
            get
            {
                return playerWrapper.IndexMarks;
            }
        }
        public DssVerbalComment[] VerbalComments
        {
            get
            {
                return playerWrapper.VerbalComments;
            }
        }

        public PlayerState State
        {
            get
            {
                return playerWrapper.State;
            }
        }

        /// <summary>
        /// ジョブデータ。
        /// </summary>
        public JobData CurrentJobData
        {
            get
            {
                return playerWrapper.CurrentJobData;
            }
            set
            {
                playerWrapper.CurrentJobData = value;
            }
        }
        /// <summary>
        /// 新規録音オーディオフォーマット。
        /// </summary>
        public OptionManagement.AudioFormat NewRecordingAudioFormat
        {
            get
            {
                return playerWrapper.NewRecordingAudioFormat;
            }
            set
            {
                playerWrapper.NewRecordingAudioFormat = value;
            }
        }
        /// <summary>
        /// 元のディクテーションステータス。
        /// </summary>
        public DictationStatus OriginalDictationStatus
        {
            get
            {
                return playerWrapper.OriginalDictationStatus;
            }
            set
            {
                playerWrapper.OriginalDictationStatus = value;
            }
        }
        /// <summary>
        /// 操作対象のデバイスを設定または取得する。フットスイッチは常にボタンイベントを有効にする。
        /// </summary>
        public Device Device
        {
            get
            {
                return playerWrapper.Device;
            }
            set
            {
                // Remains null unless value matches a listed device that is not a foot switch, so
                // assigning a foot switch, an unlisted device or null gives the wrapper null and
                // logs a warning.
                Device device = null;

                // Every device is visited. The selected one and every foot switch get button
                // events enabled; the others are disabled only outside MainWindow and PlaybackDM.
                // Example in Dialog with recorder A and foot switch F: value A enables A and F and
                // the wrapper gets A; value F enables F, disables A, and the wrapper gets null.
                foreach (DeviceButtonEventOperation e in deviceButtonEvents)
                {
                    Device equipment = e.Device;
                    DeviceTypeKind deviceType = default(DeviceTypeKind);
                    // The device's own GetType(out) method reports its kind; it is not
                    // object.GetType.
                    equipment.GetType(out deviceType);
                    bool check = (deviceType == DeviceTypeKind.FootSwitch);

                    if (e.Device == value || check)
                    {
                        // Device calls happen only inside an AutoCriticalSection whose IsEnable is
                        // true; otherwise the call is skipped without error.
                        using (AutoCriticalSection crit = new AutoCriticalSection(equipment))
                        {
                            if (crit.IsEnable())
                            {
                                equipment.SetButtonEventControl(true, 0x000E);
                            }
                        }
                        if (e.Device == value && !check)
                        {
                            device = value;
                        }
                    }
                    else
                    {
                        if (this.module != Module.MainWindow && this.module != Module.PlaybackDM)
                        {
                            using (AutoCriticalSection crit = new AutoCriticalSection(equipment))
                            {
                                if (crit.IsEnable())
                                {
                                    equipment.SetButtonEventControl(false, 0x0000);
                                }
                            }
                        }
                    }
                }

                if (device == null)
                    Log.Output(Log.LogType.Warn, GetType().Name, "Device", "デバイスにnullが指定されました。");

                playerWrapper.Device = device;
            }
        }

        /// <summary>
        /// フットスイッチリスト。
        /// </summary>
        public List<Device> FootSwitchList
        {
            get
            {
                return footSwitchList;
            }
        }

        /// <summary>
        /// プレイヤーの状態更新イベント。
        /// </summary>
        public event EventHandler UpdateStateWrapper
        {
            add
            {
                updateStateWrapper += value;
            }
            remove
            {
                updateStateWrapper -= value;
            }
        }
        public event EventHandler OpenProcessEndedWrapper
        {
            add
            {
                openEndedWrapper += value;
            }
            remove
            {
                openEndedWrapper -= value;
            }
        }

        /// <summary>
        /// フォルダー。
        /// </summary>
        public FolderReference Folder
        {
            get
            {
                return playerWrapper.Folder;
            }
            set
            {
                playerWrapper.Folder = value;
            }
        }

        /// <summary>
        /// ボタンインターフェースを設定または取得する。
        /// </summary>
        public ButtonInterface ButtonInterface
        {
            get
            {
                return this.buttonInterface;
            }
            set
            {
                // value has to be non-null. Handlers are rewired first so that old subscriptions
                // on the same interface are dropped. Initial values are then copied from the
                // wrapper, device handlers get the interface, and ChangeStatus recomputes the
                // buttons.
                this.buttonInterface = value;

                SetButtonEventHandler();

                // Speed is stored as a factor and shown as a percentage: 1.25 becomes 125, and
                // Speed_ValueChanged divides by 100 on the way back.
                buttonInterface.VolumeValue = (uint)playerWrapper.VolumeInitValue;
                buttonInterface.SpeedValue = (int)(playerWrapper.SpeedInitValue * 100);
                buttonInterface.ToneValue = playerWrapper.ToneInitValue;
                NoiseCancellation(playerWrapper.NoiseInitValue);
                // Read here for the microphone sensitivity choice below.
                UsrOtherSettings userOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
                buttonInterface.Channel = playerWrapper.Channel;   //CS00015

                SetControlVisible();


                foreach (DeviceButtonEventOperation e in deviceButtonEvents)
                {
                    e.ButtonInterface = this.buttonInterface;
                }

                if (playerWrapper != null)
                {
                    // A stored sensitivity of 0x7FFFFFFF, or no settings object, counts as no
                    // saved value, and the button falls back to Normal.
                    if ((userOtherSettings != null) && (userOtherSettings.uiMicrophoneSensitivity != 0x7FFFFFFF))
                    {
                        buttonInterface.MicSens = (AudioRecSense)userOtherSettings.uiMicrophoneSensitivity;
                    }
                    else
                    {
                        buttonInterface.MicSens = AudioRecSense.Normal;
                    }
                    buttonInterface.InsertMode = false;
                }
                this.parentTopMost = false;
                SetPriorityButton(playerWrapper.Dictation);
                this.ChangeStatus();

                // Options may override the length display that ChangeStatus has just applied.
                RestoreDiaplayLengthInstedOfRemaining();
            }
        }
        /// <summary>
        /// カレント再生しているディクテーションリファレンス。
        /// </summary>
        public DictationReference CurrentDictation
        {
            get
            {
                if (playerWrapper == null) return null;
                return playerWrapper.CurrentDictation;
            }
        }

        /// <summary>
        /// ディクテーションが、録音（編集）中のディクテーションかどうか。
        /// </summary>
        /// <param name="dictation">調べるディクテーション</param>
        /// <returns>録音モードで、同じファイルを開いていれば true</returns>
        public bool IsEditing(DictationReference dictation)
        {
            // True only in record mode, with both references present and pointing to the same path
            // compared case-insensitively; for example C:\A\x and c:\a\X match.
            DictationReference editing = CurrentDictation;
            if (dictation == null || editing == null || !IsRecoedMode)
            {
                return false;
            }
            return string.Equals(editing.FilePath, dictation.FilePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 再生しているディクテーションリファレンス。
        /// </summary>
        public DictationReference PlayDictationData
        {
            get
            {
                if (playerWrapper != null)
                {
                    return playerWrapper.Dictation;
                }
                return null;
            }
            set
            {
                if (playerWrapper != null)
                {
                    // The wrapper takes the dictation first; the priority button below reads it
                    // back from there.
                    playerWrapper.Dictation = value;
                    // A non-null dictation sets the priority button from its status and enables
                    // the info button; buttonInterface has to be assigned for this branch.
                    if (value != null)
                    {
                        bool supportPriority = true;
                        bool voiceRecognition = true;
                        bool supportInformation = true;   //Cs00015
                        voiceRecognition = false;
                        buttonInterface.EnablePriorityButton = supportPriority & voiceRecognition & supportInformation;
                        SetPriorityButton(playerWrapper.Dictation);
                        buttonInterface.EnableInfoButton = true;
                    }
                    else
                    {
                        // A null dictation clears the priority, closes any open information window
                        // and disables the info button.
                        Log.Output(Log.LogType.Warn, GetType().Name, "PlayDictationData", "Dictationにnullが指定されました。");
                        if (buttonInterface != null)
                        {
                            buttonInterface.HighPriority = false;
                            buttonInterface.EnablePriorityButton = false;
                            if (_frmInformation != null && _frmInformation.Created)
                            {
                                _frmInformation.Close();
                            }
                            buttonInterface.EnableInfoButton = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 現在の再生位置。
        /// </summary>
        public int Position
        {
            get
            {
                if (playerWrapper == null) return 0;
                return playerWrapper.Position;
            }
            set
            {
                if (playerWrapper == null) return;

                // The wrapper seeks first because the three Update* helpers and SetMoveMarkButton
                // read its position.
                playerWrapper.Position = value;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
                buttonInterface.PlayPosition = (uint)value;
                SetMoveMarkButton();
            }
        }
        /// <summary>
        /// 再生中のメディアの総再生時間。ミリ秒で返す。
        /// </summary>
        public int Duration
        {
            get
            {
                if (playerWrapper == null) return 0;
                return playerWrapper.Duration;
            }
            // Only the displayed length changes; the wrapper's duration is not touched, and the
            // value is cast to uint for display.
            set
            {
                if (playerWrapper == null) return;
                buttonInterface.PlayLength = (uint)value;
            }
        }

        /// <summary>
        /// 再生時間を設定または取得する。
        /// </summary>
        public uint PlayLength
        {
            get
            {
                return buttonInterface.PlayLength;
            }
            set
            {
                this.buttonInterface.PlayLength = value;
            }
        }


        /// <summary>
        /// インフォメーションウィンドウが作られた。
        /// </summary>
        public event EventHandler InformationWindow_Created
        {
            add
            {
                this.evtInformationWindowCreate += value;
            }
            remove
            {
                this.evtInformationWindowCreate -= value;
            }
        }

        /// <summary>
        /// インフォメーションウィンドウが閉じられた。
        /// </summary>
        public event EventHandler InformationWindow_Closed
        {
            add
            {
                this.evtInformationWindowClose += value;
            }
            remove
            {
                this.evtInformationWindowClose -= value;
            }
        }

        /// <summary>
        /// 自動的に戻す時間(ミリ秒)を設定または取得する。
        /// </summary>
        public int AutoBackSpace
        {
            set
            {
                playerWrapper.AutoBackSpace = value;
            }
            get
            {
                return playerWrapper.AutoBackSpace;
            }
        }
        /// <summary>
        /// 範囲リンク録音ができるかどうかを取得する。
        /// </summary>
        public bool IsSupportRecording
        {
            get
            {
                if (playerWrapper == null) return false;
                return playerWrapper.IsSupportRecording;
            }
        }
        /// <summary>
        /// オーディオキャプチャモードの判断。
        /// </summary>
        public bool AudioCaptureMode
        {
            get
            {
                return playerWrapper.AudioCaptureMode;
            }
        }
        /// <summary>
        /// オーディオキャプチャファイル名。
        /// </summary>
        public string AudioCaptureFileName
        {
            get
            {
                return strAudioCaptureFileName;
            }
            set
            {
                strAudioCaptureFileName = value;
            }
        }

        /// <summary>
        /// 新規ディクテーションコマンド。
        /// </summary>
        public RecordingCommands.ReturnCommand NewDictationCommand
        {
            get
            {
                return newDictation;
            }
            set
            {
                newDictation = value;
            }
        }
        /// <summary>
        /// ディクテーション編集コマンド。
        /// </summary>
        public RecordingCommands.ReturnCommand EditDictation
        {
            get
            {
                return editDictation;
            }
            set
            {
                editDictation = value;
            }
        }
        /// <summary>
        /// 編集ファイル名。
        /// </summary>
        public string EdittedFileName
        {
            get
            {
                if (playerWrapper == null) return "";
                return playerWrapper.EdittedFileName;
            }
            set
            {
                if (playerWrapper == null) return;

                // The old name is compared with what the wrapper reports after the assignment, so
                // the information window is refreshed only when the stored name really changes.
                var oldValue = playerWrapper.EdittedFileName;

                playerWrapper.EdittedFileName = value;
                if (oldValue != playerWrapper.EdittedFileName)
                {
                    this.UpdateInformationDictation();
                }
            }
        }

        /// <summary>
        /// Foot SwitchからのWindows標準ホットキー呼出しメッセージ
        /// </summary>
        public int ExcuteShortCutMessage
        {
            get
            {
                return WM_EXCUTE_SHORT_CUT;
            }
        }
        public bool StateIsDecrypt
        {
            get
            {
                return this.stateIsDecrypt;
            }
        }
        public event EventHandler SetMicCompleted
        {
            add
            {
                this.setMicCompleted += value;
            }
            remove
            {
                this.setMicCompleted -= value;
            }
        }
        public event EventHandler StartModeChange
        {
            add
            {
                this.startModeChange += value;
            }
            remove
            {
                this.startModeChange -= value;
            }
        }
        public bool DecryptStatus
        {
            set
            {
                this.decryptStatus = value;
            }
            get
            {
                return this.decryptStatus;
            }
        }
        /// <summary>
        /// 初期ボリューム値(0～100)。
        /// </summary>
        public int VolumeInitValue
        {
            get
            {
                return playerWrapper.VolumeInitValue;
            }
        }
        #endregion

        #region private method

        /// <summary>
        /// The 0xffff mask removes the modifier flags to leave the virtual key code. That key must
        /// be down now, and each modifier in keys must be down in the keyboard state. Example:
        /// Control|F5 needs F5 down and bit 0x80 set in keyState[0x11]; extra modifiers held at the
        /// same time do not make the result false.
        /// </summary>
        private bool IsKeyPushing(Keys keys)
        {
            if ((GetAsyncKeyState(0xffff & (int)keys) & 0x8000) == 0)
            {
                return false;
            }
            GetKeyboardState(keyState);
            if (((keys & Keys.Shift) != 0) && ((keyState[cVK_SHIFT] & 0x80) == 0))
            {
                return false;
            }
            if (((keys & Keys.Alt) != 0) && ((keyState[cVK_MENU] & 0x80) == 0))
            {
                return false;
            }
            if (((keys & Keys.Control) != 0) && ((keyState[cVK_CONTROL] & 0x80) == 0))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// バーバル録音キーを初期化する。
        /// </summary>
        public void InitVerbalRecordKeys()
        {
            // Reads category "2" of the keyboard configuration and takes the first command whose
            // uiName is 202. If the configuration, the category or the entry is missing,
            // verbalKeys keeps its previous value.
            CfgUsKeyboard CfgUsData = UtilDataManager.GetInstance().CfgKeyboard;
            if (CfgUsData == null)
                return;
            CfgUsKeyboardCommand usCmmand = null;
            ArrayList cfgUsKeyboardCategory = (ArrayList)CfgUsData.cntCategory["2"];
            if (cfgUsKeyboardCategory == null)
                return;
            for (int i = 0; i < cfgUsKeyboardCategory.Count; i++)
            {
                usCmmand = (CfgUsKeyboardCommand)cfgUsKeyboardCategory[i];
                if (usCmmand.uiName == 202)
                {
                    verbalKeys = (Keys)usCmmand.uiStorake;
                    break;
                }
            }
        }
        /// <summary>
        /// Scans category "1" for uiName 103 (fast forward) and 104 (rewind) and stops after two
        /// matches. A duplicated 103 entry also counts toward the two, so a 104 entry after it
        /// would not be read and rewindKeys would keep its old value.
        /// </summary>
        public void InitPlayKeys()
        {
            CfgUsKeyboard CfgUsData = UtilDataManager.GetInstance().CfgKeyboard;
            if (CfgUsData == null)
                return;
            CfgUsKeyboardCommand usCmmand = null;
            ArrayList cfgUsKeyboardCategory = (ArrayList)CfgUsData.cntCategory["1"];
            if (cfgUsKeyboardCategory == null)
                return;
            int cnt = 0;
            for (int i = 0; i < cfgUsKeyboardCategory.Count; i++)
            {
                usCmmand = (CfgUsKeyboardCommand)cfgUsKeyboardCategory[i];

                if (usCmmand.uiName == 103)
                {
                    fastForwardKeys = (Keys)usCmmand.uiStorake;
                    cnt++;
                }
                if (usCmmand.uiName == 104)
                {
                    rewindKeys = (Keys)usCmmand.uiStorake;
                    cnt++;
                }
                if (cnt >= this.cNUM_OF_DOWN_ON_PLAY_HOT_KEYS)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing while DataLossPrevention.Enables is set. Otherwise it copies an externally
        /// changed dictation's priority to the button and, unless finishing, its file name to
        /// EdittedFileName, marking the name as chosen. dictation has to be non-null.
        /// </summary>
        public void ItemChanged(DictationReference dictation)
        {
            if (DataLossPrevention.Enables) return;

            if (playerWrapper == null)
                return;
            if (buttonInterface == null)
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "ItemChanged", "ボタンインターフェースがnullです。");
                return;
            }
            if (dictation.PriorityStatus == DssPriorityStatus.PriorityOn)
            {
                buttonInterface.HighPriority = true;
            }
            else
            {
                buttonInterface.HighPriority = false;
            }

            // Skipped while finishing so the name taken from the finish dialog is not overwritten.
            if (finishing == false) if (EdittedFileName != dictation.FileName)
                {
                    EdittedFileName = dictation.FileName;
                    this.fileNameChanged = true;
                }
            if (propertyChanged != null)
            {
                // Raised even when neither priority nor name differed.
                propertyChanged();
            }
        }


        /// <summary>
        /// プライオリティボタンの初期状態を設定する。
        /// </summary>
        /// <param name="dictation">Dictation。</param>
        private void SetPriorityButton(DictationReference dictation)
        {
            // A null dictation leaves the button as it is; otherwise the button shows high
            // priority exactly when the status is PriorityOn.
            if (dictation == null)
            {
                return;
            }
            if (buttonInterface == null)
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "SetPriorityButton", "ボタンインターフェースがnullです。");
                return;
            }
            if (dictation.PriorityStatus == DssPriorityStatus.PriorityOn)
            {
                buttonInterface.HighPriority = true;
            }
            else
            {
                buttonInterface.HighPriority = false;
            }
        }


        /// <summary>
        /// 新規録音の時のプライオリティ状態を更新する。
        /// また、ボタンのプライオリティ状態も更新する。
        /// </summary>
        public void SetPriorityForNewDictation()
        {
            // A PriorityOn status is reset to Normal and the button cleared; any status other than
            // those two leaves the button untouched.
            if (playerWrapper == null)
            {
                return;
            }
            if (buttonInterface == null)
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "SetPriorityForNewDictation", "ボタンインターフェースがnullです。");
                return;
            }
            if (playerWrapper.Priority == DssPriorityStatus.PriorityOn)
            {
                playerWrapper.Priority = DssPriorityStatus.Normal;
            }
            if (playerWrapper.Priority == DssPriorityStatus.Normal)
            {
                buttonInterface.HighPriority = false;
            }
        }


        /// <summary>
        /// 時間スケール値から、時間スケール値を取得する。
        /// </summary>
        /// <param name="timeScale">時間スケール値。</param>
        /// <returns>時間スケール。</returns>
        private TimeDomain.enumScale GetTimeScale(uint timeScale)
        {
            // Maps 0 to 4 onto Minitus1, Minitus10, Minitus30, Minitus60 and Full, so 3 gives
            // Minitus60; any other value falls back to Minitus1.
            TimeDomain.enumScale timeDomain = TimeDomain.enumScale.Minitus1;
            Log.Output(Log.LogType.Info, GetType().Name, "GetTimeScale", "タイムスケール値は{0}です。", timeScale);
            switch (timeScale)
            {
                case 0:
                    timeDomain = TimeDomain.enumScale.Minitus1;
                    break;
                case 1:
                    timeDomain = TimeDomain.enumScale.Minitus10;
                    break;
                case 2:
                    timeDomain = TimeDomain.enumScale.Minitus30;
                    break;
                case 3:
                    timeDomain = TimeDomain.enumScale.Minitus60;
                    break;
                case 4:
                    timeDomain = TimeDomain.enumScale.Full;
                    break;
                default:
                    break;
            }
            return timeDomain;
        }

        /// <summary>
        /// Checks that the playback options and the button interface exist and logs if either is
        /// missing; it changes no visibility itself.
        /// </summary>
        private void SetControlVisible()
        {
            if (UtilDataManager.GetInstance().CfgPlaybackControl == null)
            {
                Log.Output(Log.LogType.Error, GetType().Name, "SetControlVisible", "Playback オプションマネージャデータが取得できません。");
                return;
            }
            if (buttonInterface == null)
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "SetControlVisible", "ボタンインターフェースがnullです。");
                return;
            }
        }

        public void ParentMove(int x, int y)
        {
        }

        private void SetRecordingCommand()
        {
            // Each slot points at a method of this object. FinishTranscription maps to Finished,
            // and MoveNextPoint and MovePreviousPoint map to the double-click variants that resume
            // playback.
            recordingCommands = new RecordingCommands();
            recordingCommands.Undo = new RecordingCommands.GeneralCommand(this.Undo);
            recordingCommands.Redo = new RecordingCommands.GeneralCommand(this.Redo);
            recordingCommands.NextIndexMark = new RecordingCommands.GeneralCommand(this.NextIndexMark);
            recordingCommands.InsertIndexMark = new RecordingCommands.GeneralCommand(this.InsertIndexMark);
            recordingCommands.DeleteIndexMark = new RecordingCommands.GeneralCommand(this.DeleteIndexMark);
            recordingCommands.PreviousIndexMark = new RecordingCommands.GeneralCommand(this.PreviousIndexMark);
            recordingCommands.NextVerbalComment = new RecordingCommands.GeneralCommand(this.NextVerbalComment);
            recordingCommands.PreviousVerbalComment = new RecordingCommands.GeneralCommand(this.PreviousVerbalComment);
            recordingCommands.DictationInstructionCommentMode = new RecordingCommands.GeneralCommand(this.DictationInstructionCommentMode);
            recordingCommands.JumpToTop = new RecordingCommands.GeneralCommand(this.JumpToTop);
            recordingCommands.JumpToEnd = new RecordingCommands.GeneralCommand(this.JumpToEnd);
            recordingCommands.ChangeIndexMark = new RecordingCommands.GeneralCommand(this.ChangeIndexMark);
            recordingCommands.HotkeyChangeSavingFolder = new RecordingCommands.GeneralCommand(this.HotkeyChangeSavingFolder);
            recordingCommands.HotkeySendDictation = new RecordingCommands.GeneralCommand(this.HotkeySendDictation);
            recordingCommands.DeleteInstructionComment = new RecordingCommands.GeneralCommand(this.DeleteInstructionComment);
            recordingCommands.PendingDictation = new RecordingCommands.GeneralCommand(this.PendingDictation);
            recordingCommands.FinishDictation = new RecordingCommands.GeneralCommand(this.FinishDictation);
            recordingCommands.FinishTranscription = new RecordingCommands.GeneralCommand(this.Finished);  //CS00012
            recordingCommands.NewDictation = new RecordingCommands.ReturnCommand(this.NewDictationMethod);
            recordingCommands.EditDictation = new RecordingCommands.ReturnCommand(this.EditDictationMethod);
            recordingCommands.HotkeyNoiseCancellation = new RecordingCommands.GeneralCommand(this.HotkeyNoiseCancellation);
            recordingCommands.MoveNextPoint = new RecordingCommands.GeneralCommand(this.MoveNextPointDblClick);//CS00012
            recordingCommands.MovePreviousPoint = new RecordingCommands.GeneralCommand(this.MovePreviousPointDblClick);//CS00012	
        }

        /// <summary>
        /// Returns false when the host has not supplied newDictation; EditDictationMethod below
        /// works the same way.
        /// </summary>
        private bool NewDictationMethod()
        {
            if (newDictation != null)
            {
                return newDictation();
            }
            return false;
        }


        private bool EditDictationMethod()
        {
            if (editDictation != null)
            {
                return editDictation();
            }
            return false;
        }

        private void SetEvent(DeviceButtonEventOperation deviceButtonEvent)
        {
            // Device-originated events are re-raised through this object's own events by the
            // deviceButtonEvents_* handlers, and shortcut keys go to
            // deviceButtonEvents_ExcuteShortCutKeys.
            deviceButtonEvent.HotkeysOnOffEvent += new EventHandler(deviceButtonEvents_HotkeysOnOffEvent);
            deviceButtonEvent.DownloadAllEvent += new EventHandler(deviceButtonEvents_DownloadAllEvent);
            deviceButtonEvent.GetPCTimeEvent += new EventHandler(deviceButtonEvents_GetPCTimeEvent);
            deviceButtonEvent.DirectRecordingEvent += new EventHandler(deviceButtonEvents_DirectRecordingEvent);
            deviceButtonEvent.NewDictationEvent += new EventHandler(deviceButtonEvents_NewDictationEvent);
            deviceButtonEvent.EditDictationEvent += new EventHandler(deviceButtonEvents_EditDictationEvent);
            deviceButtonEvent.EraseEvent += new EventHandler(deviceButtonEvents_EraseEvent);
            deviceButtonEvent.ExcuteShortCutKeysHandler += new KeyEventHandler(deviceButtonEvents_ExcuteShortCutKeys);
        }

        private void AddDevice(Device device)
        {
            // The handler gets the current module and the shared objects, and it is listed before
            // the device can become current, because the Device setter only looks at devices
            // already in deviceButtonEvents.
            DeviceButtonEventOperation deviceButtonEvent = new DeviceButtonEventOperation(device, this.buttonInterface, this.playerWrapper, this.recordingCommands);
            deviceButtonEvent.ModuleType = this.module;

            SetEvent(deviceButtonEvent);

            deviceButtonEvents.Add(deviceButtonEvent);
            using (AutoCriticalSection crit = new AutoCriticalSection(device))
            {
                if (crit.IsEnable())
                {
                    // Mode change notifications are subscribed only if the device's critical
                    // section can be entered.
                    device.ModeChangeNotify += new Device.DelegateModeChangeNotify(device_ModeChangeNotify);
                }
            }

            // The first device added while none is current is offered to the Device setter. A foot
            // switch there leaves the wrapper's device null, so the next device added is tried
            // again.
            if (this.Device == null)
            {
                this.Device = device;
                // ChangeMode(false) runs only in Dialog or RcordingWindow, and that includes
                // DirectRecording because both names share 0.
                if (ModuleType == Module.Dialog || ModuleType == Module.RcordingWindow)
                {
                    playerWrapper.ChangeMode(false);
                }
            }

            DeviceTypeKind deviceType = default(DeviceTypeKind);
            device.GetType(out deviceType);
            // Foot switches are also kept in footSwitchList, which is created on first use, and
            // the change is announced.
            if (deviceType == DeviceTypeKind.FootSwitch)
            {
                if (footSwitchList == null)
                {
                    footSwitchList = new List<Device>();
                }
                footSwitchList.Add(device);
                FootSwitchConnectionChanged?.Invoke();
            }
        }

        public bool IsExecuteDeleteInstructionComment()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteDeleteInstructionComment();
        }


        /// <summary>
        /// Removes the first handler for the device. The break matters because a foreach cannot
        /// continue after its list has been modified.
        /// </summary>
        public void DeleteDevice(Device device)
        {
            //リストから該当するデバイスを削除する。
            bool hit = false;
            foreach (DeviceButtonEventOperation e in deviceButtonEvents)
            {
                if (e.Device == device)
                {
                    hit = true;
                    deviceButtonEvents.Remove(e);
                    break;
                }
            }
            // The current device is cleared and replaced by the first remaining device that is not
            // a foot switch; with none left it stays null.
            if (hit)
            {
                this.Device = null;
                DeviceTypeKind deviceType = default(DeviceTypeKind);
                foreach (DeviceButtonEventOperation e in deviceButtonEvents)
                {
                    e.Device.GetType(out deviceType);
                    if (deviceType != DeviceTypeKind.FootSwitch)
                    {
                        this.Device = e.Device;
                        break;
                    }
                }
                // Foot switch bookkeeping mirrors AddDevice; an unknown device only produces the
                // warning below.
                device.GetType(out deviceType);
                if (deviceType == DeviceTypeKind.FootSwitch && footSwitchList != null)
                {
                    footSwitchList.Remove(device);
                    FootSwitchConnectionChanged?.Invoke();
                }
            }
            else
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "DeleteDevice", "一致するデバイスが見つからなかった。");
            }
        }


        public bool IsExecuteChangeInstructionCommentPlay()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteChangeInstructionCommentPlay();
        }

        /// <summary>
        /// This and the following device queries return null arrays when there is no wrapper
        /// instead of throwing; GetStandardMicrophoneDevice returns an empty name.
        /// </summary>
        public void GetSpeakerDevices(out string[] devices, DeviceType type)
        {
            if (playerWrapper == null)
            {
                devices = null;
                return;
            }
            playerWrapper.GetSpeakerDevices(out devices, type);
        }

        public void GetMicrophoneDevices(out string[] devices, DeviceType type)
        {
            if (playerWrapper == null)
            {
                devices = null;
                return;
            }
            playerWrapper.GetMicrophoneDevices(out devices, type);
        }

        public void GetAllSpeakerDevicesType(out DeviceType[] types)
        {
            if (playerWrapper == null)
            {
                types = null;
                return;
            }
            playerWrapper.GetAllSpeakerDevicesType(out types);
        }

        public void GetAllMicrophoneDevicesType(out DeviceType[] types)
        {
            if (playerWrapper == null)
            {
                types = null;
                return;
            }
            playerWrapper.GetAllMicrophoneDevicesType(out types);
        }

        public void GetStandardMicrophoneDevice(out string deviceName)
        {
            deviceName = string.Empty;

            if (playerWrapper == null)
            {
                return;
            }
            playerWrapper.GetStandardMicrophoneDevice(out deviceName);
        }

        public bool IsInstructionCommentPlay()
        {
            if (playerWrapper == null) return false;

            return playerWrapper.IsInstructionCommentPlay();
        }

        /// <summary>
        /// 各ボタンにイベントを登録する。登録の前に既存の登録を解除する。
        /// </summary>
        private void SetButtonEventHandler()
        {
            // Removing first means that assigning the same interface again does not subscribe each
            // handler twice; removal matches because delegates for the same method and target
            // compare equal.
            if (buttonInterface == null)
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "SetButtonEventHandler", "ボタンインターフェースがnullです。");
                return;
            }

            ResetButtonEventHandler();

            buttonInterface.PlayStopMouseUp += new MouseEventHandler(Play_MouseUp);
            buttonInterface.PlayStopMouseDown += new MouseEventHandler(PlayStop_MouseDown);
            buttonInterface.RecodeMouseUp += new MouseEventHandler(Recorde_MouseUp);
            buttonInterface.RecodeMouseDown += new MouseEventHandler(Recode_MouseDown);

            buttonInterface.MicMouseUp += new MouseEventHandler(MicMouse_MouseUp);
            buttonInterface.InsertOverMouseUp += new MouseEventHandler(InsertOver_MouseUp);
            buttonInterface.InfoMouseUp += new MouseEventHandler(Info_MouseUp);
            buttonInterface.InstCommentMouseUp += new MouseEventHandler(InstComment_MouseUp);
            buttonInterface.PriorityMouseUp += new MouseEventHandler(Priority_MouseUp);
            buttonInterface.PreviousIndexMarkMouseUp += new MouseEventHandler(PreviousIndexMark_MouseUp);
            buttonInterface.RewindMouseUp += new MouseEventHandler(Rewind_MouseUp);
            buttonInterface.RewindMouseDown += new MouseEventHandler(Rewind_MouseDown);
            buttonInterface.NextIndexMarkMouseUp += new MouseEventHandler(NextIndexMark_MouseUp);
            buttonInterface.FastForwardMouseUp += new MouseEventHandler(FastForward_MouseUp);
            buttonInterface.FastForwardMouseDown += new MouseEventHandler(FastForward_MouseDown);

            buttonInterface.StartMouseUp += new MouseEventHandler(Start_MouseUp);
            buttonInterface.EndMouseUp += new MouseEventHandler(End_MouseUp);

            buttonInterface.StatusMouseUp += new MouseEventHandler(Status_MouseUp);
            buttonInterface.ToolMouseUp += new MouseEventHandler(Tool_MouseUp);
            buttonInterface.RecodeVerbalMouseUp += new MouseEventHandler(RecodeVerbal_MouseUp);
            buttonInterface.FinifshedClick += new EventHandler(Finished_Click);
            buttonInterface.PendingClick += new EventHandler(Pending_Click);
            buttonInterface.CancelClick += new EventHandler(CancelDictation_Click);

            buttonInterface.TransciribeBarMouseUp += new MouseEventHandler(TransciribeBar_MouseUp);
            buttonInterface.SettingMouseUp += new MouseEventHandler(Setting_MouseUp);
            buttonInterface.UserCustomizeMouseUp += new MouseEventHandler(UserCustomize_MouseUp);

            buttonInterface.PreviousIndexMarkMouseDown += new MouseEventHandler(PreviousIndexMark_MouseDown);
            buttonInterface.NextIndexMarkMouseDown += new MouseEventHandler(NextIndexMark_MouseDown);

            buttonInterface.SpeedValueChanged += new ValueChangedEventHandler(Speed_ValueChanged);
            buttonInterface.ToneValueChanged += new ValueChangedEventHandler(Tone_ValueChanged);
            buttonInterface.NoiseValueChanged += new ValueChangedEventHandler(Noise_ValueChanged);
            buttonInterface.VolumeValueChanged += new ValueChangedEventHandler(Volume_ValueChanged);
            buttonInterface.PositionValueChanged += new ValueChangedEventHandler(Position_ValueChanged);
            buttonInterface.OtherPositionValueChanged += new ValueChangedEventHandler(OtherPosition_ValueChanged);
            buttonInterface.RecodeVerbalMouseDown += new MouseEventHandler(RecodeVerbal_MouseDown);
            buttonInterface.IndicatorDragStart += new EventHandler(this.Indicator_DragStart);
            buttonInterface.IndicatorDragEnd += new EventHandler(this.Indicator_DragEnd);

            buttonInterface.TimeScaleValueChanged += new ValueChangedEventHandler(TimeScale_ValueChanged);

            buttonInterface.RewindDoubleClick += new EventHandler(Rewind_DoubleClick);
            buttonInterface.FastFowardDoubleClick += new EventHandler(FastFoward_DoubleClick);

            buttonInterface.FastFowardButtonDownEvent += new EventHandler(buttonInterface_FastFowardButtonDownEvent);
            buttonInterface.FastFowardButtonUpEvent += new EventHandler(buttonInterface_FastFowardButtonUpEvent);

            buttonInterface.RewindButtonDownEvent += new EventHandler(buttonInterface_RewindButtonDownEvent);
            buttonInterface.RewindButtonUpEvent += new EventHandler(buttonInterface_RewindButtonUpEvent);

            buttonInterface.SpaceKeyUp += new EventHandler(buttonInterface_SpaceKeyUp);

        }

        /// <summary>
        /// Removing a handler that was never added has no effect, so this is valid on a fresh
        /// interface; buttonInterface has to be non-null.
        /// </summary>
        private void ResetButtonEventHandler()
        {
            buttonInterface.PlayStopMouseUp -= new MouseEventHandler(Play_MouseUp);
            buttonInterface.PlayStopMouseDown -= new MouseEventHandler(PlayStop_MouseDown);
            buttonInterface.RecodeMouseUp -= new MouseEventHandler(Recorde_MouseUp);
            buttonInterface.RecodeMouseDown -= new MouseEventHandler(Recode_MouseDown);

            buttonInterface.MicMouseUp -= new MouseEventHandler(MicMouse_MouseUp);
            buttonInterface.InsertOverMouseUp -= new MouseEventHandler(InsertOver_MouseUp);
            buttonInterface.InfoMouseUp -= new MouseEventHandler(Info_MouseUp);
            buttonInterface.InstCommentMouseUp -= new MouseEventHandler(InstComment_MouseUp);
            buttonInterface.PriorityMouseUp -= new MouseEventHandler(Priority_MouseUp);
            buttonInterface.PreviousIndexMarkMouseUp -= new MouseEventHandler(PreviousIndexMark_MouseUp);
            buttonInterface.RewindMouseUp -= new MouseEventHandler(Rewind_MouseUp);
            buttonInterface.RewindMouseDown -= new MouseEventHandler(Rewind_MouseDown);
            buttonInterface.NextIndexMarkMouseUp -= new MouseEventHandler(NextIndexMark_MouseUp);
            buttonInterface.FastForwardMouseUp -= new MouseEventHandler(FastForward_MouseUp);
            buttonInterface.FastForwardMouseDown -= new MouseEventHandler(FastForward_MouseDown);

            buttonInterface.StartMouseUp -= new MouseEventHandler(Start_MouseUp);
            buttonInterface.EndMouseUp -= new MouseEventHandler(End_MouseUp);

            buttonInterface.StatusMouseUp -= new MouseEventHandler(Status_MouseUp);
            buttonInterface.ToolMouseUp -= new MouseEventHandler(Tool_MouseUp);
            buttonInterface.RecodeVerbalMouseUp -= new MouseEventHandler(RecodeVerbal_MouseUp);
            buttonInterface.FinifshedClick -= new EventHandler(Finished_Click);
            buttonInterface.PendingClick -= new EventHandler(Pending_Click);
            buttonInterface.CancelClick -= new EventHandler(CancelDictation_Click);

            buttonInterface.TransciribeBarMouseUp -= new MouseEventHandler(TransciribeBar_MouseUp);
            buttonInterface.SettingMouseUp -= new MouseEventHandler(Setting_MouseUp);
            buttonInterface.UserCustomizeMouseUp -= new MouseEventHandler(UserCustomize_MouseUp);

            buttonInterface.PreviousIndexMarkMouseDown -= new MouseEventHandler(PreviousIndexMark_MouseDown);
            buttonInterface.NextIndexMarkMouseDown -= new MouseEventHandler(NextIndexMark_MouseDown);

            buttonInterface.SpeedValueChanged -= new ValueChangedEventHandler(Speed_ValueChanged);
            buttonInterface.ToneValueChanged -= new ValueChangedEventHandler(Tone_ValueChanged);
            buttonInterface.NoiseValueChanged -= new ValueChangedEventHandler(Noise_ValueChanged);
            buttonInterface.VolumeValueChanged -= new ValueChangedEventHandler(Volume_ValueChanged);
            buttonInterface.PositionValueChanged -= new ValueChangedEventHandler(Position_ValueChanged);
            buttonInterface.OtherPositionValueChanged -= new ValueChangedEventHandler(OtherPosition_ValueChanged);
            buttonInterface.RecodeVerbalMouseDown -= new MouseEventHandler(RecodeVerbal_MouseDown);
            buttonInterface.IndicatorDragStart -= new EventHandler(this.Indicator_DragStart);
            buttonInterface.IndicatorDragEnd -= new EventHandler(this.Indicator_DragEnd);

            buttonInterface.TimeScaleValueChanged -= new ValueChangedEventHandler(TimeScale_ValueChanged);

            buttonInterface.RewindDoubleClick -= new EventHandler(Rewind_DoubleClick);
            buttonInterface.FastFowardDoubleClick -= new EventHandler(FastFoward_DoubleClick);

            buttonInterface.FastFowardButtonDownEvent -= new EventHandler(buttonInterface_FastFowardButtonDownEvent);
            buttonInterface.FastFowardButtonUpEvent -= new EventHandler(buttonInterface_FastFowardButtonUpEvent);

            buttonInterface.RewindButtonDownEvent -= new EventHandler(buttonInterface_RewindButtonDownEvent);
            buttonInterface.RewindButtonUpEvent -= new EventHandler(buttonInterface_RewindButtonUpEvent);

            buttonInterface.SpaceKeyUp -= new EventHandler(buttonInterface_SpaceKeyUp);
        }
        /// <summary>
        /// The verbal comment button follows the record button. It is disabled when recording is
        /// disabled; otherwise it is enabled when a verbal comment can start or one is already
        /// being recorded.
        /// </summary>
        private void RecodeVerbalButtonStatus()
        {
            if (!buttonInterface.EnableRecordButton)
            {
                buttonInterface.EnableRecodeVerbalButton = false;
                return;
            }

            if (playerWrapper.IsExecuteStartVerbalComment())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "RecodeVerbalButtonStatus", "バーバルコメント録音可能。");
                buttonInterface.EnableRecodeVerbalButton = true;
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "RecodeVerbalButtonStatus", "バーバルコメント録音不可能。");
                if (!playerWrapper.IsStartVerbalComment)
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "RecodeVerbalButtonStatus", "バーバルコメント録音中ではありません。");
                    buttonInterface.EnableRecodeVerbalButton = false;
                }
                else
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "RecodeVerbalButtonStatus", "バーバルコメント録音中です。");
                    buttonInterface.EnableRecodeVerbalButton = true;
                }
            }
        }

        /// <summary>
        /// プライオリティボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool PriorityCheck()
        {
            // Only Recording forces false; every other state returns true unless the information
            // is read-only, so the two outer branches give the same result.
            Log.Output(Log.LogType.Info, GetType().Name, "PriorityCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (
                playerWrapper.State == PlayerState.Pausing ||
                playerWrapper.State == PlayerState.New ||
                playerWrapper.State == PlayerState.Encrypted
                )
            {
                if (informationReadOnly == true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (playerWrapper.State == PlayerState.Recording)
            {
                return false;
            }
            else
            {
                if (informationReadOnly == true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// マイクボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        /// <param name="isSupportedCloseTalk">クローズトークの有効性</param>
        private bool MicCheck(out bool isSupportedCloseTalk)
        {
            // Enabled when the wrapper allows changing the recording sensitivity; the wrapper also
            // sets isSupportedCloseTalk.
            Log.Output(Log.LogType.Info, GetType().Name, "MicCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (playerWrapper.IsExecuteChangeRecordingSensitive(out isSupportedCloseTalk))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 完了ボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool FinishedCheck()
        {
            // Enabled only in Pausing, New or Encrypted. Even then it is off for a new dictation
            // never recorded into, while an instruction comment plays, and when the duration is 0.
            // Example: a new dictation paused after recording 4000 ms gives true.
            Log.Output(Log.LogType.Info, GetType().Name, "FinishedCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (
                playerWrapper.State == PlayerState.Pausing ||
                playerWrapper.State == PlayerState.New ||
                playerWrapper.State == PlayerState.Encrypted
                )
            {
                if (!firstEditted && this.NewDictation)
                {
                    return false;
                }
                if (playerWrapper.IsInstructionCommentPlay())
                {
                    return false;
                }
                if (playerWrapper.Duration == 0)
                {
                    return false;
                }
                return true;
            }
            else if (playerWrapper.State == PlayerState.Recording)
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 常態ボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool PendingCheck()
        {
            // Uses exactly the rules of FinishedCheck.
            Log.Output(Log.LogType.Info, GetType().Name, "PendingCheck", "Playerの状態は{0}です。", playerWrapper.State);
            return FinishedCheck();
        }

        /// <summary>
        /// キャンセルボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool CancelCheck()
        {
            // Same states as FinishedCheck, but a new dictation never recorded into can be
            // cancelled; that test comes before the instruction comment and duration tests.
            Log.Output(Log.LogType.Info, GetType().Name, "CancelCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (
                playerWrapper.State == PlayerState.Pausing ||
                playerWrapper.State == PlayerState.New ||
                playerWrapper.State == PlayerState.Encrypted
                )
            {
                if (!firstEditted && this.NewDictation)
                {
                    return true;
                }
                if (playerWrapper.IsInstructionCommentPlay())
                {
                    return false;
                }

                if (playerWrapper.Duration == 0)
                {
                    return false;
                }
                return true;
            }
            else if (playerWrapper.State == PlayerState.Recording)
            {
                return false;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Transcribeバーボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool TransciribeBarCheck()
        {
            // True only in Pausing, New or Encrypted; UserCustomizeCheck below uses the same rule.
            Log.Output(Log.LogType.Info, GetType().Name, "TransciribeBarCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (
                playerWrapper.State == PlayerState.Pausing ||
                playerWrapper.State == PlayerState.New ||
                playerWrapper.State == PlayerState.Encrypted
                )
            {
                return true;
            }
            else if (playerWrapper.State == PlayerState.Recording)
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// ユーザカスタマイズボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool UserCustomizeCheck()
        {
            Log.Output(Log.LogType.Info, GetType().Name, "UserCustomizeCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (
                playerWrapper.State == PlayerState.Pausing ||
                playerWrapper.State == PlayerState.New ||
                playerWrapper.State == PlayerState.Encrypted
                )
            {
                return true;
            }
            else if (playerWrapper.State == PlayerState.Recording)
            {
                return false;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// インストラクションコメントボタンの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool InstCommentCheck()
        {
            // Audio capture mode disables the instruction comment button; otherwise the wrapper
            // decides.
            Log.Output(Log.LogType.Info, GetType().Name, "InstCommentCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (playerWrapper.AudioCaptureMode)
            {
                //オーディーキャプチャの場合は無効
                return false;
            }
            if (playerWrapper.IsExecuteChangeInstructionCommentPlay())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 挿入上書きの有効性をチェックする。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool InsertOverCheck()
        {
            // Only Recording disables switching between insert and overwrite.
            Log.Output(Log.LogType.Info, GetType().Name, "InsertOverCheck", "Playerの状態は{0}です。", playerWrapper.State);
            if (
                playerWrapper.State == PlayerState.Pausing ||
                playerWrapper.State == PlayerState.New ||
                playerWrapper.State == PlayerState.Encrypted
                )
            {
                return true;
            }
            else if (playerWrapper.State == PlayerState.Recording)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// 挿入かどうかを判定する。
        /// </summary>
        public bool InsertOverMode
        {
            get
            {
                return playerWrapper.InsertRecording;
            }
        }

        /// <summary>
        /// (アイコン/ボタン)ステータスを設定する。
        /// </summary>
        private void SetButtonStatus()
        {
            // Refreshes the buttons that the state switch in ChangeStatus does not set:
            // microphone, insert/overwrite, finish, pending, cancel, user customize, instruction
            // comment and verbal comment.
            Log.Output(Log.LogType.Info, GetType().Name, "SetButtonStatus", "Playerの状態は{0}です。", playerWrapper.State);

            bool significanceCloseTalk;
            buttonInterface.EnableMicButton = MicCheck(out significanceCloseTalk);
            buttonInterface.IsSupportCloseTalk = significanceCloseTalk;


            buttonInterface.EnableInsertOverButton = InsertOverCheck();
            buttonInterface.EnableFinifshedButton = FinishedCheck();
            buttonInterface.EnablePendingButton = PendingCheck();
            buttonInterface.EnableCancelButton = CancelCheck();

            buttonInterface.EnableUserCustomizeButton = UserCustomizeCheck();
            buttonInterface.EnableInstCommentButton = InstCommentCheck();

            //バーバルボタンの有効性
            RecodeVerbalButtonStatus();
        }

        /// <summary>
        /// 集音マイクボタン有効性をチェックする。
        /// </summary>
        public void SetMicButtonStatus()
        {
            // Like the microphone part of SetButtonStatus, but it also copies the wrapper's
            // current sensitivity to the button.
            bool significanceCloseTalk;
            buttonInterface.EnableMicButton = MicCheck(out significanceCloseTalk);
            buttonInterface.IsSupportCloseTalk = significanceCloseTalk;
            buttonInterface.MicSens = playerWrapper.RecordingSensitive;

        }

        /// <summary>
        /// インデックスマーク挿入が実行できるかどうかを取得する。
        /// </summary>
        /// <returns>true:可能。false:不可。</returns>
        public bool IsExecuteAddIndexMark()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteAddIndexMark();
        }

        /// <summary>
        /// インデックスマーク削除が実行できるかどうかを取得する。
        /// </summary>
        /// <returns>true:可能。false:不可。</returns>
        public bool IsExecuteRemoveIndexMark()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteRemoveIndexMark();
        }

        /// <summary>
        /// ノイズキャンセレーションの状態を更新する。
        /// </summary>
        /// <param name="noise">NCParam。</param>
        public void NoiseCancellation(NCParam noise)
        {
            // Off, Low, Middle and High map to slider values 0 to 3; any other value leaves the
            // slider unchanged.
            Log.Output(Log.LogType.Info, GetType().Name, "NoiseCancellation", "NoiseCancellationの値は{0}です。", noise);
            switch (noise)
            {
                case NCParam.Off:
                    buttonInterface.NoiseValue = 0;
                    break;
                case NCParam.Low:
                    buttonInterface.NoiseValue = 1;
                    break;
                case NCParam.Middle:
                    buttonInterface.NoiseValue = 2;
                    break;
                case NCParam.High:
                    buttonInterface.NoiseValue = 3;
                    break;
            }
        }

        /// <summary>
        /// Shows the optional save confirmation, then the status dialog. A confirmation of Cancel
        /// or Abort returns before the status dialog, with statusResult still OK and status
        /// unchanged. A status dialog closed with anything but OK reports Pendig.
        /// </summary>
        private void ShowDirectRecEndFileDialog(bool confirm, ref RecordingWindowEndStatus.StatusType status, ref DialogResult confirmReslut, ref DialogResult statusResult)
        {
            confirmReslut = DialogResult.OK;
            statusResult = DialogResult.OK;

            if (confirm)
            {
                ConfirmSaveDialog confirmDialog = new ConfirmSaveDialog();
                confirmDialog.TopMost = TopMost;
                confirmDialog.StartPosition = FormStartPosition.CenterParent;
                confirmDialog.Device = Device;
                confirmDialog.FootSwitchList = FootSwitchList;
                confirmReslut = confirmDialog.ShowDialog();
                if (confirmReslut == DialogResult.Cancel || confirmReslut == DialogResult.Abort)
                {
                    confirmDialog.Dispose();
                    return;
                }
                confirmDialog.Dispose();
            }


            RecordingWindowEndStatus finishedDialog = new RecordingWindowEndStatus();
            finishedDialog.TopMost = TopMost;
            finishedDialog.StartPosition = FormStartPosition.CenterParent;
            finishedDialog.Device = Device;
            finishedDialog.FootSwitchList = FootSwitchList;
            statusResult = finishedDialog.ShowDialog();
            if (statusResult == DialogResult.OK)
            {
                status = finishedDialog.Status;
            }
            else
            {
                status = RecordingWindowEndStatus.StatusType.Pendig;
            }
            finishedDialog.Dispose();
        }


        /// <summary>
        /// 録音窓終了処理。
        /// </summary>
        /// <param name="confirm">終了確認ダイアログ表示判断。</param>
        /// <param name="reNew">次回録音ステータス再初期化判断。</param>
        /// <returns>終了処理がキャンセルされたかどうか。Side-Min-00023　直接録音窓[X]ボタン押下で編集アイコンが無効になる。</returns>
        public bool End(bool confirm, bool reNew)
        {
            // Returns false when the user chooses to stay in the recording window and true when it
            // may close. Saving is considered only for an edited recording in record mode, and a
            // new dictation must have been recorded into.
            RecordingWindowEndStatus.StatusType status = RecordingWindowEndStatus.StatusType.Pendig;
            Log.Output(Log.LogType.Info, GetType().Name, "End", "録音モード{0}、編集フラグ{1}、AudioCaptureMode{2}。",
                playerWrapper.IsRecoedMode, playerWrapper.IsEdited, playerWrapper.AudioCaptureMode);
            bool end = false;
            //常態確認（ボイスが入っていない、IC有りのみだったら常態にならない）
            if (playerWrapper.IsRecoedMode && playerWrapper.IsEdited)
            {
                // For an existing dictation the firstEditted test is skipped; a new one must have
                // reached the Recording state at least once.
                if (playerWrapper.NewDictation == false || firstEditted == true)
                {
                    if (playerWrapper.NewDictation == false || playerWrapper.HasInstructionComment() || playerWrapper.IsEditedOfMain)
                    {
                        // With neither main audio nor an instruction comment there is nothing to
                        // save, and the code goes straight to ending.
                        if (playerWrapper.DurationOfMain != 0 || playerWrapper.HasInstructionComment())
                        {
                            // Audio capture saves without dialogs. SaveProcessEnd's AudioCapture
                            // case already calls End(false), so end is set to keep End(reNew)
                            // below from running a second time.
                            if (playerWrapper.AudioCaptureMode)
                            {
                                end = true;
                                afterSaveStatus = AfterSaveStatus.AudioCapture;
                                if (playerWrapper.IsExecuteEndPartialErase())
                                {
                                    playerWrapper.EndPartialErase(true);
                                }
                                playerWrapper.DictationInstructionCommentMode(false);
                                playerWrapper.SaveDictation(null, true);
                                this.playerWrapper_SaveProcessEnd(null, null);
                            }
                            else if (operationEnded == false)
                            {
                                // A recording that holds only an instruction comment asks first:
                                // OK discards it through Cancel_Click and ends; Cancel keeps the
                                // window open.
                                if (playerWrapper.HasInstructionComment() && !playerWrapper.HasMainVoice())
                                {
                                    DialogResult result = MessageBox.Show(Glossary.GetString(2121), Glossary.GetString(2001), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                    if (result == DialogResult.OK)
                                    {
                                        Cancel_Click(null, null);
                                        if (!end)
                                            playerWrapper.End(reNew);
                                        finishing = false;
                                        return true;
                                    }
                                    else if (result == DialogResult.Cancel)
                                    {
                                        finishing = false;
                                        return false;
                                    }
                                }
                                DialogResult confirmResult, statusResult;
                                confirmResult = DialogResult.OK;
                                statusResult = DialogResult.OK;

                                status = RecordingWindowEndStatus.StatusType.Pendig;

                                // The module is Dialog only while the two dialogs are open, so
                                // devices act as they do for a dialog.
                                Module prevModuleTmp = ModuleType;
                                ModuleType = Module.Dialog;
                                ShowDirectRecEndFileDialog(confirm, ref status, ref confirmResult, ref statusResult);
                                ModuleType = prevModuleTmp;

                                // With both results OK, the chosen status drives Pending_Click or
                                // Finished_Click with a null sender, which skips their warning box
                                // and keeps SaveProcessEnd from raising a click event. Result
                                // combinations not matched below fall through and end without
                                // saving.
                                if (confirmResult == DialogResult.OK && statusResult == DialogResult.OK)
                                {
                                    if (status == RecordingWindowEndStatus.StatusType.Pendig)
                                    {
                                        //常態
                                        Pending_Click(null, null);
                                    }
                                    else if (status == RecordingWindowEndStatus.StatusType.Finished)
                                    {
                                        //完了
                                        Finished_Click(null, null);
                                        // Cancelling the finish dialog keeps the window open.
                                        if (finishedResult == DialogResult.Cancel)
                                        {
                                            finishing = false;
                                            return false;
                                        }
                                    }
                                }
                                else if (confirmResult == DialogResult.Cancel)
                                {
                                    //うしろへ
                                    Cancel_Click(null, null);
                                }

                                else if (confirmResult == DialogResult.Abort || statusResult == DialogResult.Cancel)
                                {
                                    //右上のバツ、何もせんでいい
                                    finishing = false;
                                    // Returns false without ending or saving anything.
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // 新規作成、
            // 無効の場合は、ボタンを押しただけのため、修正せずに戻る
            if (!end)
                playerWrapper.End(reNew);
            // finishing is also cleared on the early returns above, so it never survives a call to
            // End.
            finishing = false;
            return true;
        }


        /// <summary>
        /// 部分削除開始。
        /// </summary>
        public void StartPartialErase()
        {
            // After the wrapper starts a partial erase, UndoCallBack is raised, the same
            // notification that Undo raises.
            if (StartPartialEraseCheck() == false)
            {
                return;
            }
            playerWrapper.StartPartialErase();
            if (UndoCallBack != null)
            {
                UndoCallBack(null, null);
            }

        }

        /// <summary>
        /// 保存確認。
        /// </summary>
        public void EndPartialErase()
        {
            if (EndPartialEraseCheck() == false)
            {
                return;
            }
            playerWrapper.EndPartialErase();
        }

        /// <summary>
        /// Skips EndPartialEraseCheck; the save paths call it with true after testing
        /// IsExecuteEndPartialErase themselves.
        /// </summary>
        public void EndPartialErase(bool cancel)
        {
            playerWrapper.EndPartialErase(cancel);
        }

        /// <summary>
        /// ディクテーションのオープン。
        /// </summary>
        /// <param name="source">ディクテーションファイルリファレンス。</param>
        public void OpenDictation(DictationReference source, string password)
        {
            // The password is cleared unless DoInitialozePassword(false) preceded this call; the
            // flag is re-armed in both cases, and password is passed on unchanged.
            if (initializePassword)
            {
                targetPassword = "";
            }
            initializePassword = true;
            // On a successful open, a player in New starts the play button blinking, instruction
            // comment mode is left and the priority button follows the source.
            if (playerWrapper.OpenDictation(source, password))
            {
                if (playerWrapper.State == PlayerState.New)
                {
                    buttonInterface.StartPlayButtonBlink();
                }
                EndInstructionCommentMode();
                SetPriorityButton(source);
            }

            // The level meter is zeroed whenever the player is initialized, even if this open
            // failed.
            if (playerWrapper.State != PlayerState.Uninitialized)
            {
                buttonInterface.SetVolume(0, 0);
            }

        }

        public void CloseDictation()
        {
            playerWrapper.CloseDictation();
        }

        /// <summary>
        /// 再生ステータスによるボタンの点滅
        /// </summary>
        public void UpdatePlayButtonBlink()
        {
            // Acts only while PendingToPlay is set. A blinking button stops and the flag is
            // cleared; a still button is restarted and the flag stays set for the next call.
            if (playerWrapper.PendingToPlay)
            {
                if (buttonInterface.IsPlayButtonBlinking())
                {
                    buttonInterface.StopPlayButtonBlink();
                    playerWrapper.PendingToPlay = false;
                }
                else
                {
                    buttonInterface.StopPlayButtonBlink();
                    buttonInterface.StartPlayButtonBlink();
                }
            }
        }

        /// <summary>
        /// 再生停止。
        /// </summary>
        public void PlayStop()
        {
            // Returns early when playing is not possible, unless the player is already playing, so
            // a running playback can still be stopped.
            if (!IsEnablePlay()
                && playerWrapper.State != PlayerState.Playing)
            {
                return;
            }
            // A file opened in Wait mode is fully initialized on the first play; if that fails,
            // every transport button is disabled.
            if (playerWrapper.OpenMode == OpenMode.Wait &&
                playerWrapper.State == PlayerState.Pausing)
            {
                String fileName = "";
                if (playerWrapper.Initialize(ref fileName) == false)
                {
                    buttonInterface.PlayButtonOn = true;
                    this.EnableAllButton = false;
                    return;
                }
            }
            bool decrypted = false;
            if (playerWrapper.OpenMode == OpenMode.Normal
                || playerWrapper.OpenMode == OpenMode.Wait)
            {
                // An encrypted file needs a password first; a failed or cancelled Decrypt aborts
                // without playing.
                if (playerWrapper.State == PlayerState.Encrypted)
                {
                    if (!Decrypt())
                    {
                        //解除できなかった。(パスワードがおかしい）
                        return;
                    }
                    decrypted = true;
                }
            }
            if (decrypted == false)
            {
                // targetPassword survives only a pause in Normal mode; any other PlayStop that did
                // not decrypt clears it.
                if (playerWrapper.OpenMode == OpenMode.Normal &&
                    playerWrapper.State == PlayerState.Pausing)
                {
                    //再生お停止では、削除しない
                }
                else
                {
                    targetPassword = "";
                }
            }
            // A missing output device shows the device message; the blink state is updated in
            // every case.
            if (playerWrapper.PlayStop(false, false) == ResultCode.ErrorNoDevice)
            {
                ShowDeviceNotFoundMessage();
            }

            UpdatePlayButtonBlink();
        }

        /// <summary>
        /// 録音。
        /// </summary>
        public void Record()
        {
            // Like Recorde_MouseUp without the device and button tests.
            if (playerWrapper.Recorde() == ResultCode.ErrorNoDevice)
            {
                ShowDeviceNotFoundMessage();
            }
        }
        /// <summary>
        /// Hotkey version: the button is held down on screen and fastForwardTimer releases it once
        /// the fast forward hotkey is no longer pressed.
        /// </summary>
        public void FastForward()
        {
            buttonInterface.FastFowardButtonDown();
            fastForwardPushed = true;
            fastForwardTimer.Start();
        }

        /// <summary>
        /// Rewindを実行する。
        /// </summary>
        public void Rewind()
        {
            // Hotkey version of rewind; rewindTimer releases the button once the rewind hotkey is
            // up.
            buttonInterface.RewindButtonDown();
            rewindPushed = true;
            rewindTimer.Start();
        }

        /// <summary>
        /// 早送りを実行する。
        /// </summary>
        public void FastForwardMenu()
        {
            // Menu version, handed straight to the wrapper with no button held; RewindMenu below
            // works the same way.
            playerWrapper.FastForwardMenu();
        }

        /// <summary>
        /// 巻戻しを実行する。
        /// </summary>
        public void RewindMenu()
        {
            playerWrapper.RewindMenu();
        }
        /// <summary>
        /// 次のインデックスマーク。
        /// </summary>
        public void NextIndexMark()
        {
            // The buttons are refreshed only when the wrapper actually moved; at the last mark the
            // position stays and nothing changes.
            int prevPosition = playerWrapper.Position;
            int position = playerWrapper.NextIndexMark();
            if (prevPosition != position)
            {
                this.ButtonInterface.PlayPosition = (uint)position;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
            }
        }
        /// <summary>
        /// 前のインデックスマーク。
        /// </summary>
        public void PreviousIndexMark()
        {
            int prevPosition = playerWrapper.Position;
            int position = playerWrapper.PreviousIndexMark();

            if (prevPosition != position)
            {
                this.ButtonInterface.PlayPosition = (uint)position;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
            }

        }
        /// <summary>
        /// Same flow as PreviousIndexMark, but guarded against a null wrapper and refreshing the
        /// mark buttons even when nothing moved.
        /// </summary>
        private void MovePreviousPoint()
        {
            if (playerWrapper == null) return;
            int prevPosition = playerWrapper.Position;
            int position = playerWrapper.MovePreviousPoint();

            if (prevPosition != position)
            {
                this.ButtonInterface.PlayPosition = (uint)position;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
            }
            SetMoveMarkButton();
        }
        private void MoveNextPoint()
        {
            if (playerWrapper == null) return;
            int prevPosition = playerWrapper.Position;
            int position = playerWrapper.MoveNextPoint();

            if (prevPosition != position)
            {
                this.ButtonInterface.PlayPosition = (uint)position;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
            }
            SetMoveMarkButton();
        }
        /// <summary>
        /// 次のバーバルコメント。
        /// </summary>
        public void NextVerbalComment()
        {
            int prevPosition = playerWrapper.Position;
            int position = playerWrapper.NextVerbalComment();

            if (prevPosition != position)
            {
                this.ButtonInterface.PlayPosition = (uint)position;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
            }
        }
        /// <summary>
        /// ディクテーションインストラクションコメントモードの切り替え。
        /// </summary>
        public void DictationInstructionCommentMode()
        {
            // Does nothing unless InstCommentCheck allows it, then simulates pressing and
            // releasing the interface's instruction comment button.
            if (InstCommentCheck() == false)
            {
                return;
            }

            buttonInterface.DictationInstructionCommentModeButtonDown();
            buttonInterface.DictationInstructionCommentModeButtonUp();
        }
        /// <summary>
        /// 前のバーバルコメント。
        /// </summary>
        public void PreviousVerbalComment()
        {
            int prevPosition = playerWrapper.Position;
            int position = playerWrapper.PreviousVerbalComment();

            if (prevPosition != position)
            {
                this.ButtonInterface.PlayPosition = (uint)position;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
            }
        }

        /// <summary>
        /// 先頭に戻る。
        /// </summary>
        public void JumpToTop()
        {
            // Simulated press and release of the start button; JumpToEnd does the same with the
            // end button.
            buttonInterface.JumpToTopButtonDown();
            buttonInterface.JumpToTopButtonUp();
        }

        /// <summary>
        /// 終端に飛ぶ。
        /// </summary>
        public void JumpToEnd()
        {
            buttonInterface.JumpToEndButtonDown();
            buttonInterface.JumpToEndButtonUp();
        }
        /// <summary>
        /// ボリュームを上げる。
        /// </summary>
        public void VolumeUp()
        {
            buttonInterface.VolumeUp();
        }
        /// <summary>
        /// ボリュームを下げる。
        /// </summary>
        public void VolumeDown()
        {
            buttonInterface.VolumeDown();
        }
        /// <summary>
        /// スピードを上げる。
        /// </summary>
        public void SpeedUp()
        {
            buttonInterface.SpeedUp();
        }
        /// <summary>
        /// スピードを下げる。
        /// </summary>
        public void SpeedDown()
        {
            buttonInterface.SpeedDown();
        }
        /// <summary>
        /// トーンを上げる。
        /// </summary>
        public void ToneUp()
        {
            buttonInterface.ToneUp();
        }
        /// <summary>
        /// トーンを下げる。
        /// </summary>
        public void ToneDown()
        {
            buttonInterface.ToneDown();
        }
        /// <summary>
        /// ノイズキャンセレーションを実行する。
        /// </summary>
        public void HotkeyNoiseCancellation()
        {
            // At 3 or above the noise slider returns to 0; below that NoiseUp is called.
            if (buttonInterface.NoiseValue >= 3)
            {
                buttonInterface.NoiseValue = 0;
            }
            else
            {
                NoiseCancellationUp();
            }
        }

        /// <summary>
        /// バーバル録音中か調べる
        /// </summary>
        public bool IsStartVerbalComment
        {
            get
            {
                return playerWrapper.IsStartVerbalComment;
            }
        }


        /// <summary>
        /// ノイズキャンセレーションを上げる。
        /// </summary>
        public void NoiseCancellationUp()
        {
            buttonInterface.NoiseUp();
        }
        /// <summary>
        /// ノイズキャンセレーションを下げる。
        /// </summary>
        public void NoiseCancellationDown()
        {
            buttonInterface.NoiseDown();
        }

        /// <summary>
        /// チャンネル。
        /// </summary>
        public int Channel
        {
            get
            {
                return playerWrapper.Channel;
            }
            set
            {
                playerWrapper.Channel = value;
            }
        }

        /// <summary>
        /// インデックスマークを挿入する。
        /// </summary>
        public void InsertIndexMark()
        {
            // Nothing happens when adding is not allowed or the wrapper returns no marks;
            // otherwise the new mark list goes to the interface and InsertIndexMarkCallBack is
            // raised.
            if (AddIndexMarkCheck() == false)
            {
                return;
            }

            bool targetTextMode = false;
            // In MainWindow, PlaybackDM and PlaybackTM a mark change also resets the dictation to
            // untreated and finished (recorded, not transcribed) and writes it through EditDictation.
            if (ModuleType == Module.MainWindow || ModuleType == Module.PlaybackDM || ModuleType == Module.PlaybackTM)
            {
                targetTextMode = true;
            }

            int[] marks = playerWrapper.InsertIndexMark();

            if (marks == null) return;
            buttonInterface.IndexMarks = marks;
            if (InsertIndexMarkCallBack != null)
            {
                InsertIndexMarkCallBack(null, null);
            }

            if (targetTextMode == true)
            {
                // PlayDictationData has to be non-null in these modules; the changed status is
                // written through FileOperation when one is available.
                PlayDictationData.DictationProcess = DictationProcess.Untreated;
                PlayDictationData.DictationStatus = DictationStatus.Finished;

                FileOperation fileOperation = AppCoreModule.GetFileOperation();  // CS00008
                if (fileOperation != null)
                {
                    CommandSpecification commandSpecification = null;
                    fileOperation.EditDictation(PlayDictationData, out commandSpecification, true);
                }
            }
        }

        /// <summary>
        /// インデックスマークを削除する。
        /// </summary>
        public void DeleteIndexMark()
        {
            // Unlike InsertIndexMark, a null mark list still raises DeleteIndexMarkCallBack and
            // still rewrites the dictation in MainWindow, PlaybackDM and PlaybackTM.
            if (RemoveIndexMarkCheck() == false)
            {
                return;
            }

            bool targetTextMode = false;
            if (ModuleType == Module.MainWindow || ModuleType == Module.PlaybackDM || ModuleType == Module.PlaybackTM)
            {
                targetTextMode = true;
            }

            int[] marks = playerWrapper.DeleteIndexMark();
            if (marks != null)
            {
                buttonInterface.IndexMarks = marks;
            }
            if (DeleteIndexMarkCallBack != null)
            {
                DeleteIndexMarkCallBack(null, null);
            }

            if (targetTextMode == true)
            {
                PlayDictationData.DictationProcess = DictationProcess.Untreated;
                PlayDictationData.DictationStatus = DictationStatus.Finished;

                FileOperation fileOperation = AppCoreModule.GetFileOperation();  // CS00008
                if (fileOperation != null)
                {
                    CommandSpecification commandSpecification = null;
                    fileOperation.EditDictation(PlayDictationData, out commandSpecification, true);
                }
            }
        }

        /// <summary>
        /// バーバルコメントを録音する。
        /// </summary>
        public void RecordVerbalCooment()
        {
            // Hotkey version, held until vervalRecTimer sees the key released;
            // RecordVerbalCoomentMenu only presses the button, with no timer.
            buttonInterface.RecordVerbalCommentButtonDown();
            vervalButtonPushed = true;
            vervalRecTimer.Start();
        }

        public void RecordVerbalCoomentMenu()
        {
            buttonInterface.RecordVerbalCommentButtonDown();
        }

        /// <summary>
        /// プライオリティを切り替える。
        /// </summary>
        public void SwitchPriority()
        {
            buttonInterface.SwitchBetweenPriorytyButtonDown();
            buttonInterface.SwitchBetweenPriorytyButtonUp();
        }


        /// <summary>
        /// カンファレンス録音とディクテーションのスィッチ。
        /// </summary>
        public void SwitchConferenceAndDictation()
        {
            // Allowed only when the microphone button would be enabled.
            bool significanceCloseTalk;
            if (MicCheck(out significanceCloseTalk) == false)
            {
                return;
            }
            buttonInterface.SwitchBetweenDictationButtonDown();
            buttonInterface.SwitchBetweenDictationButtonUp();

        }
        /// <summary>
        /// 挿入上書きスィッチ。
        /// </summary>
        public void SwitchInsertAndOverWrite()
        {
            if (InsertOverCheck() == false)
            {
                return;
            }
            buttonInterface.SwitchBetweenWriteModeButtonDown();
            buttonInterface.SwitchBetweenWriteModeButtonUp();
        }

        /// <summary>
        /// 常態。
        /// </summary>
        public void PendingDictation()
        {
            // Checked with the same rule that enables its button, then the button action is
            // simulated; FinishDictation and CancelDictation follow the same pattern.
            if (PendingCheck() == false)
            {
                return;
            }

            buttonInterface.PendingDictationButton();
        }

        /// <summary>
        /// 完了。
        /// </summary>
        public void FinishDictation()
        {
            if (FinishedCheck() == false)
            {
                return;
            }

            buttonInterface.FinishedDictationButton();
        }

        /// <summary>
        /// CancelDictation。
        /// </summary>
        public void CancelDictation()
        {
            if (CancelCheck() == false)
            {
                return;
            }

            buttonInterface.CancelDictationButton();
        }

        /// <summary>
        /// ホットキーによる保存先切り替え。
        /// </summary>
        public void HotkeyChangeSavingFolder()
        {
            // Acts only while a finish dialog is open; otherwise the hotkey does nothing.
            // HotkeySendDictation below works the same way.
            if (finishedDialog != null && finishedDialog.Created)
            {
                finishedDialog.changeSavingFolder_Click(null, null); ;
            }
        }

        /// <summary>
        /// ホットキーによる送信しない 送信の切り替え
        /// </summary>
        public void HotkeySendDictation()
        {
            {
                if (finishedDialog != null && finishedDialog.Created)
                {
                    finishedDialog.sendDictation_Click(null, null);
                }
            }
        }

        /// <summary>
        /// インストラクションコメントを削除する。
        /// </summary>
        public void DeleteInstructionComment()
        {
            if (playerWrapper == null) return;
            if (DeleteInstructCommentCheck() == false)
            {
                return;
            }
            playerWrapper.DeleteInstructionComment();
        }

        /// <summary>
        /// 新規録音実行可能かどうか。
        /// </summary>
        /// <returns></returns>
        public bool IsExecuteNewDictation()
        {
            // Needs both the wrapper's permission and at least one microphone.
            if (playerWrapper == null) return false;
            if (playerWrapper.IsExecuteNewDictation() && playerWrapper.GetAllMicrophoneDeviceCount() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This and the following IsExecute* queries return false without a wrapper and otherwise
        /// ask it.
        /// </summary>
        public bool IsExecuteChangeSpeakerDevice()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteChangeSpeakerDevice();
        }

        public bool IsExecuteChangeMicrophoneDevice()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteChangeMicrophoneDevice();
        }

        public bool IsExecuteMoveNextIndexMark()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteMoveNextIndexMark();
        }
        public bool IsExecuteMovePreviousIndexMark()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteMovePreviousIndexMark();
        }
        public bool IsExecuteMoveNextVerbalComment()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteMoveNextVerbalComment();
        }
        public bool IsExecuteMovePreviousVerbalComment()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteMovePreviousVerbalComment();
        }

        public bool IsExecuteUndo()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteUndo();
        }

        public bool IsExecuteStartPartialErase()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteStartPartialErase();
        }

        public bool IsExecuteEndPartialErase()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteEndPartialErase();
        }

        public bool IsExecuteRedo()
        {
            if (playerWrapper == null) return false;
            return playerWrapper.IsExecuteRedo();
        }


        /// <summary>
        /// 元に戻す。
        /// </summary>
        public void Undo()
        {
            // UndoCallBack is raised after the wrapper has undone the step; Redo below mirrors
            // this with RedoCallBack.
            if (playerWrapper == null) return;
            if (UndoCheck() == false)
            {
                return;
            }
            playerWrapper.Undo();
            if (UndoCallBack != null)
            {
                UndoCallBack(null, null);
            }
        }

        /// <summary>
        /// やり直し。
        /// </summary>
        public void Redo()
        {
            if (playerWrapper == null) return;
            if (RedoCheck() == false)
            {
                return;
            }

            playerWrapper.Redo();
            if (RedoCallBack != null)
            {
                RedoCallBack(null, null);
            }
        }

        /// <summary>
        /// Performs no permission check and raises no callback.
        /// </summary>
        public void ChangeIndexMark()
        {
            if (playerWrapper == null) return;
            playerWrapper.ChangeIndexMark();
        }

        /// <summary>
        /// 集音マイクを切り替える。
        /// </summary>
        public ResultCode ChangeMicrophoneDevice(DeviceType type)
        {
            //「音声入手形態」が"リモート・デスクトップ"だったら抜ける
            if (RemoteSession.AudioDeviceChangeIsPossible == false)
            {
                // Remote desktop sessions cannot switch audio devices: the user is warned and
                // FatalError is returned before the wrapper is asked. ChangeSpeakerDevice below
                // does the same.
                MessageBox.Show(Glossary.GetString(2227), Glossary.GetString(1988), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return ResultCode.FatalError;
            }
            if (playerWrapper == null) return ResultCode.FatalError;
            return playerWrapper.ChangeMicrophoneDevice(type);
        }

        /// <summary>
        /// 再生デバイスを切り替える。
        /// </summary>
        public ResultCode ChangeSpeakerDevice(DeviceType type)
        {
            //「音声入手形態」が"リモート・デスクトップ"だったら抜ける
            if (RemoteSession.AudioDeviceChangeIsPossible == false)
            {
                MessageBox.Show(Glossary.GetString(2227), Glossary.GetString(1988), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return ResultCode.FatalError;
            }
            if (playerWrapper == null) return ResultCode.FatalError;
            return playerWrapper.ChangeSpeakerDevice(type);
        }

        /// <summary>
        /// The button leaves instruction comment mode in every case; the player does so only
        /// outside record mode, stopping playback first if it was playing.
        /// </summary>
        private void EndInstructionCommentMode()
        {
            buttonInterface.InstCommentMode = false;
            if (playerWrapper.IsRecoedMode == false)
            {
                if (playerWrapper.IsInstructionCommentPlay())
                {
                    if (playerWrapper.State == PlayerState.Playing)
                    {
                        playerWrapper.Stop();
                    }
                    playerWrapper.DictationInstructionCommentMode(false);
                }
            }
        }

        /// <summary>
        /// Unhooks the Move handlers and the job data notification, disposes every device handler
        /// and then the wrapper; exceptions are swallowed.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (parentControl != null)
                {
                    parentControl.Move -= new EventHandler(ParentForm_Move);
                }
                if (parentForm != null)
                {
                    parentForm.Move -= new EventHandler(ParentForm_Move);
                }

                FileOperation fileOperation = AppCoreModule.GetFileOperation();  // CS00008
                if (fileOperation != null)
                {
                    fileOperation.EditJobDataShow -= new FileOperationLib.EditJobDataShowEventHandler(fileOperation_EditJobDataShow);
                }

                foreach (DeviceButtonEventOperation e in deviceButtonEvents)
                {
                    e.Dispose();
                }

                if (playerWrapper == null) return;
                playerWrapper.Dispose();
                base.Dispose();
            }
            catch (Exception)
            {
                //dis postされていることはよくあるのでDSS.Consoleしない
            }
        }

        /// <summary>
        /// Unlike InsertIndexMark and DeleteIndexMark, this also writes the dictation in
        /// PlaybackTMRec and takes the wrapper's resulting list.
        /// </summary>
        public void RemoveIndexMarks(ArrayList marks)
        {
            bool targetTextMode = false;
            if (ModuleType == Module.MainWindow ||
                ModuleType == Module.PlaybackDM ||
                ModuleType == Module.PlaybackTM ||
                ModuleType == Module.PlaybackTMRec)
            {
                targetTextMode = true;
            }
            playerWrapper.RemoveIndexMarks(marks);
            int[] newMarks = playerWrapper.IndexMarks;
            this.ButtonInterface.IndexMarks = newMarks;

            if (targetTextMode == true)
            {
                PlayDictationData.DictationProcess = DictationProcess.Untreated;
                PlayDictationData.DictationStatus = DictationStatus.Finished;

                FileOperation fileOperation = AppCoreModule.GetFileOperation();  // CS00008
                if (fileOperation != null)
                {
                    CommandSpecification commandSpecification = null;
                    fileOperation.EditDictation(PlayDictationData, out commandSpecification, true);
                }
            }
        }

        /// <summary>
        /// 再生する。再生だけする場合はこちらを使用すること。
        /// </summary>
        /// <returns>Play()の返送値</returns>
        public ResultCode Play()
        {
            // A failed or cancelled decrypt returns SUCCESS without playing, so callers see no
            // error.
            if (playerWrapper.OpenMode == OpenMode.Normal && playerWrapper.State == PlayerState.Encrypted)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "Play", "暗号化されている。");
                if (Decrypt() == false)
                {
                    return ResultCode.SUCCESS;
                }
            }

            return playerWrapper.Play();
        }

        public void Stop()
        {
            playerWrapper.Stop();
        }


        /// <summary>
        /// Needs a microphone, recording support and no partial erase in progress.
        /// </summary>
        public bool IsEnableRecord()
        {
            if (playerWrapper.GetAllMicrophoneDeviceCount() > 0 && playerWrapper.IsSupportRecording && playerWrapper.IsStartPartialErase == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Start needs a non-zero position in every state except Uninitialized, Recording, and New
        /// in record mode, where it is off. Rewind follows the same rule but stays enabled in
        /// Playing, Cueing and Revpausing. isNoConfirmStartEnd is true throughout, so it never
        /// changes a result.
        /// </summary>
        private void UpdateEnableRewindAndStartButton()
        {
            bool isNoConfirmStartEnd = true;//CS00012

            bool checkStart = false;
            bool checkRev = false;//CS00012
            switch (playerWrapper.State)
            {
                case PlayerState.Uninitialized:
                    checkStart = false;
                    checkRev = false;
                    break;
                case PlayerState.New:
                    if (playerWrapper.IsRecoedMode)
                    {
                        checkStart = false;
                        checkRev = false;
                    }
                    else
                    {
                        checkStart = IsEnableRewindAndStart();
                        checkRev = isNoConfirmStartEnd && IsEnableRewindAndStart();
                    }
                    break;
                case PlayerState.Encrypted:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd && IsEnableRewindAndStart();
                    break;
                case PlayerState.Pausing:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd && IsEnableRewindAndStart();
                    break;
                case PlayerState.Playing:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd;
                    break;
                case PlayerState.Rev:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd && IsEnableRewindAndStart();
                    break;
                case PlayerState.Cue:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd && IsEnableRewindAndStart();
                    break;
                case PlayerState.Recording:
                    checkStart = false;
                    checkRev = false;
                    break;
                case PlayerState.Cueing:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd;
                    break;
                case PlayerState.Revpausing:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd;
                    break;
                default:
                    checkStart = IsEnableRewindAndStart();
                    checkRev = isNoConfirmStartEnd && IsEnableRewindAndStart();
                    break;
            }

            //再生時か警鐘のみ変更する。

            if (buttonInterface.EnableRewindButton != checkRev)
            {
                // Each property is written only when its value changes.
                buttonInterface.EnableRewindButton = checkRev;
            }

            if (buttonInterface.EnableStartButton != checkStart)
            {
                buttonInterface.EnableStartButton = checkStart;
            }
        }

        /// <summary>
        /// Mirror of the rewind rule: end and fast forward need a position that differs from the
        /// duration, and fast forward stays enabled in Playing, Cueing and Revpausing. Example:
        /// duration 8000 and position 8000 while Pausing disable both.
        /// </summary>
        private void UpdateEnableFastForwardAndEndButton()
        {
            bool isNoConfirmStartEnd = true;//CS00012

            bool checkEnd = false;
            bool checkCue = false;//CS00012
            switch (playerWrapper.State)
            {
                case PlayerState.Uninitialized:
                    checkEnd = false;
                    checkCue = false;
                    break;
                case PlayerState.New:
                    if (playerWrapper.IsRecoedMode)
                    {
                        checkEnd = false;
                        checkCue = false;
                    }
                    else
                    {
                        checkEnd = IsEnableFastForwardAndEnd();
                        checkCue = isNoConfirmStartEnd && IsEnableFastForwardAndEnd();
                    }
                    break;
                case PlayerState.Encrypted:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd && IsEnableFastForwardAndEnd();
                    break;
                case PlayerState.Pausing:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd && IsEnableFastForwardAndEnd();
                    break;
                case PlayerState.Playing:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd;
                    break;
                case PlayerState.Rev:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd && IsEnableFastForwardAndEnd();
                    break;
                case PlayerState.Cue:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd && IsEnableFastForwardAndEnd();
                    break;
                case PlayerState.Recording:
                    checkEnd = false;
                    checkCue = false;
                    break;
                case PlayerState.Cueing:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd;
                    break;
                case PlayerState.Revpausing:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd;
                    break;
                default:
                    checkEnd = IsEnableFastForwardAndEnd();
                    checkCue = isNoConfirmStartEnd && IsEnableFastForwardAndEnd();
                    break;
            }

            //再生時か警鐘のみ変更する。
            if (buttonInterface.EnableFastForwardButton != checkCue)
            {
                buttonInterface.EnableFastForwardButton = checkCue;
            }

            if (buttonInterface.EnableEndButton != checkEnd)
            {
                buttonInterface.EnableEndButton = checkEnd;
            }
        }

        /// <summary>
        /// checkPlayStop starts as true, so states without a case keep play enabled. Playing,
        /// Recording, Cueing and Revpausing enable it, Uninitialized and New in record mode disable
        /// it, and the rest use IsEnablePlay.
        /// </summary>
        private void UpdateEnablePlayButton()
        {
            bool isNoConfirmStartEnd = true;//CS00012

            bool checkPlayStop = isNoConfirmStartEnd;
            switch (playerWrapper.State)
            {
                case PlayerState.Uninitialized:
                    checkPlayStop = false;
                    break;
                case PlayerState.New:
                    if (playerWrapper.IsRecoedMode)
                    {
                        checkPlayStop = false;
                    }
                    else
                    {
                        checkPlayStop = IsEnablePlay();
                    }
                    break;
                case PlayerState.Encrypted:
                    checkPlayStop = IsEnablePlay();
                    break;
                case PlayerState.Pausing:
                    checkPlayStop = IsEnablePlay();
                    break;
                case PlayerState.Playing:
                    checkPlayStop = true;
                    break;
                case PlayerState.Rev:
                    checkPlayStop = IsEnablePlay();
                    break;
                case PlayerState.Cue:
                    checkPlayStop = IsEnablePlay();
                    break;
                case PlayerState.Recording:
                    checkPlayStop = isNoConfirmStartEnd;
                    break;
                case PlayerState.Cueing:
                    checkPlayStop = isNoConfirmStartEnd;
                    break;
                case PlayerState.Revpausing:
                    checkPlayStop = isNoConfirmStartEnd;
                    break;
            }

            if (buttonInterface.EnablePlayButton != checkPlayStop)
            {
                buttonInterface.EnablePlayButton = checkPlayStop;
            }
        }

        /// <summary>
        /// Needs a speaker and either a position that differs from the duration or a New or
        /// Encrypted file. Example: duration 5000 and position 5000 while Pausing gives false.
        /// </summary>
        public bool IsEnablePlay()
        {
            if (playerWrapper.GetAllSpeakerDeviceCount() > 0)
            {
                if (playerWrapper.Duration != playerWrapper.Position ||
                    playerWrapper.State == PlayerState.New ||
                    playerWrapper.State == PlayerState.Encrypted
                    )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for any non-zero position; IsEnableFastForwardAndEnd below is true for any position
        /// that differs from the duration.
        /// </summary>
        public bool IsEnableRewindAndStart()
        {
            if (playerWrapper.Position != 0)
            {
                return true;
            }
            return false;
        }

        public bool IsEnableFastForwardAndEnd()
        {
            if (playerWrapper.Duration != playerWrapper.Position)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ステータスを更新する。
        /// </summary>
        public void ChangeStatus()
        {
            // IsExecutePlay is called and its result ignored; it runs even when buttonInterface is
            // null, in which case the method returns right after.
            Log.Output(Log.LogType.Info, GetType().Name, "ChangeStatus", "Playerの状態は{0}です。", playerWrapper.State);

            //常時再生がどうかをチェックする必要がある。
            playerWrapper.IsExecutePlay();

            bool isNoConfirmStartEnd = true;//CS00012

            if (buttonInterface == null) return;


            // Each state sets the transport buttons directly. Recording also marks the dictation
            // as recorded into through firstEditted, and New in record mode disables all transport
            // buttons.
            switch (playerWrapper.State)
            {
                case PlayerState.Uninitialized:
                    EnableAllButton = false;
                    break;

                case PlayerState.New:
                    buttonInterface.RecodeVerbalButtonPushed = false;
                    buttonInterface.FastFowardButtonPushed = false;
                    buttonInterface.RewindButtonPushed = false;
                    if (playerWrapper.IsRecoedMode)
                    {
                        EnableAllButton = false;
                    }
                    else
                    {
                        buttonInterface.EnablePlayButton = (IsEnablePlay() && isNoConfirmStartEnd);
                        buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                        buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                        buttonInterface.EnableRecordButton = IsEnableRecord();
                        buttonInterface.RecordButtonOn = false;
                        buttonInterface.PlayButtonOn = true;
                        buttonInterface.EnableFastForwardButton = (IsEnableFastForwardAndEnd() && isNoConfirmStartEnd);
                        buttonInterface.EnableRewindButton = (IsEnableRewindAndStart() && isNoConfirmStartEnd);
                        buttonInterface.RecordMode = false;
                        buttonInterface.DisIndicatorMove = false;
                    }
                    break;

                case PlayerState.Encrypted:
                    buttonInterface.EnablePlayButton = (IsEnablePlay() && isNoConfirmStartEnd);
                    buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                    buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                    buttonInterface.EnableRecordButton = IsEnableRecord();
                    buttonInterface.RecordButtonOn = false;
                    buttonInterface.PlayButtonOn = true;
                    buttonInterface.EnableFastForwardButton = (IsEnableFastForwardAndEnd() && isNoConfirmStartEnd);
                    buttonInterface.EnableRewindButton = (IsEnableRewindAndStart() && isNoConfirmStartEnd);
                    buttonInterface.RecordMode = false;
                    buttonInterface.DisIndicatorMove = false;
                    break;

                case PlayerState.Pausing:
                    buttonInterface.EnablePlayButton = (IsEnablePlay() && isNoConfirmStartEnd);
                    buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                    buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                    buttonInterface.EnableRecordButton = IsEnableRecord();
                    buttonInterface.RecordButtonOn = false;
                    buttonInterface.PlayButtonOn = true;
                    buttonInterface.EnableFastForwardButton = (IsEnableFastForwardAndEnd() && isNoConfirmStartEnd);
                    buttonInterface.EnableRewindButton = (IsEnableRewindAndStart() && isNoConfirmStartEnd);
                    buttonInterface.RecordMode = false;
                    buttonInterface.DisIndicatorMove = false;
                    break;

                case PlayerState.Playing:
                    buttonInterface.EnablePlayButton = isNoConfirmStartEnd;
                    buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                    buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                    buttonInterface.EnableRecordButton = false;
                    buttonInterface.PlayButtonOn = false;
                    buttonInterface.EnableFastForwardButton = isNoConfirmStartEnd;
                    buttonInterface.EnableRewindButton = isNoConfirmStartEnd;
                    buttonInterface.RecordMode = false;


                    break;

                case PlayerState.Rev:
                    buttonInterface.EnablePlayButton = (IsEnablePlay() && isNoConfirmStartEnd);
                    buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                    buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                    buttonInterface.EnableRecordButton = IsEnableRecord();
                    buttonInterface.RecordButtonOn = false;
                    buttonInterface.PlayButtonOn = true;
                    buttonInterface.EnableFastForwardButton = (IsEnableFastForwardAndEnd() && isNoConfirmStartEnd);
                    buttonInterface.EnableRewindButton = (IsEnableRewindAndStart() && isNoConfirmStartEnd);
                    buttonInterface.RecordMode = false;
                    break;

                case PlayerState.Cue:
                    buttonInterface.EnablePlayButton = (IsEnablePlay() && isNoConfirmStartEnd);
                    buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                    buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                    buttonInterface.EnableRecordButton = IsEnableRecord();
                    buttonInterface.RecordButtonOn = false;
                    buttonInterface.PlayButtonOn = true;
                    buttonInterface.EnableFastForwardButton = (IsEnableFastForwardAndEnd() && isNoConfirmStartEnd);
                    buttonInterface.EnableRewindButton = (IsEnableRewindAndStart() && isNoConfirmStartEnd);
                    buttonInterface.RecordMode = false;
                    break;

                case PlayerState.Recording:
                    buttonInterface.EnablePlayButton = isNoConfirmStartEnd;
                    buttonInterface.EnableStartButton = false;
                    buttonInterface.EnableEndButton = false;
                    buttonInterface.EnableRecordButton = true;
                    buttonInterface.RecordButtonOn = true;
                    buttonInterface.PlayButtonOn = false;
                    buttonInterface.EnableFastForwardButton = false;
                    buttonInterface.EnableRewindButton = false;
                    buttonInterface.RecordMode = true;
                    buttonInterface.DisIndicatorMove = true;
                    firstEditted = true;
                    break;

                case PlayerState.Cueing:
                    //CS00012
                    buttonInterface.EnablePlayButton = isNoConfirmStartEnd;
                    buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                    buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                    buttonInterface.EnableRecordButton = false;
                    buttonInterface.PlayButtonOn = false;
                    buttonInterface.EnableFastForwardButton = isNoConfirmStartEnd;
                    buttonInterface.EnableRewindButton = isNoConfirmStartEnd;
                    buttonInterface.RecordMode = false;
                    break;

                case PlayerState.Revpausing:
                    buttonInterface.EnablePlayButton = isNoConfirmStartEnd;
                    buttonInterface.EnableStartButton = IsEnableRewindAndStart();
                    buttonInterface.EnableEndButton = IsEnableFastForwardAndEnd();
                    buttonInterface.EnableRecordButton = false;
                    buttonInterface.PlayButtonOn = false;
                    buttonInterface.EnableFastForwardButton = isNoConfirmStartEnd;
                    buttonInterface.EnableRewindButton = isNoConfirmStartEnd;
                    buttonInterface.RecordMode = false;
                    break;

                default:
                    break;

            }
            // Outside Rev and Revpausing, a rewind button still shown as pressed is released.
            if ((playerWrapper.State != PlayerState.Rev) &&
                (playerWrapper.State != PlayerState.Revpausing)
                )
            {
                if (buttonInterface.RewindButtonPushed)
                {
                    buttonInterface.RewindButtonUp();
                }
            }

            SetMoveMarkButton();

            // The remaining buttons are refreshed after the transport buttons have been set.
            SetButtonStatus();
            // Recording always shows the length; other states use the stored choice, which
            // overrides a SwitchRemainLengthIndication toggle.
            if (playerWrapper.State == PlayerState.Recording)
            {
                buttonInterface.DisplayLengthInsteadOfRemaning = true;
            }
            else
            {
                buttonInterface.DisplayLengthInsteadOfRemaning = displayLengthInsteadOfRemaning;
            }
            buttonInterface.PlayLength = (uint)playerWrapper.Duration;
            buttonInterface.PlayPosition = (uint)playerWrapper.Position;

            // CS00005 修正開始
            if (playerWrapper.GetAllSpeakerDeviceCount() == 0 && !isNoSpeakerMessageAlreadyShow)
            {
                // The flag is set before the box, so the warning is shown and logged once; Linux
                // remote sessions only log it.
                isNoSpeakerMessageAlreadyShow = true;
                if (RemoteSession.IsLinuxSession == false)  //CS00015
                {
                    MessageBox.Show(Glossary.GetString(2220), Glossary.GetString(1988), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                Log.Output(Log.LogType.Error, GetType().Name, "ChangeStatus", "Error:No Speaker Device.");
            }
            // end CS00005
        }

        /// <summary>
        /// インフォメーションウィンドウの表示内容を更新する。
        /// </summary>
        public void UpdateInformationDictation()
        {
            // With a window open, shows the current dictation together with its folder, or
            // otherwise the played one; in record mode the shown dictation's FileName is set to
            // EdittedFileName.
            if (_frmInformation == null)
            {
                return;
            }
            bool isVpnMode = false;

            _frmInformation.IsVpn = isVpnMode;
            if (playerWrapper.CurrentDictation != null)
            {
                _frmInformation.Folder = this.Folder;
                _frmInformation.Dictation = playerWrapper.CurrentDictation;
            }
            else
            {
                _frmInformation.Dictation = PlayDictationData;
            }

            if (_frmInformation.Dictation != null)
            {
                if (IsRecoedMode == true)
                {
                    _frmInformation.Dictation.FileName = EdittedFileName;
                }
            }
        }

        /// <summary>
        /// Tries, in order, FileOperation's default passwords, targetPassword, the author's saved
        /// password and finally the password dialog. SUCCESS and STAND_ALONE_PLAY_START_FAILED both
        /// count as decrypted.
        /// </summary>
        public bool Decrypt()
        {
            if (playerWrapper == null)
            {
                return false;
            }
            FileOperation fileOperation = AppCoreModule.GetFileOperation();  // CS00008
            List<string> autoPasswordList = new List<string>();
            if (fileOperation != null)
            {
                fileOperation.GetDefaultDecryptPassword(PlayDictationData, out autoPasswordList);
            }

            foreach (String password in autoPasswordList)
            {
                ResultCode result = playerWrapper.Decrypt(password);
                if (result == ResultCode.SUCCESS || result == ResultCode.STAND_ALONE_PLAY_START_FAILED)
                {
                    return true;
                }
            }
            // From here on ModuleType is Dialog, and each return restores it; a default password
            // that succeeds above returns without touching it.
            Module prevModule = ModuleType;
            ModuleType = Module.Dialog;

            // The loop repeats after a wrong password or an already-decrypted warning until a
            // decrypt succeeds, the user cancels or another result ends it.
            while (true)
            {
                if (string.IsNullOrEmpty(targetPassword) == false)
                {
                    ResultCode resultPlayAudio = playerWrapper.Decrypt(targetPassword);
                    if (resultPlayAudio == ResultCode.SUCCESS || resultPlayAudio == ResultCode.STAND_ALONE_PLAY_START_FAILED)
                    {
                        ModuleType = prevModule;
                        return true;
                    }
                }
                //解除できなかった。
                if (playerWrapper.IsStandAlonePlayStart == false)
                {
                    // The author's saved password is tried only outside stand-alone play. It is
                    // checked with DecryptTest and, if correct, stored on the dictation and in its
                    // management file.
                    string userPassword = GetUserPassword(PlayDictationData);
                    if (string.IsNullOrEmpty(userPassword) == false)
                    {
                        if (DssCryptMulti.DecryptTest(PlayDictationData.FilePath, userPassword, false) == DssHeaderResult.Success)
                        {
                            PlayDictationData.EncryptionPassword = userPassword;
                            UpdateManageFile(PlayDictationData);
                            ModuleType = prevModule;
                            return true;
                        }
                    }
                }

                DecryptDialog decryptDialog = new DecryptDialog();
                decryptDialog.FileName = playerWrapper.FileName;
                decryptDialog.StartPosition = FormStartPosition.Manual;

                // Centred on the active form when there is one, otherwise on the screen; the
                // Manual value set just above is overwritten.
                decryptDialog.StartPosition = Form.ActiveForm == null ?
                                                        FormStartPosition.CenterScreen :
                                                        FormStartPosition.CenterParent;
                DialogResult result = decryptDialog.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    decryptDialog.Dispose();
                    ModuleType = prevModule;
                    stateIsDecrypt = false;
                    this.DecryptStatus = false;
                    return false;
                }
                if (result == DialogResult.OK)
                {
                    stateIsDecrypt = true;
                    DssHeaderResult res = DssHeaderResult.ErrorInvalidPassword;

                    // The typed password is tested against the file of CurrentDictation before the
                    // player uses it.
                    res = DssCryptMulti.DecryptTest(CurrentDictation.FilePath, decryptDialog.inputPassword, false);
                    if (res == DssHeaderResult.Success)
                    {
                        ResultCode resultPlayAudio = playerWrapper.Decrypt(decryptDialog.inputPassword);
                        if (resultPlayAudio == ResultCode.SUCCESS || resultPlayAudio == ResultCode.STAND_ALONE_PLAY_START_FAILED)
                        {
                            targetPassword = decryptDialog.inputPassword;
                            // Outside stand-alone play, the accepted password is stored on the
                            // dictation, in its management file and in the author's password
                            // entry.
                            if (playerWrapper.IsStandAlonePlayStart == false)
                            {
                                PlayDictationData.EncryptionPassword = targetPassword;
                                UpdateManageFile(PlayDictationData);
                                UpdateUserPassword(PlayDictationData);
                            }
                            decryptDialog.Dispose();
                            ModuleType = prevModule;
                            stateIsDecrypt = false;
                            return true;
                        }
                        else if (resultPlayAudio == ResultCode.ALREADYDECRYPTED)
                        {
                            //解除済み
                            Log.Output(Log.LogType.Warn, GetType().Name, "Decrypt", "エラーコードは{0}です。", res);
                            // ALREADYDECRYPTED shows the same message as a wrong password, and the
                            // dialog is shown again.
                            MessageBox.Show(Glossary.GetString(1211), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            decryptDialog.Dispose();
                            ModuleType = prevModule;
                            stateIsDecrypt = false;
                            return false;
                        }
                    }

                    else if (res == DssHeaderResult.ErrorDecrypt || res == DssHeaderResult.ErrorInvalidPassword)
                    {
                        Log.Output(Log.LogType.Warn, GetType().Name, "Decrypt", "エラーコードは{0}です。", res);
                        MessageBox.Show(Glossary.GetString(1211), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        decryptDialog.Dispose();
                        ModuleType = prevModule;
                        stateIsDecrypt = false;
                        return false;
                    }
                    decryptDialog.Dispose();
                }
            }//while (true)
        }

        /// <summary>
        /// Writes every property of the dictation to its management XML between Lock and Unlock.
        /// </summary>
        private void UpdateManageFile(DictationReference dictation)
        {
            WorkItemProperties workItem = dictation;
            DictationXMLLib.DictationXML xmlCtr = new DictationXMLLib.DictationXML(dictation.FilePath, workItem.ObjectKind);
            xmlCtr.Lock();
            xmlCtr.SaveAll(workItem);
            xmlCtr.Unlock();
        }


        /// <summary>
        /// Saved passwords are keyed by AuthorID; UpdateUserPassword below stores the dictation's
        /// current password under the same key.
        /// </summary>
        private string GetUserPassword(DictationReference dictation)
        {
            string authorID = dictation.AuthorID;
            return UserPasswordManager.GetInstance().GetPassword(authorID);
        }

        private void UpdateUserPassword(DictationReference dictation)
        {
            string authorID = dictation.AuthorID;
            string password = dictation.EncryptionPassword;
            UserPasswordManager.GetInstance().UpdatePassword(authorID, password);
        }

        /// <summary>
        /// dictationOpen&録音モードを実行する。
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool Initialize(ref string fileName)
        {
            // Opens the file and clears the password. InitializeForWindowSwitch opens it but keeps
            // the password. The two-argument form chooses between opening and preparing, and
            // clears the password.
            return Initialize(ref fileName, true);
        }

        /// <summary>
        /// dictationOpen&録音モードを実行する（ウインドウ切替のみ）
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool InitializeForWindowSwitch(ref string fileName)
        {
            return Initialize(ref fileName, true, false);
        }

        /// <summary>
        /// dictationOpenを実行する。
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isFileOpen"></param>
        /// <returns></returns>
        public bool Initialize(ref string fileName, bool isFileOpen)
        {
            return Initialize(ref fileName, isFileOpen, true);
        }

        /// <summary>
        /// dictationOpenを実行する。
        /// </summary>
        /// <param name="fileName">オーディオファイル名。</param>
        /// <param name="isFileOpen">ファイルオープンモードか判断。</param>
        /// <returns>初期化結果。</returns>
        private bool Initialize(ref string fileName, bool isFileOpen, bool initPasswordFlag)
        {
            // The password is cleared only when both the one-shot flag and initPasswordFlag allow
            // it.
            if (initializePassword)
            {
                if (initPasswordFlag)
                {
                    targetPassword = "";
                }
            }
            initializePassword = true;
            // Leaves record mode, resets NewDictation and returns the time scale to Full before
            // the wrapper runs.
            buttonInterface.RecordMode = false;
            operationEnded = false;
            playerWrapper.NewDictation = false;
            this.ButtonInterface.TimeScale = TimeDomain.enumScale.Full;   // CS00013 修正開始終了
            prevTimeScale = TimeDomain.enumScale.Full;
            bool result = false;
            // With isFileOpen false, InitializeToPrepare is used instead of Initialize.
            if (isFileOpen)
            {
                //ファイルオープン
                result = playerWrapper.Initialize(ref fileName);
            }
            else
            {
                //ファイルに記録できる状態にして、オープンできる状態にその途中の状態で操作できるようにするメソッド。
                result = playerWrapper.InitializeToPrepare(ref fileName);
            }
            // On success, instruction comment mode ends, the buttons are refreshed, the level
            // meter is zeroed, and stand-alone play is marked when the host is StandAlonePlayBar.
            if (result)
            {
                //インストラクションコメントモードを終了する。
                EndInstructionCommentMode();
                SetButtonStatus();
                buttonInterface.SetVolume(0, 0);
                playerWrapper.IsStandAlonePlayStart = module == Module.StandAlonePlayBar;
            }

            return result;
        }

        /// <summary>
        /// Author comes from the settings, else the wrapper's default. Priority level comes from
        /// the author table. Work type comes from the settings, else the first configured one, and
        /// its option items are added. Nothing happens without a current dictation or settings.
        /// </summary>
        private void SetDefaultJobData()
        {
            if (playerWrapper.CurrentDictation == null) return;
            UsrOtherSettings userOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
            if (userOtherSettings == null) return;
            JobData jobData = new JobData(playerWrapper.CurrentJobData);
            if (userOtherSettings.strEditJobDataAuthor != "")
            {
                jobData.AuthorID = userOtherSettings.strEditJobDataAuthor;
            }
            else
            {
                jobData.AuthorID = playerWrapper.GetAuthorID(null);
            }
            jobData.PriorityLevel = GetPriorityLevel(jobData.AuthorID);

            //設定値がない場合は、ワークタイプ一覧の先頭のワークタイプを設定する。
            if (userOtherSettings.strEditJobDataWorkType != "")
            {
                jobData.WorkTypeID = userOtherSettings.strEditJobDataWorkType;
            }
            else
            {
                CfgWfWorktype cfgWorkType = UtilDataManager.GetInstance().CfgWorktype;
                if (cfgWorkType != null && cfgWorkType.arrWorktypeIDList.Count > 0)
                {
                    CfgWfWorktypeID workTypeID = cfgWorkType.arrWorktypeIDList[0] as CfgWfWorktypeID;
                    jobData.WorkTypeID = workTypeID.strId;
                }
            }

            Queue<DssOptionItem> optionItemsQueue = null;
            DSSDataGridView.GetOptionItems(jobData.WorkTypeID, out optionItemsQueue);
            if (optionItemsQueue != null)
            {
                jobData.OptionItems = optionItemsQueue.ToArray();
            }
            playerWrapper.CurrentJobData = jobData;
        }

        /// <summary>
        /// 次の位置へ移動（ダブルクリック用）
        /// </summary>

        public void MoveNextPointDblClick()
        {
            // Acts only from Pausing or Playing. It moves to the next index mark or verbal
            // comment, or to the end when there is none, then calls Play if the player is in
            // Playing afterwards.
            if (!(playerWrapper.State == PlayerState.Pausing ||
                    playerWrapper.State == PlayerState.Playing))
            {
                return;
            }
            
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (playerWrapper.IsExecuteMoveNextIndexMark() || playerWrapper.IsExecuteMoveNextVerbalComment())
            {
                MoveNextPoint();
            }
            else
            {
                playerWrapper.SkipToEnd();
            }
            if (playerWrapper.State == PlayerState.Playing)
            {
                playerWrapper.Play();
            }
        }

        /// <summary>
        /// 前の位置へ移動（ダブルクリック用）
        /// </summary>
        public void MovePreviousPointDblClick()
        {
            if (!(playerWrapper.State == PlayerState.Pausing ||
                    playerWrapper.State == PlayerState.Playing))
            {
                return;
            }
            
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (playerWrapper.IsExecuteMovePreviousIndexMark() ||
                playerWrapper.IsExecuteMovePreviousVerbalComment())
            {
                MovePreviousPoint();
            }
            else
            {
                playerWrapper.SkipToStart();
            }
            if (playerWrapper.State == PlayerState.Playing)
            {
                playerWrapper.Play();
            }
        }

        /// <summary>
        /// 優先順位取得。
        /// </summary>
        /// <param name="authorID">作成者ID。</param>
        /// <returns>優先順位。</returns>
        private int GetPriorityLevel(string authorID)
        {
            // Returns 7 when the author id is empty, the table is missing or empty, or no entry
            // matches; otherwise it returns the entry's uiPriority, so an entry with 3 gives 3.
            int priorityLevel = 7;
            if (authorID == "")
            {
                return priorityLevel;
            }
            CfgWfAuthor author = UtilDataManager.GetInstance().CfgAuthor;
            if (author == null)
            {
                return priorityLevel;
            }
            if (author.arrAuthorIDList.Count == 0)
            {
                return priorityLevel;
            }
            foreach (CfgWfAuthorID workAuthorID in author.arrAuthorIDList)
            {
                if (workAuthorID != null)
                {
                    if (workAuthorID.strId == authorID)
                    {
                        return (int)workAuthorID.uiPriority;
                    }
                }
            }
            return priorityLevel;
        }

        /// <summary>
        /// ジョブデータダイアログを表示する。
        /// </summary>
        public void ShowJobDataDialog(bool force)
        {
            // Returns without a dialog in the transcribe bar module or when force is false;
            // InitializeToRecordEnd calls it with false.
            if (playerWrapper == null)
            {
                return;
            }

            if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.TranscribeBar)
            {
                return;
            }

            if (force == false)
            {
                return;
            }

            Module prevModuleType = ModuleType;
            // CS00001 修正開始
            if (jobDataDialog != null && jobDataDialog.Created)
            {
                jobDataDialog.Dispose();
            }
            // CS00001 修正終了	
            ModuleType = Module.Dialog;
            jobDataDialog = new EditJobDataDialog();
            jobDataDialog.TopMost = TopMost;
            List<DictationReference> workDictation = new List<DictationReference>();
            DictationReference destReference = playerWrapper.CurrentDictation;

            // In record mode the edited name is written onto the current dictation reference
            // before the dialog shows it; CurrentDictation has to be non-null.
            if (IsRecoedMode)
            {
                destReference.FileName = EdittedFileName;
            }

            jobDataDialog.IsNewDictation = playerWrapper.NewDictation;
            jobDataDialog.Priority = (destReference.PriorityStatus == DssPriorityStatus.PriorityOn) ? true : false;
            jobDataDialog.FileLocked = destReference.IsLocked;
            jobDataDialog.PriorityLevel = (uint)destReference.PriorityLevel;
            jobDataDialog.Style = EditJobDataDialog.StyleType.Directrecording;
            workDictation.Add(destReference);
            jobDataDialog.DictationList = workDictation;

            jobDataDialog.FootSwitchList = FootSwitchList;
            jobDataDialog.Device = Device;
            jobDataResult = jobDataDialog.ShowDialog();

            // Cancel keeps the existing job data.
            if (jobDataDialog.DialogResult == DialogResult.Cancel)
            {
                jobDataDialog.Dispose();
                ModuleType = prevModuleType;
                return;
            }

            // The wrapper's job data is replaced by a copy carrying the dialog's author, notes,
            // option items, priority and work type.
            JobData newJobData = new JobData(playerWrapper.CurrentJobData);
            DictationReference dictation = jobDataDialog.TargetDictation;

            newJobData.AuthorID = dictation.AuthorID;
            newJobData.Notes = dictation.Notes;
            newJobData.OptionItems = dictation.OptionItemData.ToArray();
            newJobData.PriorityLevel = dictation.PriorityLevel;
            newJobData.PriorityStatus = dictation.PriorityStatus;
            newJobData.WorkTypeID = dictation.WorkTypeID;
            playerWrapper.CurrentJobData = newJobData;

            // For a new dictation, a name that was not changed and never chosen is refreshed
            // through UpdateFileName; a different name is adopted and marked as chosen.
            if (playerWrapper.NewDictation)
            {
                if (EdittedFileName == dictation.FileName && this.fileNameChanged == false)
                {
                    playerWrapper.EdittedFileName = UpdateFileName(playerWrapper.EdittedFileName);
                }
                else
                {
                    EdittedFileName = dictation.FileName;
                    this.fileNameChanged = true;
                }
            }

            SetPriorityButton(playerWrapper.CurrentDictation);

            if (propertyChanged != null)
            {
                propertyChanged();
            }

            jobDataDialog.Dispose();
            ModuleType = prevModuleType;
        }

        /// <summary>
        /// 録音モードの初期化。
        /// </summary>
        /// <param name="newRecord">新規録音。</param>
        /// <param name="fileName">録音ファイル名。</param>
        /// <returns>初期化結果。</returns>
        public bool InitializeToRecord(bool newRecord, ref string fileName)
        {
            // Prepares record mode. It clears the password unless it was kept, resets the save
            // outcome flags, sets status Recording with auto-send off, overwrite mode and the Full
            // time scale, and closes any open dictation before the wrapper starts.
            if (initializePassword)
            {
                targetPassword = "";
            }
            initializePassword = true;
            buttonInterface.RecordMode = true;
            playerWrapper.NewDictation = newRecord;
            jobDataResult = DialogResult.Cancel;
            operationEnded = false;
            playerWrapper.Status = DictationStatus.Recording;
            playerWrapper.AutoSending = false;

            fileNameChanged = false;
            finishedResult = DialogResult.OK;
            this.ButtonInterface.TimeScale = TimeDomain.enumScale.Full;
            prevTimeScale = TimeDomain.enumScale.Full;
            playerWrapper.InsertRecording = false;
            this.ButtonInterface.InsertMode = playerWrapper.InsertRecording;
            playerWrapper.CloseDictation();

            // The transcribe bar uses the audio capture name for every recording, direct recording
            // only for new ones, and other modules leave the name to the wrapper.
            OptionManagement.ModuleType moduleType = UtilDataManager.GetInstance().ModuleType;
            if (moduleType == OptionManagement.ModuleType.TranscribeBar)
            {
                playerWrapper.EdittedFileName = strAudioCaptureFileName;
            }
            else if (moduleType == OptionManagement.ModuleType.DirectRecording)
            {
                if (newRecord)
                {
                    playerWrapper.EdittedFileName = strAudioCaptureFileName;
                }
            }

            // A new recording starts as not yet recorded into, with normal priority.
            if (newRecord)
            {
                firstEditted = false;
                SetPriorityForNewDictation();
            }
            // On failure, returns false with the buttons as set above.
            bool result = playerWrapper.InitializeToRecord(newRecord, ref fileName);
            if (result == false)
            {
                //不具合対応: ①プレイヤー調整 31578 , 32193
                return result;
            }
            if (playerWrapper.Dictation != null)
            {
                buttonInterface.EnableInfoButton = true;
            }
            else
            {
                buttonInterface.EnableInfoButton = false;
            }

            // The buttons depend on the current device's mode, read under its critical section and
            // 0 when that fails. Bit 0x10 disables all transport buttons; otherwise a new
            // recording enables only the record button, and an existing one keeps its buttons.
            if (playerWrapper.Device != null)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "InitializeToRecord", "デバイスが設定されています。");

                uint mode = 0;
                using (AutoCriticalSection crit = new AutoCriticalSection(playerWrapper.Device))
                {
                    if (crit.IsEnable())
                    {
                        playerWrapper.Device.GetMode(out mode);
                    }
                }
                //２ボタン/フットスイッチ/ＩＮＳ３など、コントロール無しデバイスを接続したとき、録音を許可しない
                if ((mode & 0x10) != 0)
                {
                    this.EnableAllButton = false;
                }
                else
                {
                    if (newRecord)
                    {
                        this.EnableAllButton = false;
                        buttonInterface.EnableRecordButton = IsEnableRecord();
                    }
                }
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "InitializeToRecord", "デバイスが設定されていません。");
                if (newRecord)
                {
                    this.EnableAllButton = false;
                    buttonInterface.EnableRecordButton = IsEnableRecord();
                }
            }

            if (result == true)
            {
                //インストラクションコメントモードを終了する。
                EndInstructionCommentMode();
            }

            return true;
        }

        /// <summary>
        /// マウス左ボタンが押されているか判定する。
        /// </summary>
        /// <param name="enumButton">マウスの押されているボタン列挙型。</param>
        /// <returns>true:押されている。</returns>
        private bool CheckMouseLeftButton(MouseButtons enumButton)
        {
            // Uses exact equality, so Left combined with another button does not count.
            if (enumButton == MouseButtons.Left)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Previous and next are each enabled when the wrapper allows a move to an index mark or a
        /// verbal comment in that direction.
        /// </summary>
        private void SetMoveMarkButton()
        {
            if ((playerWrapper.IsExecuteMovePreviousIndexMark() ||
                playerWrapper.IsExecuteMovePreviousVerbalComment()))
            {
                buttonInterface.EnablePreviousIndexMarkButton = true;
            }
            else
            {
                buttonInterface.EnablePreviousIndexMarkButton = false;
            }

            if ((playerWrapper.IsExecuteMoveNextIndexMark() ||
                playerWrapper.IsExecuteMoveNextVerbalComment()))
            {
                buttonInterface.EnableNextIndexMarkButton = true;
            }
            else
            {
                buttonInterface.EnableNextIndexMarkButton = false;
            }
        }

        /// <summary>
        /// 設定ダイアログを開く。
        /// </summary>
        public void ShowSettingDialog()
        {
            // Tells the dialog whether record mode or instruction comment playback is active
            // before showing it modally.
            UserSettingDialog userSettingForm = new UserSettingDialog(UtilDataManager.GetInstance().OptionManager);
            if (playerWrapper.IsRecoedMode)
            {
                userSettingForm.DirectRecording = true;
            }
            else
            {
                userSettingForm.DirectRecording = false;
            }

            userSettingForm.TopMost = TopMost;
            if (playerWrapper.IsInstructionCommentPlay())
            {
                userSettingForm.InstructionComment = true;
            }
            else
            {
                userSettingForm.InstructionComment = false;
            }
            userSettingForm.StartPosition = FormStartPosition.CenterParent;
            userSettingForm.ShowDialog();
            userSettingForm.Dispose();
        }

        /// <summary>
        ///前回設定ファイル（Transcribe.cnf）の残り時間表示/録音時間表示を復元する
        ///
        /// </summary>
        public void RestoreDiaplayLengthInstedOfRemaining()
        {
            // Acts only in the transcribe bar. A uiLength of 2 stores the remaining-time choice,
            // although recording still shows the length; any other value stores the length choice.
            if (UtilDataManager.GetInstance().ModuleType != OptionManagement.ModuleType.TranscribeBar) return; // CS00011 変更			
            // 2010.01.05 修正 後戻り不具合対応		
            CfgUsPlaybackControl cfgUsPlayBar = UtilDataManager.GetInstance().CfgPlaybackControl;
            if (cfgUsPlayBar == null)
            {
                Log.Output(Log.LogType.Error, GetType().Name, "RestoreDiaplayLengthInstedOfRemaining", "Transcribe bar オプションマネージャデータが取得できません。");
                return;
            }

            if (buttonInterface == null)
            {
                return;
            }
            if (cfgUsPlayBar.uiLength == 2)
            {
                if (State == PlayerState.Recording)
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "RestoreDiaplayLengthInstedOfRemaining", "録音時間表示。");
                    buttonInterface.DisplayLengthInsteadOfRemaning = true;
                }
                else
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "RestoreDiaplayLengthInstedOfRemaining", "残り時間表示。");
                    buttonInterface.DisplayLengthInsteadOfRemaning = false;
                }
                this.displayLengthInsteadOfRemaning = false;
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "RestoreDiaplayLengthInstedOfRemaining", "録音時間表示。");
                this.displayLengthInsteadOfRemaning = true;
                buttonInterface.DisplayLengthInsteadOfRemaning = true;
            }
        }

        /// <summary>
        ///ホットキーによる録音キー/再生キーの時間表示切替処理
        /// </summary>
        public void SwitchRemainLengthIndication()
        {
            // Toggles only the display; the stored choice is unchanged, so the next ChangeStatus
            // puts it back.
            if (buttonInterface == null)
            {
                return;
            }
            //残り時間表示・録音時間表示切り替え
            buttonInterface.DisplayLengthInsteadOfRemaning = !(buttonInterface.DisplayLengthInsteadOfRemaning);
        }

        /// <summary>
        /// メインウインドウに戻る。
        /// </summary>
        public void BackToTheMainWindow()
        {
            if (buttonInterface == null)
            {
                return;
            }

            buttonInterface.BackToTheMainWindow();
        }

        /// <summary>
        /// 完了ボタンのクリック。
        /// </summary>
        public void Finished()
        {
            // Forwards to the interface and does nothing when none is set; the navigation methods
            // below follow the same pattern.
            if (buttonInterface == null)
            {
                return;
            }

            buttonInterface.Finished();
        }

        /// <summary>
        /// 常態ボタンのクリック。
        /// </summary>
        public void Pending()
        {
            if (buttonInterface == null)
            {
                return;
            }

            buttonInterface.Pending();
        }

        /// <summary>
        /// 次のファイルに遷移するボタンのクリック。
        /// </summary>
        public void GoNextFile()
        {
            if (buttonInterface == null)
            {
                return;
            }

            buttonInterface.GoNextFile();
        }

        /// <summary>
        /// 完了して次のファイルに遷移するボタンのクリック。
        /// </summary>
        public void FinishedAndGoNextFile()
        {
            if (buttonInterface == null)
            {
                return;
            }

            buttonInterface.FinishedAndGoNextFile();
        }

        /// <summary>
        /// 常態化して次のファイルに遷移するボタンのクリック。
        /// </summary>
        public void PendingAndGoNextFile()
        {
            if (buttonInterface == null)
            {
                return;
            }

            buttonInterface.PendingAndGoNextFile();
        }
        public string UpdateFileName(string orgFileName)
        {
            return playerWrapper.UpdateFileName(orgFileName);
        }

        /// <summary>
        /// A new dictation whose name was never chosen gets a refreshed name from the wrapper;
        /// otherwise EdittedFileName is used as it is.
        /// </summary>
        private string GetFinalFileName()
        {
            string finalFileName = EdittedFileName;
            if (playerWrapper.NewDictation && this.fileNameChanged == false)
            {
                finalFileName = playerWrapper.UpdateFileName(finalFileName);
            }
            return finalFileName;
        }

        /// <summary>
        /// Writes the position into the dictation only when asked, but keeps a local copy for
        /// RestorePlayPosition(false) in both cases.
        /// </summary>
        public void SavePlayPosition(bool blnWriteDictation, bool isForceWrite)
        {
            if (blnWriteDictation)
            {
                playerWrapper.SavePlayPosition(isForceWrite);
            }
            //録音モードの中断データの自動保存にて”再生しない”を指定している場合、
            //playerWrapper.SavePlayPosition()内のplayerWrapper.Stop()にて
            //オーディオキャプチャ画面のウィンドウ幅が変化し、再生バー自体の幅も変わってしまうため
            //Position情報がおかしくなる対応。
            intPlaybackPosition = playerWrapper.Position;
        }

        /// <summary>
        /// true reloads the position saved in the dictation; false seeks to the local copy and
        /// refreshes the transport buttons.
        /// </summary>
        public void RestorePlayPosition(bool blnLoadDictationReference)
        {
            if (blnLoadDictationReference)
            {
                playerWrapper.RestorePlayPosition();
            }
            else
            {
                playerWrapper.Position = intPlaybackPosition;
                UpdateEnablePlayButton();
                UpdateEnableFastForwardAndEndButton();
                UpdateEnableRewindAndStartButton();
            }
        }

        /// <summary>
        /// Replays the wrapper's own update handlers with its current values, so duration,
        /// position, marks, verbal comments and instruction comment state are pushed out again.
        /// </summary>
        public void UpdateDictationStatus()
        {
            if (playerWrapper != null)
            {
                playerWrapper.Player_UpdateDuration(null, new NumericValueEventArgs(playerWrapper.Duration));
                playerWrapper.Player_UpdatePosition(null, new NumericValueEventArgs(playerWrapper.Position));
                playerWrapper.Player_UpdateIndexMark(null, new EventArgs());
                playerWrapper.Player_UpdateVerbalComment(null, new EventArgs());
                playerWrapper.Player_UpdateInstructionCommentPlay(null, new EventArgs());
            }
        }

        /// <summary>
        /// prevTimeScale is read back from the interface after the assignment.
        /// </summary>
        public void SetDefaultTimeScale(TimeDomain.enumScale timeScale)
        {
            buttonInterface.TimeScale = timeScale;
            prevTimeScale = buttonInterface.TimeScale;
        }

        /// <summary>
        /// Clears both pending-play flags as well as the blink.
        /// </summary>
        public void StopPlayButtonBlink()
        {
            buttonInterface.StopPlayButtonBlink();
            playerWrapper.PendingToPlay = false;
            playerWrapper.PendingToInstPlay = false;
        }

        /// <summary>
        /// プレイヤの状態を以前のものに戻します。
        /// ダイアログ表示後等に、(再)生しない状態にします。
        /// </summary>
        /// <param name="prevState">以前のプレイヤの状態</param>
        public void RestoreAction(PlayerState prevState)
        {
            playerWrapper.RestoreAction(prevState);
        }

        /// <summary>
        /// Dictation完了ダイアログを表示する。
        /// </summary>
        private void ShowDictaionFinishedDialog()
        {
            // Repeats the finish dialog until a save succeeds or the user cancels. OK applies the
            // name, folder and sending choice, sets afterSaveStatus to Finish and saves; a
            // successful save returns with Finish still set for SaveProcessEnd. Cancel resets it
            // to None, so SaveProcessEnd does nothing.
            Module prevModule = ModuleType;

            ModuleType = Module.Dialog;
            finishedDialog = new DictationFinishedDialog();
            finishedDialog.TopMost = TopMost;
            finishedDialog.StartPosition = FormStartPosition.CenterParent;
            finishedDialog.FootSwitchList = FootSwitchList;
            finishedDialog.Device = Device;
            finishedDialog.SelectFolderKey = this.selectFolderKey;
            finishedDialog.SendKey = this.sendKey;

            finishedDialog.ChangeSavingFolderShortCut = this.changeSavingFolderShortcutKeys;
            finishedDialog.SendNotSendDictationShortCut = this.sendNotFinishedDictationShortcutKeys;

            // The dialog starts with the name from GetFinalFileName.
            string finalFileName = this.GetFinalFileName();

            finishedDialog.FileName = finalFileName;
            jobDataResult = DialogResult.Cancel;

            // For an existing dictation the default save folder, or else the current folder, is
            // preselected; a new dictation keeps the dialog's own default.
            if (playerWrapper.NewDictation == false)
            {
                if (playerWrapper.DefaultSaveFolder != null)
                {
                    finishedDialog.SelectedFolder = playerWrapper.DefaultSaveFolder;
                }
                else
                {
                    finishedDialog.SelectedFolder = this.Folder;
                }
            }

            try
            {
                do
                {
                    finishedResult = finishedDialog.ShowDialog();
                    if (finishedResult == DialogResult.OK)
                    {
                        finalFileName = finishedDialog.FileName;
                        FolderReference folder = finishedDialog.SelectedFolder;
                        playerWrapper.EdittedFileName = finalFileName;
                        this.Folder = folder;
                        playerWrapper.AutoSending = finishedDialog.Send;

                        ModuleType = prevModule;
                        afterSaveStatus = AfterSaveStatus.Finish;
                        // Any partial erase is ended and instruction comment mode left before
                        // saving.
                        if (playerWrapper.IsExecuteEndPartialErase())
                        {
                            playerWrapper.EndPartialErase(true);
                        }
                        playerWrapper.DictationInstructionCommentMode(false);
                        ResultCode result = playerWrapper.SaveDictation(null, true);
                        // A failed save shows the saving error and the dialog comes back.
                        if(result == ResultCode.SUCCESS)
                        return;
                        else
                        {
                            // 保存に失敗した場合はエラーを表示して再度ダイアログを表示する
                            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.SAVING_FAILED);
                        }

                    }
                    else if (finishedResult == DialogResult.Cancel)
                    {
                        break;
                    }

                }
                while (true);
                afterSaveStatus = AfterSaveStatus.None;
                ModuleType = prevModule;
            }
            finally
            {
                // The dialog is disposed on every exit, but the field keeps the reference.
                if (finishedDialog != null)
                {
                    finishedDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// 集音マイク交換処理をチェックを行うかどうか
        /// </summary>
        /// <param name="needMicrophoneChange"></param>
        internal void NeedMicrophoneChange(bool needMicrophoneChange)
        {
            this.playerWrapper.NeedMicrophoneChange = needMicrophoneChange;
        }

        /// <summary>
        /// デバイスに録音感度を直接設定する。
        /// </summary>
        /// <param name="recSense"></param>
        public void SetRecordingSensitiveDirectly(AudioRecSense recSense)
        {
            // オプションマネージャの設定は更新しないでデバイスのみ更新する
            this.playerWrapper.SetMicrophoneSenseDirectly(recSense);
        }


        #endregion

        #region Check

        /// <summary>
        /// 新規作成処理の有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool NewDictationCheck()
        {
            // Allowed when a new dictation is possible with a microphone present, the current new
            // dictation (if any) has been recorded into, the player is Uninitialized, Pausing or
            // Encrypted, and no instruction comment is playing.
            if (IsExecuteNewDictation())
            {
                if ((this.NewDictation && !this.FirstEditted)
                    || (State != PlayerState.Uninitialized &&
                    State != PlayerState.Pausing &&
                    State != PlayerState.Encrypted)
                    || IsInstructionCommentPlay())
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "NewDictationCheck", "新規作成で、まだ編集されていません。");
                    return false;
                }
                else
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "NewDictationCheck", "編集されています。");
                    return true;
                }
            }
            Log.Output(Log.LogType.Info, GetType().Name, "NewDictationCheck", "ボタンを有効にできません。");
            return false;
        }

        /// <summary>
        /// 部分削除開始の有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool StartPartialEraseCheck()
        {
            // This and the following checks only log and forward to the matching IsExecute* query.
            if (IsExecuteStartPartialErase())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "StartPartialEraseCheck", "部分削除開始できます。");
                return true;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "StartPartialEraseCheck", "部分削除開始できません。");
            return false;
        }

        /// <summary>
        /// 部分削除の有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool EndPartialEraseCheck()
        {
            if (IsExecuteEndPartialErase())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "EndPartialEraseCheck", "部分削除実行できます。");
                return true;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "EndPartialEraseCheck", "部分削除実行できません。");
            return false;
        }

        /// <summary>
        /// 元に戻すの有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool UndoCheck()
        {
            if (IsExecuteUndo())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "UndoCheck", "Undoできます。");
                return true;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "UndoCheck", "Undoできません。");
            return false;
        }

        /// <summary>
        /// やり直しの有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool RedoCheck()
        {
            if (IsExecuteRedo())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "RedoCheck", "Redoできます。");
                return true;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "RedoCheck", "Redoできません。");
            return false;
        }

        /// <summary>
        /// インストラクションコメントの削除有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool DeleteInstructCommentCheck()
        {
            if (IsExecuteDeleteInstructionComment())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "DeleteInstructCommentCheck", "インストラクションコメントが削除可能です。");
                return true;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "DeleteInstructCommentCheck", "インストラクションコメントが削除不可能です。");
            return false;
        }

        /// <summary>
        /// インデックスマークの追加有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool AddIndexMarkCheck()
        {
            if (IsExecuteAddIndexMark())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "AddIndexMarkCheck", "インデックスマークの追加が可能です。");
                return true;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "AddIndexMarkCheck", "インデックスマークの追加が不可能です。");
            return false;
        }

        /// <summary>
        /// インデックスマークの削除有効性をチェックを行う。
        /// </summary>
        /// <returns>true:有効。false:無効。</returns>
        public bool RemoveIndexMarkCheck()
        {
            if (IsExecuteRemoveIndexMark())
            {
                Log.Output(Log.LogType.Info, GetType().Name, "RemoveIndexMarkCheck", "インデックスマークの追加が可能です。");
                return true;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "RemoveIndexMarkCheck", "インデックスマークの追加が不可能です。");
            return false;
        }

        #endregion

        #region events

        /// <summary>
        /// 録音画面初期化終了後の処理を行う。
        /// </summary>
        public void InitializeToRecordEnd()
        {
            // CurrentDictation has to be non-null after the wrapper finishes; the job data dialog
            // call returns at once because force is false.
            playerWrapper.InitializeToRecordEnd();
            if (playerWrapper.NewDictation)
            {
                SetDefaultJobData();
            }
            EdittedFileName = playerWrapper.CurrentDictation.FileName;

            // CS00013 修正開始<
            Module prevModule = ModuleType;
            ModuleType = Module.Dialog;
            this.ShowJobDataDialog(false);
            ModuleType = prevModule;
            // CS00013 修正終了>
        }

        /// <summary>
        /// A call made while the message box is open returns immediately, so at most one box is
        /// shown at a time.
        /// </summary>
        public void ShowDeviceNotFoundMessage()
        {
            if(showDeviceNotFoundMessage)
            {
                return;
            }
            showDeviceNotFoundMessage = true;
            MessageBox.Show(Glossary.GetString(2200), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Error);
            showDeviceNotFoundMessage = false;
        }

        #endregion
        #region Info events

        /// <summary>
        /// The intro scan is stopped before the button test, so any mouse button stops it.
        /// </summary>
        private void Play_MouseUp(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // A file opened in Wait mode is initialized on the first play; on failure all
            // transport buttons are disabled.
            if (playerWrapper.OpenMode == OpenMode.Wait &&
                playerWrapper.State == PlayerState.Pausing)
            {
                String fileName = "";
                if (playerWrapper.Initialize(ref fileName) == false)
                {
                    buttonInterface.PlayButtonOn = true;
                    this.EnableAllButton = false;
                    return;
                }
            }

            //暗号化されているときは、聞けるようにして、

            if (playerWrapper.OpenMode == OpenMode.Normal
                || playerWrapper.OpenMode == OpenMode.Wait)
            {
                if (playerWrapper.State == PlayerState.Encrypted)
                {
                    // After a failed decrypt, the buttons are recomputed before returning.
                    if (Decrypt() == false)
                    {
                        //解除できなかった。(パスワードがおかしい）
                        //ポーズにする。
                        ChangeStatus();
                        return;
                    }
                }
            }

            // Device presses arrive as DeviceButtonEventArgs: Play true calls PlayStop(true, true)
            // with the missing-device message, and Play false calls PlayStop(false, true) and
            // cancels a pending blink. GUI clicks use PlayStop(false, false).
            DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
            if (deviceButtons != null)
            {
                if (deviceButtons.Play == true)
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "Play_MouseUp", "Deviceで、Play");
                    if (playerWrapper.PlayStop(true, true) == ResultCode.ErrorNoDevice)
                    {
                        ShowDeviceNotFoundMessage();
                    }
                    UpdatePlayButtonBlink();

                }
                else
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "Play_MouseUp", "Deviceで、Non Play");
                    playerWrapper.PlayStop(false, true);
                    buttonInterface.StopPlayButtonBlink();
                    playerWrapper.PendingToPlay = false;
                }
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "Play_MouseUp", "Non Deviceで、Non Play");
                if (playerWrapper.PlayStop(false, false) == ResultCode.ErrorNoDevice)
                {
                    ShowDeviceNotFoundMessage();
                }
                UpdatePlayButtonBlink();
            }
        }

        /// <summary>
        /// For a device whose record button is not a toggle, release stops and Recode_MouseDown
        /// starts on press, so holding the button records. Toggle devices and GUI clicks go through
        /// Recorde.
        /// </summary>
        private void Recorde_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }
            if (playerWrapper == null)
            {
                return;
            }
            DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
            if (deviceButtons != null)
            {
                if (deviceButtons.Toggle == false)
                {
                    playerWrapper.Stop();
                    return;
                }
            }
            if (playerWrapper.Recorde() == ResultCode.ErrorNoDevice)
            {
                ShowDeviceNotFoundMessage();
            }
        }

        private void MicMouse_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }
            bool significanceCloseTalk;
            // The interface's sensitivity is applied to the wrapper; it is saved to the settings
            // only when a value other than 0x7FFFFFFF is already stored there.
            if (MicCheck(out significanceCloseTalk) == false)
            {
                return;
            }

            //ボタンが変わっていることがあるから
            buttonInterface.IsSupportCloseTalk = significanceCloseTalk;

            playerWrapper.RecordingSensitive = this.buttonInterface.MicSens;

            UsrOtherSettings userOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
            if (userOtherSettings != null)
            {
                if (userOtherSettings.uiMicrophoneSensitivity != 0x7FFFFFFF)
                {
                    userOtherSettings.uiMicrophoneSensitivity = (uint)playerWrapper.RecordingSensitive;
                }
            }
            else
            {
                Log.Output(Log.LogType.Error, GetType().Name, "MicMouse_MouseUp", "オプションマネージャのOther Settingの情報が取得できませんでした。");
            }
        }

        private void InsertOver_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }
            if (InsertOverCheck() == false)
            {
                return;
            }

            // The wrapper's insert mode follows the interface's InsertMode.
            if (this.ButtonInterface.InsertMode)
            {
                playerWrapper.InsertRecording = true;
            }
            else
            {
                playerWrapper.InsertRecording = false;
            }
        }

        public void SetGetAlivedNotItemDialog(Func<bool> func)
        {
            getAlivedNotItemDialog = func;
        }

        private void Info_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }
            // Closes an open window unless the host predicate vetoes it; otherwise builds,
            // positions and shows a new one.
            if (_frmInformation != null)
            {
                if(getAlivedNotItemDialog!=null && getAlivedNotItemDialog.Invoke())
                {
                    return;
                }
                _frmInformation.Close();

            }
            else
            {
                // The window is read-only as configured, editable only outside record mode, and
                // shows the lock state and folder.
                _frmInformation = new InformationWindow();
                _frmInformation.ReadOnly = informationReadOnly;
                _frmInformation.ModuleType = module;
                _frmInformation.Edit = !playerWrapper.IsRecoedMode;
                _frmInformation.Folder = this.Folder;
                if (startTranscription || playerWrapper.IsRecoedMode)
                {
                    _frmInformation.ProcessStatusEnable = false;
                }
                _frmInformation.Locked = playerWrapper.Locked;
                _frmInformation.InfoClose += new InformationWindow.CloseForm(InformationWindow_InfoClose);
                _frmInformation.FormClosed += new FormClosedEventHandler(this.InformationWindow_FormClose);
                _frmInformation.TopMost = false;
                _frmInformation.StartPosition = FormStartPosition.WindowsDefaultLocation;
                // HotkeyRefresh is unsubscribed again in InformationWindow_FormClose.
                _frmInformation.PropertyPaneRefresh += PropertyPaneRefresh;		//CS00015
                HotkeyRefresh += _frmInformation.ShortcutRefreshEvent;

                HotkeyReadXMLData();

                // Looks for a control named infoButton inside the TableLayoutPanels of MainControl
                // and places the window next to it.
                if (this.ButtonInterface != null && this.ButtonInterface is Control)
                {
                    foreach (Control ctrl in (this.ButtonInterface).MainControl.Controls)
                    {
                        if (ctrl is TableLayoutPanel)
                        {
                            foreach (Control c in ctrl.Controls)
                            {
                                if (c.Name == "infoButton")
                                {
                                    Rectangle rect = c.RectangleToScreen(c.ClientRectangle);
                                    Point buttonPoint = new System.Drawing.Point();
                                    Rectangle screenRect = Screen.GetWorkingArea(c);
                                    // Below the button unless less than the window height is left
                                    // below it, then above; left-aligned unless less than the
                                    // window width is left to the right, then right-aligned.
                                    // Example: work area bottom 1040, button bottom 1000, height
                                    // 300: 40 < 300, so Y is button top minus 300.
                                    buttonPoint.Y = (screenRect.Bottom - rect.Bottom) < _frmInformation.Height ?
                                                                    rect.Top - _frmInformation.Height : rect.Bottom;
                                    buttonPoint.X = (screenRect.Right - rect.Left) < _frmInformation.Width ?
                                                                   rect.Right - _frmInformation.Width : rect.Left;
                                    _frmInformation.StartPosition = FormStartPosition.Manual;
                                    _frmInformation.Location = buttonPoint;
                                    break;
                                }
                            }
                        }

                    }
                }
                // Raised before UpdateInformationDictation fills the window and before its
                // PropertyChanged is hooked.
                if (evtInformationWindowCreate != null)
                {
                    evtInformationWindowCreate(_frmInformation, new EventArgs());
                }

                UpdateInformationDictation();
                _frmInformation.PropertyChanged += new PropertyPage.PropertyChangedEventHandler(this.InformationWindow_PropertyChanged);


                //見出しマーク表示、属性情報ボタン押下時はスキップを停止する
                if (introScanStop != null)
                {
                    introScanStop(true);
                }

                // Device presses pass ActivatesComment on to the window.
                DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
                if (deviceButtons != null)
                {
                    _frmInformation.ActivatesComment = deviceButtons.ActivatesComment;
                }

                Control parentControl = this.ButtonInterface as Control;
                // Shown modeless, owned by the interface if it is a Control and without an owner
                // otherwise.
                _frmInformation.Show(parentControl);
            }
        }

        public void InformationWindow_InfoClose()
        {
            if (_frmInformation == null)
            {
                return;
            }
            // Closing raises FormClosed, and InformationWindow_FormClose then clears
            // _frmInformation.
            _frmInformation.Close();
        }

        private void InformationWindow_FormClose(object sender, FormClosedEventArgs e)
        {
            if (evtInformationWindowClose != null)
            {
                evtInformationWindowClose(sender, e);
            }
            // Undoes the subscription made when the window opened, disposes the window and nulls
            // the field, so the next info click creates a new one.
            HotkeyRefresh -= _frmInformation.ShortcutRefreshEvent;
            _frmInformation.Dispose();
            _frmInformation = null;


        }

        private void InstComment_MouseUp(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(true);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }
            // Decrypt runs before Wait-mode initialization here, the reverse of Play_MouseUp.
            if (InstCommentCheck() == false)
            {
                return;
            }

            if (playerWrapper.OpenMode == OpenMode.Normal
                || playerWrapper.OpenMode == OpenMode.Wait)
            {
                if (playerWrapper.State == PlayerState.Encrypted)
                {
                    if (Decrypt() == false)
                    {
                        //解除できなかった。(パスワードがおかしい）
                        //ポーズにする。
                        ChangeStatus();
                        return;
                    }
                }
            }


            if (playerWrapper.OpenMode == OpenMode.Wait &&
                playerWrapper.State == PlayerState.Pausing)
            {
                String fileName = "";
                buttonInterface.StartPlayButtonBlink();
                // The play button blinks during initialization; on failure the play and
                // instruction comment buttons are disabled.
                if (playerWrapper.Initialize(ref fileName) == false)
                {
                    buttonInterface.StopPlayButtonBlink();
                    buttonInterface.EnableInstCommentButton = false;
                    buttonInterface.InstCommentMode = false;
                    buttonInterface.EnablePlayButton = false;
                    return;
                }
            }

            //インストラクションコメントモードが切り替わるときは、
            if (playerWrapper.State == PlayerState.New)
            {
                // A file in New state is opened for instruction comments before the mode switch.
                playerWrapper.InstCommentWaiteOpen();
            }

            bool result = false;
            // The interface's InstCommentMode gives the direction. Entering plays the comment at
            // once outside record mode; if entering fails while PendingToInstPlay is set, the
            // method returns with the buttons unchanged.
            if (this.ButtonInterface.InstCommentMode)
            {
                result = playerWrapper.DictationInstructionCommentMode(true);
                if (result == false)
                {
                    if (playerWrapper.PendingToInstPlay == true)
                    {
                        return;
                    }
                }
                if (playerWrapper.IsRecoedMode == false && playerWrapper.IsInstructionCommentPlay())
                {
                    playerWrapper.PendingToInstPlay = false;
                    if (playerWrapper.Play() == ResultCode.ErrorNoDevice)
                    {
                        ShowDeviceNotFoundMessage();
                    }
                }
            }
            else
            {
                // The actual result is written back, so the button shows the mode the wrapper is
                // really in.
                result = playerWrapper.DictationInstructionCommentMode(false);
            }
            SetButtonStatus();
            Log.Output(Log.LogType.Info, GetType().Name, "InstComment_MouseUp", "InstCommentModeの状態は{0}です。", result);
            this.ButtonInterface.InstCommentMode = result;
            if (updateInstructionCommentPlay != null)
            {
                updateInstructionCommentPlay(sender, e);
            }
        }

        private void Priority_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            // Under DataLossPrevention only the button is toggled; the dictation keeps its
            // priority.
            if (DataLossPrevention.Enables)
            {
                this.ButtonInterface.HighPriority = !this.ButtonInterface.HighPriority;
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }

            DictationReference dictation = playerWrapper.CurrentDictation;
            if (dictation == null)
            {
                return;
            }
            // The interface's HighPriority is the wanted status; the wrapper and the intro scan
            // are touched only when it differs from the dictation's current status.
            DssPriorityStatus oldPriorityStatus = DssPriorityStatus.Normal;
            if (ButtonInterface.HighPriority)
            {
                oldPriorityStatus = DssPriorityStatus.PriorityOn;
            }
            else
            {
                oldPriorityStatus = DssPriorityStatus.Normal;
            }
            Log.Output(Log.LogType.Info, GetType().Name, "Priority_MouseUp", "PriorityStatusの値は{0}です。", dictation.PriorityStatus);
            if (dictation.PriorityStatus != oldPriorityStatus)
            {
                if (playerWrapper != null)
                {
                    playerWrapper.Priority = oldPriorityStatus;
                    if (introScanStop != null)
                    {
                        introScanStop(true);
                    }
                }
            }
            UpdateInformationDictation();
        }

        private void PreviousIndexMark_MouseUp(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            MovePreviousPoint();
        }

        /// <summary>
        /// Releasing rewind stops a Rev and resumes playback from Revpausing; other states are
        /// ignored. buttonInterface_RewindButtonUpEvent does the same.
        /// </summary>
        private void Rewind_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }
            if (playerWrapper.State == PlayerState.Rev)
            {
                playerWrapper.Stop();
            }
            else if (playerWrapper.State == PlayerState.Revpausing)
            {
                playerWrapper.Play();
            }
        }

        private void NextIndexMark_MouseUp(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            MoveNextPoint();
        }

        /// <summary>
        /// Releasing fast forward stops a Cue and resumes playback from Cueing; other states are
        /// ignored.
        /// </summary>
        private void FastForward_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
               return;
            }

            if (playerWrapper == null)
            {
                return;
            }
            if (playerWrapper.State == PlayerState.Cue)
            {
                playerWrapper.Stop();
            }
            else if (playerWrapper.State == PlayerState.Cueing)
            {
                playerWrapper.Play();
            }
        }

        /// <summary>
        /// Jumps to the start; End_MouseUp below jumps to the end.
        /// </summary>
        private void Start_MouseUp(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(true);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }

            playerWrapper.SkipToStart();
        }

        private void End_MouseUp(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(true);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }

            playerWrapper.SkipToEnd();
        }

        /// <summary>
        /// Passes on the visibility the interface now reports; Tool_MouseUp does the same for the
        /// tool bar.
        /// </summary>
        private void Status_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            visibleArgs.Visible = buttonInterface.VisibleStatusBar;
            if (statusBarVisibleChanged != null)
            {
                statusBarVisibleChanged(this, visibleArgs);
            }
        }

        private void Tool_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            visibleArgs.Visible = buttonInterface.VisibleToolBar;
            if (toolBarVisibleChanged != null)
            {
                toolBarVisibleChanged(this, visibleArgs);
            }
        }

        private void RecodeVerbal_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }
            playerWrapper.StopRecordeVerbalComment();
        }
        private void Finished_Click(object sender, EventArgs e)//CS00013 変更開始
        {
            // finishing is set first so ItemChanged leaves the name alone while the dialog is
            // open. A null sender, as from End, skips the instruction-comment-only warning.
            finishing = true;
            InformationWindow_InfoClose();


            if (sender != null && playerWrapper.HasInstructionComment() && !playerWrapper.HasMainVoice())
            {
                MessageBox.Show(Glossary.GetString(2095), Glossary.GetString(2001), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                finishing = false;
                return;
            }

            // SaveProcessEnd then acts on afterSaveStatus: Finish after a successful save, None
            // after a cancel.
            ShowDictaionFinishedDialog();
            this.playerWrapper_SaveProcessEnd(sender, e);
        }

        private void Pending_Click(object sender, EventArgs e)
        {
            InformationWindow_InfoClose();

            if (sender != null && playerWrapper.HasInstructionComment() && !playerWrapper.HasMainVoice())
            {
                MessageBox.Show(Glossary.GetString(2095), Glossary.GetString(2001), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // recordingFolder, when set, replaces the wrapper's folder before the name length is
            // checked.
            if (recordingFolder != null)
            {
                playerWrapper.Folder = recordingFolder;
            }
            string finalFileName = this.GetFinalFileName();


            //2017/06/28 ファイル名超過対応

            if (NameAndPathCheck.IsFileNameTooLong(playerWrapper.Folder.TargetPath.PathIs + "\\" + finalFileName))
            {
                // A path that is too long opens the rename dialog; only OK saves, and cancelling
                // leaves the recording unsaved with afterSaveStatus unchanged.
                FileNameRenameDialog fileNameReDialog = new FileNameRenameDialog();
                fileNameReDialog.FileName = finalFileName;
                fileNameReDialog.RecodingFolderPath = playerWrapper.Folder.TargetPath.PathIs;
                fileNameReDialog.ShowDialog();
                if (fileNameReDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    finalFileName = fileNameReDialog.FileName;
                    playerWrapper.EdittedFileName = finalFileName;

                    afterSaveStatus = AfterSaveStatus.Pending;
                    if (playerWrapper.IsExecuteEndPartialErase())
                    {
                        playerWrapper.EndPartialErase(true);
                    }
                    playerWrapper.DictationInstructionCommentMode(false);
                    playerWrapper.SaveDictation(null, false);
                    this.playerWrapper_SaveProcessEnd(sender, e);
                }
            }
            else
            {
                // A path of normal length is saved directly as pending, after ending any partial
                // erase and instruction comment mode.
                playerWrapper.EdittedFileName = finalFileName;

                afterSaveStatus = AfterSaveStatus.Pending;
                if (playerWrapper.IsExecuteEndPartialErase())
                {
                    playerWrapper.EndPartialErase(true);
                }
                playerWrapper.DictationInstructionCommentMode(false);
                playerWrapper.SaveDictation(null, false);
                this.playerWrapper_SaveProcessEnd(sender, e);
            }

        }

        /// <summary>
        /// Only returns to the main window; nothing is saved and no status is set.
        /// </summary>
        private void CancelDictation_Click(object sender, EventArgs e)
        {
            this.BackToTheMainWindow();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            InformationWindow_InfoClose();
            // Saves nothing: the final name is set, and SaveProcessEnd's Cancel case restores the
            // Recording status and, for a non-null sender, raises pendingClick.
            playerWrapper.EdittedFileName = this.GetFinalFileName();
            afterSaveStatus = AfterSaveStatus.Cancel;
            playerWrapper_SaveProcessEnd(sender, e);
        }

        /// <summary>
        /// Closes the information window and asks for the transcribe bar with Visible true.
        /// </summary>
        private void TransciribeBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            InformationWindow_InfoClose();
            visibleArgs.Visible = true;
            if (trasclibeBarVisibleChanged != null)
            {
                trasclibeBarVisibleChanged(this, visibleArgs);
            }
        }
        private void Setting_MouseUp(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(true);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            // The module is Dialog only while the settings dialog is open.
            Module prevModule = ModuleType;
            ModuleType = Module.Dialog;
            ShowSettingDialog();
            ModuleType = prevModule;
        }

        /// <summary>
        /// Needs the interface and its MainControl, then clears the devices menu and requests a
        /// speaker device change for all device types.
        /// </summary>
        private void UserCustomize_MouseUp(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }
            if (buttonInterface == null)
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "UserCustomize_MouseUp", "ボタンインターフェースがnullです。");
                return;
            }
            if (buttonInterface.MainControl == null)
            {
                return;
            }

            ImageButton imageButton = sender as ImageButton;
            if (sender == null)
            {
                return;
            }

            Point point = imageButton.Location;
            point.Y += imageButton.Height;
            point = imageButton.Parent.PointToScreen(point);

            devicesMenu.Items.Clear();
            //CS00027
            ChangeSpeakerDevice(DeviceType.All);
        }


        private void Device_Selected(object sender, EventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }

            // The menu item's text is used as the microphone device name; other senders are
            // ignored.
            ToolStripItem toolStripItem = sender as ToolStripItem;
            if (toolStripItem == null)
            {
                return;
            }
            playerWrapper.SetMicrophoneDevice(toolStripItem.Text);
        }

        /// <summary>
        /// Performs the left-button test only; no action is attached to pressing play.
        /// </summary>
        private void PlayStop_MouseDown(object sender, MouseEventArgs e)
        {
            CheckMouseLeftButton(e.Button);
        }

        private void Recode_MouseDown(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }
            if (playerWrapper == null)
            {
                return;
            }
            // Only a non-toggle device starts recording on press; see Recorde_MouseUp for the
            // release.
            DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
            if (deviceButtons != null)
            {
                if (deviceButtons.Toggle == false)
                {
                    if (playerWrapper.Recorde() == ResultCode.ErrorNoDevice)
                    {
                        ShowDeviceNotFoundMessage();
                    }
                }
            }
        }

        private void PreviousIndexMark_MouseDown(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

        }

        private void Rewind_MouseDown(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }
            if (playerWrapper == null)
            {
               return;
            }
            // A device press with Rev set calls Rev; GUI presses use the GUI rewind.
            DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
            if (deviceButtons != null && deviceButtons.Rev == true)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "Rewind_MouseDown", "デバイスのボタンが呼ばれました。");
                playerWrapper.Rev();
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "Rewind_MouseDown", "GUIのボタンが呼ばれました。");
                playerWrapper.RewindGUIButton();
            }
        }

        private void NextIndexMark_MouseDown(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

        }

        /// <summary>
        /// A device press with Cue set calls Cue; GUI presses use the GUI fast forward.
        /// </summary>
        private void FastForward_MouseDown(object sender, MouseEventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
               return;
            }
            DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
            if (deviceButtons != null && deviceButtons.Cue == true)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "FastForward_MouseDown", "デバイスのボタンが呼ばれました。");
                playerWrapper.Cue();
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "FastForward_MouseDown", "GUIのボタンが呼ばれました。");
                playerWrapper.FastForwardGUIButton();
            }
        }

        private void RecodeVerbal_MouseDown(object sender, MouseEventArgs e)
        {
            if (CheckMouseLeftButton(e.Button) == false)
            {
                return;
            }

            if (playerWrapper == null)
            {
                return;
            }
            playerWrapper.StartRecordeVerbalComment();
        }

        private void Speed_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            // The slider percentage becomes a factor, so 125 gives 1.25; speedValueChanged
            // receives the same arguments.
            playerWrapper.SpeedInitValue = e.Value / 100.0;

            if (speedValueChanged != null)
            {
                speedValueChanged(sender, e);
            }
        }

        private void Tone_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            // Tone, noise and volume values go to the wrapper unchanged apart from the int cast.
            playerWrapper.ToneInitValue = (int)e.Value;
        }

        private void Noise_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            playerWrapper.NoiseCancellation((int)e.Value);
        }

        private void Volume_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            playerWrapper.VolumeInitValue = (int)e.Value;
        }

        private void Position_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }

            // After the seek, the position the wrapper reports is echoed to the indicator;
            // OtherPosition_ValueChanged does the same for OtherPosition.
            playerWrapper.Position = (int)e.Value;
            UpdateEnablePlayButton();
            UpdateEnableFastForwardAndEndButton();
            UpdateEnableRewindAndStartButton();
            int position = playerWrapper.Position;
            this.ButtonInterface.IndicatorPosition = (uint)position;
            SetMoveMarkButton();
        }

        private void OtherPosition_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            playerWrapper.Position = (int)e.Value;
            UpdateEnablePlayButton();
            UpdateEnableFastForwardAndEndButton();
            UpdateEnableRewindAndStartButton();
            int position = playerWrapper.Position;
            this.ButtonInterface.OtherPosition = (uint)position;
            SetMoveMarkButton();
        }

        private void deviceController_DeviceConnectionNotify(object Sender, DeviceController.DeviceConnectEventArgs e)
        {
            // ChangeStatus runs and updateDevice is raised before the device list changes.
            playerWrapper_UpdateDevice(null, e);
            if (e.connectEvent == DeviceController.DeviceConnectEvent.EventAddConnection)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "deviceController_DeviceConnectionNotify", "デバイスが接続された。");
                AddDevice(e.targetDevice);
            }
            else if (e.connectEvent == DeviceController.DeviceConnectEvent.EvendDisConnection)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "deviceController_DeviceConnectionNotify", "デバイスが切断された。");
                DeleteDevice(e.targetDevice);
                // On disconnect the buttons are refreshed, and if the device's fixed speaker was
                // the current speaker, a fast forward or rewind button still shown as pressed is
                // released.
                this.SetButtonStatus();
                string fixedSpeaker;
                e.targetDevice.GetFixSpeaker(out fixedSpeaker);
                if (playerWrapper.SpeakerDevice == fixedSpeaker)
                {
                    switch (playerWrapper.State)
                    {
                        case PlayerState.Cue:
                        case PlayerState.Cueing:
                            buttonInterface.FastFowardButtonUp();
                            break;
                        case PlayerState.Rev:
                        case PlayerState.Revpausing:
                            buttonInterface.RewindButtonUp();
                            break;
                    }
                }
            }
        }
        private void playerWrapper_UpdateDuration(object sender, NumericValueEventArgs e)
        {
            // Uses the wrapper's Duration rather than the event value.
            this.ButtonInterface.PlayLength = (uint)playerWrapper.Duration;
        }
        private void playerWrapper_UpdatePosition(object sender, NumericValueEventArgs e)
        {
            // Position updates also refresh the transport and mark buttons.
            int position = playerWrapper.Position;
            this.ButtonInterface.PlayPosition = (uint)position;
            UpdateEnablePlayButton();
            UpdateEnableFastForwardAndEndButton();
            UpdateEnableRewindAndStartButton();
            SetMoveMarkButton();
        }

        private void playerWrapper_UpdateState(object sender, UpdateStateEventArgs e)
        {
            // ChangeStatus runs first, so listeners of updateStateWrapper see updated buttons.
            this.ChangeStatus();
            // Beeps when a transcription plays to the end: previous state Playing, now Pausing,
            // with position equal to duration, for example 9000 and 9000.
            if (startTranscription == true && enumBeforeState == PlayerState.Playing
                                                && playerWrapper.State == PlayerState.Pausing && playerWrapper.Position == playerWrapper.Duration)
            {
                SystemSounds.Beep.Play();
            }
            if (updateStateWrapper != null)
            {
                updateStateWrapper(sender, e);
            }

            // Recorded after forwarding, for the next call's comparison.
            enumBeforeState = playerWrapper.State;

            // Recording forces Minitus1 after saving the current scale; any other state restores
            // prevTimeScale.
            if (playerWrapper.State == PlayerState.Recording)
            {
                prevTimeScale = this.ButtonInterface.TimeScale;
                this.ButtonInterface.TimeScale = TimeDomain.enumScale.Minitus1;
            }
            else
            {
                this.ButtonInterface.TimeScale = prevTimeScale;
            }
        }
        private void playerWrapper_OpenEnded(object sender, EventArgs e)
        {
            // Blinking stops before listeners are told the open has finished.
            buttonInterface.StopPlayButtonBlink();
            if (openEndedWrapper != null)
            {
                openEndedWrapper(sender, e);
            }
        }
        private void playerWrapper_UpdateLevel(object sender, UpdateLevelEventArgs e)
        {
            // Left and right levels are shown as uint values.
            this.ButtonInterface.SetVolume((uint)e.Lch, (uint)e.Rch);
        }

        private void playerWrapper_UpdateDevice(object sender, EventArgs e)
        {
            // Device changes recompute the buttons before listeners are told.
            this.ChangeStatus();

            if (updateDevice != null)
            {
                updateDevice(sender, e);
            }
        }

        /// <summary>
        /// インデックスマークが更新された。
        /// </summary>
        /// <param name="sender">送信側。</param>
        /// <param name="e">イベント引数。</param>
        private void playerWrapper_UpdateIndexMark(object sender, EventArgs e)
        {
            // New marks go to the interface and the mark buttons are refreshed; the verbal comment
            // handler below does the same for comments.
            int[] marks = playerWrapper.IndexMarks;
            this.ButtonInterface.IndexMarks = marks;
            SetMoveMarkButton();
        }

        /// <summary>
        /// バーバルコメントが更新された。
        /// </summary>
        /// <param name="sender">送信側。</param>
        /// <param name="e">イベント引数。</param>
        private void playerWrapper_UpdateVerbalComment(object sender, EventArgs e)
        {
            DssVerbalComment[] verbals = playerWrapper.VerbalComments;
            this.ButtonInterface.VerbalComments = verbals;
            SetMoveMarkButton();
        }

        private void playerWrapper_UpdateStateWrapper(object sender, EventArgs e)
        {
            // Same as playerWrapper_UpdateState without the beep and time scale handling.
            this.ChangeStatus();
            if (updateStateWrapper != null)
            {
                updateStateWrapper(sender, e);
            }

        }

        /// <summary>
        /// デバイスのモードが変更された。
        /// </summary>
        /// <param name="sender">送信側。</param>
        /// <param name="e">イベント引数。</param>
        private void device_ModeChangeNotify(object sender, Device.ModeChangeEventArgs e)
        {
            // Acts only when both bit 0x2 and bit 0x4 are set; for example 0x6 acts and 0x2 only
            // logs. The microphone set-up thread starts only when the wrapper reports ModeChanged.
            uint mode = e.deviceMode;
            if ((mode & 0x2) != 0)
            {
                if ((mode & 0x4) != 0)
                {
                    if (this.playerWrapper != null)
                    {
                        if (this.playerWrapper.ModeChanged == true)
                        {
                            this.playerWrapper.StartSetMicDeviceThread();
                        }
                    }
                    Log.Output(Log.LogType.Info, GetType().Name, "device_ModeChangeNotify", "モード2である。");
                    this.ChangeStatus();
                }
                else
                {
                    Log.Output(Log.LogType.Info, GetType().Name, "device_ModeChangeNotify", "モード2でない。");
                }
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "device_ModeChangeNotify", "モード2でない。");
            }
        }
        /// <summary>
        /// These forwarders re-raise each device event with the original sender and arguments.
        /// </summary>
        private void deviceButtonEvents_HotkeysOnOffEvent(object sender, EventArgs e)
        {
            if (hotkeysOnOffEvent != null)
            {
                hotkeysOnOffEvent(sender, e);
            }
        }
        private void deviceButtonEvents_DownloadAllEvent(object sender, EventArgs e)
        {
            if (downlaodAllEvent != null)
            {
                downlaodAllEvent(sender, e);
            }
        }
        private void deviceButtonEvents_GetPCTimeEvent(object sender, EventArgs e)
        {
            if (getPCTimeEvent != null)
            {
                getPCTimeEvent(sender, e);
            }
        }
        private void deviceButtonEvents_DirectRecordingEvent(object sender, EventArgs e)
        {
            if (directRecordingEvent != null)
            {
                directRecordingEvent(sender, e);
            }
        }
        private void deviceButtonEvents_NewDictationEvent(object sender, EventArgs e)
        {
            if (newDictationEvent != null)
            {
                newDictationEvent(sender, e);
            }
        }
        private void deviceButtonEvents_EditDictationEvent(object sender, EventArgs e)
        {
            if (editDictationEvent != null)
            {
                editDictationEvent(sender, e);
            }
        }
        private void deviceButtonEvents_EraseEvent(object sender, EventArgs e)
        {
            if (eraseEvent != null)
            {
                eraseEvent(sender, e);
            }
        }

        private void deviceButtonEvents_ExcuteShortCutKeys(object sender, KeyEventArgs e)
        {
            // Not posted while a dialog is the host, nor before the parent form exists;
            // PostMessage queues it, so the form handles the key later on its own thread.
            if (ModuleType != GUIControlLib.PlayButtonEventOperation.Module.Dialog)
            {
                if (parentForm != null)
                {
                    if (parentForm.Created)
                    {
                        PostMessage(parentForm.Handle, WM_EXCUTE_SHORT_CUT, (uint)e.KeyData, 0);
                    }
                }
            }

        }

        /// <summary>
        /// After an options upload, re-reads the length display, the hotkeys and the wrapper's
        /// option data.
        /// </summary>
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
            // オプションが変更されている場合 CS00011
            RestoreDiaplayLengthInstedOfRemaining();
            SetControlVisible();
            this.InitVerbalRecordKeys();
            this.InitPlayKeys();


            if (playerWrapper != null)
            {
                playerWrapper.RestoreOptionManagerData();
            }
        }

        private void Indicator_DragStart(object sender, EventArgs e)
        {
            if (playerWrapper == null)
            {
               return;
            }

            // The current state is saved before pausing for the drag.
            prevState = playerWrapper.State;
            playerWrapper.Pause();
        }

        private void Indicator_DragEnd(object sender, EventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            // Returns the player to the state saved at drag start.
            playerWrapper.RestoreAction(prevState);
        }

        private void ParentForm_Move(object sender, EventArgs e)
        {
            // Acts only with a parent form, an interface and an open window, and looks for
            // infoButton among the interface control's direct children.
            if (parentForm == null)
            {
                return;
            }
            if (this.ButtonInterface == null)
            {
                return;
            }

            if (_frmInformation == null)
            {
                return;
            }
            foreach (Control c in (((Control)(object)(this.ButtonInterface)).Controls))
            {
                if (c.Name == "infoButton")
                {
                    Rectangle rect = c.RectangleToScreen(c.ClientRectangle);
                    Point buttonPoint = new System.Drawing.Point();
                    Rectangle screenRect = Screen.GetWorkingArea(c);
                    buttonPoint.Y = (screenRect.Bottom - rect.Bottom) < _frmInformation.Height ?
                                                    rect.Top - _frmInformation.Height : rect.Bottom;
                    buttonPoint.X = (screenRect.Right - rect.Left) < _frmInformation.Width ?
                                                   rect.Right - _frmInformation.Width : rect.Left;
                    _frmInformation.StartPosition = FormStartPosition.Manual;
                    _frmInformation.Location = buttonPoint;
                    return;
                }
            }
        }

        private void playerWrapper_UpdateInstructionCommentPlay(object sender, EventArgs e)
        {
            // Listeners are told before the verbal comment button is re-evaluated.
            if (this.ButtonInterface == null)
            {
                Log.Output(Log.LogType.Warn, GetType().Name, "playerWrapper_UpdateInstructionCommentPlay", "ボタンインターフェースがnullです。");
                return;
            }
            if (updateInstructionCommentPlay != null)
            {
                updateInstructionCommentPlay(sender, e);
            }
            RecodeVerbalButtonStatus();
        }

        /// <summary>
        /// タイムスケールの値を更新する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeScale_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // The user's choice becomes the scale to restore after recording.
            prevTimeScale = (TimeDomain.enumScale)e.Value;
        }

        private void playerWrapper_SetMicCompleted(object sender, EventArgs e)
        {
            if (this.updateDevice != null)
            {
                updateDevice(null, null);
            }

            this.SetButtonStatus();

            // Sensitivity goes back to Normal unless a value other than 0x7FFFFFFF is stored, then
            // the button shows it.
            playerWrapper.RecordingSensitive = AudioRecSense.Normal;
            UsrOtherSettings userOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
            if (userOtherSettings != null)
            {
                if (userOtherSettings.uiMicrophoneSensitivity != 0x7FFFFFFF)
                {
                    playerWrapper.RecordingSensitive = (AudioRecSense)userOtherSettings.uiMicrophoneSensitivity;
                }
            }
            else
            {
                Log.Output(Log.LogType.Error, GetType().Name, "playerWrapper_SetMicCompleted", "オプションマネージャのOther Settingの情報が取得できませんでした。");
            }
            this.ButtonInterface.MicSens = playerWrapper.RecordingSensitive;

            if (setMicCompleted != null)
            {
                setMicCompleted(sender, e);
            }
        }

        private void playerWrapper_StartToSave(object sender, EventArgs e)
        {
            // All transport buttons are disabled while saving.
            this.EnableAllButton = false;
            if (startToSave != null)
            {
                startToSave(sender, e);
            }
        }

        /// <summary>
        /// Rewindボタンのダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rewind_DoubleClick(object sender, EventArgs e)
        {
            // Prev2REWState is the state before rewinding began; only Pausing or Playing allow the
            // jump, and Playing resumes afterwards.
            if (!(playerWrapper.Prev2REWState == PlayerState.Pausing ||
                playerWrapper.Prev2REWState == PlayerState.Playing))
            {
                return;
            }

            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (playerWrapper.IsExecuteMovePreviousIndexMark() ||
                playerWrapper.IsExecuteMovePreviousVerbalComment())
            {
                MovePreviousPoint();
            }
            else
            {
                playerWrapper.SkipToStart();
            }
            if (playerWrapper.Prev2REWState == PlayerState.Playing)
            {
                playerWrapper.Play();
            }
        }

        /// <summary>
        /// Fastfowardボタンのダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FastFoward_DoubleClick(object sender, EventArgs e)
        {
            // Fast forward counterpart using Prev2FFState; with no next mark or comment it skips
            // to the end.
            if (!(playerWrapper.Prev2FFState == PlayerState.Pausing ||
                playerWrapper.Prev2FFState == PlayerState.Playing))
            {
                return;
            }

            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (playerWrapper.IsExecuteMoveNextIndexMark() ||
                playerWrapper.IsExecuteMoveNextVerbalComment())
            {
                MoveNextPoint();
            }
            else
            {
                playerWrapper.SkipToEnd();
            }
            if (playerWrapper.Prev2FFState == PlayerState.Playing)
            {
                playerWrapper.Play();
            }
        }

        private void InformationWindow_PropertyChanged()
        {
            // Copies job data, priority, lock state and a changed file name from the window into
            // the wrapper, marking a new name as chosen.
            if (_frmInformation == null || !_frmInformation.Created)
            {
                return;
            }
            playerWrapper.CurrentJobData = _frmInformation.JobData;
            playerWrapper.Priority = _frmInformation.JobData.PriorityStatus;
            playerWrapper.Locked = _frmInformation.Locked;
            if (playerWrapper.EdittedFileName != _frmInformation.FileName)
            {
                playerWrapper.EdittedFileName = _frmInformation.FileName;
                this.fileNameChanged = true;
            }
            SetPriorityButton(playerWrapper.CurrentDictation);
            if (propertyChanged != null)
            {
                propertyChanged();
            }
        }

        private void vervalRecTimer_Tick(object sender, EventArgs e)
        {
            // Releases the verbal comment button once its hotkey is up; the two timers below do
            // the same for fast forward and rewind.
            if (IsKeyPushing(verbalKeys) == false &&
                vervalButtonPushed == true)
            {
                vervalButtonPushed = false;
                vervalRecTimer.Stop();
                buttonInterface.RecordVerbalCommentButtonUp();
            }
        }
        private void fastForwardTimer_Tick(object sender, EventArgs e)
        {
            if (IsKeyPushing(fastForwardKeys) == false &&
                fastForwardPushed == true)
            {
                fastForwardPushed = false;
                fastForwardTimer.Stop();
                buttonInterface.FastFowardButtonUp();
            }
        }
        private void rewindTimer_Tick(object sender, EventArgs e)
        {
            if (IsKeyPushing(rewindKeys) == false &&
                rewindPushed == true)
            {
                rewindPushed = false;
                rewindTimer.Stop();
                buttonInterface.RewindButtonUp();
            }
        }

        private void playerWrapper_InitializeToRecordEnd(object sender, InitializeToRecordEndEventArgs e)
        {
            // A new dictation gets default job data before listeners are told.
            if (playerWrapper.NewDictation)
            {
                SetDefaultJobData();
            }
            if (initializeToRecordEnd != null)
            {
                initializeToRecordEnd(sender, e);
            }
        }

        private void playerWrapper_SaveProcessEnd(object sender, EventArgs e)
        {
            // Pending sets status Interrupted, Finish sets Finished and Cancel sets Recording.
            // Each of the three marks the operation ended and, for a non-null sender, raises
            // pendingClick or finishedClick; Cancel also uses pendingClick.
            switch (afterSaveStatus)
            {
                // 2007/08/13 録音モード終了後送信モードに入っていないのは
                // フォルダ選択ダイアログをしていた場合 sender == nullとなっていて何もしていない。
                // 一応判定を入れて常態時に受信予約のみしてもらう
                case AfterSaveStatus.Pending:
                    operationEnded = true;
                    playerWrapper.Status = DictationStatus.Interrupted;
                    if (sender != null)
                    {
                        if (this.pendingClick != null)
                        {
                            this.pendingClick(sender, e);
                        }
                    }
                    break;
                case AfterSaveStatus.Finish:
                    operationEnded = true;
                    playerWrapper.Status = DictationStatus.Finished;

                    if (sender != null)
                    {
                        if (this.finishedClick != null)
                        {
                            this.finishedClick(sender, e);
                        }
                    }
                    break;
                case AfterSaveStatus.Cancel:
                    operationEnded = true;
                    playerWrapper.Status = DictationStatus.Recording;

                    if (sender != null)
                    {
                        if (this.pendingClick != null)
                        {
                            this.pendingClick(sender, e);
                        }
                    }
                    break;

                // Audio capture sets Finished and ends the recording with no event, and it leaves
                // operationEnded as it was.
                case AfterSaveStatus.AudioCapture:
                    playerWrapper.Status = DictationStatus.Finished;
                    playerWrapper.End(false);
                    break;

                default:
                    break;
            }

        }

        private void playerWrapper_StartModeChange(object sender, EventArgs e)
        {
            // Forwards the wrapper's mode change to listeners.
            if (this.startModeChange != null)
            {
                startModeChange(sender, e);
            }
        }

        private void buttonInterface_FastFowardButtonDownEvent(object sender, EventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (playerWrapper == null)
            {
                return;
            }
            // A device press with Cue set calls Cue; GUI presses use the GUI fast forward.
            DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
            if (deviceButtons != null && deviceButtons.Cue == true)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "buttonInterface_FastFowardButtonDownEvent", "デバイスのボタンが呼ばれました。");
                playerWrapper.Cue();
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "buttonInterface_FastFowardButtonDownEvent", "GUIのボタンが呼ばれました。");
                playerWrapper.FastForwardGUIButton();
            }
        }
        private void buttonInterface_FastFowardButtonUpEvent(object sender, EventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            // Releasing fast forward stops a Cue and resumes playback from Cueing.
            if (playerWrapper.State == PlayerState.Cue)
            {
                playerWrapper.Stop();
            }
            else if (playerWrapper.State == PlayerState.Cueing)
            {
                playerWrapper.Play();
            }
        }

        private void buttonInterface_RewindButtonDownEvent(object sender, EventArgs e)
        {
            if (introScanStop != null)
            {
                introScanStop(false);
            }
            if (playerWrapper == null)
            {
                return;
            }
            // A device press with Rev set calls Rev; GUI presses use the GUI rewind.
            DeviceButtonEventArgs deviceButtons = e as DeviceButtonEventArgs;
            if (deviceButtons != null && deviceButtons.Rev == true)
            {
                Log.Output(Log.LogType.Info, GetType().Name, "buttonInterface_RewindButtonDownEvent", "デバイスのボタンが呼ばれました。");
                playerWrapper.Rev();
            }
            else
            {
                Log.Output(Log.LogType.Info, GetType().Name, "buttonInterface_RewindButtonDownEvent", "GUIのボタンが呼ばれました。");
                playerWrapper.RewindGUIButton();
            }
        }
        private void buttonInterface_RewindButtonUpEvent(object sender, EventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            if (playerWrapper.State == PlayerState.Rev)
            {
                playerWrapper.Stop();
            }
            else if (playerWrapper.State == PlayerState.Revpausing)
            {
                playerWrapper.Play();
            }
        }

        private void buttonInterface_SpaceKeyUp(object sender, EventArgs e)
        {
            if (playerWrapper == null)
            {
                return;
            }
            // Clears any button shown as pressed by a hotkey and stops the player if one was.
            bool isPushKey = false;
            if (buttonInterface.FastFowardButtonPushed)
            {
                isPushKey = true;
                buttonInterface.FastFowardButtonPushed = false;
            }
            if (buttonInterface.RewindButtonPushed)
            {
                isPushKey = true;
                buttonInterface.RewindButtonPushed = false;
            }
            if (buttonInterface.RecodeVerbalButtonPushed)
            {
                isPushKey = true;
                buttonInterface.RecodeVerbalButtonPushed = false;
            }
            if (isPushKey)
            {
                playerWrapper.Stop();
            }
        }

        private void fileOperation_EditJobDataShow(object sender, EditJobDataShowEventArgs e)
        {
            // While the job data dialog is shown, the module is Dialog and playback is stopped;
            // when it closes, the saved module returns.
            if (e.Show == true)
            {
                prevModule = module;
                ModuleType = Module.Dialog;
                Stop();
            }
            else
            {
                ModuleType = prevModule;
            }
        }


        #endregion
    }
}
