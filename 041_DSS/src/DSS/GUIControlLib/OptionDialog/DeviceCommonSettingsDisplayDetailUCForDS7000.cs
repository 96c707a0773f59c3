/*
 * Backs a WinForms options panel that shows and edits one device's display settings: backlight
 * lighting time, dim-light time, brightness, LED mode, date format, clock format and language,
 * each paired with a lock flag. Values travel one way from a device or from the parent's
 * DeviceInformationManager cache, through LoadDeviceInfoData, into the controls. They travel back
 * from the controls, through WriteDeviceInfoData, into a BasicDisplayWndData. That data is either
 * stored in the manager (WriteBackOptions) or merged into the device's current settings and
 * written (UpdateDataToDevice). Two write paths exist, chosen by the parent's
 * IsDeviceCustomizationTool flag: one takes the panel's values and lock flags wholesale, the other
 * respects the device's existing locks item by item. Both return a per-item result list in the
 * same fixed seven-item order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Settings panel that is also an ILoadableFromDevice. Most device-facing members only act when
    /// parentSettingUC is exactly a DeviceSettingUC, because that parent supplies both the
    /// DeviceInformationManager cache and the IsDeviceCustomizationTool switch.
    /// </summary>
    public class DeviceCommonSettingsDisplayDetailUCForDS7000 : SettingDetailUC, ILoadableFromDevice
    {
        #region フィールドの宣言

        /// <summary>基本ディスプレイ画面情報を格納するキャッシュ領域</summary>
        private DeviceInformationManager.BasicDisplayWndData basicDisplayWndData;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each setting sits in its own LockGroupBox. The box's ControlLocked state is what gets
        /// read and written as that setting's lock flag, so the lock lives in the UI rather than in
        /// a separate field.
        /// </summary>
        private LockGroupBox grpLanguage;
        private System.Windows.Forms.ComboBox cboLanguage;
        private LockGroupBox grpClockFormat;
        private System.Windows.Forms.RadioButton rbt12Hour;
        private System.Windows.Forms.RadioButton rbt24Hour;
        private LockGroupBox grpDateFormat;
        private System.Windows.Forms.CheckBox chkUsePCSettings;
        private System.Windows.Forms.RadioButton rbtMDY;
        private System.Windows.Forms.RadioButton rbtDMY;
        private System.Windows.Forms.RadioButton rbtYMD;
        private LockGroupBox grpLEDMode;
        private System.Windows.Forms.RadioButton rbtLEDModeOn;
        private System.Windows.Forms.RadioButton rbtLEDModeOff;
        private LockGroupBox grpBrightness;
        private System.Windows.Forms.NumericUpDown nudBrightness;
        private LockGroupBox grpLightingTime;
        private System.Windows.Forms.ComboBox cboLightingTime;
        private LockGroupBox grpDimLightTime;
        private System.Windows.Forms.ComboBox cboDimLightTime;
        private GroupBox grpBacklight;

        /// <summary>
        /// Every language the panel can offer. SetControls fills it once with eleven entries, and
        /// later calls leave it alone.
        /// </summary>
        private List<LanguageSetting> fullLanguageList = new List<LanguageSetting>();

        /// <summary>
        /// The languages actually shown in cboLanguage. It starts empty. SetControls points it at
        /// fullLanguageList, so both names then refer to the same list instance. UpdateLanguageList
        /// later replaces it with a list filtered for a specific device.
        /// </summary>
        private List<LanguageSetting> languageList = new List<LanguageSetting>();

        #endregion

        #region プロパティの宣言

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Commonの設定オプション
        /// </summary>
        public DeviceCommonSettingsDisplayDetailUCForDS7000()
        {
            // Only creates and lays out the controls. Captions, combo items and the language list
            // are filled later by SetControls, through SetEachProfileSettings, so the combos are
            // empty until then.
            InitializeComponent();
        }

        #endregion

        #region 内部メソッド

        #region デフォルト設定

        /// <summary>
        /// コントロールを現地化
        /// </summary>
        private void SetControls()
        {
            // Marks the span in which the controls are being filled by code. It is cleared at the
            // end of this method, so every step between runs with the flag raised.
            _blnDataLoading = true;

            grpBacklight.Text = GUIResourceLib.Glossary.GetString(1622);     // Backlight

            grpLightingTime.Text = GUIResourceLib.Glossary.GetString(2302);  //Lighting Time
            // The combo is cleared before refilling so repeated calls do not duplicate items. Item
            // positions matter: WriteDeviceInfoData casts SelectedIndex straight to
            // LightingTimeSetting, and LoadDeviceInfoData casts the other way, so this order must
            // match the enum's order.
            cboLightingTime.Items.Clear();
            cboLightingTime.Items.Add(GUIResourceLib.Glossary.GetString(2304));       // 10 sec
            cboLightingTime.Items.Add(GUIResourceLib.Glossary.GetString(2305));       // 20 sec
            cboLightingTime.Items.Add(GUIResourceLib.Glossary.GetString(2306));       // 30 sec
            cboLightingTime.Items.Add(GUIResourceLib.Glossary.GetString(2307));       // 1 min.
            cboLightingTime.Items.Add(GUIResourceLib.Glossary.GetString(2308));       // 5 min.
            cboLightingTime.Items.Add(GUIResourceLib.Glossary.GetString(2309));       // Always on

            grpDimLightTime.Text = GUIResourceLib.Glossary.GetString(2303);   //Dim Light Time
            // The same index-to-enum rule holds here for DimLightTimeSetting. This combo has five
            // items, and LoadDeviceInfoData falls back to index 4, the last one.
            cboDimLightTime.Items.Clear();
            cboDimLightTime.Items.Add(GUIResourceLib.Glossary.GetString(2306));       // 30 sec.
            cboDimLightTime.Items.Add(GUIResourceLib.Glossary.GetString(2307));       // 1 min.
            cboDimLightTime.Items.Add(GUIResourceLib.Glossary.GetString(2308));       // 5 min.
            cboDimLightTime.Items.Add(GUIResourceLib.Glossary.GetString(2309));       // Always on
            cboDimLightTime.Items.Add(GUIResourceLib.Glossary.GetString(2310));       // Always dim

            grpBrightness.Text = GUIResourceLib.Glossary.GetString(2311);    //Brightness

            grpLEDMode.Text = GUIResourceLib.Glossary.GetString(1715);        //LED Mode
            rbtLEDModeOn.Text = GUIResourceLib.Glossary.GetString(1731);      //On
            rbtLEDModeOff.Text = GUIResourceLib.Glossary.GetString(1730);     //Off

            grpDateFormat.Text = GUIResourceLib.Glossary.GetString(1637);     // Date Format
            rbtDMY.Text = GUIResourceLib.Glossary.GetString(1681);            // DD/MM/YYYY
            rbtMDY.Text = GUIResourceLib.Glossary.GetString(1722);            // MM/DD/YYYY
            rbtYMD.Text = GUIResourceLib.Glossary.GetString(1816);            // YYYY/MM/DD
            chkUsePCSettings.Text = GUIResourceLib.Glossary.GetString(1774);  // Follow the PC settings

            grpClockFormat.Text = GUIResourceLib.Glossary.GetString(1629);    // Clock Format
            rbt12Hour.Text = GUIResourceLib.Glossary.GetString(1700);         // 12 hour
            rbt24Hour.Text = GUIResourceLib.Glossary.GetString(1701);         // 24 hour

            grpLanguage.Text = GUIResourceLib.Glossary.GetString(1708);       // Language

            // Guarded by Count so that the eleven entries are added only on the first call. This
            // method runs again each time the profile settings are re-initialised.
            if (fullLanguageList.Count == 0)
            {
                // 日本語のみ表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingJapanese);

                // 英語のみ表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingEnglish);

                // フランス語のみ表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingFrench);
                
                // イタリア語のみ表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingItalian);                

                // ドイツ語のみ表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingGerman);

                // ポルトガル語のみ表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingPortuguese);

                // 日本語・英語表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingJpnAndEng);

                // フランス語・英語表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingFrenchAndEng);

                // スペイン語・英語表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingSpanishAndEng);

                // イタリア語・英語表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingItalianAndEng);

                // ドイツ語・英語表示
                fullLanguageList.Add(LanguageSetting.LanguageSettingGermanAndEng);
            }

            // Until UpdateLanguageList has filtered the list for a device, the combo offers every
            // language. The assignment copies the reference, not the items.
            if (languageList.Count == 0)
            {
                languageList = fullLanguageList;
            }

            // Fills cboLanguage from languageList. GetSelectLanguageForDevice later maps the
            // chosen caption back to a LanguageSetting by text, so the captions placed here must
            // match the glossary strings it compares against.
            DeviceCommonSettingsDisplayDetailUC.InitializeLanguageComboBox(cboLanguage, languageList);
            
            // GetType() == typeof(...) is an exact match, so a subclass of DeviceSettingUC does
            // not pass this check. The same test guards the other device-facing methods.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentUC = (DeviceSettingUC)parentSettingUC;

                // Each lockable group's CheckControlView follows the parent's
                // IsDeviceCustomizationTool flag. grpBacklight is a plain GroupBox holding three
                // of these groups and is not set itself.
                grpLightingTime.CheckControlView = parentUC.IsDeviceCustomizationTool;
                grpDimLightTime.CheckControlView = parentUC.IsDeviceCustomizationTool;
                grpBrightness.CheckControlView = parentUC.IsDeviceCustomizationTool;
                grpClockFormat.CheckControlView = parentUC.IsDeviceCustomizationTool;
                grpDateFormat.CheckControlView = parentUC.IsDeviceCustomizationTool;
                grpLanguage.CheckControlView = parentUC.IsDeviceCustomizationTool;
                grpLEDMode.CheckControlView = parentUC.IsDeviceCustomizationTool;
            }

            // ちぇっくボックスをLockGroup内のコントロールに登録
            AddLockCheckedEvent(this.Controls);

            // Cleared only on the normal path. The captions, items and lock registration above are
            // all in place by this point.
            _blnDataLoading = false;
        }

        #endregion

        #region オプション情報の取得と設定

        /// <summary>
        /// オプション情報を選択されているコントロールにセットする
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // Logs entry with the reflected method, as the other entry points do.
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "Method Invoked.");

            // The base class gets the first say. If it returns false, nothing is written into the
            // cache or the manager.
            if (!base.WriteBackOptions())
            {
                return false;
            }

            // 自身の情報を書き込む
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // The controls' current values and lock states are written into the cached
                // basicDisplayWndData first, and that same object is then handed to the manager
                // setter picked below.
                DeviceSettingUC device = (DeviceSettingUC)this.parentSettingUC;
                WriteDeviceInfoData(ref basicDisplayWndData);

                // DeviceName is compared with localized glossary text, so it must hold that exact
                // text. Only the first match is stored. If no branch matches, the cache is still
                // updated from the controls, nothing reaches the manager, and the method still
                // returns true.
                if (this.DeviceName == GUIResourceLib.Glossary.GetString(2261)  // DS-7000
                    )
                {
                    device.DeviceInfoManager.SetDS7000BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == GUIResourceLib.Glossary.GetString(2262)  // DS-3500
                        )
                {
                    device.DeviceInfoManager.SetDS3500BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3022)  // DS-2600
                        )
                {
                    device.DeviceInfoManager.SetDS2600BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3024)  // DS-2700
                        )
                {
                    device.DeviceInfoManager.SetDS2700BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3021)  // DS-9000
                        )
                {
                    device.DeviceInfoManager.SetDS9000BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3023)  // DS-9100
                        )
                {
                    device.DeviceInfoManager.SetDS9100BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3020)  // DS-9500
                        )
                {
                    device.DeviceInfoManager.SetDS9500BasicDisplayWndData(this.basicDisplayWndData);
                }
            }

            // Returned whether or not a model branch matched, as long as the base check passed.
            return true;
        }

        #endregion

        #region オプションの読み込み

        /// <summary>
        /// 各構成プロファイルごとの画面設定を初期化
        /// </summary>
        /// <remarks>
        /// 構成プロファイルごとに画面に表示されるプロパティの値を初期化する
        /// </remarks>
        protected override void SetEachProfileSettings()
        {
            // Called by the base class when a profile's screen is set up. It only refreshes
            // captions, combo items and lock views; values come later from LoadOptions.
            SetControls();
        }

        /// <summary>
        /// LoadOptionsを呼ぶためのメソッド
        /// </summary>
        protected override void LoadOptions()
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "Method Invoked.");

            try
            {
                // Raised while the cache is copied into the controls. If an exception is caught
                // below, the flag is not cleared here.
                _blnDataLoading = true;

                // 自身の情報を読み込む
                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    DeviceSettingUC device = (DeviceSettingUC)this.parentSettingUC;

                    // Chooses the manager getter by comparing DeviceName with glossary text. The
                    // order mirrors WriteBackOptions, so each model reads from and writes to the
                    // same slot.
                    if (this.DeviceName == GUIResourceLib.Glossary.GetString(2261)  // DS-7000
                        )
                    {
                        device.DeviceInfoManager.GetDS7000BasicDisplayWndData(out basicDisplayWndData);
                    }
                    else if (this.DeviceName == GUIResourceLib.Glossary.GetString(2262)  // DS-3500
                        )
                    {
                        device.DeviceInfoManager.GetDS3500BasicDisplayWndData(out basicDisplayWndData);
                    }
                    else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3022)  // DS-2600
                        )
                    {
                        device.DeviceInfoManager.GetDS2600BasicDisplayWndData(out basicDisplayWndData);
                    }
                    else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3024)  // DS-2700
                        )
                    {
                        device.DeviceInfoManager.GetDS2700BasicDisplayWndData(out basicDisplayWndData);
                    }
                    else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3021)  // DS-9000
                        )
                    {
                        device.DeviceInfoManager.GetDS9000BasicDisplayWndData(out basicDisplayWndData);
                    }
                    else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3023)  // DS-9100
                        )
                    {
                        device.DeviceInfoManager.GetDS9100BasicDisplayWndData(out basicDisplayWndData);
                    }
                    else if (this.DeviceName == GUIResourceLib.Glossary.GetString(3020)  // DS-9500
                        )
                    {
                        device.DeviceInfoManager.GetDS9500BasicDisplayWndData(out basicDisplayWndData);
                    }

                    // If no model matched, basicDisplayWndData keeps its previous contents and
                    // those are reloaded into the controls. A null cache is ignored by
                    // LoadDeviceInfoData's guard.
                    LoadDeviceInfoData(basicDisplayWndData);
                }

                _blnDataLoading = false;
            }
            catch (Exception ex)
            {
                // Any failure while reading or loading is logged and swallowed, so callers get no
                // exception.
                Log.Output(Log.LogType.Error, mb, string.Empty, ex);
            }
        }

        /// <summary>
        /// オプションの読み込みを呼び出す
        /// </summary>
        /// <remarks>
        /// オプション画面"Cancel"ボタン押下時に呼ばれる。
        /// </remarks>
        public override void CallLoadOptions()
        {
            // Reloads from the manager cache, which replaces whatever the user typed since the
            // last WriteBackOptions.
            this.LoadOptions();
        }

        #endregion

        #region エラーチェック

        /// <summary>
        /// 必須項目チェック
        /// 抵触した場合ソースコード上で例外を投げる (interruptされることを想定。予期しない抵触の場合は以後の処理が行われない状態になる)
        /// </summary>
        /// <returns>必須項目チェック抵触有無</returns>
        protected override bool CheckForLack()
        {
            // No extra required-field rules for this panel; the base result is returned as-is.
            return base.CheckForLack();
        }

        /// <summary>
        /// 値チェック
        /// </summary>
        /// <returns>値チェック抵触有無</returns>
        protected override bool CheckValue()
        {
            // No extra value rules; the base class decides.
            return base.CheckValue();
        }

        #endregion

        #region 拡張プロパティ

        #endregion

        #region 拡張機能

        #region 255対応 ローカル側の構造体にデータを設定する
        /// <summary>
        /// 選択された値をデバイスが持つ構造体に格納する(255対応用は別)
        /// </summary>
        /// <param name="basicDisplayWndInfo">書き込む値が格納された情報</param>
        private void WriteDeviceInfoData(ref DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            // Returns without touching anything if either the wrapper or its inner settings object
            // is null.
            if (basicDisplayWndInfo == null || basicDisplayWndInfo.basicDisplayInfo == null)
            {
                return;
            }

            // ▼▼【Backlight】
            basicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = (LightingTimeSetting)cboLightingTime.SelectedIndex;
            // The lock flag for each item comes from its group box's ControlLocked state and is
            // written as Lock or NotLock. The same pattern repeats for every item below.
            if (grpLightingTime.ControlLocked)
            {
                //ロックする
                basicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting = LockSetting.Lock;
            }
            else
            {
                //ロック解除
                basicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting = LockSetting.NotLock;
            }

            basicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = (DimLightTimeSetting)cboDimLightTime.SelectedIndex;
            if (grpDimLightTime.ControlLocked)
            {
                //ロックする
                basicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting = LockSetting.Lock;
            }
            else
            {
                //ロック解除
                basicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting = LockSetting.NotLock;
            }

            // The spin box shows 1 to 3 and the device value is zero-based. For example, a
            // displayed 3 is stored as byte 2, and a displayed 1 is stored as 0.
            basicDisplayWndInfo.basicDisplayInfo.brightnessSetting = (byte)(this.nudBrightness.Value - 1);
            if (grpBrightness.ControlLocked)
            {
                //ロックする
                basicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting = LockSetting.Lock;
            }
            else
            {
                //ロック解除
                basicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting = LockSetting.NotLock;
            }

            // LED mode is On only when the On radio is checked; every other state is written as
            // Off.
            if (this.rbtLEDModeOn.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.On;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.Off;
            }

            if (this.grpLEDMode.ControlLocked)
            {
                //ロックする
                basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.Lock;
            }
            else
            {
                //ロック解除
                basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.NotLock;
            }
            // ▲▲【Backlight】

            // ▼▼【Common Settings】
            if (this.rbtDMY.Checked)
            {
                // If none of the three date radios is checked, dateFormatSetting keeps whatever
                // value the object already held.
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.Dmy;
            }
            else if (this.rbtMDY.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.Mdy;
            }
            else if (this.rbtYMD.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.Ymd;
            }

            // 「Follow the PC settings」
            basicDisplayWndInfo.usePCTimeSetting = this.chkUsePCSettings.Checked;

            if (this.grpDateFormat.ControlLocked)
            {
                //ロックする
                basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.Lock;
            }
            else
            {
                //ロック解除
                basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.NotLock;
            }

            // As with the date format, if neither clock radio is checked, timeFormatSetting is
            // left unchanged.
            if (this.rbt12Hour.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.Clock12;
            }
            else if (this.rbt24Hour.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.Clock24;
            }

            if (this.grpClockFormat.ControlLocked)
            {
                //ロックする
                basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.Lock;
            }
            else
            {
                //ロック解除
                basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.NotLock;
            }

            // The language is derived from the selected combo caption. A caption that matches no
            // known glossary string yields LanguageSetting.NotSupported.
            basicDisplayWndInfo.basicDisplayInfo.language = GetSelectLanguageForDevice();
            if (this.grpLanguage.ControlLocked)
            {
                //ロックする
                basicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.Lock;
            }
            else
            {
                //ロック解除
                basicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.NotLock;
            }
            // ▲▲【Common Settings】
        }
        #endregion

        #region データ読み込み
        /// <summary>
        /// 取得したデータをコントロールに格納する
		/// 255対応用は別
        /// </summary>
        /// <param name="basicDisplayWndInfo">データが格納された構造体</param>
        private void LoadDeviceInfoData(DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            // Same null guard as the writer. With nothing to load, the controls keep their current
            // values.
            if (basicDisplayWndInfo == null || basicDisplayWndInfo.basicDisplayInfo == null)
            {
                return;
            }

            // ▼▼【Backlight】
            try
            {
                // The enum value is used directly as a combo index. If it is not a valid index for
                // this six-item combo, the setter throws ArgumentOutOfRangeException, the catch
                // selects index 1, and the failure is logged.
                cboLightingTime.SelectedIndex = (int)basicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting;
            }
            catch (Exception)
            {
                cboLightingTime.SelectedIndex = 1;
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS7000", "LoadDeviceInfoData", "LightingTime失敗");
            }

            // Each lock flag maps back onto its group box: ControlLocked becomes true only for
            // LockSetting.Lock, and any other value unlocks it.
            if (basicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting == LockSetting.Lock)
            {
                this.grpLightingTime.ControlLocked = true;
            }
            else
            {
                this.grpLightingTime.ControlLocked = false;
            }

            try
            {
                // Same index cast for the five-item dim-light combo. An invalid index falls back
                // to index 4, the last item.
                cboDimLightTime.SelectedIndex = (int)basicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting;
            }
            catch (Exception)
            {
                cboDimLightTime.SelectedIndex = 4;
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS7000", "LoadDeviceInfoData", "DimLightTime失敗");
            }

            if (basicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting == LockSetting.Lock)
            {
                this.grpDimLightTime.ControlLocked = true;
            }
            else
            {
                this.grpDimLightTime.ControlLocked = false;
            }

            // Accepts only stored values in [Minimum-1, Maximum-1], which is 0 to 2 for the
            // designer's 1 to 3 range, and shows value+1. For example, a stored 1 shows 2.
            // Anything outside that range, such as 250, shows 2.
            if ((Int32)basicDisplayWndInfo.basicDisplayInfo.brightnessSetting >= this.nudBrightness.Minimum - 1
                && (Int32)basicDisplayWndInfo.basicDisplayInfo.brightnessSetting <= this.nudBrightness.Maximum - 1
                )
            {
                this.nudBrightness.Value = basicDisplayWndInfo.basicDisplayInfo.brightnessSetting + 1;
            }
            else
            {
                this.nudBrightness.Value = 2;
            }

            if (basicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting == LockSetting.Lock)
            {
                this.grpBrightness.ControlLocked = true;
            }
            else
            {
                this.grpBrightness.ControlLocked = false;
            }

            // Any value other than On, including NotSupported, checks the Off radio.
            if (basicDisplayWndInfo.basicDisplayInfo.ledModeSetting == OnOffSetting.On)
            {
                this.rbtLEDModeOn.Checked = true;
            }
            else
            {
                this.rbtLEDModeOff.Checked = true;
            }

            if (basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting == LockSetting.Lock)
            {
                this.grpLEDMode.ControlLocked = true;
            }
            else
            {
                this.grpLEDMode.ControlLocked = false;
            }
            // ▲▲【Backlight】

            // ▼▼【Common Settings】
            this.chkUsePCSettings.Checked = basicDisplayWndInfo.usePCTimeSetting;

            // A date format value that matches none of the three cases leaves the radios as they
            // were.
            if (basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.Dmy)
            {
                this.rbtDMY.Checked = true;
            }
            else if (basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.Mdy)
            {
                this.rbtMDY.Checked = true;
            }
            else if (basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.Ymd)
            {
                this.rbtYMD.Checked = true;
            }

            if (basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting == LockSetting.Lock)
            {
                this.grpDateFormat.ControlLocked = true;
            }
            else
            {
                this.grpDateFormat.ControlLocked = false;
            }

            // Likewise, an unmatched time format leaves the clock radios unchanged.
            if (basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.Clock12)
            {
                this.rbt12Hour.Checked = true;
            }
            else if (basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.Clock24)
            {
                this.rbt24Hour.Checked = true;
            }

            if (basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting == LockSetting.Lock)
            {
                this.grpClockFormat.ControlLocked = true;
            }
            else
            {
                this.grpClockFormat.ControlLocked = false;
            }

            // Selecting by LanguageSetting is delegated to the shared helper, which works against
            // the current contents of cboLanguage.
            DeviceCommonSettingsDisplayDetailUC.SetSelectLanguageFromDevice(cboLanguage, basicDisplayWndInfo.basicDisplayInfo.language);

            if (basicDisplayWndInfo.basicDisplayInfo.languageLockSetting == LockSetting.Lock)
            {
                this.grpLanguage.ControlLocked = true;
            }
            else
            {
                this.grpLanguage.ControlLocked = false;
            }
            // ▲▲【Common Settings】
        }
        #endregion

        #region 選択された言語の取得
        /// <summary>
        /// コンボボックスで選択されている言語をデバイスの設定値に変換する
        /// </summary>
        /// <returns>デバイスに設定する言語</returns>
        private LanguageSetting GetSelectLanguageForDevice()
        {
            // Defaults to NotSupported, so a caption that matches none of the comparisons below is
            // reported as NotSupported.
            LanguageSetting language = LanguageSetting.NotSupported;
            // Reads the display text of the selected item, so an item must be selected. The
            // comparisons are ordinal-style CompareTo checks against glossary strings, and each
            // must match the caption the combo was filled with.
            String selectedText = cboLanguage.Items[cboLanguage.SelectedIndex].ToString();

            if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(1709)) == 0)
            {
                language = LanguageSetting.LanguageSettingJapanese;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(1710)) == 0)
            {
                language = LanguageSetting.LanguageSettingEnglish;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(1711)) == 0)
            {
                language = LanguageSetting.LanguageSettingFrench;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(1713)) == 0)
            {
                language = LanguageSetting.LanguageSettingItalian;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(1714)) == 0)
            {
                language = LanguageSetting.LanguageSettingGerman;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(2314)) == 0)
            {
                language = LanguageSetting.LanguageSettingPortuguese;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(2315)) == 0)
            {
                language = LanguageSetting.LanguageSettingJpnAndEng;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(2316)) == 0)
            {
                language = LanguageSetting.LanguageSettingFrenchAndEng;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(2317)) == 0)
            {
                language = LanguageSetting.LanguageSettingSpanishAndEng;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(2318)) == 0)
            {
                language = LanguageSetting.LanguageSettingItalianAndEng;
            }
            else if (selectedText.CompareTo(GUIResourceLib.Glossary.GetString(1712)) == 0)
            {
                language = LanguageSetting.LanguageSettingGermanAndEng;
            }

            return language;
        }
        #endregion

        #region PC設定を追従する
        /// <summary>
        /// PC設定を追従するの処理
        /// (255対応は別)
        /// </summary>
        private void SetDateFormatFromPCSettings()
        {
            if (chkUsePCSettings.Checked)
            {
                // Only the first character of the culture's short date pattern is checked. For
                // example, "M/d/yyyy" selects MDY, "dd/MM/yyyy" selects DMY, and "yyyy/MM/dd"
                // selects YMD, since it falls to the else branch.
                String pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

                // パターン文字列の先頭に'D','d','M','m'が入ってるかチェック
                // 他の記号はあり得ないので、
                // 'D','d'か'M','m'以外ならYMDを選択する
                if (pattern[0].CompareTo('d') == 0 || pattern[0].CompareTo('D') == 0)
                {
                    this.rbtDMY.Checked = true;
                }
                else if (pattern[0].CompareTo('m') == 0 || pattern[0].CompareTo('M') == 0)
                {
                    this.rbtMDY.Checked = true;
                }
                else
                {
                    this.rbtYMD.Checked = true;
                }

                // 設定メニューを使用不可にする
                rbtDMY.Enabled = false;
                // While the box is checked, the radios reflect the PC culture and cannot be
                // changed by hand. Unchecking re-enables them but keeps the last radio chosen.
                rbtMDY.Enabled = false;
                rbtYMD.Enabled = false;
            }
            else
            {
                // 設定メニューを使用可にする
                rbtDMY.Enabled = true;
                rbtMDY.Enabled = true;
                rbtYMD.Enabled = true;
            }
        }

        #endregion

        #region デバイスからパラメータを取得する
        /// <summary>
        /// デバイスからパラメータを取得する
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <returns>取得情報</returns>
        private BasicDisplaySetting GetDeviceInformation(Device targetDevice)
        {
            // モード切替やFWアップデート中に他のデバイス動作機能を行わないようにロックする
            using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                // The critical section on the storage object can fail to enter, for example when
                // another operation holds it. In that case no read is attempted and null is
                // returned.
                if (!acs.IsEnable())
                {
                    return null;
                }

                // Every link from storageDev down to system3Info is checked before use. A missing
                // one returns null, which callers treat as "no data".
                if (targetDevice.storageDev.odiDev == null
                    || targetDevice.storageDev.odiDev.systemInfo == null
                    || targetDevice.storageDev.odiDev.systemInfo.system3Info == null
                    )
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUC", "GetDeviceInformation", "Common Settings - Display情報をデバイスから取得する");

                BasicDisplaySetting basicDisplayInfo;
                // The result code is only logged. The out value is returned whatever the code was,
                // so callers act only on null.
                ResultCode result = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out basicDisplayInfo);
                if (result != ResultCode.Success)
                {
                    Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUC", "GetDeviceInformation", "Common Settings - Display情報の取得に失敗");
                }

                // Returned inside the using block, so the critical section is released after the
                // value is chosen.
                return basicDisplayInfo;
            }
        }
        #endregion

        /// <summary>
        /// 取得できる言語で表示してよい言語一覧を更新する
        /// </summary>
        internal void UpdateLanguageList(Device targetDevice)
        {
            // ダーティフラグを変更しないように。
            // フラグONで、InitializeComboBox()は完了イベントが通知されず
            // 次回値を変更してもイベントを受信できないため。
            this.SkipOnOptionEdit = true;

            // Clears the flag before returning, so an early exit does not leave edits suppressed.
            if (targetDevice == null)
            {
                this.SkipOnOptionEdit = false;
                return;
            }

            // The shared helper filters fullLanguageList for this device. From here on,
            // languageList is a separate list from fullLanguageList.
            this.languageList = DeviceCommonSettingsDisplayDetailUC.UpdateLanguageList(this.fullLanguageList, targetDevice);

            // Captured before the combo is rebuilt, because rebuilding replaces its items and
            // selection. It is read from the old combo contents.
            LanguageSetting previousLanguageSetting = this.GetSelectLanguageForDevice();

            try
            {
                cboLanguage.SuspendLayout();

                // Refills the combo with only the filtered languages.
                DeviceCommonSettingsDisplayDetailUC.InitializeLanguageComboBox(cboLanguage, this.languageList);

                // Restores the earlier choice by value. If that language is no longer in the
                // filtered list, the helper decides what gets selected.
                DeviceCommonSettingsDisplayDetailUC.SetSelectLanguageFromDevice(cboLanguage, previousLanguageSetting);

            }
            finally
            {
                // In finally, so layout resumes even if the refill throws. In that case the flag
                // reset below is not reached.
                cboLanguage.ResumeLayout();
            }
            // Re-enables edit notifications only after the combo has been rebuilt and reselected.
            this.SkipOnOptionEdit = false; 
        }

        /// <summary>
        /// 165 StandaloneプロファイルかProfileSettingかにより、操作権限が異なるため分散
        /// オプションテンプレートかDevice操作かで動作が異なる
        /// デフォルト値をコントロールに反映する
        /// </summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "Method Invoked.");

            try
            {
                // A null device is a silent no-op; the finally-free return leaves the controls
                // untouched.
                if (targetDevice == null)
                {
                    return;
                }

                // ▼▼【Common settings】
                // 自身の情報を読み込む
                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    DeviceSettingUC parentUC = (DeviceSettingUC)this.parentSettingUC;

                    // Both branches load the same way. The standalone branch also suppresses edit
                    // notifications while the device's values are pushed into the controls, so the
                    // load is not recorded as a user edit.
                    if (parentUC.IsDeviceCustomizationTool)
                    {
                        // DeviceProfile
                        this.LoadDataFromDeviceImpl(targetDevice);
                    }
                    else
                    {
                        // Standalone
                        this.SkipOnOptionEdit = true;
                        // If LoadDataFromDeviceImpl throws, SkipOnOptionEdit stays true, because
                        // the catch below does not reset it.
                        this.LoadDataFromDeviceImpl(targetDevice);
                        this.SkipOnOptionEdit = false;
                    }
                }
                // ▲▲【Common settings】
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, mb, string.Empty, ex);
            }
        }

        /// <summary>
        ///  165 構成グループプロファイル または，オプションテンプレートファイルの設定をデバイスに反映する
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "Method Invoked.");

            try
            {
                // Null for a null device. Null is also returned if the parent is not a
                // DeviceSettingUC, or if anything throws.
                if (targetDevice == null)
                {
                    return null;
                }

                DeviceSettingResult.DeviceUpdateResult[] resultList = null;

                // 165 構成グループプロファイル または，オプションテンプレートファイル
                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    DeviceSettingUC parentUC = (DeviceSettingUC)this.parentSettingUC;

                    // The customization tool takes the panel's values and lock flags as the new
                    // device state. Otherwise, items the device already has locked are skipped and
                    // reported as LockFail.
                    if (parentUC.IsDeviceCustomizationTool)
                    {
                        // ▼▼【Common settings】
                        resultList = this.UpdateDataToDeviceForDCP(targetDevice, option);
                        // ▲▲【Common settings】
                    }
                    else
                    {
                        // ▼▼【Common settings】
                        resultList = this.UpdateDataToDeviceForDM(targetDevice, option);
                        // ▲▲【Common settings】
                    }
                }

                return resultList;
            }
            catch (Exception ex)
            {
                // Exceptions from either write path are logged and turned into a null result.
                Log.Output(Log.LogType.Error, mb, string.Empty, ex);
            }

            return null;
        }

        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "Method Invoked.");

            try
            {
                DeviceSettingResult.DeviceUpdateResult[] _result = null;

                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    // The parent check here only gates the call. ResetDataImpl repeats the same
                    // check itself before touching the manager.
                    _result = this.ResetDataImpl(targetDevice, option);
                }

                return _result;
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, mb, string.Empty, ex);
            }

            return null;
        }

        /// <summary>
        /// Builds one UnSupportFail entry per item, seven in all, in the same order the update
        /// paths use: Lighting Time, Dim Light Time, Brightness, LED Mode, Date Format, Clock
        /// Format, Language. Callers use it when the device cannot be read or the write fails.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult tmpResult;

            tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2302), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);         // Lighting Time
            resultList.Add(tmpResult);
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2303), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);         // Dim Light Time
            resultList.Add(tmpResult);
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2311), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);         // Brightness
            resultList.Add(tmpResult);
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1715), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);         // LED Mode
            resultList.Add(tmpResult);
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1637), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);         // Date Format
            resultList.Add(tmpResult);
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1629), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);         // Clock Format
            resultList.Add(tmpResult);
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);         // Language
            resultList.Add(tmpResult);

            return resultList.ToArray();
        }

        #region デバイスから設定を読み込んで反映
        /// <summary>
        /// Reads the device's current settings, shows them in the controls, then stores them in the
        /// manager cache. The order matters, because WriteBackOptions reads from the controls, not
        /// from the fetched object.
        /// </summary>
        private void LoadDataFromDeviceImpl(Device targetDevice)
        {
            // ▼▼【Common settings】
            BasicDisplaySetting basicDisplayInfo = GetDeviceInformation(targetDevice);
            // Busy device or missing object chain: the controls and cache are left as they were.
            if (basicDisplayInfo == null)
            {
                return;
            }

            DeviceInformationManager.BasicDisplayWndData deviceSetting = new DeviceInformationManager.BasicDisplayWndData();
            deviceSetting.basicDisplayInfo = basicDisplayInfo;
            // The device settings carry no follow-PC flag, so it is cleared. Loading it then
            // unchecks chkUsePCSettings and re-enables the date radios.
            deviceSetting.usePCTimeSetting = false;    // そもそもUsePCTimeを考慮していない

            // 設定をコントロールに反映
            this.LoadDeviceInfoData(deviceSetting);

            // 設定を覚える
            this.WriteBackOptions();
            // ▲▲【Common settings】
        }
        #endregion

        #region 構成グループプロファイル の反映が動作する
        /// <summary>
        /// Customization-tool write path. It merges the panel's values into the device's current
        /// settings and reports support per item, then writes everything in one call. Items are
        /// judged only on whether the device supports them, never on the device's lock flags.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(Device targetDevice, UpdateOption option)
        {
            // ▼▼【Common settings】
            BasicDisplaySetting deviceRemoteSetting = GetDeviceInformation(targetDevice);
            // When the device cannot be read, all seven items are reported as UnSupportFail and
            // nothing is written.
            if (deviceRemoteSetting == null)
            {
                return GetUpdateResultListForNoData();
            }

            // An untouched copy of what the device reported. The support checks and the language
            // fallback compare against this copy, because deviceRemoteSetting is about to be
            // overwritten.
            BasicDisplaySetting baseSetting = (BasicDisplaySetting)deviceRemoteSetting.Clone();

            // remote設定をLocal(引数)に設定する
            DeviceInformationManager.BasicDisplayWndData deviceLocalSetting = new DeviceInformationManager.BasicDisplayWndData();
            // Assigns the same object, not a copy. WriteDeviceInfoData below therefore overwrites
            // deviceRemoteSetting's fields, lock flags included, with the panel's values.
            deviceLocalSetting.basicDisplayInfo = deviceRemoteSetting;
            // 画面の上を設定をLocalに設定する
            this.WriteDeviceInfoData(ref deviceLocalSetting);

            // massege box表示のために記録
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult tmpResult;

            // Lighting Time
            string modelName;
            targetDevice.GetModelName(out modelName);
            // deviceRemoteSetting is the panel-filled object here. If the chosen lighting time is
            // not allowed for this model, it is reset to the device's original value. Because the
            // object is shared, that reset also shows up in deviceLocalSetting.
            this.IsPossibleLightingTime(ref resultList, ref deviceRemoteSetting, baseSetting, modelName);

            // Support is judged from the device's original values. An item the device reports as
            // NotSupported is flagged UnSupportFail, but the panel's value for it is still part of
            // the object that gets written.
            if (baseSetting.dimLightTimeSetting != DimLightTimeSetting.NotSupported)
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2303), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2303), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(tmpResult);

            // The device's brightness byte is compared with 250. That value produces
            // UnSupportFail, and any other value produces Success.
            if (baseSetting.brightnessSetting != 250)
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2311), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2311), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(tmpResult);

            if (baseSetting.ledModeSetting != OnOffSetting.NotSupported)
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1715), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1715), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(tmpResult);

            if (baseSetting.dateFormatSetting != DateFormat.NotSupported)
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1637), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1637), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(tmpResult);

            if (baseSetting.timeFormatSetting != TimeFormat.NotSupported)
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1629), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1629), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(tmpResult);

            // A language is accepted only if the device supports the language field at all and the
            // helper confirms the selected language for this device. Otherwise it is
            // UnSupportValueFail.
            if (baseSetting.language != LanguageSetting.NotSupported)
            {
                LanguageSetting setting = GetSelectLanguageForDevice();
                if (DeviceCommonSettingsDisplayDetailUC.IsSupportLanguage(targetDevice, setting))
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportValueFail);
                }
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(tmpResult);

            
            // Takes a fresh copy of the merged settings, so the language fallback below does not
            // change the panel-filled object.
            deviceRemoteSetting = (BasicDisplaySetting)deviceLocalSetting.basicDisplayInfo.Clone();

            // If the merged language is not one this device accepts, the device's own language
            // from baseSetting is sent instead, so an unsupported value never goes into the write.
            if (!DeviceCommonSettingsDisplayDetailUC.IsSupportLanguage(targetDevice, deviceRemoteSetting.language))
            {
                // Lock or UnSupportValue の場合, 元から設定しているものを使う
                deviceRemoteSetting.language = baseSetting.language;
            }

            Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP", "Common Settings - Display情報をデバイスに設定する");

            ResultCode ret = ResultCode.Success;

            // モード切替やFWアップデート中に他のデバイス動作機能を行わないようにロックする
            using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                // A second critical section is taken just for the write. If it cannot be entered,
                // the result is set to busy and no write is made.
                if (!acs.IsEnable())
                {
                    ret = ResultCode.ThisDeviceIsBusyAnotherProcess;
                }
                else
                {
                    // A single call sends every field, lock flags included, along with the
                    // caller's UpdateOption.
                    ret = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(deviceRemoteSetting, option);
                }
            }

            // The per-item list was built before the write. A failed or busy write reports every
            // item as failed instead.
            if (ret != ResultCode.Success)
            {
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP", "Common Settings - Display情報の設定に失敗");
                return GetUpdateResultListForNoData();
            }

            return resultList.ToArray();
        }

        #endregion

        #region Standaloneプロファイル（オプションテンプレートファイル） の反映が動作する
        /// <summary>
        /// Standalone write path. It starts from the device's own settings and changes an item only
        /// when the device has it unlocked and supported. Each item records exactly one of Success,
        /// LockFail, UnSupportFail or UnSupportValueFail, and unchanged fields are written back as
        /// read.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(Device targetDevice, UpdateOption option)
        {
            // ▼▼【Common settings】
            BasicDisplaySetting deviceSetting = GetDeviceInformation(targetDevice);
            if (deviceSetting == null)
            {
                // 情報が取れないなら、対象情報を全部「未サポート」にしてreturn
                return GetUpdateResultListForNoData();
            }

            // massege box表示のために記録
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult tmpResult;

            string modelName;
            targetDevice.GetModelName(out modelName);
            // Handles the lighting time and adds its result entry. The bool it returns is not used
            // here; the entry in resultList is what reports the outcome.
            this.IsPossibleLightingTimeForStandalone(ref resultList, ref deviceSetting, modelName);

            // The device's own lock wins. A locked item keeps its current value and is reported as
            // LockFail, whatever the panel shows.
            if (deviceSetting.dimLightTimeLockSetting != LockSetting.Lock)
            {
                if (deviceSetting.dimLightTimeSetting != DimLightTimeSetting.NotSupported)
                {
                    // The dim-light combo index is cast straight to the enum, the same mapping
                    // WriteDeviceInfoData uses.
                    deviceSetting.dimLightTimeSetting = (DimLightTimeSetting)this.cboDimLightTime.SelectedIndex;
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2303), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2303), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2303), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(tmpResult);

            if (deviceSetting.brightnessLockSetting != LockSetting.Lock)
            {
                // A stored brightness of 250 is left as is and reported as UnSupportFail.
                // Otherwise the displayed 1 to 3 is stored as 0 to 2.
                if (deviceSetting.brightnessSetting != 250)
                {
                    deviceSetting.brightnessSetting = (byte)(this.nudBrightness.Value - 1);
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2311), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2311), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2311), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(tmpResult);

            // Only the device's LED value changes here. Lock flags from the panel are not copied
            // in this path, so the device's locks stay as they were.
            if (deviceSetting.ledModeLockSetting != LockSetting.Lock)
            {
                if (deviceSetting.ledModeSetting != OnOffSetting.NotSupported)
                {
                    if (this.rbtLEDModeOn.Checked)
                    {
                        deviceSetting.ledModeSetting = OnOffSetting.On;
                    }
                    else
                    {
                        deviceSetting.ledModeSetting = OnOffSetting.Off;
                    }
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1715), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1715), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1715), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(tmpResult);

            if (deviceSetting.dateFormatLockSetting != LockSetting.Lock)
            {
                if (deviceSetting.dateFormatSetting != DateFormat.NotSupported)
                {
                    // Checked in the order DMY, then YMD. Anything else, including no radio
                    // checked, is written as Mdy.
                    if (this.rbtDMY.Checked)
                    {
                        deviceSetting.dateFormatSetting = DateFormat.Dmy;
                    }
                    else if (this.rbtYMD.Checked)
                    {
                        deviceSetting.dateFormatSetting = DateFormat.Ymd;
                    }
                    else
                    {
                        deviceSetting.dateFormatSetting = DateFormat.Mdy;
                    }
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1637), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1637), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1637), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(tmpResult);

            if (deviceSetting.timeFormatLockSetting != LockSetting.Lock)
            {
                if (deviceSetting.timeFormatSetting != TimeFormat.NotSupported)
                {
                    // Only 24-hour is tested. Every other state becomes Clock12.
                    if (this.rbt24Hour.Checked)
                    {
                        deviceSetting.timeFormatSetting = TimeFormat.Clock24;
                    }
                    else
                    {
                        deviceSetting.timeFormatSetting = TimeFormat.Clock12;
                    }
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1629), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1629), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1629), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(tmpResult);

            if (deviceSetting.languageLockSetting != LockSetting.Lock)
            {
                if (deviceSetting.language != LanguageSetting.NotSupported)
                {
                    LanguageSetting setting = GetSelectLanguageForDevice();
                    // If the device rejects the selected language, its current language stays in
                    // place and the item reports UnSupportValueFail.
                    if (DeviceCommonSettingsDisplayDetailUC.IsSupportLanguage(targetDevice, setting))
                    {
                        deviceSetting.language = setting;
                        tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportValueFail);
                    }
                }
                else
                {
                    tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(1708), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(tmpResult);

            Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUCForDS7000", "UpdateDataToDeviceForDM", "Common Settings - Display情報をデバイスに設定する");

            ResultCode ret = ResultCode.Success;

            // モード切替やFWアップデート中に他のデバイス動作機能を行わないようにロックする
            using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                // Same busy check as the profile path. ThisDeviceIsBusyAnotherProcess makes the
                // method return the all-failed list below.
                if (!acs.IsEnable())
                {
                    ret = ResultCode.ThisDeviceIsBusyAnotherProcess;
                }
                else
                {
                    // Writes the device's own object, now holding the changed fields, in one call.
                    ret = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(deviceSetting, option);
                }
            }

            // As in the profile path, a failed or busy write reports every item as failed.
            if (ret != ResultCode.Success)
            {
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS7000", "UpdateDataToDeviceForDM", "Common Settings - Display情報の設定に失敗");
                return GetUpdateResultListForNoData();
            }

            return resultList.ToArray();
            // ▲▲【Common settings】
        }
        #endregion

        #region "Backlight" "Lighting Time"が可能か判定する
        /// <summary>
        /// 設定が可能か判定する
        /// </summary>
        /// <param name="resultList">結果格納先</param>
        /// <param name="deviceSetting">デバイスの設定</param>
        /// <param name="modelName">対象デバイスのモデル名</param>
        /// <returns></returns>
        private bool IsPossibleLightingTimeForStandalone(ref List<DeviceSettingResult.DeviceUpdateResult> resultList, ref BasicDisplaySetting deviceSetting, string modelName)
        {
            DeviceSettingResult.DeviceUpdateResult tmpResult;
            string tmpResultName = GUIResourceLib.Glossary.GetString(2302);

            // A lock on the device stops the change: LockFail is recorded, the value is untouched,
            // and true is returned.
            if (deviceSetting.lightingTimeLockSetting == LockSetting.Lock)
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(tmpResultName, DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                resultList.Add(tmpResult);
                return true;
            }

            // 未サポートの場合は設定不可
            if (deviceSetting.lightingTimeSetting == LightingTimeSetting.NotSupported)
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(tmpResultName, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                resultList.Add(tmpResult);
                return false;
            }

            // The combo index is cast to LightingTimeSetting and checked against this model's
            // allowed list before anything is changed.
            LightingTimeSetting lightingTimeSetting = (LightingTimeSetting)this.cboLightingTime.SelectedIndex;
            if (!IsSupportedLightingTime(lightingTimeSetting, modelName))
            {
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(tmpResultName, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportSpecifiedLightingTime);
                resultList.Add(tmpResult);
                // 未サポートの場合は設定不可
                return false;
            }

            // Applied only after the lock, support and per-model checks have all passed.
            deviceSetting.lightingTimeSetting = lightingTimeSetting;
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(tmpResultName, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            resultList.Add(tmpResult);

            // ロックされていない、サポートしているので設定可能
            return true;
        }

		/// <summary>
        /// 設定が可能か判定する
        /// </summary>
        /// <param name="resultList">結果格納先</param>
        /// <param name="optionSetting">設定の可否判定をする設定</param>
        /// <param name="deviceSetting">デバイスの設定</param>
        /// <param name="modelName">対象デバイスのモデル名</param>
        /// <returns></returns>
        private bool IsPossibleLightingTime(ref List<DeviceSettingResult.DeviceUpdateResult> resultList, ref BasicDisplaySetting optionSetting, BasicDisplaySetting deviceSetting, string modelName)
        {
            DeviceSettingResult.DeviceUpdateResult tmpResult;
            string tmpResultName = GUIResourceLib.Glossary.GetString(2302);

            // 未サポートの場合は設定不可
            if (deviceSetting.lightingTimeSetting == LightingTimeSetting.NotSupported)
            {
                // deviceSetting is the device's original copy. If it reports NotSupported, the
                // item fails and optionSetting is left as the panel set it.
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(tmpResultName, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                resultList.Add(tmpResult);
                return false;
            }

            // サポートしていない設定はデバイスの設定に戻す
            if (!IsSupportedLightingTime(optionSetting.lightingTimeSetting, modelName))
            {
                // An option the model does not allow is replaced with the device's current value,
                // so the later write keeps the existing lighting time.
                optionSetting.lightingTimeSetting = deviceSetting.lightingTimeSetting;
                tmpResult = new DeviceSettingResult.DeviceUpdateResult(tmpResultName, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportSpecifiedLightingTime);
                resultList.Add(tmpResult);
                // 未サポートの場合は設定不可
                return false;
            }

            // ロックされていない、サポートしているので設定可能
            tmpResult = new DeviceSettingResult.DeviceUpdateResult(tmpResultName, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            resultList.Add(tmpResult);

            return true;
        }

        /// <summary>
        /// サポートしている設定であるか判定する
        /// </summary>
        /// <param name="lightingTime">設定</param>
        /// <param name="modelName">モデル名</param>
        /// <returns></returns>
        private bool IsSupportedLightingTime(LightingTimeSetting lightingTime, string modelName)
        {
            // Linear search of the model's allowed list; the first equal entry ends it.
            List<LightingTimeSetting> settingList = GetSupportedLightingTime(modelName);
            bool isSupported = false;
            foreach (LightingTimeSetting setting in settingList)
            {
                if (setting == lightingTime)
                {
                    isSupported = true;
                    break;
                }
            }

            return isSupported;
        }

        /// <summary>
        /// サポートしている設定を返す
        /// </summary>
        /// <returns></returns>
        private List<LightingTimeSetting> GetSupportedLightingTime(string modelName)
        {
            List<LightingTimeSetting> settingList = new List<LightingTimeSetting>();

            // 共通でサポート
            settingList.Add(LightingTimeSetting.Sec10);
            settingList.Add(LightingTimeSetting.Sec20);
            settingList.Add(LightingTimeSetting.Sec30);
            settingList.Add(LightingTimeSetting.Min1);

            // Exact, case-sensitive string match on the model name. Listed names get six allowed
            // values; any other name, including null, gets only the four common ones.
            if (modelName == "DS-5500"
                || modelName == "DS-9500"
                || modelName == "DS-9000"
                || modelName == "DS-9100"
                || modelName == "DS-2600"
                || modelName == "DS-2700"
                || modelName == "DS-7000"
                || modelName == "DS-3500"
                )
            {
                settingList.Add(LightingTimeSetting.Min5);
                settingList.Add(LightingTimeSetting.AlwaysOn);
            }

            return settingList;
        }
        #endregion

        /// <summary>
        /// デバイスが持つ設定をリセットして再設定する
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(Device targetDevice, UpdateOption option)
        {
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC device = (DeviceSettingUC)this.parentSettingUC;
                // Fills the cached basicDisplayWndData with the manager's initial values for this
                // DeviceName. The customization-tool flag is passed along because the defaults can
                // differ by mode.
                device.DeviceInfoManager.GetInitBasicDisplayWndData(this.DeviceName, ref basicDisplayWndData, device.IsDeviceCustomizationTool);
            }

            // コントロールとキャッシュをリセット
            this.LoadDeviceInfoData(this.basicDisplayWndData);
            // Runs after the defaults are in the controls, because both write paths read the
            // panel's controls rather than the cache.
            DeviceSettingResult.DeviceUpdateResult[] resultList = this.UpdateDataToDevice(targetDevice, option);
            // Stores the defaults shown in the controls back into the manager cache. This runs
            // whatever the device write returned.
            this.WriteBackOptions();
            return resultList;
        }

        #endregion

        #region ラジオボタン/チェックボックス/コンボボックス イベント
        private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "Method Invoked.");

            try
            {
                // Runs for every radio on the panel, LED and clock included. It re-applies the
                // follow-PC rule so the date radios stay in line with the culture while the box is
                // checked.
                SetDateFormatFromPCSettings();

                // Switching a radio raises CheckedChanged on both the old and the new button.
                // Acting only on the newly checked one applies the change once.
                if (((RadioButton)sender).Checked)
                {
                    ApplySetting();
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, mb, string.Empty, ex);
            }
        }

        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ApplySetting();
        }

        private void chkUsePCSettings_CheckedChanged(object sender, System.EventArgs e)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "Method Invoked.");

            try
            {
                // Updates the date radios and their enabled state before the edit is applied, so
                // the applied state already reflects the PC pattern.
                SetDateFormatFromPCSettings();
                this.ApplySetting();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, mb, string.Empty, ex);
            }
        }

        /// <summary>
        /// Shared by the lighting, dim-light and language combos, so any selection change in them
        /// goes through the same ApplySetting path.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.ApplySetting();
        }

        /// <summary>
        /// 明るさのNumericUpDownの値が変更されたときの処理
        /// </summary>
        private void nudBrightness_ValueChanged(object sender, System.EventArgs e)
        {
            this.ApplySetting();
        }

        /// <summary>
        /// 明るさの値を決定した後、表示を値に合わせる
        /// </summary>
        private void nudBrightness_Leave(object sender, System.EventArgs e)
        {
            // Rewrites the displayed text from Value when focus leaves, so the box shows the
            // committed number rather than leftover typed text.
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose; the base call then
            // releases the control itself.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceCommonSettingsDisplayDetailUCForDS7000));
            this.grpBacklight = new System.Windows.Forms.GroupBox();
            this.grpLightingTime = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.cboLightingTime = new System.Windows.Forms.ComboBox();
            this.grpBrightness = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.nudBrightness = new System.Windows.Forms.NumericUpDown();
            this.grpDimLightTime = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.cboDimLightTime = new System.Windows.Forms.ComboBox();
            this.grpLEDMode = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbtLEDModeOn = new System.Windows.Forms.RadioButton();
            this.rbtLEDModeOff = new System.Windows.Forms.RadioButton();
            this.grpLanguage = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.grpClockFormat = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbt12Hour = new System.Windows.Forms.RadioButton();
            this.rbt24Hour = new System.Windows.Forms.RadioButton();
            this.grpDateFormat = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkUsePCSettings = new System.Windows.Forms.CheckBox();
            this.rbtMDY = new System.Windows.Forms.RadioButton();
            this.rbtDMY = new System.Windows.Forms.RadioButton();
            this.rbtYMD = new System.Windows.Forms.RadioButton();
            this.grpBacklight.SuspendLayout();
            this.grpLightingTime.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
            this.grpDimLightTime.SuspendLayout();
            this.grpLEDMode.SuspendLayout();
            this.grpLanguage.SuspendLayout();
            this.grpClockFormat.SuspendLayout();
            this.grpDateFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBacklight
            // 
            this.grpBacklight.Controls.Add(this.grpLightingTime);
            this.grpBacklight.Controls.Add(this.grpBrightness);
            this.grpBacklight.Controls.Add(this.grpDimLightTime);
            this.grpBacklight.Location = new System.Drawing.Point(16, 8);
            this.grpBacklight.Name = "grpBacklight";
            this.grpBacklight.Size = new System.Drawing.Size(280, 240);
            this.grpBacklight.TabIndex = 0;
            this.grpBacklight.TabStop = false;
            this.grpBacklight.Text = "Backlight";
            // 
            // grpLightingTime
            // 
            this.grpLightingTime.Controls.Add(this.cboLightingTime);
            this.grpLightingTime.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLightingTime.ExecudeControls")));
            this.grpLightingTime.Location = new System.Drawing.Point(16, 24);
            this.grpLightingTime.Name = "grpLightingTime";
            this.grpLightingTime.Size = new System.Drawing.Size(248, 56);
            this.grpLightingTime.TabIndex = 0;
            this.grpLightingTime.TabStop = false;
            this.grpLightingTime.Text = "Lighting Time";
            // 
            // cboLightingTime
            // 
            this.cboLightingTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLightingTime.FormattingEnabled = true;
            this.cboLightingTime.Location = new System.Drawing.Point(16, 24);
            this.cboLightingTime.Name = "cboLightingTime";
            this.cboLightingTime.Size = new System.Drawing.Size(184, 23);
            this.cboLightingTime.TabIndex = 0;
            this.cboLightingTime.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.nudBrightness);
            this.grpBrightness.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpBrightness.ExecudeControls")));
            this.grpBrightness.Location = new System.Drawing.Point(16, 158);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(248, 56);
            this.grpBrightness.TabIndex = 2;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness";
            // 
            // nudBrightness
            // 
            this.nudBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nudBrightness.Location = new System.Drawing.Point(24, 24);
            this.nudBrightness.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudBrightness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBrightness.Name = "nudBrightness";
            this.nudBrightness.Size = new System.Drawing.Size(56, 21);
            this.nudBrightness.TabIndex = 0;
            this.nudBrightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBrightness.ValueChanged += new System.EventHandler(this.nudBrightness_ValueChanged);
            this.nudBrightness.Leave += new System.EventHandler(this.nudBrightness_Leave);
            // 
            // grpDimLightTime
            // 
            this.grpDimLightTime.Controls.Add(this.cboDimLightTime);
            this.grpDimLightTime.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDimLightTime.ExecudeControls")));
            this.grpDimLightTime.Location = new System.Drawing.Point(16, 91);
            this.grpDimLightTime.Name = "grpDimLightTime";
            this.grpDimLightTime.Size = new System.Drawing.Size(248, 56);
            this.grpDimLightTime.TabIndex = 1;
            this.grpDimLightTime.TabStop = false;
            this.grpDimLightTime.Text = "Dim Light Time";
            // 
            // cboDimLightTime
            // 
            this.cboDimLightTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDimLightTime.FormattingEnabled = true;
            this.cboDimLightTime.Location = new System.Drawing.Point(16, 24);
            this.cboDimLightTime.Name = "cboDimLightTime";
            this.cboDimLightTime.Size = new System.Drawing.Size(184, 23);
            this.cboDimLightTime.TabIndex = 0;
            this.cboDimLightTime.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // grpLEDMode
            // 
            this.grpLEDMode.Controls.Add(this.rbtLEDModeOn);
            this.grpLEDMode.Controls.Add(this.rbtLEDModeOff);
            this.grpLEDMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLEDMode.ExecudeControls")));
            this.grpLEDMode.Location = new System.Drawing.Point(16, 256);
            this.grpLEDMode.Name = "grpLEDMode";
            this.grpLEDMode.Size = new System.Drawing.Size(280, 56);
            this.grpLEDMode.TabIndex = 1;
            this.grpLEDMode.TabStop = false;
            // 
            // rbtLEDModeOn
            // 
            this.rbtLEDModeOn.AutoSize = true;
            this.rbtLEDModeOn.Checked = true;
            this.rbtLEDModeOn.Location = new System.Drawing.Point(24, 24);
            this.rbtLEDModeOn.Name = "rbtLEDModeOn";
            this.rbtLEDModeOn.Size = new System.Drawing.Size(14, 13);
            this.rbtLEDModeOn.TabIndex = 0;
            this.rbtLEDModeOn.TabStop = true;
            this.rbtLEDModeOn.UseVisualStyleBackColor = true;
            this.rbtLEDModeOn.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtLEDModeOff
            // 
            this.rbtLEDModeOff.AutoSize = true;
            this.rbtLEDModeOff.Location = new System.Drawing.Point(152, 24);
            this.rbtLEDModeOff.Name = "rbtLEDModeOff";
            this.rbtLEDModeOff.Size = new System.Drawing.Size(14, 13);
            this.rbtLEDModeOff.TabIndex = 1;
            this.rbtLEDModeOff.UseVisualStyleBackColor = true;
            this.rbtLEDModeOff.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpLanguage
            // 
            this.grpLanguage.Controls.Add(this.cboLanguage);
            this.grpLanguage.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLanguage.ExecudeControls")));
            this.grpLanguage.Location = new System.Drawing.Point(320, 192);
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.Size = new System.Drawing.Size(280, 56);
            this.grpLanguage.TabIndex = 4;
            this.grpLanguage.TabStop = false;
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Location = new System.Drawing.Point(24, 24);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(197, 23);
            this.cboLanguage.TabIndex = 0;
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // grpClockFormat
            // 
            this.grpClockFormat.Controls.Add(this.rbt12Hour);
            this.grpClockFormat.Controls.Add(this.rbt24Hour);
            this.grpClockFormat.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpClockFormat.ExecudeControls")));
            this.grpClockFormat.Location = new System.Drawing.Point(320, 120);
            this.grpClockFormat.Name = "grpClockFormat";
            this.grpClockFormat.Size = new System.Drawing.Size(280, 56);
            this.grpClockFormat.TabIndex = 3;
            this.grpClockFormat.TabStop = false;
            // 
            // rbt12Hour
            // 
            this.rbt12Hour.AutoSize = true;
            this.rbt12Hour.Checked = true;
            this.rbt12Hour.Location = new System.Drawing.Point(24, 24);
            this.rbt12Hour.Name = "rbt12Hour";
            this.rbt12Hour.Size = new System.Drawing.Size(14, 13);
            this.rbt12Hour.TabIndex = 0;
            this.rbt12Hour.TabStop = true;
            this.rbt12Hour.UseVisualStyleBackColor = true;
            this.rbt12Hour.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbt24Hour
            // 
            this.rbt24Hour.AutoSize = true;
            this.rbt24Hour.Location = new System.Drawing.Point(150, 24);
            this.rbt24Hour.Name = "rbt24Hour";
            this.rbt24Hour.Size = new System.Drawing.Size(14, 13);
            this.rbt24Hour.TabIndex = 1;
            this.rbt24Hour.UseVisualStyleBackColor = true;
            this.rbt24Hour.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpDateFormat
            // 
            this.grpDateFormat.Controls.Add(this.chkUsePCSettings);
            this.grpDateFormat.Controls.Add(this.rbtMDY);
            this.grpDateFormat.Controls.Add(this.rbtDMY);
            this.grpDateFormat.Controls.Add(this.rbtYMD);
            this.grpDateFormat.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDateFormat.ExecudeControls")));
            this.grpDateFormat.Location = new System.Drawing.Point(320, 8);
            this.grpDateFormat.Name = "grpDateFormat";
            this.grpDateFormat.Size = new System.Drawing.Size(280, 96);
            this.grpDateFormat.TabIndex = 2;
            this.grpDateFormat.TabStop = false;
            // 
            // chkUsePCSettings
            // 
            this.chkUsePCSettings.Location = new System.Drawing.Point(32, 48);
            this.chkUsePCSettings.Name = "chkUsePCSettings";
            this.chkUsePCSettings.Size = new System.Drawing.Size(235, 38);
            this.chkUsePCSettings.TabIndex = 3;
            this.chkUsePCSettings.UseVisualStyleBackColor = true;
            this.chkUsePCSettings.CheckedChanged += new System.EventHandler(this.chkUsePCSettings_CheckedChanged);
            // 
            // rbtMDY
            // 
            this.rbtMDY.AutoSize = true;
            this.rbtMDY.Checked = true;
            this.rbtMDY.Location = new System.Drawing.Point(16, 24);
            this.rbtMDY.Name = "rbtMDY";
            this.rbtMDY.Size = new System.Drawing.Size(14, 13);
            this.rbtMDY.TabIndex = 0;
            this.rbtMDY.TabStop = true;
            this.rbtMDY.UseVisualStyleBackColor = true;
            this.rbtMDY.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtDMY
            // 
            this.rbtDMY.AutoSize = true;
            this.rbtDMY.Location = new System.Drawing.Point(192, 24);
            this.rbtDMY.Name = "rbtDMY";
            this.rbtDMY.Size = new System.Drawing.Size(14, 13);
            this.rbtDMY.TabIndex = 2;
            this.rbtDMY.UseVisualStyleBackColor = true;
            this.rbtDMY.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtYMD
            // 
            this.rbtYMD.AutoSize = true;
            this.rbtYMD.Location = new System.Drawing.Point(104, 24);
            this.rbtYMD.Name = "rbtYMD";
            this.rbtYMD.Size = new System.Drawing.Size(14, 13);
            this.rbtYMD.TabIndex = 1;
            this.rbtYMD.UseVisualStyleBackColor = true;
            this.rbtYMD.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // DeviceCommonSettingsDisplayDetailUCForDS7000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBacklight);
            this.Controls.Add(this.grpLEDMode);
            this.Controls.Add(this.grpLanguage);
            this.Controls.Add(this.grpClockFormat);
            this.Controls.Add(this.grpDateFormat);
            this.Name = "DeviceCommonSettingsDisplayDetailUCForDS7000";
            this.grpBacklight.ResumeLayout(false);
            this.grpLightingTime.ResumeLayout(false);
            this.grpBrightness.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
            this.grpDimLightTime.ResumeLayout(false);
            this.grpLEDMode.ResumeLayout(false);
            this.grpLEDMode.PerformLayout();
            this.grpLanguage.ResumeLayout(false);
            this.grpClockFormat.ResumeLayout(false);
            this.grpClockFormat.PerformLayout();
            this.grpDateFormat.ResumeLayout(false);
            this.grpDateFormat.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
