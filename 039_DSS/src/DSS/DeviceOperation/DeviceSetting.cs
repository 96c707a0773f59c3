/*
 * Holds device settings grouped by area, such as general, playback, recording, display, security,
 * dictation, work types, author profiles and folder properties. Each group is a plain data class
 * that implements ICloneable. Many classes also have internal static converters that work in two
 * steps. The first turns a raw numeric code, mostly a single-bit value such as 1, 2, 4 or 8, into
 * one of the program's enums and returns UnSupport for any code it does not know. The second turns
 * that enum into the matching interop.SoltaRel oa* enum and usually throws on a value it cannot
 * map. Callers should check for UnSupport before the second step.
 */
using System;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
	// Get device setting information.
	#region DeviceSettingGetter
	public class OptionItemData : ICloneable
	{
		/// <summary>
		/// Each of the six arrays has ten slots, allocated when the object is built, so every slot
		/// can be written without a null check. Slot i of one array goes with slot i of the others
		/// only if callers fill them that way.
		/// </summary>
		public string[]					labelList					= new string[10];
		public OnOffSetting[]				inputList					= new OnOffSetting[10];
		public InputButtonDefault[]			inputButtonDefaultList		= new InputButtonDefault[10];
		public byte[]						barcordStartDigitsList		= new byte[10];
		public byte[]						barcordStopDigitsList		= new byte[10];
		public string[]					defaultList					= new string[10];
		
		/// <summary>
		/// MemberwiseClone copies only the array references, so each array is cloned again to give
		/// the copy its own storage. Array.Clone is shallow, but strings are immutable and bytes
		/// and OnOffSetting values are copied by value, so changing those slots in either object
		/// does not affect the other.
		/// </summary>
		public object Clone()
		{
			OptionItemData iod										= (OptionItemData)MemberwiseClone();
			iod.labelList												= (string[])labelList.Clone();
			iod.inputList												= (OnOffSetting[])inputList.Clone();
			iod.inputButtonDefaultList									= (InputButtonDefault[])inputButtonDefaultList.Clone();
			iod.barcordStartDigitsList									= (byte[])barcordStartDigitsList.Clone();
			iod.barcordStopDigitsList									= (byte[])barcordStopDigitsList.Clone();
			iod.defaultList											= (string[])defaultList.Clone();
			return iod;  
		}
	}

	/// <summary>
	/// Get basic author info.
	/// </summary>
	public class BasicAuthorInfo : ICloneable
	{
		public string		AuthorID								= "";
		public string[]	folderNameList;

		/// <summary>
		/// MemberwiseClone alone means the copy and the source share the same folderNameList array,
		/// so element changes made through one are seen through the other. AuthorID is a string,
		/// and replacing it in one object does not affect the other.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get basic folder info.
	/// </summary>
	public class BasicFolderInfo : ICloneable
	{
		public string[]	folderNameList;

		/// <summary>
		/// Clones the array only when it exists, so a null folderNameList stays null in the copy
		/// instead of throwing.
		/// </summary>
		public object Clone()
		{
			BasicFolderInfo bfi		= (BasicFolderInfo)MemberwiseClone();
			if( folderNameList != null )
				bfi.folderNameList		= (string[])folderNameList.Clone();
			return bfi;  
		}
	}

	/// <summary>
	/// Get basic general information.
	/// </summary>
	public class BasicGeneralSetting : ICloneable
	{
		public string					authorID									= "";
		public DateTime					clock;
		public byte						priorityLevel;
		public SetModeKind				usbModeSetting;
		public LockSetting				usbModeLockSetting;
		public MediaSetting				activeMediaSetting;
		public LockSetting				activeMediaLockSetting;
		public BeepSoundSetting			beepSoundSetting;
		public LockSetting				beepLockSetting;
		public SleepMode				sleepModeSetting;
		public LockSetting				sleepModeLockSetting;
		public ReviewSkipSetting		reviewSkipSetting;
		public LockSetting				ReviewSkipLockSetting;

		/// <summary>
		/// Reduces the multi-level beep setting to on/off for callers that only need a switch. The
		/// getter maps Off to Off and On or any of Volume1 to Volume3 to On. Any other value,
		/// including UnSupport, reads as UnSupport.
		/// </summary>
		public OnOffSetting beepEnableSetting
		{
			get
			{
				switch( beepSoundSetting )
				{
					case BeepSoundSetting.Off:
						return OnOffSetting.Off;
					case BeepSoundSetting.On:
					case BeepSoundSetting.Volume1:
					case BeepSoundSetting.Volume2:
					case BeepSoundSetting.Volume3:
						return OnOffSetting.On;
					default:
						return OnOffSetting.UnSupport;
				}
			}
			// Writing loses any volume level. For example, if beepSoundSetting is Volume2, reading
			// gives On, and writing that On back stores BeepSoundSetting.On, not Volume2. Any
			// value other than On or Off stores UnSupport.
			set
			{
				switch( value )
				{
					case OnOffSetting.Off:
						beepSoundSetting = BeepSoundSetting.Off;
						break;
					case OnOffSetting.On:
						beepSoundSetting = BeepSoundSetting.On;
						break;
					default:
						beepSoundSetting = BeepSoundSetting.UnSupport;
						break;
				}
			}
		}

		/// <summary>
		/// Maps the raw media code: 1 gives Internal, 2 gives Removal, and any other value,
		/// including 0, gives UnSupport.
		/// </summary>
		internal static MediaSetting ToMediaSetting( byte value )
		{
			MediaSetting retVal;
			switch( value )
			{
				case 1:
					retVal = MediaSetting.Internal;
					break;
				case 2:
					retVal = MediaSetting.Removal;
					break;
				default:
					retVal = MediaSetting.UnSupport;
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Only Internal and Removal have an oa media type. UnSupport, or any other value, falls
		/// out of the switch and reaches the throw, so a value from ToMediaSetting must be checked
		/// before it is passed here.
		/// </summary>
		internal static oaMediaType ToOaMediaType( MediaSetting value )
		{
			switch( value )
			{
				case MediaSetting.Internal:
					return oaMediaType.OA_MEDIATYPE_BUILTIN;
				case MediaSetting.Removal:
					return oaMediaType.OA_MEDIATYPE_REMOVABLE;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		/// <summary>
		/// The raw sleep code is one bit per choice: 1 Off, 2 five minutes, 4 ten, 8 twenty, 16
		/// thirty, 32 one hour and 64 two hours. A value with more than one bit set, such as 6,
		/// matches no case and returns UnSupport.
		/// </summary>
		internal static SleepMode ToSleepMode( byte value )
		{
			switch( value )
			{
				case 1:
					return SleepMode.Off;
				case 2:
					return SleepMode.Min5;
				case 4:
					return SleepMode.Min10;
				case 8:
					return SleepMode.Min20;
				case 16:
					return SleepMode.Min30;
				case 32:
					return SleepMode.Hour1;
				case 64:
					return SleepMode.Hour2;
				default:
					return SleepMode.UnSupport;
			}
		}

		/// <summary>
		/// Unlike most of the oa converters here, this one never throws. UnSupport and any unknown
		/// value map to OA_POWER_SAVEMODES_UNSUPPORTED. For example, raw 8 becomes Min20, which
		/// becomes OA_POWER_SAVEMODES_20MIN.
		/// </summary>
		internal static oaPowerSaveModes ToOaPowerSaveModes( SleepMode value )
		{
			switch( value )
			{
				case SleepMode.Off:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_OFF;
				case SleepMode.Min5:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_5MIN;
				case SleepMode.Min10:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_10MIN;
				case SleepMode.Min20:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_20MIN;
				case SleepMode.Min30:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_30MIN;
				case SleepMode.Hour1:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_1H;
				case SleepMode.Hour2:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_2H;
				default:
					return oaPowerSaveModes.OA_POWER_SAVEMODES_UNSUPPORTED;
			}
		}

		/// <summary>
		/// Every field is a value type or a string, so the shallow copy is enough to make the clone
		/// independent of the source.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get BasicPlaybackSetting.
	/// </summary>
	public class BasicPlaybackSetting : ICloneable
	{
		public byte					volume;
		/// <summary>
		/// Starts On, while the other fields keep their type's default until they are filled in.
		/// </summary>
		public OnOffSetting			cueReviewSoundSetting				= OnOffSetting.On;
		public LockSetting			cueReviewSoundLockSetting;
		public byte					cueReviewSpeedSetting;

		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get BasicRecordingSetting.
	/// </summary>
	public class BasicRecordingSetting : ICloneable
	{
		/// <summary>The version of the recording settings (0: the settings carry none)</summary>
		public uint					version;
		public RecMode				recordingFormatSetting;
		public LockSetting			recordingFormatLockSetting;
		public RecSensitivity		microphoneSensitivitySetting;
		public LockSetting			microphoneSensitivityLockSetting;
		public MicrophoneMode		microphoneModeSetting;
		public LockSetting			microphoneModeLockSetting;
		/// <summary>
		/// The VCVA pair starts at UnSupport, so a setting that is never filled in reads as
		/// unsupported rather than as the enum's zero value.
		/// </summary>
		public OnOffSetting			vcvaModeSetting						= OnOffSetting.UnSupport;
		public LockSetting			vcvaModeLockSetting					= LockSetting.UnSupport;

		/// <summary>
		/// The raw format code is one bit per format. The 512 case, for Mp3_64kbpsMono, appears
		/// before 32 in the switch, but order does not matter because the cases are exact matches.
		/// Combined bits or 0 return UnSupport.
		/// </summary>
		internal static RecMode ToRecMode( ushort value )
		{
			switch( value )
			{
				case 1:
					return RecMode.DssLP;
				case 2:
					return RecMode.DssSP;
				case 4:
					return RecMode.DssQP;
				case 8:
					return RecMode.Pcm44kHz16bitMono;
				case 16:
					return RecMode.Pcm44kHz16bitStereo;
				case 512:
					return RecMode.Mp3_64kbpsMono;
				case 32:
					return RecMode.Mp3_128kbpsStereo;
				case 64:
					return RecMode.Mp3_192kbpsStereo;
				case 128:
					return RecMode.Mp3_256kbpsStereo;
				case 256:
					return RecMode.Mp3_320kbpsStereo;
				default:
					return RecMode.UnSupport;
			}
		}

		/// <summary>
		/// Maps each supported RecMode to the oa recording format. UnSupport throws, so callers
		/// should filter it out after ToRecMode.
		/// </summary>
		internal static oaRecordingFormats ToOaRecordingFormats( RecMode value )
		{
			switch( value )
			{
				case RecMode.DssLP:
					return oaRecordingFormats.OA_RECORDING_FORMATS_DSS_LP;
				case RecMode.DssSP:
					return oaRecordingFormats.OA_RECORDING_FORMATS_DSS_SP;
				case RecMode.DssQP:
					return oaRecordingFormats.OA_RECORDING_FORMATS_DSS_QP;
				case RecMode.Pcm44kHz16bitMono:
					return oaRecordingFormats.OA_RECORDING_FORMATS_PCM_M;
				case RecMode.Pcm44kHz16bitStereo:
					return oaRecordingFormats.OA_RECORDING_FORMATS_PCM_S;
				case RecMode.Mp3_64kbpsMono:
					return oaRecordingFormats.OA_RECORDING_FORMATS_MP3_64_M;
				case RecMode.Mp3_128kbpsStereo:
					return oaRecordingFormats.OA_RECORDING_FORMATS_MP3_128;
				case RecMode.Mp3_192kbpsStereo:
					return oaRecordingFormats.OA_RECORDING_FORMATS_MP3_192;
				case RecMode.Mp3_256kbpsStereo:
					return oaRecordingFormats.OA_RECORDING_FORMATS_MP3_256;
				case RecMode.Mp3_320kbpsStereo:
					return oaRecordingFormats.OA_RECORDING_FORMATS_MP3_320;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		/// <summary>
		/// Two raw codes lead to Dictation. For example, both 1 and 64 return
		/// RecSensitivity.Dictation and then OA_MICSENSE_DICTATION, so the original code cannot be
		/// recovered from the enum. Codes 4 and 32 are not listed and return UnSupport.
		/// </summary>
		internal static RecSensitivity ToRecSensitivity( byte value )
		{
			switch( value )
			{
				case 1:
					return RecSensitivity.Dictation;
				case 2:
					return RecSensitivity.Conference;
				case 8:
					return RecSensitivity.Lecture;
				case 16:
					return RecSensitivity.CloseTalk;
				case 64:
					return RecSensitivity.Dictation;
				default:
					return RecSensitivity.UnSupport;
			}
		}

		/// <summary>
		/// Accepts only the four named sensitivities. UnSupport throws.
		/// </summary>
		internal static oaMicrophoneSensitivity ToOaMicrophoneSensitivity( RecSensitivity value )
		{
			switch( value )
			{
				case RecSensitivity.Dictation:
					return oaMicrophoneSensitivity.OA_MICSENSE_DICTATION;
				case RecSensitivity.Conference:
					return oaMicrophoneSensitivity.OA_MICSENSE_CONFERENCE;
				case RecSensitivity.Lecture:
					return oaMicrophoneSensitivity.OA_MICSENSE_LECTURE;
				case RecSensitivity.CloseTalk:
					return oaMicrophoneSensitivity.OA_MICSENSE_CLOSETALK;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		/// <summary>
		/// All fields are value types, so the shallow copy gives an independent clone.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get BasicDisplaySetting.
	/// </summary>
	public class BasicDisplaySetting : ICloneable
	{
		public OnOffSetting				backlightSetting;
		public LockSetting				backlightLockSetting;
		public OnOffSetting				ledModeSetting;
		public LockSetting				ledModeLockSetting;
		public byte						contrastSetting;
		public LockSetting				contrastLockSetting;
		public DateFormat				dateFormatSetting;
		public LockSetting				dateFormatLockSetting;
		public TimeFormat				timeFormatSetting;
		public LockSetting				timeFormatLockSetting;
		public LanguageSetting			language;
		public LockSetting				languageLockSetting;
		public LightingTimeSetting		lightingTimeSetting;
		public LockSetting				lightingTimeLockSetting;
		public DimLightTimeSetting		dimLightTimeSetting;
		public LockSetting				dimLightTimeLockSetting;
		public byte						brightnessSetting;
		public LockSetting				brightnessLockSetting;

		/// <summary>
		/// Unlike the other oa converters, an unmapped value such as UnSupport does not throw. It
		/// falls through to the final return and becomes OA_LANGUAGES_EN, so an unknown language is
		/// sent as English.
		/// </summary>
		internal static oaLanguages ToOaLanguages( LanguageSetting value )
		{
			switch( value )
			{
				case LanguageSetting.Japanese:
					return oaLanguages.OA_LANGUAGES_JP;
				case LanguageSetting.English:
					return oaLanguages.OA_LANGUAGES_EN;
				case LanguageSetting.French:
					return oaLanguages.OA_LANGUAGES_FR;
				case LanguageSetting.German:
					return oaLanguages.OA_LANGUAGES_DE;
				case LanguageSetting.Italian:
					return oaLanguages.OA_LANGUAGES_IT;
				case LanguageSetting.Spanish:
					return oaLanguages.OA_LANGUAGES_ES;
				case LanguageSetting.Russian:
					return oaLanguages.OA_LANGUAGES_RU;
				case LanguageSetting.Chinese:
					return oaLanguages.OA_LANGUAGES_CN;
				case LanguageSetting.Polish:
					return oaLanguages.OA_LANGUAGES_PO;
				case LanguageSetting.Czech:
					return oaLanguages.OA_LANGUAGES_CZ;
				case LanguageSetting.Swedish:
					return oaLanguages.OA_LANGUAGES_SW;
				case LanguageSetting.Danish:
					return oaLanguages.OA_LANGUAGES_DA;
				case LanguageSetting.Dutch:
					return oaLanguages.OA_LANGUAGES_DU;
				case LanguageSetting.Brazilian:
					return oaLanguages.OA_LANGUAGES_BR;
				default:
					break;
			}
			return oaLanguages.OA_LANGUAGES_EN;
		}

		/// <summary>
		/// The raw language code is one bit per language, from 1 (Japanese) up to 8192 (Brazilian).
		/// </summary>
		internal static LanguageSetting ToLanguageSetting( ushort value )
		{
			switch( value )
			{
				case 1:
					return LanguageSetting.Japanese;
				case 2:
					return LanguageSetting.English;
				case 4:
					return LanguageSetting.French;
				case 8:
					return LanguageSetting.German;
				case 16:
					return LanguageSetting.Italian;
				case 32:
					return LanguageSetting.Spanish;
				case 64:
					return LanguageSetting.Russian;
				case 128:
				// Both 128 and 16384 map to Chinese. Once converted to LanguageSetting and then to
				// oaLanguages, both become OA_LANGUAGES_CN.
				case 16384:
					return LanguageSetting.Chinese;
				case 256:
					return LanguageSetting.Polish;
				case 512:
					return LanguageSetting.Czech;
				case 1024:
					return LanguageSetting.Swedish;
				case 2048:
					return LanguageSetting.Danish;
				case 4096:
					return LanguageSetting.Dutch;
				case 8192:
					return LanguageSetting.Brazilian;
				default:
					return LanguageSetting.UnSupport;
			}
		}

		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get AdvancedGeneralSetting.
	/// </summary>
	public class AdvancedGeneralSetting : ICloneable
	{
		public ushort				beepEventTypeSetting;
		public LockSetting			beepEventTypeLockSetting;
		public OnOffSetting			slideSwitchGuideSetting;
		public LockSetting			slideSwitchGuideLockSetting;
		public EnableSetting		enableRemovableMedia;
		public LockSetting			enableRemovableMediaLockSetting;
		public LockSetting			permissionLockSetting;
		public EditFlag				fileDeletePermissionSetting;
		public EditFlag				menuSetPermissionSetting;
		public EditFlag				rewSetPermissionSetting;
		public SplashMessage		splashMessageSetting;
		public LockSetting			splashMessageLockSetting;
		/// <summary>
		/// Starts as an empty string rather than null, so it can be read before it is set.
		/// splashMessageSize is a separate field and is not derived from this string anywhere in
		/// this class.
		/// </summary>
		public string				splashMessageStr					= "";
		public ushort				splashMessageSize;

		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get AdvancedDisplaySetting.
	/// </summary>
	public class AdvancedDisplaySetting : ICloneable
	{
		/// <summary>
		/// Every display-area, LED and file-information field starts at UnSupport, so a field that
		/// is never filled in reads as unsupported.
		/// </summary>
		public DisplayAreaSetting	upperAreaSetting					= DisplayAreaSetting.UnSupport;
		public LockSetting			upperAreaLockSetting				= LockSetting.UnSupport;
		public DisplayAreaSetting	middleAreaSetting					= DisplayAreaSetting.UnSupport;
		public LockSetting			middleAreaLockSetting				= LockSetting.UnSupport;
		public DisplayAreaSetting	lowerAreaSetting					= DisplayAreaSetting.UnSupport;
		public LockSetting			lowerAreaLockSetting				= LockSetting.UnSupport;
		public LedColor				LedColorOverwriteRec				= LedColor.UnSupport;
		public LedColor				LedColorInsertRec					= LedColor.UnSupport;
		public LedColor				LedColorPlay						= LedColor.UnSupport;
		public LockSetting			LedColorLockSetting					= LockSetting.UnSupport;
		public FileInformationSetting	fileInformationSetting			= FileInformationSetting.UnSupport;
		public LockSetting				fileInformationLockSetting		= LockSetting.UnSupport;

		/// <summary>
		/// 0 is the code for Off, and colours are single bits: 1 red, 2 green, 4 blue, 8 orange and
		/// 16 yellow. Any other value, such as 3, returns UnSupport.
		/// </summary>
		internal static LedColor ToLedColor( byte value )
		{
			switch( value )
			{
				case 0:
					return LedColor.Off;
				case 1:
					return LedColor.Red;
				case 2:
					return LedColor.Green;
				case 4:
					return LedColor.Blue;
				case 8:
					return LedColor.Orange;
				case 16:
					return LedColor.Yellow;
				default:
					return LedColor.UnSupport;
			}
		}

		/// <summary>
		/// Off and the five colours map directly. UnSupport throws, so a value read as UnSupport
		/// must not be passed on.
		/// </summary>
		internal static oaLEDColor ToOaLEDColor( LedColor value )
		{
			switch( value )
			{
				case LedColor.Off:
					return oaLEDColor.OA_LEDCOLOR_OFF;
				case LedColor.Red:
					return oaLEDColor.OA_LEDCOLOR_RED;
				case LedColor.Green:
					return oaLEDColor.OA_LEDCOLOR_GREEN;
				case LedColor.Blue:
					return oaLEDColor.OA_LEDCOLOR_BLUE;
				case LedColor.Orange:
					return oaLEDColor.OA_LEDCOLOR_ORANGE;
				case LedColor.Yellow:
					return oaLEDColor.OA_LEDCOLOR_YELLOW;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get SecuritySetting.
	/// </summary>
	public class SecuritySetting : ICloneable
	{
		public LockSetting			pinCodeLockSettng;
		public LockSetting			authenticationLockSetting;
		public OnOffSetting			supportPINAuthentication;
		public Timing				pinAuthenticationTiming;
		public byte					pinAuthenticationCount;
		public OnOffSetting			enableUINUnlock;
		public LockSetting			dataLossPreventionLockSetting;
		public OnOffSetting			enableReadOnlyMode;

		/// <summary>
		/// Raw 1 means PIN check at power-on only, 2 means at power-on and on leaving sleep, and
		/// anything else is UnSupport.
		/// </summary>
		internal static Timing ToTiming( byte value )
		{
			switch( value )
			{
				case 1:
					return Timing.PowerOn;
				case 2:
					return Timing.PowerOnAndSleepOut;
				default:
					return Timing.UnSupport;
			}
		}

		/// <summary>
		/// UnSupport, or any value outside the two timings, reaches the throw.
		/// </summary>
		internal static oaPINAuthModes ToOaPINAuthModes( Timing value )
		{
			switch( value )
			{
				case Timing.PowerOn:
					return oaPINAuthModes.OA_PIN_AUTHMODES_POWERON;
				case Timing.PowerOnAndSleepOut:
					return oaPINAuthModes.OA_PIN_AUTHMODES_POWERON_AND_WAKEUP;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get DictationSetting.
	/// </summary>
	public class DictationSetting : ICloneable
	{
		public DSSMode				dssModeSetting;
		public LockSetting			dssModeLockSetting;
		public RecFunction			recordingModeSetting;
		public LockSetting			recordingModeLockSetting;
		public DownloadSetting		downloadFileSetting;
		public LockSetting			downloadFileLockSetting;

		/// <summary>
		/// Raw 1 is ClassicDss, 2 is DssPro, and anything else, including 0, is UnSupport.
		/// </summary>
		internal static DSSMode ToDSSMode( byte value )
		{
			switch( value )
			{
				case 1:
					return DSSMode.ClassicDss;
				case 2:
					return DSSMode.DssPro;
				default:
					return DSSMode.UnSupport;
			}
		}

		/// <summary>
		/// Throws for UnSupport, so DSS mode must be checked before conversion.
		/// </summary>
		internal static oaDSSModes ToOaDSSModes( DSSMode value )
		{
			switch( value )
			{
				case DSSMode.ClassicDss:
					return oaDSSModes.OA_DSS_MODES_DSS;
				case DSSMode.DssPro:
					return oaDSSModes.OA_DSS_MODES_DSS_PRO;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		/// <summary>
		/// Raw codes are bits: 1 overwrite, 2 append and 4 insert. Combinations such as 3 return
		/// UnSupport.
		/// </summary>
		internal static RecFunction ToRecFunction( byte value )
		{
			switch( value )
			{
				case 1:
					return RecFunction.OverWrite;
				case 2:
					return RecFunction.Append;
				case 4:
					return RecFunction.Insert;
				default:
					return RecFunction.UnSupport;
			}
		}

		/// <summary>
		/// Only the three recording operations map. Anything else throws.
		/// </summary>
		internal static oaRecordingOperations ToOaRecordingOperations( RecFunction value )
		{
			switch( value )
			{
				case RecFunction.OverWrite:
					return oaRecordingOperations.OA_RECORDING_OPERATIONS_OVERWRITE;
				case RecFunction.Append:
					return oaRecordingOperations.OA_RECORDING_OPERATIONS_APPEND;
				case RecFunction.Insert:
					return oaRecordingOperations.OA_RECORDING_OPERATIONS_INSERT;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		/// <summary>
		/// Raw 1 means all files, 2 means EOL files, and anything else is UnSupport.
		/// </summary>
		internal static DownloadSetting ToDownloadSetting( byte value )
		{
			switch( value )
			{
				case 1:
					return DownloadSetting.AllFiles;
				case 2:
					return DownloadSetting.EOLFiles;
				default:
					return DownloadSetting.UnSupport;
			}
		}

		/// <summary>
		/// EOLFiles maps to OA_DOWNLOAD_FILETYPES_FIHISHED, the constant's own spelling. UnSupport
		/// throws.
		/// </summary>
		internal static oaDownloadFileTypes ToOaDownloadFileTypes( DownloadSetting value )
		{
			switch( value )
			{
				case DownloadSetting.AllFiles:
					return oaDownloadFileTypes.OA_DOWNLOAD_FILETYPES_ALL;
				case DownloadSetting.EOLFiles:
					return oaDownloadFileTypes.OA_DOWNLOAD_FILETYPES_FIHISHED;
				default:
					break;
			}
			throw new Exception( string.Format( "Invalid value=[{0}]",value.ToString() ) );
		}

		public object Clone()
		{
			return MemberwiseClone();  
		}
	}

	/// <summary>
	/// Get WorkTypeList.
	/// </summary>
	public class WorkTypeList : ICloneable
	{
		/// <summary>
		/// Starts at noActiveWorkTypeListNumber (0xffff, which is 65535), the value this class uses
		/// for no active list. C# allows the constant to be declared below the field that uses it.
		/// </summary>
		public ushort				activeWorkTypeList					= noActiveWorkTypeListNumber;
		public OnOffSetting			promptSetting;
		public LockSetting			promptLockSetting;
		public ushort				maxWorkTypeList;
		public ushort				workTypeListEntry;
		public LockSetting			workTypeLockSetting;
		public string[]				workTypeNameList;
		public BarcodeOption[]		barcodeOptionList;
		public OptionItemData[]		optionItemDataList;
		public const ushort			noActiveWorkTypeListNumber			= 0xffff;

		/// <summary>
		/// The copy gets its own arrays, but Array.Clone is shallow, so optionItemDataList's
		/// elements are still the same OptionItemData objects in both. To make them independent,
		/// each element's Clone would also have to be called. Arrays that are null stay null.
		/// </summary>
		public object Clone()
		{
			WorkTypeList wtl										= (WorkTypeList)MemberwiseClone();
			if( workTypeNameList != null )
				wtl.workTypeNameList									= (string[])workTypeNameList.Clone();
			if( barcodeOptionList != null )
				wtl.barcodeOptionList								= (BarcodeOption[])barcodeOptionList.Clone();
			if( optionItemDataList != null )
				wtl.optionItemDataList								= (OptionItemData[])optionItemDataList.Clone();
			return wtl;  
		}
	}

	/// <summary>
	/// Get AuthorProfileList.
	/// </summary>
	public class AuthorProfileList : ICloneable
	{
		/// <summary>
		/// Like the work-type list, 0xffff stands for no active author profile.
		/// </summary>
		public ushort				activeAuthorProfileList				= noActiveAuthorProfileListNumber;
		public OnOffSetting			promptSetting;
		public OnOffSetting			enableFilterSetting;
		public LockSetting			promptLockSetting;
		public ushort				numOfMaxAuthorProfileList;
		public ushort				numOfAuthorProfileList;
		public LockSetting			authorProfileLockSetting;
		public string[]				authorIDList;
		public byte[]				priorityLevelList;
		public const ushort			noActiveAuthorProfileListNumber		= 0xffff;

		/// <summary>
		/// Each non-null array gets its own copy. Strings and bytes are immutable or copied by
		/// value, so after this the two objects do not share any editable state.
		/// </summary>
		public object Clone()
		{
			AuthorProfileList apl									= (AuthorProfileList)MemberwiseClone();
			if( authorIDList != null )
				apl.authorIDList										= (string[])authorIDList.Clone();
			if( priorityLevelList != null )
				apl.priorityLevelList								= (byte[])priorityLevelList.Clone();
			return apl;  
		}
	}

	/// <summary>
	/// Get FolderPropertyList.
	/// </summary>
	public class FolderPropertyList : ICloneable
	{
		public ushort				numOfEntry;
		public EnableSetting[]		folderPropertyList;
		public LockSetting[]		folderPropertyLockSettingList;
		public string[]			folderNameList;
		/// <summary>
		/// Held as int rather than ushort so that noAssignedWorktype (-1) can be stored next to
		/// real indexes.
		/// </summary>
		public int[]				assignedWorkTypeList;
		public const int			noAssignedWorktype					= -1;
		public LockSetting[]		deleteLockFlgList;
		public OnOffSetting[]		encryptionflgList;
		public EncryptionFormat[]	encryptionFormatList;
		public string[]			encryptionPasswardList;
		public VoiceRecognitionSetting[]	voiceRecognitionPropertyList;

		/// <summary>
		/// Each listed array is cloned only when it is not null, so a list left unset stays null in
		/// the copy. Every element type copied here is an enum, int or string, so the cloned arrays
		/// can be edited without changing the source.
		/// </summary>
		public object Clone()
		{
			FolderPropertyList fpl									= (FolderPropertyList)MemberwiseClone();
			if( folderNameList != null )
				fpl.folderNameList									= (string[])folderNameList.Clone();
			if( folderPropertyList != null )
				fpl.folderPropertyList								= (EnableSetting[])folderPropertyList.Clone();
			if( folderPropertyLockSettingList != null )
				fpl.folderPropertyLockSettingList						= (LockSetting[])folderPropertyLockSettingList.Clone();
			if( assignedWorkTypeList != null )
				fpl.assignedWorkTypeList								= (int[])assignedWorkTypeList.Clone();
			if( deleteLockFlgList != null )
				fpl.deleteLockFlgList								= (LockSetting[])deleteLockFlgList.Clone();
			if( encryptionflgList != null )
				fpl.encryptionflgList								= (OnOffSetting[])encryptionflgList.Clone();
			if( encryptionPasswardList != null )
				fpl.encryptionPasswardList							= (string[])encryptionPasswardList.Clone();
			if( voiceRecognitionPropertyList!=null )
				fpl.voiceRecognitionPropertyList						= (VoiceRecognitionSetting[])voiceRecognitionPropertyList.Clone();
			return fpl;  
		}
	}

	#endregion
}
