/*
 * Lets the user edit the timer-recording slots of one device's cached option data in a WinForms
 * user control, one slot at a time. LoadOptions finds the timer-recording element in the device
 * cache's element hashtable and shows slot 0. Entering the slot selector copies the controls back
 * into the current slot; changing the selection checks the slot being left and then shows the new
 * one. WriteBackOptions copies the visible slot into its record, switches off an enabled slot
 * whose start and stop times are equal, and stores the element through the cache manager.
 * UpdateDataToDevice and LoadDataFromDevice move every slot between those records and the device's
 * TimerRecordingInfo under an AutoCriticalSection lock, and which controls are usable is chosen
 * per device from a SettingItem bitmask.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Collections;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Each slot has its own record in _arrTimerRecordingSettings, but the controls show only the
    /// selected one. Any code that reads or changes the controls must first call SaveSetting or
    /// SetCurrentView for the right index, or one slot's values leak into another.
    /// </summary>
    public class DeviceConsumerTimerRecordingDetailUC : DSS.GUIControlLib.OptionDialog.SettingDetailUC
    {
        // Device:DS50/Device:DS40/Device:DS30
        private const int ITEMSTATUS_DS50_40_30 = 0x38F077;

        // WMAの録音モード値の先頭番地
        private const int WMA_START_INDEX = 16;

        private const int FOLDER_START = 1;

        // スケジュール種別からTimerScheduleへのオフセット値
        private const int SCHEDULE_OFFSET_P1 = 1;

        // タイム情報が初期化された時に利用する初期化値
        private const string DEFAULT_TIME = "0000";

        /// <summary>
        /// Each member is one bit, so a device's usable items form one int made by OR-ing members.
        /// For example, ITEMSTATUS_DS50_40_30 (0x38F077) contains TimerRecordingOnOff 0x000001 and
        /// SaveFolder 0x000040, but not ScheduleDate 0x000008 or DSS 0x000080.
        /// </summary>
        private enum SettingItem : int
        {
            TimerRecordingOnOff                   = 0x000001,   // ON OFF
            Schedule                              = 0x000002,   // スケジュール
            ScheduleSchedule                      = 0x000004,   // スケジュール設定情報：スケジュール
            ScheduleDate                          = 0x000008,   // スケジュール設定情報：日付
            ScheduleStartTime                     = 0x000010,   // スケジュール設定情報：開始時間
            ScheduleStopTime                      = 0x000020,   // スケジュール設定情報：停止時間
            SaveFolder                            = 0x000040,   // 保存先番地
            DSS                                   = 0x000080,   // DSSの設定
            DSSLP                                 = 0x000100,   // DSSの設定
            DSSSP                                 = 0x000200,   // DSSの設定
            DSSQP                                 = 0x000400,   // DSSの設定
            DSSALP                                = 0x000800,   // DSSの設定
            /// <summary>
            /// WMA and DSS stand for the whole mode groups. The members after each of them stand
            /// for single buttons and are paired with those buttons through the
            /// _Recording…EnabledBit arrays.
            /// </summary>
            WMA                                   = 0x001000,   // WMAの設定
            WMALP                                 = 0x002000,   // WMAの設定
            WMASP                                 = 0x004000,   // WMAの設定
            WMAHQ                                 = 0x008000,   // WMAの設定
            WMAXQ                                 = 0x010000,   // WMAの設定
            WMAStereoLP                           = 0x020000,   // WMAの設定
            WMAStereoSP                           = 0x040000,   // WMAの設定
            WMAStereoHQ                           = 0x080000,   // WMAの設定
            WMAStereoXQ                           = 0x100000,   // WMAの設定
            MicrophoneSensitivity                 = 0x200000,    // マイク感度
        }
        // TimerRecordingのON/OFFの情報を操作するラジオボタン群
        private readonly System.Windows.Forms.RadioButton[] _rbtTimerRecordingGroup;
        // RecordingModeのDSSのラジオボタン群
        private readonly System.Windows.Forms.RadioButton[] _rbtRecordingDSSGroup;
        // RecordingModeのWMAのラジオボタン群
        private readonly System.Windows.Forms.RadioButton[] _rbtRecordingWMAGroup;
        // マイク感度のラジオボタン群
        private readonly System.Windows.Forms.RadioButton[] _rbtMicrophoneSensitivity;
        /// <summary>
        /// Paired by position with _rbtRecordingDSSGroup: entry k is the flag SetControlEnabled
        /// uses for button k, so both arrays must keep the same order and length.
        /// </summary>
        private readonly int[] _RecordingDSSEnabledBit;
        /// <summary>
        /// Paired by position with _rbtRecordingWMAGroup in the same way. Reordering one array
        /// without the other gives buttons the wrong flag.
        /// </summary>
        private readonly int[] _RecordingWMAEnabledBit;
        /// <summary>
        /// ResetData reads these eight values strictly in order with a running index: on/off,
        /// schedule, start time, stop time, folder, DSS mode, WMA mode, microphone sensitivity.
        /// Inserting or moving an entry shifts every later field.
        /// </summary>
        private readonly object[] DEFAULT_DS50;
        /// <summary>
        /// SetControlText gives TEXT_CONTROL[k] the glossary text TEXT_ID[k]. Both arrays have 29
        /// entries and match only by position, not by the visual row layout.
        /// </summary>
        private readonly Control[] TEXT_CONTROL;
        private readonly int[] TEXT_ID;
        /// <summary>
        /// Three entries fill the slot selector. Its item count is the slot count that ResetData
        /// and UpdateDataToDevice loop over.
        /// </summary>
        private readonly object[] TIMER_SETTING_P1;
        /// <summary>
        /// Eleven entries, so the schedule combo indices run 0–10. SaveSetting and SetCurrentView
        /// map index 10 to and from the stored value 11 for the DS-50/40/30 device name.
        /// </summary>
        private readonly int[] SCHEDULE_P1;
        /// <summary>
        /// Five entries fill the folder combo. Combo index k stands for the stored folder value
        /// k+1.
        /// </summary>
        private readonly int[] FOLDER_P1;
        
        /// <summary>
        /// Found in LoadOptions. WriteBackOptions puts the same object back into the cache under
        /// _strHashtableKey.
        /// </summary>
        private CfgDvElmtTimerRecording _objCfgDvElmtTimerRecording;
        private string _strHashtableKey;
        /// <summary>
        /// List of CfgDvTimerRecordingSetting, one per slot, taken from the element above. It stays
        /// null until LoadOptions finds an element, and the save and show methods then do nothing.
        /// </summary>
        private ArrayList _arrTimerRecordingSettings;

        /// <summary>
        /// Slot that was selected when the selector gained focus. SelectedIndexChanged validates
        /// this slot, not the new one.
        /// </summary>
        private int _SelectedNo; // 選択していたTimerRecordingの番地

        /// <summary>
        /// Only disposed in Dispose. No code shown ever sets it.
        /// </summary>
        private IContainer components = null;

        /// <summary>タイマー録音設定番地</summary>
        private System.Windows.Forms.ComboBox cboTimerRecordingSettingNo;
        /// <summary>タイマー録音設定番地</summary>
        private System.Windows.Forms.GroupBox grpTimerRecordingSettingNo;
        /// <summary>録音モード群</summary>
        private System.Windows.Forms.GroupBox grpRecordingMode;
        /// <summary>スケジュール群</summary>
        private System.Windows.Forms.GroupBox grpSchedule;
        /// <summary>タイマー録音開始時刻</summary>
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        /// <summary>日付</summary>
        private System.Windows.Forms.DateTimePicker dtpDate;
        /// <summary>スケジュール</summary>
        private System.Windows.Forms.ComboBox cboSchedule;
        /// <summary>開始時刻</summary>
        private System.Windows.Forms.Label lblStartTime;
        /// <summary>日付</summary>
        private System.Windows.Forms.Label lblDate;
        /// <summary>スケジュール</summary>
        private System.Windows.Forms.Label lblSchedule;
        /// <summary>オン・オフ状態指定群</summary>
        private System.Windows.Forms.GroupBox grpTimerRecording;
        /// <summary>オフ</summary>
        private System.Windows.Forms.RadioButton rbtTimerRecordingOff;
        /// <summary>オン</summary>
        private System.Windows.Forms.RadioButton rbtTimerRecordingOn;
        /// <summary>録音停止時刻</summary>
        private System.Windows.Forms.DateTimePicker dtpStopTime;
        /// <summary>停止時刻</summary>
        private System.Windows.Forms.Label lblStopTime;
        /// <summary>録音方式WMAモード</summary>
        private System.Windows.Forms.GroupBox grpWMA;
        /// <summary>WMAステレオ(XQ)</summary>
        private System.Windows.Forms.RadioButton rbtWMAStereoXQ;
        /// <summary>WMAステレオ(HQ)</summary>
        private System.Windows.Forms.RadioButton rbtWMAStereoHQ;
        /// <summary>WMAステレオ(SP)</summary>
        private System.Windows.Forms.RadioButton rbtWMAStereoSP;
        /// <summary>WMAステレオ(LP)</summary>
        private System.Windows.Forms.RadioButton rbtWMAStereoLP;
        /// <summary>WMA(XQ)</summary>
        private System.Windows.Forms.RadioButton rbtWMAXQ;
        /// <summary>WMA(HQ)</summary>
        private System.Windows.Forms.RadioButton rbtWMAHQ;
        /// <summary>WMA(SP)</summary>
        private System.Windows.Forms.RadioButton rbtWMASP;
        /// <summary>WMA(LP)</summary>
        private System.Windows.Forms.RadioButton rbtWMALP;
        /// <summary>録音方式DSSモード</summary>
        private System.Windows.Forms.GroupBox grpDSS;
        /// <summary>DSS(ALP)</summary>
        private System.Windows.Forms.RadioButton rbtDSSALP;
        /// <summary>DSS(QP)</summary>
        private System.Windows.Forms.RadioButton rbtDSSQP;
        /// <summary>DSS(SP)</summary>
        private System.Windows.Forms.RadioButton rbtDSSSP;
        /// <summary>DSS(LP)</summary>
        private System.Windows.Forms.RadioButton rbtDSSLP;
        /// <summary>保存先</summary>
        private System.Windows.Forms.GroupBox grpSaveFolder;
        /// <summary>保存先</summary>
        private System.Windows.Forms.ComboBox cboSaveFolder;
        /// <summary>マイク感度</summary>
        private System.Windows.Forms.GroupBox grpMicrophoneSensitivity;
        /// <summary>講義室</summary>
        private System.Windows.Forms.RadioButton rbtLecture;
        /// <summary>会議室</summary>
        private System.Windows.Forms.RadioButton rbtConference;
        /// <summary>ディクテーション</summary>
        private System.Windows.Forms.RadioButton rbtDictation;
        /// <summary>
        /// デバイスごとに設定出来る機能の情報を持つ
        /// </summary>
        public DeviceConsumerTimerRecordingDetailUC()
        {
            // Must run first: the arrays below hold references to the designer-created controls
            // and would contain nulls if built earlier.
            this.InitializeComponent();

            // Position is the stored value: SaveSetting writes the checked button's position into
            // uiTimerRecordingOnOff, and SetCurrentView checks the button at that value. So Off
            // sits at 0 and On at 1.
            this._rbtTimerRecordingGroup = new System.Windows.Forms.RadioButton[] 
            {
                this.rbtTimerRecordingOff, this.rbtTimerRecordingOn,
            };

            // The order SP, LP, ALP, QP sets the stored uiDSSRecordingMode value of each button.
            // It differs from the on-screen and TEXT_CONTROL order.
            this._rbtRecordingDSSGroup = new System.Windows.Forms.RadioButton[] 
            {
                this.rbtDSSSP, this.rbtDSSLP, this.rbtDSSALP, this.rbtDSSQP,
            };

            // Position plus WMA_START_INDEX is the stored uiWMARecordingMode. For example,
            // rbtWMAXQ at position 2 is stored as 18 and rbtWMAStereoSP at position 7 as 23.
            this._rbtRecordingWMAGroup = new System.Windows.Forms.RadioButton[] 
            {
                this.rbtWMAHQ, this.rbtWMAStereoHQ, this.rbtWMAXQ, this.rbtWMAStereoXQ, this.rbtWMALP, this.rbtWMAStereoLP, this.rbtWMASP, this.rbtWMAStereoSP,
            };

            // Positions 0, 1 and 2 become the stored uiMicrophoneSensitivity values for dictation,
            // conference and lecture.
            this._rbtMicrophoneSensitivity = new System.Windows.Forms.RadioButton[] 
            {
                this.rbtDictation, this.rbtConference, this.rbtLecture,
            };

            // 録音フォーマット情報の有効 / 無効情報
            this._RecordingDSSEnabledBit = new int[]
            {
                (int)SettingItem.DSSSP,
                (int)SettingItem.DSSLP,
                (int)SettingItem.DSSALP,
                (int)SettingItem.DSSQP,
            };

            // 録音モード情報の有効 / 無効情報
            this._RecordingWMAEnabledBit = new int[]
            {
                (int)SettingItem.WMAHQ,
                (int)SettingItem.WMAStereoHQ,
                (int)SettingItem.WMAXQ,
                (int)SettingItem.WMAStereoXQ,
                (int)SettingItem.WMALP,
                (int)SettingItem.WMAStereoLP,
                (int)SettingItem.WMASP,
                (int)SettingItem.WMAStereoSP,
            };

            // デバイスが初回認識の場合の初期値
            this.DEFAULT_DS50 = new object[]
            {
                (uint)OnOffSetting.OFF,
                (uint)Schedule.ONE_TIME,
                DEFAULT_TIME,
                DEFAULT_TIME,
                (uint)DeviceVoiceFolderNo.F1,
                (uint)RecMode.CANNOT_SET,
                (uint)RecMode.WMA_STEREO_LP,
                (uint)RecSensitivity.DICTATION,
            };

            this.TEXT_CONTROL = new Control[]
            {
                this.grpTimerRecordingSettingNo,
                this.grpTimerRecording, this.rbtTimerRecordingOn, this.rbtTimerRecordingOff,
                this.grpSchedule, this.lblSchedule, this.lblDate, this.lblStartTime, this.lblStopTime,
                this.grpSaveFolder,
                this.grpRecordingMode,
                    this.grpDSS, this.rbtDSSLP, this.rbtDSSSP, this.rbtDSSQP, this.rbtDSSALP, 
                    this.grpWMA, this.rbtWMALP, this.rbtWMASP, this.rbtWMAHQ, this.rbtWMAXQ,
                                 this.rbtWMAStereoLP, this.rbtWMAStereoSP, this.rbtWMAStereoHQ, this.rbtWMAStereoXQ,
                this.grpMicrophoneSensitivity,
                    this.rbtDictation, this.rbtConference, this.rbtLecture,
            };

            this.TEXT_ID = new int[]
            {
                2328, 2327, 2220, 2219,
                2283, 2283, 1019, 2315, 2320,
                2282,
                2264,
                    1032, 1068, 1154, 1137, 1330,
                    1172, 1068, 1154, 1060,
                         2391, 2317, 2318, 2316, 2319,
                1104,
                    1026, 2046, 2186,
            };

            this.TIMER_SETTING_P1 = new object[]
            {
                1,
                2,
                3,
            };

            // P1の引数指定
            this.SCHEDULE_P1 = new int[]
            {
                2135,
                2208,
                2331,
                2386,
                2325,
                2156,
                2281,
                2321,
                2206,
                2207,
                2222,
            };
            // Only ChangeControlStatus uses these arrays, to fill the slot, schedule and folder
            // combo boxes for the DS-50/40/30 device name.
            this.FOLDER_P1 = new int[]
            {
                1045,
                1046,
                1048,
                1049,
                1051,
            };
        }

        /// <summary>
        /// 各設定値の適用
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // The base class calls this while applying a profile. Texts, enabled states and event
            // wiring are all set up through SetControls.
            this.SetControls();
        }

        /// <summary>
        /// コントロールの設定
        /// </summary>
        private void SetControls()
        {
            // Texts are set before the enabled states. ChangeControlStatus does not depend on
            // them, but it does refill the combo boxes.
            this.SetControlText(this.TEXT_CONTROL, this.TEXT_ID);
            this.ChangeControlStatus();
            // After change tracking is attached to all controls, it is removed again from the slot
            // selector. Switching slots is then not treated as editing a setting, and the selector
            // gets its own two handlers below.
            this.SetControlChandedEvent(this.Controls);
            this.RemoveControlChandedEvent(this.cboTimerRecordingSettingNo);

            // SelectedIndexChanged runs CorrectionTimer on _SelectedNo and then shows the new
            // slot. It relies on Enter (next line) having already saved the controls into the old
            // slot and recorded its index.
            this.cboTimerRecordingSettingNo.SelectedIndexChanged += new System.EventHandler(this.cboTimerRecordingSettingNo_SelectedIndexChanged);
            // Enter fires before the user can change the selection. SaveSetting therefore still
            // writes into the slot that is being left.
            this.cboTimerRecordingSettingNo.Enter += new System.EventHandler(this.cboTimerRecordingSettingNo_Enter);
        }

        /// <summary>
        /// 能動制御変更
        /// </summary>
        private void ChangeControlStatus()
        {
            // For any device name other than DS-50/40/30, the mask stays 0 and the item arrays
            // stay null. Those are handed to SetComboItems and SetControlEnabled as they are.
            int itemStatus = 0;
            object[] TimerSettingP1 = null;
            int[] ScheduleP1 = null;
            int[] FolderP1 = null;

            // デバイス別で機能を制御する
            if (this.DeviceName == Glossary.GetString(2434))    // DS-50/40/30
            {
                // Only this branch gives the controls a non-zero mask and filled item lists.
                itemStatus = DeviceConsumerTimerRecordingDetailUC.ITEMSTATUS_DS50_40_30;
                TimerSettingP1 = this.TIMER_SETTING_P1;
                ScheduleP1 = this.SCHEDULE_P1;
                FolderP1 = this.FOLDER_P1;
            }

            // The slot combo is filled in every case. Its Items.Count is later used as the number
            // of slots.
            this.SetComboItems(this.cboTimerRecordingSettingNo, TimerSettingP1);
            this.SetControlEnabled(this.grpTimerRecording, (int)SettingItem.TimerRecordingOnOff, itemStatus);
            this.SetControlEnabled(this.grpSchedule, (int)SettingItem.Schedule, itemStatus);
            // The schedule's child controls are filled and enabled only when their group ended up
            // enabled. Otherwise they keep their earlier state.
            if (this.grpSchedule.Enabled)
            {
                this.SetComboItems(this.cboSchedule, ScheduleP1);
                this.SetControlEnabled(this.cboSchedule, (int)SettingItem.ScheduleSchedule, itemStatus);
                this.SetControlEnabled(this.lblSchedule, (int)SettingItem.ScheduleSchedule, itemStatus);
                this.SetControlEnabled(this.dtpDate, (int)SettingItem.ScheduleDate, itemStatus);
                this.SetControlEnabled(this.lblDate, (int)SettingItem.ScheduleDate, itemStatus);
                this.SetControlEnabled(this.dtpStartTime, (int)SettingItem.ScheduleStartTime, itemStatus);
                this.SetControlEnabled(this.lblStartTime, (int)SettingItem.ScheduleStartTime, itemStatus);
                this.SetControlEnabled(this.dtpStopTime, (int)SettingItem.ScheduleStopTime, itemStatus);
                this.SetControlEnabled(this.lblStopTime, (int)SettingItem.ScheduleStopTime, itemStatus);
            }
            // The folder group is enabled before its combo is filled, unlike the schedule, where
            // the items come first.
            this.SetControlEnabled(this.grpSaveFolder, (int)SettingItem.SaveFolder, itemStatus);
            this.SetComboItems(this.cboSaveFolder, FolderP1);
            this.SetControlEnabled(this.grpDSS, (int)SettingItem.DSS, itemStatus);
            if (this.grpDSS.Enabled)
            {
                // The per-button overload takes the button array and the bit array by position. A
                // mode button is therefore enabled only through its own SettingItem flag, and only
                // when its group is enabled.
                this.SetControlEnabled(this._rbtRecordingDSSGroup, this._RecordingDSSEnabledBit, itemStatus);
            }
            this.SetControlEnabled(this.grpWMA, (int)SettingItem.WMA, itemStatus);
            if (this.grpWMA.Enabled)
            {
                this.SetControlEnabled(this._rbtRecordingWMAGroup, this._RecordingWMAEnabledBit, itemStatus);
            }
            // No per-button call follows for microphone sensitivity. Its buttons change only
            // through the group.
            this.SetControlEnabled(this.grpMicrophoneSensitivity, (int)SettingItem.MicrophoneSensitivity, itemStatus);
        }

        /// <summary>
        /// オプション情報を保存する
        /// </summary>
        public override bool WriteBackOptions()
        {
            // Stays false when no element was loaded, so an unloaded control never writes to the
            // cache.
            bool functionResult = false;

            if (this.cacheDevice != null &&
                this._objCfgDvElmtTimerRecording != null)
            {
                // The base result controls whether anything in this method is saved.
                functionResult = base.WriteBackOptions();
                if (functionResult == true)
                {
                    // 画面表示用データからキャッシュへ退避
                    this.SaveSetting();

                    // TimerRecordingの時間設定が矛盾する場合は、動作OFFにする
                    this.CorrectionTimer(this.cboTimerRecordingSettingNo.SelectedIndex);

                    // TimerRecordingの情報をキャッシュの形へ変換してキャッシュに保持させる
                    this._objCfgDvElmtTimerRecording.arrTimerRecordingSettingList = this._arrTimerRecordingSettings;
                    // The element goes back under the key LoadOptions found it with, replacing
                    // that entry. The table is then assigned back to the cached device.
                    Hashtable htElementList = this.cacheDevice.hstElementList;
                    htElementList[this._strHashtableKey] = this._objCfgDvElmtTimerRecording;
                    this.cacheDevice.hstElementList = htElementList;

                    // 全データをCacheOptionManagerに書き込む
                    functionResult = (this.CacheOptionManager.SetCfgDvDevice(cacheDevice) == OptionManagement.Return.OK) ? true : false;
                }
            }

            // True only if the base save succeeded and SetCfgDvDevice returned OK.
            return functionResult;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveSetting()
        {
            // Saves the slot chosen in the selector. With no selection the index is -1, and the
            // overload below ignores it.
            this.SaveSetting(this.cboTimerRecordingSettingNo.SelectedIndex);
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveSetting(int intIndex)
        {
            // 情報が取得できていなければ、何もしない
            if (this._arrTimerRecordingSettings == null)
            {
                // Runs before LoadOptions, or when no timer-recording element was found.
                return;
            }

            // 入力値のチェック
            if (intIndex < 0 || intIndex >= this._arrTimerRecordingSettings.Count)
            {
                return;
            }

            // Each field below is copied only when its control gives a non-negative index. A field
            // whose controls are all unchecked or unselected keeps its earlier stored value.
            int functionResult = -1;

            // Changes the shared record in place, so the cached element sees the new values
            // without being copied.
            CfgDvTimerRecordingSetting objDvTimerRecordingSetting = (CfgDvTimerRecordingSetting)this._arrTimerRecordingSettings[intIndex];

            // ON/OFF状態
            functionResult = GetCheckedRadioButtonIndex(this._rbtTimerRecordingGroup);
            // SetCurrentView unchecks the whole group when the group is disabled. The stored
            // on/off value then stays as it was.
            if (functionResult >= 0)
            {
                objDvTimerRecordingSetting.uiTimerRecordingOnOff = (uint)functionResult;
            }

            // スケジュール
            functionResult = this.cboSchedule.SelectedIndex;
            if (functionResult >= 0)
            {
                if (this.DeviceName == Glossary.GetString(2434))
                {
                    // Combo index 10 is stored as 11, so the stored value 10 is skipped. Indices
                    // 0–9 are stored unchanged. For example, index 10 becomes 11.
                    if (functionResult >= 10)
                    {
                        functionResult++;
                    }
                }
                objDvTimerRecordingSetting.uiSchedule = (uint)functionResult;
            }

            // 時刻設定値
            if (this.dtpDate.Enabled)
            {
                // FORMAT_DATE is the same format SetCurrentView uses with ParseExact, so the
                // string can be read back.
                objDvTimerRecordingSetting.strDate = dtpDate.Value.ToString(FORMAT_DATE);
            }
            else
            {
                // An empty date makes SetCurrentView leave the date picker unchanged on the next
                // load.
                objDvTimerRecordingSetting.strDate = "";
            }

            if (this.dtpStartTime.Enabled)
            {
                objDvTimerRecordingSetting.strStartTime = dtpStartTime.Value.ToString(FORMAT_TIME);
            }
            else
            {
                // With the start time disabled, both times become DEFAULT_TIME. IsValidTimer then
                // rejects the slot if it is switched on.
                objDvTimerRecordingSetting.strStartTime = DEFAULT_TIME;    // 時刻入力欄非表示の場合は"0000"はセットする
            }

            if (this.dtpStopTime.Enabled)
            {
                objDvTimerRecordingSetting.strStopTime = dtpStopTime.Value.ToString(FORMAT_TIME);
            }
            else
            {
                objDvTimerRecordingSetting.strStopTime = DEFAULT_TIME;     // 時刻入力欄非表示の場合は"0000"はセットする
            }

            // 保存先
            functionResult = cboSaveFolder.SelectedIndex;
            if (functionResult >= 0)
            {
                // Combo index 0 is stored as folder 1. SetCurrentView subtracts the 1 again.
                objDvTimerRecordingSetting.uiSaveFolder = (uint)(functionResult + 1); // 戻り値と機能値には1つ差がある
            }

            // 録音フォーマット
            functionResult = GetCheckedRadioButtonIndex(this._rbtRecordingDSSGroup);
            if (functionResult >= 0)
            {
                objDvTimerRecordingSetting.uiDSSRecordingMode = (uint)(functionResult);
            }

            // 録音モード
            functionResult = GetCheckedRadioButtonIndex(this._rbtRecordingWMAGroup);
            if (functionResult >= 0)
            {
                // For example, position 4 (rbtWMALP) is stored as 20. SetCurrentView subtracts 16
                // to find the button again.
                objDvTimerRecordingSetting.uiWMARecordingMode = (uint)(functionResult) + WMA_START_INDEX;
            }

            // マイク感度
            functionResult = GetCheckedRadioButtonIndex(this._rbtMicrophoneSensitivity);
            if (functionResult >= 0)
            {
                // Stored as the button's position in _rbtMicrophoneSensitivity.
                objDvTimerRecordingSetting.uiMicrophoneSensitivity = (uint)functionResult;
            }
        }

        /// <summary>
        /// オプション情報を読み込む
        /// </summary>
        protected override void LoadOptions()
        {
            // 情報がない時は無視する
            if (this.cacheDevice == null)
            {
                // Nothing is loaded and the base LoadOptions is not called when the device cache
                // is missing.
                return;
            }

            // Stays raised for the whole load, as in LoadTimerRecordingSetting, so the control
            // changes made while filling the view count as loading.
            this._blnDataLoading = true;

            // 現在のキャッシュから情報を取得する DictionaryEntryで処理する
            foreach (DictionaryEntry objHashEnt in this.cacheDevice.hstElementList)
            {
                // The first timer-recording element the hashtable enumeration yields is used. The
                // loop stops there.
                if (objHashEnt.Value is CfgDvElmtTimerRecording)
                {
                    this._objCfgDvElmtTimerRecording = (CfgDvElmtTimerRecording)objHashEnt.Value;
                    // Kept so WriteBackOptions can replace the same hashtable entry.
                    this._strHashtableKey = objHashEnt.Key.ToString();
                    break;
                }
            }

            // ListBoxの番地を操作した時のデータの有無判定から取得する。同時にLoadTimerRecordingSettingの中で決められているFORMATで読み込む
            if (this._objCfgDvElmtTimerRecording != null)
            {
                // TimerRecording情報の取得
                this._arrTimerRecordingSettings = this._objCfgDvElmtTimerRecording.arrTimerRecordingSettingList;

                // 最初の番地から読み込む
                this.LoadTimerRecordingSetting(0);

                // 先頭番地を指定する 明示的に読み込まないと上書きされる
                this.cboTimerRecordingSettingNo.SelectedIndex = 0;
                // Matches the selected index, so the next SelectedIndexChanged validates slot 0.
                this._SelectedNo = 0;
            }
            else
            {
                // データがない場合はエラー
                //ここは ElementType=9 以外のXMLが渡された時
                Log.Output(Log.LogType.Error, "DeviceConsumerTimerRecordingDetailUC", "LoadOptions",
                    string.Format("OptionManagerに/Device/{0}/ElementType=9のXML情報がない", this.DeviceName));
            }

            // Cleared before base.LoadOptions runs, so the base class sees the flag in its normal
            // state.
            this._blnDataLoading = false;

            base.LoadOptions();
        }

        /// <summary>
        /// オプション情報の読み込み(外部公開用)
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry point that runs the protected LoadOptions, including its base call.
            this.LoadOptions();
        }

        /// <summary>
        /// TimerRecordingの番地の情報を画面反映する
        /// </summary>
        /// <param name="no">読み込み先の番地の値</param>
        private void LoadTimerRecordingSetting(int no)
        {
            // The flag is cleared only if SetCurrentView returns normally.
            this._blnDataLoading = true;

            this.SetCurrentView(no);

            this._blnDataLoading = false;
        }

        /// <summary>
        /// 指定番地のTimerRecording情報を画面に表示する
        /// </summary>
        /// <param name="no">表示するTimerRecordingの番地</param>
        private void SetCurrentView(int no)
        {
            // 情報が取得できていなければ、何もしない
            if (this._arrTimerRecordingSettings == null)
            {
                // Without loaded records, the controls keep their current values.
                return;
            }

            // Out-of-range indices, including -1 when nothing is selected, leave the view as it
            // is.
            if (no < 0 || no >= this._arrTimerRecordingSettings.Count)
            {
                return;
            }

            // The record is only read here. Changes reach it later through SaveSetting.
            CfgDvTimerRecordingSetting objDvTimerRecordingSetting = (CfgDvTimerRecordingSetting)this._arrTimerRecordingSettings[no];

            if (grpTimerRecording.Enabled)
            {
                // The stored on/off value picks the button at that position in
                // _rbtTimerRecordingGroup.
                this.CheckedRadioButton(_rbtTimerRecordingGroup, (uint)objDvTimerRecordingSetting.uiTimerRecordingOnOff);
            }
            else
            {
                // Unchecking a disabled group makes SaveSetting get -1, so the stored value stays
                // unchanged.
                this.UnCheckedRadioButton(_rbtTimerRecordingGroup);
            }

            int intSchedule = (int)objDvTimerRecordingSetting.uiSchedule;
            if (this.DeviceName == Glossary.GetString(2434)) 
            {
                // Reverses the SaveSetting shift: stored 11 shows as index 10, and values up to 10
                // show as they are.
                if (intSchedule > 10) 
                {
                    intSchedule--;
                }
            }
            this.cboSchedule.SelectedIndex = intSchedule;
            // An empty date string leaves the picker on its current value.
            if (objDvTimerRecordingSetting.strDate.Length > 0)
            {
                // The picker is set only when the date part differs from the stored date.
                if (this.dtpDate.Value.Date != DateTime.ParseExact(objDvTimerRecordingSetting.strDate, FORMAT_DATE, null))
                {
                    this.dtpDate.Value = DateTime.ParseExact(objDvTimerRecordingSetting.strDate, FORMAT_DATE, null);
                }
            }
            if (objDvTimerRecordingSetting.strStartTime.Length > 0)
            {
                // ParseExact with FORMAT_TIME throws for a string in another form. An empty string
                // skips the assignment.
                this.dtpStartTime.Value = DateTime.ParseExact(objDvTimerRecordingSetting.strStartTime, FORMAT_TIME, null);
            }
            if (objDvTimerRecordingSetting.strStopTime.Length > 0)
            {
                this.dtpStopTime.Value = DateTime.ParseExact(objDvTimerRecordingSetting.strStopTime, FORMAT_TIME, null);
            }
            // Stored folder 1 selects index 0. Stored folder 0 would give index -1.
            this.cboSaveFolder.SelectedIndex = (int)objDvTimerRecordingSetting.uiSaveFolder - 1; // 示す値と内部情報には1つ差がある

            if (grpDSS.Enabled)
            {
                // The stored DSS value picks the button at that position in _rbtRecordingDSSGroup.
                this.CheckedRadioButton(_rbtRecordingDSSGroup, (uint)objDvTimerRecordingSetting.uiDSSRecordingMode);
            }
            else
            {
                this.UnCheckedRadioButton(_rbtRecordingDSSGroup);
            }

            if (grpWMA.Enabled)
            {
                // For example, a stored value of 18 checks position 2, rbtWMAXQ.
                this.CheckedRadioButton(_rbtRecordingWMAGroup, (uint)objDvTimerRecordingSetting.uiWMARecordingMode - WMA_START_INDEX);
            }
            else
            {
                this.UnCheckedRadioButton(_rbtRecordingWMAGroup);
            }

            if (grpMicrophoneSensitivity.Enabled)
            {
                // The stored sensitivity picks the button at that position in
                // _rbtMicrophoneSensitivity.
                this.CheckedRadioButton(_rbtMicrophoneSensitivity, (uint)objDvTimerRecordingSetting.uiMicrophoneSensitivity);
            }
            else
            {
                this.UnCheckedRadioButton(_rbtMicrophoneSensitivity);
            }
        }

        /// <summary>
        /// 開始時刻と停止時刻に同じ時間が入っていると誤作動するため
        /// </summary>
        /// <param name="objDvTimerRecordingSetting">TimerRecording情報の1番地</param>
        /// <returns>妥当 / 不当</returns>
        private bool IsValidTimer(CfgDvTimerRecordingSetting objDvTimerRecordingSetting)
        {
            // 正常
            bool result = true;

            // 開始時刻と停止時刻に同じ時間が入っている時
            if (objDvTimerRecordingSetting.uiTimerRecordingOnOff == (uint)OnOffSetting.ON
                && objDvTimerRecordingSetting.strStartTime == objDvTimerRecordingSetting.strStopTime)
            {
                // 異常
                result = false;
            }

            // A slot is invalid only when it is on and its start and stop strings are equal. For
            // example, on with "0000"/"0000" is rejected, while off with equal times passes.
            return result;
        }

        /// <summary>
        /// 誤作動防止の為にTimerRecording情報の警告状態に以降させる
        /// </summary>
        /// <param name="objDvTimerRecordingSetting">TimerRecording情報の1番地</param>
        private void ChangeSettingDate(CfgDvTimerRecordingSetting objDvTimerRecordingSetting)
        {
            // 強制的に無効にする
            objDvTimerRecordingSetting.uiTimerRecordingOnOff = (uint)OnOffSetting.OFF;
        }

        /// <summary>
        /// 誤作動防止の為にTimerRecordingのON/OFF状態と書き換える為の処置
        /// </summary>
        /// <param name="no">対象のTimerRecordingの番地</param>
        private void ChangeSettingUI(int no)
        {
            // UIの処理
            if (no == this.cboTimerRecordingSettingNo.SelectedIndex && this.grpTimerRecording.Enabled)
            {
                // 特に発行しなくていいのでデータを読み込んでいるフラグを利用する
                this._blnDataLoading = true;
                // Shown only for the visible slot. The data change itself was already made in
                // ChangeSettingDate.
                this.rbtTimerRecordingOff.Checked = true;
                this._blnDataLoading = false;
            }
        }

        /// <summary>
        /// TimerRecordingの設定値が矛盾する場合にはTimerRecordingを無効にする
        /// </summary>
        /// <param name="no">対象のTimerRecordingの番地</param>
        private void CorrectionTimer(int no)
        {
            // 情報が取得できていなければ、何もしない
            if (this._arrTimerRecordingSettings == null)
            {
                // Without loaded records there is nothing to check.
                return;
            }

            // 入力値のチェック
            if (no < 0 || no >= this._arrTimerRecordingSettings.Count)
            {
                return;
            }

            // A failed check changes this shared record directly, so the next save to the cache or
            // the device takes the off state.
            CfgDvTimerRecordingSetting objDvTimerRecordingSetting = (CfgDvTimerRecordingSetting)this._arrTimerRecordingSettings[no];

            // 指定されたTimerRecordingの設定値が正しいかどうかを判定
            if (this.IsValidTimer(objDvTimerRecordingSetting) == false)
            {
                // 矛盾があるからOFFにする
                System.Windows.Forms.MessageBox.Show(this, Glossary.GetString(1971), Glossary.GetString(2104), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The message box appears once for each invalid slot and each call, including once
                // per slot inside UpdateDataToDevice's loop.
                this.ChangeSettingDate(objDvTimerRecordingSetting);
                // 画面で選択中の番地であれば、ON/OFF状態の表示もOFFに切り替える
                ChangeSettingUI(no);
            }
        }

        /// <summary>
        ///　工場出荷状態と同じ値にして一括設定する
        /// </summary>
        public void ResetData(Device targetDevice, UpdateOption option)
        {
            // Only the DS-50/40/30 device name selects a default set.
            object[] DEFAULT = null;

            if (this.DeviceName == Glossary.GetString(2434))
            {
                DEFAULT = DEFAULT_DS50;
            }

            // Running index into DEFAULT. Each read below moves it on by one, in the order of
            // DEFAULT_DS50.
            int intTemp = 0;

            // Onか Offか
            this.CheckedRadioButton(_rbtTimerRecordingGroup, Convert.ToUInt32(DEFAULT[intTemp++]));

            // スケジュール番地
            uint schedule = Convert.ToUInt32(DEFAULT[intTemp++]);
            // A default schedule value of 10 or more is lowered by one before it is used as a
            // combo index. For example, 11 becomes index 10.
            if (schedule >= 10)
            { 
                schedule--; 
            }
            // The current date replaces any date; the defaults contain no date.
            this.SelectedComboBox(cboSchedule, schedule);
            // 日付
            dtpDate.Value = DateTime.Now;
            // 開始時刻
            dtpStartTime.Value = DateTime.ParseExact(Convert.ToString(DEFAULT[intTemp++]), FORMAT_TIME, null);
            // 停止時刻
            dtpStopTime.Value = DateTime.ParseExact(Convert.ToString(DEFAULT[intTemp++]), FORMAT_TIME, null);
            // 保存先
            SelectedComboBox(this.cboSaveFolder, Convert.ToUInt32(DEFAULT[intTemp++]) - 1);
            // 録音方式
            this.CheckedRadioButton(_rbtRecordingDSSGroup, Convert.ToUInt32(DEFAULT[intTemp++]));
            // 録音ステレオモード
            this.CheckedRadioButton(_rbtRecordingWMAGroup, Convert.ToUInt32(DEFAULT[intTemp++]) - WMA_START_INDEX);
            // マイク感度
            this.CheckedRadioButton(_rbtMicrophoneSensitivity, Convert.ToUInt32(DEFAULT[intTemp++]));

            // データまで更新したら、デバイスに書き込む
            for (int i = 0; i < this.cboTimerRecordingSettingNo.Items.Count; i++)
            {
                // SaveSetting(i) copies the current controls into slot i, so every slot gets the
                // same default values.
                this.SaveSetting(i);
            }
            // Writes the defaults to the device first and then to the option cache.
            UpdateDataToDevice(targetDevice, option);
            this.WriteBackOptions();
        }

        /// <summary>
        /// 入力されている情報をデバイスへ記録する
        /// </summary>
        internal void UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // コントロールに設定してOPへも出力
            this.SaveSetting();

            // TimerRecording情報の取据え
            TimerRecordingInfo TimerInfo = GetDeviceInformation(targetDevice);
            // Nothing is sent when the lock, the device chain or the read failed.
            if (TimerInfo == null)
            {
                // 取得に失敗したり閉塞していた場合は更新を行わない
                return;
            }

            // Each slot's stored values are copied into the device's own lists at the same index.
            // A field is kept at the device's value when it is CANNOT_SET there, or when its
            // stored value maps to no enum member.
            CfgDvTimerRecordingSetting objDvTimerRecordingSetting = null;
            Object temp = null;

            // データの更新
            for (int i = 0; i < this.cboTimerRecordingSettingNo.Items.Count; i++)
            {
                // TimerRecordingの時間設定に矛盾がある時押した場合はOFFにする
                this.CorrectionTimer(i);

                // キャッシュ情報を取得
                objDvTimerRecordingSetting = (CfgDvTimerRecordingSetting)this._arrTimerRecordingSettings[i];

                // ON/OFF状態指定
                if (TimerInfo.enableList[i] != OnOffSetting.CANNOT_SET)
                {
                    // GetEnumFromValue returns null for a value that is no enum member, and the
                    // device value then stays.
                    temp = GetEnumFromValue(typeof(OnOffSetting), (int)objDvTimerRecordingSetting.uiTimerRecordingOnOff);
                    if (temp != null)
                    {
                        TimerInfo.enableList[i] = (OnOffSetting)temp;
                    }
                }

                // スケジュール番地
                if (TimerInfo.timerScheduleList[i] != Schedule.CANNOT_SET)
                {
                    // The stored schedule value (0–9 or 11) is passed unchanged as a Schedule
                    // value.
                    temp = GetEnumFromValue(typeof(Schedule), (int)objDvTimerRecordingSetting.uiSchedule);
                    if (temp != null)
                    {
                        TimerInfo.timerScheduleList[i] = (Schedule)temp;
                    }
                }

                // 開始時刻
                TimerInfo.startTimeList[i] = DateTime.ParseExact(objDvTimerRecordingSetting.strStartTime, FORMAT_TIME, null);

                // 停止時刻
                TimerInfo.stopTimeList[i] = DateTime.ParseExact(objDvTimerRecordingSetting.strStopTime, FORMAT_TIME, null);

                // 保存先
                temp = GetEnumFromValue(typeof(DeviceVoiceFolderNo), (int)objDvTimerRecordingSetting.uiSaveFolder);
                // Folder and times are written whatever the device reported. ParseExact above
                // throws if a stored time does not match FORMAT_TIME.
                if (temp != null)
                {
                    TimerInfo.folderNoList[i] = (DeviceVoiceFolderNo)temp;
                }

                // 録音モード
                if (TimerInfo.recordModeList[i] != RecMode.CANNOT_SET)
                {
                    // The DSS value is sent when its group is enabled; otherwise the WMA value is
                    // sent. The stored WMA value, offset included, is treated as the RecMode value
                    // itself.
                    if (grpDSS.Enabled)
                    {
                        // 録音方式
                        temp = GetEnumFromValue(typeof(RecMode), (int)objDvTimerRecordingSetting.uiDSSRecordingMode);
                        if (temp != null)
                        {
                            TimerInfo.recordModeList[i] = (RecMode)temp;
                        }
                    }
                    else if (grpWMA.Enabled)
                    {
                        // 録音ステレオモード
                        temp = GetEnumFromValue(typeof(RecMode), (int)objDvTimerRecordingSetting.uiWMARecordingMode);
                        if (temp != null)
                        {
                            TimerInfo.recordModeList[i] = (RecMode)temp;
                        }
                    }
                }

                // マイク感度 
                if (TimerInfo.recSensitivityList[i] != RecSensitivity.CANNOT_SET)
                {
                    // The stored sensitivity is passed as a RecSensitivity value.
                    temp = GetEnumFromValue(typeof(RecSensitivity), (int)objDvTimerRecordingSetting.uiMicrophoneSensitivity);
                    if (temp != null)
                    {
                        TimerInfo.recSensitivityList[i] = (RecSensitivity)temp;
                    }
                }
            }

            // データの記録
            Log.Output(Log.LogType.Info, "DeviceConsumerTimerRecordingDetailUC", "UpdateDataToDevice",
              "Voice - TimerRecording情報をデバイスへ設定する");
            // デバイスに設定を行う
            ResultCode rc = ResultCode.SUCCESS;
            // The lock taken in GetDeviceInformation was already released when its using block
            // ended. This is a second, separate lock.
            using (AutoCriticalSection key = new AutoCriticalSection(targetDevice, DeviceObjectKind.ALL))
            {
                // エントリー可能であること
                if (key.IsEnable() != true)
                {
                    // A busy device is not retried. The write is skipped, and only the debug log
                    // below records it.
                    rc = ResultCode.E_BUSY;
                }
                else
                {
                    // All slots go to the device in one call, with the caller's update option.
                    rc = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetTimerRecordingInfo(TimerInfo, option);
                }
            }

            // 結果を出す
            if (rc != ResultCode.SUCCESS)
            {
                // The failure is only logged. Callers such as ResetData still go on to
                // WriteBackOptions.
                Log.Output(Log.LogType.Debug, "DeviceConsumerTimerRecordingDetailUC", "UpdateDataToDevice",
                  "Voice - TimerRecording情報の設定に失敗");
            }
        }

        /// <summary>
        /// デバイスからリアルタイムで情報を受け取る
        /// </summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // 情報を取得する
            TimerRecordingInfo TimerInfo = this.GetDeviceInformation(targetDevice);
            // Missing or locked device: the records and the view stay unchanged.
            if (TimerInfo == null)
            {
                return;
            }

            // TimerRecording情報のオブジェクト
            CfgDvTimerRecordingSetting objDvTimerRecordingSetting = null;

            // 取得したデータをOPに保存する
            for (int i = 0; i < TimerInfo.maxTimer; i++)
            {
                // Indexes the records up to the device's maxTimer. The loaded list must already
                // hold at least that many slots.
                objDvTimerRecordingSetting = (CfgDvTimerRecordingSetting)this._arrTimerRecordingSettings[i];

                // オン・オフ状態指定
                objDvTimerRecordingSetting.uiTimerRecordingOnOff = (uint)TimerInfo.enableList[i];

                // スケジュール
                objDvTimerRecordingSetting.uiSchedule = (uint)TimerInfo.timerScheduleList[i];

                // 日付
                objDvTimerRecordingSetting.strDate = DateTime.Now.ToString(FORMAT_DATE);

                // 開始時刻
                objDvTimerRecordingSetting.strStartTime = TimerInfo.startTimeList[i].ToString(FORMAT_TIME);

                // 停止時刻
                objDvTimerRecordingSetting.strStopTime = TimerInfo.stopTimeList[i].ToString(FORMAT_TIME);

                // 保存先
                objDvTimerRecordingSetting.uiSaveFolder = (uint)TimerInfo.folderNoList[i];

                // 録音モード
                if (grpDSS.Enabled)
                {
                    // 録音方式
                    objDvTimerRecordingSetting.uiDSSRecordingMode = (uint)TimerInfo.recordModeList[i];
                }
                else if (grpWMA.Enabled)
                {
                    // 録音ステレオモード
                    objDvTimerRecordingSetting.uiWMARecordingMode = (uint)TimerInfo.recordModeList[i];
                }

                // マイク感度
                objDvTimerRecordingSetting.uiMicrophoneSensitivity = (uint)TimerInfo.recSensitivityList[i];
            }

            // 画面に反映させる
            SetCurrentView(this.cboTimerRecordingSettingNo.SelectedIndex);

            // 取得した情報をOPへ反映させる
            this.WriteBackOptions();
        }

        /// <summary>
        /// デバイスからTimerRecording情報を取得する
        /// </summary>
        /// <param name="targetDevice">ターゲットデバイス</param>
        /// <returns>TimerRecording情報</returns>
        private TimerRecordingInfo GetDeviceInformation(Device targetDevice)
        {
            // TimerRecording情報のオブジェクト
            TimerRecordingInfo TimerRecordingList = null;

            // 情報を取得する
            using (AutoCriticalSection key = new AutoCriticalSection(targetDevice, DeviceObjectKind.ALL))
            {
                // エントリー可能であること
                if (key.IsEnable() != true)
                {
                    // Returning inside the using block still releases the lock.
                    return null;
                }

                // デバイスが生きていること
                if (targetDevice.storageDev.odiDev == null)
                {
                    // Each link in the device chain is checked before GetTimerRecordingInfo is
                    // called.
                    return null;
                }

                // 機器システム情報取得オブジェクトがあること
                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }              

                if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null)
                {
                    return null;
                }

                // The read runs while the lock is held. The result is used after the lock is
                // released.
                Log.Output(Log.LogType.Info, "DeviceConsumerTimerRecordingDetailUC", "GetDeviceInformation",
                  "Voice - TimerRecording情報をデバイスから取得する");

                // 実行結果コード
                ResultCode rc = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetTimerRecordingInfo(out TimerRecordingList);
                // A failed read is logged but not turned into null. The caller gets whatever the
                // call placed in the out parameter.
                if (rc != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceConsumerTimerRecordingDetailUC", "GetDeviceInformation",
                      "Voice - TimerRecording情報の取得に失敗");
                }

                // Null only for the early exits above.
                return TimerRecordingList;
            }
        }

        /// <summary>
        /// TimerRecording番地の項目をリアルタイム情報で更新する
        /// </summary>
        /// <param name="sender">制作者</param>
        /// <param name="e">イベント情報</param>
        private void cboTimerRecordingSettingNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 番地が切り替わったからこの番地のTimeRecording情報を矯正
            this.CorrectionTimer(this._SelectedNo);

            // 画面表示用データ設定
            this.LoadTimerRecordingSetting(this.cboTimerRecordingSettingNo.SelectedIndex);
        }

        /// <summary>
        /// TimerRecording番地の項目の選択開始時にデータを退避しておく
        /// </summary>
        /// <param name="sender">作成者</param>
        /// <param name="e">イベント情報</param>
        private void cboTimerRecordingSettingNo_Enter(object sender, EventArgs e)
        {
            // データの更新
            this.SaveSetting();

            // 選択中の番地を記憶する
            this._SelectedNo = this.cboTimerRecordingSettingNo.SelectedIndex;
        }

        /// <summary>
        /// リソースを破棄する。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing from code. The child controls are left to
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cboTimerRecordingSettingNo = new System.Windows.Forms.ComboBox();
            this.grpTimerRecordingSettingNo = new System.Windows.Forms.GroupBox();
            this.grpMicrophoneSensitivity = new System.Windows.Forms.GroupBox();
            this.rbtLecture = new System.Windows.Forms.RadioButton();
            this.rbtConference = new System.Windows.Forms.RadioButton();
            this.rbtDictation = new System.Windows.Forms.RadioButton();
            this.grpRecordingMode = new System.Windows.Forms.GroupBox();
            this.grpWMA = new System.Windows.Forms.GroupBox();
            this.rbtWMAStereoXQ = new System.Windows.Forms.RadioButton();
            this.rbtWMAStereoHQ = new System.Windows.Forms.RadioButton();
            this.rbtWMAStereoSP = new System.Windows.Forms.RadioButton();
            this.rbtWMAStereoLP = new System.Windows.Forms.RadioButton();
            this.rbtWMAXQ = new System.Windows.Forms.RadioButton();
            this.rbtWMAHQ = new System.Windows.Forms.RadioButton();
            this.rbtWMASP = new System.Windows.Forms.RadioButton();
            this.rbtWMALP = new System.Windows.Forms.RadioButton();
            this.grpDSS = new System.Windows.Forms.GroupBox();
            this.rbtDSSALP = new System.Windows.Forms.RadioButton();
            this.rbtDSSQP = new System.Windows.Forms.RadioButton();
            this.rbtDSSSP = new System.Windows.Forms.RadioButton();
            this.rbtDSSLP = new System.Windows.Forms.RadioButton();
            this.grpSaveFolder = new System.Windows.Forms.GroupBox();
            this.cboSaveFolder = new System.Windows.Forms.ComboBox();
            this.grpSchedule = new System.Windows.Forms.GroupBox();
            this.dtpStopTime = new System.Windows.Forms.DateTimePicker();
            this.lblStopTime = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cboSchedule = new System.Windows.Forms.ComboBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.grpTimerRecording = new System.Windows.Forms.GroupBox();
            this.rbtTimerRecordingOff = new System.Windows.Forms.RadioButton();
            this.rbtTimerRecordingOn = new System.Windows.Forms.RadioButton();
            this.grpTimerRecordingSettingNo.SuspendLayout();
            this.grpMicrophoneSensitivity.SuspendLayout();
            this.grpRecordingMode.SuspendLayout();
            this.grpWMA.SuspendLayout();
            this.grpDSS.SuspendLayout();
            this.grpSaveFolder.SuspendLayout();
            this.grpSchedule.SuspendLayout();
            this.grpTimerRecording.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboTimerRecordingSettingNo
            // 
            this.cboTimerRecordingSettingNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimerRecordingSettingNo.FormattingEnabled = true;
            this.cboTimerRecordingSettingNo.Location = new System.Drawing.Point(454, 0);
            this.cboTimerRecordingSettingNo.Name = "cboTimerRecordingSettingNo";
            this.cboTimerRecordingSettingNo.Size = new System.Drawing.Size(66, 25);
            this.cboTimerRecordingSettingNo.TabIndex = 0;
            // 
            // grpTimerRecordingSettingNo
            // 
            this.grpTimerRecordingSettingNo.Controls.Add(this.cboTimerRecordingSettingNo);
            this.grpTimerRecordingSettingNo.Controls.Add(this.grpMicrophoneSensitivity);
            this.grpTimerRecordingSettingNo.Controls.Add(this.grpRecordingMode);
            this.grpTimerRecordingSettingNo.Controls.Add(this.grpSaveFolder);
            this.grpTimerRecordingSettingNo.Controls.Add(this.grpSchedule);
            this.grpTimerRecordingSettingNo.Controls.Add(this.grpTimerRecording);
            this.grpTimerRecordingSettingNo.Location = new System.Drawing.Point(8, 5);
            this.grpTimerRecordingSettingNo.Name = "grpTimerRecordingSettingNo";
            this.grpTimerRecordingSettingNo.Size = new System.Drawing.Size(535, 394);
            this.grpTimerRecordingSettingNo.TabIndex = 0;
            this.grpTimerRecordingSettingNo.TabStop = false;
            this.grpTimerRecordingSettingNo.Text = "grpTimerRecordingSettingNo";
            // 
            // grpMicrophoneSensitivity
            // 
            this.grpMicrophoneSensitivity.Controls.Add(this.rbtLecture);
            this.grpMicrophoneSensitivity.Controls.Add(this.rbtConference);
            this.grpMicrophoneSensitivity.Controls.Add(this.rbtDictation);
            this.grpMicrophoneSensitivity.Location = new System.Drawing.Point(275, 266);
            this.grpMicrophoneSensitivity.Name = "grpMicrophoneSensitivity";
            this.grpMicrophoneSensitivity.Size = new System.Drawing.Size(245, 105);
            this.grpMicrophoneSensitivity.TabIndex = 5;
            this.grpMicrophoneSensitivity.TabStop = false;
            this.grpMicrophoneSensitivity.Text = "grpMicrophoneSensitivity";
            // 
            // rbtLecture
            // 
            this.rbtLecture.AutoSize = true;
            this.rbtLecture.Location = new System.Drawing.Point(15, 70);
            this.rbtLecture.Name = "rbtLecture";
            this.rbtLecture.Size = new System.Drawing.Size(95, 21);
            this.rbtLecture.TabIndex = 2;
            this.rbtLecture.Text = "rbtLecture";
            this.rbtLecture.UseVisualStyleBackColor = true;
            // 
            // rbtConference
            // 
            this.rbtConference.AutoSize = true;
            this.rbtConference.Location = new System.Drawing.Point(15, 45);
            this.rbtConference.Name = "rbtConference";
            this.rbtConference.Size = new System.Drawing.Size(122, 21);
            this.rbtConference.TabIndex = 1;
            this.rbtConference.Text = "rbtConference";
            this.rbtConference.UseVisualStyleBackColor = true;
            // 
            // rbtDictation
            // 
            this.rbtDictation.AutoSize = true;
            this.rbtDictation.Location = new System.Drawing.Point(15, 20);
            this.rbtDictation.Name = "rbtDictation";
            this.rbtDictation.Size = new System.Drawing.Size(103, 21);
            this.rbtDictation.TabIndex = 0;
            this.rbtDictation.Text = "rbtDictation";
            this.rbtDictation.UseVisualStyleBackColor = true;
            // 
            // grpRecordingMode
            // 
            this.grpRecordingMode.Controls.Add(this.grpWMA);
            this.grpRecordingMode.Controls.Add(this.grpDSS);
            this.grpRecordingMode.Location = new System.Drawing.Point(275, 20);
            this.grpRecordingMode.Name = "grpRecordingMode";
            this.grpRecordingMode.Size = new System.Drawing.Size(245, 240);
            this.grpRecordingMode.TabIndex = 4;
            this.grpRecordingMode.TabStop = false;
            this.grpRecordingMode.Text = "grpType";
            // 
            // grpWMA
            // 
            this.grpWMA.Controls.Add(this.rbtWMAStereoXQ);
            this.grpWMA.Controls.Add(this.rbtWMAStereoHQ);
            this.grpWMA.Controls.Add(this.rbtWMAStereoSP);
            this.grpWMA.Controls.Add(this.rbtWMAStereoLP);
            this.grpWMA.Controls.Add(this.rbtWMAXQ);
            this.grpWMA.Controls.Add(this.rbtWMAHQ);
            this.grpWMA.Controls.Add(this.rbtWMASP);
            this.grpWMA.Controls.Add(this.rbtWMALP);
            this.grpWMA.Location = new System.Drawing.Point(12, 101);
            this.grpWMA.Name = "grpWMA";
            this.grpWMA.Size = new System.Drawing.Size(221, 125);
            this.grpWMA.TabIndex = 1;
            this.grpWMA.TabStop = false;
            this.grpWMA.Text = "grpWMA";
            // 
            // rbtWMAStereoXQ
            // 
            this.rbtWMAStereoXQ.AutoSize = true;
            this.rbtWMAStereoXQ.Location = new System.Drawing.Point(115, 95);
            this.rbtWMAStereoXQ.Name = "rbtWMAStereoXQ";
            this.rbtWMAStereoXQ.Size = new System.Drawing.Size(145, 21);
            this.rbtWMAStereoXQ.TabIndex = 7;
            this.rbtWMAStereoXQ.Text = "rbtWMAStereoXQ";
            this.rbtWMAStereoXQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMAStereoHQ
            // 
            this.rbtWMAStereoHQ.AutoSize = true;
            this.rbtWMAStereoHQ.Location = new System.Drawing.Point(15, 95);
            this.rbtWMAStereoHQ.Name = "rbtWMAStereoHQ";
            this.rbtWMAStereoHQ.Size = new System.Drawing.Size(146, 21);
            this.rbtWMAStereoHQ.TabIndex = 6;
            this.rbtWMAStereoHQ.Text = "rbtWMAStereoHQ";
            this.rbtWMAStereoHQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMAStereoSP
            // 
            this.rbtWMAStereoSP.AutoSize = true;
            this.rbtWMAStereoSP.Location = new System.Drawing.Point(115, 70);
            this.rbtWMAStereoSP.Name = "rbtWMAStereoSP";
            this.rbtWMAStereoSP.Size = new System.Drawing.Size(144, 21);
            this.rbtWMAStereoSP.TabIndex = 5;
            this.rbtWMAStereoSP.Text = "rbtWMAStereoSP";
            this.rbtWMAStereoSP.UseVisualStyleBackColor = true;
            // 
            // rbtWMAStereoLP
            // 
            this.rbtWMAStereoLP.AutoSize = true;
            this.rbtWMAStereoLP.Location = new System.Drawing.Point(15, 70);
            this.rbtWMAStereoLP.Name = "rbtWMAStereoLP";
            this.rbtWMAStereoLP.Size = new System.Drawing.Size(142, 21);
            this.rbtWMAStereoLP.TabIndex = 4;
            this.rbtWMAStereoLP.Text = "rbtWMAStereoLP";
            this.rbtWMAStereoLP.UseVisualStyleBackColor = true;
            // 
            // rbtWMAXQ
            // 
            this.rbtWMAXQ.AutoSize = true;
            this.rbtWMAXQ.Location = new System.Drawing.Point(115, 45);
            this.rbtWMAXQ.Name = "rbtWMAXQ";
            this.rbtWMAXQ.Size = new System.Drawing.Size(102, 21);
            this.rbtWMAXQ.TabIndex = 3;
            this.rbtWMAXQ.Text = "rbtWMAXQ";
            this.rbtWMAXQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMAHQ
            // 
            this.rbtWMAHQ.AutoSize = true;
            this.rbtWMAHQ.Location = new System.Drawing.Point(15, 45);
            this.rbtWMAHQ.Name = "rbtWMAHQ";
            this.rbtWMAHQ.Size = new System.Drawing.Size(103, 21);
            this.rbtWMAHQ.TabIndex = 2;
            this.rbtWMAHQ.Text = "rbtWMAHQ";
            this.rbtWMAHQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMASP
            // 
            this.rbtWMASP.AutoSize = true;
            this.rbtWMASP.Location = new System.Drawing.Point(115, 20);
            this.rbtWMASP.Name = "rbtWMASP";
            this.rbtWMASP.Size = new System.Drawing.Size(101, 21);
            this.rbtWMASP.TabIndex = 1;
            this.rbtWMASP.Text = "rbtWMASP";
            this.rbtWMASP.UseVisualStyleBackColor = true;
            // 
            // rbtWMALP
            // 
            this.rbtWMALP.AutoSize = true;
            this.rbtWMALP.Location = new System.Drawing.Point(15, 20);
            this.rbtWMALP.Name = "rbtWMALP";
            this.rbtWMALP.Size = new System.Drawing.Size(99, 21);
            this.rbtWMALP.TabIndex = 0;
            this.rbtWMALP.Text = "rbtWMALP";
            this.rbtWMALP.UseVisualStyleBackColor = true;
            // 
            // grpDSS
            // 
            this.grpDSS.Controls.Add(this.rbtDSSALP);
            this.grpDSS.Controls.Add(this.rbtDSSQP);
            this.grpDSS.Controls.Add(this.rbtDSSSP);
            this.grpDSS.Controls.Add(this.rbtDSSLP);
            this.grpDSS.Location = new System.Drawing.Point(12, 20);
            this.grpDSS.Name = "grpDSS";
            this.grpDSS.Size = new System.Drawing.Size(221, 75);
            this.grpDSS.TabIndex = 0;
            this.grpDSS.TabStop = false;
            this.grpDSS.Text = "grpDSS";
            // 
            // rbtDSSALP
            // 
            this.rbtDSSALP.AutoSize = true;
            this.rbtDSSALP.Location = new System.Drawing.Point(115, 45);
            this.rbtDSSALP.Name = "rbtDSSALP";
            this.rbtDSSALP.Size = new System.Drawing.Size(104, 21);
            this.rbtDSSALP.TabIndex = 3;
            this.rbtDSSALP.Text = "rbtDSSALP";
            this.rbtDSSALP.UseVisualStyleBackColor = true;
            // 
            // rbtDSSQP
            // 
            this.rbtDSSQP.AutoSize = true;
            this.rbtDSSQP.Location = new System.Drawing.Point(15, 45);
            this.rbtDSSQP.Name = "rbtDSSQP";
            this.rbtDSSQP.Size = new System.Drawing.Size(99, 21);
            this.rbtDSSQP.TabIndex = 2;
            this.rbtDSSQP.Text = "rbtDSSQP";
            this.rbtDSSQP.UseVisualStyleBackColor = true;
            // 
            // rbtDSSSP
            // 
            this.rbtDSSSP.AutoSize = true;
            this.rbtDSSSP.Location = new System.Drawing.Point(115, 20);
            this.rbtDSSSP.Name = "rbtDSSSP";
            this.rbtDSSSP.Size = new System.Drawing.Size(97, 21);
            this.rbtDSSSP.TabIndex = 1;
            this.rbtDSSSP.Text = "rbtDSSSP";
            this.rbtDSSSP.UseVisualStyleBackColor = true;
            // 
            // rbtDSSLP
            // 
            this.rbtDSSLP.AutoSize = true;
            this.rbtDSSLP.Location = new System.Drawing.Point(15, 20);
            this.rbtDSSLP.Name = "rbtDSSLP";
            this.rbtDSSLP.Size = new System.Drawing.Size(95, 21);
            this.rbtDSSLP.TabIndex = 0;
            this.rbtDSSLP.Text = "rbtDSSLP";
            this.rbtDSSLP.UseVisualStyleBackColor = true;
            // 
            // grpSaveFolder
            // 
            this.grpSaveFolder.Controls.Add(this.cboSaveFolder);
            this.grpSaveFolder.Location = new System.Drawing.Point(15, 241);
            this.grpSaveFolder.Name = "grpSaveFolder";
            this.grpSaveFolder.Size = new System.Drawing.Size(245, 75);
            this.grpSaveFolder.TabIndex = 3;
            this.grpSaveFolder.TabStop = false;
            this.grpSaveFolder.Text = "grpSaveFolder";
            // 
            // cboSaveFolder
            // 
            this.cboSaveFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSaveFolder.FormattingEnabled = true;
            this.cboSaveFolder.Location = new System.Drawing.Point(110, 29);
            this.cboSaveFolder.Name = "cboSaveFolder";
            this.cboSaveFolder.Size = new System.Drawing.Size(121, 25);
            this.cboSaveFolder.TabIndex = 0;
            // 
            // grpSchedule
            // 
            this.grpSchedule.Controls.Add(this.dtpStopTime);
            this.grpSchedule.Controls.Add(this.lblStopTime);
            this.grpSchedule.Controls.Add(this.dtpStartTime);
            this.grpSchedule.Controls.Add(this.dtpDate);
            this.grpSchedule.Controls.Add(this.cboSchedule);
            this.grpSchedule.Controls.Add(this.lblStartTime);
            this.grpSchedule.Controls.Add(this.lblDate);
            this.grpSchedule.Controls.Add(this.lblSchedule);
            this.grpSchedule.Location = new System.Drawing.Point(15, 76);
            this.grpSchedule.Name = "grpSchedule";
            this.grpSchedule.Size = new System.Drawing.Size(245, 160);
            this.grpSchedule.TabIndex = 2;
            this.grpSchedule.TabStop = false;
            this.grpSchedule.Text = "grpSchedule";
            // 
            // dtpStopTime
            // 
            this.dtpStopTime.CustomFormat = "tt hh : mm";
            this.dtpStopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStopTime.Location = new System.Drawing.Point(110, 127);
            this.dtpStopTime.Name = "dtpStopTime";
            this.dtpStopTime.ShowUpDown = true;
            this.dtpStopTime.Size = new System.Drawing.Size(121, 25);
            this.dtpStopTime.TabIndex = 7;
            // 
            // lblStopTime
            // 
            this.lblStopTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStopTime.Location = new System.Drawing.Point(6, 130);
            this.lblStopTime.Name = "lblStopTime";
            this.lblStopTime.Size = new System.Drawing.Size(99, 15);
            this.lblStopTime.TabIndex = 6;
            this.lblStopTime.Text = "lblStopTime";
            this.lblStopTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "tt hh : mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(110, 92);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(121, 25);
            this.dtpStartTime.TabIndex = 5;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = FORMAT_DATE;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(111, 57);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ShowUpDown = true;
            this.dtpDate.Size = new System.Drawing.Size(121, 25);
            this.dtpDate.TabIndex = 3;
            // 
            // cboSchedule
            // 
            this.cboSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSchedule.FormattingEnabled = true;
            this.cboSchedule.Location = new System.Drawing.Point(111, 22);
            this.cboSchedule.Name = "cboSchedule";
            this.cboSchedule.Size = new System.Drawing.Size(121, 25);
            this.cboSchedule.TabIndex = 1;
            // 
            // lblStartTime
            // 
            this.lblStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStartTime.Location = new System.Drawing.Point(6, 95);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(99, 15);
            this.lblStartTime.TabIndex = 4;
            this.lblStartTime.Text = "lblStartTime";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDate.Location = new System.Drawing.Point(6, 60);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(99, 15);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "lblDate";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSchedule
            // 
            this.lblSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSchedule.Location = new System.Drawing.Point(6, 25);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(99, 15);
            this.lblSchedule.TabIndex = 0;
            this.lblSchedule.Text = "lblSchedule";
            this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpTimerRecording
            // 
            this.grpTimerRecording.Controls.Add(this.rbtTimerRecordingOff);
            this.grpTimerRecording.Controls.Add(this.rbtTimerRecordingOn);
            this.grpTimerRecording.Location = new System.Drawing.Point(15, 20);
            this.grpTimerRecording.Name = "grpTimerRecording";
            this.grpTimerRecording.Size = new System.Drawing.Size(245, 50);
            this.grpTimerRecording.TabIndex = 1;
            this.grpTimerRecording.TabStop = false;
            this.grpTimerRecording.Text = "grpAarmOnOff";
            // 
            // rbtTimerRecordingOff
            // 
            this.rbtTimerRecordingOff.AutoSize = true;
            this.rbtTimerRecordingOff.Location = new System.Drawing.Point(120, 20);
            this.rbtTimerRecordingOff.Name = "rbtTimerRecordingOff";
            this.rbtTimerRecordingOff.Size = new System.Drawing.Size(104, 21);
            this.rbtTimerRecordingOff.TabIndex = 1;
            this.rbtTimerRecordingOff.Text = "rbtAlarmOff";
            this.rbtTimerRecordingOff.UseVisualStyleBackColor = true;
            // 
            // rbtTimerRecordingOn
            // 
            this.rbtTimerRecordingOn.AutoSize = true;
            this.rbtTimerRecordingOn.Location = new System.Drawing.Point(15, 20);
            this.rbtTimerRecordingOn.Name = "rbtTimerRecordingOn";
            this.rbtTimerRecordingOn.Size = new System.Drawing.Size(104, 21);
            this.rbtTimerRecordingOn.TabIndex = 0;
            this.rbtTimerRecordingOn.Text = "rbtAlarmOn";
            this.rbtTimerRecordingOn.UseVisualStyleBackColor = true;
            // 
            // DeviceConsumerTimerRecordingDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTimerRecordingSettingNo);
            this.Name = "DeviceConsumerTimerRecordingDetailUC";
            this.grpTimerRecordingSettingNo.ResumeLayout(false);
            this.grpMicrophoneSensitivity.ResumeLayout(false);
            this.grpMicrophoneSensitivity.PerformLayout();
            this.grpRecordingMode.ResumeLayout(false);
            this.grpWMA.ResumeLayout(false);
            this.grpWMA.PerformLayout();
            this.grpDSS.ResumeLayout(false);
            this.grpDSS.PerformLayout();
            this.grpSaveFolder.ResumeLayout(false);
            this.grpSchedule.ResumeLayout(false);
            this.grpTimerRecording.ResumeLayout(false);
            this.grpTimerRecording.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
