/*
 * Turns button notifications from a dictation device into player and application actions. The
 * constructor subscribes device_ButtonEventNotify to the device under an AutoCriticalSection lock,
 * and Dispose removes it, so an instance keeps receiving events until it is disposed. For each
 * event the handler converts the button through DeviceButtonEventConverter. IsEnableExcute then
 * filters it by the mode set through ModuleType, and a switch dispatches it to static handlers
 * that press virtual buttons on ButtonInterface, read PlayerWrapper state and call
 * RecordingCommands. Foot switch pedals and converted application commands are routed a second
 * time by command ID. Handlers share per-instance state: the current and previous mode, the last
 * event (for pairing a push with its release), and timestamps that tell a double press from a
 * hold.
 */
using OptionManagement;
using DSS.DeviceOperation;
using DSS.PlayerLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace DSS.GUIControlLib
{
    /// <summary>
    /// ボタンイベント処理を行います。
    /// </summary>
    public class DeviceButtonEventOperation : EventOperation, IDisposable
    {
        /// <summary>
        /// Win32 call that returns the system double-click interval in milliseconds. The
        /// fast-forward and rewind handlers compare the gap between two presses with it. A gap
        /// inside the interval is a double press, which jumps to the next or previous point. A
        /// longer gap is an ordinary press, which starts winding.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetDoubleClickTime();
        /// <summary>
        /// Signature of the entries in buttonFunctions. The handlers are static, so the instance is
        /// passed in as operation and they read its private fields through it. kind tells whether
        /// the event is the push half or the release half of a press.
        /// </summary>
        public delegate void ExcuteButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind);

        #region 機能キー
        public enum FunctionKey
        {
            F1, F2, F3, MENU
        }
        #endregion

        #region 差替え用ホットキー
        private static FunctionID[] functionEnumIDs = new FunctionID[]{
            FunctionID.NewButton, FunctionID.EditDictation, FunctionID.Information, FunctionID.HotkeysOnOff,
            FunctionID.AllFileDownload, FunctionID.PlayStop, FunctionID.Stop, FunctionID.FastForward, FunctionID.Rew,
            FunctionID.NextIndexMark, FunctionID.PreviousIndexMark, FunctionID.NextVerbalComment, FunctionID.PreviousVerbalComment,
            FunctionID.JumpToTop, FunctionID.JumpToEnd, FunctionID.VolumeUp, FunctionID.VolumeDown, FunctionID.SpeedUp,
            FunctionID.SpeedDown, FunctionID.ToneUp, FunctionID.ToneDown, FunctionID.NoiseCancellationLevel,
            FunctionID.InsertIndexMark, FunctionID.DeleteIndexMark, FunctionID.DictationInstructionCommentMode,
            FunctionID.Erase, FunctionID.VerbalButton, FunctionID.PriorityMode, FunctionID.SwitchBetweenConfAndDict,
            FunctionID.InsertRecMode, FunctionID.PendingButton
        };

        /// <summary>
        /// Lookup table for application commands that arrive through EV_BUTTON_DVR_COMMAND. The position
        /// of each entry is the index into buttonFunctions. A command missing from this list is
        /// ignored, except Cancel, which is handled on its own.
        /// </summary>
        private static KeyboardCommand[] commandIDs = new KeyboardCommand[]{
            KeyboardCommand.NewDictation, KeyboardCommand.EditDictation, KeyboardCommand.PropertyView, KeyboardCommand.HotkeysOnOff,
            KeyboardCommand.DownloadAll, KeyboardCommand.PlayStop, KeyboardCommand.Stop, KeyboardCommand.FastForward, KeyboardCommand.Rewind,
            KeyboardCommand.NextIndexMark, KeyboardCommand.PreviousIndexMark, KeyboardCommand.NextVerbalComment, KeyboardCommand.PreviousVerbalComment,
            KeyboardCommand.JumpToTop, KeyboardCommand.JumpToEnd, KeyboardCommand.VolumeUp, KeyboardCommand.VolumeDown, KeyboardCommand.SpeedUp,
            KeyboardCommand.SpeedDown, KeyboardCommand.ToneUp, KeyboardCommand.ToneDown, KeyboardCommand.NoiseCancellationLevel,
            KeyboardCommand.InsertIndexMark, KeyboardCommand.DeleteIndexMark, KeyboardCommand.DictationInstructionCommentMode,
            KeyboardCommand.Record, KeyboardCommand.RecordVerbalComment, KeyboardCommand.SwitchBetweenHighAndNormalPriority,
            KeyboardCommand.SwitchBetweenConferenceAndDictation, KeyboardCommand.SwitchBetweenInsertAndOverwriteMode,
            KeyboardCommand.PendingDictation, KeyboardCommand.FinishDictation, KeyboardCommand.ChangeSavingFolder,
            KeyboardCommand.SendNotsendFinishedDictation, KeyboardCommand.DeleteInstructionComment, KeyboardCommand.Undo, KeyboardCommand.Redo
        };

        #endregion
        private ButtonNotifyButtonKind[] functionKinds = new ButtonNotifyButtonKind[]{
            ButtonNotifyButtonKind.ButtonFuncA,
            ButtonNotifyButtonKind.ButtonFuncB,
            ButtonNotifyButtonKind.ButtonFuncC,
            ButtonNotifyButtonKind.ButtonMenu
        };

        /// <summary>
        /// Handlers for application commands: 37 entries, laid out position for position with the
        /// 37 in commandIDs. ExcuteApplicationButtonFunction finds a command's index in commandIDs
        /// and calls the delegate at the same index here. For example, PlayStop is at index 5 in
        /// both arrays and runs ExcutePlayButtonFunction, and Stop at index 6 runs
        /// ExcuteStopButtonFunction. Adding or reordering an entry in one array but not the other
        /// moves every later command onto the wrong handler.
        /// </summary>
        private ExcuteButtonFunction[] buttonFunctions = new ExcuteButtonFunction[]{
            ExcuteNewDictationButtonFunction,
            ExcuteEditDictationButtonFunction,
            ExcuteInformationButtonFunction,
            ExcuteHotkeysOnOffButtonFunction,
            ExcuteDownloadAllButtonFunction,
            ExcutePlayButtonFunction,
            ExcuteStopButtonFunction,
            ExcuteFFButtonFunction,
            ExcuteRewButtonFunction,
            ExcuteNextIndexMarkButtonFunction,
            ExcutePreviousIndexMarkButtonFunction ,
            ExcuteNextVerbalCommentButtonFunction,
            ExcutePreviousVerbalCommentButtonFunction,
            ExcuteJumpToTopButtonFunction,
            ExcuteJumpToEndButtonFunction,
            ExcuteVolumeUpButtonFunction,
            ExcuteVolumeDownButtonFunction,
            ExcuteSpeedUpButtonFunction,
            ExcuteSpeedDownButtonFunction,
            ExcuteToneUpButtonFunction,
            ExcuteToneDownButtonFunction,
            ExcuteNoiseCancellationLevelButtonFunction,  // ノイズキャンセルレベル機能のみ
            ExcuteInsertIndexMarkButtonFunction,
            ExcuteDeleteIndexMarkButtonFunction,
            ExcuteDictationInstructionCommentModeButtonFunction,
            ExcuteRecButtonFunction,
            ExcuteVerbalCommentButtonFunction,
            ExcuteSwitchPriorityButtonFunction,
            ExcuteSwitchConferenceAndDictationButtonFunction,
            ExcuteSwitchInsertAndOverWriteButtonFunction,
            ExcutePendingDictationButtonFunction,
            ExcuteFinishedDictationButtonFunction,
            ExcuteChangeSavingFolderButtonFunction,
            ExcuteSendDictationButtonFunction,
            ExcuteDeleteInstructionCommentButtonFunction,
            ExcuteUndoButtonFunction,
            ExcuteRedoButtonFunction
        };

        #region フィールド
        /// <summary>
        /// Current operating mode, written only through the ModuleType setter. Nearly every handler
        /// checks it first: many refuse to act in Dialog, while others act only in DirectRecording,
        /// only in MainWindow or only in Dialog. Until ModuleType is first assigned, it holds the
        /// enum's default value.
        /// </summary>
        private PlayButtonEventOperation.Module module;

        private ExcuteButtonFunction[] functions = new ExcuteButtonFunction[4];
        private Device device;               // 使用しているデバイス
        private ButtonType buttonType;       // ボタンタイプ
        /// <summary>
        /// Cleared in the constructor only for a MinozaDVR device with SliderType buttons. While it
        /// stays set, the play handler ignores a physical play button during playback, so the play
        /// button doubles as stop only on devices where this flag is false.
        /// </summary>
        private bool hasStopButton;          // ストップボタン有り
        private Hashtable buttonFuncs = new Hashtable();  // 什器機能時の機能

        private ButtonInterface buttonInterface;            // ボタン処理インターフェース
        private PlayerWrapper playerWrapper;                // プレイヤーラッパー
        /// <summary>
        /// Command object that handlers use for document-level actions such as index marks, undo,
        /// redo and new dictation. Handlers reach it through the private Commands property.
        /// </summary>
        private RecordingCommands recordingCommands = null; // プレイヤー操作コマンド


        /// <summary>
        /// Reported through ChangeSavingFolderKey, as is sendDictationKey through SendDictationKey.
        /// Both start as UNKNOWN_BUTTON here, but the constructor sets both to ButtonErase, so
        /// callers see the same button for both functions.
        /// </summary>
        private ButtonNotifyButtonKind changeSavingFolderKey = ButtonNotifyButtonKind.UNKNOWN_BUTTON;
        private ButtonNotifyButtonKind sendDictationKey = ButtonNotifyButtonKind.UNKNOWN_BUTTON;


        /* foot switch control */
        private SliderType sliderType;

        /// <summary>
        /// Timestamp of the last fast-forward event. ExcuteFFButtonFunction measures it between
        /// pushes and ExcuteFFStopButtonFunctionForDRW_Short between releases. Both overwrite it,
        /// so an event on either path restarts the double-press window for the other.
        /// </summary>
        private DateTime prevFFtime;
        /// <summary>
        /// Set on a fast-forward push that counts as a double press; the matching release then
        /// calls MoveNextPoint instead of stopping fast-forward. The next push clears it, so three
        /// quick pushes give one jump followed by ordinary fast-forward.
        /// </summary>
        private bool excuteNextIndex;
        /// <summary>
        /// Rewind counterpart of prevFFtime, shared in the same way by ExcuteRewButtonFunction and
        /// ExcuteRewButtonFunctionForDRW_Short.
        /// </summary>
        private DateTime prevRewindtime;
        /// <summary>
        /// Rewind counterpart of excuteNextIndex. While it is set, the release calls
        /// MovePreviousPoint rather than RewindButtonUp.
        /// </summary>
        private bool excutePreviousIndex;

        /// <summary>
        /// Backing delegates for the public events below. Handlers check them for null and invoke
        /// them directly with a null sender and null event arguments, so subscribers must not rely
        /// on either argument.
        /// </summary>
        private EventHandler hotkeysOnOffEvent, downlaodAllEvent, getPCTimeEvent, directRecordingEvent,
            newDictationEvent, editDictationEvent, eraseEvent;
        /// <summary>
        /// Receives synthesized key presses. ExecuteExitDictationModuleCommand sends Ctrl+W through
        /// it when the device issues a Cancel command; with no subscriber that command has no
        /// effect.
        /// </summary>
        private KeyEventHandler excuteShortCutKeysHandler = null;

        /// <summary>
        /// ショートカットキー処理ハンドラテーブル
        /// </summary>
        private List<Keys> shortCutKeys;

        /// <summary>
        /// Last button event after conversion. It is stored for every event, including blocked
        /// ones, so IsSameButton can pair a release with the push that came before it.
        /// </summary>
        private ButtonEventArgs prevButton;
        /// <summary>
        /// Mode before the latest ModuleType assignment. Together with modeChanged, it lets
        /// IsEnableExcute drop the release of a press that began in the previous mode.
        /// </summary>
        private PlayButtonEventOperation.Module prevModule;
        /// <summary>
        /// Set by ModuleType when the mode actually changes. IsEnableExcute clears it on the next
        /// button event, so the carry-over rule covers only the first event after a switch.
        /// </summary>
        private bool modeChanged;
        /// <summary>
        /// Device type, read in the constructor. It decides hasStopButton, and it lets the
        /// new-dictation button of a MinozaDVR through the main-window filter.
        /// </summary>
        private DeviceTypeKind kind;

        /// <summary>
        /// Passed to RecordButtonDown and RecordButtonUp. The constructor sets it to true and
        /// nothing else in this class changes it. While it is true, a non-slider record button
        /// pressed during recording is routed to the stop handler instead.
        /// </summary>
        private bool toggleRecButton;
        /// <summary>
        /// Shared converter that maps a raw device event to the button kind, command ID and command
        /// parameter this class dispatches on.
        /// </summary>
        private DeviceButtonEventConverter buttonEventConverter;
        #endregion

        #region プロパティ

        /// <summary>
        /// 使用するShortCutKeyの処理を設定します。
        /// </summary>
        public event KeyEventHandler ExcuteShortCutKeysHandler
        {
            add
            {
                // Subscribers receive synthesized shortcut keys, such as the Ctrl+W sent for a
                // device Cancel command. The delegates are combined, so several listeners can be
                // attached.
                this.excuteShortCutKeysHandler += value;
            }
            remove
            {
                this.excuteShortCutKeysHandler -= value;
            }
        }

        /// <summary>
        /// 未送信保存フォルダ変更機能のボタン
        /// </summary>
        public ButtonNotifyButtonKind ChangeSavingFolderKey
        {
            get
            {
                return changeSavingFolderKey;
            }
        }

        /// <summary>
        /// 送信機能のボタン
        /// </summary>
        public ButtonNotifyButtonKind SendDictationKey
        {
            get
            {
                return sendDictationKey;
            }
        }

        /// <summary>
        /// ボタン動作クラス
        /// </summary>
        public ButtonInterface ButtonInterface
        {
            // Write-only. Replacing it redirects every later handler call that presses virtual
            // player buttons or reads speed, noise, position and comment-mode values.
            set
            {
                buttonInterface = value;
            }
        }

        /// <summary>
        /// Handlers call methods on this without a null check, so the constructor's commands
        /// argument must be non-null for any command-based button to work.
        /// </summary>
        private RecordingCommands Commands
        {
            get
            {
                return this.recordingCommands;
            }
        }

        /// <summary>
        /// 使用デバイスプロパティ
        /// </summary>
        public Device Device
        {
            get { return device; }
        }

        /// <summary>
        /// 使用モードを示す
        /// </summary>
        public PlayButtonEventOperation.Module ModuleType
        {
            // Keeps the previous mode and raises modeChanged only when the new value differs.
            // Example: MainWindow followed by Dialog sets prevModule to MainWindow and modeChanged
            // to true. Assigning Dialog a second time sets prevModule to Dialog and leaves
            // modeChanged as it was, because the setter never clears it.
            set
            {
                prevModule = module;
                module = value;
                if (prevModule != module)
                {
                    modeChanged = true;
                }
            }
        }
        #endregion

        #region 各種設定ボタンイベント

        /// <summary>
        /// HotkeyのON/OFFが押された時のイベント
        /// </summary>
        public event EventHandler HotkeysOnOffEvent
        {
            // These accessors wrap private delegate fields. The static handlers can then test for
            // subscribers and invoke them through their operation argument.
            add { this.hotkeysOnOffEvent += value; }
            remove { this.hotkeysOnOffEvent -= value; }
        }

        /// <summary>
        /// Downlaod Allが押された時のイベント
        /// </summary>
        public event EventHandler DownloadAllEvent
        {
            add { this.downlaodAllEvent += value; }
            remove { this.downlaodAllEvent -= value; }
        }

        /// <summary>
        /// PC Timeボタンが押された時のイベント
        /// </summary>
        public event EventHandler GetPCTimeEvent
        {
            add { this.getPCTimeEvent += value; }
            remove { this.getPCTimeEvent -= value; }
        }

        /// <summary>
        /// Direct Recordingを起動するイベント
        /// </summary>
        public event EventHandler DirectRecordingEvent
        {
            add { this.directRecordingEvent += value; }
            remove { this.directRecordingEvent -= value; }
        }

        /// <summary>
        /// 新規ディクテーションを起動するイベント
        /// </summary>
        public event EventHandler NewDictationEvent
        {
            add { this.newDictationEvent += value; }
            remove { this.newDictationEvent -= value; }
        }

        /// <summary>
        /// ディクテーション編集を起動するイベント
        /// </summary>
        public event EventHandler EditDictationEvent
        {
            add { this.editDictationEvent += value; }
            remove { this.editDictationEvent -= value; }
        }

        /// <summary>
        /// Eraseボタンが押された時のイベント
        /// </summary>
        public event EventHandler EraseEvent
        {
            add { this.eraseEvent += value; }
            remove { this.eraseEvent -= value; }
        }
        #endregion


        #region ショートカットキー

        /// <summary>
        /// ショートカットキー処理ハンドラテーブルを作成する
        /// </summary>
        /// <returns></returns>
        private List<Keys> CreateShortCutKeys()
        {
            // Keys.F10 | Keys.Shift is one value that combines the key code with the Shift
            // modifier bit, so the list holds five entries: F1, F2, F5, F6 and Shift+F10.
            return new List<Keys> { Keys.F1, Keys.F2, Keys.F5, Keys.F6, Keys.F10 | Keys.Shift };

        }
        #endregion
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dev">デバイス</param>
        /// <param name="button">プレイヤーボタン処理</param>
        /// <param name="playerWrap">プレイヤーラッパー</param>
        /// <param name="commands">プレイヤー処理コマンド</param>
        public DeviceButtonEventOperation(Device dev, ButtonInterface button, PlayerWrapper playerWrap, RecordingCommands commands)
        {
            // Defaults are set before the device is queried: UnKnown button type, a stop button
            // present, no slider support, and a toggling record button. The locked section below
            // may overwrite buttonType and hasStopButton.
            this.buttonInterface = button;
            this.playerWrapper = playerWrap;
            this.recordingCommands = commands;
            this.buttonType = ButtonType.UnKnown;
            this.hasStopButton = true;
            this.sliderType = SliderType.UnSupport;
            this.toggleRecButton = true;
            this.device = dev;
            // Takes the shared converter instance. device_ButtonEventNotify repeats the same null
            // check before each conversion.
            if (this.buttonEventConverter == null)
            {
                this.buttonEventConverter = DeviceButtonEventConverter.GetInstance();
            }

            // Device access is wrapped in AutoCriticalSection. If IsEnable reports false, no
            // button type is read, no handler is subscribed and kind keeps its default. The rest
            // of the setup below still runs, but such an instance never receives button events.
            using (AutoCriticalSection autoLock = new AutoCriticalSection(device))
            {
                if (autoLock.IsEnable())
                {
                    // Replaces the UnKnown default with the device's own button type. This value
                    // later decides the slider-style press handling in the play, stop and record
                    // handlers.
                    device.GetButtonType(out this.buttonType);
                    // Subscribing inside the lock pairs with Dispose, which removes the same
                    // handler under the same lock.
                    device.ButtonEventNotify += new Device.DelegateButtonEventNotify(this.device_ButtonEventNotify);
                    // An overload on the device that takes an out parameter, not object.GetType().
                    // It fills kind, which the check below and IsEnableExcute both use.
                    this.device.GetType(out kind);
                    if (kind == DeviceTypeKind.MinozaDVR && buttonType == ButtonType.SliderType)
                    {
                        // POCKET_DICTでBUTTON_TYPE_SWタイプの場合はストップなしとする
                        this.hasStopButton = false;
                    }
                }

                // Both function keys are fixed to the Erase button, and nothing else in this class
                // changes them.
                this.changeSavingFolderKey = ButtonNotifyButtonKind.ButtonErase;
                this.sendDictationKey = ButtonNotifyButtonKind.ButtonErase;

                // Both timers start at construction time. A first press that arrives within the
                // double-click interval after construction is therefore measured against this
                // moment.
                this.prevFFtime = DateTime.Now;
                this.excuteNextIndex = false;
                this.prevRewindtime = DateTime.Now;
                this.excutePreviousIndex = false;
                this.excuteShortCutKeysHandler = null;
                this.shortCutKeys = CreateShortCutKeys();

                // No previous button and no pending mode change, so IsSameButton and the
                // carry-over rule in IsEnableExcute start out inactive.
                this.prevButton = null;
                this.prevModule = this.module;
                this.modeChanged = false;

                // Logs the detected device type, button type, stop-button flag and slider type
                // once the setup is complete.
                Log.Output(Log.LogType.Info, nameof(DeviceButtonEventOperation), nameof(DeviceButtonEventOperation), "デバイスタイプ({0})、ボタンタイプ({1})、ストップボタン有り({2})、スライドタイプ({3})", kind, buttonType, hasStopButton, sliderType);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Dispose処理
        /// </summary>
        public override void Dispose()
        {
            // Unsubscribes under the same device lock the constructor used. A new delegate built
            // from the same target and method compares equal to the one that was added, so -=
            // removes the original subscription. If IsEnable reports false, the handler stays
            // subscribed.
            using (AutoCriticalSection autoLock = new AutoCriticalSection(device))
            {
                if (autoLock.IsEnable())
                {
                    device.ButtonEventNotify -= new Device.DelegateButtonEventNotify(this.device_ButtonEventNotify);
                }
            }
        }
        #endregion

        #region イベント

        #region チェイストボタン
        /// <summary>
        /// スピード変更処理ボタン
        /// </summary>
        /// <param name="kind"></param>
        private void ExcuteSpeedButtonFunction(ButtonNotifyEventKind kind)
        {
            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (this.playerWrapper.SpeedInitValue == 2.0)
                {
                    this.buttonInterface.SpeedValue = 50;
                }
                else
                {
                    this.buttonInterface.SpeedUp();
                }
            }
        }



        /// <summary>
        /// スピードコントールボタンのファンクションボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecuteSpeedControlButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind, int speedValue)
        {
            // Toggles on release between a target speed and 100; the push half is ignored. The
            // target comes from the foot switch command parameter. Example with a parameter of 70:
            // speed 100 becomes 70. A second press finds 70 and restores 100. A press from any
            // other value, such as 85, also goes to 70.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.buttonInterface.SpeedValue != speedValue)
                {
                    operation.buttonInterface.SpeedValue = speedValue;
                }
                else
                {
                    operation.buttonInterface.SpeedValue = 100;
                }
            }
        }

        /// <summary>
        /// ノイズキャンセラーのファンクションボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecuteNoiseCancelButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind, int noiseCancelLevel)
        {
            // Same toggle as the speed control, but between the given noise cancel level and 0.
            // Example with level 2: 0 becomes 2, the next press returns to 0, and a press at level
            // 1 moves to 2.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.buttonInterface.NoiseValue != noiseCancelLevel)
                {
                    operation.buttonInterface.NoiseValue = noiseCancelLevel;
                }
                else
                {
                    operation.buttonInterface.NoiseValue = 0;
                }
            }
        }

        /// <summary>
        /// PC時間取り込み処理ボタン
        /// </summary>
        /// <param name="kind"></param>
        private void ExcuteGetPCTimeButtonFunction(ButtonNotifyEventKind kind)
        {
            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (this.getPCTimeEvent != null)
                {
                    this.getPCTimeEvent(null, null);
                }
            }
        }

        /// <summary>
        /// Direct Recording処理ボタン
        /// </summary>
        /// <param name="kind"></param>
        private void ExcuteDirectRecordingButtonFunction(ButtonNotifyEventKind kind)
        {
            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (this.directRecordingEvent != null)
                {
                    this.directRecordingEvent(null, null);
                }
            }
        }

        /// <summary>
        /// ストップボタン処理ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteStopButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Command-table entry. functionButton true forwards push and release separately,
            // whatever the device's button type.
            ExcuteStopButtonFunction(operation, kind, true);

        }

        /// <summary>
        /// ストップボタン処理ボタン処理 デバイスの種類によって作動内容を変更するタイプ
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteStopButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind, bool functionButton)
        {
            // Both push and release are checked. In Dialog mode the button is left to the main
            // screen. In the Stop or PlayRew state the button does nothing unless PendingToPlay is
            // set.
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (operation.playerWrapper.State == PlayerState.Stop || operation.playerWrapper.State == PlayerState.PlayRew)
            {
                if (operation.playerWrapper.PendingToPlay == false)
                {
                    return;
                }
            }

            // For a physical slider-type button (functionButton false), the whole press is sent on
            // push as a down followed by an up, and the release is ignored. Other buttons send the
            // down on push and the up on release. Stop passes false to PlayStopButtonUp, whereas
            // play passes true.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.PlayStopButtonDown();
                if (operation.buttonType == ButtonType.SliderType && functionButton == false)
                {
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.buttonType != ButtonType.SliderType || functionButton)
                {
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
            }
        }

        /// <summary>
        /// ストップボタン処理ボタン処理 Dr.W用
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteStopButtonFunctionForDRW(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Foot switch stop variant. It acts only in DirectRecording and otherwise behaves like
            // a function-button stop.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            ExcuteStopButtonFunction(operation, kind, true);
        }


        /// <summary>
        /// プレイボタン処理ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcutePlayButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Command-table entry for PlayStop. functionButton is true, so the play button is not
            // ignored during playback.
            ExcutePlayButtonFunction(operation, kind, true);
        }

        /// <summary>
        /// プレイボタン処理ボタン処理（デバイス指定あり）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcutePlayButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind, bool functionButton)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            // A physical play button is ignored during playback when the device has a stop button,
            // so play does not double as stop there. On a device without one, or from the command
            // table, the event goes on to PlayStopButtonDown even while playing.
            if (operation.playerWrapper.State == PlayerState.Play)
            {
                if (operation.hasStopButton && functionButton == false)
                {
                    return;
                }
            }

            // Same slider-type split as the stop handler, but passing true to PlayStopButtonUp.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.PlayStopButtonDown();
                if (operation.buttonType == ButtonType.SliderType && functionButton == false)
                {
                    operation.buttonInterface.PlayStopButtonUp(true);
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.buttonType != ButtonType.SliderType || functionButton)
                {
                    operation.buttonInterface.PlayStopButtonUp(true);
                }
            }
        }
        /// <summary>
        /// リピートボタン処理ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRewButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Physical and command-table rewind. isFootSwitch is false, so a quick second press
            // jumps to the previous point.
            ExcuteRewButtonFunction(operation, kind, false);
        }

        /// <summary>
        /// リピートボタン処理ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRewButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind, bool isFootSwitch)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }
            // Double-press detection between pushes, with a 500 ms interval as an example. A push
            // long after the last one starts rewind, and its release stops it. A push 300 ms later
            // sets excutePreviousIndex and starts nothing; its release calls MovePreviousPoint. A
            // third push 300 ms after that finds the flag already set and rewinds again. Foot
            // switch calls always rewind.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                DateTime nowTime = DateTime.Now;
                TimeSpan span = nowTime - operation.prevRewindtime;
                operation.prevRewindtime = nowTime;
                if (span.TotalMilliseconds <= GetDoubleClickTime() && operation.excutePreviousIndex == false && isFootSwitch == false)
                {
                    operation.excutePreviousIndex = true;
                }
                else
                {
                    operation.excutePreviousIndex = false;
                    // 巻き戻し開始
                    operation.buttonInterface.RewindButtonDown();
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                // The release follows the decision the push made through excutePreviousIndex, so
                // pushes and releases must arrive in pairs.
                if (operation.excutePreviousIndex)
                {
                    operation.Commands.MovePreviousPoint();
                }
                else
                {
                    // 巻き戻し停止
                    operation.buttonInterface.RewindButtonUp();
                }
            }
        }

        /// <summary>
        /// 録音ストップボタン処理（連送タイプ中央/下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRecStopButtonFunctionForDRW_Continuous(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Hold-to-record. When not already recording, the push sends a full record down and
            // up. The release stops through play/stop if the player reports Record at that moment.
            // A push during recording does nothing, and its release stops recording.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State != PlayerState.Record)
                {
                    operation.buttonInterface.RecordButtonDown(true);
                    operation.buttonInterface.RecordButtonUp(true);
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.playerWrapper.State == PlayerState.Record)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
            }
        }

        /// <summary>
        /// 割込録音ストップボタン処理（連送タイプ左下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteInsertStopButtonFunctionForDRW_Continuous(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Like the continuous record handler, but before recording it switches from overwrite
            // to insert mode when InsertRecording is false, so each press records by insertion.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State != PlayerState.Record)
                {
                    if (operation.playerWrapper.InsertRecording == false)
                    {
                        // 上書き録音なら、割込録音モードへ
                        operation.buttonInterface.SwitchBetweenWriteModeButtonDown();
                        operation.buttonInterface.SwitchBetweenWriteModeButtonUp();
                    }
                    operation.buttonInterface.RecordButtonDown(true);
                    operation.buttonInterface.RecordButtonUp(true);
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.playerWrapper.State == PlayerState.Record)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
            }
        }

        /// <summary>
        /// 割込録音ストップボタン処理（シングルタイプ左下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteInsertStopButtonFunctionForDRW_Short(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Push and release each read the player state separately. While recording, the push
            // sends play/stop down and the release sends play/stop up. Otherwise the push sends
            // record down, and the release switches to insert mode if needed before sending record
            // up.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State == PlayerState.Record)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                }
                else
                {
                    operation.buttonInterface.RecordButtonDown(true);
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.playerWrapper.State == PlayerState.Record)
                {
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
                else
                {
                    if (operation.playerWrapper.InsertRecording == false)
                    {
                        // 上書き録音なら、割込録音モードへ
                        operation.buttonInterface.SwitchBetweenWriteModeButtonDown();
                        operation.buttonInterface.SwitchBetweenWriteModeButtonUp();
                    }
                    operation.buttonInterface.RecordButtonUp(true);
                }
            }
        }

        /// <summary>
        /// 巻き戻し再生ボタン処理 Dr.W用
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRevPlayButtonFunctionForDRW_Continuous(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Push starts review and release ends it. If the player then reports a Duration and a
            // Position of 0, the release also sends a full play/stop press.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.RevdButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.RevButtonUp();
                if (operation.playerWrapper.Duration == 0
                    && operation.playerWrapper.Position == 0)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
            }
        }
        /// <summary>
        /// 頭出し再生ボタン処理 Dr.W用
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteCuePlayButtonFunctionForDRW_Continuous(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Cue counterpart of the review handler, with the same follow-up on release when
            // Duration and Position are both 0.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.CueButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.CueButtonUp();
                if (operation.playerWrapper.Duration == 0
                    && operation.playerWrapper.Position == 0)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
            }
        }

        // 新規ボタン
        private static void ExcuteNewButtonFunctionForDRW_Short(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Creates a new dictation on release, only in DirectRecording and not while the hotkey
            // canceler is shown. Both foot switch groups use it for their new-dictation ID.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (CommonMethods.IsHotkeyCancelerShown)
            {
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.NewDictation();
            }
        }

        /// <summary>
        /// 録音ストップボタン処理（シングルタイプ左下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRecStopButtonFunctionForDRW_Short(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Each press toggles recording. The state is read on push and again on release. A
            // press that starts while recording sends play/stop down and up; any other press sends
            // record down and up.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State == PlayerState.Record)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                }
                else
                {
                    operation.buttonInterface.RecordButtonDown(true);
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.playerWrapper.State == PlayerState.Record)
                {
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
                else
                {
                    operation.buttonInterface.RecordButtonUp(true);
                }
            }
        }

        /// <summary>
        /// ストップボタン処理ボタン処理（シングルタイプ左下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcutePlayStopButtonFunctionForDRW_Short(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // The push always sends play/stop down. The release passes false to PlayStopButtonUp
            // while playing and true otherwise, so each press switches between playing and
            // stopped.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State == PlayerState.Play)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                }
                else
                {
                    operation.buttonInterface.PlayStopButtonDown();
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.playerWrapper.State == PlayerState.Play)
                {
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
                else
                {
                    operation.buttonInterface.PlayStopButtonUp(true);
                }
            }
        }

        /// <summary>
        /// ストップボタン処理ボタン処理（シングルタイプ左下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecutePlayStopButtonFunctionForFS(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            // If instruction comment mode is on, DictationInstructionCommentMode and
            // JumpToTopButtonUp are called first, on both push and release.
            if (operation.buttonInterface.InstCommentMode)
            {
                operation.Commands.DictationInstructionCommentMode();
                operation.buttonInterface.JumpToTopButtonUp();
            }
            // Hold-to-play for the pedal. The push starts playback with a down and an up(true)
            // unless already playing. Any other event kind, not only a release, stops playback
            // unless the player is already stopped.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State == PlayerState.Play)
                {
                    return;
                }
                operation.buttonInterface.PlayStopButtonDown();
                operation.buttonInterface.PlayStopButtonUp(true);
            }
            else
            {
                if (operation.playerWrapper.State == PlayerState.Stop)
                {
                    return;
                }
                operation.buttonInterface.PlayStopButtonUp(false);
            }
        }

        /// <summary>
        /// Toggling foot switch variant. It runs the same instruction comment step first. Then the
        /// push always sends play/stop down, and the release chooses the up argument from the play
        /// state, so each press starts or stops playback.
        /// </summary>
        private static void ExecutePlayStopButtonFunctionOfToggleForFS(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (operation.buttonInterface.InstCommentMode)
            {
                operation.Commands.DictationInstructionCommentMode();
                operation.buttonInterface.JumpToTopButtonUp();
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State == PlayerState.Play)
                {
                    operation.buttonInterface.PlayStopButtonDown();
                }
                else
                {
                    operation.buttonInterface.PlayStopButtonDown();
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.playerWrapper.State == PlayerState.Play)
                {
                    operation.buttonInterface.PlayStopButtonUp(false);
                }
                else
                {
                    operation.buttonInterface.PlayStopButtonUp(true);
                }
            }
        }

        /// <summary>
        /// 指示コメント区間再生ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecutePlaybackForInstructionCommentButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            // Plays the instruction comment section while held. If comment mode is off, it calls
            // DictationInstructionCommentMode to enter it. If the mode is still off afterwards,
            // the press is abandoned; otherwise it jumps to the top.
            if (operation.buttonInterface.InstCommentMode == false)
            {
                operation.Commands.DictationInstructionCommentMode();
                if (operation.buttonInterface.InstCommentMode == false)
                {
                    return;
                }
                operation.buttonInterface.JumpToTopButtonUp();
            }

            // From here it works like the pedal play/stop: the push starts play unless already
            // playing, and any other event kind stops unless already stopped.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (operation.playerWrapper.State == PlayerState.Play)
                {
                    return;
                }

                operation.buttonInterface.PlayStopButtonDown();
                operation.buttonInterface.PlayStopButtonUp(true);
            }
            else
            {
                if (operation.playerWrapper.State == PlayerState.Stop)
                {
                    return;
                }
                operation.buttonInterface.PlayStopButtonUp(false);
            }
        }

        /// <summary>
        /// リピートボタン処理ボタン処理（シングルタイプ左下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRewButtonFunctionForDRW_Short(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                // Acts on release and measures the gap between releases. With a 500 ms interval, a
                // release 300 ms after the previous one stops rewind and calls MovePreviousPoint.
                // A later release sends RewindButtonUp when the player is in Forwarding or
                // PlayForwarding, and RewindButtonDown in any other state.
                DateTime nowTime = DateTime.Now;
                TimeSpan span = nowTime - operation.prevRewindtime;
                operation.prevRewindtime = nowTime;

                if (span.TotalMilliseconds <= GetDoubleClickTime())
                {
                    operation.buttonInterface.RewindButtonUp();
                    operation.Commands.MovePreviousPoint();
                }
                else if (operation.playerWrapper.State == PlayerState.Forwarding
                    || operation.playerWrapper.State == PlayerState.PlayForwarding)
                {
                    operation.buttonInterface.RewindButtonUp();
                }
                else
                {
                    operation.buttonInterface.RewindButtonDown();
                }
            }
        }

        /// <summary>
        /// FFボタン処理ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteFFButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // isFootSwitch is false, so a quick second press jumps to the next point.
            ExcuteFFButtonFunction(operation, kind, false);
        }

        /// <summary>
        /// FFボタン処理ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteFFButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind, bool isFootSwitch)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }
            // Mirror of the rewind double-press logic, using prevFFtime and excuteNextIndex. A
            // push within the double-click interval of the previous push, with no jump pending,
            // defers to MoveNextPoint on release. Any other push starts fast-forward, and its
            // release stops it.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                DateTime nowTime = DateTime.Now;
                TimeSpan span = nowTime - operation.prevFFtime;
                operation.prevFFtime = nowTime;
                if (span.TotalMilliseconds <= GetDoubleClickTime() && operation.excuteNextIndex == false && isFootSwitch == false)
                {
                    operation.excuteNextIndex = true;
                }
                else
                {
                    operation.excuteNextIndex = false;
                    // 早送り開始
                    operation.buttonInterface.FastFowardButtonDown();
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.excuteNextIndex)
                {
                    operation.Commands.MoveNextPoint();
                }
                else
                {
                    // 早送り停止
                    operation.buttonInterface.FastFowardButtonUp();
                }
            }
        }

        /// <summary>
        /// FFボタンストップボタン処理（シングルタイプ左下セット）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteFFStopButtonFunctionForDRW_Short(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                // Acts on release, measured between releases. Within the double-click time it
                // stops fast-forward and calls MoveNextPoint. Otherwise it stops when the
                // player is in a rewinding state and starts fast-forward in any other state.
                DateTime nowTime = DateTime.Now;
                TimeSpan span = nowTime - operation.prevFFtime;
                operation.prevFFtime = nowTime;

                // Example with a 500 ms interval: two releases 400 ms apart give MoveNextPoint on
                // the second. A release 800 ms after the last one while the player is Rewinding
                // sends FastFowardButtonUp.
                if (span.TotalMilliseconds <= GetDoubleClickTime())
                {
                    operation.buttonInterface.FastFowardButtonUp();
                    operation.Commands.MoveNextPoint();
                }
                else if (operation.playerWrapper.State == PlayerState.Rewinding
                    || operation.playerWrapper.State == PlayerState.PlayRewinding)
                {
                    operation.buttonInterface.FastFowardButtonUp();
                }
                else
                {
                    operation.buttonInterface.FastFowardButtonDown();
                }
            }
        }

        /// <summary>
        /// 録音処理ボタン処理
        /// </summary>
        /// <param name="kind"></param>
        private void ExcuteInsertRecButtonFunction(ButtonNotifyEventKind kind, bool functionButton)
        {
            if (playerWrapper.State == PlayerState.Record && hasStopButton)
            {
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                if (playerWrapper.InsertRecording == false)
                {
                    // 上書き録音なら、割込録音モードへ
                    buttonInterface.SwitchBetweenWriteModeButtonDown();
                    buttonInterface.SwitchBetweenWriteModeButtonUp();
                }
                buttonInterface.RecordButtonDown(toggleRecButton);
                if (buttonType == ButtonType.SliderType && functionButton == false)
                {
                    buttonInterface.RecordButtonUp(true);
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (buttonType != ButtonType.SliderType || functionButton)
                {
                    buttonInterface.RecordButtonUp(toggleRecButton);
                }
            }
        }

        /// <summary>
        /// Undoボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteUndoButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Undo acts only in DirectRecording and only on release. Redo below is identical apart
            // from the command it calls.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.Undo();
            }
        }
        /// <summary>
        /// Redoボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRedoButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.Redo();
            }
        }

        /// <summary>
        /// 次索引再生ボタン処理ボタン,次内容素片ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteNextIndexMarkButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // The navigation and mark handlers that follow share one pattern. They do nothing in
            // Dialog and nothing on push, and make one RecordingCommands call on release, so each
            // press issues exactly one command.
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.NextIndexMark();
            }
        }
        /// <summary>
        /// 索引挿入ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteInsertIndexMarkButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.InsertIndexMark();
            }
        }
        /// <summary>
        /// 索引挿入ボタン処理ボタン Dr.W用
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteInsertIndexMarkButtonFunctionForDRW(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Adds a DirectRecording restriction to the plain index mark handler, whose own Dialog
            // check this mode always passes.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            ExcuteInsertIndexMarkButtonFunction(operation, kind);
        }

        /// <summary>
        /// 索引挿入取消ボタン処理ボタン
        /// 「＊」 Dr.W 「＋」 DictationPocket
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteDeleteIndexMarkButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.DeleteIndexMark();
            }
        }
        /// <summary>
        /// 前索引再生ボタン処理ボタン
        /// 前内容素片ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcutePreviousIndexMarkButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.PreviousIndexMark();
            }
        }
        /// <summary>
        /// 次指示コメントボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteNextVerbalCommentButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.NextVerbalComment();
            }
        }

        /// <summary>
        /// 前指示コメントボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcutePreviousVerbalCommentButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.PreviousVerbalComment();
            }
        }

        /// <summary>
        /// 指示コメントモードボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteDictationInstructionCommentModeButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.DictationInstructionCommentMode();
            }
        }

        /// <summary>
        /// 録音ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRecButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            ExcuteRecButtonFunction(operation, kind, true);
        }

        /// <summary>
        /// 録音ボタン処理ボタン(デバイス種別指定有り)
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteRecButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind, bool functionButton)
        {
            // Recording is allowed only in DirectRecording, PlaybackTMRec and
            // VideoConferenceRecording.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording
                && operation.module != PlayButtonEventOperation.Module.PlaybackTMRec
                && operation.module != PlayButtonEventOperation.Module.VideoConferenceRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                // While recording, with toggling on and a non-slider button, the record button
                // acts as stop. It is handed to the stop handler with the same functionButton
                // value, and the Record state passes that handler's Stop/PlayRew check.
                if (operation.toggleRecButton
                    && operation.playerWrapper.State == PlayerState.Record
                    && operation.buttonType != ButtonType.SliderType)
                {
                    ExcuteStopButtonFunction(operation, kind, functionButton);
                }
                else
                {
                    // RecordButtonDown receives toggleRecButton. A physical slider button also
                    // gets an immediate RecordButtonUp(true), because its release is ignored
                    // below.
                    operation.buttonInterface.RecordButtonDown(operation.toggleRecButton);
                    if (operation.buttonType == ButtonType.SliderType && functionButton == false)
                    {
                        operation.buttonInterface.RecordButtonUp(true);
                    }
                }
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                // The release reads the player state again, so whether it goes to the stop handler
                // or sends RecordButtonUp depends on the state at release time.
                if (operation.toggleRecButton
                    && operation.playerWrapper.State == PlayerState.Record
                    && operation.buttonType != ButtonType.SliderType)
                {
                    ExcuteStopButtonFunction(operation, kind, functionButton);
                }
                else
                {
                    if (operation.buttonType != ButtonType.SliderType || functionButton)
                    {
                        operation.buttonInterface.RecordButtonUp(operation.toggleRecButton);
                    }
                }
            }
        }

        /// <summary>
        /// 先頭に移動処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteJumpToTopButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            // Both halves are forwarded, so the player interface sees the whole press.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.JumpToTopButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.JumpToTopButtonUp();
            }
        }

        /// <summary>
        /// 緊急度切替ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteSwitchPriorityButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            // Priority switching acts only in DirectRecording and forwards both halves of the
            // press.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.SwitchBetweenPriorytyButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.SwitchBetweenPriorytyButtonUp();
            }
        }

        /// <summary>
        /// 緊急度切替ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteSwitchPriorityButtonFunctionForDRW(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            // Delegates to the general priority handler, which checks DirectRecording again.
            ExcuteSwitchPriorityButtonFunction(operation, kind);
        }

        /// <summary>
        /// ディクテーション/会議切替ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteSwitchConferenceAndDictationButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.SwitchBetweenDictationButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.SwitchBetweenDictationButtonUp();
            }
        }

        /// <summary>
        /// 挿入/上書き切替ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteSwitchInsertAndOverWriteButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            // Switching between overwrite and insert is refused while recording, on both push and
            // release.
            if (operation.playerWrapper.State == PlayerState.Record)
            {
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.SwitchBetweenWriteModeButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.SwitchBetweenWriteModeButtonUp();
            }
        }

        /// <summary>
        /// 末尾に移動処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteJumpToEndButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.JumpToEndButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.JumpToEndButtonUp();
            }
        }

        /// <summary>
        /// 先頭/末尾に移動ボタン処理処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecuteEofBofButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            // Jumps to the top when the position equals the length, and to the end otherwise.
            // Example: with length 5000, position 5000 gives 0 and jumps to the top, while
            // position 1200 gives 3800 and jumps to the end. Push and release each read the
            // position separately.
            uint pos = operation.buttonInterface.PlayPosition;
            if (operation.buttonInterface.PlayLength - pos == 0)
            {
                if (kind == ButtonNotifyEventKind.PushButton)
                {
                    operation.buttonInterface.JumpToTopButtonDown();
                }
                else if (kind == ButtonNotifyEventKind.ReleaseButton)
                {
                    operation.buttonInterface.JumpToTopButtonUp();
                }
            }
            else
            {
                if (kind == ButtonNotifyEventKind.PushButton)
                {
                    operation.buttonInterface.JumpToEndButtonDown();
                }
                else if (kind == ButtonNotifyEventKind.ReleaseButton)
                {
                    operation.buttonInterface.JumpToEndButtonUp();
                }
            }
        }

        /// <summary>
        /// 先頭/末尾に移動ボタン処理処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecuteEofBofButtonFunctionForDRW(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            // Foot switch variant limited to DirectRecording.
            ExecuteEofBofButtonFunction(operation, kind);
        }

        /// <summary>
        /// 索引追加ボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteIndexButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.InsertIndexMarkButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.InsertIndexMarkButtonUp();
            }
        }

        /// <summary>
        /// HotkeysのOn/Offボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteHotkeysOnOffButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Hotkey toggling works only in MainWindow. On release it raises HotkeysOnOffEvent if
            // it has subscribers.
            if (operation.module != PlayButtonEventOperation.Module.MainWindow)
            {
                // 指定モード以外なら動作しない
                return;
            }
            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.hotkeysOnOffEvent != null)
                {
                    operation.hotkeysOnOffEvent(null, null);
                }
            }
        }

        /// <summary>
        /// Downlaod Allボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteDownloadAllButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Same MainWindow-only rule as the hotkey handler. On release it raises
            // DownloadAllEvent.
            if (operation.module != PlayButtonEventOperation.Module.MainWindow)
            {
                // 指定モード以外なら動作しない
                return;
            }
            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.downlaodAllEvent != null)
                {
                    operation.downlaodAllEvent(null, null);
                }
            }
        }

        /// <summary>
        /// インフォメーションボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteInformationButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.InformationButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                // Passes false to InformationButtonUp. The pedal variant below is identical except
                // that it passes true.
                operation.buttonInterface.InformationButtonUp(false);
            }
        }

        /// <summary>
        /// インフォメーションボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecuteInformationButtonAndActivateCommentFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.InformationButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.InformationButtonUp(true);
            }
        }

        /// <summary>
        /// 　指示コメント録音処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteVerbalCommentButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            // Forwards both halves of the press to the verbal comment recording buttons, only in
            // DirectRecording.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.RecordVerbalCommentButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.RecordVerbalCommentButtonUp();
            }
        }

        /// <summary>
        /// 未送信保存フォルダ変更ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteChangeSavingFolderButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Returns unless the mode is Dialog, and acts only on release by calling
            // HotkeyChangeSavingFolder. The send handler below follows the same rule.
            if (operation.module != PlayButtonEventOperation.Module.Dialog)
            {
                // ダイアログにのみ有効
                return;
            }


            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.HotkeyChangeSavingFolder();
            }
        }

        /// <summary>
        /// 送信ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteSendDictationButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.Dialog)
            {
                // ダイアログにのみ有効
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.HotkeySendDictation();
            }
        }

        /// <summary>
        /// 指示コメントの削除ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteDeleteInstructionCommentButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Acts only in DirectRecording and calls DeleteInstructionComment on release. The
            // pending and finished-dictation handlers below use the same check.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // ダイアログにのみ有効
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.DeleteInstructionComment();
            }
        }

        /// <summary>
        /// 保留ボタン処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcutePendingDictationButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // ダイアログにのみ有効
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.PendingDictation();
            }
        }

        /// <summary>
        /// 処理完了ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteFinishedDictationButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // ダイアログにのみ有効
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.FinishDictation();
            }
        }

        /// <summary>
        /// 処理完了ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExecuteFinishedTranscriptionButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Finishing a transcription works in every mode except Dialog, and acts on release.
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // ダイアログには有効ではない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.Commands.FinishTranscription();
            }
        }

        /// <summary>
        /// スピードアップボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteSpeedUpButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // The speed, volume and tone handlers act only on release and are skipped in Dialog.
            // Each release makes a single SpeedUp, SpeedDown, VolumeUp, VolumeDown, ToneUp or
            // ToneDown call.
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.SpeedUp();
            }
        }
        /// <summary>
        /// スピードダウンボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteSpeedDownButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.SpeedDown();
            }
        }
        /// <summary>
        /// ボリュームダウンボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteVolumeDownButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.VolumeDown();
            }
        }
        /// <summary>
        /// ボリュームアップボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteVolumeUpButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.VolumeUp();
            }
        }
        /// <summary>
        /// 新規ディクテーションをするボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteNewDictationButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // New dictation works in MainWindow and DirectRecording, and is ignored while the
            // hotkey canceler is shown. On release, MainWindow raises NewDictationEvent for the
            // host, while DirectRecording calls NewDictation on the commands object.
            if (operation.module != PlayButtonEventOperation.Module.MainWindow
                && operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (CommonMethods.IsHotkeyCancelerShown)
            {
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.module == PlayButtonEventOperation.Module.MainWindow)
                {
                    if (operation.newDictationEvent != null)
                    {
                        operation.newDictationEvent(null, null);
                    }
                }
                else if (operation.module == PlayButtonEventOperation.Module.DirectRecording)
                {
                    operation.Commands.NewDictation();
                }
            }
        }
        /// <summary>
        /// ディクテーションを編集するボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteEditDictationButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Same routing as new dictation: EditDictationEvent in MainWindow, and
            // Commands.EditDictation in DirectRecording.
            if (operation.module != PlayButtonEventOperation.Module.MainWindow
                && operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (CommonMethods.IsHotkeyCancelerShown)
            {
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.module == PlayButtonEventOperation.Module.MainWindow)
                {
                    if (operation.editDictationEvent != null)
                    {
                        operation.editDictationEvent(null, null);
                    }
                }
                else if (operation.module == PlayButtonEventOperation.Module.DirectRecording)
                {
                    operation.Commands.EditDictation();
                }
            }
        }
        private static void ExcuteRevButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Review button with no mode check. It runs whenever IsEnableExcute lets the event
            // through.
            if (kind == ButtonNotifyEventKind.PushButton)
            {
                operation.buttonInterface.RevdButtonDown();
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.RevButtonUp();
            }
        }

        /// <summary>
        /// トーンダウンボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteToneDownButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.ToneDown();
            }
        }

        /// <summary>
        /// ノイズキャンセレーションレベルボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteNoiseCancellationLevelButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                // A button or command changes noise cancellation through RecordingCommands on
                // release. The pedal instead sets a level directly through
                // ExecuteNoiseCancelButtonFunction.
                operation.Commands.HotkeyNoiseCancellation();
            }
        }

        /// <summary>
        /// トーンアップボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteToneUpButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            if (operation.module == PlayButtonEventOperation.Module.Dialog)
            {
                // メイン画面に制御
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                operation.buttonInterface.ToneUp();
            }
        }

        /// <summary>
        /// カスタムAボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteCustomAButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
        }

        /// <summary>
        /// カスタムBボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteCustomBButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
        }

        /// <summary>
        /// カスタムCボタン処理ボタン
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private static void ExcuteCustomCButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
        }

        /// <summary>
        /// フットスイッチ処理ボタン
        /// </summary>
        /// <param name="uiPedalCommand"></param>
        /// <param name="commandParameter"></param>
        /// <param name="kind"></param>
        private void ExecuteFootSwitchButtonFunction(UInt32 uiPedalCommand, int commandParameter, ButtonNotifyEventKind kind)
        {
            // Dispatches a pedal by the command ID the converter assigned. Rewind and fast-forward
            // pass isFootSwitch true, so pedals never trigger the double-press jump. The literal
            // IDs in the 1000s go to the _Continuous handlers and shared DirectRecording handlers,
            // and those in the 2000s to the _Short ones. The default case drops any other ID.
            switch (uiPedalCommand)
            {
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_RW_PRESS:
                    ExcuteRewButtonFunction(this, kind, true);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_FF_PRESS:
                    ExcuteFFButtonFunction(this, kind, true);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_PLAY_STOP_PRESS:
                    ExecutePlayStopButtonFunctionForFS(this, kind);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_INDEX_MARK_PRESS:
                    ExcuteInsertIndexMarkButtonFunction(this, kind);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_INFO_PRESS:
                    ExecuteInformationButtonAndActivateCommentFunction(this, kind);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_EOF_BOF_PRESS:
                    ExecuteEofBofButtonFunction(this, kind);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_INST_PLAY_PRESS:
                    ExecutePlaybackForInstructionCommentButtonFunction(this, kind);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_FINISH_TRANSCRIPTION_PRESS:
                    ExecuteFinishedTranscriptionButtonFunction(this, kind);
                    break;// 処理完了
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_SPEED_PRESS:
                    // commandParameter is the target speed here; the noise cancel case below uses
                    // it as the level.
                    ExecuteSpeedControlButtonFunction(this, kind, commandParameter);
                    break;// 速度
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_NC_PRESS:
                    ExecuteNoiseCancelButtonFunction(this, kind, commandParameter);
                    break;
                case (UInt32)Device.SLIDER_COMMAND.SLIDER_CMD_PLAY_STOP_TOGGLE_PRESS:
                    ExecutePlayStopButtonFunctionOfToggleForFS(this, kind);
                    break;
                #region Dr.W用
                // Center Down base
                case 1001:   // 巻き戻し再生
                    ExcuteRevPlayButtonFunctionForDRW_Continuous(this, kind);
                    break;

                case 1002:   // 録音ストップ
                    ExcuteRecStopButtonFunctionForDRW_Continuous(this, kind);
                    break;
                case 1003:	// 新規
                    ExcuteNewButtonFunctionForDRW_Short(this, kind);
                    break;
                case 1005:   // 頭だし再生
                    ExcuteCuePlayButtonFunctionForDRW_Continuous(this, kind);
                    break;
                case 1006:	// 挿入録音ストップ
                    ExcuteInsertStopButtonFunctionForDRW_Continuous(this, kind);
                    break;
                case 1007:			// 再生ストップ
                    ExcuteStopButtonFunctionForDRW(this, kind);
                    break;
                case 1008:			// BOF/EOF
                    ExecuteEofBofButtonFunctionForDRW(this, kind);
                    break;
                case 1009:		// 索引挿入
                    ExcuteInsertIndexMarkButtonFunctionForDRW(this, kind);
                    break;
                case 1010:	// 緊急度切り替え
                    ExcuteSwitchPriorityButtonFunctionForDRW(this, kind);
                    break;

                // Single base
                case 2001:		// 巻き戻し
                    ExcuteRewButtonFunctionForDRW_Short(this, kind);
                    break;
                case 2002:		// 再生
                    ExcutePlayStopButtonFunctionForDRW_Short(this, kind);
                    break;
                case 2003:		// 録音
                    ExcuteRecStopButtonFunctionForDRW_Short(this, kind);
                    break;
                case 2004:	// 新規
                    ExcuteNewButtonFunctionForDRW_Short(this, kind);
                    break;
                case 2006:	// 早送り
                    ExcuteFFStopButtonFunctionForDRW_Short(this, kind);
                    break;
                case 2007:	// 挿入
                    ExcuteInsertStopButtonFunctionForDRW_Short(this, kind);
                    break;
                case 2008:		// EOF BOF
                    ExecuteEofBofButtonFunctionForDRW(this, kind);
                    break;
                case 2009:	// 索引挿入
                    ExcuteInsertIndexMarkButtonFunctionForDRW(this, kind);
                    break;
                case 2010:	// 緊急度切替
                    ExcuteSwitchPriorityButtonFunctionForDRW(this, kind);
                    break;
                #endregion
                default:
                    break;
            }
        }
        /// <summary>
        /// Eraseキー処理
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="kind"></param>
        private void ExcuteEraseButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
            // Erase works only in DirectRecording. On release it raises EraseEvent if it has
            // subscribers.
            if (operation.module != PlayButtonEventOperation.Module.DirectRecording)
            {
                // 指定モード以外なら動作しない
                return;
            }

            if (kind == ButtonNotifyEventKind.PushButton)
            {
            }
            else if (kind == ButtonNotifyEventKind.ReleaseButton)
            {
                if (operation.eraseEvent != null)
                {
                    operation.eraseEvent(null, null);
                }
            }
        }

        private static void ExcuteMenuButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
        }
        private void ExcuteFolderButtonFunction(ButtonNotifyEventKind kind)
        {
        }
        private void ExcuteDisplayButtonFunction(ButtonNotifyEventKind kind)
        {
        }
        private void ExcuteMouseLButtonFunction(ButtonNotifyEventKind kind)
        {
        }
        private void ExcuteMouseRButtonFunction(ButtonNotifyEventKind kind)
        {
        }
        private void ExcuteMouseWButtonFunction(ButtonNotifyEventKind kind)
        {
        }
        private static void ExcuteScrollDownButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
        }
        private static void ExcuteScrollUpButtonFunction(DeviceButtonEventOperation operation, ButtonNotifyEventKind kind)
        {
        }

        /// <summary>
        /// アプリケーション動作中の専用キーの処理
        /// AppコマンドをAppCommandによって処理する
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="uiCommandID"></param>
        private void ExcuteApplicationButtonFunction(ButtonNotifyEventKind kind, UInt32 uiCommandID)
        {
            // キー設定画面での独自ボタンの動作禁止が設定されている場合は、処理をしない
            if (CommonMethods.IsHotkeyCancelerShown)
            {
                // This check runs before the lookup, so it blocks every application command,
                // Cancel included.
                return;
            }

            // 今は数値で区別している
            KeyboardCommand appCommand = (KeyboardCommand)uiCommandID;

            // 起動命令配列の確認
            int index = Array.IndexOf(commandIDs, appCommand);
            // The position in commandIDs selects the handler. For example, a PlayStop command is
            // found at index 5, and buttonFunctions[5] runs the play handler. A command that is
            // not in the table returns here. Only Cancel is acted on, and only on release, by
            // closing the dictation module.
            if (index < 0)
            {
                if (appCommand == KeyboardCommand.Cancel)
                {
                    if (kind == ButtonNotifyEventKind.ReleaseButton)
                    {
                        ExecuteExitDictationModuleCommand();
                    }
                }
                return;
            }
            if (buttonFunctions[index] != null)
            {
                buttonFunctions[index](this, kind);
            }
        }

        /// <summary>
        /// アイドル表示にするコマンドを実行し、Dictation modueを終了する
        /// </summary>
        private void ExecuteExitDictationModuleCommand()
        {
            // Closing is done by sending Ctrl+W to the shortcut key handler as a synthesized
            // KeyEventArgs with a null sender. Whatever is subscribed decides what that key does.
            Keys shortCutKey = Keys.W | Keys.Control;
            if (excuteShortCutKeysHandler != null)
            {
                excuteShortCutKeysHandler(null, new KeyEventArgs(shortCutKey));
            }
        }
        #endregion
        #endregion

        #region 内部イベント
        /// <summary>
        /// 直前に検知したボタンと同じ種類のボタン情報(キープススイッチのUpDownを決定にするため)
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsSameButton(ButtonEventArgs e)
        {
            // True only when the previous event was a push of the same button and this event is
            // its release. Example: a push of ButtonPlay then a release of ButtonPlay gives true.
            // A push of ButtonPlay then a release of ButtonFF, or two releases in a row, gives
            // false.
            var test = false;
            if (prevButton != null &&
                prevButton.ButtonMessage == e.ButtonMessage &&
                prevButton.EventType == ButtonNotifyEventKind.PushButton &&
                e.EventType == ButtonNotifyEventKind.ReleaseButton)
            {
                test = true;
            }
            return test;
        }

        private bool IsEnableExcute(ButtonEventArgs e)
        {
            var test = true;
            // Dialog and VoiceRecognition block every button. The second clause also blocks the
            // release of a press that began in the previous mode. Example: a push in Dialog, then
            // ModuleType set to MainWindow, then the release. prevModule is Dialog, modeChanged is
            // true and IsSameButton holds, so the release is dropped instead of running in the new
            // mode.
            if (module == PlayButtonEventOperation.Module.Dialog ||
                (prevModule == PlayButtonEventOperation.Module.Dialog && modeChanged && IsSameButton(e)))
            {
                test = false;
            }
            else if (module == PlayButtonEventOperation.Module.VoiceRecognition ||
                (prevModule == PlayButtonEventOperation.Module.VoiceRecognition && modeChanged && IsSameButton(e)))
            {
                test = false;
            }
            else if (module == PlayButtonEventOperation.Module.MainWindow ||
                (prevModule == PlayButtonEventOperation.Module.MainWindow && modeChanged && IsSameButton(e)))
            {
                // While the main window is active, only the custom keys, the four foot switch
                // pedals and the converted commands get through. The one exception is the
                // new-dictation button on a POCKET_DICT device.
                if (e.ButtonMessage != ButtonNotifyButtonKind.ButtonFuncA &&
                    e.ButtonMessage != ButtonNotifyButtonKind.ButtonFuncB &&
                    e.ButtonMessage != ButtonNotifyButtonKind.ButtonFuncC &&
                    e.ButtonMessage != ButtonNotifyButtonKind.ButtonFootSwitchRew &&
                    e.ButtonMessage != ButtonNotifyButtonKind.ButtonFootSwitchListen &&
                    e.ButtonMessage != ButtonNotifyButtonKind.ButtonFootSwitchFF &&
                    e.ButtonMessage != ButtonNotifyButtonKind.ButtonFootSwitchTop &&
                    e.ButtonMessage != ButtonNotifyButtonKind.EV_BUTTON_DVR_COMMAND)
                {
                    // Example: ButtonNew from a MinozaDVR passes in MainWindow. ButtonNew from any
                    // other device type, or ButtonPlay from any device, is blocked.
                    if (!(e.ButtonMessage == ButtonNotifyButtonKind.ButtonNew && kind == DeviceTypeKind.MinozaDVR))
                    {
                        test = false;
                    }
                }
            }
            // Cleared on every call, whether blocked or not, so only the first button event after
            // a mode change is compared with the previous mode.
            modeChanged = false;
            return test;
        }

        /// <summary>
        /// デバイスでボタンを押された時のイベント
        /// </summary>
        /// <param name="sender">デバイス</param>
        /// <param name="e">ボタンイベント情報</param>
        private void device_ButtonEventNotify(object sender, ButtonEventArgs e)
        {
            Log.Output(Log.LogType.Info, nameof(DeviceButtonEventOperation), nameof(device_ButtonEventNotify), "ボタンの種類({0})、ボタンの状態({1})。", e.ButtonMessage, e.EventType);

            // The converter is told which window is active. Modes other than MainWindow and
            // DirectRecording convert as Unknown.
            var operationWindow = EventOperationWindow.Unknown;
            if (module == PlayButtonEventOperation.Module.MainWindow)
            {
                operationWindow = EventOperationWindow.MainWindow;
            }
            else if (module == PlayButtonEventOperation.Module.DirectRecording)
            {
                operationWindow = EventOperationWindow.DirectRecordingWindow;
            }

            // A copy is made so the converted button kind can replace the raw one without changing
            // the device's event object.
            ButtonEventArgs buttonInfo = new ButtonEventArgs(e.ButtonMessage, e.EventType, e.ModifierKeysInfo);
            if (this.buttonEventConverter == null)
            {
                this.buttonEventConverter = DeviceButtonEventConverter.GetInstance();
            }
            // sender must be a Device; the cast throws for anything else.
            var dev = (Device)sender;
            ConvertedButtonEvent convertedButton = null;
            // The result is read on the next line without a null check, so the converter must
            // return an object for every event.
            convertedButton = buttonEventConverter.ConvertDeviceButtonEvent(dev, e, operationWindow);
            if (e.ButtonMessage != convertedButton.MessageType)
            {
                buttonInfo.ButtonMessage = convertedButton.MessageType;
            }
            
            // Order matters here. The filter compares against the previous event before prevButton
            // is overwritten. prevButton is updated even when the event is blocked, so the release
            // of a blocked push can still be paired with it.
            bool isEnableExecute = IsEnableExcute(buttonInfo);
            prevButton = buttonInfo;
            if (!isEnableExecute) return;

            switch (buttonInfo.ButtonMessage)
            {
                case ButtonNotifyButtonKind.ButtonStop:
                    // Physical buttons pass functionButton false. Slider-type devices therefore
                    // get the whole press on push, and play is ignored during playback when a stop
                    // button exists.
                    ExcuteStopButtonFunction(this, buttonInfo.EventType, false);
                    break;
                case ButtonNotifyButtonKind.ButtonPlay:
                    ExcutePlayButtonFunction(this, buttonInfo.EventType, false);
                    break;
                case ButtonNotifyButtonKind.ButtonRew:
                    // Uses the two-argument overloads, so physical rewind and fast-forward buttons
                    // keep double-press jumping.
                    ExcuteRewButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonFF:
                    ExcuteFFButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonRec:
                    // Physical record passes false, which selects slider-style handling on
                    // slider-type devices.
                    ExcuteRecButtonFunction(this, buttonInfo.EventType, false);
                    break;
                case ButtonNotifyButtonKind.ButtonErase:
                    // Erase is passed on to the host through EraseEvent rather than to the player.
                    ExcuteEraseButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonIndex:
                    ExcuteInsertIndexMarkButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonMenu:
                    ExcuteMenuButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonFolder:
                    ExcuteFolderButtonFunction(buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonDisplay:
                    ExcuteDisplayButtonFunction(buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonNew:
                    // In MainWindow mode this case is reached only from a MinozaDVR, because
                    // IsEnableExcute blocks ButtonNew from other devices there.
                    ExcuteNewDictationButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonRev:
                    ExcuteRevButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonVolumeDown:
                    ExcuteVolumeDownButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonVolumeUp:
                    ExcuteVolumeUpButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonFuncA:
                    ExcuteCustomAButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonFuncB:
                    ExcuteCustomBButtonFunction(this, buttonInfo.EventType);
                    break;
                // The foot switch pedals carry their real action in the converted
                // command ID and parameter, not in the button kind.
                case ButtonNotifyButtonKind.ButtonFootSwitchRew:
                case ButtonNotifyButtonKind.ButtonFootSwitchListen:
                case ButtonNotifyButtonKind.ButtonFootSwitchFF:
                case ButtonNotifyButtonKind.ButtonFootSwitchTop:
                    if (convertedButton != null)
                    {
                        // CommandParameter carries the speed or noise level for the pedal commands
                        // that use it; the other pedal commands ignore it.
                        this.ExecuteFootSwitchButtonFunction(
                            convertedButton.CommandID,
                            convertedButton.CommandParameter,
                            buttonInfo.EventType
                            );
                    }
                    break;
                case ButtonNotifyButtonKind.ButtonFuncC:
                    ExcuteCustomCButtonFunction(this, buttonInfo.EventType);
                    break;

                case ButtonNotifyButtonKind.ButtonPriority:
                    // The priority and insert buttons act only in DirectRecording, and insert
                    // switching is also refused while recording.
                    ExcuteSwitchPriorityButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonInsert:
                    ExcuteSwitchInsertAndOverWriteButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonMouseL:
                    ExcuteMouseLButtonFunction(buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonMouseR:
                    ExcuteMouseRButtonFunction(buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonMouseW:
                    ExcuteMouseWButtonFunction(buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonScrollDown:
                    ExcuteScrollDownButtonFunction(this, buttonInfo.EventType);
                    break;
                case ButtonNotifyButtonKind.ButtonScrollUp:
                    ExcuteScrollUpButtonFunction(this, buttonInfo.EventType);
                    break;
                // A converted command is routed through the application command table rather than a
                // fixed handler.
                case ButtonNotifyButtonKind.EV_BUTTON_DVR_COMMAND:
                    if (convertedButton != null)
                    {
                        this.ExcuteApplicationButtonFunction(buttonInfo.EventType, convertedButton.CommandID);
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
        }
    }
}
