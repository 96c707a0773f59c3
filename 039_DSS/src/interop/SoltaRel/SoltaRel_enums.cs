/*
 * Declares the int-backed enumerations of the interop namespace for device functions, LEDs,
 * microphone, network, recording, power and key or mouse input, so callers pass named values
 * instead of raw numbers. None carries a Flags attribute, so the numbers themselves are what each
 * member means: changing one, or reordering a type whose members take implicit values, changes the
 * number that value carries. Some types use distinct powers of two that can be OR-ed into a mask,
 * others are plain ordinal indexes. The unsupported sentinel is 250 in some types and 0 in others.
 */
namespace interop.SoltaRel
{

	/// <summary>
	/// Members are declared out of numeric order and the values have gaps (0 to 18, 32 to 34, 40 to
	/// 45, 50 to 58, 70), so casting an arbitrary int gives an unnamed value unless it is checked
	/// with Enum.IsDefined.
	/// </summary>
	public enum oaFunctionID
	{
		OA_FUNCTIONID_DISABLE = 0,
		OA_FUNCTIONID_STOP = 13,
		OA_FUNCTIONID_PLAY = 10,
		OA_FUNCTIONID_REW = 15,
		OA_FUNCTIONID_FF = 11,
		OA_FUNCTIONID_REC = 12,
		OA_FUNCTIONID_NEW = 14,
		OA_FUNCTIONID_REV = 9,
		OA_FUNCTIONID_VOLUMEDOWN = 16,
		OA_FUNCTIONID_VOLUMEUP = 17,
		OA_FUNCTIONID_MUTE = 18,
		OA_FUNCTIONID_FUNC_A = 51,
		OA_FUNCTIONID_FUNC_B = 52,
		OA_FUNCTIONID_FUNC_C = 53,
		OA_FUNCTIONID_FUNC_D = 54,
		OA_FUNCTIONID_FUNC_E = 55,
		OA_FUNCTIONID_FUNC_F = 56,
		OA_FUNCTIONID_FUNC_G = 57,
		OA_FUNCTIONID_FUNC_H = 58,
		/// <summary>
		/// These three share 32, 33 and 34 with REW, PLAY and FF of oaHandsFreeFunctionID, so the
		/// two types must not be compared or converted through their raw ints.
		/// </summary>
		OA_FUNCTIONID_FS_REW = 32,
		OA_FUNCTIONID_FS_LISTEN = 33,
		OA_FUNCTIONID_FS_FF = 34,
		OA_FUNCTIONID_FS_TOP = 70,
		OA_FUNCTIONID_MOUSE_L = 40,
		OA_FUNCTIONID_MOUSE_R = 41,
		OA_FUNCTIONID_MOUSE_WHEEL = 42,
		OA_FUNCTIONID_SCROLLDOWN = 43,
		OA_FUNCTIONID_SCROLLUP = 44,
		OA_FUNCTIONID_FOLDER = 1,
		OA_FUNCTIONID_INDEX = 2,
		OA_FUNCTIONID_DISPLAY = 3,
		OA_FUNCTIONID_PRIORITY = 4,
		OA_FUNCTIONID_RECORDINGMODE = 5,
		OA_FUNCTIONID_MICSENSE = 6,
		OA_FUNCTIONID_VCVA = 7,
		OA_FUNCTIONID_INSERT = 8,
		OA_FUNCTIONID_BARCODE = 45,
		OA_FUNCTIONID_APPLICATION = 50,
	}

	/// <summary>
	/// The values run from 32 to 42 with no zero member, so default(oaHandsFreeFunctionID) is an
	/// unnamed 0.
	/// </summary>
	public enum oaHandsFreeFunctionID
	{
		OA_HANDSFREE_FUNCID_REW = 32,
		OA_HANDSFREE_FUNCID_PLAY = 33,
		OA_HANDSFREE_FUNCID_FF = 34,
		OA_HANDSFREE_FUNCID_REC = 35,
		OA_HANDSFREE_FUNCID_STOP = 36,
		OA_HANDSFREE_FUNCID_NEW = 37,
		OA_HANDSFREE_FUNCID_DISABLE = 38,
		OA_HANDSFREE_FUNCID_INSERT = 39,
		OA_HANDSFREE_FUNCID_INDEX = 40,
		OA_HANDSFREE_FUNCID_PRIORITY = 41,
		OA_HANDSFREE_FUNCID_EOF_BOF = 42
	}

	public enum oaHandsFreeOperation
	{
		OA_HANDSFREE_OPERATION_DICTATION = 0,
		OA_HANDSFREE_OPERATION_TRANSCRIPTION = 1,
		/// <summary>
		/// 250 is the unsupported sentinel here and in several later types; test against the member
		/// rather than a literal, because oaPowerSaveModes, oaReviewSkip, oaMicMotionControl and
		/// oaRmButtonMode use 0 instead.
		/// </summary>
		OA_HANDSFREE_OPERATION_UNSUPPORTED = 250
	}

	/// <summary>
	/// Colours after OFF are single bits (1 to 16), so several can be OR-ed, for example RED |
	/// GREEN = 3, while OFF = 0 is the empty mask.
	/// </summary>
	public enum oaLEDColor
	{
		OA_LEDCOLOR_OFF = 0,
		OA_LEDCOLOR_RED = 1,
		OA_LEDCOLOR_GREEN = 2,
		OA_LEDCOLOR_BLUE = 4,
		OA_LEDCOLOR_ORANGE = 8,
		OA_LEDCOLOR_YELLOW = 16
	}

	public enum oaLEDColorOperation
	{
		OA_LEDCOLOR_OPERATION_REC_OVERWRITE = 1,
		OA_LEDCOLOR_OPERATION_REC_INSERT = 2,
		OA_LEDCOLOR_OPERATION_PLAY = 3,
		OA_LEDCOLOR_OPERATION_UNSUPPORTED = 250
	}

	/// <summary>
	/// Values are implicit (DEVICE = 0, COMMAND = 1), so inserting a member above COMMAND would
	/// renumber it.
	/// </summary>
	public enum oaLEDControlMode
	{
		OA_LEDCONTROL_DEVICE,
		OA_LEDCONTROL_COMMAND
	}

	/// <summary>
	/// Fifteen single-bit flags from 1 to 16384, so any set of languages fits in the low 15 bits of
	/// an int, for example EN | DE = 10.
	/// </summary>
	public enum oaLanguages
	{
		OA_LANGUAGES_JP = 1,
		OA_LANGUAGES_EN = 2,
		OA_LANGUAGES_FR = 4,
		OA_LANGUAGES_DE = 8,
		OA_LANGUAGES_IT = 16,
		OA_LANGUAGES_ES = 32,
		OA_LANGUAGES_RU = 64,
		OA_LANGUAGES_CN = 128,
		OA_LANGUAGES_PO = 256,
		OA_LANGUAGES_CZ = 512,
		OA_LANGUAGES_SW = 1024,
		OA_LANGUAGES_DA = 2048,
		OA_LANGUAGES_DU = 4096,
		OA_LANGUAGES_BR = 8192,
		OA_LANGUAGES_TC = 16384
	}

	/// <summary>
	/// The values are ordinal indexes 0 to 5, not durations, so the seconds must never be computed
	/// from the number itself.
	/// </summary>
	public enum oaLightningTime
	{
		OA_LIGHTNING_TIME_5SEC = 0,
		OA_LIGHTNING_TIME_10SEC = 1,
		OA_LIGHTNING_TIME_30SEC = 2,
		OA_LIGHTNING_TIME_1MIN = 3,
		OA_LIGHTNING_TIME_2MIN = 4,
		OA_LIGHTNING_TIME_5MIN = 5,
		OA_LIGHTNING_TIME_UNSUPPORTED = 250
	}

	/// <summary>
	/// UNLOCK is 0 even though LOCK is declared first, so default(oaLock) and an uninitialised
	/// field mean unlocked.
	/// </summary>
	public enum oaLock
	{
		OA_LOCK_LOCK = 1,
		OA_LOCK_UNLOCK = 0,
		OA_LOCK_UNSUPPORTED = 250
	}

	public enum oaMediaType
	{
		OA_MEDIATYPE_CURRENTACTIVE = 0,
		OA_MEDIATYPE_BUILTIN = 1,
		OA_MEDIATYPE_REMOVABLE = 2
	}

	public enum oaMicMotionControl
	{
		/// <summary>
		/// As the first implicit member this is 0, so default(oaMicMotionControl) reads as
		/// unsupported rather than off.
		/// </summary>
		OA_MICMOTION_UNSUPPORTED,
		OA_MICMOTION_OFF,
		OA_MICMOTION_AUTO_MUTE
	}

	public enum oaMicSettingDirectivity
	{
		OA_MICSETTING_DIRECTIVITY_OFF = 0,
		OA_MICSETTING_DIRECTIVITY_LOW = 1,
		OA_MICSETTING_DIRECTIVITY_MIDDLE = 2,
		OA_MICSETTING_DIRECTIVITY_HIGH = 3
	}

	/// <summary>
	/// Implicit values 0 to 3 line up with the explicit OFF to HIGH values of
	/// oaMicSettingDirectivity, but that holds only while the declaration order stays the same.
	/// </summary>
	public enum oaMicSettingNoiseCancel
	{
		OA_MICSETTING_NOISECANCEL_OFF,
		OA_MICSETTING_NOISECANCEL_LOW,
		OA_MICSETTING_NOISECANCEL_MIDDLE,
		OA_MICSETTING_NOISECANCEL_HIGH
	}

	/// <summary>
	/// Presets occupy bits 0 to 2 (1, 2, 4) and customized slots bits 16 to 20 (65536 to 1048576),
	/// and no member is 0, so default(oaMicSettingProfileType) has no name.
	/// </summary>
	public enum oaMicSettingProfileType
	{
		OA_MICSETTING_PRESET_SPEECHRECO = 1,
		OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO = 2,
		OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT = 4,
		OA_MICSETTING_CUSTOMIZED_1 = 65536,
		OA_MICSETTING_CUSTOMIZED_2 = 131072,
		OA_MICSETTING_CUSTOMIZED_3 = 262144,
		OA_MICSETTING_CUSTOMIZED_4 = 524288,
		OA_MICSETTING_CUSTOMIZED_5 = 1048576
	}

	public enum oaMicStandDetection
	{
		OA_MICSTAND_DETECT_OFF = 0,
		OA_MICSTAND_DETECT_AUTO = 1
	}

	public enum oaMicrophoneMode
	{
		OA_MICROPHONEMODE_DICTATION1 = 1,
		OA_MICROPHONEMODE_DICTATION2 = 2,
		OA_MICROPHONEMODE_CONFERENCE = 4
	}

	public enum oaMicrophoneSensitivity
	{
		/// <summary>
		/// UNKNOWN = 0 is the only non-bit value; the rest are single bits 1 to 64.
		/// </summary>
		OA_MICSENSE_UNKNOWN = 0,
		OA_MICSENSE_DICTATION = 1,
		OA_MICSENSE_CONFERENCE = 2,
		OA_MICSENSE_VARIABLE = 4,
		OA_MICSENSE_LECTURE = 8,
		OA_MICSENSE_CLOSETALK = 16,
		OA_MICSENSE_VOICERECOGNITION = 32,
		OA_MICSENSE_AUTO = 64
	}

	public enum oaNetworkSecurityEAPMethod
	{
		OA_NETWORK_SECURITY_EAP_PEAP = 0,
		OA_NETWORK_SECURITY_EAP_TLS = 1,
		OA_NETWORK_SECURITY_EAP_TTLS = 2,
		OA_NETWORK_SECURITY_EAP_PWD = 3
	}

	public enum oaNetworkSecurityPhase2Auth
	{
		OA_NETWORK_SECURITY_PHASE2_NONE = 0,
		OA_NETWORK_SECURITY_PHASE2_PAP = 1,
		OA_NETWORK_SECURITY_PHASE2_MSCHAP = 2,
		OA_NETWORK_SECURITY_PHASE2_MSCHAPV2 = 3,
		OA_NETWORK_SECURITY_PHASE2_GTC = 4
	}

	public enum oaNetworkSecurityType
	{
		OA_NETWORK_SECURITY_NONE = 0,
		OA_NETWORK_SECURITY_WEP = 1,
		OA_NETWORK_SECURITY_WPA2_PSK = 2,
		OA_NETWORK_SECURITY_IEEE802_1X = 3
	}

	public enum oaOptionItemInitialValue
	{
		OA_OPTIONITEM_INITIALVALUE_DEFAULT = 0,
		OA_OPTIONITEM_INITIALVALUE_BLANK = 1,
		OA_OPTIONITEM_INITIALVALUE_LASTVALUE = 2,
		OA_OPTIONITEM_INITIALVALUE_UNSUPPORTED = 250
	}

	public enum oaPINAuthModes
	{
		OA_PIN_AUTHMODES_POWERON = 1,
		OA_PIN_AUTHMODES_POWERON_AND_WAKEUP = 2
	}

	/// <summary>
	/// OFF is 1, not 0, because 0 is taken by UNSUPPORTED, so a zero-initialised value means
	/// unsupported rather than power saving off.
	/// </summary>
	public enum oaPowerSaveModes
	{
		OA_POWER_SAVEMODES_OFF = 1,
		OA_POWER_SAVEMODES_5MIN = 2,
		OA_POWER_SAVEMODES_10MIN = 4,
		OA_POWER_SAVEMODES_20MIN = 8,
		OA_POWER_SAVEMODES_30MIN = 16,
		OA_POWER_SAVEMODES_1H = 32,
		OA_POWER_SAVEMODES_2H = 64,
		OA_POWER_SAVEMODES_UNSUPPORTED = 0
	}

	public enum oaProcessingMode
	{
		OA_FILECONTROL_PROCESSING_MODE_SYNC = 0,
		OA_FILECONTROL_PROCESSING_MODE_ASYNC = 1,
		/// <summary>
		/// BATCH jumps to 16 while SYNC and ASYNC are 0 and 1, so this type cannot be treated as a
		/// contiguous range.
		/// </summary>
		OA_FILECONTROL_PROCESSING_MODE_BATCH = 16
	}

	public enum oaProfileSMTPAuthenticationType
	{
		OA_PROFILE_SMTP_AUTHENTICATION_LOGON = 0,
		OA_PROFILE_SMTP_AUTHENTICATION_POP_SMTP = 1
	}

	public enum oaProfileSecurityType
	{
		OA_PROFILE_SECURITY_NONE = 0,
		OA_PROFILE_SECURITY_SSL_TLS = 1,
		OA_PROFILE_SECURITY_STARTTLS = 2
	}

	public enum oaRecButtonMode
	{
		OA_RECBUTTON_MODE_SHORT_PRESS = 0,
		OA_RECBUTTON_MODE_CONTINUOUS_PRESS = 1,
		OA_RECBUTTON_MODE_UNSUPPORTED = 250
	}

	/// <summary>
	/// Ten single-bit formats from 1 to 512, so a mask of supported formats fits in the low 10
	/// bits, for example DSS_SP | PCM_M = 10.
	/// </summary>
	public enum oaRecordingFormats
	{
		OA_RECORDING_FORMATS_DSS_LP = 1,
		OA_RECORDING_FORMATS_DSS_SP = 2,
		OA_RECORDING_FORMATS_DSS_QP = 4,
		OA_RECORDING_FORMATS_PCM_M = 8,
		OA_RECORDING_FORMATS_PCM_S = 16,
		OA_RECORDING_FORMATS_MP3_128 = 32,
		OA_RECORDING_FORMATS_MP3_192 = 64,
		OA_RECORDING_FORMATS_MP3_256 = 128,
		OA_RECORDING_FORMATS_MP3_320 = 256,
		OA_RECORDING_FORMATS_MP3_64_M = 512
	}

	public enum oaRecordingOperations
	{
		OA_RECORDING_OPERATIONS_OVERWRITE = 1,
		OA_RECORDING_OPERATIONS_APPEND = 2,
		OA_RECORDING_OPERATIONS_INSERT = 4
	}

	public enum oaRenameSeparator
	{
		OA_RENAME_SEPARATOR_NONE = 0,
		OA_RENAME_SEPARATOR_SPACE = 1,
		OA_RENAME_SEPARATOR_HYPHEN = 2,
		OA_RENAME_SEPARATOR_PERIOD = 3,
		OA_RENAME_SEPARATOR_UNDERSCORE = 4
	}

	/// <summary>
	/// UNSUPPORTED is 0 and the skips are bits 1, 2 and 4, so the value is not the number of
	/// seconds: 5SEC is 4.
	/// </summary>
	public enum oaReviewSkip
	{
		OA_REVIEW_SKIP_1SEC = 1,
		OA_REVIEW_SKIP_3SEC = 2,
		OA_REVIEW_SKIP_5SEC = 4,
		OA_REVIEW_SKIP_UNSUPPORTED = 0
	}

	/// <summary>
	/// Unlike oaLEDColor these are ordinal indexes 0 to 6 combining an operation with a colour, so
	/// they must not be OR-ed as bits.
	/// </summary>
	public enum oaRmLEDColor
	{
		OA_RMLEDCOLOR_REC_RED = 0,
		OA_RMLEDCOLOR_REC_GREEN = 1,
		OA_RMLEDCOLOR_REC_BLUE = 2,
		OA_RMLEDCOLOR_INSERT_GREEN = 3,
		OA_RMLEDCOLOR_INSERT_RED = 4,
		OA_RMLEDCOLOR_INSERT_BLUE = 5,
		OA_RMLEDCOLOR_INDEX_BLUE = 6
	}

	public enum oaRmLEDMode
	{
		OA_RM_LEDMODE_OFF = 0,
		OA_RM_LEDMODE_BLINK_SLOWLY = 1,
		OA_RM_LEDMODE_BLINK_QUICKLY = 2,
		OA_RM_LEDMODE_ON = 3
	}

	public enum oaSendDeleteCondition
	{
		OA_SENDDELETE_OFF = 0,
		OA_SENDDELETE_AFTER_SEND = 1,
		OA_SENDDELETE_AFTER_DAYS = 2
	}

	/// <summary>
	/// Types A to C are bits 1, 2 and 4, so several slider types can be held together in one mask.
	/// </summary>
	public enum oaSliderTypes
	{
		OA_SLIDER_TYPES_TYPEA = 1,
		OA_SLIDER_TYPES_TYPEB = 2,
		OA_SLIDER_TYPES_TYPEC = 4
	}

	public enum oaSplash
	{
		OA_SPLASH_DEFAULT = 0,
		OA_SPLASH_CUSTOM = 1,
		OA_SPLASH_UNSUPPORTED = 250
	}

	public enum oaTimeFormat
	{
		OA_TIMEFORMAT_12H = 0,
		OA_TIMEFORMAT_24H = 1,
		OA_TIMEFORMAT_UNSUPPORTED = 250
	}

	public enum oaTrackBallSensitivity
	{
		OA_TRACKBALLSENS_SLOWEST = 0,
		OA_TRACKBALLSENS_SLOW = 1,
		OA_TRACKBALLSENS_STANDARD = 2,
		OA_TRACKBALLSENS_FAST = 3,
		OA_TRACKBALLSENS_FASTEST = 4
	}

	/// <summary>
	/// Seven single-bit modes from 1 to 64, so any combination fits in the low 7 bits.
	/// </summary>
	public enum oaUSBModes
	{
		OA_USB_MODES_MODE1 = 1,
		OA_USB_MODES_MODE2 = 2,
		OA_USB_MODES_MODE3 = 4,
		OA_USB_MODES_MODE4 = 8,
		OA_USB_MODES_MODE5 = 16,
		OA_USB_MODES_MODE6 = 32,
		OA_USB_MODES_MODE7 = 64
	}

	public enum oaWAVConversionSoundQuality
	{
		OA_WAVCONVERSION_SOUNDQUALITY_DEFAULT = 0,
		OA_WAVCONVERSION_SOUNDQUALITY_11kHz_16bit_MONO = 1,
		OA_WAVCONVERSION_SOUNDQUALITY_16kHz_16bit_MONO = 2,
		OA_WAVCONVERSION_SOUNDQUALITY_22kHz_16bit_MONO = 3
	}

	/// <summary>
	/// The enums from here on are the ones that only 048's copy of the type library declared; its
	/// SCPClient calls them.
	/// </summary>
	public enum oaFirmwareUpdateMethod
	{
		OA_FIRMWARE_UPDATE_METHOD_COMMAND = 0,
		OA_FIRMWARE_UPDATE_METHOD_FILECOPY = 1
	}

	public enum oaIPAddressAssignment
	{
		OA_NETWORK_IPADDRESS_DHCP = 0,
		OA_NETWORK_IPADDRESS_STATIC = 1
	}

	public enum oaMicFunctionEvent
	{
		OA_MIC_EVENT_TOGGLE = 0,
		OA_MIC_EVENT_PUSH_TO_TALK = 1,
		OA_MIC_EVENT_MICON = 2,
		OA_MIC_EVENT_MICOFF = 3
	}

	/// <summary>
	/// NONE = 0 plus eight single bits, so any combination of modifiers fits in a byte, for example
	/// LEFT_CTRL | LEFT_SHIFT = 3 and all eight together = 255.
	/// </summary>
	public enum oaModifierKey
	{
		OA_MODIFIER_KEY_NONE = 0,
		OA_MODIFIER_KEY_LEFT_CTRL = 1,
		OA_MODIFIER_KEY_LEFT_SHIFT = 2,
		OA_MODIFIER_KEY_LEFT_ALT = 4,
		OA_MODIFIER_KEY_LEFT_GUI = 8,
		OA_MODIFIER_KEY_RIGHT_CTRL = 16,
		OA_MODIFIER_KEY_RIGHT_SHIFT = 32,
		OA_MODIFIER_KEY_RIGHT_ALT = 64,
		OA_MODIFIER_KEY_RIGHT_GUI = 128
	}

	/// <summary>
	/// Buttons and scroll directions are single bits 1 to 16, so several can be combined in one
	/// value.
	/// </summary>
	public enum oaMouseEvent
	{
		OA_MOUSE_EVENT_LEFT = 1,
		OA_MOUSE_EVENT_RIGHT = 2,
		OA_MOUSE_EVENT_MIDDLE = 4,
		OA_MOUSE_EVENT_SCROLLUP = 8,
		OA_MOUSE_EVENT_SCROLLDOWN = 16
	}

	/// <summary>
	/// Several values exceed 0xFF, up to 0x22A (554), so these codes must not be narrowed to a
	/// byte.
	/// </summary>
	public enum oaMultimediaKey
	{
		OA_MULTIMEDIA_KEY_BRIGHTNESS_INCREMENT = 0x6F,
		OA_MULTIMEDIA_KEY_BRIGHTNESS_DECREMENT = 0x70,
		OA_MULTIMEDIA_KEY_SCAN_NEXT_TRACK = 0xB5,
		OA_MULTIMEDIA_KEY_SCAN_PREV_TRACK = 0xB6,
		OA_MULTIMEDIA_KEY_STOP = 0xB7,
		OA_MULTIMEDIA_KEY_EJECT = 0xB8,
		OA_MULTIMEDIA_KEY_PLAY_PAUSE = 0xCD,
		OA_MULTIMEDIA_KEY_VOLUME = 0xE0,
		OA_MULTIMEDIA_KEY_MUTE = 0xE2,
		OA_MULTIMEDIA_KEY_BASS = 0xE3,
		OA_MULTIMEDIA_KEY_TREBLE = 0xE4,
		OA_MULTIMEDIA_KEY_BASS_BOOST = 0xE5,
		OA_MULTIMEDIA_KEY_LOUDNESS = 0xE7,
		OA_MULTIMEDIA_KEY_VOLUME_INCREMENT = 0xE9,
		OA_MULTIMEDIA_KEY_VOLUME_DECREMENT = 0xEA,
		OA_MULTIMEDIA_KEY_BASS_INCREMENT = 0x152,
		OA_MULTIMEDIA_KEY_BASS_DECREMENT = 0x153,
		OA_MULTIMEDIA_KEY_AL_CONSUMER_CONTROL_CONFIGURATION = 0x183,
		OA_MULTIMEDIA_KEY_AL_EMAIL_READER = 0x18A,
		OA_MULTIMEDIA_KEY_AL_CALCULATOR = 0x192,
		OA_MULTIMEDIA_KEY_AL_LOCAL_BROWSER = 0x194,
		OA_MULTIMEDIA_KEY_AC_SEARCH = 0x221,
		OA_MULTIMEDIA_KEY_AC_HOME = 0x223,
		OA_MULTIMEDIA_KEY_AC_BACK = 0x224,
		OA_MULTIMEDIA_KEY_AC_FORWARD = 0x225,
		OA_MULTIMEDIA_KEY_AC_STOP = 0x226,
		OA_MULTIMEDIA_KEY_AC_REFRESH = 0x227,
		OA_MULTIMEDIA_KEY_AC_BOOKMARKS = 0x22A
	}

	public enum oaPowerMode
	{
		OA_POWERMODE_STANDARD = 0,
		OA_POWERMODE_LOWPOWER = 1
	}

	public enum oaRmButtonMode
	{
		/// <summary>
		/// UNSUPPORTED is 0, so default(oaRmButtonMode) reads as unsupported.
		/// </summary>
		OA_BUTTONMODE_UNSUPPORTED = 0,
		OA_BUTTONMODE_EVENT = 1,
		OA_BUTTONMODE_KEYBOARD = 2
	}

	/// <summary>
	/// Values are ordinal 0 to 2 and are not bits, so LONG is the default for a zero-initialised
	/// value.
	/// </summary>
	public enum oaSignalOutputMethod
	{
		OA_SIGNAL_OUTPUT_METHOD_LONG = 0,
		OA_SIGNAL_OUTPUT_METHOD_SINGLE = 1,
		OA_SIGNAL_OUTPUT_METHOD_DOUBLE = 2
	}
}
