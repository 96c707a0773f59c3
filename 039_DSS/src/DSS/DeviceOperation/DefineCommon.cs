namespace DSS.DeviceOperation
{
	/// <summary>
	/// The values a recorder setting takes on the device, under the names of the old device settings
	/// files (format 1.00) that the device settings read: each is the value of this library's setting
	/// type it is cast to.
	/// </summary>
	public static class DefineCommon
	{
		// A setting is locked (the administrator fixed it) or not
		public const int UNLOCK_ON = (int)LockSetting.Lock;
		public const int UNLOCK_OFF = (int)LockSetting.Unlock;

		// On/off settings
		public const int DEF_BEEP_DIS = (int)OnOffSetting.Off;
		public const int DEF_BEEP_ENA = (int)OnOffSetting.On;
		public const int DEF_BACKLIGHT_OFF = (int)OnOffSetting.Off;
		public const int DEF_BACKLIGHT_ON = (int)OnOffSetting.On;
		public const int DEF_CUE_PB_REVIEW_OFF = (int)OnOffSetting.Off;
		public const int DEF_CUE_PB_REVIEW_ON = (int)OnOffSetting.On;
		public const int DEF_LIST_NODISPLAY = (int)OnOffSetting.Off;
		public const int DEF_LIST_DISPLAY = (int)OnOffSetting.On;
		public const int DEF_LOW_POWER_OFF = (int)OnOffSetting.Off;
		public const int DEF_LOW_POWER_ON = (int)OnOffSetting.On;
		public const int DEF_PINUSE_NOUSE = (int)OnOffSetting.Off;
		public const int DEF_PINUSE_USED = (int)OnOffSetting.On;
		public const int DEF_SLIDE_GUIDE_OFF = (int)OnOffSetting.Off;
		public const int DEF_SLIDE_GUIDE_ON = (int)OnOffSetting.On;
		public const int DEF_VCVA_OFF = (int)OnOffSetting.Off;
		public const int DEF_VCVA_ON = (int)OnOffSetting.On;
		public const int DEF_AUTH_UNLOCK_OFF = (int)OnOffSetting.Off;
		public const int DEF_AUTH_UNLOCK_ON = (int)OnOffSetting.On;
		public const int DEF_DISABLE = (int)EnableSetting.Disable;
		public const int DEF_ENABLE = (int)EnableSetting.Enable;
		public const int DEF_PERMISSION_NG = (int)EditFlag.Denied;
		public const int DEF_PERMISSION_OK = (int)EditFlag.Allowed;

		// Sleep after 30 s, 1, 10 or 20 min, or never
		public const int DEF_BACKLIGHT_SLEEP_NONE = (int)SleepMode.Off;
		public const int DEF_BACKLIGHT_SLEEP_30 = (int)SleepMode.ThirtySeconds;
		public const int DEF_BACKLIGHT_SLEEP_60 = (int)SleepMode.OneMinute;
		public const int DEF_BACKLIGHT_SLEEP_600 = (int)SleepMode.Min10;
		public const int DEF_BACKLIGHT_SLEEP_1200 = (int)SleepMode.Min20;

		// USB class: audio or mass storage
		public const int USB_CLASS_AUDIO = (int)SetModeKind.HIDAudio;
		public const int USB_CLASS_MSC = (int)SetModeKind.Storage;

		// Microphone sensitivity: close talk, dictation, conference
		public const int DEF_MIC_LOW = (int)RecSensitivity.CloseTalk;
		public const int DEF_MIC_MID = (int)RecSensitivity.Dictation;
		public const int DEF_MIC_HIGH = (int)RecSensitivity.Conference;

		// Date and time formats
		public const int DEF_VERSION = (int)DateFormat.ymd;
		public const int DEF_MONTH_DAY = (int)DateFormat.mdy;
		public const int DEF_DAY_MONTH = (int)DateFormat.dmy;
		public const int DEF_12_HOUR = (int)TimeFormat.Time12;
		public const int DEF_24_HOUR = (int)TimeFormat.Time24;

		// Menu languages
		public const int DEF_LANGUAGE_JPN = (int)LanguageSetting.Japanese;
		public const int DEF_LANGUAGE_ENG = (int)LanguageSetting.English;
		public const int DEF_LANGUAGE_FRA = (int)LanguageSetting.French;
		public const int DEF_LANGUAGE_DEU = (int)LanguageSetting.German;
		public const int DEF_LANGUAGE_ITA = (int)LanguageSetting.Italian;
		public const int DEF_LANGUAGE_SPA = (int)LanguageSetting.Spanish;
		public const int DEF_LANGUAGE_RUS = (int)LanguageSetting.Russian;
		public const int DEF_LANGUAGE_CHS = (int)LanguageSetting.Chinese;
		public const int DEF_LANGUAGE_SVE = (int)LanguageSetting.Swedish;
		public const int DEF_LANGUAGE_NLD = (int)LanguageSetting.Dutch;
		public const int DEF_LANGUAGE_PTB = (int)LanguageSetting.Brazilian;

		// Start-up message: the greeting or the user's own message
		public const int DEF_LOGO_ON = (int)SplashMessage.TimeDayGreeting;
		public const int DEF_LOGO_CUSTOM = (int)SplashMessage.CustomMessage;

		// When the author is asked for: at power on, or also when the recorder wakes up
		public const int DEF_AUTH_START = (int)Timing.PowerOn;
		public const int DEF_AUTH_BACKSTART = (int)Timing.PowerOnAndSleepOut;

		// Display areas: the file name, the recording time, the remaining time
		public const int DEF_TITLE = (int)DisplayAreaSetting.FileName;
		public const int DEF_ELAPSED_TIME = (int)DisplayAreaSetting.RecordingTime;
		public const int DEF_REMAINING_TIME = (int)DisplayAreaSetting.REMAIN_TIME;

		// Recording: DSS (classic) SP, DSS Pro SP, PCM 48 kHz
		public const int DEF_REC_DSS_DS1 = (int)RecMode.DssSP;
		public const int DEF_REC_DS2_SP = (int)RecMode.DssSP;
		public const int DEF_REC_DS2_WAV_48k = (int)RecMode.Pcm48kHz16bitMono;
	}
}
