/*
 * Defines the enumerations used by the settings classes. Most setting enums use small consecutive
 * codes starting at 0 and reserve 250 as UnSupport. The Support* enums are bit masks that describe
 * what a recorder offers. In many of them the flag for a setting is 1 shifted left by that
 * setting's code, for example SupportPlayMode.Folder = 4 = 1 << PlayMode.Folder (2), so one mask
 * can list several supported choices.
 */
namespace DSS.DeviceOperation
{
	/// <summary>アラーム音の種類です。</summary>
	public enum AlarmSoundKind : int
	{
		/// <summary>
		/// The codes run 0 to 2. The matching SupportAlarmSound flags are 1 &lt;&lt; code: Sound3
		/// (2) corresponds to AlarmSound3 (4).
		/// </summary>
		Sound1 = 0,
		Sound2 = 1,
		Sound3 = 2,
	}

	/// <summary>カードの装着状態です。</summary>
	public enum CardStatus : int
	{
		/// <summary>
		/// The two values are separate bits, so a value of 3 means both are set.
		/// </summary>
		IsCard = 1,
		IsProtect = 2,
	}

	/// <summary>DVM機能の設定です。</summary>
	public enum DVMSetting : int
	{
		/// <summary>
		/// The kind of value stored in VoiceRecordInfo.dvm.
		/// </summary>
		Off = 0,
		Low = 1,
		High = 2,
	}

	/// <summary>オーディオ設定変更の対象項目です。</summary>
	public enum DeviceSettingChangeAudioControlItem : ushort
	{
		LedMode = 1,
		LedStatus = 2,
		MicSense = 13,
	}

	/// <summary>再生中のディスプレイ表示です。</summary>
	public enum DispModePlay : int
	{
		/// <summary>
		/// UnSupport is 250, well above every other code in this enum, so it cannot collide with a
		/// real display mode.
		/// </summary>
		UnSupport = 250,
		PlaybackTime = 0,
		SeekBar = 1,
		FileLength = 2,
		FileName = 3,
		TagInfo = 4,
		RecDate = 5,
		RecTime = 6,
		RecDateTime = 7,
		Comment = 8,
		RemainingRecordingTime = 9,
		Worktype = 10,
		TIME = 11,
		/// <summary>
		/// Each Down value is its plain counterpart with bit 7 (128) added, for example
		/// DownFileName 131 = FileName 3 + 128, and DownTIME 139 = TIME 11 + 128.
		/// </summary>
		DownPlaybackTime = 128,
		DownSeekBar = 129,
		DownFileLength = 130,
		DownFileName = 131,
		DownTagInfo = 132,
		DownRecDate = 133,
		DownRecTime = 134,
		DownRecDateTime = 135,
		DownComment = 136,
		DownRemainingRecordingTime = 137,
		DownWorktype = 138,
		DownTIME = 139,
		// the names the device settings screens give these values
		AuthorIdValue = 140,
		NameAndDateValue = 141,
		NameAndLenValue = 142,
		NameAndTimeValue = 143,
		NameValue = 144,
		PriorityValue = 145,
		/// <summary>
		/// Aliases share their value with an existing member, so Enum.ToString or a switch sees
		/// only one value. ToString may return either name.
		/// </summary>
		UnSupportedValue = UnSupport,
		WorkTypeIdValue = 146,
		comment = Comment,
		currentTime = PlaybackTime,
		fileLength = FileLength,
		recdate = RecDate,
		recdateTime = RecDateTime,
		remainTime = RemainingRecordingTime,
		worktype = Worktype,
	}

	/// <summary>録音中のディスプレイ表示です。</summary>
	public enum DispModeRec : int
	{
		/// <summary>
		/// The four codes 0 to 3 match SupportVoiceModeRec, whose flags are 1 &lt;&lt; code.
		/// </summary>
		UnSupport = 250,
		LevelMeter = 0,
		MemoryBar = 1,
		RecordingTime = 2,
		RemainingRecordingTime = 3,
		// the names the device settings screens give these values
		RemainValue = RemainingRecordingTime,
		TimeValue = RecordingTime,
		UnSupportedValue = UnSupport,
		levelMeter = LevelMeter,
		memoryBar = MemoryBar,
	}

	/// <summary>ディスプレイの表示項目です。</summary>
	public enum DisplayItem : int
	{
		UnSupport = 250,
		AuthorID = 0,
		FileName = 1,
	}

	/// <summary>終了モードです。</summary>
	public enum EndMode : int
	{
		UnSupport = 250,
		Finish = 0,
		FinishAndLock = 1,
	}

	/// <summary>エンディアン情報です。</summary>
	public enum EndianInf : int
	{
		LittleEndian = 0,
		BigEndian = 1,
	}

	/// <summary>イコライザーモードです。</summary>
	public enum EqualizerMode : int
	{
		Flat = 0,
		Rock = 1,
		Pop = 2,
		Fazz = 3,
		User = 4,

		/// <summary>No equalizer: the flat setting.</summary>
		Off = Flat,
	}

	/// <summary>ユーフォニー設定です。</summary>
	public enum EuphonySetting : int
	{
		Off = 0,
		Natural = 1,
		Wide = 2,
		Power = 3,
	}

	/// <summary>外部マイクの動作設定です。</summary>
	public enum ExternalMicrophone : int
	{
		UnSupport = 250,
		Auto = 0,
		Stereo = 1,
		Mono = 2,
	}

	/// <summary>グリーティングメッセージ設定です。</summary>
	public enum GreetingMessageSetting : int
	{
		UnSupport = 250,
		Default = 0,
		User = 1,
	}

	/// <summary>NEWボタンの機能です。</summary>
	public enum NewButtonFunction : int
	{
		UnSupport = 250,
		New = 0,
		WorkTypeID = 2,
	}

	/// <summary>雑音カットモードです。</summary>
	public enum NoiseCancelMode : int
	{
		UnSupport = 250,
		Off = 0,
		Low = 1,
		High = 2,
	}

	/// <summary>OPTION登録対象のビット指定です。</summary>
	public enum OptionItemRegistration : uint
	{
		/// <summary>
		/// The underlying type is uint because OptionItem32 is 2147483648, one more than the
		/// largest int.
		/// </summary>
		UnSupport = 250u,
		/// <summary>
		/// OptionItemN is 1 &lt;&lt; (N - 1), so OptionItem3 is 4. Several options can be OR-ed
		/// into one registration mask, for example 1 | 4 = 5 selects items 1 and 3.
		/// </summary>
		OptionItem1 = 1u,
		OptionItem2 = 2u,
		OptionItem3 = 4u,
		OptionItem4 = 8u,
		OptionItem5 = 16u,
		OptionItem6 = 32u,
		OptionItem7 = 64u,
		OptionItem8 = 128u,
		OptionItem9 = 256u,
		OptionItem10 = 512u,
		OptionItem11 = 1024u,
		OptionItem12 = 2048u,
		OptionItem13 = 4096u,
		OptionItem14 = 8192u,
		OptionItem15 = 16384u,
		OptionItem16 = 32768u,
		OptionItem17 = 65536u,
		OptionItem18 = 131072u,
		OptionItem19 = 262144u,
		OptionItem20 = 524288u,
		OptionItem21 = 1048576u,
		OptionItem22 = 2097152u,
		OptionItem23 = 4194304u,
		OptionItem24 = 8388608u,
		OptionItem25 = 16777216u,
		OptionItem26 = 33554432u,
		OptionItem27 = 67108864u,
		OptionItem28 = 134217728u,
		OptionItem29 = 268435456u,
		OptionItem30 = 536870912u,
		OptionItem31 = 1073741824u,
		OptionItem32 = 2147483648u,
	}

	/// <summary>再生モードです。</summary>
	public enum PlayMode : int
	{
		UnSupport = 250,
		File = 0,
		FileRepeat = 1,
		Folder = 2,
		FolderRepeat = 3,
		All = 4,
		AllRepeat = 5,
	}

	/// <summary>再生オプションの組み合わせ指定です。</summary>
	public enum PlayOptionArbiter : int
	{
		/// <summary>
		/// Each flag is 1 shifted left by the PlayOptionID of the same option: Equalizer is 8 = 1
		/// &lt;&lt; 3.
		/// </summary>
		SpeedMode = 1,
		NoiseCancel = 2,
		VoiceFilter = 4,
		Equalizer = 8,
		WOW = 16,
	}

	/// <summary>再生オプションの識別子です。</summary>
	public enum PlayOptionID : int
	{
		/// <summary>
		/// Start and End share their values with SpeedMode (0) and WOW (4), so a loop from Start to
		/// End inclusive visits all five option IDs.
		/// </summary>
		Start = 0,
		SpeedMode = 0,
		NoiseCance = 1,
		VoiceFilter = 2,
		Equalizer = 3,
		WOW = 4,
		End = 4,
	}

	/// <summary>再生速度です。</summary>
	public enum PlaySpeed : int
	{
		UnSupport = 250,
		/// <summary>
		/// Each value is the speed in its name multiplied by 8: Speed0500 is 0.5 × 8 = 4, and
		/// Speed1250 is 1.25 × 8 = 10. One step therefore equals 0.125×.
		/// </summary>
		Speed0500 = 4,
		Speed0625 = 5,
		Speed0750 = 6,
		Speed0875 = 7,
		Speed1000 = 8,
		Speed1125 = 9,
		Speed1250 = 10,
		Speed1375 = 11,
		Speed1500 = 12,
		Speed1625 = 13,
		Speed1750 = 14,
		Speed1875 = 15,
		Speed2000 = 16,
	}

	/// <summary>省電力タイマーです。</summary>
	public enum PowerSaveTimer : int
	{
		UnSupport = 250,
		Off = 0,
		Min5 = 1,
		Min10 = 2,
		Min20 = 3,
		Min30 = 4,
		Hour1 = 5,
		Hour2 = 6,
	}

	/// <summary>レコーダの種類です。</summary>
	public enum RecorderType : int
	{
		UnSupport = 250,
		ConsumerModel = 0,
		ProModel = 1,
	}

	/// <summary>スキャンモード設定です。</summary>
	public enum ScanModeSetting : int
	{
		UnSupport = 250,
		Keybord = 0,
		Barcode = 1,
	}

	/// <summary>動作スケジュールです。</summary>
	public enum Schedule : int
	{
		UnSupport = 250,
		/// <summary>
		/// Codes 0 to 11. SupportSchedule gives each code the flag 1 &lt;&lt; code, so Date (10)
		/// corresponds to 1024.
		/// </summary>
		Evelyday = 0,
		Monday = 1,
		Tuesday = 2,
		Wednesday = 3,
		Thursday = 4,
		Friday = 5,
		Saturday = 6,
		Sunday = 7,
		MonToFri = 8,
		MonToSat = 9,
		Date = 10,
		Once = 11,
	}

	/// <summary>対応アラームパターンです。</summary>
	public enum SupportAlarmPattern : int
	{
		/// <summary>
		/// Separate bits, so one mask can report several supported patterns at once.
		/// </summary>
		SoundOnly = 1,
		FileOnly = 2,
		SoundFile = 4,
	}

	/// <summary>対応アラーム音です。</summary>
	public enum SupportAlarmSound : int
	{
		AlarmSound1 = 1,
		AlarmSound2 = 2,
		AlarmSound3 = 4,
	}

	/// <summary>対応アラーム仕様です。</summary>
	public enum SupportAlarmSpec : int
	{
		/// <summary>
		/// Unlike the flag values 1 to 8, UnSupport is the plain code 250 and is not a single bit.
		/// </summary>
		UnSupport = 250,
		Error = 1,
		PriEnd = 2,
		Nomal = 4,
		TimeNotify = 8,
	}

	/// <summary>対応ビープイベントです。</summary>
	public enum SupportBeepEvent : int
	{
		Error = 1,
		PreEnd = 2,
		ButtonOperation = 4,
		TimeNotification = 8,
		Notification = 16,
	}

	/// <summary>対応イコライザーモードです。</summary>
	public enum SupportEqualizerMode : int
	{
		/// <summary>
		/// The flag is 1 &lt;&lt; EqualizerMode code: Flat 0 gives 1, and User 4 gives 16.
		/// </summary>
		Flat = 1,
		Rock = 2,
		Pop = 4,
		Fazz = 8,
		User = 16,
	}

	/// <summary>対応ユーフォニーモードです。</summary>
	public enum SupportEuphonyMode : int
	{
		/// <summary>
		/// The flag is 1 &lt;&lt; (EuphonySetting code − 1): Natural 1 gives 1, and Power 3 gives
		/// 4. Off has no flag.
		/// </summary>
		Natural = 1,
		Wide = 2,
		Power = 4,
	}

	/// <summary>対応外部マイク情報です。</summary>
	public enum SupportExternalMicInf : int
	{
		Auto = 1,
		Stereo = 2,
		Mono = 4,
	}

	/// <summary>対応ファイル種別です。</summary>
	public enum SupportFileType : int
	{
		AllFiles = 1,
		FinishedFiles = 2,
	}

	/// <summary>対応有無です。</summary>
	public enum SupportFlag : int
	{
		UnSupport = 250,
		Support = 1,
	}

	/// <summary>対応メディア切替です。</summary>
	public enum SupportMediaChange : int
	{
		/// <summary>
		/// These values are shared in pairs: InternalMedia and MicroSDCard are both 1, and
		/// Removable and SDCard are both 2. Code that checks this enum cannot tell the names in a
		/// pair apart.
		/// </summary>
		InternalMedia = 1,
		MicroSDCard = 1,
		Removable = 2,
		SDCard = 2,
	}

	/// <summary>MUSIC機能の対応フォルダです。</summary>
	public enum SupportMusicFuncInc : int
	{
		Root = 1,
		DSSFolderX = 2,
		Music = 4,
		Audible = 8,
	}

	/// <summary>MUSICモード再生中の対応表示です。</summary>
	public enum SupportMusicModePlay : int
	{
		/// <summary>
		/// The first four flags are 1 &lt;&lt; the DispModePlay code of the same name, for example
		/// FileName 3 gives 8.
		/// </summary>
		PlaybackTime = 1,
		SeekBar = 2,
		FileLength = 4,
		FileName = 8,
		FileInfo = 16,
		/// <summary>
		/// Bit 15 sits apart from the display-mode bits, so it can be combined with any of them.
		/// </summary>
		SupportCountDown = 32768,
	}

	/// <summary>対応オプション情報です。</summary>
	public enum SupportOptionInf : int
	{
		AdministrationKit = 1,
		DongleFunction = 2,
	}

	/// <summary>対応再生モードです。</summary>
	public enum SupportPlayMode : int
	{
		File = 1,
		FileRepeat = 2,
		Folder = 4,
		FolderRepeat = 8,
		All = 16,
		AllRepeat = 32,
	}

	/// <summary>対応ポッドキャスト情報です。</summary>
	public enum SupportPodCastInf : int
	{
		PodcastFolder = 1,
	}

	/// <summary>対応省電力タイマーです。</summary>
	public enum SupportPowerSaveTimer : int
	{
		/// <summary>
		/// The flag is 1 &lt;&lt; PowerSaveTimer code: Off 0 gives 1, and Hour2 6 gives 64.
		/// </summary>
		Off = 1,
		Min5 = 2,
		Min10 = 4,
		Min20 = 8,
		Min30 = 16,
		Hour1 = 32,
		Hour2 = 64,
	}

	/// <summary>対応録音機能です。</summary>
	public enum SupportRecFunction : int
	{
		OverWrite = 1,
		Append = 2,
		Insert = 4,
	}

	/// <summary>対応スケジュールです。</summary>
	public enum SupportSchedule : int
	{
		/// <summary>
		/// Evelyday, the first name here, gets 1 (1 &lt;&lt; 0), and each later entry doubles it,
		/// up to Once at 1 &lt;&lt; 11 = 2048.
		/// </summary>
		Evelyday = 1,
		Monday = 2,
		Tuesday = 4,
		Wednesday = 8,
		Thursday = 16,
		Friday = 32,
		Saturday = 64,
		Sunday = 128,
		MonToFri = 256,
		MonToSat = 512,
		Date = 1024,
		Once = 2048,
	}

	/// <summary>対応スライダー種別です。</summary>
	public enum SupportSliderType : int
	{
		TypeA = 1,
		TypeB = 2,
		TypeC = 4,
	}

	/// <summary>対応ストレージフォーマットです。</summary>
	public enum SupportStorageFormat : int
	{
		MP3 = 1,
		WMA = 2,
		AAC = 4,
		RealG2 = 8,
	}

	/// <summary>対応タイミングです。</summary>
	public enum SupportTiming : int
	{
		PowerOn = 1,
		PowerOnAndSleepOut = 2,
	}

	/// <summary>対応USBクラス情報です。</summary>
	public enum SupportUSBClassInf : int
	{
		Vender = 1,
		Storage = 2,
		Audio = 4,
		HID = 8,
	}

	/// <summary>音声モード再生中の対応表示です。</summary>
	public enum SupportVoiceModePlay : int
	{
		/// <summary>
		/// Bits 0 to 11 are 1 &lt;&lt; DispModePlay code, so TIME 11 gives 2048. Bit 15 is the
		/// separate SupportCountDown flag.
		/// </summary>
		PlaybackTime = 1,
		SeekBar = 2,
		FileLength = 4,
		FileName = 8,
		TagInfo = 16,
		RecDate = 32,
		RecTime = 64,
		RecDateTime = 128,
		Comment = 256,
		RemainingRecordingTime = 512,
		Worktype = 1024,
		TIME = 2048,
		SupportCountDown = 32768,
	}

	/// <summary>音声モード録音中の対応表示です。</summary>
	public enum SupportVoiceModeRec : int
	{
		/// <summary>
		/// The flag is 1 &lt;&lt; DispModeRec code: RemainingRecordingTime 3 gives 8.
		/// </summary>
		LevelMeter = 1,
		MemoryBar = 2,
		RecordingTime = 4,
		RemainingRecordingTime = 8,
	}

	/// <summary>対応WOW技術です。</summary>
	public enum SupportWowTechnology : int
	{
		Srs3D = 1,
		TruBass = 2,
		Focus = 4,
	}

	/// <summary>対応エンコーダフォーマットです。</summary>
	public enum SuppotEncoderFormat : int
	{
		/// <summary>
		/// DssLP through DssASP each occupy one bit, from 1 to 16.
		/// </summary>
		DssLP = 1,
		DssSP = 2,
		DssQP = 4,
		DssALP = 8,
		DssASP = 16,
		Wma = 17,
		Wmv = 18,
	}

	/// <summary>ボイスガイダンスの音量です。</summary>
	public enum VoiceGuidVolume : int
	{
		/// <summary>
		/// Plain codes 0 to 2, with no UnSupport value.
		/// </summary>
		Low = 0,
		Middle = 1,
		High = 2,
	}

	/// <summary>WOW技術のパラメータ値です。</summary>
	public enum WowParameter : int
	{
		/// <summary>
		/// Off to High are codes 0 to 3. MusicPlaybackInfo.wowParamList holds three of these
		/// values.
		/// </summary>
		UnSupport = 250,
		Off = 0,
		Low = 1,
		Middle = 2,
		High = 3,
	}
}
