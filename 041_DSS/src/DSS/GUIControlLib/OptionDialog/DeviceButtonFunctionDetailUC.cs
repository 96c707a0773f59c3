/*
 * Lets the user choose which command each of three programmable device buttons runs in three
 * contexts: a main window grid, a direct recording window grid and a voice recognition list.
 * Display labels come from three int-keyed dictionaries built once at construction, and
 * keyboardCommandSettingList pairs each UserSettingsKeyboardDetailUC.KeyboardCommand with the
 * OptionManagement.KeyboardCommand number stored in the cache. SetControls builds the grid columns
 * and rows once. LoadOptions narrows the choices to commands that have an assignable keyboard
 * entry, finds the button-function element in cacheDevice and copies its uiF1 to uiF3 values into
 * rows 0 to 2. WriteBackOptions runs the reverse path: it turns each shown label back into a
 * cached number, stores the element under its original key and passes the device to
 * CacheOptionManager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using DSS.GUIResourceLib;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceButtonFunctionDetailUC : SettingDetailUC
    {
        /// <summary>
        /// Button-function element that LoadOptions finds in cacheDevice.hstElementList. It is
        /// reset to null at each load and stays null when the device has no such element, and
        /// WriteBackOptions then writes nothing.
        /// </summary>
        OptionManagement.CfgDvElmtButtonFunction cacheDeviceButtonFunction = null;
        /// <summary>
        /// Hashtable key that cacheDeviceButtonFunction was read under. WriteBackOptions stores the
        /// edited element back under this same key, so the key must come from the same LoadOptions
        /// pass as the element.
        /// </summary>
        string casheElementKey = "";
        /// <summary>
        /// Main window labels keyed by a UserSettingsKeyboardDetailUC.KeyboardCommand value cast to
        /// int. Saving maps a label back to its key by text comparison, so labels must stay
        /// distinct here or the first matching pair in enumeration wins.
        /// </summary>
        private Dictionary<int, String> _dicMainWindowCommand = null;
        /// <summary>
        /// Direct recording labels, keyed and looked up the same way as the main window dictionary
        /// but filled and filtered independently, so one command can be offered in one context and
        /// not in the other.
        /// </summary>
        private Dictionary<int, String> _dicDirectRecordingWindowCommand = null;
        /// <summary>
        /// Voice recognition labels. Unlike the other two dictionaries, most of its keys are
        /// OptionManagement.KeyboardCommand values, while the None key comes from the
        /// UserSettingsKeyboardDetailUC enum.
        /// </summary>
        private Dictionary<int, String> _dicVoiceRecognitionWindowCommand = null;
        /// <summary>
        /// Filtered combo column built by SetAssignMainWndCommand on each load. Once it exists,
        /// GetSelectStringFromSpecifyMainCommand shows 無効 for any stored command whose label is not
        /// among its items.
        /// </summary>
        private DataGridViewComboBoxColumn mainCommandComboBoxColumn = null;
        /// <summary>
        /// Direct recording counterpart of mainCommandComboBoxColumn, rebuilt by
        /// SetAssignDirectRecWndCommand and used by GetSelectStringFromSpecifyDirectRecWinCommand
        /// as its filter.
        /// </summary>
        private DataGridViewComboBoxColumn directRecCommandComboBoxColumn = null;
        /// <summary>
        /// Translation table between the command values used as dictionary keys and the numbers
        /// held in the cache. Every conversion in both directions walks it linearly, and each
        /// application command appears in it once, so each lookup finds at most one entry.
        /// </summary>
        private KeyboardCommandSettingClass[] keyboardCommandSettingList = null;
        private DeviceSettingUC.DeviceType deviceType = DeviceSettingUC.DeviceType.DS5000;  //NotificationSettingUCの中から本クラスをオブジェクト生成している場合、DeviceSettingUC.DeviceType.DS5000で引き渡されてくる
        /// <summary>
        /// Command numbers that may currently be shown in the voice recognition list.
        /// SetAssignVoiceRecognitionWndCommand rebuilds it on each load, and it stays empty until
        /// the first load, so until then every VR lookup falls back to 無効.
        /// </summary>
        private List<uint> arrAvailableCommandInVRWindow = new List<uint>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceButtonFunctionDetailUC()
        {
            // Creates the designer controls. The dictionaries built next hold only strings and
            // numbers, and SetControls later fills the grids and the list from them.
            InitializeComponent();

            // Builds the three label dictionaries and the command map once per instance. Every
            // later lookup indexes these collections without a null check, so they must exist
            // before any load or save runs.
            InitializeDeviceButtonFunctionDetailUC();
        }

        /// <summary>
        /// DeviceButtonFunctionDetailUCクラスの初期化処理
        /// </summary>
        private void InitializeDeviceButtonFunctionDetailUC()
        {
            //メインウィンドウで選択表示するコマンド名：HashKey = OptionManagement.KeyboardCommand
            _dicMainWindowCommand = new Dictionary<int, string>(); _dicMainWindowCommand.Clear();
            // Dictionary.Add throws ArgumentException on a repeated key, so listing a command
            // twice here fails while the control is being constructed. SetControls adds the combo
            // items by enumerating this dictionary.
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.NewDictation, Glossary.GetString(1089));//新規口述
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.EditDictation, Glossary.GetString(1839));//口述文の編集
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.HotkeysOnOff, Glossary.GetString(1113));//ホットキーのオン/オフ
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.PropertyView, Glossary.GetString(1840));//直接プロパティ画面表示
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.DownlowdAll, Glossary.GetString(1021));//全てダウンロード

            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.PlayStop, Glossary.GetString(1792));//再生開始/停止
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.Stop, Glossary.GetString(1140));//停止
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.FastForward, Glossary.GetString(1828));//早送り
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.Rewind, Glossary.GetString(1829));//早戻し
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.JumpToTop, Glossary.GetString(1830));//最初に戻す
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.JumpToEnd, Glossary.GetString(1831));//最後に進める
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.PreviousVerbalComment, Glossary.GetString(1832));//直前の音声コメント
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.NextVerbalComment, Glossary.GetString(1833));//直後の音声コメント
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.SpeedDown, Glossary.GetString(1789));//再生速度を下げる
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.SpeedUp, Glossary.GetString(1788));//再生速度を上げる

            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.VolumeDown, Glossary.GetString(1800));//音量を下げる
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.VolumeUp, Glossary.GetString(1799));//音量をあげる
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.ToneDown, Glossary.GetString(1796));//音質を下げる
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.ToneUp, Glossary.GetString(1795));//音質をあげる
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.NoiseCancellationLevel, Glossary.GetString(1798));//雑音抑制

            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.PreviousIndexMark, Glossary.GetString(1797));//前のインデックスマーク位置へ移動
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.NextIndexMark, Glossary.GetString(1834));//次のインデックスマーク位置へ移動
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.InsertIndexMark, Glossary.GetString(1835));//インデックスマークの挿入
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.DeleteIndexMark, Glossary.GetString(1836));//インデックスマークの削除
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.DictationInstructionCommentMode, Glossary.GetString(1837));//口述指示モード

            // The None entry is the fallback label for every GetSelectString method. Those methods
            // index it directly, so removing it would make them throw KeyNotFoundException.
            _dicMainWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.None, Glossary.GetString(1736));//無効


            //直接入力ウィンドウで選択表示するコマンド名：HashKey = OptionManagement.KeyboardCommand
            _dicDirectRecordingWindowCommand = new Dictionary<int, string>(); _dicDirectRecordingWindowCommand.Clear();
            // Several keys here also appear in the main window dictionary with the same labels.
            // Each dictionary is still filtered and looked up on its own, so a shared command
            // keeps separate state per window.
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.NewDictation, Glossary.GetString(1089));//新規口述//plug特別版対応
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.Record, Glossary.GetString(1793));//録音
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.RecordVerbalComment, Glossary.GetString(1794));//音声コメント録音
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.InsertIndexMark, Glossary.GetString(1835));//インデックスマークの挿入
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.DictationInstructionCommentMode, Glossary.GetString(1837));//口述指示モード
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.DeleteIndexMark, Glossary.GetString(1836));//インデックスマークの削除
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.SendNotsendFinishedDictation, Glossary.GetString(1786));//完了原稿のアップ切替
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.PendingDictation, Glossary.GetString(1781));//処理中原稿に格納
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.FinishDictation, Glossary.GetString(1838));//口述完了
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchBetweenConferenceAndDictation, Glossary.GetString(1791));//会議モードと口述モードの切替
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchBetweenHighAndNormalPriority, Glossary.GetString(1784));//高優先/通常優先切替
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.Undo, Glossary.GetString(1013));//アンドゥ
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.Redo, Glossary.GetString(1136));//リドゥ
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.DeleteInstructionComment, Glossary.GetString(1119));//口述指示コメント削除
            // The None entry again serves as the fallback label for
            // GetSelectStringFromSpecifyDirectRecWinCommand and must stay in this dictionary.
            _dicDirectRecordingWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.None, Glossary.GetString(1736));//無効

            //VR操作で選択表示するコマンド名：HashKey = OptionManagement.KeyboardCommand
            _dicVoiceRecognitionWindowCommand = new Dictionary<int, string>(); _dicVoiceRecognitionWindowCommand.Clear();
            // The keys are OptionManagement.KeyboardCommand values, but
            // GetSelectStringFromSpecifyVoiceRecognitionWinCommand and the save conversion compare
            // them with UserSettingsKeyboardDetailUC.KeyboardCommand values cast to int. An entry
            // is matched only where both enums give the command the same number.
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcSendForCorrection, Glossary.GetString(2294));//訂正依頼に送付
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcShowCorrectionDialog, Glossary.GetString(2295));//訂正ウィンドウ
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcShowSpellDialog, Glossary.GetString(2296));//Spell ウィンドウ
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcTrainWord, Glossary.GetString(2297));//ワード訓練ウィンドウ
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcAddNewWord, Glossary.GetString(2298));//新規ワード追加ウィンドウ
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcWizard, Glossary.GetString(2299));//設定ウィザード
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcCopyToClipboard, Glossary.GetStringTrimAccesskey(2409));//コピーウィンドウ
            // None is taken from the UserSettingsKeyboardDetailUC enum because that is the key the
            // VR fallback lookup uses. An OptionManagement value here would make that indexer
            // throw KeyNotFoundException unless the numbers happen to coincide.
            _dicVoiceRecognitionWindowCommand.Add((int)UserSettingsKeyboardDetailUC.KeyboardCommand.None, Glossary.GetString(1736));//無効

            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcNewMacro, Glossary.GetString(2465));//コマンド作成
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcNormalMode, Glossary.GetString(2466));//クイック訂正モードに切り替える
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcDictationMode, Glossary.GetString(2467));//通常モードに切り替える
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcCommandMode, Glossary.GetString(2468));//コマンドモードに切り替える
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcNumberMode, Glossary.GetString(2469));//数字モードに切り替える
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcSpelling, Glossary.GetString(2470));//スペルモードに切り替える

            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcNextField, Glossary.GetString(2471));//カーソルの位置をデリミタの後ろに移動させる
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcPreviousField, Glossary.GetString(2472));//カーソルの位置をデリミタの前に移動させる
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcClearFieldDelimiters, Glossary.GetString(2473));//フィールドデリミタをクリア
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcCapitalizeWord, Glossary.GetString(2474));//単語の先頭を大文字に
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcCompoundWords, Glossary.GetString(2475));//コンパウンドワード
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcSleepOn, Glossary.GetString(2476));//システムのスリープ状態への移行

            //マクロ1～10：HashKey = OptionManagement.KeyboardCommand
            string macroFormat = Glossary.GetString(2463);//{0}を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro1 , string.Format(macroFormat, 1));//マクロ1を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro2 , string.Format(macroFormat, 2));//マクロ2を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro3 , string.Format(macroFormat, 3));//マクロ3を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro4 , string.Format(macroFormat, 4));//マクロ4を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro5 , string.Format(macroFormat, 5));//マクロ5を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro6 , string.Format(macroFormat, 6));//マクロ6を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro7 , string.Format(macroFormat, 7));//マクロ7を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro8 , string.Format(macroFormat, 8));//マクロ8を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro9 , string.Format(macroFormat, 9));//マクロ9を起動
            _dicVoiceRecognitionWindowCommand.Add((int)OptionManagement.KeyboardCommand.kcMacro10, string.Format(macroFormat, 10));//マクロ10を起動


            // Each entry links the command used as a dictionary key with the number written to the
            // cache. The save path goes label, dictionary key, entry, cache number. The load path
            // goes cache number, entry, label. A command in a dictionary but missing here is never
            // offered by the SetAssign methods, and on save it converts to the numeric None
            // fallback.
            keyboardCommandSettingList = new KeyboardCommandSettingClass[]{
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.BackToTheMainWindow,OptionManagement.KeyboardCommand.kcBackToMainWindow),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.ChangeSavingFolder,OptionManagement.KeyboardCommand.kcChangeSavingFolder),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.DeleteIndexMark,OptionManagement.KeyboardCommand.kcIndexMarkDelete),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.DeleteInstructionComment,OptionManagement.KeyboardCommand.kcInstructionDelete),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.DictationInstructionCommentMode,OptionManagement.KeyboardCommand.kcVcModeToggle),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.DownlowdAll,OptionManagement.KeyboardCommand.kcDownloadAll),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.EditDictation,OptionManagement.KeyboardCommand.kcEditDictation),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.FastForward,OptionManagement.KeyboardCommand.kcFowardLarge),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.FinishDictation,OptionManagement.KeyboardCommand.kcRecFinish),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.HotkeysOnOff,OptionManagement.KeyboardCommand.kcToggleHotKeys),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.InsertIndexMark,OptionManagement.KeyboardCommand.kcIndexMarkInsert),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.JumpToEnd,OptionManagement.KeyboardCommand.kcJumpToEnd),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.JumpToTop,OptionManagement.KeyboardCommand.kcJumpToTop),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.NewDictation,OptionManagement.KeyboardCommand.kcNewDictation),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.NextIndexMark,OptionManagement.KeyboardCommand.kcIndexMarkNext),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.NextVerbalComment,OptionManagement.KeyboardCommand.kcReviewNextComment),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.NoiseCancellationLevel,OptionManagement.KeyboardCommand.kcNoiseReductionLevel),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.None,OptionManagement.KeyboardCommand.kcInvalid),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.PendingDictation,OptionManagement.KeyboardCommand.kcRecPending),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.PlayStop,OptionManagement.KeyboardCommand.kcPlayStop),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.PreviousIndexMark,OptionManagement.KeyboardCommand.kcIndexMarkPrevious),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.PreviousVerbalComment,OptionManagement.KeyboardCommand.kcReviewPrevComment),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.PropertyView,OptionManagement.KeyboardCommand.kcViewPropertySheet),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.Record,OptionManagement.KeyboardCommand.kcRecToggleRecord),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.RecordVerbalComment,OptionManagement.KeyboardCommand.kcRecVCStartStop),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.Redo,OptionManagement.KeyboardCommand.kcEditRedo),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.Rewind,OptionManagement.KeyboardCommand.kcRewindLarge),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SendNotsendFinishedDictation,OptionManagement.KeyboardCommand.kcRecSendToggle),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SpeedDown,OptionManagement.KeyboardCommand.kcSpeedDecrease),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SpeedUp,OptionManagement.KeyboardCommand.kcSpeedIncrease),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.StartTranscription,OptionManagement.KeyboardCommand.kcEditStartDictation),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.Stop,OptionManagement.KeyboardCommand.kcStop),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchBetweenConferenceAndDictation,OptionManagement.KeyboardCommand.kcRecToggleConf),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchBetweenHighAndNormalPriority,OptionManagement.KeyboardCommand.kcRecToggleUrgent),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchBetweenInsertAndOverwriteMode,OptionManagement.KeyboardCommand.kcToggleInsertOverwrite),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchPlaybackViewMode,OptionManagement.KeyboardCommand.kcPlaybackModeToggle),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchRemainLengthIndication,OptionManagement.KeyboardCommand.kcDisplayProgrammableButtonToggle),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.ToneDown,OptionManagement.KeyboardCommand.kcToneDecrease),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.ToneUp,OptionManagement.KeyboardCommand.kcToneIncrease),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.Undo,OptionManagement.KeyboardCommand.kcEditUndo),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.VolumeDown,OptionManagement.KeyboardCommand.kcVolumeDecrease),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.VolumeUp,OptionManagement.KeyboardCommand.kcVolumeIncrease),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SendForCorrection,OptionManagement.KeyboardCommand.kcSendForCorrection),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.ShowCorrectionDialog,OptionManagement.KeyboardCommand.kcShowCorrectionDialog),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.ShowSpellDialog,OptionManagement.KeyboardCommand.kcShowSpellDialog),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.TrainWord,OptionManagement.KeyboardCommand.kcTrainWord),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.AddNewWord,OptionManagement.KeyboardCommand.kcAddNewWord),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.StartDragonAudioSetupWizard,OptionManagement.KeyboardCommand.kcWizard),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.CopyToClipboard_VR,OptionManagement.KeyboardCommand.kcCopyToClipboard),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.CreateNewCommand,OptionManagement.KeyboardCommand.kcNewMacro),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchToNormalMode,OptionManagement.KeyboardCommand.kcNormalMode),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchToDictationMode,OptionManagement.KeyboardCommand.kcDictationMode),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchToCommandMode,OptionManagement.KeyboardCommand.kcCommandMode),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchToNumbersMode,OptionManagement.KeyboardCommand.kcNumberMode),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchToSpellMode,OptionManagement.KeyboardCommand.kcSpelling),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.NextField,OptionManagement.KeyboardCommand.kcNextField),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.PreviousField,OptionManagement.KeyboardCommand.kcPreviousField),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.ClearFieldDelimiters,OptionManagement.KeyboardCommand.kcClearFieldDelimiters),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.CapitalizeWord,OptionManagement.KeyboardCommand.kcCapitalizeWord),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.CompoundWords,OptionManagement.KeyboardCommand.kcCompoundWords),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.MicrophoneSleepOn, OptionManagement.KeyboardCommand.kcSleepOn),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand1,OptionManagement.KeyboardCommand.kcMacro1),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand2,OptionManagement.KeyboardCommand.kcMacro2),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand3,OptionManagement.KeyboardCommand.kcMacro3),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand4,OptionManagement.KeyboardCommand.kcMacro4),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand5,OptionManagement.KeyboardCommand.kcMacro5),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand6,OptionManagement.KeyboardCommand.kcMacro6),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand7,OptionManagement.KeyboardCommand.kcMacro7),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand8,OptionManagement.KeyboardCommand.kcMacro8),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand9,OptionManagement.KeyboardCommand.kcMacro9),
                new KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand.UserCommand10,OptionManagement.KeyboardCommand.kcMacro10)
            };

            // Resets the device type on every initialization. The DeviceType setter can change it
            // afterwards, and only lnkAssign_LinkClicked reads it.
            deviceType = DeviceSettingUC.DeviceType.DS5000;

        }

        /// <summary>
        /// コントロールの表示言語と値を設定
        /// </summary>
        private void SetControls()
        {
            // The column count works as an already-built flag. After the first call each grid
            // holds two columns, so later calls return at once and keep headers, rows and the
            // user's choices.
            if (mainWindowDataGridView.Columns.Count > 0)
            {
                //dgrdButtonFunctionの列数が0以上の時は処理終了（各コントロールは設定ずみと判定）
                return;
            }

            // Raised because each default value written into a cell below fires CellValueChanged,
            // which calls ApplySetting.
            _blnDataLoading = true;
            //説明文
            lblInformation.Text = Glossary.GetString(1670);
            //デバイスオプション\DSシリーズ機器へのDSS Player Plus割当てへ
            lnkAssign.Text = Glossary.GetString(1667);

            grpMainWindow.Text = Glossary.GetString(1671);
            grpDirectRecording.Text = Glossary.GetString(1669);
            grpVoiceRecognition.Text = Glossary.GetString(1538);//Voice Recognition

            // Column 0 shows the fixed button caption and is read-only. Column 1 is the editable
            // combo. SetAssignMainWndCommand later replaces column 1 by index, so this order must
            // not change.
            mainWindowDataGridView.Columns.Clear();
            DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
            c1.HeaderText = Glossary.GetString(1624);//ボタン
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.ReadOnly = true;
            mainWindowDataGridView.Columns.Add((DataGridViewColumn)c1);
            // At first this column offers every main window label. LoadOptions later swaps it for
            // a column that holds only the assignable commands plus 無効.
            DataGridViewComboBoxColumn c2 = new DataGridViewComboBoxColumn();
            c2.HeaderText = Glossary.GetString(1668);//機能
            c2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            c2.SortMode = DataGridViewColumnSortMode.NotSortable;
            foreach (KeyValuePair<int, string> pair in _dicMainWindowCommand)
            {
                c2.Items.Add(pair.Value);
            }
            mainWindowDataGridView.Columns.Add((DataGridViewColumn)c2);

            // Same two-column layout as the main window grid, with column 1 later replaced by
            // SetAssignDirectRecWndCommand.
            directRecordingWindowDataGridView.Columns.Clear();
            DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
            c3.HeaderText = Glossary.GetString(1624);//ボタン
            c3.SortMode = DataGridViewColumnSortMode.NotSortable;
            c3.ReadOnly = true;
            directRecordingWindowDataGridView.Columns.Add((DataGridViewColumn)c3);
            DataGridViewComboBoxColumn c4 = new DataGridViewComboBoxColumn();
            c4.HeaderText = Glossary.GetString(1668);//機能
            c4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            c4.SortMode = DataGridViewColumnSortMode.NotSortable;
            foreach (KeyValuePair<int, string> pair in _dicDirectRecordingWindowCommand)
            {
                c4.Items.Add(pair.Value);
            }
            directRecordingWindowDataGridView.Columns.Add((DataGridViewColumn)c4);

            // ＶＲ操作
            lvwVoiceRecognition.Columns.Clear();
            // The widths 101 and 375 add up to 476 pixels, which fits inside the 496-pixel list
            // width set in the designer.
            lvwVoiceRecognition.Columns.Add(Glossary.GetString(1624), 101, HorizontalAlignment.Left);//ボタン
            // The second column uses a button-capable header whose ItemButtonClick goes to
            // ListViewEx_ItemButtonClick. VR choices are plain subitem text rather than combo
            // cells.
            ListViewButtonColumnHeader headerVR = new ListViewButtonColumnHeader();
            headerVR.Width = 375;
            headerVR.Text = Glossary.GetString(1668);//機能
            headerVR.ItemButtonClick += new ItemButtonClickEventHandler(ListViewEx_ItemButtonClick);
            lvwVoiceRecognition.Columns.Add(headerVR);

            // Rows 0, 1 and 2 stand for the three buttons and map to uiF1, uiF2 and uiF3 on both
            // load and save. Those paths index the rows directly, so the grid needs at least these
            // three rows.
            mainWindowDataGridView.Rows.Add(3);
            mainWindowDataGridView.Rows[0].Cells[0].Value = Glossary.GetString(1650);//Program１
            // The defaults are taken from the same dictionary as the combo items, so each one
            // equals an item exactly. Any default key must exist in the dictionary or the indexer
            // throws KeyNotFoundException.
            mainWindowDataGridView.Rows[0].Cells[1].Value = _dicMainWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.NewDictation];//ここで作成した辞書を使用している
            mainWindowDataGridView.Rows[1].Cells[0].Value = Glossary.GetString(1651);//Program２
            mainWindowDataGridView.Rows[1].Cells[1].Value = _dicMainWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.EditDictation];
            mainWindowDataGridView.Rows[2].Cells[0].Value = Glossary.GetString(1652);//Program３
            mainWindowDataGridView.Rows[2].Cells[1].Value = _dicMainWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.None];

            directRecordingWindowDataGridView.Rows.Add(3);
            directRecordingWindowDataGridView.Rows[0].Cells[0].Value = Glossary.GetString(1650);//Program１
            // The direct recording defaults come from _dicDirectRecordingWindowCommand and follow
            // the same key rule as the main window defaults.
            directRecordingWindowDataGridView.Rows[0].Cells[1].Value = _dicDirectRecordingWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.InsertIndexMark];
            directRecordingWindowDataGridView.Rows[1].Cells[0].Value = Glossary.GetString(1651);//Program２
            directRecordingWindowDataGridView.Rows[1].Cells[1].Value = _dicDirectRecordingWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.SwitchBetweenHighAndNormalPriority];
            directRecordingWindowDataGridView.Rows[2].Cells[0].Value = Glossary.GetString(1652);//Program３
            directRecordingWindowDataGridView.Rows[2].Cells[1].Value = _dicDirectRecordingWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.RecordVerbalComment];

            // The same three captions as the grid rows, so the VR list labels its buttons
            // identically.
            string[] arrButtonCaption = new string[] {Glossary.GetString(1650), Glossary.GetString(1651), Glossary.GetString(1652) };
            for (int i = 0; i < 3; i++)
            {
                ListViewItem itm = new ListViewItem();
                itm.Text = arrButtonCaption[i];
                // Adding an empty second subitem guarantees that SubItems[1] exists, because load
                // and save index it for each of the three items. Empty text saves as the None
                // fallback.
                itm.SubItems.Add(string.Empty);         // ＶＲ操作
                lvwVoiceRecognition.Items.Add(itm);
            }

            // The link is visible by default. Only when the parent is exactly a DeviceSettingUC
            // does its isOptionDialog flag decide. A subclass of DeviceSettingUC fails the GetType
            // equality test and keeps the link visible.
            bool Visible = true;
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                Visible = ((DeviceSettingUC)parentSettingUC).isOptionDialog;//リンク表示切り替え
            }
            
            lnkAssign.Visible = Visible;

            //子供のコントロールにロック状態変更時に通知する関数を設定する。
            AddLockCheckedEvent(this.Controls);
            // The flag is cleared only here. The early return at the top never sets it, so no
            // reset is needed on that path.
            _blnDataLoading = false;
        }

        /// <summary>
        /// 画面の設定値を保持する
        /// </summary>
        /// <returns>成功時：True、失敗時：False</returns>
        public override bool WriteBackOptions()
        {
            // If the base check fails, the method stops before any cached value is changed.
            if (!base.WriteBackOptions())
                return false;

            // The result stays false when there is no device, no button-function element or no
            // CacheOptionManager. A device without the element therefore reports failure on
            // write-back.
            bool retVal = false;

            // Both cache objects must be present. The grid values are copied into the element
            // first, and the element is then placed back into the device.
            if (cacheDevice != null && cacheDeviceButtonFunction != null)
            {
                //コントロールの値からキャッシュオブジェクトに必要なパラメータを取り出す
                this.SetDataToCacheDeviceButtonFunction();

                //キャッシュクラスに戻す
                Hashtable hstNotificationLedX = cacheDevice.hstElementList;
                hstNotificationLedX[casheElementKey] = cacheDeviceButtonFunction;//元々のキーを指定して上げ直さないと新しいプロパティとしてAddされてしまい、取り出しに失敗する
                // Assigning the table back through the property keeps the update whether
                // hstElementList returns the stored table itself or a copy of it.
                cacheDevice.hstElementList = hstNotificationLedX;

                //キャッシュクラスに戻す
                if (CacheOptionManager != null)
                {
                    // Only OptionManagement.Return.SUCCESS counts as success. Any other return
                    // code makes the method return false, even though the element in cacheDevice
                    // has already been updated.
                    retVal = (CacheOptionManager.SetCfgDvDevice(cacheDevice) == OptionManagement.Return.SUCCESS) ? true : false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// コントロールの値からキャッシュオブジェクトに必要なパラメータを取り出す
        /// </summary>
        private void SetDataToCacheDeviceButtonFunction()
        {
            // These guards match the ones in WriteBackOptions, so the method does nothing when no
            // element has been loaded.
            if (cacheDevice == null)
                return;

            if (cacheDeviceButtonFunction == null)
                return;

            // All edits go into these three objects, one per context. A field that is not written
            // below keeps the value that was read from the cache.
            OptionManagement.CfgDvBtnCommand cacheMainWindow = cacheDeviceButtonFunction.clsMainWindow;
            OptionManagement.CfgDvBtnCommand cacheDirectRecWindow = cacheDeviceButtonFunction.clsDirectRecordingWindow;
            OptionManagement.CfgDvBtnCommand cacheVoiceRecognition = cacheDeviceButtonFunction.clsVoiceRecognition;

            // A reused buffer that is reset to empty before each cell is read, so a null cell
            // cannot inherit the previous button's label.
            string dicKey = "";
            OptionManagement.KeyboardCommand cacheSepcifyCommand;

            // A section is written only when GetLockCondition returns false for its group and user
            // strings. For a locked section the cached uiF1 to uiF3 keep their loaded values,
            // whatever the grid shows.
            if (GetLockCondition(cacheDeviceButtonFunction.strMainWindowGroup, cacheDeviceButtonFunction.strMainWindowUser) == false)
            {
                //メインウィンドウのボタンとコマンドの割当の設定データをキャッシュオブジェクトに保持する

                dicKey = "";
                // A null cell gives an empty key, which matches no label and converts to the
                // numeric None fallback. One case is a cell left empty after the combo column was
                // replaced and no cached number matched it.
                if (mainWindowDataGridView.Rows[0].Cells[1].Value != null)
                {
                    dicKey = mainWindowDataGridView.Rows[0].Cells[1].Value.ToString();
                }
                cacheSepcifyCommand = GetCacheDataFromMainWndSelectString(dicKey);
                // The double cast passes the enum through int into the unsigned field. A negative
                // enum value would wrap to a large uint.
                cacheMainWindow.uiF1 = (uint)((int)cacheSepcifyCommand);

                dicKey = "";
                if (mainWindowDataGridView.Rows[1].Cells[1].Value != null)
                {
                    dicKey = mainWindowDataGridView.Rows[1].Cells[1].Value.ToString();
                }
                cacheSepcifyCommand = GetCacheDataFromMainWndSelectString(dicKey);
                cacheMainWindow.uiF2 = (uint)((int)cacheSepcifyCommand);

                dicKey = "";
                if (mainWindowDataGridView.Rows[2].Cells[1].Value != null)
                {
                    dicKey = mainWindowDataGridView.Rows[2].Cells[1].Value.ToString();
                }
                cacheSepcifyCommand = GetCacheDataFromMainWndSelectString(dicKey);
                cacheMainWindow.uiF3 = (uint)((int)cacheSepcifyCommand);
            }

            // Same rule for the direct recording section, using its own lock strings and its own
            // label dictionary for the reverse lookup.
            if (GetLockCondition(cacheDeviceButtonFunction.strDirectRecodingWindowGroup, cacheDeviceButtonFunction.strDirectRecodingWindowUser) == false)
            {
                //直接入力ウィンドウのボタンとコマンドの割当の設定データをキャッシュオブジェクトに保持する
                dicKey = "";
                if (directRecordingWindowDataGridView.Rows[0].Cells[1].Value != null)
                {
                    dicKey = directRecordingWindowDataGridView.Rows[0].Cells[1].Value.ToString();
                }
                cacheSepcifyCommand = GetCacheDataFromDirectRecWndSelectString(dicKey);
                cacheDirectRecWindow.uiF1 = (uint)((int)cacheSepcifyCommand);

                dicKey = "";
                if (directRecordingWindowDataGridView.Rows[1].Cells[1].Value != null)
                {
                    dicKey = directRecordingWindowDataGridView.Rows[1].Cells[1].Value.ToString();
                }
                cacheSepcifyCommand = GetCacheDataFromDirectRecWndSelectString(dicKey);
                cacheDirectRecWindow.uiF2 = (uint)((int)cacheSepcifyCommand);

                dicKey = "";
                if (directRecordingWindowDataGridView.Rows[2].Cells[1].Value != null)
                {
                    dicKey = directRecordingWindowDataGridView.Rows[2].Cells[1].Value.ToString();
                }
                cacheSepcifyCommand = GetCacheDataFromDirectRecWndSelectString(dicKey);
                cacheDirectRecWindow.uiF3 = (uint)((int)cacheSepcifyCommand);
            }

            // VR values are read from subitem text rather than cell values. Text that equals no VR
            // label converts to the numeric None fallback.
            if (GetLockCondition(cacheDeviceButtonFunction.strVoiceRecognitionGroup, cacheDeviceButtonFunction.strVoiceRecognitionUser) == false)
            {
                //DragonのＶＲ操作のボタンとコマンドの割当の設定データをキャッシュオブジェクトに保持する
                dicKey = "";
                if (!string.IsNullOrEmpty(lvwVoiceRecognition.Items[0].SubItems[1].Text))
                {
                    dicKey = lvwVoiceRecognition.Items[0].SubItems[1].Text;
                }
                cacheSepcifyCommand = GetCacheDataFromVoiceRecognitionWndSelectString(dicKey);
                cacheVoiceRecognition.uiF1 = (uint)((int)cacheSepcifyCommand);

                dicKey = "";
                if (!string.IsNullOrEmpty(lvwVoiceRecognition.Items[1].SubItems[1].Text))
                {
                    dicKey = lvwVoiceRecognition.Items[1].SubItems[1].Text;
                }
                cacheSepcifyCommand = GetCacheDataFromVoiceRecognitionWndSelectString(dicKey);
                cacheVoiceRecognition.uiF2 = (uint)((int)cacheSepcifyCommand);

                dicKey = "";
                if (!string.IsNullOrEmpty(lvwVoiceRecognition.Items[2].SubItems[1].Text))
                {
                    dicKey = lvwVoiceRecognition.Items[2].SubItems[1].Text;
                }
                cacheSepcifyCommand = GetCacheDataFromVoiceRecognitionWndSelectString(dicKey);
                cacheVoiceRecognition.uiF3 = (uint)((int)cacheSepcifyCommand);
            }
            // Assigning the three objects back makes the edits reach cacheDeviceButtonFunction
            // even if these properties return copies rather than shared objects.
            cacheDeviceButtonFunction.clsMainWindow        = cacheMainWindow;
            cacheDeviceButtonFunction.clsDirectRecordingWindow = cacheDirectRecWindow;
            cacheDeviceButtonFunction.clsVoiceRecognition  = cacheVoiceRecognition;
        }

        /// <summary>
        /// メインウィンドウ選択表示文字列からキャッシュオブジェクトに渡すデータに変換する
        /// </summary>
        /// <param name="selectString">メインウィンドウ選択表示文字列</param>
        /// <returns>キャッシュオブジェクトに渡すデータ</returns>
        private OptionManagement.KeyboardCommand GetCacheDataFromMainWndSelectString(string selectString)
        {
            //取得できない場合には無効で戻す
            OptionManagement.KeyboardCommand cacheKeyboardCommand = (OptionManagement.KeyboardCommand)((int)UserSettingsKeyboardDetailUC.KeyboardCommand.None);
            // If nothing matches, the result is the number of UserSettingsKeyboardDetailUC None
            // reinterpreted as an OptionManagement value. Choosing 無効 itself goes through the map
            // instead and yields kcInvalid. For example, the EditDictation label finds key
            // EditDictation, whose entry gives kcEditDictation.
            bool blnFind = false;
            foreach (KeyValuePair<int, string> pair in _dicMainWindowCommand)
            {
                // String.CompareTo compares with the current culture, and the first pair that
                // returns 0 is taken as the selected label.
                if (pair.Value.CompareTo(selectString) == 0)
                {
                    foreach (KeyboardCommandSettingClass setting in keyboardCommandSettingList)
                    {
                        if (pair.Key == (int)setting.appKeyboardCommand)
                        {
                            cacheKeyboardCommand = setting.cacheKeyboardCommand;
                            blnFind = true;
                            break;
                        }
                    }
                    // The scan stops only once a label has a map entry. A label with no entry lets
                    // the outer loop go on to later pairs with the same text.
                    if (blnFind)
                        break;
                }
            }
            return cacheKeyboardCommand;
        }

        /// <summary>
        /// 直接入力ウィンドウ選択表示文字列からキャッシュオブジェクトに渡すデータに変換する
        /// </summary>
        /// <param name="selectString">直接入力ウィンドウ選択表示文字列</param>
        /// <returns>キャッシュオブジェクトに渡すデータ</returns>
        private OptionManagement.KeyboardCommand GetCacheDataFromDirectRecWndSelectString(string selectString)
        {
            //取得できない場合には無効で戻す
            OptionManagement.KeyboardCommand cacheKeyboardCommand = (OptionManagement.KeyboardCommand)((int)UserSettingsKeyboardDetailUC.KeyboardCommand.None);
            bool blnFind = false;
            // The same two-step lookup as the main window version, run over the direct recording
            // labels.
            foreach (KeyValuePair<int, string> pair in _dicDirectRecordingWindowCommand)
            {
                if (pair.Value.CompareTo(selectString) == 0)
                {
                    foreach (KeyboardCommandSettingClass setting in keyboardCommandSettingList)
                    {
                        if (pair.Key == (int)setting.appKeyboardCommand)
                        {
                            cacheKeyboardCommand = setting.cacheKeyboardCommand;
                            blnFind = true;
                            break;
                        }
                    }
                    if (blnFind)
                        break;
                }
            }
            return cacheKeyboardCommand;
        }

        /// <summary>
        /// VR操作ウィンドウ選択表示文字列からキャッシュオブジェクトに渡すデータに変換する
        /// </summary>
        /// <param name="selectString">VR操作ウィンドウ選択表示文字列</param>
        /// <returns>キャッシュオブジェクトに渡すデータ</returns>
        private OptionManagement.KeyboardCommand GetCacheDataFromVoiceRecognitionWndSelectString(string selectString)
        {
            //取得できない場合には無効で戻す
            OptionManagement.KeyboardCommand cacheKeyboardCommand = (OptionManagement.KeyboardCommand)((int)UserSettingsKeyboardDetailUC.KeyboardCommand.None);
            bool blnFind = false;
            // The same lookup over the VR labels. The found key is compared with
            // setting.appKeyboardCommand cast to int, so a VR label converts only where the two
            // enums agree numerically.
            foreach (KeyValuePair<int, string> pair in this._dicVoiceRecognitionWindowCommand)
            {
                if (pair.Value.CompareTo(selectString) == 0)
                {
                    foreach (KeyboardCommandSettingClass setting in keyboardCommandSettingList)
                    {
                        if (pair.Key == (int)setting.appKeyboardCommand)
                        {
                            cacheKeyboardCommand = setting.cacheKeyboardCommand;
                            blnFind = true;
                            break;
                        }
                    }
                    if (blnFind)
                        break;
                }
            }
            return cacheKeyboardCommand;
        }

        /// <summary>
        /// プロファイル依存のコントロールの設定を行う
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Delegates to SetControls, which builds columns and rows only on its first call.
            this.SetControls();
        }

        /// <summary>
        /// コントロールの各値をセットアップ
        /// </summary>
        protected override void LoadOptions()
        {
            // Kept true while cells are filled so that the CellValueChanged calls triggered by the
            // code can be told apart from user edits.
            _blnDataLoading = true;      //データロード中のフラグを立てる

            // Rebuilds both combo columns and the VR availability list before any values are
            // placed, so the GetSelectString methods filter against the current assignable
            // commands. The replaced columns start empty and are refilled below.
            SetAssignCommand();

            // Cleared so that a device without a button-function element does not keep the
            // previous device's element for WriteBackOptions.
            cacheDeviceButtonFunction = null;

            if (cacheDevice == null)
            {
                _blnDataLoading = false;
                return;
            }

            //キャッシュオブジェクトからボタン機能情報を取ってくる
            foreach (DictionaryEntry deChild in cacheDevice.hstElementList)
            {
                // The test requires the exact type, so subclasses of CfgDvElmtButtonFunction are
                // skipped, and only the first match in Hashtable enumeration order is used.
                if (deChild.Value.GetType() == typeof(OptionManagement.CfgDvElmtButtonFunction))
                {
                    cacheDeviceButtonFunction = (OptionManagement.CfgDvElmtButtonFunction)deChild.Value;
                    casheElementKey = deChild.Key.ToString();
                    break;
                }
            }

            if (cacheDeviceButtonFunction != null)
            {
                //ボタン機能情報が見つかった場合
                //キャッシュオブジェクトからGUIにデータを配置する
                this.SetDataFromCacheDeviceButtonFunction();
                _blnDataLoading = false;//データロード中のフラグを戻す

            }
            else
            {
                // cacheDeviceButtonFunction stays null, so WriteBackOptions will later return
                // false and write nothing.
                Log.Output(Log.LogType.Error, "DeviceButtonFunctionDetailUC", "LoadOptions", string.Format("OptionManagerに/Device/{0}/ElementType=113のXML情報がない", DeviceName));
            }

            base.LoadOptions(); //ロック状態をコントロールに反映(base.LoadOptions()はロード中フラグをみている為、この位置でロック状態反映を行っている)
        }

        /// <summary>
        /// キャッシュオブジェクトからGUIにデータを配置する
        /// </summary>
        private void SetDataFromCacheDeviceButtonFunction()
        {
            if (cacheDevice == null)
                return;

            if (cacheDeviceButtonFunction == null)
                return;

            // These objects hold the three sets of cached numbers, and the loop below reads their
            // uiF1 to uiF3.
            OptionManagement.CfgDvBtnCommand cacheMainWindow = cacheDeviceButtonFunction.clsMainWindow;
            OptionManagement.CfgDvBtnCommand cacheDirectRecWindow = cacheDeviceButtonFunction.clsDirectRecordingWindow;
            OptionManagement.CfgDvBtnCommand cacheVoiceRecognition = cacheDeviceButtonFunction.clsVoiceRecognition;

            // A single pass over the map tests all nine button slots against each entry. A slot
            // whose number matches no entry keeps its current cell value or text. Example: a main
            // window uiF2 equal to kcEditDictation puts the EditDictation label into row 1 if the
            // filtered combo offers it, and 無効 otherwise.
            for (int i = 0; i < keyboardCommandSettingList.Length; i++)
            {
                if (cacheMainWindow.uiF1 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyMainCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    mainWindowDataGridView.Rows[0].Cells[1].Value = selectCommand;
                }

                if (cacheMainWindow.uiF2 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyMainCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    mainWindowDataGridView.Rows[1].Cells[1].Value = selectCommand;
                }

                if (cacheMainWindow.uiF3 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyMainCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    mainWindowDataGridView.Rows[2].Cells[1].Value = selectCommand;
                }


                // Direct recording slots use their own label lookup and filter, so a command
                // absent from that dictionary or that combo column shows 無効.
                if (cacheDirectRecWindow.uiF1 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyDirectRecWinCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    directRecordingWindowDataGridView.Rows[0].Cells[1].Value = selectCommand;
                }

                if (cacheDirectRecWindow.uiF2 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyDirectRecWinCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    directRecordingWindowDataGridView.Rows[1].Cells[1].Value = selectCommand;
                }

                if (cacheDirectRecWindow.uiF3 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyDirectRecWinCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    directRecordingWindowDataGridView.Rows[2].Cells[1].Value = selectCommand;
                }


                // VR slots are written as plain subitem text, filtered by
                // arrAvailableCommandInVRWindow instead of by a combo column.
                if (cacheVoiceRecognition.uiF1 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyVoiceRecognitionWinCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    lvwVoiceRecognition.Items[0].SubItems[1].Text = selectCommand;
                }

                if (cacheVoiceRecognition.uiF2 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyVoiceRecognitionWinCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    lvwVoiceRecognition.Items[1].SubItems[1].Text = selectCommand;
                }

                if (cacheVoiceRecognition.uiF3 == (uint)((int)keyboardCommandSettingList[i].cacheKeyboardCommand))
                {
                    string selectCommand = this.GetSelectStringFromSpecifyVoiceRecognitionWinCommand(keyboardCommandSettingList[i].appKeyboardCommand);
                    lvwVoiceRecognition.Items[2].SubItems[1].Text = selectCommand;
                }
            }

            // Uses the same group and user pairs that SetDataToCacheDeviceButtonFunction checks,
            // so display and save agree on which sections are locked.
            grpMainWindow.ControlLocked = GetLockCondition(cacheDeviceButtonFunction.strMainWindowGroup, cacheDeviceButtonFunction.strMainWindowUser);
            grpDirectRecording.ControlLocked = GetLockCondition(cacheDeviceButtonFunction.strDirectRecodingWindowGroup, cacheDeviceButtonFunction.strDirectRecodingWindowUser);
            grpVoiceRecognition.ControlLocked = GetLockCondition(cacheDeviceButtonFunction.strVoiceRecognitionGroup, cacheDeviceButtonFunction.strVoiceRecognitionUser);
        }

        /// <summary>
        /// 指定した機能に対応するメインウィンドウ表示文字列取得
        /// </summary>
        /// <param name="appKeyboardCommand">メインウィンドウでの機能</param>
        /// <returns>メインウィンドウ表示文字列</returns>
        private string GetSelectStringFromSpecifyMainCommand(UserSettingsKeyboardDetailUC.KeyboardCommand appKeyboardCommand)
        {


            // The label shown when nothing else applies. Returning it for commands outside the
            // combo keeps every cell value among the combo's items. A combo cell holding a value
            // that is not among its items makes the DataGridView raise DataError.
            string strReturn = _dicMainWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.None];//何も見つからない場合は、無効の表示を返す

            if (!_dicMainWindowCommand.ContainsKey((int)appKeyboardCommand))//元来のDictionaryにアプリのキーボードコマンドが含まれていなければ返却
                return strReturn;


            // At this point the command has a main window label. The filter below can still
            // replace it with 無効.
            strReturn = _dicMainWindowCommand[(int)appKeyboardCommand];

            // The filter runs only after SetAssignMainWndCommand has built the column. Before
            // that, any label in the dictionary is returned as it is.
            if (mainCommandComboBoxColumn != null)
            {
                //存在可能な機能リストに入っていなければ「無効」で戻す
                bool blnFind = false;
                // A linear scan that compares each combo item's text with the label using the
                // culture-sensitive CompareTo.
                for (int i = 0; i < this.mainCommandComboBoxColumn.Items.Count; i++)
                {
                    if (mainCommandComboBoxColumn.Items[i].ToString().CompareTo(strReturn) == 0)
                    {
                        blnFind = true;
                        break;
                    }
                }
                if (!blnFind)
                    strReturn = _dicMainWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.None];//存在可能な機能リストに入っていない為、「無効」で上書きする
            }

            return strReturn;
        }

        /// <summary>
        /// 指定した機能に対応する直接入力ウィンドウ表示文字列取得
        /// </summary>
        /// <param name="appKeyboardCommand">直接入力ウィンドウでの機能</param>
        /// <returns>直接入力ウィンドウ表示文字列</returns>
        private string GetSelectStringFromSpecifyDirectRecWinCommand(UserSettingsKeyboardDetailUC.KeyboardCommand appKeyboardCommand)
        {


            // The direct recording fallback, with the same reason as in the main window version:
            // every returned value must be among the combo column's items.
            string strReturn = _dicDirectRecordingWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.None];//何も見つからない場合は、無効の表示を返す

            if (!_dicDirectRecordingWindowCommand.ContainsKey((int)appKeyboardCommand))//元来のDictionaryにアプリのキーボードコマンドが含まれていなければ返却
                return strReturn;


            strReturn = _dicDirectRecordingWindowCommand[(int)appKeyboardCommand];

            // As in the main window version, the filter runs only once
            // SetAssignDirectRecWndCommand has created the column.
            if (directRecCommandComboBoxColumn != null)
            {
                //存在可能な機能リストに入っていなければ「無効」で戻す
                bool blnFind = false;
                for (int i = 0; i < this.directRecCommandComboBoxColumn.Items.Count; i++)
                {
                    if (directRecCommandComboBoxColumn.Items[i].ToString().CompareTo(strReturn) == 0)
                    {
                        blnFind = true;
                        break;
                    }
                }
                if (!blnFind)
                    strReturn = _dicDirectRecordingWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.None];//存在可能な機能リストに入っていない為、「無効」で上書きする
            }

            return strReturn;
        }

        // ＶＲ操作
        /// <summary>
        /// 指定した機能に対応するVR操作表示文字列取得
        /// </summary>
        /// <param name="appKeyboardCommand">Dragonでの機能</param>
        /// <returns>Dragon表示文字列</returns>
        private string GetSelectStringFromSpecifyVoiceRecognitionWinCommand(UserSettingsKeyboardDetailUC.KeyboardCommand appKeyboardCommand)
        {


            // Two checks follow. The label must exist, and the command number must be in
            // arrAvailableCommandInVRWindow. That list is empty until the first load, so before
            // then every command shows 無効.
            string strReturn = _dicVoiceRecognitionWindowCommand[(int)UserSettingsKeyboardDetailUC.KeyboardCommand.None];//何も見つからない場合は、無効の表示を返す

            if (!_dicVoiceRecognitionWindowCommand.ContainsKey((int)appKeyboardCommand))//元来のDictionaryにアプリのキーボードコマンドが含まれていなければ返却
                return strReturn;

            // The enum is cast to uint to match how SetAssignVoiceRecognitionWndCommand stores the
            // numbers.
            if (!arrAvailableCommandInVRWindow.Contains((uint)appKeyboardCommand))      // 割当可能なコマンドに含まれていなければ「無効」で戻す
                return strReturn;

            strReturn = _dicVoiceRecognitionWindowCommand[(int)appKeyboardCommand];


            return strReturn;
        }

        /// <summary>
        /// オプション終了前に必須項目チェックを行う
        /// </summary>
        /// <returns>必須項目未入力項目無し：True、必須項目未入力項目有り:False</returns>
        protected override bool CheckForLack()
        {
            //親クラスによるメッセージ表示部分を呼び出し、必須項目未入力項目無し
            bool blnRtn = base.CheckForLack();

            // No check of its own is added; the result is exactly the base class result.
            return blnRtn;
        }

        /// <summary>
        /// オプション終了前に項目チェックを行う
        /// </summary>
        /// <returns>チェック成功：True、チェック失敗:False</returns>
        protected override bool CheckValue()
        {
            //親クラスによるチェックを呼び出す
            bool blnRtn = base.CheckValue();

            // As with CheckForLack, the validation is entirely the base class's.
            return blnRtn;
        }

        /// <summary>
        /// 割当て可能コマンド群をロードする
        /// </summary>
        private void SetAssignCommand()
        {
            // Without CacheOptionManager, the combo columns and the VR list are not rebuilt and
            // keep whatever the previous load left in them.
            if (CacheOptionManager == null)
                return;

            OptionManagement.CfgUsKeyboard cacheCfgUsKeyboard;

            //割当可能なキー取得
            ArrayList keyboardList = new ArrayList();
            // Collects every ArrayList found among cntCategory's values and skips values of other
            // types. If the call fails, keyboardList stays empty and only 無効 remains selectable in
            // all three contexts.
            if (base.CacheOptionManager.GetCfgUsKeyboard(out cacheCfgUsKeyboard) == OptionManagement.Return.SUCCESS)
            {
                if (cacheCfgUsKeyboard != null)
                {
                    foreach (DictionaryEntry de in cacheCfgUsKeyboard.cntCategory)
                    {
                        if (de.Value.GetType() == typeof(ArrayList))
                        {
                            keyboardList.AddRange((ArrayList)de.Value);
                        }
                    }
                }
            }
            //割当可能なキーのみのリストに絞る
            List<OptionManagement.CfgUsKeyboardCommand> settablekeyboardList = new List<OptionManagement.CfgUsKeyboardCommand>();
            // The typed foreach casts each element, so any element that is not a
            // CfgUsKeyboardCommand throws InvalidCastException.
            foreach (OptionManagement.CfgUsKeyboardCommand CfgUsKeyboardCommand in keyboardList)
            {
                // Keeps entries whose uiStorake and uiName are both non-zero. An entry with either
                // value at 0 does not make its command assignable.
                if ((CfgUsKeyboardCommand.uiStorake != 0) && (CfgUsKeyboardCommand.uiName != 0))
                {
                    settablekeyboardList.Add(CfgUsKeyboardCommand);
                }
            }

            //メインウィンドウの機能のコンボボックスの中身を割当てられる中身でセットする
            SetAssignMainWndCommand(settablekeyboardList.ToArray());

            //直接入力ウィンドウの機能のコンボボックスの中身を割当てられる中身でセットする
            SetAssignDirectRecWndCommand(settablekeyboardList.ToArray());

            //ＶＲ操作機能のコンボボックスの中身を割当てられる中身でセットする
            SetAssignVoiceRecognitionWndCommand(settablekeyboardList.ToArray());
        }

        /// <summary>
        /// メインウィンドウの機能のコンボボックスの中身を割当てられる中身でセットする
        /// </summary>
        /// <param name="cacheMainCommandSelectList">割当可能キー</param>
        private void SetAssignMainWndCommand(OptionManagement.CfgUsKeyboardCommand[] cacheMainCommandSelectList)
        {
            // Releases the column built by the previous load before a new one is created, since
            // each load produces a fresh column.
            if (mainCommandComboBoxColumn != null)
            {
                mainCommandComboBoxColumn.Dispose();
                mainCommandComboBoxColumn = null;
            }

            mainCommandComboBoxColumn = new DataGridViewComboBoxColumn();
            mainCommandComboBoxColumn.HeaderText = Glossary.GetString(1668);//機能
            mainCommandComboBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            mainCommandComboBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 無効 is always included. Any other label is added only when the map has its command
            // and some assignable entry's uiName equals that command's cache number. Example:
            // EditDictation maps to kcEditDictation, so it is listed only if an entry with uiName
            // equal to (uint)kcEditDictation survived the filter in SetAssignCommand.
            foreach (KeyValuePair<int, string> pair in this._dicMainWindowCommand)
            {
                UserSettingsKeyboardDetailUC.KeyboardCommand appCommand = (UserSettingsKeyboardDetailUC.KeyboardCommand)pair.Key;
                if (appCommand == UserSettingsKeyboardDetailUC.KeyboardCommand.None)
                { 
                    mainCommandComboBoxColumn.Items.Add(pair.Value); //無効はそのままいれる
                }
                else
                {
                    //KeyboardCommandSettingList定義に記載があり、割当可能情報の中にKeyboardCommandSettingListの値が含まれていたら追加
                    for (int j = 0; j < keyboardCommandSettingList.Length; j++)
                    {
                        if (appCommand == keyboardCommandSettingList[j].appKeyboardCommand)
                        {
                            //割当て可能情報の中に存在するか確認して、あればアドするけどない場合はアドしない
                            for (int i = 0; i < cacheMainCommandSelectList.Length; i++)
                            {
                                // The break stops the search after one add, so a command with
                                // several matching entries still appears only once.
                                if (cacheMainCommandSelectList[i].uiName == (uint)keyboardCommandSettingList[j].cacheKeyboardCommand)
                                {
                                    mainCommandComboBoxColumn.Items.Add(pair.Value);
                                    break;
                                }
                            }
                            
                        }
                    }
                }
            }
            // Swapping column 1 needs the two columns added by SetControls, otherwise RemoveAt
            // throws ArgumentOutOfRangeException. The new column's cells start without values, so
            // earlier selections are not carried over.
            mainWindowDataGridView.Columns.RemoveAt(1);
            mainWindowDataGridView.Columns.Add((DataGridViewColumn)mainCommandComboBoxColumn);
        }

        /// <summary>
        /// 直接入力ウィンドウの機能のコンボボックスの中身を割当てられる中身でセットする
        /// </summary>
        /// <param name="cacheDirectRecWinCommandSelectList">割当可能キー</param>
        private void SetAssignDirectRecWndCommand(OptionManagement.CfgUsKeyboardCommand[] cacheDirectRecWinCommandSelectList)
        {
            // Releases the previous load's column, as in the main window version.
            if (directRecCommandComboBoxColumn != null)
            {
                directRecCommandComboBoxColumn.Dispose();
                directRecCommandComboBoxColumn = null;
            }

            directRecCommandComboBoxColumn = new DataGridViewComboBoxColumn();
            directRecCommandComboBoxColumn.HeaderText = Glossary.GetString(1668);//機能
            directRecCommandComboBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            directRecCommandComboBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Same filter as the main window version, applied to the direct recording labels.
            foreach (KeyValuePair<int, string> pair in this._dicDirectRecordingWindowCommand)
            {
                UserSettingsKeyboardDetailUC.KeyboardCommand appCommand = (UserSettingsKeyboardDetailUC.KeyboardCommand)pair.Key;
                if (appCommand == UserSettingsKeyboardDetailUC.KeyboardCommand.None)
                {
                    directRecCommandComboBoxColumn.Items.Add(pair.Value); //無効はそのままいれる
                }
                else
                {
                    //KeyboardCommandSettingList定義に記載があり、割当可能情報の中にKeyboardCommandSettingListの値が含まれていたら追加
                    for (int j = 0; j < keyboardCommandSettingList.Length; j++)
                    {
                        if (appCommand == keyboardCommandSettingList[j].appKeyboardCommand)
                        {
                            //割当て可能情報の中に存在するか確認して、あればアドするけどない場合はアドしない
                            for (int i = 0; i < cacheDirectRecWinCommandSelectList.Length; i++)
                            {
                                if (cacheDirectRecWinCommandSelectList[i].uiName == (uint)keyboardCommandSettingList[j].cacheKeyboardCommand)
                                {
                                    directRecCommandComboBoxColumn.Items.Add(pair.Value);
                                    break;
                                }
                            }

                        }
                    }
                }
            }
            // Same replacement rule as the main window grid: column 1 must already exist, and its
            // cells start empty afterwards.
            directRecordingWindowDataGridView.Columns.RemoveAt(1);
            directRecordingWindowDataGridView.Columns.Add((DataGridViewColumn)directRecCommandComboBoxColumn);
        }

        /// <summary>
        /// VR操作機能のコンボボックスの中身を割当てられる中身でセットする
        /// </summary>
        /// <param name="cacheVoiceRecognitionWinCommandSelectList">割当可能キー</param>
        private void SetAssignVoiceRecognitionWndCommand(OptionManagement.CfgUsKeyboardCommand[] cacheVoiceRecognitionWinCommandSelectList)
        {
            // Cleared first so that commands no longer assignable after a reload drop out. The
            // None number is added back by the loop.
            arrAvailableCommandInVRWindow.Clear();
            foreach (KeyValuePair<int, string> pair in this._dicVoiceRecognitionWindowCommand)
            {
                // pair.Key is mostly an OptionManagement value cast into the
                // UserSettingsKeyboardDetailUC enum and compared with that enum's members, so
                // matching depends on the two enums sharing numbers.
                UserSettingsKeyboardDetailUC.KeyboardCommand appCommand = (UserSettingsKeyboardDetailUC.KeyboardCommand)pair.Key;
                if (appCommand == UserSettingsKeyboardDetailUC.KeyboardCommand.None)
                {
                    arrAvailableCommandInVRWindow.Add((uint)appCommand); //無効はそのままいれる
                }
                else
                {
                    //KeyboardCommandSettingList定義に記載があり、割当可能情報の中にKeyboardCommandSettingListの値が含まれていたら追加
                    for (int j = 0; j < keyboardCommandSettingList.Length; j++)
                    {
                        if (appCommand == keyboardCommandSettingList[j].appKeyboardCommand)
                        {
                            //割当て可能情報の中に存在するか確認して、あればアドするけどない場合はアドしない
                            for (int i = 0; i < cacheVoiceRecognitionWinCommandSelectList.Length; i++)
                            {
                                if (cacheVoiceRecognitionWinCommandSelectList[i].uiName == (uint)keyboardCommandSettingList[j].cacheKeyboardCommand)
                                {
                                    // Stored as uint because
                                    // GetSelectStringFromSpecifyVoiceRecognitionWinCommand tests
                                    // membership with the same cast.
                                    arrAvailableCommandInVRWindow.Add((uint)appCommand);
                                    break;
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// NotificationSettingUCの中から本クラスをオブジェクト生成している場合の引き渡し用
        /// </summary>
        public DeviceSettingUC.DeviceType DeviceType { set { deviceType = value; } }

        /// <summary>
        /// キーボードの設定へのリンクを押した時の処理
        /// </summary>
        /// <param name="sender">not needed</param>
        /// <param name="e">not needed</param>
        private void lnkAssign_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Stays empty for device types without a case, and the method then returns without
            // switching pages.
            string SubCategory = "";

            switch (deviceType)
            {
                // DS2800, DS2500 and DS2400 share the DS2400 sub-category name.
                case DeviceSettingUC.DeviceType.DS2800:
                case DeviceSettingUC.DeviceType.DS2500:
                case DeviceSettingUC.DeviceType.DS2400:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS2400.PCLinkProgrammableButton.ToString();
                    break;
                case DeviceSettingUC.DeviceType.DS3400:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS3400.ButtonFunction.ToString();
                    break;
                case DeviceSettingUC.DeviceType.DS2600:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString();
                    break;
                case DeviceSettingUC.DeviceType.DS2700:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString();
                    break;
                case DeviceSettingUC.DeviceType.DS5000:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS5000.ButtonFunction.ToString();
                    break;
                case DeviceSettingUC.DeviceType.DS7000:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS7000.ButtonFunction.ToString();
                    break;
                case DeviceSettingUC.DeviceType.DS3500:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS3500.ButtonFunction.ToString();
                    break;
                case DeviceSettingUC.DeviceType.DS5500:
                    SubCategory = DeviceSettingUC.SubCategoryTypeDS5500.ButtonFunction.ToString();
                    break;
            }

            // The target pages are passed as enum names: first the device sub-category chosen
            // above, then the user-settings keyboard page.
            if (SubCategory == "")
                return;

            //このUserControlにいると呼ばれない為、上位Dialogに依頼
            OnChangeCategory(OptionBaseForm.CategoryType.Device.ToString(), SubCategory, OptionBaseForm.CategoryType.UserSettings.ToString(), UserSettingsSettingUC.SubCategoryType.Keybord.ToString(), null);
        }

        /// <summary>
        /// コンボボックスの値が変わったら、変更フラグを行わせる
        /// </summary>
        /// <param name="sender">not needed</param>
        /// <param name="e">not needed</param>
        private void dgrdButtonFunction_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The cast has no type check. Both grids are wired to this handler in the designer.
            DataGridView dgv = (DataGridView)sender;

            //値が変わったら、適用ボタンを押せるようにする
            if (dgv != null && dgv.IsCurrentCellDirty)
            {
                // Committing the edit at once makes a combo choice fire CellValueChanged
                // immediately, not only when the cell loses focus.
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// ボタンと機能の割当に変更があった場合、「適用」ボタンを押せるようにする
        /// </summary>
        /// <param name="sender">not needed</param>
        /// <param name="e">not needed</param>
        private void dgrdButtonFunction_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Also runs for values the code writes, for example in SetControls and
            // SetDataFromCacheDeviceButtonFunction, which happens while _blnDataLoading is true.
            this.ApplySetting();
        }

        /// <summary>
        /// [...]ボタン押下時の処理
        /// </summary>
        /// <param name="sender">not needed</param>
        /// <param name="e">not needed</param>
        private void ListViewEx_ItemButtonClick(object sender, ListViewButtonEventArgs e)
        {
            // Nothing is done without a selected row. With MultiSelect off, at most one item can
            // be selected.
            if (lvwVoiceRecognition.SelectedItems.Count == 0)
            {
                return;
            }

            // Reads the label currently shown for the selected button and resolves it to a command
            // number through getCommandInVoiceRecognition.
            string strField = lvwVoiceRecognition.SelectedItems[0].SubItems[1].Text;
            OptionManagement.CfgDvButtonAssign selectedButton = new OptionManagement.CfgDvButtonAssign();
            
            uint keyCmd = getCommandInVoiceRecognition(strField);

            selectedButton.uiCommand = keyCmd;
            selectedButton.strFeatureName = strField;

            return;
        }

        /// <summary>
        /// 機能の名称から、コマンド番号を取得
        /// </summary>
        /// <param name="featureName">機能の名称</param>
        /// <returns></returns>
        private uint getCommandInVoiceRecognition(string featureName)
        {
            // Returns the key of the first label that equals featureName under the
            // culture-sensitive string.Compare, or 0 when no label matches, as with the empty text
            // of an unassigned item.
            uint retVal = 0;
            foreach (KeyValuePair<int, string> cmd in this._dicVoiceRecognitionWindowCommand)
            {
                if (string.Compare(featureName, cmd.Value) == 0)
                {
                    retVal = (uint)cmd.Key;
                    break;
                }
            }
            return retVal;
        }

        //----------------------------------------------------------
        //以下、割当可能なキーボードコマンドの内容と置き場の作成
        //※厳密にアプリケーションが定義しているキーボードコマンドでなくても良いが、
        //取りまとめる為に定義。処理に応じて置き場としてアプリケーションの定義を使用する
        //----------------------------------------------------------
        private class KeyboardCommandSettingClass
        {
            /// <summary>
            /// An immutable pair that is set once in the constructor and exposed only through
            /// getters, so entries of keyboardCommandSettingList cannot change after
            /// initialization.
            /// </summary>
            private UserSettingsKeyboardDetailUC.KeyboardCommand appKeyboardCommandValue;
            private OptionManagement.KeyboardCommand cacheKeyboardCommandValue;
            public KeyboardCommandSettingClass(UserSettingsKeyboardDetailUC.KeyboardCommand appCommand, OptionManagement.KeyboardCommand cacheCommand)
            {
                appKeyboardCommandValue = appCommand;
                cacheKeyboardCommandValue = cacheCommand;
            }

            public UserSettingsKeyboardDetailUC.KeyboardCommand appKeyboardCommand
            {
                get
                {
                    return appKeyboardCommandValue;
                }
            }

            public OptionManagement.KeyboardCommand cacheKeyboardCommand
            {
                get
                {
                    return cacheKeyboardCommandValue;
                }
            }
        }
    }
}
