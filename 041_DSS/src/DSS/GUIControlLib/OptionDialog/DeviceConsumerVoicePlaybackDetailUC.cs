/*
 * Shows and edits a recorder's voice playback settings inside the options dialog. The layout is
 * picked from five model families by comparing DeviceName with glossary strings. A bit mask for
 * each model decides which of the play mode, speed, voice filter, noise cancel and skip groups are
 * enabled. The skip area appears either as two trackbars or, when REW_MODE is set, as a
 * short-repeat combobox. LoadOptions and WriteBackOptions move values between the controls and the
 * cached CfgDvElmtPlayback element, while LoadDataFromDevice, UpdateDataToDevice and ResetData
 * move them between the controls and the device under its ODI lock. Radio button positions are
 * stored directly as enum values, so each group's order must match its enum numbering.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using DSS.DeviceOperation;
using OptionManagement;
using DSS.GUIResourceLib;


namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Settings page that keeps one playback element and its hashtable key between LoadOptions and
    /// WriteBackOptions. The load, save and reset paths read the group Enabled flags and REW_MODE
    /// that SetControls leaves behind, so those reflect the current model only after SetControls
    /// has run.
    /// </summary>
    public class DeviceConsumerVoicePlaybackDetailUC : SettingDetailUC
    {
        #region 定数定義
        /// <summary>
        /// Bit flags, one per setting area or option, which the ITEMSTATUS masks below OR together
        /// per model. For example, the smallest mask is 0x01 | 0x02 | 0x08 = 0x0B, which holds only
        /// the play mode group with its File and Folder buttons.
        /// </summary>
        private enum SettingItem
        {
            PlayMode                = 0x01,
            PlayModeFile            = 0x02,
            PlayModeFileRepeat      = 0x04,
            PlayModeFolder          = 0x08,
            PlayModeFolderRepeat    = 0x10,
            PlayModeAll             = 0x20,
            PlayModeAllRepeat       = 0x40,
            SpeedMode               = 0x80,
            VoiceFilter             = 0x100,
            NoiseCancelMode         = 0x200,
            SkipInterval            = 0x400,
            SkipIntervalBackSkip    = 0x800,
            SkipIntervalForwardSkip = 0x1000,
        }
        // DS-50,40,30
        private const int ITEMSTATUS_DS50_40_30 = (int)SettingItem.PlayMode
                                                | (int)SettingItem.PlayModeFile
                                                | (int)SettingItem.PlayModeFileRepeat
                                                | (int)SettingItem.PlayModeFolder
                                                | (int)SettingItem.PlayModeFolderRepeat
                                                | (int)SettingItem.PlayModeAll
                                                | (int)SettingItem.PlayModeAllRepeat
                                                | (int)SettingItem.SpeedMode
                                                | (int)SettingItem.VoiceFilter
                                                | (int)SettingItem.NoiseCancelMode
                                                | (int)SettingItem.SkipInterval
                                                | (int)SettingItem.SkipIntervalBackSkip
                                                | (int)SettingItem.SkipIntervalForwardSkip;

        // WS-320M,310M,300M
        private const int ITEMSTATUS_WS320M_310M_300M = (int)SettingItem.PlayMode
                                                      | (int)SettingItem.PlayModeFile
                                                      | (int)SettingItem.PlayModeFolder
                                                      | (int)SettingItem.SkipInterval
                                                      | (int)SettingItem.SkipIntervalBackSkip;

        // WS-331M,321M,311M
        private const int ITEMSTATUS_WS331M_321M_311M = (int)SettingItem.PlayMode
                                                      | (int)SettingItem.PlayModeFile
                                                      | (int)SettingItem.PlayModeFolder
                                                      | (int)SettingItem.SpeedMode
                                                      | (int)SettingItem.VoiceFilter
                                                      | (int)SettingItem.NoiseCancelMode
                                                      | (int)SettingItem.SkipInterval
                                                      | (int)SettingItem.SkipIntervalBackSkip;

        // WS-210S,110
        private const int ITEMSTATUS_WS210S_110 = (int)SettingItem.PlayMode
                                                | (int)SettingItem.PlayModeFile
                                                | (int)SettingItem.PlayModeFolder
                                                | (int)SettingItem.SpeedMode
                                                | (int)SettingItem.VoiceFilter;

        // WS-200S,100
        private const int ITEMSTATUS_WS200S_100 = (int)SettingItem.PlayMode
                                                | (int)SettingItem.PlayModeFile
                                                | (int)SettingItem.PlayModeFolder;

        // Rev/Ff 1sec
        private const int SHORT_REPEAT_1SEC = 1;
        // Rev/Ff 2sec
        private const int SHORT_REPEAT_2SEC = 2;

        // 再生速度の設定値開始値
        private const int START_SLOW = 4;
        /// <summary>
        /// Offsets between combobox positions and stored speed values. Slow positions 0..3 are
        /// stored as 4..7 and high positions 0..3 as 9..12, so picking the third slow entry
        /// (position 2) stores 6. Every load path subtracts the same offset.
        /// </summary>
        private const int START_HIGH = 9;
        #endregion

        /// <summary>
        /// Playback element taken from cacheDevice.hstElementList by LoadOptions. It stays null
        /// until a load finds one, and WriteBackOptions writes nothing while it is null.
        /// </summary>
        private CfgDvElmtPlayback _objCfgDvElmtPlayback;
        /// <summary>
        /// Hashtable key the element was found under, so the edited element goes back into the same
        /// slot.
        /// </summary>
        private string _strHashtableKey;

        /// <summary>
        /// Controls whose texts SetControlText fills. They are paired by position with TEXT_ID, so
        /// both arrays must keep the same length (24) and the same order.
        /// </summary>
        private readonly Control[] TEXT_CONTROL;
        private readonly int[] TEXT_ID;

        /// <summary>
        /// Set by ChangeControlStatus. It is true only for the glossary-2435 model, where the skip
        /// area shows the short-repeat combobox instead of the trackbars, and every load, save and
        /// reset path branches on it. If DeviceName matches no model, it keeps its earlier value.
        /// </summary>
        private bool REW_MODE;

        #region 各系統のON/OFFチェックボックス
        /// <summary>
        /// The position of the checked button is stored as uiPlayMode and turned into a PlayMode by
        /// GetEnumFromValue, and a PlayMode value checks the button at that position. This order
        /// therefore has to follow the PlayMode numbering.
        /// </summary>
        private readonly RadioButton[] _rbtPlayModeGorup;
        /// <summary>
        /// Position 0 is Normal, 1 Slow and 2 Fast. The position is stored as uiSpeedMode and
        /// mapped to PlaySpeedMode in the same way.
        /// </summary>
        private readonly RadioButton[] _rbtSpeedModeGroup;
        /// <summary>
        /// Off comes first, so position 0 is stored for off and 1 for on.
        /// </summary>
        private readonly RadioButton[] _rbtVoiceFilterGroup;
        /// <summary>
        /// Off, Low and High are stored as positions 0, 1 and 2.
        /// </summary>
        private readonly RadioButton[] _rbtNoiseCancelModeGroup;

        /// <summary>
        /// Enable bit for each play mode button, paired by position with _rbtPlayModeGorup. This
        /// lets a model mask allow File and Folder without their repeat or all variants.
        /// </summary>
        readonly int[] _playModeEnabledBit = { 
                                                 (int)SettingItem.PlayModeFile, 
                                                 (int)SettingItem.PlayModeFileRepeat, 
                                                 (int)SettingItem.PlayModeFolder,
                                                 (int)SettingItem.PlayModeFolderRepeat,
                                                 (int)SettingItem.PlayModeAll,
                                                 (int)SettingItem.PlayModeAllRepeat,
                                             };
        #endregion

        #region DefaultSetting
        /// <summary>
        /// Reset values that ResetData reads in a fixed order: play mode, speed mode, slow speed,
        /// fast speed, voice filter, noise cancel, then two skip values. The skip values are back
        /// and forward trackbar positions; in REW_MODE only the first is read, as the short-repeat
        /// position.
        /// </summary>
        private readonly object[] DEFAULT_DS50 = new object[] {
                                                                 PlayMode.play_mode_file,
                                                                 PlaySpeedMode.play_speed_normal,
                                                                 PlaySpeed.play_speed_line_0750x,
                                                                 PlaySpeed.play_speed_line_1500x,
                                                                 OnOffSetting.OnOff_OFF,
                                                                 NoiseCancelMode.noise_cancel_off,
                                                                 0,
                                                                 0,
                                                              };

        /// <summary>
        /// Defaults for a family without speed, voice filter and noise cancel settings, so those
        /// slots hold line_undefined.
        /// </summary>
        private readonly object[] DEFAULT_WS320M = new object[] {
                                                                    PlayMode.play_mode_file,
                                                                    PlaySpeedMode.line_undefined,
                                                                    PlaySpeed.line_undefined,
                                                                    PlaySpeed.line_undefined,
                                                                    OnOffSetting.line_undefined,
                                                                    NoiseCancelMode.line_undefined,
                                                                    0,
                                                                    0,
                                                                };

        /// <summary>
        /// Same values as DEFAULT_DS50. The forward skip slot stays 0, which matches this model's
        /// forward trackbar maximum of 0.
        /// </summary>
        private readonly object[] DEFAULT_WS331M = new object[] {
                                                                    PlayMode.play_mode_file,
                                                                    PlaySpeedMode.play_speed_normal,
                                                                    PlaySpeed.play_speed_line_0750x,
                                                                    PlaySpeed.play_speed_line_1500x,
                                                                    OnOffSetting.OnOff_OFF,
                                                                    NoiseCancelMode.noise_cancel_off,
                                                                    0,
                                                                    0,
                                                                };

        /// <summary>
        /// Noise cancel is line_undefined because this family's mask leaves out the NoiseCancelMode
        /// bit.
        /// </summary>
        private readonly object[] DEFAULT_WS210S = new object[] {
                                                                    PlayMode.play_mode_file,
                                                                    PlaySpeedMode.play_speed_normal,
                                                                    PlaySpeed.play_speed_line_0750x,
                                                                    PlaySpeed.play_speed_line_1500x,
                                                                    OnOffSetting.OnOff_OFF,
                                                                    NoiseCancelMode.line_undefined,
                                                                    0,
                                                                    0,
                                                                };

        /// <summary>
        /// Only the play mode slot is defined, matching this family's three-bit mask 0x0B.
        /// </summary>
        private readonly object[] DEFAULT_WS200S = new object[] {
                                                                    PlayMode.play_mode_file,
                                                                    PlaySpeedMode.line_undefined,
                                                                    PlaySpeed.line_undefined,
                                                                    PlaySpeed.line_undefined,
                                                                    OnOffSetting.line_undefined,
                                                                    NoiseCancelMode.line_undefined,
                                                                    0,
                                                                    0,
                                                                };
        #endregion

        #region コンボボックスのアイテムリスト
        /// <summary>
        /// Slow speed choices; position n is stored as n + START_SLOW.
        /// </summary>
        private readonly string[] CMBO_ITEM_SLOW = {
                                                         "x 0.500",
                                                         "x 0.625",
                                                         "x 0.750",
                                                         "x 0.875",
                                                    };
        /// <summary>
        /// High speed choices; position n is stored as n + START_HIGH.
        /// </summary>
        private readonly string[] CMBO_ITEM_HIGH = {
                                                         "x 1.125",
                                                         "x 1.250",
                                                         "x 1.375",
                                                         "x 1.500",
                                                    };
        /// <summary>
        /// Short-repeat choices: glossary text 2219, then glossary format 1969 filled with 1 and
        /// with 2. The selected position is stored in uiBackSkipinterval and converted to RewMode
        /// by position.
        /// </summary>
        private readonly string[] CMBO_ITEM_SHORT_REPEAT = {
                                                                GUIResourceLib.Glossary.GetString(2219),
                                                                string.Format(GUIResourceLib.Glossary.GetString(1969), SHORT_REPEAT_1SEC),
                                                                string.Format(GUIResourceLib.Glossary.GetString(1969), SHORT_REPEAT_2SEC),
                                                            };
        #endregion

        /// <summary>
        /// Values behind each back-skip trackbar position for the glossary-2434 model. The trackbar
        /// stores only the position (0..10), and SetBackSkipText shows the value split by 60; for
        /// example, position 9 gives 300, shown as 5 and 0.
        /// </summary>
        readonly int[] ds50BackSkipValueList = new int[] { 0, 1, 2, 3, 4, 5, 10, 30, 60, 300, 600 };

        /// <summary>
        /// Forward-skip values for the same model at positions 0..5; for example, position 3 gives
        /// 60, shown as 1 and 0.
        /// </summary>
        readonly int[] ds50ForwardSkipValueList = new int[] { 0, 10, 30, 60, 300, 600 };

        /// <summary>
        /// Back-skip values for the glossary-2436 model at positions 0..6. That model has no
        /// forward list, so its forward trackbar keeps Maximum 0.
        /// </summary>
        readonly int[] ws331BackSkipValueList = new int[] { 0, 1, 2, 3, 4, 5, 10 };

        /// <summary>
        /// Builds the designer controls, then groups them into arrays whose positions carry meaning
        /// for the load, save and text code. No device or option data is read here.
        /// </summary>
        public DeviceConsumerVoicePlaybackDetailUC()
        {
            InitializeComponent();

            _rbtPlayModeGorup = new RadioButton[] { rbtFile, rbtFileRepeat, rbtFolder, rbtFolderRepeat, rbtAll, rbtAllRepeat };
            _rbtSpeedModeGroup = new RadioButton[] { rbtNormal, rbtSlow, rbtFast };
            _rbtVoiceFilterGroup = new RadioButton[] { rbtVoiceFilterOff, rbtVoiceFilterOn };
            _rbtNoiseCancelModeGroup = new RadioButton[] { rbtNoiseCancelOff, rbtNoiseCancelLow, rbtNoiseCancelHigh };
            
            TEXT_CONTROL = new Control[] 
            {
                grpPlayMode,
                    rbtFile, 
                    rbtFileRepeat, 
                    rbtFolder, 
                    rbtFolderRepeat, 
                    rbtAll, 
                    rbtAllRepeat, 
                grpSpeedMode,
                    rbtNormal, 
                    rbtSlow, 
                    rbtFast, 
                    lblSlowSpeed, 
                    lblHighSpeed,
                grpVoiceFilter,
                    rbtVoiceFilterOn,
                    rbtVoiceFilterOff,
                grpNoiseCancelMode,
                    rbtNoiseCancelOff,
                    rbtNoiseCancelLow,
                    rbtNoiseCancelHigh,
                grpSkipInterval,
                    lblBackSkip,
                    lblForwardSkip,
                    lblShortRepeat,
            };


            TEXT_ID = new int[] 
            {
                2237, 2446, 2144, 2448, 2149, 1003, 2007, 2310,
                    1108, 2301, 2139, 2302, 2447, 2385, 2220, 2219, 2213, 
                    2219, 2303, 1153, 2299, 2031, 2155, 1968,
            };
        }

        #region ProfileUC Overrides
        /// <summary>
        /// Only delegates to SetControls, which does the model-specific setup.
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// コントローラの初期化とテキストの読み込み
        /// </summary>
        private void SetControls()
        {
            // テキストの読み込み
            SetControlText(TEXT_CONTROL, TEXT_ID);

            // アクティブ/非アクティブの設定
            // 表示/非表示設定
            ChangeControlStatus();

            // 各コントローラに対するイベントの登録
            SetControlChandedEvent(Controls);

            // BackSkipのイベントを再登録
            RemoveControlChandedEvent(this.tkbBackSkip);
            RemoveControlChandedEvent(this.tkbForwardSkip);
            // The generic handler was removed first so each trackbar keeps just its own handler.
            // That handler rewrites the read-only text box from the new position and then calls
            // ApplySetting.
            this.tkbBackSkip.ValueChanged += new EventHandler(tkbBackSkip_ValueChanged);
            this.tkbForwardSkip.ValueChanged += new EventHandler(tkbForwardSkip_ValueChanged);

            // ダブルNCではSpeed設定による整合性チェックはない
            // ※再生の速度設定の編集が、ダブルNCの設定に反映するロジックのみ
            if (DeviceName == GUIResourceLib.Glossary.GetString(2434)
                || DeviceName == GUIResourceLib.Glossary.GetString(2437))
            {
                // Speed
                this.rbtSlow.CheckedChanged += new EventHandler(CheckArbite_Speed);
                // Only Slow and Fast are hooked, not Normal. When the noise cancel handler forces
                // Normal, no speed handler fires again, so the cross-checks cannot loop.
                this.rbtFast.CheckedChanged += new EventHandler(CheckArbite_Speed);

                // NoiseCancel
                this.rbtNoiseCancelLow.CheckedChanged += new EventHandler(CheckArbite_NoiseCancel);
                // Only Low and High are hooked, so forcing Off from the speed or voice filter
                // handler raises no further check.
                this.rbtNoiseCancelHigh.CheckedChanged += new EventHandler(CheckArbite_NoiseCancel);

                // VoiceFilter
                this.rbtVoiceFilterOn.CheckedChanged += new EventHandler(CheckArbite_VoiceFilter);
            }
            // シングルNCのみの機種で、設定が他と排他の場合
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2436))
            {
                // Speed
                this.rbtSlow.CheckedChanged += new EventHandler(CheckArbite_Speed_V2);
                // The glossary-2436 model gets the V2 handlers; its speed handler also turns off
                // three settings in the cached MSC playback element.
                this.rbtFast.CheckedChanged += new EventHandler(CheckArbite_Speed_V2);

                // NoiseCancel
                this.rbtNoiseCancelLow.CheckedChanged += new EventHandler(CheckArbite_NoiseCancel_V2);
                this.rbtNoiseCancelHigh.CheckedChanged += new EventHandler(CheckArbite_NoiseCancel_V2);

                // VoiceFilter
                this.rbtVoiceFilterOn.CheckedChanged += new EventHandler(CheckArbite_VoiceFilter_V2);
            }
        }

        /// <summary>
        /// コントローラの有効/無効、表示/非表示のステータスを切り替える
        /// </summary>
        private void ChangeControlStatus()
        {
            // Mask of enabled items. It stays 0 when DeviceName matches none of the five model
            // strings, which leaves every bit clear.
            int tmpStatus = 0;
            // Trackbar maximums. They stay 0 unless the model has a value list and are then set to
            // the list's last position, so 11 entries give 10.
            int tmpBackSkipValue = 0;
            int tmpForwardValue = 0;

            // DS-50,40,30
            if (DeviceName == GUIResourceLib.Glossary.GetString(2434))
            {
                // All thirteen bits are set (0x1FFF), so both skip trackbars and every play mode
                // button are available.
                tmpStatus = ITEMSTATUS_DS50_40_30;
                REW_MODE = false;
                tmpBackSkipValue = ds50BackSkipValueList.Length - 1;
                tmpForwardValue = ds50ForwardSkipValueList.Length - 1;
            }
            // WS-320M,310M,300M
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2435))
            {
                tmpStatus = ITEMSTATUS_WS320M_310M_300M;
                // The one model using the short-repeat combobox. Its mask 0xC0B includes
                // SkipInterval but sets no trackbar maximum, because the trackbars are hidden.
                REW_MODE = true;
            }

            // WS-331M,321M,311M
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2436))
            {
                // Mask 0xF8B: no repeat or all play modes and no forward skip.
                tmpStatus = ITEMSTATUS_WS331M_321M_311M;
                REW_MODE = false;
                // Seven entries give a back-skip maximum of 6.
                tmpBackSkipValue = ws331BackSkipValueList.Length - 1;
            }
            // WS-210S,110
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2437))
            {
                // Mask 0x18B: speed and voice filter, but no noise cancel or skip.
                tmpStatus = ITEMSTATUS_WS210S_110;
                REW_MODE = false;
            }
            // WS-200S,100
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2438))
            {
                // Mask 0x0B: play mode only.
                tmpStatus = ITEMSTATUS_WS200S_100;
                REW_MODE = false;
            }

            // Each group is passed its bit and the model mask. The group's Enabled state is then
            // read back to decide whether its children need setting up.
            SetControlEnabled(grpPlayMode, (int)SettingItem.PlayMode, tmpStatus);
            if (grpPlayMode.Enabled == true)
            {
                // Each button is matched with its bit from _playModeEnabledBit. With mask 0x0B,
                // only the File (0x02) and Folder (0x08) bits are present.
                SetControlEnabled(_rbtPlayModeGorup, _playModeEnabledBit, tmpStatus);
            }
            SetControlEnabled(grpSpeedMode, (int)SettingItem.SpeedMode, tmpStatus);
            if (grpSpeedMode.Enabled == true)
            {
                // The speed comboboxes are filled only for models with the speed group. Their
                // positions are 0..3, as the START offsets expect.
                SetComboItems(cboSlowSpeed, CMBO_ITEM_SLOW);
                SetComboItems(cboHighSpeed, CMBO_ITEM_HIGH);
            }
            SetControlEnabled(grpVoiceFilter, (int)SettingItem.VoiceFilter, tmpStatus);
            SetControlEnabled(grpNoiseCancelMode, (int)SettingItem.NoiseCancelMode, tmpStatus);
            SetControlEnabled(grpSkipInterval, (int)SettingItem.SkipInterval, tmpStatus);
            // REW_MODE swaps the skip area. The back and forward text boxes and trackbars are
            // hidden and disabled, and the short-repeat label and combobox are shown and filled.
            if (REW_MODE == true)
            {
                // Back Skip Control
                lblBackSkip.Visible = false;
                lblBackSkip.Enabled = false;
                txtBackSkip.Visible = false;
                txtBackSkip.Enabled = false;
                tkbBackSkip.Visible = false;
                tkbBackSkip.Enabled = false;

				// Forward Skip Control 
                lblForwardSkip.Enabled = false;
                txtForwardSkip.Visible = false;
                txtForwardSkip.Enabled = false;
                tkbForwardSkip.Visible = false;
                tkbForwardSkip.Enabled = false;

                // Short Repeat Control
                lblShortRepeat.Visible = true;
                lblShortRepeat.Enabled = true;
                cboShortRepeat.Visible = true;
                cboShortRepeat.Enabled = true;
				
                // Filled only in this branch, so cboShortRepeat stays empty for every other model.
                SetComboItems(cboShortRepeat, CMBO_ITEM_SHORT_REPEAT);
            }
            else
            {
                lblBackSkip.Visible = true;
                // Outside REW_MODE the back-skip label stays visible. Its Enabled state and the
                // visibility and Enabled state of the text box and trackbar follow the
                // SkipIntervalBackSkip bit.
                SetControlEnabled(lblBackSkip, (int)SettingItem.SkipIntervalBackSkip, tmpStatus);
                Control[] backSkipControls = new Control[] { txtBackSkip, tkbBackSkip };
                SetControlVisible(backSkipControls, (int)SettingItem.SkipIntervalBackSkip, tmpStatus);
                SetControlEnabled(backSkipControls, (int)SettingItem.SkipIntervalBackSkip, tmpStatus);
                // Limits the trackbar to positions that exist in the model's value list, so
                // SetBackSkipText can index the list with it.
                tkbBackSkip.Maximum = tmpBackSkipValue;

                // The forward set follows its own bit, which only the 0x1FFF mask contains.
                SetControlEnabled(lblForwardSkip, (int)SettingItem.SkipIntervalForwardSkip, tmpStatus);
                Control[] forwardSkipControls = new Control[] { txtForwardSkip, tkbForwardSkip };
                SetControlVisible(forwardSkipControls, (int)SettingItem.SkipIntervalForwardSkip, tmpStatus);
                SetControlEnabled(forwardSkipControls, (int)SettingItem.SkipIntervalForwardSkip, tmpStatus);
                tkbForwardSkip.Maximum = tmpForwardValue;

                // Short repeat is hidden and disabled for every model outside REW_MODE.
                lblShortRepeat.Visible = false;
                lblShortRepeat.Enabled = false;
                cboShortRepeat.Visible = false;
                cboShortRepeat.Enabled = false;

            }
        }
        #endregion

        #region SettingUCBase Overrides
        /// <summary>
        /// UpdateOption情報をXMLオブジェクトに書き戻して、更にOptionManagerに書き込む
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // Stays false when there is no cached device or no playback element, so nothing is
            // written.
            bool Result = false;
            
            if (cacheDevice != null && _objCfgDvElmtPlayback != null)
            {
                // DSを取得できていない場合はUpdateOptionの情報を更新しない
                // 変更点のみをキャッシュに書き戻す(継承元の処理)
                Result = base.WriteBackOptions();
                // The playback fields are filled only after the base write succeeds; otherwise the
                // method returns false.
                if (Result == true)
                {
                    int selectedIndex = -1;

                    // A group with no checked button gives a negative index and leaves the stored
                    // field unchanged. Groups cleared during loading keep their cached values this
                    // way.
                    selectedIndex = GetCheckedRadioButtonIndex(_rbtPlayModeGorup);
                    if (selectedIndex >= 0) _objCfgDvElmtPlayback.uiPlayMode = (UInt32)selectedIndex;

                    selectedIndex = GetCheckedRadioButtonIndex(_rbtSpeedModeGroup);
                    if (selectedIndex >= 0) _objCfgDvElmtPlayback.uiSpeedMode = (UInt32)selectedIndex;

                    // Combobox positions are shifted back to stored values; for example, high
                    // position 3 becomes 12.
                    _objCfgDvElmtPlayback.uiSlowSpeed = (UInt32)(cboSlowSpeed.SelectedIndex + START_SLOW);
                    _objCfgDvElmtPlayback.uiFastSpeed = (UInt32)(cboHighSpeed.SelectedIndex + START_HIGH);

                    selectedIndex = GetCheckedRadioButtonIndex(_rbtVoiceFilterGroup);
                    if (selectedIndex >= 0) _objCfgDvElmtPlayback.uiVoiceFilter = (UInt32)selectedIndex;

                    selectedIndex = GetCheckedRadioButtonIndex(_rbtNoiseCancelModeGroup);
                    if (selectedIndex >= 0) _objCfgDvElmtPlayback.uiNoiseCancelMode = (UInt32)selectedIndex;
                    // In REW_MODE the short-repeat position goes into uiBackSkipinterval, the same
                    // field that holds the back-skip trackbar position for other models.
                    if (REW_MODE == true)
                    {
                        if (cboShortRepeat.Enabled)
                        {
							selectedIndex = cboShortRepeat.SelectedIndex;
							if (selectedIndex >= 0) _objCfgDvElmtPlayback.uiBackSkipinterval = (UInt32)selectedIndex;
                        }
                    }
                    else
                    {
                        // Trackbar positions are stored, not the values from the skip lists. A
                        // disabled trackbar leaves its field as it was loaded.
                        if (tkbBackSkip.Enabled)
                        {
                            _objCfgDvElmtPlayback.uiBackSkipinterval = (UInt32)tkbBackSkip.Value;
                        }

                        if (tkbForwardSkip.Enabled)
                        {
                            _objCfgDvElmtPlayback.uiForwardSkipinterval = (UInt32)tkbForwardSkip.Value;
                        }
                    }

                    // The element goes back under the key LoadOptions found, then the whole device
                    // is handed to the option manager.
                    Hashtable hst = cacheDevice.hstElementList;
                    hst[_strHashtableKey] = _objCfgDvElmtPlayback;
                    cacheDevice.hstElementList = hst;

                    // 各機種毎に、停止メッセージ等インタフェースが分かれているため、カテゴリ毎にXML情報を設定する
                    Result = (((IOptionManager)CacheOptionManager).SetCfgDvDevice(cacheDevice) == Return.NONE) ? true : false;
                }
            }
            // True only when both the base write and SetCfgDvDevice succeed, the latter by
            // returning Return.NONE.
            return Result;
        }

        /// <summary>
        /// OptionManagerからXMLオブジェクトを取得して値を画面に設定
        /// </summary>
        protected override void LoadOptions()
        {
            // With no cached device nothing is loaded and base.LoadOptions is not reached.
            if (cacheDevice == null)
            {
                return;
            }

            // setting data now, data change event ignore
            _blnDataLoading = true;

            //OptionManagerからオブジェクトを取得する
            foreach (DictionaryEntry de in cacheDevice.hstElementList)
            {
                // The first playback element in the hashtable is used, and its key is kept for
                // WriteBackOptions.
                if (de.Value is CfgDvElmtPlayback)
                {
                    _objCfgDvElmtPlayback = (CfgDvElmtPlayback)de.Value;
                    _strHashtableKey = de.Key.ToString();
                    break;
                }
            }

            // Each group is filled only if ChangeControlStatus left it enabled. A disabled group
            // is cleared so WriteBackOptions finds no checked button and keeps that field.
            if (_objCfgDvElmtPlayback != null)
            {
                //再生モード
                if (grpPlayMode.Enabled == false)
                {
                    UnCheckedRadioButton(_rbtPlayModeGorup);
                }
                else
                {
                    CheckedRadioButton(_rbtPlayModeGorup, _objCfgDvElmtPlayback.uiPlayMode);
                }

                //再生速度
                if (grpSpeedMode.Enabled == false)
                {
                    UnCheckedRadioButton(_rbtSpeedModeGroup);
                    UnSelectedComboBox(cboSlowSpeed);
                    UnSelectedComboBox(cboHighSpeed);
                }
                else
                {
                    CheckedRadioButton(_rbtSpeedModeGroup, _objCfgDvElmtPlayback.uiSpeedMode);
                    // Stored speeds are shifted to positions; for example, uiSlowSpeed 6 selects
                    // slow position 2.
                    SelectedComboBox(cboSlowSpeed, _objCfgDvElmtPlayback.uiSlowSpeed - START_SLOW);
                    SelectedComboBox(cboHighSpeed, _objCfgDvElmtPlayback.uiFastSpeed - START_HIGH);
                }

                //連音消し
                if (grpVoiceFilter.Enabled == false)
                {
                    UnCheckedRadioButton(_rbtVoiceFilterGroup);
                }
                else
                {
                    CheckedRadioButton(_rbtVoiceFilterGroup, _objCfgDvElmtPlayback.uiVoiceFilter);
                }

                //ノイズキャンセル
                if (grpNoiseCancelMode.Enabled == false)
                {
                    UnCheckedRadioButton(_rbtNoiseCancelModeGroup);
                }
                else
                {
                    CheckedRadioButton(_rbtNoiseCancelModeGroup, _objCfgDvElmtPlayback.uiNoiseCancelMode);
                }

                //スキップ間隔
                if (REW_MODE == true)
                {
                    if (cboShortRepeat.Enabled) 
                    {
                        // The short-repeat position is read from uiBackSkipinterval, mirroring
                        // WriteBackOptions.
                        SelectedComboBox(cboShortRepeat, _objCfgDvElmtPlayback.uiBackSkipinterval);
                    }
                }
                else
                {
                    if (tkbBackSkip.Enabled)
                    {
                        // The position is set before SetBackSkipText because the text is built
                        // from tkbBackSkip.Value. Changing Value also raises ValueChanged.
                        tkbBackSkip.Value = (int)_objCfgDvElmtPlayback.uiBackSkipinterval;
                        SetBackSkipText();
                    }

                    if (tkbForwardSkip.Enabled)
                    {
                        tkbForwardSkip.Value = (int)_objCfgDvElmtPlayback.uiForwardSkipinterval;
                        SetForwardSkipText();
                    }
                }
            }
            else
            {
                // A missing element is only logged, and the controls keep their earlier state.
                Log.Output(Log.LogType.Error,
                           "DeviceConsumerVoicePlaybackDetailUC",
                           "LoadOptions",
                           String.Format("OptionManagerに/Device/{0}/ElementType=6のXML情報がない", DeviceName));
            }
            _blnDataLoading = false;
            // setting data Finish, data change event enable
            base.LoadOptions();
        }

        /// <summary>
        /// Fills the read-only back-skip box from the trackbar position. The list value at that
        /// position goes through glossary format 1966 as value / 60 and value % 60, and a value of
        /// 0 uses glossary text 1967 instead. Position 10 on the glossary-2434 list gives 600,
        /// shown as 10 and 0. Models without a list get an empty text.
        /// </summary>
        private void SetBackSkipText()
        {
            string baseText = string.Empty;
            int[] valuelist = null;

            //ドロップダウンリストの文字列
            if (DeviceName == GUIResourceLib.Glossary.GetString(2434))//DS50,40,30
            {
                valuelist = ds50BackSkipValueList;
            }
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2436))//WS-331M,321M,311M
            {
                valuelist = ws331BackSkipValueList;
            }
            
            if (valuelist != null)
            {
                int value = tkbBackSkip.Value;
                // A position past the list end is clamped. For example, a stored 10 on the
                // seven-entry list reads entry 6, which holds 10.
                if (value > valuelist.Length - 1)
                {
                    value = valuelist.Length - 1;
                }

                if (valuelist[value] == 0)
                {
					baseText = GUIResourceLib.Glossary.GetString(1967);
                }
                else
                {
				    baseText = string.Format(GUIResourceLib.Glossary.GetString(1966), 
											 valuelist[value] / 60, 
											 valuelist[value] % 60);
                }
            }
            txtBackSkip.Text = baseText;
        }
        /// <summary>
        /// Same scheme for forward skip, using only the glossary-2434 list, glossary text 1972 for
        /// 0 and format 1966 otherwise. For example, position 4 gives 300, shown as 5 and 0.
        /// </summary>
        private void SetForwardSkipText()
        {
            string baseText = string.Empty;
            int[] valuelist = null;

            //ドロップダウンリストの文字列
            if (DeviceName == GUIResourceLib.Glossary.GetString(2434))//DS50,40,30
            {
                valuelist = ds50ForwardSkipValueList;
            }

            if (valuelist != null)
            {
                int value = tkbForwardSkip.Value;
                if (value > valuelist.Length - 1)
                {
                    value = valuelist.Length - 1;
                }

                if (valuelist[value] == 0)
                {
					baseText = GUIResourceLib.Glossary.GetString(1972);
                }
                else
                {
				    baseText = string.Format(GUIResourceLib.Glossary.GetString(1966), 
											 valuelist[value] / 60, 
											 valuelist[value] % 60);
                }
            }
            txtForwardSkip.Text = baseText;
        }
        #endregion

        #region DefaultBtn
        /// <summary>
        /// deviceにデフォルト値を設定
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        public void ResetData(Device targetDevice,UpdateOption option)
        {
            object[] defaultSettings = null;

            if (DeviceName == GUIResourceLib.Glossary.GetString(2434))//DS50,40,30
            {
                defaultSettings = DEFAULT_DS50;
            }
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2435))//WS-320M,310M,300M
            {
                defaultSettings = DEFAULT_WS320M;
            }
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2436))//WS-331M,321M,311M
            {
                defaultSettings = DEFAULT_WS331M;
            }
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2437))//WS-210S,110
            {
                defaultSettings = DEFAULT_WS210S;
            }
            else if (DeviceName == GUIResourceLib.Glossary.GetString(2438))//WS-200S,100
            {
                defaultSettings = DEFAULT_WS200S;
            }

            //default
            int i = 0;
            // Slots are read in array order through i, so each default array's layout must follow
            // these calls. Enum defaults become radio positions through their numeric value.
            CheckedRadioButton(_rbtPlayModeGorup, Convert.ToUInt32(defaultSettings[i++]));
            CheckedRadioButton(_rbtSpeedModeGroup, Convert.ToUInt32(defaultSettings[i++]));
            SelectedComboBox(cboSlowSpeed, Convert.ToUInt32(defaultSettings[i++]) - START_SLOW);
            SelectedComboBox(cboHighSpeed, Convert.ToUInt32(defaultSettings[i++]) - START_HIGH);
            CheckedRadioButton(_rbtVoiceFilterGroup, Convert.ToUInt32(defaultSettings[i++]));
            CheckedRadioButton(_rbtNoiseCancelModeGroup, Convert.ToUInt32(defaultSettings[i++]));
            // REW_MODE uses one skip slot, for short repeat. Otherwise two slots become trackbar
            // positions and both texts are refreshed.
            if (REW_MODE == true)
            {
                SelectedComboBox(cboShortRepeat, Convert.ToUInt32(defaultSettings[i++]));
            }
            else
			{
                tkbBackSkip.Value = Convert.ToInt32(defaultSettings[i++]);
                SetBackSkipText();
                tkbForwardSkip.Value = Convert.ToInt32(defaultSettings[i++]);
                SetForwardSkipText();
            }

            // The defaults are sent to the device first, then WriteBackOptions copies the same
            // control state into the cached options.
            UpdateDataToDevice(targetDevice,option);

            WriteBackOptions();
        }
        #endregion





        #region デバイス情報の設定
        /// <summary>
        /// TargetDeviceに情報を書き込む。
        /// </summary>
        /// <param name="targetDevice">TargetDevice情報</param>
        /// <param name="option">DeviceOptionDialogから渡されるUpdateOption情報</param>
        internal void UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Starts from the device's current values, so any field the controls don't change is
            // sent back as read. Returns without writing if the read yields null.
            VoicePlaybackInfo playbackInfo = GetDeviceInformation(targetDevice);
            if (playbackInfo == null)
            {
                return;
            }

            // The index is reused for each group. A negative index, or null from GetEnumFromValue,
            // leaves the device value as read, and fields the device reports as line_undefined are
            // skipped.
            int selectedIndex = -1;
            #region 各ステータスの取得
            // 再生モード
            if (playbackInfo.voicePlayMode != PlayMode.line_undefined)
            {
                selectedIndex = GetCheckedRadioButtonIndex(_rbtPlayModeGorup);
                if (selectedIndex >= 0)
                {
                    object tmpData = GetEnumFromValue(typeof(PlayMode), selectedIndex);
                    if (tmpData != null)
                    {
                        playbackInfo.voicePlayMode = (PlayMode)tmpData;
                    }
                }
            }

            // 再生速度
            if (playbackInfo.playSpeedMode != PlaySpeedMode.line_undefined)
            {
                selectedIndex = GetCheckedRadioButtonIndex(_rbtSpeedModeGroup);
                if (selectedIndex >= 0)
                {
                    object tmpData = GetEnumFromValue(typeof(PlaySpeedMode), selectedIndex);
                    if (tmpData != null)
                    {
                        playbackInfo.playSpeedMode = (PlaySpeedMode)tmpData;
                    }
                }
            }
            if (playbackInfo.slowPlayMode != PlaySpeed.line_undefined)
            {
                selectedIndex = cboSlowSpeed.SelectedIndex;
                if (selectedIndex >= 0)
                {
                    // Position plus START_SLOW is looked up as a PlaySpeed value, so position 0
                    // gives 4.
                    object tmpData = GetEnumFromValue(typeof(PlaySpeed), selectedIndex + START_SLOW);
                    if (tmpData != null)
                    {
                        playbackInfo.slowPlayMode = (PlaySpeed)tmpData;
                    }
                }
            }
            if (playbackInfo.fastPlayMode != PlaySpeed.line_undefined)
            {
                selectedIndex = cboHighSpeed.SelectedIndex;
                if (selectedIndex >= 0)
                {
                    object tmpData = GetEnumFromValue(typeof(PlaySpeed), selectedIndex + START_HIGH);
                    if (tmpData != null)
                    {
                        playbackInfo.fastPlayMode = (PlaySpeed)tmpData;
                    }
                }

            }

            // 連音消し
            if (playbackInfo.voiceFilter != OnOffSetting.line_undefined)
            {
                selectedIndex = GetCheckedRadioButtonIndex(_rbtVoiceFilterGroup);
                if (selectedIndex >= 0)
                {
                    object tmpData = GetEnumFromValue(typeof(OnOffSetting), selectedIndex);
                    if (tmpData != null)
                    {
                        playbackInfo.voiceFilter = (OnOffSetting)tmpData;
                    }
                }
            }

            // ノイズキャンセル
            if (playbackInfo.noiseCancel != NoiseCancelMode.line_undefined)
            {
                selectedIndex = GetCheckedRadioButtonIndex(_rbtNoiseCancelModeGroup);
                if (selectedIndex >= 0)
                {
                    object tmpData = GetEnumFromValue(typeof(NoiseCancelMode), selectedIndex);
                    if (tmpData != null)
                    {
                        playbackInfo.noiseCancel = (NoiseCancelMode)tmpData;
                    }
                }
            }
			
            if (REW_MODE == true)
            {
                if (cboShortRepeat.Enabled)
                {
                    selectedIndex = cboShortRepeat.SelectedIndex;
                    if (selectedIndex >= 0)
                    {
                        // The short-repeat position is turned into a RewMode value in the same
                        // way.
                        object tmpData = GetEnumFromValue(typeof(RewMode), selectedIndex);
                        if (tmpData != null)
                        {
                            playbackInfo.setRewMode = (RewMode)tmpData;
                        }
                    }
                }
            }
            else
            {
                // スキップ
                if (tkbBackSkip.Enabled)// 表示時処理
                {
                    // The trackbar position is sent as is, narrowed to ushort.
                    playbackInfo.backSkipInterval = (ushort)tkbBackSkip.Value;
                }

                if (tkbForwardSkip.Enabled)
                {
                    playbackInfo.forwardSkipInterval = (ushort)tkbForwardSkip.Value;
                }
            }

            #endregion

            // デバイスインタフェースを用いて、デバイス内のXMLを更新
            Log.Output(Log.LogType.Info,
                       "DeviceCosumerVoicePlaybackDetailUC",
                       "UpdateDataToDevice",
                       "Voice - Playback情報をデバイスへ設定する");

            ResultCode retCode = ResultCode.SUCCESS;
            // The write runs under the device's ODI lock. If the lock can't be taken, the result
            // is SYS_COMMUNICATION_LOCK_FAILED and nothing is sent.
            using (AutoCriticalSection tmpAutoCriticalSection = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI_OBJ))
            {
                if (tmpAutoCriticalSection.IsEnable() == false)
                {
                    retCode = ResultCode.SYS_COMMUNICATION_LOCK_FAILED;
                }
                else
                {
                    retCode = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetVoicePlaybackInfo(playbackInfo, option);
                }
            }

            // Failure is only logged, at Debug level. The method returns nothing, so callers can't
            // see it.
            if (retCode != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Debug,
                           "DeviceCosumerVoicePlaybackDetailUC",
                           "UpdateDataToDevice",
                           "Voice - Playback情報の設定に失敗");
            }
        }

        /// <summary>
        /// デバイスから再生モード、スピードモードを取得して、切り替える
        /// </summary>
        /// <param name="targetDevice"></param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // Returns without touching any control when the device data can't be read.
            VoicePlaybackInfo playbackInfo = GetDeviceInformation(targetDevice);
            if (playbackInfo == null)
            {
                return;
            }
            #region コントローラへの設定
            //再生モード
            if (this.grpPlayMode.Enabled == true)
            {
                // The device's enum values are used directly as button positions.
                CheckedRadioButton(_rbtPlayModeGorup, Convert.ToUInt32(playbackInfo.voicePlayMode));
            }
            // 再生速度
            if (this.grpSpeedMode.Enabled == true)
            {
                CheckedRadioButton(_rbtSpeedModeGroup, Convert.ToUInt32(playbackInfo.playSpeedMode));
                // Device speeds are shifted to combobox positions, as in LoadOptions.
                SelectedComboBox(cboSlowSpeed, Convert.ToUInt32(playbackInfo.slowPlayMode) - START_SLOW);
                SelectedComboBox(cboHighSpeed, Convert.ToUInt32(playbackInfo.fastPlayMode) - START_HIGH);
            }
            // 連音消し
            if (this.grpVoiceFilter.Enabled == true)
            {
                CheckedRadioButton(_rbtVoiceFilterGroup, Convert.ToUInt32(playbackInfo.voiceFilter));
            }

            // ノイズキャンセル
            if (this.grpNoiseCancelMode.Enabled == true)
            {
                CheckedRadioButton(_rbtNoiseCancelModeGroup, Convert.ToUInt32(playbackInfo.noiseCancel));
            }
			
            //  スキップ間隔
		    if (REW_MODE == true)
            {
                if (cboShortRepeat.Enabled)
                {
                    // The RewMode value selects the short-repeat position.
                    SelectedComboBox(cboShortRepeat, Convert.ToUInt32(playbackInfo.setRewMode));
                }
            }
            else
			{
                if (this.tkbBackSkip.Enabled == true)
                {
                    this.tkbBackSkip.Value = Convert.ToInt32(playbackInfo.backSkipInterval);
                    SetBackSkipText();
                }

                if (this.tkbForwardSkip.Enabled == true)
                {
                    this.tkbForwardSkip.Value = Convert.ToInt32(playbackInfo.forwardSkipInterval);
                    SetForwardSkipText();
                }
            }
            #endregion

            // The values just loaded from the device are written into the cached options straight
            // away.
            WriteBackOptions();
        }

        /// <summary>
        /// デバイスから、Voice再生設定情報を取得する。
        /// </summary>
        /// <param name="targetDevice">TargetDevice情報</param>
        /// <returns>Voice-Playback情報。取得失敗時はnull。</returns>
        private VoicePlaybackInfo GetDeviceInformation(Device targetDevice)
        {
            // Holds the ODI lock for the read. A missing odiDev, systemInfo or classicSystemInfo
            // object returns null.
            using (AutoCriticalSection tmpAutoCriticalSection = new AutoCriticalSection(targetDevice,
                                                                                        DeviceObjectKind.ODI_OBJ))
            {
                if (tmpAutoCriticalSection.IsEnable() == false)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev == null)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info,
                           "DeviceCosumerVoicePlaybackDetailUC",
                           "GetDeviceInformation",
                           "Voice - Playback情報をデバイスから取得する");

                VoicePlaybackInfo playbackInfo;
                // A failed read is logged, but playbackInfo is still returned as the call left it.
                // Callers get null only for lock or missing-object cases.
                ResultCode retCode = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetVoicePlaybackInfo(out playbackInfo);

                if (retCode != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error,
                               "DeviceCosumerVoicePlaybackDetailUC",
                               "GetDeviceInformation",
                               "Voice - Playback情報の取得に失敗");
                }

                return playbackInfo;
            }
        }
        #endregion


        #region 独自のチェック処理
        /// <summary>
        /// 再生の速度設定の特例処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckArbite_Speed(object sender, EventArgs e)
        {
            // チェックする場合
            if (((RadioButton)sender).Checked == true)
            {
                // CheckedChanged also fires when a button is unchecked, so only a newly checked
                // Slow or Fast button acts. It then switches noise cancel to Off if that button is
                // enabled.
                if (this.rbtNoiseCancelOff.Enabled == true)
                {
                    this.rbtNoiseCancelOff.Checked = true;
                }
            }
        }

        /// <summary>
        /// ノイズキャンセルの特例処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckArbite_NoiseCancel(object sender, EventArgs e)
        {
            // チェックする場合
            if (((RadioButton)sender).Checked == true)
            {
                // Low or High noise cancel resets speed to Normal and the voice filter to Off.
                // These are the two settings the other handlers keep from combining with noise
                // cancel.
                if (this.rbtNormal.Enabled == true)
                {
                    this.rbtNormal.Checked = true;
                }

                if (this.rbtVoiceFilterOff.Enabled == true)
                {
                    this.rbtVoiceFilterOff.Checked = true;
                }
            }
        }

        /// <summary>
        /// 連音消しの特例処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckArbite_VoiceFilter(object sender, EventArgs e)
        {
            // チェックする場合
            if (((RadioButton)sender).Checked == true)
            {
                // Turning the voice filter on switches noise cancel to Off.
                if (this.rbtNoiseCancelOff.Enabled == true)
                {
                    this.rbtNoiseCancelOff.Checked = true;
                }
            }
        }

        /// <summary>
        /// 再生の速度設定の特例処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckArbite_Speed_V2(object sender, EventArgs e)
        {
            // Runs the plain speed check first, then clears three settings in the cached MSC
            // playback element.
            CheckArbite_Speed(sender, e);

            // チェックする場合
            if (((RadioButton)sender).Checked == true)
            {
                // With no cached device, only the plain check applies.
                if (this.cacheDevice == null)
                {
                    return;
                }

                // デバイスのMSC_Playbackの値を書き換える
                CfgDvElmtMscPlayback cfg = null;
                string strElementKey = string.Empty;
                // Uses the first CfgDvElmtMscPlayback in the hashtable and keeps its key for the
                // write-back.
                foreach (DictionaryEntry de in cacheDevice.hstElementList)
                {
                    if (de.Value is CfgDvElmtMscPlayback)
                    {
                        cfg = (CfgDvElmtMscPlayback)de.Value;
                        strElementKey = de.Key.ToString();
                        break;
                    }
                }

                // MSC-Playbackの有効性チェックと書き換え
                if (cfg != null)
                {
                    // Each setting is set to OnOff_OFF only when it isn't line_undefined, so
                    // unsupported settings stay undefined.
                    if (cfg.uiWOWFOCUS != (uint)OnOffSetting.line_undefined)
                    {
                        cfg.uiWOWFOCUS = (uint)OnOffSetting.OnOff_OFF;
                    }

                    if (cfg.uiWOWSRS3D != (uint)OnOffSetting.line_undefined)
                    {
                        cfg.uiWOWSRS3D = (uint)OnOffSetting.OnOff_OFF;
                    }

                    if (cfg.uiWOWTruBass != (uint)OnOffSetting.line_undefined)
                    {
                        cfg.uiWOWTruBass = (uint)OnOffSetting.OnOff_OFF;
                    }

                    // Only the cache is updated here; nothing is sent to the device.
                    Hashtable hst = cacheDevice.hstElementList;
                    hst[strElementKey] = cfg;
                    cacheDevice.hstElementList = hst;
                }
            }
        }

        /// <summary>
        /// ノイズキャンセルの特例処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckArbite_NoiseCancel_V2(object sender, EventArgs e)
        {
            // Adds nothing to the plain noise cancel handler, and the voice filter V2 handler
            // below does the same.
            CheckArbite_NoiseCancel(sender, e);
        }

        /// <summary>
        /// 連音消しの特例処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckArbite_VoiceFilter_V2(object sender, EventArgs e)
        {
            CheckArbite_VoiceFilter(sender, e);
        }
        #endregion

        #region スキップ間隔スライダー関連
        /// <summary>
        /// SkipIntervalのトラックが動いたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tkbBackSkip_ValueChanged(object sender, EventArgs e)
        {
            // The text is refreshed first, so it matches the new position before ApplySetting
            // runs.
            SetBackSkipText();
            ApplySetting();
        }
        private void tkbForwardSkip_ValueChanged(object sender, EventArgs e)
        {
            SetForwardSkipText();
            ApplySetting();
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// Designer component container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpPlayMode;
        private System.Windows.Forms.GroupBox grpSpeedMode;
        private System.Windows.Forms.ComboBox cboSlowSpeed;
        private System.Windows.Forms.ComboBox cboHighSpeed;
        private System.Windows.Forms.Label lblHighSpeed;
        private System.Windows.Forms.Label lblSlowSpeed;
        private System.Windows.Forms.RadioButton rbtSlow;
        private System.Windows.Forms.RadioButton rbtFast;
        private System.Windows.Forms.RadioButton rbtNormal;
        private System.Windows.Forms.GroupBox grpVoiceFilter;
        private System.Windows.Forms.GroupBox grpNoiseCancelMode;
        private System.Windows.Forms.GroupBox grpSkipInterval;
        private System.Windows.Forms.RadioButton rbtAllRepeat;
        private System.Windows.Forms.RadioButton rbtAll;
        private System.Windows.Forms.RadioButton rbtFolderRepeat;
        private System.Windows.Forms.RadioButton rbtFolder;
        private System.Windows.Forms.RadioButton rbtFileRepeat;
        private System.Windows.Forms.RadioButton rbtFile;
        private System.Windows.Forms.RadioButton rbtVoiceFilterOff;
        private System.Windows.Forms.RadioButton rbtVoiceFilterOn;
        private System.Windows.Forms.RadioButton rbtNoiseCancelLow;
        private System.Windows.Forms.RadioButton rbtNoiseCancelOff;
        private System.Windows.Forms.RadioButton rbtNoiseCancelHigh;
        /// <summary>
        /// These trackbars hold list positions, not skip values. LargeChange 1 makes paging move
        /// one position at a time.
        /// </summary>
        private System.Windows.Forms.TrackBar tkbForwardSkip;
        private System.Windows.Forms.TrackBar tkbBackSkip;
        private System.Windows.Forms.TextBox txtForwardSkip;
        private System.Windows.Forms.TextBox txtBackSkip;
        private System.Windows.Forms.Label lblForwardSkip;
        private System.Windows.Forms.Label lblBackSkip;
        /// <summary>
        /// Shown, enabled and filled only in REW_MODE.
        /// </summary>
        private System.Windows.Forms.ComboBox cboShortRepeat;
        private System.Windows.Forms.Label lblShortRepeat;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: five group boxes holding the radio buttons, speed comboboxes, skip text
        /// boxes, trackbars and short-repeat combobox. Texts of the controls listed in TEXT_CONTROL
        /// are overwritten by SetControlText.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpPlayMode = new System.Windows.Forms.GroupBox();
            this.rbtAllRepeat = new System.Windows.Forms.RadioButton();
            this.rbtAll = new System.Windows.Forms.RadioButton();
            this.rbtFolderRepeat = new System.Windows.Forms.RadioButton();
            this.rbtFolder = new System.Windows.Forms.RadioButton();
            this.rbtFileRepeat = new System.Windows.Forms.RadioButton();
            this.rbtFile = new System.Windows.Forms.RadioButton();
            this.grpSpeedMode = new System.Windows.Forms.GroupBox();
            this.rbtFast = new System.Windows.Forms.RadioButton();
            this.cboSlowSpeed = new System.Windows.Forms.ComboBox();
            this.cboHighSpeed = new System.Windows.Forms.ComboBox();
            this.lblHighSpeed = new System.Windows.Forms.Label();
            this.lblSlowSpeed = new System.Windows.Forms.Label();
            this.rbtSlow = new System.Windows.Forms.RadioButton();
            this.rbtNormal = new System.Windows.Forms.RadioButton();
            this.grpVoiceFilter = new System.Windows.Forms.GroupBox();
            this.rbtVoiceFilterOff = new System.Windows.Forms.RadioButton();
            this.rbtVoiceFilterOn = new System.Windows.Forms.RadioButton();
            this.grpNoiseCancelMode = new System.Windows.Forms.GroupBox();
            this.rbtNoiseCancelLow = new System.Windows.Forms.RadioButton();
            this.rbtNoiseCancelOff = new System.Windows.Forms.RadioButton();
            this.rbtNoiseCancelHigh = new System.Windows.Forms.RadioButton();
            this.grpSkipInterval = new System.Windows.Forms.GroupBox();
            this.cboShortRepeat = new System.Windows.Forms.ComboBox();
            this.lblShortRepeat = new System.Windows.Forms.Label();
            this.tkbForwardSkip = new System.Windows.Forms.TrackBar();
            this.tkbBackSkip = new System.Windows.Forms.TrackBar();
            this.txtForwardSkip = new System.Windows.Forms.TextBox();
            this.txtBackSkip = new System.Windows.Forms.TextBox();
            this.lblForwardSkip = new System.Windows.Forms.Label();
            this.lblBackSkip = new System.Windows.Forms.Label();
            this.grpPlayMode.SuspendLayout();
            this.grpSpeedMode.SuspendLayout();
            this.grpVoiceFilter.SuspendLayout();
            this.grpNoiseCancelMode.SuspendLayout();
            this.grpSkipInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbForwardSkip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbBackSkip)).BeginInit();
            this.SuspendLayout();
            // 
            // grpPlayMode
            // 
            this.grpPlayMode.Controls.Add(this.rbtAllRepeat);
            this.grpPlayMode.Controls.Add(this.rbtAll);
            this.grpPlayMode.Controls.Add(this.rbtFolderRepeat);
            this.grpPlayMode.Controls.Add(this.rbtFolder);
            this.grpPlayMode.Controls.Add(this.rbtFileRepeat);
            this.grpPlayMode.Controls.Add(this.rbtFile);
            this.grpPlayMode.Location = new System.Drawing.Point(8, 5);
            this.grpPlayMode.Name = "grpPlayMode";
            this.grpPlayMode.Size = new System.Drawing.Size(275, 130);
            this.grpPlayMode.TabIndex = 0;
            this.grpPlayMode.TabStop = false;
            this.grpPlayMode.Text = "grpPlayMode";
            // 
            // rbtAllRepeat
            // 
            this.rbtAllRepeat.AutoSize = true;
            this.rbtAllRepeat.Location = new System.Drawing.Point(114, 100);
            this.rbtAllRepeat.Name = "rbtAllRepeat";
            this.rbtAllRepeat.Size = new System.Drawing.Size(108, 21);
            this.rbtAllRepeat.TabIndex = 5;
            this.rbtAllRepeat.Text = "rbtAllRepeat";
            this.rbtAllRepeat.UseVisualStyleBackColor = true;
            // 
            // rbtAll
            // 
            this.rbtAll.AutoSize = true;
            this.rbtAll.Location = new System.Drawing.Point(15, 100);
            this.rbtAll.Name = "rbtAll";
            this.rbtAll.Size = new System.Drawing.Size(61, 21);
            this.rbtAll.TabIndex = 4;
            this.rbtAll.Text = "rbtAll";
            this.rbtAll.UseVisualStyleBackColor = true;
            // 
            // rbtFolderRepeat
            // 
            this.rbtFolderRepeat.Location = new System.Drawing.Point(114, 59);
            this.rbtFolderRepeat.Name = "rbtFolderRepeat";
            this.rbtFolderRepeat.Size = new System.Drawing.Size(142, 38);
            this.rbtFolderRepeat.TabIndex = 3;
            this.rbtFolderRepeat.Text = "rbtFolderRepeat";
            this.rbtFolderRepeat.UseVisualStyleBackColor = true;
            // 
            // rbtFolder
            // 
            this.rbtFolder.AutoSize = true;
            this.rbtFolder.Location = new System.Drawing.Point(15, 68);
            this.rbtFolder.Name = "rbtFolder";
            this.rbtFolder.Size = new System.Drawing.Size(87, 21);
            this.rbtFolder.TabIndex = 2;
            this.rbtFolder.Text = "rbtFolder";
            this.rbtFolder.UseVisualStyleBackColor = true;
            // 
            // rbtFileRepeat
            // 
            this.rbtFileRepeat.Location = new System.Drawing.Point(114, 20);
            this.rbtFileRepeat.Name = "rbtFileRepeat";
            this.rbtFileRepeat.Size = new System.Drawing.Size(142, 38);
            this.rbtFileRepeat.TabIndex = 1;
            this.rbtFileRepeat.Text = "rbtFileRepeat";
            this.rbtFileRepeat.UseVisualStyleBackColor = true;
            // 
            // rbtFile
            // 
            this.rbtFile.AutoSize = true;
            this.rbtFile.Location = new System.Drawing.Point(15, 29);
            this.rbtFile.Name = "rbtFile";
            this.rbtFile.Size = new System.Drawing.Size(69, 21);
            this.rbtFile.TabIndex = 0;
            this.rbtFile.Text = "rbtFile";
            this.rbtFile.UseVisualStyleBackColor = true;
            // 
            // grpSpeedMode
            // 
            this.grpSpeedMode.Controls.Add(this.rbtFast);
            this.grpSpeedMode.Controls.Add(this.cboSlowSpeed);
            this.grpSpeedMode.Controls.Add(this.cboHighSpeed);
            this.grpSpeedMode.Controls.Add(this.lblHighSpeed);
            this.grpSpeedMode.Controls.Add(this.lblSlowSpeed);
            this.grpSpeedMode.Controls.Add(this.rbtSlow);
            this.grpSpeedMode.Controls.Add(this.rbtNormal);
            this.grpSpeedMode.Location = new System.Drawing.Point(8, 141);
            this.grpSpeedMode.Name = "grpSpeedMode";
            this.grpSpeedMode.Size = new System.Drawing.Size(275, 140);
            this.grpSpeedMode.TabIndex = 1;
            this.grpSpeedMode.TabStop = false;
            this.grpSpeedMode.Text = "grpSpeedMode";
            // 
            // rbtFast
            // 
            this.rbtFast.AutoSize = true;
            this.rbtFast.Location = new System.Drawing.Point(190, 20);
            this.rbtFast.Name = "rbtFast";
            this.rbtFast.Size = new System.Drawing.Size(75, 21);
            this.rbtFast.TabIndex = 2;
            this.rbtFast.Text = "rbtFast";
            this.rbtFast.UseVisualStyleBackColor = true;
            // 
            // cboSlowSpeed
            // 
            this.cboSlowSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSlowSpeed.FormattingEnabled = true;
            this.cboSlowSpeed.Location = new System.Drawing.Point(190, 60);
            this.cboSlowSpeed.Name = "cboSlowSpeed";
            this.cboSlowSpeed.Size = new System.Drawing.Size(75, 25);
            this.cboSlowSpeed.TabIndex = 4;
            // 
            // cboHighSpeed
            // 
            this.cboHighSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHighSpeed.FormattingEnabled = true;
            this.cboHighSpeed.Location = new System.Drawing.Point(190, 100);
            this.cboHighSpeed.Name = "cboHighSpeed";
            this.cboHighSpeed.Size = new System.Drawing.Size(75, 25);
            this.cboHighSpeed.TabIndex = 6;
            // 
            // lblHighSpeed
            // 
            this.lblHighSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHighSpeed.Location = new System.Drawing.Point(16, 101);
            this.lblHighSpeed.Name = "lblHighSpeed";
            this.lblHighSpeed.Size = new System.Drawing.Size(170, 18);
            this.lblHighSpeed.TabIndex = 5;
            this.lblHighSpeed.Text = "lblHighSpeed";
            this.lblHighSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSlowSpeed
            // 
            this.lblSlowSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSlowSpeed.Location = new System.Drawing.Point(16, 61);
            this.lblSlowSpeed.Name = "lblSlowSpeed";
            this.lblSlowSpeed.Size = new System.Drawing.Size(170, 18);
            this.lblSlowSpeed.TabIndex = 3;
            this.lblSlowSpeed.Text = "lblSlowSpeed";
            this.lblSlowSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbtSlow
            // 
            this.rbtSlow.AutoSize = true;
            this.rbtSlow.Location = new System.Drawing.Point(95, 20);
            this.rbtSlow.Name = "rbtSlow";
            this.rbtSlow.Size = new System.Drawing.Size(78, 21);
            this.rbtSlow.TabIndex = 1;
            this.rbtSlow.Text = "rbtSlow";
            this.rbtSlow.UseVisualStyleBackColor = true;
            // 
            // rbtNormal
            // 
            this.rbtNormal.AutoSize = true;
            this.rbtNormal.Location = new System.Drawing.Point(15, 20);
            this.rbtNormal.Name = "rbtNormal";
            this.rbtNormal.Size = new System.Drawing.Size(93, 21);
            this.rbtNormal.TabIndex = 0;
            this.rbtNormal.Text = "rbtNormal";
            this.rbtNormal.UseVisualStyleBackColor = true;
            // 
            // grpVoiceFilter
            // 
            this.grpVoiceFilter.Controls.Add(this.rbtVoiceFilterOff);
            this.grpVoiceFilter.Controls.Add(this.rbtVoiceFilterOn);
            this.grpVoiceFilter.Location = new System.Drawing.Point(290, 5);
            this.grpVoiceFilter.Name = "grpVoiceFilter";
            this.grpVoiceFilter.Size = new System.Drawing.Size(270, 50);
            this.grpVoiceFilter.TabIndex = 2;
            this.grpVoiceFilter.TabStop = false;
            this.grpVoiceFilter.Text = "grpVoiceFilter";
            // 
            // rbtVoiceFilterOff
            // 
            this.rbtVoiceFilterOff.AutoSize = true;
            this.rbtVoiceFilterOff.Location = new System.Drawing.Point(120, 20);
            this.rbtVoiceFilterOff.Name = "rbtVoiceFilterOff";
            this.rbtVoiceFilterOff.Size = new System.Drawing.Size(134, 21);
            this.rbtVoiceFilterOff.TabIndex = 1;
            this.rbtVoiceFilterOff.Text = "rbtVoiceFilterOff";
            this.rbtVoiceFilterOff.UseVisualStyleBackColor = true;
            // 
            // rbtVoiceFilterOn
            // 
            this.rbtVoiceFilterOn.AutoSize = true;
            this.rbtVoiceFilterOn.Location = new System.Drawing.Point(15, 20);
            this.rbtVoiceFilterOn.Name = "rbtVoiceFilterOn";
            this.rbtVoiceFilterOn.Size = new System.Drawing.Size(134, 21);
            this.rbtVoiceFilterOn.TabIndex = 0;
            this.rbtVoiceFilterOn.Text = "rbtVoiceFilterOn";
            this.rbtVoiceFilterOn.UseVisualStyleBackColor = true;
            // 
            // grpNoiseCancelMode
            // 
            this.grpNoiseCancelMode.Controls.Add(this.rbtNoiseCancelLow);
            this.grpNoiseCancelMode.Controls.Add(this.rbtNoiseCancelOff);
            this.grpNoiseCancelMode.Controls.Add(this.rbtNoiseCancelHigh);
            this.grpNoiseCancelMode.Location = new System.Drawing.Point(290, 71);
            this.grpNoiseCancelMode.Name = "grpNoiseCancelMode";
            this.grpNoiseCancelMode.Size = new System.Drawing.Size(270, 50);
            this.grpNoiseCancelMode.TabIndex = 3;
            this.grpNoiseCancelMode.TabStop = false;
            this.grpNoiseCancelMode.Text = "grpNoiseCancelMode";
            // 
            // rbtNoiseCancelLow
            // 
            this.rbtNoiseCancelLow.AutoSize = true;
            this.rbtNoiseCancelLow.Location = new System.Drawing.Point(90, 20);
            this.rbtNoiseCancelLow.Name = "rbtNoiseCancelLow";
            this.rbtNoiseCancelLow.Size = new System.Drawing.Size(156, 21);
            this.rbtNoiseCancelLow.TabIndex = 1;
            this.rbtNoiseCancelLow.Text = "rbtNoiseCancelLow";
            this.rbtNoiseCancelLow.UseVisualStyleBackColor = true;
            // 
            // rbtNoiseCancelOff
            // 
            this.rbtNoiseCancelOff.AutoSize = true;
            this.rbtNoiseCancelOff.Location = new System.Drawing.Point(15, 20);
            this.rbtNoiseCancelOff.Name = "rbtNoiseCancelOff";
            this.rbtNoiseCancelOff.Size = new System.Drawing.Size(149, 21);
            this.rbtNoiseCancelOff.TabIndex = 0;
            this.rbtNoiseCancelOff.Text = "rbtNoiseCancelOff";
            this.rbtNoiseCancelOff.UseVisualStyleBackColor = true;
            // 
            // rbtNoiseCancelHigh
            // 
            this.rbtNoiseCancelHigh.AutoSize = true;
            this.rbtNoiseCancelHigh.Location = new System.Drawing.Point(170, 20);
            this.rbtNoiseCancelHigh.Name = "rbtNoiseCancelHigh";
            this.rbtNoiseCancelHigh.Size = new System.Drawing.Size(158, 21);
            this.rbtNoiseCancelHigh.TabIndex = 2;
            this.rbtNoiseCancelHigh.Text = "rbtNoiseCancelHigh";
            this.rbtNoiseCancelHigh.UseVisualStyleBackColor = true;
            // 
            // grpSkipInterval
            // 
            this.grpSkipInterval.Controls.Add(this.cboShortRepeat);
            this.grpSkipInterval.Controls.Add(this.lblShortRepeat);
            this.grpSkipInterval.Controls.Add(this.tkbForwardSkip);
            this.grpSkipInterval.Controls.Add(this.tkbBackSkip);
            this.grpSkipInterval.Controls.Add(this.txtForwardSkip);
            this.grpSkipInterval.Controls.Add(this.txtBackSkip);
            this.grpSkipInterval.Controls.Add(this.lblForwardSkip);
            this.grpSkipInterval.Controls.Add(this.lblBackSkip);
            this.grpSkipInterval.Location = new System.Drawing.Point(290, 127);
            this.grpSkipInterval.Name = "grpSkipInterval";
            this.grpSkipInterval.Size = new System.Drawing.Size(270, 175);
            this.grpSkipInterval.TabIndex = 4;
            this.grpSkipInterval.TabStop = false;
            this.grpSkipInterval.Text = "grpSkipInterval";
            // 
            // cboShortRepeat
            // 
            this.cboShortRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShortRepeat.FormattingEnabled = true;
            this.cboShortRepeat.Location = new System.Drawing.Point(9, 58);
            this.cboShortRepeat.Name = "cboShortRepeat";
            this.cboShortRepeat.Size = new System.Drawing.Size(232, 25);
            this.cboShortRepeat.TabIndex = 1;
            // 
            // lblShortRepeat
            // 
            this.lblShortRepeat.Location = new System.Drawing.Point(7, 20);
            this.lblShortRepeat.Name = "lblShortRepeat";
            this.lblShortRepeat.Size = new System.Drawing.Size(255, 38);
            this.lblShortRepeat.TabIndex = 0;
            this.lblShortRepeat.Text = "lblShortRepeat";
            // 
            // tkbForwardSkip
            // 
            this.tkbForwardSkip.LargeChange = 1;
            this.tkbForwardSkip.Location = new System.Drawing.Point(156, 115);
            this.tkbForwardSkip.Name = "tkbForwardSkip";
            this.tkbForwardSkip.Size = new System.Drawing.Size(110, 56);
            this.tkbForwardSkip.TabIndex = 6;
            this.tkbForwardSkip.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tkbBackSkip
            // 
            this.tkbBackSkip.LargeChange = 1;
            this.tkbBackSkip.Location = new System.Drawing.Point(156, 55);
            this.tkbBackSkip.Name = "tkbBackSkip";
            this.tkbBackSkip.Size = new System.Drawing.Size(110, 56);
            this.tkbBackSkip.TabIndex = 3;
            this.tkbBackSkip.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // txtForwardSkip
            // 
            this.txtForwardSkip.Location = new System.Drawing.Point(5, 118);
            this.txtForwardSkip.Name = "txtForwardSkip";
            this.txtForwardSkip.ReadOnly = true;
            this.txtForwardSkip.Size = new System.Drawing.Size(147, 25);
            this.txtForwardSkip.TabIndex = 5;
            this.txtForwardSkip.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBackSkip
            // 
            this.txtBackSkip.Location = new System.Drawing.Point(5, 58);
            this.txtBackSkip.Name = "txtBackSkip";
            this.txtBackSkip.ReadOnly = true;
            this.txtBackSkip.Size = new System.Drawing.Size(147, 25);
            this.txtBackSkip.TabIndex = 2;
            this.txtBackSkip.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblForwardSkip
            // 
            this.lblForwardSkip.AutoSize = true;
            this.lblForwardSkip.Location = new System.Drawing.Point(7, 100);
            this.lblForwardSkip.Name = "lblForwardSkip";
            this.lblForwardSkip.Size = new System.Drawing.Size(104, 17);
            this.lblForwardSkip.TabIndex = 4;
            this.lblForwardSkip.Text = "lblForwardSkip";
            // 
            // lblBackSkip
            // 
            this.lblBackSkip.Location = new System.Drawing.Point(7, 23);
            this.lblBackSkip.Name = "lblBackSkip";
            this.lblBackSkip.Size = new System.Drawing.Size(255, 38);
            this.lblBackSkip.TabIndex = 0;
            this.lblBackSkip.Text = "lblBackSkip";
            // 
            // DeviceConsumerVoicePlaybackDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSkipInterval);
            this.Controls.Add(this.grpNoiseCancelMode);
            this.Controls.Add(this.grpVoiceFilter);
            this.Controls.Add(this.grpSpeedMode);
            this.Controls.Add(this.grpPlayMode);
            this.Name = "DeviceConsumerVoicePlaybackDetailUC";
            this.grpPlayMode.ResumeLayout(false);
            this.grpPlayMode.PerformLayout();
            this.grpSpeedMode.ResumeLayout(false);
            this.grpSpeedMode.PerformLayout();
            this.grpVoiceFilter.ResumeLayout(false);
            this.grpVoiceFilter.PerformLayout();
            this.grpNoiseCancelMode.ResumeLayout(false);
            this.grpNoiseCancelMode.PerformLayout();
            this.grpSkipInterval.ResumeLayout(false);
            this.grpSkipInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbForwardSkip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbBackSkip)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
