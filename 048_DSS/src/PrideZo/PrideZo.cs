/*
 * Declares the numeric codes that configure and report a device's buttons, microphone, recording,
 * power, display, network and file operations. Every enum carries a TypeIdentifier attribute with
 * one shared scope GUID and an identifier of the form "PrideZo.<name>". For COM type equivalence
 * the runtime matches that GUID and identifier string, not the C# name, so editing either string
 * can stop the type matching its counterpart in other assemblies. The enums come in three kinds:
 * plain sequential codes, single-bit values meant for OR-ed masks, and sparse codes. Several enums
 * name an "unsupported" value, but the number differs between them: 0xFA in some and 0x00 in
 * others.
 */
namespace PrideZo
{
   using System.Runtime.InteropServices;

   /// <summary>
   /// Neither member has an initializer, so COMMAND is 0 and FILECOPY is 1. Inserting a new member
   /// above either one renumbers everything after it.
   /// </summary>
   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaFirmwareUpdateMethod")]
   public enum oaFirmwareUpdateMethod
   {
      OA_FIRMWARE_UPDATE_METHOD_COMMAND,
      OA_FIRMWARE_UPDATE_METHOD_FILECOPY
   }

   /// <summary>
   /// This is one of nine enums that use 0xFA as the "unsupported" value. oaMicMotionControl,
   /// oaPowerSaveModes, oaReviewSkip and oaRmButtonMode use 0x00 for that role instead, so no
   /// single constant tests "unsupported" for every enum.
   /// </summary>
   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaFolderVoiceRecognition")]
   public enum oaFolderVoiceRecognition
   {
      OA_AUTO_VOICERECOGNITION_OFF = 0x00,
      OA_AUTO_VOICERECOGNITION_ON = 0x01,
      OA_AUTO_VOICERECOGNITION_UNSUPPORTED = 0xFA
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaFootPedalOperation")]
   public enum oaFootPedalOperation
   {
      /// <summary>
      /// The two values sit next to each other at 0x1E and 0x1F, and there is no zero member. A
      /// default-initialized field therefore holds 0, which names neither operation.
      /// </summary>
      OA_FOOTPEDAL_OPERATION_SHORT_PRESS = 0x1E,

      OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS = 0x1F
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaFunctionButtonMode")]
   public enum oaFunctionButtonMode
   {
      /// <summary>
      /// The codes run from 1 to 5 with no zero member, so default(oaFunctionButtonMode) is
      /// unnamed.
      /// </summary>
      OA_FUNCBUTTON_MODE_NEW = 0x01,

      OA_FUNCBUTTON_MODE_STOP = 0x02,

      OA_FUNCBUTTON_MODE_REC = 0x03,

      OA_FUNCBUTTON_MODE_PLAY = 0x04,

      OA_FUNCBUTTON_MODE_LIST = 0x05
   }

   /// <summary>
   /// Members are declared out of numeric order. Enum.GetValues returns them sorted by value, so
   /// STOP (0x0D) is listed after PLAY (0x0A) and REC (0x0C), not in declaration order.
   /// </summary>
   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaFunctionID")]
   public enum oaFunctionID
   {
      OA_FUNCTIONID_DISABLE = 0x00,
      OA_FUNCTIONID_STOP = 0x0D,
      OA_FUNCTIONID_PLAY = 0x0A,
      OA_FUNCTIONID_REW = 0x0F,
      OA_FUNCTIONID_FF = 0x0B,
      OA_FUNCTIONID_REC = 0x0C,
      OA_FUNCTIONID_NEW = 0x0E,
      OA_FUNCTIONID_REV = 0x09,
      OA_FUNCTIONID_VOLUMEDOWN = 0x10,
      OA_FUNCTIONID_VOLUMEUP = 0x11,
      OA_FUNCTIONID_MUTE = 0x12,

      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_A = 0x33,
      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_B = 0x34,
      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_C = 0x35,
      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_D = 0x36,
      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_E = 0x37,
      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_F = 0x38,
      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_G = 0x39,
      // KeyENvironmentFunctionID
      OA_FUNCTIONID_FUNC_H = 0x3A,
      /// <summary>
      /// FS_REW, FS_LISTEN and FS_FF share the numbers 0x20 to 0x22 with REW, PLAY and FF in
      /// oaHandsFreeFunctionID. Casting between the two enums keeps the number, so 0x20 reads as
      /// FS_REW here and as REW there.
      /// </summary>
      OA_FUNCTIONID_FS_REW = 0x20,
      OA_FUNCTIONID_FS_LISTEN = 0x21,
      OA_FUNCTIONID_FS_FF = 0x22,
      /// <summary>
      /// FS_TOP stands apart at 0x46 and is not next to the other FS_ codes.
      /// </summary>
      OA_FUNCTIONID_FS_TOP = 0x46,
      /// <summary>
      /// The mouse and scroll codes fill 0x28 to 0x2C, and BARCODE continues that run at 0x2D.
      /// </summary>
      OA_FUNCTIONID_MOUSE_L = 0x28,
      OA_FUNCTIONID_MOUSE_R = 0x29,
      OA_FUNCTIONID_MOUSE_WHEEL = 0x2A,
      OA_FUNCTIONID_SCROLLDOWN = 0x2B,
      OA_FUNCTIONID_SCROLLUP = 0x2C,
      /// <summary>
      /// FOLDER through INSERT fill 0x01 to 0x08. With REV and the transport and volume codes
      /// above, every value from 0x00 to 0x12 is used exactly once. The FUNC_ codes (0x33 to 0x3A)
      /// and the codes from 0x20 upward lie outside that range.
      /// </summary>
      OA_FUNCTIONID_FOLDER = 0x01,
      OA_FUNCTIONID_INDEX = 0x02,
      OA_FUNCTIONID_DISPLAY = 0x03,
      OA_FUNCTIONID_PRIORITY = 0x04,
      OA_FUNCTIONID_RECORDINGMODE = 0x05,
      OA_FUNCTIONID_MICSENSE = 0x06,
      OA_FUNCTIONID_VCVA = 0x07,
      OA_FUNCTIONID_INSERT = 0x08,
      OA_FUNCTIONID_BARCODE = 0x2D,
      OA_FUNCTIONID_APPLICATION = 0x32
   }
   //end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaHandsFreeFunctionID")]
   public enum oaHandsFreeFunctionID
   {
      /// <summary>
      /// The codes run without gaps from 0x20 to 0x2A. DISABLE is 0x26, not zero, so
      /// default(oaHandsFreeFunctionID) is 0, which is not a named member.
      /// </summary>
      OA_HANDSFREE_FUNCID_REW = 0x20,
      OA_HANDSFREE_FUNCID_PLAY = 0x21,
      OA_HANDSFREE_FUNCID_FF = 0x22,
      OA_HANDSFREE_FUNCID_REC = 0x23,
      OA_HANDSFREE_FUNCID_STOP = 0x24,
      OA_HANDSFREE_FUNCID_NEW = 0x25,
      OA_HANDSFREE_FUNCID_DISABLE = 0x26,
      OA_HANDSFREE_FUNCID_INSERT = 0x27,
      OA_HANDSFREE_FUNCID_INDEX = 0x28,
      OA_HANDSFREE_FUNCID_PRIORITY = 0x29,
      OA_HANDSFREE_FUNCID_EOF_BOF = 0x2A
   }
   //end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaHandsFreeOperation")]
   public enum oaHandsFreeOperation
   {
      /// <summary>
      /// The 0xFA "unsupported" value sits far from the two real codes, 0 and 1.
      /// </summary>
      OA_HANDSFREE_OPERATION_DICTATION = 0x00,

      OA_HANDSFREE_OPERATION_TRANSCRIPTION = 0x01,

      OA_HANDSFREE_OPERATION_UNSUPPORTED = 0xFA
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaIPAddressAssignment")]
   public enum oaIPAddressAssignment
   {
      /// <summary>
      /// DHCP is 0, so an unset field of this type reads as DHCP.
      /// </summary>
      OA_NETWORK_IPADDRESS_DHCP = 0,
      OA_NETWORK_IPADDRESS_STATIC = 1
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaLanguages")]
   public enum oaLanguages
   {
      /// <summary>
      /// Each language is a single bit, so a set of languages is a bitwise OR. For example, EN | DE
      /// = 0x02 | 0x08 = 0x0A. The enum has no Flags attribute, so calling ToString on that
      /// combination yields "10" rather than the member names.
      /// </summary>
      OA_LANGUAGES_JP = 0x01,

      OA_LANGUAGES_EN = 0x02,

      OA_LANGUAGES_FR = 0x04,

      OA_LANGUAGES_DE = 0x08,

      OA_LANGUAGES_IT = 0x10,

      OA_LANGUAGES_ES = 0x20,

      OA_LANGUAGES_RU = 0x40,

      OA_LANGUAGES_CN = 0x80,

      OA_LANGUAGES_PO = 0x100,

      OA_LANGUAGES_CZ = 0x200,

      OA_LANGUAGES_SW = 0x400,

      OA_LANGUAGES_DA = 0x800,

      OA_LANGUAGES_DU = 0x1000,

      OA_LANGUAGES_BR = 0x2000,

      /// <summary>
      /// TC is the highest of fifteen bits, bits 0 to 14. The full set of languages is 0x7FFF,
      /// which fits in 16 bits.
      /// </summary>
      OA_LANGUAGES_TC = 0x4000
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaLEDColor")]
   public enum oaLEDColor
   {
      /// <summary>
      /// OFF is 0 and each colour is a separate bit. A masked test such as (value &amp;
      /// OA_LEDCOLOR_RED) != 0 is false for OFF.
      /// </summary>
      OA_LEDCOLOR_OFF = 0x00,

      OA_LEDCOLOR_RED = 0x01,

      OA_LEDCOLOR_GREEN = 0x02,

      OA_LEDCOLOR_BLUE = 0x04,

      OA_LEDCOLOR_ORANGE = 0x08,

      OA_LEDCOLOR_YELLOW = 0x10
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaLEDColorOperation")]
   public enum oaLEDColorOperation
   {
      /// <summary>
      /// The real operations are 1 to 3, with 0xFA for "unsupported" and no zero member.
      /// </summary>
      OA_LEDCOLOR_OPERATION_REC_OVERWRITE = 0x01,

      OA_LEDCOLOR_OPERATION_REC_INSERT = 0x02,

      OA_LEDCOLOR_OPERATION_PLAY = 0x03,

      OA_LEDCOLOR_OPERATION_UNSUPPORTED = 0xFA,
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaLightningTime")]
   public enum oaLightningTime
   {
      /// <summary>
      /// The values are positions 0 to 5, not durations. Turning one into seconds needs a lookup,
      /// because 0x02 means 30 seconds, not 2.
      /// </summary>
      OA_LIGHTNING_TIME_5SEC = 0x00,
      OA_LIGHTNING_TIME_10SEC = 0x01,
      OA_LIGHTNING_TIME_30SEC = 0x02,
      OA_LIGHTNING_TIME_1MIN = 0x03,
      OA_LIGHTNING_TIME_2MIN = 0x04,
      OA_LIGHTNING_TIME_5MIN = 0x05,
      OA_LIGHTNING_TIME_UNSUPPORTED = 0xFA
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaLock")]
   public enum oaLock
   {
      /// <summary>
      /// LOCK is declared before UNLOCK but has the larger value. An unset field (0) reads as
      /// UNLOCK.
      /// </summary>
      OA_LOCK_LOCK = 0x01,

      OA_LOCK_UNLOCK = 0x00,

      // Model does not support it.
      OA_LOCK_UNSUPPORTED = 0xFA
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMediaType")]
   public enum oaMediaType
   {
      /// <summary>
      /// CURRENTACTIVE is 0, so a default value selects whichever medium is active rather than a
      /// specific one.
      /// </summary>
      OA_MEDIATYPE_CURRENTACTIVE = 0x00,
      OA_MEDIATYPE_BUILTIN = 0x01,
      OA_MEDIATYPE_REMOVABLE = 0x02
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicFunctionEvent")]
   public enum oaMicFunctionEvent
   {
      /// <summary>
      /// The four mic events are plain sequential codes from 0 to 3, not bits.
      /// </summary>
      OA_MIC_EVENT_TOGGLE = 0x00,
      OA_MIC_EVENT_PUSH_TO_TALK = 0x01,
      OA_MIC_EVENT_MICON = 0x02,
      OA_MIC_EVENT_MICOFF = 0x03
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicMotionControl")]
   public enum oaMicMotionControl
   {
      /// <summary>
      /// Here "unsupported" is 0, so an uninitialized field reads as unsupported rather than OFF.
      /// </summary>
      OA_MICMOTION_UNSUPPORTED = 0x00,
      OA_MICMOTION_OFF = 0x01,
      OA_MICMOTION_AUTO_MUTE = 0x02
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicrophoneMode")]
   public enum oaMicrophoneMode
   {
      /// <summary>
      /// The values are bits 0x01, 0x02 and 0x04. With no zero member, an empty mask has no name.
      /// </summary>
      OA_MICROPHONEMODE_DICTATION1 = 0x01,
      OA_MICROPHONEMODE_DICTATION2 = 0x02,
      OA_MICROPHONEMODE_CONFERENCE = 0x04
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicrophoneSensitivity")]
   public enum oaMicrophoneSensitivity
   {
      /// <summary>
      /// UNKNOWN is 0 and the rest are single bits up to 0x40. A mask of all seven modes is 0x7F,
      /// and 0 doubles as the empty mask.
      /// </summary>
      OA_MICSENSE_UNKNOWN = 0x00,

      OA_MICSENSE_DICTATION = 0x01,

      OA_MICSENSE_CONFERENCE = 0x02,

      OA_MICSENSE_VARIABLE = 0x04,

      OA_MICSENSE_LECTURE = 0x08,

      OA_MICSENSE_CLOSETALK = 0x10,

      OA_MICSENSE_VOICERECOGNITION = 0x20,

      OA_MICSENSE_AUTO = 0x40
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaModifierKey")]
   public enum oaModifierKey
   {
      /// <summary>
      /// The left-hand keys occupy the low four bits and the right-hand keys the high four, so any
      /// combination fits in one byte. For example, LEFT_CTRL | LEFT_SHIFT = 0x03.
      /// </summary>
      OA_MODIFIER_KEY_NONE = 0x00,
      OA_MODIFIER_KEY_LEFT_CTRL = 0x01,
      OA_MODIFIER_KEY_LEFT_SHIFT = 0x02,
      OA_MODIFIER_KEY_LEFT_ALT = 0x04,
      OA_MODIFIER_KEY_LEFT_GUI = 0x08,
      OA_MODIFIER_KEY_RIGHT_CTRL = 0x10,
      OA_MODIFIER_KEY_RIGHT_SHIFT = 0x20,
      OA_MODIFIER_KEY_RIGHT_ALT = 0x40,
      OA_MODIFIER_KEY_RIGHT_GUI = 0x80
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMouseEvent")]
   public enum oaMouseEvent
   {
      /// <summary>
      /// Each mouse event is its own bit, so LEFT | SCROLLUP = 0x09 reports both events in one
      /// value.
      /// </summary>
      OA_MOUSE_EVENT_LEFT = 0x01,
      OA_MOUSE_EVENT_RIGHT = 0x02,
      OA_MOUSE_EVENT_MIDDLE = 0x04,
      OA_MOUSE_EVENT_SCROLLUP = 0x08,
      OA_MOUSE_EVENT_SCROLLDOWN = 0x10
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMultimediaKey")]
   public enum oaMultimediaKey
   {
      /// <summary>
      /// The codes go up to 0x22A, so they need at least 16 bits. Narrowing one to a byte truncates
      /// it: BASS_INCREMENT 0x152 would become 0x52.
      /// </summary>
      OA_MULTIMEDIA_KEY_BRIGHTNESS_INCREMENT = 0x6F,      // $6F
      OA_MULTIMEDIA_KEY_BRIGHTNESS_DECREMENT = 0x70,      // $70
      OA_MULTIMEDIA_KEY_SCAN_NEXT_TRACK = 0xB5,              // $B5
      OA_MULTIMEDIA_KEY_SCAN_PREV_TRACK = 0xB6,              // $B6
      OA_MULTIMEDIA_KEY_STOP = 0xB7,              // $B7
      OA_MULTIMEDIA_KEY_EJECT = 0xB8,              // $B8
      OA_MULTIMEDIA_KEY_PLAY_PAUSE = 0xCD,              // $CD
      OA_MULTIMEDIA_KEY_VOLUME = 0xE0,              // $E0
      OA_MULTIMEDIA_KEY_MUTE = 0xE2,              // $E2
      OA_MULTIMEDIA_KEY_BASS = 0xE3,              // $E3
      OA_MULTIMEDIA_KEY_TREBLE = 0xE4,              // $E4
      OA_MULTIMEDIA_KEY_BASS_BOOST = 0xE5,              // $E5
      OA_MULTIMEDIA_KEY_LOUDNESS = 0xE7,              // $E7
      OA_MULTIMEDIA_KEY_VOLUME_INCREMENT = 0xE9,              // $E9
      OA_MULTIMEDIA_KEY_VOLUME_DECREMENT = 0xEA,              // $EA
      OA_MULTIMEDIA_KEY_BASS_INCREMENT = 0x152,             // $152
      OA_MULTIMEDIA_KEY_BASS_DECREMENT = 0x153,             // $153
      OA_MULTIMEDIA_KEY_AL_CONSUMER_CONTROL_CONFIGURATION = 0x183,             // $183
      OA_MULTIMEDIA_KEY_AL_EMAIL_READER = 0x18A,             // $18A
      OA_MULTIMEDIA_KEY_AL_CALCULATOR = 0x192,             // $192
      OA_MULTIMEDIA_KEY_AL_LOCAL_BROWSER = 0x194,             // $194
      OA_MULTIMEDIA_KEY_AC_SEARCH = 0x221,             // $221
      OA_MULTIMEDIA_KEY_AC_HOME = 0x223,             // $223
      OA_MULTIMEDIA_KEY_AC_BACK = 0x224,             // $224
      OA_MULTIMEDIA_KEY_AC_FORWARD = 0x225,             // $225
      OA_MULTIMEDIA_KEY_AC_STOP = 0x226,             // $226
      OA_MULTIMEDIA_KEY_AC_REFRESH = 0x227,             // $227
      OA_MULTIMEDIA_KEY_AC_BOOKMARKS = 0x22A              // $22A      
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaNetworkSecurityEAPMethod")]
   public enum oaNetworkSecurityEAPMethod
   {
      /// <summary>
      /// The EAP methods are sequential from 0, so the default value selects PEAP.
      /// </summary>
      OA_NETWORK_SECURITY_EAP_PEAP = 0,
      OA_NETWORK_SECURITY_EAP_TLS = 1,
      OA_NETWORK_SECURITY_EAP_TTLS = 2,
      OA_NETWORK_SECURITY_EAP_PWD = 3
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaNetworkSecurityPhase2Auth")]
   public enum oaNetworkSecurityPhase2Auth
   {
      /// <summary>
      /// NONE is 0, so an unset phase-2 value means no inner authentication.
      /// </summary>
      OA_NETWORK_SECURITY_PHASE2_NONE = 0,
      OA_NETWORK_SECURITY_PHASE2_PAP = 1,
      OA_NETWORK_SECURITY_PHASE2_MSCHAP = 2,
      OA_NETWORK_SECURITY_PHASE2_MSCHAPV2 = 3,
      OA_NETWORK_SECURITY_PHASE2_GTC = 4
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaNetworkSecurityType")]
   public enum oaNetworkSecurityType
   {
      /// <summary>
      /// The security types are sequential codes, not bits, so they cannot be combined.
      /// </summary>
      OA_NETWORK_SECURITY_NONE = 0,
      OA_NETWORK_SECURITY_WEP = 1,
      OA_NETWORK_SECURITY_WPA2_PSK = 2,
      OA_NETWORK_SECURITY_IEEE802_1X = 3
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaOperationCode")]
   public enum oaOperationCode
   {
      /// <summary>
      /// The operations run from 1 to 7, while DELETELOCKEDFILE is 0x100. That is above the byte
      /// range, so storage for this type must be wider than eight bits.
      /// </summary>
      OA_OPERATION_CONVERT = 0x01,
      OA_OPERATION_CONVERTANDSEPARATEVERBALCOMMENT = 0x02,
      OA_OPERATION_COPY = 0x03,
      OA_OPERATION_MOVE = 0x04,
      OA_OPERATION_RENAME = 0x05,
      OA_OPERATION_DELETE = 0x06,
      OA_OPERATION_DOWNLOAD = 0x07,
      OA_OPERATION_DELETELOCKEDFILE= 0x100
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaOptionItemInitialValue")]
   public enum oaOptionItemInitialValue
   {
      /// <summary>
      /// DEFAULT is 0, so an unset field reads as DEFAULT. UNSUPPORTED is 0xFA, as in the other
      /// enums that use that sentinel.
      /// </summary>
      OA_OPTIONITEM_INITIALVALUE_DEFAULT = 0x00,
      OA_OPTIONITEM_INITIALVALUE_BLANK = 0x01,
      OA_OPTIONITEM_INITIALVALUE_LASTVALUE = 0x02,
      OA_OPTIONITEM_INITIALVALUE_UNSUPPORTED = 0xFA
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaPINAuthModes")]
   public enum oaPINAuthModes
   {
      /// <summary>
      /// The two modes are 0x01 and 0x02 with no zero member.
      /// </summary>
      OA_PIN_AUTHMODES_POWERON = 0x01,
      OA_PIN_AUTHMODES_POWERON_AND_WAKEUP = 0x02
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaPowerMode")]
   public enum oaPowerMode
   {
      // Setting to low-power mode causes the system to deactivate unnecessay parts and operations and consume less power.
      OA_POWERMODE_STANDARD = 0x00,
      OA_POWERMODE_LOWPOWER = 0x01
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaPowerSaveModes")]
   public enum oaPowerSaveModes
   {
      /// <summary>
      /// OFF is the bit 0x01, not zero, and UNSUPPORTED takes 0 even though it is declared last.
      /// default(oaPowerSaveModes) therefore equals UNSUPPORTED, and an empty mask means the same.
      /// </summary>
      OA_POWER_SAVEMODES_OFF = 0x01,
      OA_POWER_SAVEMODES_5MIN = 0x02,
      OA_POWER_SAVEMODES_10MIN = 0x04,
      OA_POWER_SAVEMODES_20MIN = 0x08,
      OA_POWER_SAVEMODES_30MIN = 0x10,
      OA_POWER_SAVEMODES_1H = 0x20,
      OA_POWER_SAVEMODES_2H = 0x40,
      OA_POWER_SAVEMODES_UNSUPPORTED = 0x00
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaProcessingMode")]
   public enum oaProcessingMode
   {
      /// <summary>
      /// SYNC and ASYNC are 0 and 1, but BATCH jumps to 0x10, so a range check over 0..2 would
      /// reject BATCH.
      /// </summary>
      OA_FILECONTROL_PROCESSING_MODE_SYNC = 0x00,
      OA_FILECONTROL_PROCESSING_MODE_ASYNC = 0x01,
      OA_FILECONTROL_PROCESSING_MODE_BATCH = 0x10,
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaProfileSMTPAuthenticationType")]
   public enum oaProfileSMTPAuthenticationType
   {
      /// <summary>
      /// LOGON is 0 and is the value an unset field holds.
      /// </summary>
      OA_PROFILE_SMTP_AUTHENTICATION_LOGON = 0,
      OA_PROFILE_SMTP_AUTHENTICATION_POP_SMTP = 1
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaProfileSecurityType")]
   public enum oaProfileSecurityType
   {
      /// <summary>
      /// The security options are sequential from 0, so a default value means no security.
      /// </summary>
      OA_PROFILE_SECURITY_NONE = 0,
      OA_PROFILE_SECURITY_SSL_TLS = 1,
      OA_PROFILE_SECURITY_STARTTLS = 2
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaRecButtonMode")]
   public enum oaRecButtonMode
   {
      /// <summary>
      /// SHORT_PRESS is 0 and the default, while UNSUPPORTED uses the 0xFA sentinel.
      /// </summary>
      OA_RECBUTTON_MODE_SHORT_PRESS = 0x00,

      OA_RECBUTTON_MODE_CONTINUOUS_PRESS = 0x01,

      OA_RECBUTTON_MODE_UNSUPPORTED = 0xFA
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaRecordingFormats")]
   public enum oaRecordingFormats
   {
      /// <summary>
      /// The DSS and PCM values are written in hex and the MP3 values in decimal, but together they
      /// are ten consecutive bits, 0x01 to 0x200. The full set of formats is 0x3FF.
      /// </summary>
      OA_RECORDING_FORMATS_DSS_LP = 0x01,

      OA_RECORDING_FORMATS_DSS_SP = 0x02,

      OA_RECORDING_FORMATS_DSS_QP = 0x04,

      OA_RECORDING_FORMATS_PCM_M = 0x08,

      OA_RECORDING_FORMATS_PCM_S = 0x10,

      OA_RECORDING_FORMATS_MP3_128 = 32,
      OA_RECORDING_FORMATS_MP3_192 = 64,
      OA_RECORDING_FORMATS_MP3_256 = 128,
      OA_RECORDING_FORMATS_MP3_320 = 256,
      OA_RECORDING_FORMATS_MP3_64_M = 512
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaRecordingOperations")]
   public enum oaRecordingOperations
   {
      /// <summary>
      /// The three operations are separate bits, so OVERWRITE | INSERT = 0x05 names two operations
      /// at once.
      /// </summary>
      OA_RECORDING_OPERATIONS_OVERWRITE = 0x01,

      OA_RECORDING_OPERATIONS_APPEND = 0x02,

      OA_RECORDING_OPERATIONS_INSERT = 0x04
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaRenameSeparator")]
   public enum oaRenameSeparator
   {
      /// <summary>
      /// The separators are indices from 0 to 4, not characters, so producing the actual separator
      /// needs a mapping.
      /// </summary>
      OA_RENAME_SEPARATOR_NONE = 0,
      OA_RENAME_SEPARATOR_SPACE = 1,
      OA_RENAME_SEPARATOR_HYPHEN = 2,
      OA_RENAME_SEPARATOR_PERIOD = 3,
      OA_RENAME_SEPARATOR_UNDERSCORE = 4
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaReviewSkip")]
   public enum oaReviewSkip
   {
      /// <summary>
      /// SKIP values are bits 0x01 to 0x04 and UNSUPPORTED is 0, which is also the empty mask.
      /// </summary>
      OA_REVIEW_SKIP_1SEC = 0x01,

      OA_REVIEW_SKIP_3SEC = 0x02,

      OA_REVIEW_SKIP_5SEC = 0x04,

      OA_REVIEW_SKIP_UNSUPPORTED = 0x00
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaRmButtonMode")]
   public enum oaRmButtonMode
   {
      /// <summary>
      /// UNSUPPORTED is 0 here, not 0xFA.
      /// </summary>
      OA_BUTTONMODE_UNSUPPORTED = 0x00,
      OA_BUTTONMODE_EVENT = 0x01,
      OA_BUTTONMODE_KEYBOARD = 0x02
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaSendDeleteCondition")]
   public enum oaSendDeleteCondition
   {
      /// <summary>
      /// OFF is 0, and the two other conditions are mutually exclusive codes rather than bits.
      /// </summary>
      OA_SENDDELETE_OFF = 0x00,
      OA_SENDDELETE_AFTER_SEND = 0x01,
      OA_SENDDELETE_AFTER_DAYS = 0x02
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaSignalOutputMethod")]
   public enum oaSignalOutputMethod
   {
      /// <summary>
      /// LONG is 0 and the default, SINGLE is 1 and DOUBLE is 2.
      /// </summary>
      OA_SIGNAL_OUTPUT_METHOD_LONG = 0x00,

      OA_SIGNAL_OUTPUT_METHOD_SINGLE = 0x01,

      OA_SIGNAL_OUTPUT_METHOD_DOUBLE = 0x02
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaSliderTypes")]
   public enum oaSliderTypes
   {
      /// <summary>
      /// The slider types are bits with no zero member, so any combination from 0x01 to 0x07 is
      /// possible.
      /// </summary>
      OA_SLIDER_TYPES_TYPEA = 0x01,

      OA_SLIDER_TYPES_TYPEB = 0x02,

      OA_SLIDER_TYPES_TYPEC = 0x04
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaSplash")]
   public enum oaSplash
   {
      /// <summary>
      /// DEFAULT is 0, CUSTOM is 1 and UNSUPPORTED is 0xFA.
      /// </summary>
      OA_SPLASH_DEFAULT = 0x00,
      OA_SPLASH_CUSTOM = 0x01,
      OA_SPLASH_UNSUPPORTED = 0xFA
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaTimeFormat")]
   public enum oaTimeFormat
   {
      /// <summary>
      /// 12H is 0, so an unset field reads as the 12-hour format, not 24-hour.
      /// </summary>
      OA_TIMEFORMAT_12H = 0x00,
      OA_TIMEFORMAT_24H = 0x01,
      OA_TIMEFORMAT_UNSUPPORTED = 0xFA
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaTrackBallSensitivity")]
   public enum oaTrackBallSensitivity
   {
      /// <summary>
      /// The values rise from 0 (slowest) to 4 (fastest), so ordinary numeric comparison orders the
      /// speeds.
      /// </summary>
      OA_TRACKBALLSENS_SLOWEST = 0, 
	  OA_TRACKBALLSENS_SLOW = 1, 
	  OA_TRACKBALLSENS_STANDARD = 2, 
	  OA_TRACKBALLSENS_FAST = 3,
      OA_TRACKBALLSENS_FASTEST = 4
   }//end enum

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicSettingProfileType")]
   public enum oaMicSettingProfileType
   {
      /// <summary>
      /// The three presets occupy bits 0 to 2 and the five customized profiles bits 16 to 20.
      /// Masking with 0x1F0000 isolates the customized part of a combined value.
      /// </summary>
      OA_MICSETTING_PRESET_SPEECHRECO = 0x01,
      OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO = 0x02, 
	  OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT = 0x04, 
	  OA_MICSETTING_CUSTOMIZED_1 = 0x10000, 
	  OA_MICSETTING_CUSTOMIZED_2 = 0x20000, 
	  OA_MICSETTING_CUSTOMIZED_3 = 0x40000, 
	  OA_MICSETTING_CUSTOMIZED_4 = 0x80000, 
	  OA_MICSETTING_CUSTOMIZED_5 = 0x100000
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicSettingDirectivity")]
   public enum oaMicSettingDirectivity
   {
      /// <summary>
      /// The levels run from 0 to 3 in increasing strength, with OFF as the default.
      /// </summary>
      OA_MICSETTING_DIRECTIVITY_OFF = 0,
      OA_MICSETTING_DIRECTIVITY_LOW = 1, 
	  OA_MICSETTING_DIRECTIVITY_MIDDLE = 2, 
	  OA_MICSETTING_DIRECTIVITY_HIGH = 3
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicSettingNoiseCancel")]
   public enum oaMicSettingNoiseCancel
   {
      /// <summary>
      /// This uses the same 0 to 3 scale as directivity, so numeric order matches strength.
      /// </summary>
      OA_MICSETTING_NOISECANCEL_OFF = 0,
      OA_MICSETTING_NOISECANCEL_LOW = 1,
      OA_MICSETTING_NOISECANCEL_MIDDLE = 2,
      OA_MICSETTING_NOISECANCEL_HIGH = 3
   }

   [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaMicStandDetection")]
   public enum oaMicStandDetection
   {
      /// <summary>
      /// OFF is 0 and AUTO is 1, so detection is off unless it is set.
      /// </summary>
      OA_MICSTAND_DETECT_OFF = 0,

      OA_MICSTAND_DETECT_AUTO = 1
   }//end enum
}//end namespace
