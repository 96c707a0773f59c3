#region Enum

using System;
using System.Collections.Generic;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// Model 名
	/// </summary>
	public enum DeviceModel : int
	{
		/// <summary>
		/// Values appear to combine a family base with a model number, e.g. DS2500 is 0x0400 + 0x03
		/// = 0x0403. Bases 0x0000, 0x0100, 0x0200, 0x0300 and 0x0400 each group the models below
		/// them.
		/// </summary>
		DVR_DS2500 = 0x0400 + 0x03,
		DVR_DS2600 = 0x0400 + 0x04,
		DVR_DS2700 = 0x0400 + 0x05,
		DVR_DS7000 = 0x0000 + 0x03,
		DVR_DS9000 = 0x0000 + 0x07,
		DVR_DS9100 = 0x0000 + 0x08,
		DVR_DS9500 = 0x0000 + 0x06,
		DVR_DS9600 = 0x0000 + 0x09,
		DVR_DS3500 = 0x0000 + 0x04,
		DVR_DS5500 = 0x0000 + 0x05,
		DVR_DS5000 = 0x0000 + 0x01,
		DVR_DS3400 = 0x0000 + 0x02,

		RM_4110 = 0x200 + 0x15,
		RM_4110N = 0x200 + 0x17,
		RM_4100 = 0x200 + 0x14,
		RM_4015 = 0x200 + 0x13,
		RM_4010 = 0x200 + 0x12,
		RM_4010N = 0x200 + 0x16,
		RM_4000 = 0x200 + 0x11, // RecMic
		RM_2300 = 0x200 + 0x01,
		RM_2200 = 0x200 + 0x02,
		RM_2100 = 0x200 + 0x03,
		RM_1200 = 0x200 + 0x04,
		RM_2000 = 0x100 + 0x02,
		RM_1000 = 0x100 + 0x01,

		FS_31H = 0x300 + 0x01,
		FS_28H = 0x300 + 0x02,
		FS_27H = 0x300 + 0x03,

		// Other names the callers give these values
		DS2500 = DVR_DS2500, DS2600 = DVR_DS2600, DS3400 = DVR_DS3400, DS3500 = DVR_DS3500, DS5000 = DVR_DS5000,
		DS5500 = DVR_DS5500, DS7000 = DVR_DS7000, DS9000 = DVR_DS9000, DS9500 = DVR_DS9500,
		DR1200 = RM_1200, DR2100 = RM_2100, DR2200 = RM_2200, DR2300 = RM_2300,
		RM4000P = RM_4000, RM4010P = RM_4010, RM4015P = RM_4015, RM4100S = RM_4100, RM4110S = RM_4110,

		// the names the device settings screens give these values

		DS2400 = DVR_DS2500,

		DS2700 = DVR_DS2700,

		DS9100 = DVR_DS9100,

	}

	/// <summary>
	/// Unknown is 16, so any new kind has to stay below it or the value has to move.
	/// </summary>
	public enum DeviceObjectKind : int
	{
		Device = 0,
		Storage = 1,
		Hid = 2,
		Audio = 4,
		Unknown = 16,

		// Other names the callers give these values
		// (the sections 018 takes for the drives and the system settings of a device guard its storage object)
		DeviceOperation = Storage, System = Storage, STORAGE = Storage, AUDIO_DEVICE = Audio, AudioDeviceObject = Audio,
		// the names the device settings screens give these values: the recorder's settings, its
		// job number and its ODI device all lie in its storage object (storageDev.odiDev.systemInfo)
		DEVICE_CS_LOCAL = Device, DeviceObjectKind_All = Device, system = System, SYSTEM = System,
		StorageDev = Storage, DEVICE_OBJ_SYSTEMINFO = Storage, SYSTEM_INFO = Storage, SystemInfo = Storage,
		DsDev = Storage, JobMaster = Storage, ODI = Storage, OdiDevExclusive = Storage, odiDevice = Storage,
		RemoteObject = Storage, Standalone = Storage,
		VOICE_DEVICE = Audio,
		// the name the Express window gives the object of a recording microphone (hidDev.directrecDev)
		DIRECTREC_DEVICE = Hid,
	}

	/// <summary>
	/// Flag values, so several changes can be combined, e.g. USERID | AUTHORLIST = 0x000A.
	/// </summary>
	[Flags]
	public enum ChangedSetting  : int
	{
		OA_CHANGED_BUTTONCUSTOMIZE		=0x0001,
		OA_CHANGED_USERID				=0x0002,
		OA_CAHNGED_SIO					=0x0004,
		OA_CAHNGED_AUTHORLIST			=0x0008,
		OA_CAHNGED_ACTIVEMEDIA			=0x0010,
		OA_CAHNGED_FOLDERPROPERTY		=0x0020
	};

	/// <summary> 通知 </summary>
	public enum DeviceSettingChangeDVRItem : ushort
	{
		/// <summary> UserID </summary>
		UserID				= 0x0001,
		/// <summary> Folder Name </summary>
		FolderName			= 0x0002,
		/// <summary> DateTime </summary>
		DateTime			= 0x0003,
		/// <summary> DeviceInfo </summary>
		DeviceInfo			= 0x0100,
		/// <summary> RecorderCore情報 </summary>
		RecorderCoreInfo	= 0x0101,
		/// <summary> Display Support情報 </summary>
		DisplaySupportInfo	= 0x0102,
		/// <summary> Playback Support情報 </summary>
		PlaybackSupportInfo	= 0x0103,
		/// <summary> Record Support情報 </summary>
		RecordSupportInfo	= 0x0104,
		/// <summary> Record Voice Guidance </summary>
		RecordVoiceGuidance	= 0x0105,
		/// <summary> Record Icon Data </summary>
		RecordIconData		= 0x0106,
		/// <summary>
		/// The high byte groups the items: 0x00 basic info, 0x01 device support info, 0x02 tables,
		/// 0x03 settings, 0x05 customization.
		/// </summary>
		GeneralMenuInfo		= 0x0201,
		AlarmPlayBackInfo	= 0x0202,
		VoiceGuidanceInfo	= 0x0203,
		VoicePlaybackInfo	= 0x0204,
		VoiceRecordInfo		= 0x0205,
		VoiceDisplayInfo	= 0x0206,
		TimerRecordingInfo	= 0x0207,
		MusicPlaybackInfo	= 0x0208,
		MusicDisplayInfo	= 0x0209,
		/// <summary> コメントテーブル情報 </summary>
		CommentTableInfo	= 0x020A,
		FolderTableInfo		= 0x020B,
		JobDatabaseInfo		= 0x020C,
		AuthorIDTable		= 0x020D,
		WorkTypeIDTable		= 0x020E,
		OptionIDTable		= 0x020F,
		BasicGeneralSetting = 0x0301,
		/// <summary> Playback側基本設定の通知情報 </summary>
		BasicPlaybackSetting= 0x0302,
		/// <summary> Recording側基本設定の通知情報 </summary>
		BasicRecordingSetting=0x0303,
		/// <summary> Display側基本設定の通知情報 </summary>
		BasicDisplaySetting	= 0x0304,
		/// <summary> Advanced GeneralSetting </summary>
		AdvancedGeneralSetting	= 0x0305,
        /// <summary> Security Setting </summary>
        SecuritySetting = 0x0306,
        /// <summary> DictationSetting </summary>
        DictationSetting = 0x0307,
		/// <summary> Job Data List 通知情報 </summary>
		JobDataList			= 0x0308,
		/// <summary> Author Profile List 通知情報 </summary>
		AuthorProfileList	= 0x0309,
		/// <summary> Folder Property List 通知情報 </summary>
		FolderPropertyList	= 0x030A,
		/// <summary> Function Button </summary>
		FunctionButtonSetting = 0x030B,
		/// <summary> Foot Pedal Setting </summary>
		FootPedalSetting = 0x030C,
		/// <summary> Advanced Display Setting </summary>
		AdvancedDisplaySetting	= 0x030e,
		/// <summary> ファンクションカスタマイズ情報 </summary>
		FunctionCustomizeInfo = 0x0501,
		/// <summary> カスタマイズボタン情報 </summary>
		CustomizeButtonInfo = 0x0502,
		/// <summary> フットペダルオペレーション情報 </summary>
		FootPedalOperation = 0x0503,
		/// <summary> オリジナルアイテム名前テーブル情報 </summary>
		OptionItemNameTable = 0x0504,
		/// <summary> 挨拶状メッセージ情報 </summary>
		GreetingMessageTable = 0x0505,
	}

	/// <summary>
	/// Directrec derived from RecMic3  Device　通知
	/// </summary>
	public enum DeviceSettingChangeDirectrecItem : ushort
	{
		/// <summary>
		/// Codes are not contiguous, so they must be matched by value and not used as indexes.
		/// </summary>
		ModelName			= 0x0000,
		FirmwareVersion		= 0x0002,
		UserID				= 0x0005,
		SerialID			= 0x0006,
		SwitchStatus		= 0x000A,
		SwitchForm			= 0x000C,
		BeepSound			= 0x000E,
		ButtonCustomize		= 0x000F,
		/// <summary> ボタンクリックサプレッション情報 </summary>
		ButtonClickSuppression = 0x0010,
	}

	// ============================== Enum =================================
	/// <summary>
	/// 国情報。
	/// </summary>
	public enum Country :int
	{
		/// <summary>
		/// Japan
		/// </summary>
		Japan = 0,
		
		/// <summary>
		/// US
		/// </summary>
		Us = 2,

		/// <summary>
		/// EU
		/// </summary>
		Eu = 3,

		/// <summary>
		/// USEU
		/// </summary>
		UsEu = 1,

		/// <summary>No destination read from the recorder (250, the SDK's unsupported value).</summary>
		UnKnown = 250,
		// the names the device settings screens give these values
		EUROPE = Eu,
	}
	
	/// <summary>
	/// ボタンタイプ
	/// </summary>
	public enum ButtonType : int
	{
		/// <summary>
		/// UnKnown
		/// </summary>
		UnKnown		=250,

		/// <summary>
		/// ButtonType
		/// </summary>
		ButtonType	= 0,
		
		/// <summary>
		/// SliderType
		/// </summary>
		SliderType	= 1,

		/// <summary>041's speech recognition: a push button whose play runs continuous recognition.</summary>
		ContinuousVoiceRecognition = 2,
	}

	/// <summary>
	/// ボタンID
	/// </summary>
	public enum ButtonID : int
	{
		/// <summary>
		/// UnSupport
		/// </summary>
		UnSupport			= 250,

		/// <summary>
		/// STOP ボタン
		/// </summary>
		Stop				= 1,
		
		/// <summary>
		/// PLAY ボタン
		/// </summary>
		Play				= 2,
		
		/// <summary>
		/// Rew ボタン
		/// </summary>
		Rew					= 3,
		
		/// <summary>
		/// F.F ボタン
		/// </summary>
		FF					= 4,
		
		/// <summary>
		/// REC ボタン
		/// </summary>
		Rec					= 5,
		
		/// <summary>
		/// Erase ボタン
		/// </summary>
		Erase				= 6,
		
		/// <summary>
		/// Index ボタン
		/// </summary>
		Index				= 7,
		
		/// <summary>
		/// Menu ボタン
		/// </summary>
		Memu				= 8,
		
		/// <summary>
		/// Folder ボタン
		/// </summary>
		Folder				= 9,
		
		/// <summary>
		/// Display ボタン
		/// </summary>
		Display				= 10,
		
		/// <summary>
		/// New ボタン
		/// </summary>
		New					= 11,
		
		/// <summary>
		/// Rev ボタン
		/// </summary>
		Rev					= 12,
		
		/// <summary>
		/// VolumeDown ボタン
		/// </summary>
		VolumeDown			= 13,

		/// <summary>
		/// VolumeUp ボタン
		/// </summary>
		VolumeUp			= 14,

		/// <summary>
		/// CustumA ボタン
		/// </summary>
		CustomA				= 15,
		
		/// <summary>
		/// CustumB ボタン
		/// </summary>
		CustomB				= 16,
		
		/// <summary>
		/// CustumC ボタン
		/// </summary>
		CustomC				= 20,
		
		/// <summary>
		/// CustumD ボタン
		/// </summary>
		CustomD				= 23,
		
		/// <summary>
		/// CustumE ボタン
		/// </summary>
		CustomE				= 24,
		
		/// <summary>
		/// CustumF ボタン
		/// </summary>
		CustomF				= 27,
		
		/// <summary>
		/// CustumG ボタン
		/// </summary>
		CustomG				= 28,
		
		/// <summary>
		/// CustumH ボタン
		/// </summary>
		CustomH				= 29,

		/// <summary>
		/// Insert ボタン
		/// </summary>
		Insert				= 25,

		/// <summary>
		/// FootSwitch Rew ボタン
		/// </summary>
		FootSwitchRew		= 17,

		/// <summary>
		/// FootSwitch Listen ボタン
		/// </summary>
		FootSwitchListen	= 18,

		/// <summary>
		/// Footswitch F,F ボタン
		/// </summary>
		FootSwitchFF		= 19,

		/// <summary>
		/// Footswitch Top ボタン
		/// </summary>
		FootSwitchTop		= 26,

		/// <summary>
		/// Left Mouse ボタン
		/// </summary>
		MouseL = 21,

		/// <summary>
		/// Right Mouse ボタン
		/// </summary>
		MouseR = 22,

		/// <summary>
		/// Mouse Wheel ボタン
		/// </summary>
		MouseC = 30,
		// the names the device settings screens give these values
		ContrastButtonID = 100,
		// the recorder's programmable buttons F1-F3, which GetFunctionButtonSetting reads as CustomA-C
		E_PRM_1 = CustomA,
		E_PRM_2 = CustomB,
		E_PRM_3 = CustomC,
		F1 = 104,
		F1PressRelease = 105,
		F2 = 106,
		F2PressRelease = 107,
		F3 = 108,
		F3PressRelease = 109,
		FootSwitchRightButtonID = 110,
		FunctionButtonNo1 = 111,
		FunctionButtonNo2 = 112,
		FunctionButtonNo3 = 113,
		PriorityButtonID = 114,
		// the buttons of other microphones that 041's button converter names, which no microphone here
		// has, and the bits it adds to a button for Shift and Ctrl in a button assignment's key (as
		// DirectrecButtonCommand builds it)
		DIRECTREC_BUTTON_1ST_PEDAL = 200, DIRECTREC_BUTTON_MARK, DIRECTREC_BUTTON_BUSY, DIRECTREC_BUTTON_FWD,
		DIRECTREC_BUTTON_RR, DIRECTREC_BUTTON_P1, DIRECTREC_BUTTON_P2, DIRECTREC_BUTTON_P3, DIRECTREC_BUTTON_POWER,
		DIRECTREC_BUTTON_ECM,
		DIRECTREC_REQUEST_SHIFT = 0x00010000, DIRECTREC_REQUEST_CTL = 0x00020000,
	}

	/// <summary>
	/// Button codes count up from ButtonStop at 0x05F8, one above ButtonMessageBase, e.g.
	/// ButtonFolder is 0x05F8 + 8 = 0x0600.
	/// </summary>
	public enum ButtonNotifyButtonKind : int
	{
		//// Status系
		StatusNotify = 0x05F4,
		ButtonMessageBase = 0x05F7,

		////内蔵ボタン
		ButtonStop = 0x05F8,
		ButtonPlay = 0x05F9,
		ButtonRew = 0x05FA,
		ButtonFF = 0x05FB,
		ButtonRec = 0x05FC,
		ButtonErase = 0x05FD,
		ButtonIndex = 0x05FE,
		ButtonMenu = 0x05FF,
		ButtonFolder = 0x0600,
		ButtonDisplay = 0x0601,
		ButtonNew = 0x0602,
		ButtonRev = 0x0603,
		ButtonVolumeDown = 0x0604,
		ButtonVolumeUp = 0x0605,
		ButtonFuncA = 0x0606,
		ButtonFuncB = 0x0607,
		ButtonFootSwitchRew = 0x0608,
		ButtonFootSwitchListen = 0x0609,
		ButtonFootSwitchFF = 0x060A,
		ButtonFuncC = 0x060B,
		ButtonPriority = 0x060C,
		ButtonInsert = 0x060D,
		ButtonMouseL = 0x060E,
		ButtonMouseR = 0x060F,
		ButtonMouseW = 0x0610,
		ButtonScrollDown = 0x0611,
		ButtonScrollUp = 0x0612,
		ButtonApplication = 0x0613,
		ButtonFuncD = 0x0614,
		ButtonFuncE = 0x0615,
		ButtonFuncF = 0x0616,
		ButtonFuncG = 0x0617,
		ButtonFuncH = 0x0618,
		ButtonBarcode = 0x0619,
		ButtonMute = 0x061A,
		ButtonFootSwitchTop = 0x061B,

		// the speech microphone's buttons that 041's speech recognition turns into commands
		Enter = 0x061C,
		GlobalCommand = 0x061D,
		UpArrow = 0x061E,
		DownArrow = 0x061F,
		Volume = 0x0620,
		Zoom = 0x0621,

		// 041's button converter's own messages: no button (as 0 is for Device's button events), and a
		// press it turned into an application command; then the buttons of other recorders and
		// microphones that it names, which no device here reports
		UNKNOWN_BUTTON = 0,
		EV_BUTTON_DVR_COMMAND = 0x0700,
		EV_BUTTON_1ST_PEDAL_PRESSED, EV_BUTTON_MARK_1, EV_BUTTON_BUSY_1, EV_BUTTON_FWD_1, EV_BUTTON_Rr_1,
		EV_BUTTON_P1_PRESSED, EV_BUTTON_P2_PRESSED, EV_BUTTON_P3_PRESSED, EV_BUTTON_POWER_1, EV_BUTTON_ECM_1,
		EV_BUTTON_ECM_1REVERSE, EV_BUTTON_LOCK_1, EV_BUTTON_EXIT_1, EV_BUTTON_Q1_PRESSED,
	}

	/// <summary>
	/// Event 種別
	/// </summary>
	public enum ButtonNotifyEventKind : int
	{
		/// <summary>
		/// none
		/// </summary>
		None				= 0x0,
		
		/// <summary>
		/// push
		/// </summary>
		PushButton			= 0x1,
		
		/// <summary>
		/// release
		/// </summary>
		ReleaseButton		= 0x2,
		
		/// <summary>
		/// state change 開始
		/// </summary>
		StartNotify			= 0x1,
		
		/// <summary>
		/// state change 終了
		/// </summary>
		EndNotify			= 0x0,

		/// <summary>041's transcription window: a push held long (its foot switch's play/stop toggle waits for it).</summary>
		LongPush			= 0x4
	}

	/// <summary>
	///  bit field Flag of BEEP sound Event Type
	/// </summary>
	public enum BeepEventType : int
	{
		/// <summary>
		/// Apart from UnSupport these are single bits, so several events can be combined in one
		/// value.
		/// </summary>
		UnSupport				= 250,
		Error					= 0x001,
		PreEnd					= 0x002,
		ButtonOperation			= 0x004,
		TimeNotification		= 0x008,
		Notification			= 0x010,
		RecordingStartStop		= 0x020,
		// the names the device settings screens give these values (single bits that fit the
		// settings' 16-bit field)
		ALERM_1 = 0x040,
		ALERM_2 = 0x080,
		ALERM_3 = 0x100,
		ALERM_5 = 0x200,
		General = 0x400,
		Important = 0x800,
		KeyInput = 0x1000,
		Notice = Notification,
		Preend = PreEnd,
		RecStartStop = RecordingStartStop,
		Recording = 0x2000,
		TermSign = 0x4000,
	}

	/// <summary>
	/// model Table
	/// </summary>
	public enum DSSMode : int
	{
		/// <summary>
		/// 250 marks an unsupported value here and in most enums in this file, chosen to sit apart
		/// from the real values.
		/// </summary>
		UnSupport	= 250,
		
		/// <summary>
		/// Classic DSS
		/// </summary>
		ClassicDss = 0,
		
		/// <summary>
		/// DSS Pro.
		/// </summary>
		DssPro = 1,
		// the names the device settings screens give these values
		CLASSIC = ClassicDss,
		Classic = ClassicDss,
		DS = 100,
		DS2Mode = 101,
		DS5Mode = 102,
		DSS = ClassicDss,
		DSSOriginal = ClassicDss,
		DSS_Classic = ClassicDss,
		DSS_DICTATION = 103,
		DSS_MODESETTING_DS1 = ClassicDss,
		DSS_MODESETTING_DS2 = DssPro,
		DSS_MODESETTING_UNKNOWN = UnSupport,
		DSS_MODE_DICTATION = 104,
		DSS_PRO = DssPro,
		DSS_Pro = DssPro,
		DSS_WORD = 105,
		Desktop = 106,
		Energy_priority = 107,
		HandHeld = 108,
		OMD_DSS_OFF = 109,
		Off = 110,
		PC = 111,
		PRO = DssPro,
		RecordingOnly = 112,
		SAME_CPM_EARLIER = 113,
		Standard = 114,
		VOLUME = 115,
		dss = ClassicDss,
	}

	/// <summary>
	/// Unknown is -1 for a value that could not be recognized, while UnSupport is 250 when the
	/// model lacks the setting.
	/// </summary>
	public enum AudioRecSense:int
	{
		/// <summary>
		/// UnSpported.
		/// </summary>
		UnSupport			= 250,

		/// <summary>
		/// 不明な値。
		/// </summary>
		Unknown				=  -1,
		
		/// <summary>
		/// ディクテーション
		/// </summary>
		Dictation			= 0,
		
		/// <summary>
		/// Conference is 1, Variable is 2 and Lecture is 4 in the device's numbering; the values
		/// must stay as listed.
		/// </summary>
		Conference			= 1,
		
		Variable			= 2,
		
		/// <summary>
		/// A single value covers both voice recognition and close talk.
		/// </summary>
		VoiceRecognitionOrCloseTalk	= 3,
		
		Lecture				= 4,

		// Other names the callers give these values
		NoSupport = UnSupport, Normal = Dictation, Around = Conference, HighSense = Conference, Auto = Variable,
	}

	/// <summary>
	/// 日付フォーマット
	/// </summary>
	public enum DateFormat	: int
	{
		/// <summary>    unSupported.</summary>
		UnSupport		= 250,

		/// <summary>yyyy/mm/dd</summary>
		ymd	= 0,
		/// <summary>mm/dd/yyyy</summary>
		mdy	= 1,
		/// <summary>dd/mm/yyyy</summary>
		dmy	= 2,
		// the names the device settings screens give these values
		AdFormat = 100,
		DDMMYYYY = dmy,
		DD_MM_YYYY = dmy,
		DMY = dmy,
		DMYValue = dmy,
		DateFormat_ddmmyyyy = dmy,
		DateFormat_mmddyyyy = mdy,
		DateFormat_yyyymmdd = ymd,
		DayMonth = 101,
		DayMonthYear = dmy,
		Dmy = dmy,
		EraFormat = 102,
		ErrorDate = UnSupport,
		INVALID = UnSupport,
		InvalidValue = UnSupport,
		MDY = mdy,
		MDYValue = mdy,
		MMDDYYYY = mdy,
		MM_DD_YYYY = mdy,
		Mdy = mdy,
		MonthDay = 103,
		MonthDayYear = mdy,
		NoDispFormat = 104,
		NotSupported = UnSupport,
		Type0 = ymd,
		Type1 = mdy,
		Type2 = dmy,
		UnSupportedValue = UnSupport,
		YMD = ymd,
		YMDValue = ymd,
		YYYYMMDD = ymd,
		YYYY_MM_DD = ymd,
		YearMonth = 105,
		YearMonthDay = ymd,
		Ymd = ymd,
	}

	/// <summary>
	/// ビープ音モード
	/// </summary>
	public enum BeepSoundSetting : int
	{
		/// <summary>Off</summary>
		Off			= 0x01,
		/// <summary>On</summary>
		On			= 0x02,
		/// <summary>On Volume1</summary>
		Volume1		= 0x04,
		/// <summary>On Volume2</summary>
		Volume2		= 0x08,
		/// <summary>On Volume3</summary>
		Volume3		= 0x10,
		/// <summary>    unSupported.</summary>
		UnSupport	= 250,
		// the names the device settings screens give these values
		EnabledHigh = 32,
		EnabledLow = 64,
		EnabledMiddle = 128,
		EnabledOff = Off,
		Max = 256,
		Sound1 = 512,
		Sound2 = 1024,
		Sound3 = 2048,
		UnSupportedValue = UnSupport,
	}

	/// <summary>
	/// SDKエラーコード（Audioオブジェクトが返すもの）
	/// </summary>
	/// <remarks>
	/// See also : Common/APCmn_DssProApi/AudioSDKErrorCode.h
	/// </remarks>
	public enum AudioSDKErrorCode : uint
	{
		/// <summary> デバイスなし </summary>
		E_OA_NO_DEVICE							= 0x80042101,
		/// <summary> サポート対象外のパラメータを指定 </summary>
		E_OA_UNSUPPORTED_PARAMETER				= 0x80042103,
		/// <summary> サポート対象外のプロパティを指定 </summary>
		E_OA_UNSUPPORTED_PROPERTY				= 0x80042104,
		/// <summary> 一時的にサポート対象外のプロパティです（機器を操作しているため要素が取得できない等） </summary>
		E_OA_TEMPORARILY_UNSUPPORTED			= 0x80042105,
		/// <summary> 仮想デバイス（ノーマルボイスレコーダーモード）で未サポート </summary>
		E_OA_VIRTUAL_DEVICE_UNSUPPORTED			= 0x80042108,
		/// <summary> リモートデバイスでサポートされていない機能 </summary>
		E_OA_REMOTE_DEVICE_UNSUPPORTED			= 0x80042702,
		/// <summary> Firmwareをアップデート中 </summary>
		E_OA_FIRMWARE_UPDATE_IN_PROGRESS		= 0x80042502,
		/// <summary> デバイス通信エラー </summary>
		E_OA_DEVICE_COMMUNICATION_ERROR			= 0x80042200
	}

	/// <summary>
	/// 独自エラーコード(主にサウンドファイル関連のエラー)。
	/// </summary>
	/// <remarks>
	/// See also : Common/APCmn_DssProApi/APSoundFileInstance.hに最新有り。
	/// </remarks>
	enum APErrorCode : uint
	{
		/// <summary>成功</summary>
		S_OK					= 0x0000,
		/// <summary>成功（但し条件付）</summary>
		S_FALSE					= 0x0001,

		/// <summary>中断</summary>
		E_ABORT					= 0x80004004,
		/// <summary>アクセス拒否</summary>
		E_ACCESSDENIED			= 0x80070005,
		/// <summary>未定義なエラー</summary>
		E_FAIL					= 0x80004005,
		/// <summary>無効なハンドル</summary>
		E_HANDLE				= 0x80070006,
		/// <summary>無効な引数</summary>
		E_INVALIDARG			= 0x80070057,
		/// <summary>要求されたインターフェースをサポートしない</summary>
		E_NOINTERFACE			= 0x80004002,
		/// <summary>未実装</summary>
		E_NOTIMPL				= 0x80004001,
		/// <summary>メモリ不足</summary>
		E_OUTOFMEMORY			= 0x8007000E,
		/// <summary>ペンディング中</summary>
        E_PENDING				= 0x8000000A,
		/// <summary>予期しないポインタ</summary>
		E_POINTER				= 0x80004003,
		/// <summary>予期しないエラー</summary>
		E_UNEXPECTED			= 0x8000FFFF,
		/// <summary>パスワードの入力ミス</summary>
		AP_E_INVALID_PASSWORD	= 0xA0001001,
		/// <summary>サポート対象外のファイル形式</summary>
		AP_E_FILE_NOT_SUPPORT	= 0xA0001002,
		/// <summary>ファイルが開けない</summary>
		AP_E_FILE_NOTOPEN		= 0xA0001003,
		/// <summary>既にファイルを開いている</summary>
		AP_E_FILE_OPENING		= 0xA0001004,
		/// <summary>デバイスが未検出</summary>
		AP_E_DEVICE_NOTFOUND	= 0xA0001005,
		/// <summary>デバイスとの連携動作不可能</summary>
		AP_E_NOT_SELECTION		= 0xA0001006,
		/// <summary>DSS形式のファイルでない</summary>
		AP_E_NOT_DSSFILE		= 0xA0001007,
		/// <summary>暗号化ファイルでない</summary>
		AP_E_NOT_ENCRYPTED		= 0xA0001008,
		/// <summary>タイムアウト</summary>
		AP_E_TIMEOUT			= 0xA0001009,
		/// <summary>二重に実行している</summary>
		AP_E_PROCESSING			= 0xA0001010,
		/// <summary>ファイルサイズの上限を超過した</summary>
		AP_E_SIZE_EXCEED		= 0xA0001011
	}

	/// <summary>
	/// Barcode Option Type
	/// </summary>
	public enum BarcodeOption : int
	{
		/// <summary>Unsupport</summary>
		UnSupport	= 250,
		/// <summary>All</summary>
		All			= 0,
		/// <summary>Individual</summary>
		Individual	= 1,
		// the names the device settings screens give these values
		BACODE = 100,
		BarcodeOption_Encode = 101,
		BarcodeOption_Off = 102,
		Batch = 103,
		InputLabel = 104,
		NONE = 105,
		NotUse = 106,
		OFF = 107,
		Off = 108,
		On = 109,
		POPUP_AT_REC_END = 110,
		POPUP_AT_REC_START = 111,
		ReadOnly = 112,
		Single = 113,
		Use = 114,
		playTop = 115,
		stopAction = 116,
	}
	#endregion
}
