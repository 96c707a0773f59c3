/*
 * Shows a device's general settings as radio groups, a contrast slider and a date-format checkbox,
 * and moves these values between three places: the cached option tree (LoadOptions and
 * WriteBackOptions), the connected device (LoadDataFromDevice and UpdateDataToDevice) and
 * per-model defaults (ResetData). Each radio group is an array whose position is the stored value,
 * so the same index is written into the CfgDvElmtGeneral fields and turned into a device enum
 * through GetEnumFromValue. The model is recognised by comparing DeviceName with glossary strings;
 * the match picks both a bit mask that drives which groups are enabled and an eleven-entry
 * defaults array. Device access goes through AutoCriticalSection, and each read, language check
 * and write takes the lock on its own. Reading from the device and resetting both end with
 * WriteBackOptions, so the option cache is refreshed from the same control state.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using OptionManagement;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	using ResultCode = DSS.DeviceOperation.ResultCode;
	using UpdateOption = DSS.DeviceOperation.UpdateOption;
	public partial class DeviceConsumerGeneralDetailUC : SettingDetailUC
	{
        #region 変数
		/// <summary>
		/// Element found in cacheDevice.hstElementList by LoadOptions; WriteBackOptions copies the
		/// controls into it and does nothing while it is null.
		/// </summary>
		private OptionManagement.CfgDvElmtGeneral _objCfgDvElmtGeneral;
		/// <summary>
		/// Key under which _objCfgDvElmtGeneral was found, so WriteBackOptions can put the edited
		/// object back into the same hashtable slot.
		/// </summary>
		private string _strHashtableKey;
        #endregion

		#region 列挙型
		/// <summary>
		/// 設定項目enum
		/// </summary>
		private enum SettingItem
		{
            /// <summary>beep音</summary>
			BeepSound = (1 << 0),
            /// <summary>LED輝度</summary>
			LEDMode = (1 << 1),
            /// <summary>バックライト</summary>
			Backlight = (1 << 2),
            /// <summary>液晶画面コントラスト</summary>
			Contrast = (1 << 3),
            /// <summary>日付表示形式</summary>
			DateFormat = (1 << 4),
            /// <summary>時刻表示形式</summary>
			ClockFormat = (1 << 5),
            /// <summary>オートスリープモード</summary>
			SleepMode = (1 << 6),
            /// <summary>オートスリープモード-Off</summary>
			SleepModeOff = (1 << 7),
            /// <summary>オートスリープモード-5min</summary>
			SleepMode5Min = (1 << 8),
            /// <summary>オートスリープモード-10min</summary>
			SleepMode10Min = (1 << 9),
            /// <summary>オートスリープモード-20min</summary>
			SleepMode20Min = (1 << 10),
            /// <summary>オートスリープモード-30min</summary>
			SleepMode30Min = (1 << 11),
            /// <summary>オートスリープモード-1Hour</summary>
			SleepMode1Hour = (1 << 12),
            /// <summary>オートスリープモード-2Hour</summary>
			SleepMode2Hour = (1 << 13),
            /// <summary>USBケーブル給電状態</summary>
			ChangeWhileConnected = (1 << 14),
            /// <summary>外部マイク</summary>
			ExternalMicrophone = (1 << 15),
            /// <summary>外部マイク-Auto</summary>
			ExternalMicrophoneAuto = (1 << 16),
            /// <summary>外部マイク-Stereo</summary>
			ExternalMicrophoneStereo = (1 << 17),
            /// <summary>外部マイク-Mono</summary>
			ExternalMicrophoneMono = (1 << 18),
            /// <summary>表示言語設定</summary>
            Language = (1 << 19),
            /// <summary>表示言語設定-日本語</summary>
            LanguageJapanese = (1 << 20),
            /// <summary>表示言語設定-英語</summary>
            LanguageEnglish = (1 << 21),
            /// <summary>表示言語設定-フランス語</summary>
            LanguageFrench = (1 << 22),
            /// <summary>表示言語設定-ドイツ語</summary>
            LanguageGerman = (1 << 23)
		}
		#endregion

		#region 機種ごとの有効項目定数
		/// <summary>
		/// Per-model masks of SettingItem bits; ChangeControlStatus picks one by DeviceName and
		/// hands it, with each item's bit, to SetControlEnabled. Here BeepSound 1, Backlight 4,
		/// Contrast 8, DateFormat 16 and ClockFormat 32 add up to 61.
		/// </summary>
		private const int ITEMSTATUS_DS2300 = (int)SettingItem.BeepSound | (int)SettingItem.Backlight | (int)SettingItem.Contrast
			| (int)SettingItem.DateFormat | (int)SettingItem.ClockFormat;

		/// <summary>
		/// Besides group bits this mask carries per-button bits for sleep, microphone and language;
		/// it leaves out SleepMode20Min, SleepMode2Hour, ExternalMicrophoneMono and
		/// ChangeWhileConnected.
		/// </summary>
		private const int ITEMSTATUS_DS50_40_30 = (int)SettingItem.BeepSound | (int)SettingItem.LEDMode | (int)SettingItem.Backlight
			| (int)SettingItem.Contrast | (int)SettingItem.DateFormat | (int)SettingItem.ClockFormat
			| (int)SettingItem.SleepMode | (int)SettingItem.SleepModeOff | (int)SettingItem.SleepMode5Min | (int)SettingItem.SleepMode10Min
			| (int)SettingItem.SleepMode30Min | (int)SettingItem.SleepMode1Hour
			| (int)SettingItem.ExternalMicrophone | (int)SettingItem.ExternalMicrophoneAuto | (int)SettingItem.ExternalMicrophoneStereo
			| (int)SettingItem.Language | (int)SettingItem.LanguageJapanese | (int)SettingItem.LanguageEnglish
			| (int)SettingItem.LanguageFrench | (int)SettingItem.LanguageGerman;

		/// <summary>
		/// This mask and the next one hold the LanguageJapanese and LanguageEnglish button bits but
		/// not the Language group bit.
		/// </summary>
		private const int ITEMSTATUS_WS320M_310M_300M = (int)SettingItem.BeepSound | (int)SettingItem.Backlight | (int)SettingItem.Contrast
			| (int)SettingItem.DateFormat | (int)SettingItem.ClockFormat
			| (int)SettingItem.LanguageJapanese | (int)SettingItem.LanguageEnglish;

		private const int ITEMSTATUS_WS331M_321M_311M = (int)SettingItem.BeepSound | (int)SettingItem.LEDMode | (int)SettingItem.Backlight
			| (int)SettingItem.Contrast | (int)SettingItem.DateFormat | (int)SettingItem.ClockFormat
			| (int)SettingItem.LanguageJapanese | (int)SettingItem.LanguageEnglish;

		/// <summary>
		/// Beep 1, LED 2, contrast 8, date 16 and clock 32 give 59.
		/// </summary>
		private const int ITEMSTATUS_WS210S_110 = (int)SettingItem.BeepSound | (int)SettingItem.LEDMode | (int)SettingItem.Contrast
			| (int)SettingItem.DateFormat | (int)SettingItem.ClockFormat;

		/// <summary>
		/// Only beep, date and clock bits: 1 + 16 + 32 = 49.
		/// </summary>
		private const int ITEMSTATUS_WS200S_100 = (int)SettingItem.BeepSound | (int)SettingItem.DateFormat | (int)SettingItem.ClockFormat;
		#endregion

		#region ラジオボタンのリスト

		/// <summary>
		/// Radio arrays whose position is the stored setting value: GetCheckedRadioButtonIndex
		/// turns the checked button into its index and CheckedRadioButton is given values from the
		/// same numbering, so reordering an array changes what is saved to the cache and sent to
		/// the device.
		/// </summary>
		private readonly RadioButton[] _rbtBeepSoundsGroup;
		private readonly RadioButton[] _rbtLEDModesGroup;
		private readonly RadioButton[] _rbtBacklightGroup;
		/// <summary>
		/// Order here is YMD, MDY, DMY, so MDY is index 1; this differs from the on-screen order
		/// and from TEXT_CONTROL.
		/// </summary>
		private readonly RadioButton[] _rbtDateFormatGroup;
		private readonly RadioButton[] _rbtClockFormatGroup;
		private readonly RadioButton[] _rbtSleepModeGroup;
		private readonly RadioButton[] _rbtCradleChargeGroup;
		private readonly RadioButton[] _rbtExternalMicrophoneGroup;
		private readonly RadioButton[] _rbtLanguageGroup;

		/// <summary>
		/// Per-button bits for the sleep group in the same order as _rbtSleepModeGroup, so element
		/// i goes with button i in ChangeControlStatus.
		/// </summary>
		private readonly int[] _SleepModeEnabledBit = { 
			(int)SettingItem.SleepModeOff, (int)SettingItem.SleepMode5Min, (int)SettingItem.SleepMode10Min, (int)SettingItem.SleepMode20Min,
			(int)SettingItem.SleepMode30Min, (int)SettingItem.SleepMode1Hour, (int)SettingItem.SleepMode2Hour
		};

		/// <summary>
		/// Parallel to _rbtExternalMicrophoneGroup: Auto, Stereo, Mono.
		/// </summary>
		private readonly int[] _ExMicEnabledBit = { 
			(int)SettingItem.ExternalMicrophoneAuto, (int)SettingItem.ExternalMicrophoneStereo, (int)SettingItem.ExternalMicrophoneMono
		};

        /// <summary>
        /// Parallel to _rbtLanguageGroup: Japanese, English, French, German.
        /// </summary>
        private readonly int[] _LanguageEnabledBit = { 
			(int)SettingItem.LanguageJapanese, (int)SettingItem.LanguageEnglish, (int)SettingItem.LanguageFrench, (int)SettingItem.LanguageGerman
		};
		#endregion

		#region 設定初期値定数
		/// <summary>
		/// Per-model reset values read by ResetData in this fixed order: beep, LED, backlight,
		/// contrast, date format, use-PC-setting flag, clock format, sleep, cradle charge, external
		/// microphone, language. Each array has eleven entries and ResetData reads all eleven; the
		/// contrast slot is boxed as a byte because ResetData compares it with a boxed byte.
		/// </summary>
		private readonly object[] DEFAULT_DS2300 = new object[] { 
			OnOffSetting.ON, 250, OnOffSetting.ON,
			(byte)6, DateFormat.MDY, OnOffSetting.OFF, TimeFormat.Hour12, PowerSaveTimer.NotSupported, 
			OnOffSetting.NotSupported, ExternalMicrophone.NotSupported, LanguageSetting.NotSupported
		};

        private readonly object[] DEFAULT_DS50 = new object[] { 
			OnOffSetting.ON, OnOffSetting.ON, OnOffSetting.ON,
			(byte)6, DateFormat.MDY, OnOffSetting.OFF, TimeFormat.Hour12, PowerSaveTimer.Min10, 
			OnOffSetting.NotSupported, ExternalMicrophone.AutoDetection, LanguageSetting.Englishn
		};

		private readonly object[] DEFAULT_WS320M = new object[] { 
			OnOffSetting.ON, 250, OnOffSetting.ON,
			(byte)6, DateFormat.MDY, OnOffSetting.OFF, TimeFormat.Hour12, PowerSaveTimer.NotSupported, 
			OnOffSetting.NotSupported, ExternalMicrophone.NotSupported, LanguageSetting.NotSupported
		};

        private readonly object[] DEFAULT_WS331M = new object[] { 
			OnOffSetting.ON, OnOffSetting.ON, OnOffSetting.ON,
			(byte)6, DateFormat.MDY, OnOffSetting.OFF, TimeFormat.Hour12, PowerSaveTimer.NotSupported, 
			OnOffSetting.NotSupported, ExternalMicrophone.NotSupported, LanguageSetting.NotSupported
		};

        private readonly object[] DEFAULT_WS210S = new object[] { 
			OnOffSetting.ON, OnOffSetting.ON, 250,
			(byte)6, DateFormat.MDY, OnOffSetting.OFF, TimeFormat.Hour12, PowerSaveTimer.NotSupported, 
			OnOffSetting.NotSupported, ExternalMicrophone.NotSupported, LanguageSetting.NotSupported
		};

		private readonly object[] DEFAULT_WS200S = new object[] { 
			OnOffSetting.ON, 250, 250,
			(byte)250, DateFormat.MDY, OnOffSetting.OFF, TimeFormat.Hour12, PowerSaveTimer.NotSupported, 
			OnOffSetting.NotSupported, ExternalMicrophone.NotSupported, LanguageSetting.NotSupported
		};
		#endregion

		#region テキストを設定するコントロール
		/// <summary>
		/// Controls whose Text is set by SetControlText, paired by position with TEXT_ID; both hold
		/// 40 entries, so a control added here needs its id at the same position there.
		/// </summary>
		private readonly Control[] TEXT_CONTROL;
		#endregion

		#region テキストリソースID定数
		/// <summary>
		/// String ids for TEXT_CONTROL in the same order; every On button gets SID_2220 and every
		/// Off button SID_2219, and the four language buttons use the same ids that GetLangString
		/// uses in the language warning.
		/// </summary>
		private readonly int[] TEXT_ID = new int[] { 
			(int)Glossary.StringId.SID_2032,
			(int)Glossary.StringId.SID_2220, (int)Glossary.StringId.SID_2219,
			(int)Glossary.StringId.SID_2187,	//LED輝度
			(int)Glossary.StringId.SID_2220, (int)Glossary.StringId.SID_2219,
			(int)Glossary.StringId.SID_2030,	//バックライト
			(int)Glossary.StringId.SID_2220, (int)Glossary.StringId.SID_2219,
			(int)Glossary.StringId.SID_2048,
			(int)Glossary.StringId.SID_2189, (int)Glossary.StringId.SID_2056,
			(int)Glossary.StringId.SID_2057,
			(int)Glossary.StringId.SID_2197, (int)Glossary.StringId.SID_2392, (int)Glossary.StringId.SID_2117, (int)Glossary.StringId.SID_2338,
			(int)Glossary.StringId.SID_2045, // 時刻表示形式 = グループのヘッダー
			(int)Glossary.StringId.SID_2162, (int)Glossary.StringId.SID_2163,
			(int)Glossary.StringId.SID_2300,
			(int)Glossary.StringId.SID_2219,	//Off
			(int)Glossary.StringId.SID_2203,	//5 min.
			(int)Glossary.StringId.SID_1105,
			(int)Glossary.StringId.SID_2202,
			(int)Glossary.StringId.SID_1106,
			(int)Glossary.StringId.SID_1058,
			(int)Glossary.StringId.SID_2443,
			(int)Glossary.StringId.SID_2444,
            (int)Glossary.StringId.SID_2220, (int)Glossary.StringId.SID_2219,
			(int)Glossary.StringId.SID_2138,
			(int)Glossary.StringId.SID_2024,
			(int)Glossary.StringId.SID_2986,
			(int)Glossary.StringId.SID_2209,
			(int)Glossary.StringId.SID_2179,
			(int)Glossary.StringId.SID_2174,
			(int)Glossary.StringId.SID_2180, (int)Glossary.StringId.SID_2181, (int)Glossary.StringId.SID_2182
		};
		#endregion

		/// <summary>
		/// Builds the radio arrays and TEXT_CONTROL, which are readonly and so can only be filled
		/// here.
		/// </summary>
		public DeviceConsumerGeneralDetailUC()
		{
			// Must come first: the arrays below store the control references that
			// InitializeComponent creates, and before it they would hold nulls.
			InitializeComponent();

			//ラジオボタンをリストに登録
			_rbtBeepSoundsGroup = new RadioButton[] 
			{ 
				rbtBeepSoundOff, //BeepOff
				rbtBeepSoundOn //BeepOn
			};

			_rbtLEDModesGroup = new RadioButton[] 
			{ 
				rbtLEDModeOff, //LEDOff
				rbtLEDModeOn //LEDOn
			};

			_rbtBacklightGroup = new RadioButton[] 
			{ 
				rbtBacklightOff, //BacklightOff
				rbtBacklightOn //BacklightOn
			};

			_rbtDateFormatGroup = new RadioButton[] 
			{ 
				rbtYMD, //YearMonthDay
				rbtMDY, //MonthDayYear
				rbtDMY //DayMonthYear
			};

			_rbtClockFormatGroup = new RadioButton[] 
			{ 
				rbtClock12h, //Hour12
				rbtClock24h //Hour24
			};

			// Order Off, On, so Off is stored as 0 in uiCradleCharge.
			_rbtCradleChargeGroup = new RadioButton[] 
			{ 
				rbtConnectedOff, //HoldChargingOff
				rbtConnectedOn //HoldChargingOn
			};

			// Same order as _SleepModeEnabledBit, which ChangeControlStatus pairs with it element
			// by element.
			_rbtSleepModeGroup = new RadioButton[] 
			{ 
				rbtSleepOff,	//Off
				rbtSleep5min,	//Min5
				rbtSleep10min,	//Min10
				rbtSleep20min,	//Min20
				rbtSleep30min,	//Min30
				rbtSleep1hour,	//Hour1
				rbtSleep2hour	//Hour2
			};

			_rbtExternalMicrophoneGroup = new RadioButton[] 
			{ 
				rbtExternalAuto,	//Auto
				rbtExternalStereo,	//Stereo
				rbtExternalMono	//Mono
			};

			_rbtLanguageGroup = new RadioButton[] 
			{ 
				rbtJapanese,	//日本語
				rbtEnglish,	//英語
				rbtFrench,	//フランス語
				rbtGerman	//ドイツ語
			};

			//テキストを設定するコントロールを登録
			TEXT_CONTROL = new Control[] {
				grpBeepSound, 
				rbtBeepSoundOn, rbtBeepSoundOff, 
				grpLEDMode, 
				rbtLEDModeOn, rbtLEDModeOff, 
				grpBacklight, 
				rbtBacklightOn, rbtBacklightOff, 
				grpContrast, lblFaint, lblDark, 
				grpDateFormat, 
				rbtMDY, rbtYMD, rbtDMY, 
				chkUsePCSetting, 
				grpClockFormat,
				rbtClock12h, rbtClock24h,
				grpSleepMode,
				rbtSleepOff, rbtSleep5min, rbtSleep10min, rbtSleep20min, rbtSleep30min, rbtSleep1hour, rbtSleep2hour,
				grpChargeWhileConnected,
				rbtConnectedOn, rbtConnectedOff, 
				grpExternalMicrophone,
				rbtExternalAuto, rbtExternalStereo, rbtExternalMono,
				grpLanguage,
				rbtJapanese, rbtEnglish, rbtFrench, rbtGerman
			};
		}

		#region SettingDetailUCのオーバーライド

		/// <summary>
		/// Profile hook from SettingDetailUC; it only runs SetControls.
		/// </summary>
		protected override void SetEachProfileSettings()
		{
			SetControls();
		}

		/// <summary>
		/// コントロールの文字列・有効無効等設定
		/// </summary>
		private void SetControls()
		{
			// Texts first, then change events are hooked across the whole control tree, then
			// groups are enabled for the model.
			SetControlText(TEXT_CONTROL, TEXT_ID);
			SetControlChandedEvent(this.Controls);
			ChangeControlStatus();
		}

		/// <summary>
		/// 機能のON/OFFの切り替え
		/// </summary>
		private void ChangeControlStatus()
		{
            // Stays 0 when DeviceName matches none of the glossary strings; with an empty mask no
            // item bit is present for any group.
            int target = 0;
            // DeviceName is matched against localized glossary strings, so the model test depends
            // on Glossary returning the same text as the one stored in DeviceName.
            if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2432))
            {
				target = ITEMSTATUS_DS2300;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2434))
            {
				target = ITEMSTATUS_DS50_40_30;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2435))
            {
				target = ITEMSTATUS_WS320M_310M_300M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2436))
            {
				target = ITEMSTATUS_WS331M_321M_311M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2437))
            {
				target = ITEMSTATUS_WS210S_110;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2438))
            {
				target = ITEMSTATUS_WS200S_100;
            }

            // LED Mode
            SetControlEnabled(grpLEDMode, (int)SettingItem.LEDMode, target);
            // Backlight
            SetControlEnabled(grpBacklight, (int)SettingItem.Backlight, target);
            // Contrast
            SetControlEnabled(grpContrast, (int)SettingItem.Contrast, target);
			// Date Format
            SetControlEnabled(grpDateFormat, (int)SettingItem.DateFormat, target);
			// Time Format
            SetControlEnabled(grpClockFormat, (int)SettingItem.ClockFormat, target);

			// Sleep buttons are set one by one only when the group itself came out enabled, using
			// the parallel bit array; with ITEMSTATUS_DS50_40_30 the 20-minute and 2-hour bits are
			// absent from the mask.
			SetControlEnabled(grpSleepMode, (int)SettingItem.SleepMode, target);
			if (grpSleepMode.Enabled)
			{
				SetControlEnabled(_rbtSleepModeGroup, _SleepModeEnabledBit, target);
			}

			SetControlEnabled(grpChargeWhileConnected, (int)SettingItem.ChangeWhileConnected, target);
			
			// Same pattern as sleep: group bit first, then the Auto, Stereo and Mono bits only
			// when the group is enabled.
			SetControlEnabled(grpExternalMicrophone, (int)SettingItem.ExternalMicrophone, target);
			if (grpExternalMicrophone.Enabled)
			{
				SetControlEnabled(_rbtExternalMicrophoneGroup, _ExMicEnabledBit, target);
			}

			// With the two WS3xx masks the Language group bit is absent, so their per-language
			// bits are not consulted here.
			SetControlEnabled(grpLanguage, (int)SettingItem.Language, target);
			if (grpLanguage.Enabled)
			{
				SetControlEnabled(_rbtLanguageGroup, _LanguageEnabledBit, target);
			}
        }
		#endregion

		#region OptionManagerクラスの設定XML読み込み・書き込みでオーバーライドしているメソッド
		/// <summary>
		/// OptionManagerに対して設定の書き込みを行う
		/// </summary>
		/// <returns>true：書き込み成功　false：書き込み失敗</returns>
		public override bool WriteBackOptions()
		{
            // Returns false without touching anything when no device is cached or LoadOptions
            // found no general element.
            bool result = false;
            if ((cacheDevice != null) && (_objCfgDvElmtGeneral != null))
            {
				//データ反映
				result = base.WriteBackOptions();
				// Local fields are copied only after the base class has written its own part
				// successfully.
				if (result)
				{
					// -1 stands for no checked button; each group below then leaves its stored
					// value alone, so a group cleared by LoadOptions because it was disabled keeps
					// its old value.
					int settingValue = -1;
					// Beep Sound
					settingValue = GetCheckedRadioButtonIndex(_rbtBeepSoundsGroup);
					if(settingValue >= 0)
					{
						// The array index is stored as is, so Off (index 0) is saved as 0 and On
						// as 1.
						_objCfgDvElmtGeneral.uiBeepSound = (uint)settingValue;
					}

					// LED Mode
					settingValue = GetCheckedRadioButtonIndex(_rbtLEDModesGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiLEDMode = (uint)settingValue;
					}

					// Backlight
					settingValue = GetCheckedRadioButtonIndex(_rbtBacklightGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiBacklight =(uint)settingValue;
					}
					
					// Contrast
					if(grpContrast.Enabled)
					{
						// The slider has no unselected state, so the group's Enabled flag decides;
						// its value lies in 1..12 from the designer limits.
						_objCfgDvElmtGeneral.uiContrast = (uint)tkbContrast.Value;
					}
					
					// Date Format
					settingValue = GetCheckedRadioButtonIndex(_rbtDateFormatGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiDateFormat = (uint)settingValue;
						// The checkbox is saved only together with a selected date format.
						_objCfgDvElmtGeneral.uiUsePCSetting = BoolToUint(chkUsePCSetting.Checked);
					}

					// Clock Format
					settingValue = GetCheckedRadioButtonIndex(_rbtClockFormatGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiClockFormat = (uint)settingValue;
					}

					// Auto Sleep
					settingValue = GetCheckedRadioButtonIndex(_rbtSleepModeGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiSleepMode = (uint)settingValue;
					}

					// Cradle Charge
					settingValue = GetCheckedRadioButtonIndex(_rbtCradleChargeGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiCradleCharge = (uint)settingValue;
					}

					// External Microphone
					settingValue = GetCheckedRadioButtonIndex(_rbtExternalMicrophoneGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiExternalMicrophone = (uint)settingValue;
					}

					// Language
					settingValue = GetCheckedRadioButtonIndex(_rbtLanguageGroup);
					if(settingValue >= 0)
					{
						_objCfgDvElmtGeneral.uiLanguage = (uint)settingValue;
					}
					// The element goes back under its original key, the hashtable is set on the
					// device again, and the whole device is stored through CacheOptionManager; the
					// result is true only for Return.SUCCESS.
					Hashtable hsNarrow = cacheDevice.hstElementList;
					hsNarrow[_strHashtableKey] = _objCfgDvElmtGeneral;
					cacheDevice.hstElementList = hsNarrow;
					result = (CacheOptionManager.SetCfgDvDevice(cacheDevice) == Return.SUCCESS) ? true : false;
				}
            }
			return result;
		}

		/// <summary>
		/// デバイスタイプ共通の詳細項目をOptionManagerから読込み、
		/// この設定クラスに読み込んだ値にしたがって設定を反映する
		/// </summary>
		protected override void LoadOptions()
		{
			// Without a cached device nothing loads and base.LoadOptions is skipped as well.
			if (cacheDevice == null) return;
			// Held true while the controls are filled and cleared before base.LoadOptions runs.
			_blnDataLoading = true;
			// The first element of type CfgDvElmtGeneral is taken; its key is kept for
			// WriteBackOptions.
			foreach (DictionaryEntry entry in cacheDevice.hstElementList)
			{
				if (entry.Value is CfgDvElmtGeneral)
				{
					_objCfgDvElmtGeneral = (CfgDvElmtGeneral)entry.Value;
					_strHashtableKey = entry.Key.ToString();
					break;
				}
			}
			// Each group is filled only when enabled, so this depends on the Enabled flags that
			// ChangeControlStatus last set; disabled groups are cleared instead.
			if ( _objCfgDvElmtGeneral != null )
			{
				//データ反映
				if (grpBeepSound.Enabled)
				{
					// The stored uint is the radio index that WriteBackOptions saved, so the same
					// button comes back checked.
					CheckedRadioButton(_rbtBeepSoundsGroup, _objCfgDvElmtGeneral.uiBeepSound);
				}
				else
				{
					UnCheckedRadioButton(_rbtBeepSoundsGroup);
				}

				if (grpLEDMode.Enabled)
				{
					CheckedRadioButton(_rbtLEDModesGroup, _objCfgDvElmtGeneral.uiLEDMode);
				}
				else
				{
					UnCheckedRadioButton(_rbtLEDModesGroup);
				}

				if (grpBacklight.Enabled)
				{
					CheckedRadioButton(_rbtBacklightGroup, _objCfgDvElmtGeneral.uiBacklight);
				}
				else
				{
					UnCheckedRadioButton(_rbtBacklightGroup);
				}

				if (grpContrast.Enabled)
				{
					// The stored contrast must lie in 1..12, because TrackBar.Value throws
					// ArgumentOutOfRangeException outside Minimum..Maximum.
					tkbContrast.Value = (int)_objCfgDvElmtGeneral.uiContrast;
				}
				else
				{
					// A disabled contrast group puts the slider at its minimum, 1.
					tkbContrast.Value = tkbContrast.Minimum;
				}

				if (grpDateFormat.Enabled)
				{
					CheckedRadioButton(_rbtDateFormatGroup, _objCfgDvElmtGeneral.uiDateFormat);
					// A change of Checked raises chkUsePCSetting_CheckedChanged; when it turns
					// true, the date radio just loaded is replaced by the one derived from the PC
					// culture and the date radios are disabled.
					chkUsePCSetting.Checked = UintToBool(_objCfgDvElmtGeneral.uiUsePCSetting);
				}
				else
				{
					UnCheckedRadioButton(_rbtDateFormatGroup);
					chkUsePCSetting.Checked = false;
				}

				if (grpClockFormat.Enabled)
				{
					CheckedRadioButton(_rbtClockFormatGroup, _objCfgDvElmtGeneral.uiClockFormat);
				}
				else
				{
					UnCheckedRadioButton(_rbtClockFormatGroup);
				}

				if (grpSleepMode.Enabled)
				{
					CheckedRadioButton(_rbtSleepModeGroup, _objCfgDvElmtGeneral.uiSleepMode);
				}
				else
				{
					UnCheckedRadioButton(_rbtSleepModeGroup);
				}

				if (grpChargeWhileConnected.Enabled)
				{
					CheckedRadioButton(_rbtCradleChargeGroup, _objCfgDvElmtGeneral.uiCradleCharge);
				}
				else
				{
					UnCheckedRadioButton(_rbtCradleChargeGroup);
				}

				if (grpExternalMicrophone.Enabled)
				{
					CheckedRadioButton(_rbtExternalMicrophoneGroup, _objCfgDvElmtGeneral.uiExternalMicrophone);
				}
				else
				{
					UnCheckedRadioButton(_rbtExternalMicrophoneGroup);
				}

				if (grpLanguage.Enabled)
				{
					CheckedRadioButton(_rbtLanguageGroup, _objCfgDvElmtGeneral.uiLanguage);
				}
				else
				{
					UnCheckedRadioButton(_rbtLanguageGroup);
				}
            }
			else
			{
				// A missing element is only logged; the controls keep their previous state.
				Log.Output(Log.LogType.Error, "DeviceConsumerGeneralDetailUC", "LoadOptions"
					, string.Format("OptionManagerに/Device/{0}/ElementType=3のXML情報がない", DeviceName));
			}
			
			_blnDataLoading = false;

			base.LoadOptions();
		}
		
		#endregion
		#region デバイスからの通常情報取得・設定処理

		/// <summary>
		/// 選択した表示言語にデバイスが対応しているか判定する
		/// </summary>
		/// <param name="device">デバイスオブジェクト</param>
		/// <param name="selectedLang">選択した表示言語</param>
		private bool IsVaildLangSetting(Device device, LanguageSetting selectedLang)
		{
			// True only when the device's language mask contains every bit of the chosen language;
			// otherwise a warning lists the supported languages and the result is false.
			bool result = false;
			//デバイスオブジェクトを使用する場合は、排他制御を行う
			using (AutoCriticalSection deviceLock = new AutoCriticalSection(device, DeviceObjectKind.STORAGE_DEV))
			{
				// When the device lock is unavailable the answer is false and no message is shown.
				if (!deviceLock.IsEnable())
				{
					return false;
				}
				ODIDevice odiDevice = device.storageDev.odiDev;
				RecorderCoreInfo recInfo;
				// The recorder core info supplies the language bit mask that the tests below use.
				odiDevice.recorderInfo.GetRecorderCoreInfo(out recInfo);
				// A language that GetLangBit does not map gives 0, and since x & 0 equals 0 such a
				// value passes the test below.
				ushort bit = GetLangBit(selectedLang);

				//選択した言語のビットが立っているか
				if ((recInfo.language & bit) == bit)
				{
					result = true;
				}
				else
				{
					string selectedLangString = GetLangString(selectedLang);
					string displayableLangsString = string.Empty;

					// Only Japanese, English, French and German are checked for the list, although
					// GetLangBit also maps Czech, Turkish and Russian.
					bit = GetLangBit(LanguageSetting.Japanese);
					if ((recInfo.language & bit) == bit)
					{
						displayableLangsString += "- " + GetLangString(LanguageSetting.Japanese) + "\r\n";
					}

					bit = GetLangBit(LanguageSetting.Englishn);
					if ((recInfo.language & bit) == bit)
					{
						displayableLangsString += "- " + GetLangString(LanguageSetting.Englishn) + "\r\n";
					}

					bit = GetLangBit(LanguageSetting.French);
					if ((recInfo.language & bit) == bit)
					{
						displayableLangsString += "- " + GetLangString(LanguageSetting.French) + "\r\n";
					}

					bit = GetLangBit(LanguageSetting.German);
					if ((recInfo.language & bit) == bit)
					{
						displayableLangsString += "- " + GetLangString(LanguageSetting.German) + "\r\n";
					}

					// Caption is two glossary strings joined by " - ".
					string msgCaption = Glossary.GetString(Glossary.StringId.SID_2099) + " - " + Glossary.GetString(Glossary.StringId.SID_1057);
					string msgContents = string.Empty;
					// The selected language's name fills the SID_1994 format string, followed by a
					// blank line and then the dash-prefixed list, one language per line.
					msgContents += string.Format(Glossary.GetString(Glossary.StringId.SID_1994), selectedLangString) + "\r\n\r\n";
					msgContents += displayableLangsString;
					// The modal box is owned by this control and is shown inside the using block,
					// so the device lock stays held until the user closes it.
					MessageBox.Show(this, msgContents, msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return result;
			}	//end using
		}
		
		/// <summary>
		/// language内のビットを返す
		/// </summary>
		/// <param name="lang">言語設定</param>
		/// <returns>言語設定ビット</returns>
		private ushort GetLangBit(LanguageSetting lang)
		{
			// Maps the option enum to the RecorderCoreInfo.Languages flag; any value outside the
			// seven cases returns 0.
			ushort uiLang = 0;
			switch (lang)
			{
				case LanguageSetting.Japanese:
					uiLang = (ushort)RecorderCoreInfo.Languages.Japanese;
					break;
				case LanguageSetting.Englishn:
					uiLang = (ushort)RecorderCoreInfo.Languages.Englishn;
					break;
				case LanguageSetting.French:
					uiLang = (ushort)RecorderCoreInfo.Languages.French;
					break;
				case LanguageSetting.German:
					uiLang = (ushort)RecorderCoreInfo.Languages.German;
					break;
				case LanguageSetting.Czech:
					uiLang = (ushort)RecorderCoreInfo.Languages.Czech;
					break;
				case LanguageSetting.Turkish:
					uiLang = (ushort)RecorderCoreInfo.Languages.Turkish;
					break;
				case LanguageSetting.Russian:
					uiLang = (ushort)RecorderCoreInfo.Languages.Russian;
					break;
			}
			return uiLang;
		}

		/// <summary>
		/// 言語の表示文字列を返す
		/// </summary>
		/// <param name="lang">言語設定</param>
		/// <returns>言語の表示文字列</returns>
		private string GetLangString(LanguageSetting lang)
		{
			// Any value outside the seven cases gives an empty string.
			string strLang = string.Empty;
			switch (lang)
			{
				case LanguageSetting.Japanese:
					strLang = Glossary.GetString(Glossary.StringId.SID_2174);
					break;
				case LanguageSetting.Englishn:
					strLang = Glossary.GetString(Glossary.StringId.SID_2180);
					break;
				case LanguageSetting.French:
					strLang = Glossary.GetString(Glossary.StringId.SID_2181);
					break;
				case LanguageSetting.German:
					strLang = Glossary.GetString(Glossary.StringId.SID_2182);
					break;
				case LanguageSetting.Czech:
					strLang = Glossary.GetString(Glossary.StringId.SID_2183);
					break;
				case LanguageSetting.Turkish:
					strLang = Glossary.GetString(Glossary.StringId.SID_2185);
					break;
				case LanguageSetting.Russian:
					strLang = Glossary.GetString(Glossary.StringId.SID_2184);
					break;
			}
			return strLang;
		}

        #region リセット機能

		/// <summary>
		/// デバイスの情報を初期化する
		/// </summary>
		public void ResetData(Device targetDevice, UpdateOption option)
		{
            //デバイスタイプにより初期値を切り替える
			object[] DEFAULT_DEVICE_TYPE = null;
            
            // Same DeviceName chain as ChangeControlStatus, here choosing the eleven-entry
            // defaults array.
            if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2432))
            {
                DEFAULT_DEVICE_TYPE = DEFAULT_DS2300;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2434))
            {
                DEFAULT_DEVICE_TYPE = DEFAULT_DS50;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2435))
            {
                DEFAULT_DEVICE_TYPE = DEFAULT_WS320M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2436))
            {
                DEFAULT_DEVICE_TYPE = DEFAULT_WS331M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2437))
            {
                DEFAULT_DEVICE_TYPE = DEFAULT_WS210S;
            }
            else if (DeviceName == Glossary.GetString(Glossary.StringId.SID_2438))
            {
                DEFAULT_DEVICE_TYPE = DEFAULT_WS200S;
            }

            // index walks the defaults in the order listed at DEFAULT_DS2300; steps that are not
            // plain radio groups advance it by hand.
            int index = 0;
            // Beep Sound
            CheckedRadioButton(_rbtBeepSoundsGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// LED Mode
            CheckedRadioButton(_rbtLEDModesGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// Backlight
            CheckedRadioButton(_rbtBacklightGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// Contrast
            if(!DEFAULT_DEVICE_TYPE[index].Equals((byte)CELL_ITEM_STATUS_NA))
            {
                // Reached only when the contrast slot is not CELL_ITEM_STATUS_NA as a boxed byte;
                // a value outside 1..12 is ignored, while for example 6 moves the slider to 6.
                Int32 setConstValue = Convert.ToInt32(DEFAULT_DEVICE_TYPE[index]);
                if (tkbContrast.Minimum <= setConstValue && setConstValue <= tkbContrast.Maximum)
                {
                    tkbContrast.Value = setConstValue;
                }
            }
			// Advanced outside the if, so later slots stay aligned even when contrast is skipped.
			index++;
			// Date Format
            CheckedRadioButton(_rbtDateFormatGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// Slot 5 is the use-PC-setting flag; only OnOffSetting.ON checks the box, and checking
			// it lets the handler replace the date radio from the PC culture.
			if (DEFAULT_DEVICE_TYPE[index].Equals(OnOffSetting.ON))
			{
				chkUsePCSetting.Checked = true;
			}
			else
			{
				chkUsePCSetting.Checked = false;
			}
			index++;
			// Clock Format
            CheckedRadioButton(_rbtClockFormatGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// Auto Sleep
            CheckedRadioButton(_rbtSleepModeGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// Cradle Charge
            CheckedRadioButton(_rbtCradleChargeGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// External Microphone
            CheckedRadioButton(_rbtExternalMicrophoneGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));
			// Language
            CheckedRadioButton(_rbtLanguageGroup, Convert.ToUInt32(DEFAULT_DEVICE_TYPE[index++]));

			//デバイス書き戻し
			UpdateDataToDevice(targetDevice, option);
			// The cache is written after the device call, from the same control state.
			WriteBackOptions();
		}

		#endregion

		/// <summary>
		/// デバイスの情報を設定する
		/// </summary>
		/// <param name="targetDevice">対象のデバイス</param>
		/// <param name="option">更新オプション</param>
		/// <returns>Setting結果コード</returns>
		internal ResultCode UpdateDataToDevice(Device targetDevice, UpdateOption option)
		{
			// Starts from the device's current GeneralMenuInfo and overwrites only the items the
			// device reports as present, so the other items go back unchanged.
			ResultCode res = ResultCode.SUCCESS;

			//デバイス情報取得
			GeneralMenuInfo deviceInformation = GetDeviceInformation( targetDevice );

			if (deviceInformation == null)
			{
				// When no device information can be read, SUCCESS is returned and nothing is
				// written.
				return ResultCode.SUCCESS;
			}

			// Beepの設定
			int settingValue = -1;
			// An item equal to CELL_ITEM_STATUS_NA is left alone; otherwise the checked index
			// becomes an enum through GetEnumFromValue, and a null result also leaves the field
			// unchanged.
			if (deviceInformation.beepSetting != (BeepSoundSetting)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtBeepSoundsGroup);
				if (settingValue >= 0)
				{
					// The radio index is used as the enum's numeric value, so the array order must
					// match the enum's value order.
					object type = GetEnumFromValue( typeof(BeepSoundSetting), settingValue );
					if (type != null)
					{
						deviceInformation.beepSetting = (BeepSoundSetting)type;
					}
				}
			}

			// LED輝度の設定
			if (deviceInformation.ledSetting != (OnOffSetting)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtLEDModesGroup);
				if(settingValue >= 0)
				{
					object type = GetEnumFromValue( typeof(OnOffSetting), settingValue);
					if (type != null)
					{
						deviceInformation.ledSetting = (OnOffSetting)type;
					}
				}
			}
			// バックライトの設定
			if (deviceInformation.backlightSetting != (OnOffSetting)CELL_ITEM_STATUS_NA)
			{

				settingValue = GetCheckedRadioButtonIndex(_rbtBacklightGroup);
				if(settingValue >= 0)
				{
					object type = GetEnumFromValue( typeof(OnOffSetting), settingValue);
					if (type != null)
					{
						deviceInformation.backlightSetting = (OnOffSetting)type;
					}
				}
			}
			// コントラストの設定
			if (deviceInformation.lcdContrastSetting != CELL_ITEM_STATUS_NA)
			{
				// Contrast is taken straight from the slider, 1..12, without a selection check.
				deviceInformation.lcdContrastSetting = (byte)tkbContrast.Value;
			}

			// Date Dispの設定
			if (deviceInformation.dateDispMode != (DateFormat)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtDateFormatGroup);
				if(settingValue >= 0)
				{
					 object type = GetEnumFromValue( typeof(DateFormat), settingValue);
					 if (type != null)
					{
						deviceInformation.dateDispMode = (DateFormat)type;
					}
				}
			}

			// Time Dispの設定
			if (deviceInformation.timeDispMode != (TimeFormat)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtClockFormatGroup);
				if (settingValue >= 0)
				{
					 object type = GetEnumFromValue( typeof(TimeFormat), settingValue);
					 if (type != null)
					{
						deviceInformation.timeDispMode = (TimeFormat)type;
					}
				}
			}
			
			// Power Saveの設定
			if (deviceInformation.powerSaveTime != (PowerSaveTimer)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtSleepModeGroup);
				if(settingValue >= 0)
				{
					 object type = GetEnumFromValue( typeof(PowerSaveTimer), settingValue);
					 if (type != null)
					{
						deviceInformation.powerSaveTime = (PowerSaveTimer)type;
					}
				}
			}

			// USB Chargeの設定
			if (deviceInformation.usbChargeEnable != (OnOffSetting)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtCradleChargeGroup);
				if(settingValue >= 0)
				{
					 object type = GetEnumFromValue( typeof(OnOffSetting), settingValue);
					 if (type != null)
					{
						deviceInformation.usbChargeEnable = (OnOffSetting)type;
					}
				}
			}

			// External Micの設定
			if (deviceInformation.externalMic != (ExternalMicrophone)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtExternalMicrophoneGroup);
				if(settingValue >= 0)
				{
					 object type = GetEnumFromValue( typeof(ExternalMicrophone), settingValue);
					 if (type != null)
					{
						deviceInformation.externalMic = (ExternalMicrophone)type;
					}
				}
			}

			// LangDispの設定
            if (deviceInformation.lcdDispLanguage != (LanguageSetting)CELL_ITEM_STATUS_NA)
			{
				settingValue = GetCheckedRadioButtonIndex(_rbtLanguageGroup);
				if (settingValue >= 0)
				{
					 object type = GetEnumFromValue( typeof(LanguageSetting), settingValue);
					 if (type != null)
					{
						// An unsupported language gives NOT_SUPPORT after the warning, and then
						// none of the fields set above are sent.
						if (IsVaildLangSetting(targetDevice, (LanguageSetting)type))
						{
							deviceInformation.lcdDispLanguage = (LanguageSetting)type;
						}
						else
						{
							res = ResultCode.NOT_SUPPORT;
						}
					}
				}
			}
			else
			{
				// 言語設定がない場合も、選択されている言語設定に対応しているか判定してダメだったら処理中止
				settingValue = GetCheckedRadioButtonIndex(_rbtLanguageGroup);
				// Even when the device has no language item, the selected language is still
				// checked, and a failure blocks the whole write.
				if(settingValue >= 0)
				{
					 object type = GetEnumFromValue( typeof(LanguageSetting), settingValue);
					 if (type != null && !IsVaildLangSetting(targetDevice, (LanguageSetting)type))
					 {
						 res = ResultCode.NOT_SUPPORT;
					 }
				}
			}

			//公開用API：デバイスへデータの書き込み
			if (ResultCode.SUCCESS == res)
			{
				Log.Output(Log.LogType.Info, "DeviceConsumerGeneralDetailUC", "UpdateDataToDevice", "General情報をデバイスへ設定する");
				// A separate lock is taken for the write; if it cannot be taken the result is
				// DEVICE_BUSY.
				using (AutoCriticalSection deviceLock = new AutoCriticalSection(targetDevice, DeviceObjectKind.STORAGE_DEV))
				{
					if (!deviceLock.IsEnable())
					{
						res = ResultCode.DEVICE_BUSY;
					}
					else
					{
						// The option argument is passed through to SetGeneralMenuInfo unchanged.
						res = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetGeneralMenuInfo(deviceInformation, option);
					}
				}
				if (ResultCode.SUCCESS != res)
				{
					// Any non-success code is logged and returned to the caller as is.
					Log.Output(Log.LogType.Debug, "DeviceConsumerGeneralDetailUC", "UpdateDataToDevice", "General情報の設定に失敗");
				}
			} //end if

			return res;
		}

		/// <summary>
		/// デバイスから情報を取得する
		/// </summary>
		/// <param name="targetDevice">対象のデバイス</param>
		public void LoadDataFromDevice(Device targetDevice)
		{
			//デバイスからの情報を取得する
			GeneralMenuInfo deviceInformation = GetDeviceInformation( targetDevice );
			// Nothing changes when the device could not be read.
			if (deviceInformation == null)
			{
				return;
			}

			// Beep Sound
			CheckedRadioButton(_rbtBeepSoundsGroup, Convert.ToUInt32((byte)deviceInformation.beepSetting));
			// LED Mode
			CheckedRadioButton(_rbtLEDModesGroup, Convert.ToUInt32((byte)deviceInformation.ledSetting));
			// Backlight
			CheckedRadioButton(_rbtBacklightGroup, Convert.ToUInt32((byte)deviceInformation.backlightSetting));
			// Contrast
			if(deviceInformation.lcdContrastSetting != CELL_ITEM_STATUS_NA)
			{
				// Passed to TrackBar.Value without a range check, so the device value has to be
				// within 1..12 or the setter throws.
				tkbContrast.Value = (int)deviceInformation.lcdContrastSetting;
			}
			
			// The device carries no use-PC flag, so the box is cleared; if it was checked, its
			// handler re-enables the date radios.
			chkUsePCSetting.Checked = false;

			// Date Format
			CheckedRadioButton(_rbtDateFormatGroup, Convert.ToUInt32((byte)deviceInformation.dateDispMode));
			// Clock Format
			CheckedRadioButton(_rbtClockFormatGroup, Convert.ToUInt32((byte)deviceInformation.timeDispMode));
			// Auto Sleep
			CheckedRadioButton(_rbtSleepModeGroup, Convert.ToUInt32((byte)deviceInformation.powerSaveTime));
			// Cradle Charge
			CheckedRadioButton(_rbtCradleChargeGroup, Convert.ToUInt32((byte)deviceInformation.usbChargeEnable));
			//ExternalMicrophone
			CheckedRadioButton(_rbtExternalMicrophoneGroup, Convert.ToUInt32((byte)deviceInformation.externalMic));
			//表示言語
			CheckedRadioButton(_rbtLanguageGroup, Convert.ToUInt32((byte)deviceInformation.lcdDispLanguage));

			// The values read from the device are also copied into the option cache.
			WriteBackOptions();
		}

		/// <summary>
		/// デバイスから設定情報を取得する
		/// </summary>
		/// <param name="targetDevice">対象のデバイス</param>
		/// <returns>デバイス設定情報</returns>
		private GeneralMenuInfo GetDeviceInformation(Device targetDevice )
		{
			//デバイスオブジェクトを使用する場合は、排他制御を行う
			using (AutoCriticalSection deviceLock = new AutoCriticalSection(targetDevice, DeviceObjectKind.STORAGE_DEV))
			{
				// null means the lock or an object on the path to classicSystemInfo was missing;
				// callers then do nothing.
				if (!deviceLock.IsEnable())
				{
					return null;
				}
				//公開用API：デバイスから情報取得
				if (targetDevice.storageDev.odiDev == null) return null;
				if (targetDevice.storageDev.odiDev.systemInfo == null) return null;
				if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null) return null;
				Log.Output(Log.LogType.Info, "DeviceConsumerGeneralDetailUC", "GetDeviceInformation", "General情報をデバイスから取得する");
				GeneralMenuInfo info;
				ResultCode result = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetGeneralMenuInfo(out info);
				// A failed read is only logged; the out value is returned either way.
				if (result != ResultCode.SUCCESS)
				{
					Log.Output(Log.LogType.Error, "DeviceConsumerGeneralDetailUC", "GetDeviceInformation", "General情報の取得に失敗");
				}
				return info;
			}	//end using
		}

		#endregion
		#region イベントハンドラ
		/// <summary>
		/// Keeps the date radios in step with the checkbox: checked picks the format from the PC
		/// culture and locks the radios, unchecked unlocks them.
		/// </summary>
		private void chkUsePCSetting_CheckedChanged(object sender, EventArgs e)
		{
			bool enabled = true;
			if (chkUsePCSetting.Checked)
			{
				// The first letter of the culture's short date pattern, ignoring case, picks the
				// radio: "dd/MM/yyyy" gives DMY, "M/d/yyyy" gives MDY, and anything else, such as
				// "yyyy/MM/dd", gives YMD.
				string pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				if (pattern.StartsWith("D", StringComparison.CurrentCultureIgnoreCase))
				{
					rbtDMY.Checked = true;
				}
				else if (pattern.StartsWith("M", StringComparison.CurrentCultureIgnoreCase))
				{
					rbtMDY.Checked = true;
				}
				else
				{
					rbtYMD.Checked = true;
				}
				// While the box is checked the date radios are disabled so that the culture's
				// choice stands.
				enabled = false;
			}

			// Only RadioButton children change, so the checkbox in the same group stays usable and
			// can be cleared again.
			foreach (Control ctrl in grpDateFormat.Controls)
			{
				//RadioButtonの有効・無効のみ切替える
				if (ctrl is RadioButton)
				{
					ctrl.Enabled = enabled;
				}
			}
		}
		#endregion
	}
}
