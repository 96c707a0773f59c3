/*
 * Translates between the COM device SDK's types and the text and short codes this client works
 * with. COM failures become readable text, either directly through GetOlySDKResultHumanReadable or
 * through WrapException, which runs an action and returns the resulting error string and exception
 * instead of letting the exception escape. Enum settings are turned into short string codes
 * through per-type maps. InitTypedicts gathers these maps into the shared enumDicts table on first
 * use, and EncodeMetavalue, ToMetavalue and LookupMetavalue use that table to encode a value or to
 * decode a code back, throwing InvalidDeviceProfileKeyException for an unknown code. Separate
 * ToDisplayString overloads produce UI labels, GetDeviceModel maps device names to OlyDeviceModel,
 * and Advanced_AllSettings_Lock applies one lock state to every lock setting it lists, skipping
 * any setting that fails.
 */
using interop.SoltaRel;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using System.Collections.Generic;

namespace SCPClient.Util
{
    /// <summary>
    /// A static holder for extension methods whose only mutable state is enumDicts, which is filled
    /// lazily. The code maps are public readonly fields, so callers may read them directly.
    /// Readonly fixes only the reference: entries could still be changed through Add or the
    /// indexer, and such changes would affect every encode and decode in the program.
    /// </summary>
    internal static class OlyAudComExtensions
    {
        /// <summary>
        /// Extension on a raw integer result code of the kind WrapException takes from
        /// COMException.ErrorCode. The result is eight lowercase hex digits, a colon and a meaning.
        /// The meaning is the ErrorMeaning text when the value is defined in OlySDKResult, and a
        /// fixed unknown-error text otherwise. Because the code is printed either way, a log line
        /// still identifies the exact result when the meaning is generic.
        /// </summary>
        public static string GetOlySDKResultHumanReadable(this int errcode)
        {
            // The int is reinterpreted as uint before the lookup, with no range check, so both the
            // check and the hex output see the same 32-bit pattern. For example, -1 becomes
            // 4294967295, which prints as ffffffff.
            if (typeof(OlySDKResult).IsEnumDefined((uint)errcode))
            {
                OlySDKResult errEnum = (OlySDKResult)errcode;
                // Casting back to uint for formatting makes x8 print the full 32-bit pattern,
                // zero-padded to eight digits. A value of 5 would print as 00000005 followed by
                // its meaning.
                return string.Format("{0:x8}: {1}", (uint)errEnum, errEnum.ErrorMeaning());
            }
            else
            {
                // Reached for any value that OlySDKResult does not define. An undefined value of
                // 255, for instance, yields "000000ff: unknown COM error", and ErrorMeaning is not
                // consulted.
                return string.Format("{0:x8}: unknown COM error", (uint)errcode);
            }
        }

        /// <summary>
        /// Maps each listed OlySDKResult member to a fixed English sentence for logs and error
        /// strings. Members that the enum defines but that have no case here still get a string
        /// from the default branch. Every path returns a string, so this method never throws.
        /// </summary>
        public static string ErrorMeaning(this OlySDKResult err)
        {
            switch (err)
            {
                case OlySDKResult.E_OA_WIN32_ERR:
                   return "Win32 API Error occured";

                case OlySDKResult.E_OA_INTERNAL_ERROR:
                    return "An unknown internal error occured in the AudioSDK";

                case OlySDKResult.E_OA_SEQUENTIAL_ERROR:
                   return "Invalid method call order";

                case OlySDKResult.E_OA_NO_DEVICE:
                   return "Tried to interface with an unplugged device";

                case OlySDKResult.E_OA_ALREADY_TERMINATED:
                   return "Tried to interface with a terminated device connection";

                case OlySDKResult.E_OA_UNSUPPORTED_PARAMETER:
                   return "The device does not support the supplied parameter";

                case OlySDKResult.E_OA_UNSUPPORTED_PROPERTY:
                   return "The device does not support the property called";

                case OlySDKResult.E_OA_TEMPORARILY_UNSUPPORTED:
                   return "The method called is currently unsupported";

                case OlySDKResult.E_OA_FUNCTION_NOT_SUPPORTED:
                   return "The device does not support the function called";

                case OlySDKResult.E_OA_PRIVILEGE_ERROR:
                   return "Privilege error";

                case OlySDKResult.E_OA_VIRTUAL_DEVICE_UNSUPPORTED:
                   return "Virtual device not supported";

                case OlySDKResult.E_OA_UNKNOWN_DEVICE_MODEL:
                   return "Unknown device model";

                case OlySDKResult.E_OA_INSUFFICIENT_BUFFER:
                   return "Buffer size is not sufficient";

                case OlySDKResult.E_OA_DMSDK_COEXISTENCE_ERROR:
                   return "Function could not be executed because DeviceManagerSDK is operating";

                case OlySDKResult.E_OA_DEVICE_COMMUNICATION_ERROR:
                   return "Device communication error";

                case OlySDKResult.E_OA_NOT_EXISTS:
                   return "The file or directory does not exist";

                case OlySDKResult.E_OA_FILE_UNSUPPORTED:
                   return "Invalid DSS file (missing header)";

                case OlySDKResult.E_OA_FILE_OPEN_FAILED:
                   return "Failed to open file";

                case OlySDKResult.E_OA_FILE_READ_FAILED:
                   return "Failed to read file";

                case OlySDKResult.E_OA_FILE_WRITE_FAILED:
                   return "Failed to write file";

                case OlySDKResult.E_OA_ENUM_FILE_NOMORE:
                   return "No files remaining";

                case OlySDKResult.E_OA_OPERATION_CANCELED:
                   return "Operation was cancelled";

                case OlySDKResult.E_OA_FILENAME_EXTENSION_INVALID:
                   return "Invalid filename extension";

                case OlySDKResult.E_OA_FILE_UNSUPPORT_OPERATION:
                   return "Unsupported operation on file";

                case OlySDKResult.E_OA_PASSWORD_ERROR:
                   return "Invalid password";

                case OlySDKResult.E_OA_WRONG_LICENSE_ID:
                   return "Invalid license ID";

                case OlySDKResult.E_OA_REMOTE_FILE_UNSUPPORTED:
                   return "Remote file unsupported";

                case OlySDKResult.E_OA_FILE_NOT_LICENSED_MINOZA:
                   return "File is not licensed by Minoza";

                case OlySDKResult.E_OA_INVALID_FIRMWARE_FILE:
                   return "Invalid firmware file";

                case OlySDKResult.E_OA_UNMATCHED_FIRMWARE:
                   return "Firmware does not match device type";

                case OlySDKResult.E_OA_FIRMWARE_UPDATE_IN_PROGRESS:
                   return "Method called during firmware update";

                case OlySDKResult.E_OA_FIRMWARE_UPDATE_FAIL:
                   return "Firmware update failed";

                case OlySDKResult.E_OA_UNMATCHED_DEVICE:
                   return "Settings file does not match device type";

                case OlySDKResult.E_OA_UNKNOWN_SETTINGS_PARAM:
                   return "Settings file include unknown parameters";

                case OlySDKResult.E_OA_INVALID_SETTINGS_FILE:
                   return "Invalid settings file";

                case OlySDKResult.E_OA_VIRTUALCHANNEL_ERROR:
                   return "Failed to open virtual channel";

                case OlySDKResult.E_OA_SERVERVD_ERROR:
                   return "Failed to launch virtual server driver";

                case OlySDKResult.E_OA_REMOTE_DEVICE_UNSUPPORTED:
                   return "Function does not work in virtual environment";

                case OlySDKResult.E_OA_USER_CANCELLED_SINGLE_OPERATION:
                   return "Operation cancelled";

                case OlySDKResult.E_OA_USER_CANCELLED_ALL_OPERATION:
                   return "All operations cancelled";

                // E_INVALIDARG belongs to the same OlySDKResult enum as the SDK-specific codes, so
                // the common COM invalid-argument result also gets readable text here rather than
                // falling to the default.
                case OlySDKResult.E_INVALIDARG:
                   return "One or more arguments are invalid";

                // When called from GetOlySDKResultHumanReadable, this branch is reached only for
                // values that are defined in OlySDKResult but have no case above, because
                // undefined values are filtered out there first. Direct callers can reach it with
                // any cast integer.
                default:
                   return "Unknown error code";
            }
        }

        /// <summary>
        /// Classifies a connected device only by an exact, case-sensitive match on its DeviceName
        /// string. Nothing else about the device is queried. Several spellings map to one model.
        /// Any other name, including one that differs only in letter case or spacing, yields
        /// OlyDeviceModel.UNKNOWN instead of an exception.
        /// </summary>
        public static OlyDeviceModel GetDeviceModel(this OADevice dev)
        {
            string deviceModel = dev.DeviceName;
            // A C# switch on a null string falls through to the default branch, so a null
            // DeviceName also gives UNKNOWN rather than a NullReferenceException.
            switch (deviceModel)
            {
                case "DS-3500":
                   return OlyDeviceModel.DS3500;

                case "DS-5500":
                   return OlyDeviceModel.DS5500;

                case "DS-7000":
                   return OlyDeviceModel.DS7000;

                case "DS-9000":
                   return OlyDeviceModel.DS9000;

                case "DS-9500":
                   return OlyDeviceModel.DS9500;

                case "DR-1200":
                   return OlyDeviceModel.DR1200;

                case "DR-2100":
                   return OlyDeviceModel.DR2100;

                case "DR-2200":
                   return OlyDeviceModel.DR2200;

                case "DR-2300":
                   return OlyDeviceModel.DR2300;

                // Names with and without the trailing P resolve to the same P model. A caller
                // therefore cannot tell the two hardware names apart from the returned value
                // alone. The RM-4010 and RM-4015 pairs below follow the same pattern.
                case "RM-4000":
                   return OlyDeviceModel.RM4000P;

                case "RM-4000P":
                   return OlyDeviceModel.RM4000P;

                case "RM-4010":
                   return OlyDeviceModel.RM4010P;

                case "RM-4010P":
                   return OlyDeviceModel.RM4010P;

                case "RM-4015":
                   return OlyDeviceModel.RM4015P;

                case "RM-4015P":
                   return OlyDeviceModel.RM4015P;

                case "RM-4100S":
                   return OlyDeviceModel.RM4100S;

                case "RM-4110S":
                   return OlyDeviceModel.RM4110S;

                case "RS27H":
                   return OlyDeviceModel.RS27H;

                // Hyphenated, bare and H-suffixed spellings are stacked as case labels so that
                // each alias reaches one model. Supporting another spelling needs only one more
                // label in the matching group.
                case "RS28H":
                case "RS-28":
                   return OlyDeviceModel.RS28H;

                case "RS-31":
                case "RS31":
                case "RS31H":
                   return OlyDeviceModel.RS31H;

                // Unrecognised names are not an error here. Callers must check for UNKNOWN
                // themselves before relying on model-specific behaviour.
                default:
                    return OlyDeviceModel.UNKNOWN;
            }
        }

        /// <summary>
        /// Runs one action and discards any exception it throws, so a caller can attempt many
        /// independent device writes in sequence without one failure aborting the rest.
        /// </summary>
        private static void EatException(Action action, bool logError = false)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                // Failures are written to the debug log only when logError is true. Every call in
                // this file leaves it at its default of false, so those failures are dropped
                // without a log entry.
                if (logError)
                    Log.Debug("OlyAudComExtensions", "Suppressed exception:", e);
            }
        }

        /// <summary>
        /// Same as IOADvrSettings3.Advanced_AllSettings_Lock, but suppresses all exceptions
        /// </summary>
        /// <param name="dvrSettings"></param>
        /// <param name="state"></param>
        public static void Advanced_AllSettings_Lock(this IOADvrSettings3 dvrSettings, oaLock state)
        {
            // Each setter is wrapped on its own, so a lock property the connected device rejects
            // by throwing skips only that one assignment, and the remaining settings are still
            // applied. The method returns nothing, so the caller cannot learn which locks actually
            // changed. Adding a new lock property needs its own EatException line to keep this
            // isolation.
            EatException(delegate { dvrSettings.Advanced_AuthorList_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_AuthorList_SelectionPrompt_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Dictation_DownloadFileType_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Dictation_DSSMode_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Dictation_RecordingOperation_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Display_FileInformation_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Display_LEDColor_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Display_LowerArea_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Display_MiddleArea_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Display_UpperArea_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Download_EnableWirelessDownload_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_FunctionButton_Function_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_FunctionButton_RecButtonMode_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_FunctionButton_SliderType_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_General_BeepEventType_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_General_EnableRemovableMedia_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_General_Permission_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_General_SlideSwitchGuide_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_General_SplashMessage_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_HandsFree_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_MailProfileList_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Mail_Delete_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Mail_Preset_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_NetworkList_EnableWiFi_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_NetworkList_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_NetworkList_SendPrompt_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Security_Authentication_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Security_DataLossPrevention_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_Security_PINCode_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_WorktypeList_SelectionPrompt_Lock = state; });
            EatException(delegate { dvrSettings.Advanced_WorktypeList_Worktype_Lock = state; });
            // Folder locks are not single properties: each value of oaDeviceFolder is visited, and
            // for each folder the whole folder property is read, its propertyLock changed and the
            // property written back. Enum.GetValues returns the values as objects, which is why
            // the loop variable is object and is cast back to oaDeviceFolder in both calls.
            foreach (object folder in Enum.GetValues(typeof(oaDeviceFolder)))
            {
                // The read, the change and the write share one wrapper. If reading a folder's
                // property throws, nothing is written for that folder, and the loop still
                // continues with the next folder.
                EatException(delegate {
                    OA_FOLDERPROPERTY fprop = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty((oaDeviceFolder)folder);
                    fprop.propertyLock = state;
                    // Writing back the property that was just read keeps its other fields at their
                    // current values, so only propertyLock differs from what the device reported.
                    dvrSettings.set_Advanced_FolderPropertyList_FolderProperty((oaDeviceFolder)folder, fprop);
                });
            }
        }

        /// <summary>
        /// Invokes an action and wraps any exceptions into a string & exception return value suitable for SCP consumption
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        public static bool WrapException(this Action act, out string err, out Exception errExcp)
        {
            // Both outputs are cleared first because out parameters must be assigned on every
            // path. On success they stay null and the method returns true, so callers can test the
            // return value alone.
            err = null;
            errExcp = null;
            try
            {
                // Whatever the action does runs synchronously inside the try. Exceptions from work
                // it starts on other threads are not caught here.
                act();
            }
            catch (Exception e)
            {
                // A COMException carries an SDK result code, so its text comes from
                // GetOlySDKResultHumanReadable, in the form of eight hex digits, a colon and a
                // meaning, rather than from the framework message. Every other exception type uses
                // its own Message property.
                if (e is COMException)
                {
                    // ErrorCode is the COM result as an int. It is passed unchanged, and the
                    // formatting method reinterprets it as an unsigned 32-bit value.
                    err = OlyAudComExtensions.GetOlySDKResultHumanReadable(((COMException)e).ErrorCode);
                }
                else
                {
                    err = e.Message;
                }
                // The original exception is returned as well, so a caller can log its stack trace
                // or rethrow it while still showing the short err text. Returning false is the
                // failure signal. Err is non-null after any caught exception whose message or
                // mapping yields text.
                errExcp = e;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A table from an enum type (or bool) to its code map. It is stored as object because the
        /// maps have different generic types. It stays null until the first call to EncodeMetavalue
        /// or to LookupMetavalue(string, string), which run InitTypedicts. Those methods then cast
        /// the entry back to Dictionary&lt;K, string&gt;.
        /// </summary>
        private static Dictionary<Type, object> enumDicts = null;
        /// <summary>
        /// Each map below pairs every listed value with the short string code used by
        /// EncodeMetavalue and LookupMetavalue. Decoding searches by code, so codes must stay
        /// unique within a map. With a duplicate code, LookupMetavalue would return whichever
        /// matching entry the dictionary enumerates first.
        /// </summary>
        public static readonly Dictionary<oaLock, string> oaLockMap = new Dictionary<oaLock, string>
        {
            { oaLock.OA_LOCK_UNLOCK, "0" }, { oaLock.OA_LOCK_LOCK, "1" }, { oaLock.OA_LOCK_UNSUPPORTED, "2" }
        };

        /// <summary>
        /// Boolean settings use the codes "0" and "1" here, unlike ToVariant, which yields 0 and -1
        /// for COM. The two encodings are not interchangeable, and passing a ToVariant result
        /// through as a code would fail to decode.
        /// </summary>
        public static readonly Dictionary<bool, string> boolMap = new Dictionary<bool, string>
        {
            { false, "0" }, { true, "1" }
        };

        /// <summary>
        /// Codes follow list order from "0", so decoding "2" yields OA_NETWORK_SECURITY_WPA2_PSK.
        /// ToDisplayString shows that same value as "WPA2".
        /// </summary>
        public static readonly Dictionary<oaNetworkSecurityType, string> oaNetworkSecurityTypeMap = new Dictionary<oaNetworkSecurityType, string>
        {
            { oaNetworkSecurityType.OA_NETWORK_SECURITY_NONE, "0" }, { oaNetworkSecurityType.OA_NETWORK_SECURITY_WEP, "1" },
            { oaNetworkSecurityType.OA_NETWORK_SECURITY_WPA2_PSK, "2" }, { oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X, "3" }
        };

        /// <summary>
        /// NONE is coded "3" and not "0", so "0" here means GTC. Unlike several other maps, this
        /// one cannot be read as "0 means none".
        /// </summary>
        public static readonly Dictionary<oaNetworkSecurityPhase2Auth, string> oaNetworkSecurityPhase2AuthMap = new Dictionary<oaNetworkSecurityPhase2Auth, string>
        {
            { oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_GTC, "0" }, { oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_MSCHAP, "1" },
            { oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_MSCHAPV2, "2" }, { oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_NONE, "3" },
            { oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_PAP, "4" }
        };

        /// <summary>
        /// EAP methods are coded "0" to "3" in list order: PEAP is "0" and TTLS is "3".
        /// </summary>
        public static readonly Dictionary<oaNetworkSecurityEAPMethod, string> oaNetworkSecurityEAPMethodMap = new Dictionary<oaNetworkSecurityEAPMethod, string>
        {
            { oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PEAP, "0" }, { oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PWD, "1" },
            { oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TLS, "2" }, { oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TTLS, "3" }
        };

        /// <summary>
        /// Only two assignments exist. Decoding "1" gives static addressing, and any other string
        /// throws.
        /// </summary>
        public static readonly Dictionary<oaIPAddressAssignment, string> oaIPAddressAssignmentMap = new Dictionary<oaIPAddressAssignment, string>
        {
            { oaIPAddressAssignment.OA_NETWORK_IPADDRESS_DHCP, "0" }, { oaIPAddressAssignment.OA_NETWORK_IPADDRESS_STATIC, "1" }
        };

        /// <summary>
        /// After-days deletion is coded "2". This map holds only the condition; any day count would
        /// be carried by another setting.
        /// </summary>
        public static readonly Dictionary<oaSendDeleteCondition, string> oaSendDeleteConditionMap = new Dictionary<oaSendDeleteCondition, string>
        {
            { oaSendDeleteCondition.OA_SENDDELETE_OFF, "0" }, { oaSendDeleteCondition.OA_SENDDELETE_AFTER_SEND, "1" },
            { oaSendDeleteCondition.OA_SENDDELETE_AFTER_DAYS, "2" }
        };

        /// <summary>
        /// Download deletion codes parallel the send-deletion map: "0" off, "1" after download and
        /// "2" after transcription.
        /// </summary>
        public static readonly Dictionary<oaDownloadDeleteCondition, string> oaDownloadDeleteConditionMap = new Dictionary<oaDownloadDeleteCondition, string>
        {
            { oaDownloadDeleteCondition.OA_DELETE_OFF, "0" }, { oaDownloadDeleteCondition.OA_DELETE_AFTER_DOWNLOAD, "1" },
            { oaDownloadDeleteCondition.OA_DELETE_AFTER_TRANSCRIPTION, "2" }
        };

        /// <summary>
        /// Unlike most maps, the codes here are words, and they are case-sensitive. Decoding
        /// "hyphen" fails and only "Hyphen" matches, because LookupMetavalue compares with ordinal
        /// string equality.
        /// </summary>
        public static readonly Dictionary<oaRenameSeparator, string> oaRenameSeparatorMap = new Dictionary<oaRenameSeparator, string>
        {
            { oaRenameSeparator.OA_RENAME_SEPARATOR_HYPHEN, "Hyphen" }, { oaRenameSeparator.OA_RENAME_SEPARATOR_UNDERSCORE, "Underscore" },
            { oaRenameSeparator.OA_RENAME_SEPARATOR_SPACE, "Space" }, { oaRenameSeparator.OA_RENAME_SEPARATOR_PERIOD, "Period" },
            { oaRenameSeparator.OA_RENAME_SEPARATOR_NONE, "None" }
        };

        /// <summary>
        /// DEFAULT takes "0", and the three fixed qualities follow from highest to lowest sample
        /// rate, from "1" for 22 kHz to "3" for 11 kHz.
        /// </summary>
        public static readonly Dictionary<oaWAVConversionSoundQuality, string> oaWAVConversionSoundQualityMap = new Dictionary<oaWAVConversionSoundQuality, string>
        {
            { oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_DEFAULT, "0" }, { oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_22kHz_16bit_MONO, "1" },
            { oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_16kHz_16bit_MONO, "2" }, { oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_11kHz_16bit_MONO, "3" }
        };

        /// <summary>
        /// Mail security codes run from "0" for none to "2" for STARTTLS.
        /// </summary>
        public static readonly Dictionary<oaProfileSecurityType, string> oaProfileSecurityTypeMap = new Dictionary<oaProfileSecurityType, string>
        {
            { oaProfileSecurityType.OA_PROFILE_SECURITY_NONE, "0" }, { oaProfileSecurityType.OA_PROFILE_SECURITY_SSL_TLS, "1" }, { oaProfileSecurityType.OA_PROFILE_SECURITY_STARTTLS, "2" }
        };

        /// <summary>
        /// Only two SMTP authentication kinds have codes, "0" for logon and "1" for POP before
        /// SMTP.
        /// </summary>
        public static readonly Dictionary<oaProfileSMTPAuthenticationType, string> oaProfileSMTPAuthenticationTypeMap = new Dictionary<oaProfileSMTPAuthenticationType, string>
        {
            { oaProfileSMTPAuthenticationType.OA_PROFILE_SMTP_AUTHENTICATION_LOGON, "0" }, { oaProfileSMTPAuthenticationType.OA_PROFILE_SMTP_AUTHENTICATION_POP_SMTP, "1" }
        };

        /// <summary>
        /// UNSUPPORTED has a code of its own, "2", so a device that reports it can be written out
        /// and read back like an ordinary setting.
        /// </summary>
        public static readonly Dictionary<oaFolderVoiceRecognition, string> oaFolderVoiceRecognitionMap = new Dictionary<oaFolderVoiceRecognition, string>
        {
            { oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_OFF, "0" }, { oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_ON, "1" },
            { oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_UNSUPPORTED, "2" }
        };

        /// <summary>
        /// Codes start at "1". There is no "0" here, so decoding "0" throws
        /// InvalidDeviceProfileKeyException.
        /// </summary>
        public static readonly Dictionary<oaEncryptionLevels, string> oaEncryptionLevelsMap = new Dictionary<oaEncryptionLevels, string>
        {
            { oaEncryptionLevels.OA_ENCRYPTION_LEVELS_128, "1" }, { oaEncryptionLevels.OA_ENCRYPTION_LEVELS_256, "2" }
        };

        /// <summary>
        /// Continuous press is "0" and short press is "1". The record-button map below assigns
        /// these two codes the other way round.
        /// </summary>
        public static readonly Dictionary<oaFootPedalOperation, string> oaFootPedalOperationMap = new Dictionary<oaFootPedalOperation, string>
        {
            { oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS, "0" }, { oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_SHORT_PRESS, "1" }
        };

        /// <summary>
        /// As in other maps with an unsupported member, UNSUPPORTED takes the code after the real
        /// options, here "2".
        /// </summary>
        public static readonly Dictionary<oaHandsFreeOperation, string> oaHandsFreeOperationMap = new Dictionary<oaHandsFreeOperation, string>
        {
            { oaHandsFreeOperation.OA_HANDSFREE_OPERATION_DICTATION, "0" }, { oaHandsFreeOperation.OA_HANDSFREE_OPERATION_TRANSCRIPTION, "1" },
            { oaHandsFreeOperation.OA_HANDSFREE_OPERATION_UNSUPPORTED, "2" }
        };

        /// <summary>
        /// Short press is "0" and continuous press is "1", the reverse of oaFootPedalOperationMap.
        /// A code can therefore only be read correctly with the right map.
        /// </summary>
        public static readonly Dictionary<oaRecButtonMode, string> oaRecButtonModeMap = new Dictionary<oaRecButtonMode, string>
        {
            { oaRecButtonMode.OA_RECBUTTON_MODE_SHORT_PRESS, "0" }, { oaRecButtonMode.OA_RECBUTTON_MODE_CONTINUOUS_PRESS, "1" }
        };

        /// <summary>
        /// Slider codes are lowercase words such as "type_a". Numeric strings like "0" do not
        /// decode for this type.
        /// </summary>
        public static readonly Dictionary<oaSliderTypes, string> oaSliderTypesMap = new Dictionary<oaSliderTypes, string>
        {
            { oaSliderTypes.OA_SLIDER_TYPES_TYPEA, "type_a" }, { oaSliderTypes.OA_SLIDER_TYPES_TYPEB, "type_b" },
            { oaSliderTypes.OA_SLIDER_TYPES_TYPEC, "type_c" }
        };

        /// <summary>
        /// Two download filters: "0" for all files and "1" for finished files.
        /// </summary>
        public static readonly Dictionary<oaDownloadFileTypes, string> oaDownloadFileTypesMap = new Dictionary<oaDownloadFileTypes, string>
        {
            { oaDownloadFileTypes.OA_DOWNLOAD_FILETYPES_ALL, "0" }, { oaDownloadFileTypes.OA_DOWNLOAD_FILETYPES_FIHISHED, "1" }
        };

        /// <summary>
        /// Recording operation codes: overwrite "0", append "1" and insert "2".
        /// </summary>
        public static readonly Dictionary<oaRecordingOperations, string> oaRecordingOperationsMap = new Dictionary<oaRecordingOperations, string>
        {
            { oaRecordingOperations.OA_RECORDING_OPERATIONS_OVERWRITE, "0" }, { oaRecordingOperations.OA_RECORDING_OPERATIONS_APPEND, "1" },
            { oaRecordingOperations.OA_RECORDING_OPERATIONS_INSERT, "2" }
        };

        /// <summary>
        /// DSS mode codes: "0" for the classic format and "1" for the pro format.
        /// </summary>
        public static readonly Dictionary<oaDSSModes, string> oaDSSModesMap = new Dictionary<oaDSSModes, string>
        {
            { oaDSSModes.OA_DSS_MODES_DSS, "0" }, { oaDSSModes.OA_DSS_MODES_DSS_PRO, "1" }
        };

        /// <summary>
        /// PIN authentication codes: "0" for power-on only and "1" for power-on and wake-up.
        /// </summary>
        public static readonly Dictionary<oaPINAuthModes, string> oaPINAuthModesMap = new Dictionary<oaPINAuthModes, string>
        {
            { oaPINAuthModes.OA_PIN_AUTHMODES_POWERON, "0" }, { oaPINAuthModes.OA_PIN_AUTHMODES_POWERON_AND_WAKEUP, "1" }
        };

        /// <summary>
        /// Sixteen display items are coded "0" to "15" in list order. Option items 1 to 10
        /// therefore carry codes "3" to "12", two above their item number, and the filename item is
        /// "13".
        /// </summary>
        public static readonly Dictionary<oaDisplayItem, string> oaDisplayItemMap = new Dictionary<oaDisplayItem, string>
        {
            { oaDisplayItem.OA_DISPLAYITEM_BLANK, "0" }, { oaDisplayItem.OA_DISPLAYITEM_AUTHORID, "1" },
            { oaDisplayItem.OA_DISPLAYITEM_WORKTYPE, "2" }, { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM1, "3" },
            { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM2, "4" }, { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM3, "5" },
            { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM4, "6" }, { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM5, "7" },
            { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM6, "8" }, { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM7, "9" },
            { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM8, "10" }, { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM9, "11" },
            { oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM10, "12" }, { oaDisplayItem.OA_DISPLAYITEM_FILENAME, "13" },
            { oaDisplayItem.OA_DISPLAYITEM_RECORDINGTIME, "14" }, { oaDisplayItem.OA_DISPLAYITEM_LEVELMETER, "15" }
        };

        /// <summary>
        /// Splash codes: "0" default, "1" custom and "2" unsupported.
        /// </summary>
        public static readonly Dictionary<oaSplash, string> oaSplashMap = new Dictionary<oaSplash, string>
        {
            { oaSplash.OA_SPLASH_DEFAULT, "0" }, { oaSplash.OA_SPLASH_CUSTOM, "1" }, { oaSplash.OA_SPLASH_UNSUPPORTED, "2" }
        };

        /// <summary>
        /// Here option item n is coded n+1, because only date/time and worktype come before the
        /// options. OA_FILEINFORMATION_OPTIONITEM1 is "2", while the same item in oaDisplayItemMap
        /// is "3".
        /// </summary>
        public static readonly Dictionary<oaFileInformation, string> oaFileInformationMap = new Dictionary<oaFileInformation, string>
        {
            { oaFileInformation.OA_FILEINFORMATION_DATETIME, "0" }, { oaFileInformation.OA_FILEINFORMATION_WORKTYPE, "1" },
            { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM1, "2" }, { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM2, "3" },
            { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM3, "4" }, { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM4, "5" },
            { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM5, "6" }, { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM6, "7" },
            { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM7, "8" }, { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM8, "9" },
            { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM9, "10" }, { oaFileInformation.OA_FILEINFORMATION_OPTIONITEM10, "11" }
        };

        /// <summary>
        /// Eleven languages are coded "0" to "10". ToDisplayString also names OA_LANGUAGES_BR and
        /// OA_LANGUAGES_JP, which have no code here, so EncodeMetavalue on either of them throws
        /// KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<oaLanguages, string> oaLanguagesMap = new Dictionary<oaLanguages, string>
        {
            { oaLanguages.OA_LANGUAGES_EN, "0" }, { oaLanguages.OA_LANGUAGES_FR, "1" }, { oaLanguages.OA_LANGUAGES_DE, "2" },
            { oaLanguages.OA_LANGUAGES_ES, "3" }, { oaLanguages.OA_LANGUAGES_RU, "4" }, { oaLanguages.OA_LANGUAGES_DU, "5" },
            { oaLanguages.OA_LANGUAGES_CZ, "6" }, { oaLanguages.OA_LANGUAGES_DA, "7" }, { oaLanguages.OA_LANGUAGES_SW, "8" },
            { oaLanguages.OA_LANGUAGES_PO, "9" }, { oaLanguages.OA_LANGUAGES_IT, "10" }
        };

        /// <summary>
        /// UNSUPPORTED is coded as the next number after the real choices, so its code differs from
        /// map to map: "2" here, "3" for date format and brightness, "5" for dim light time and "6"
        /// for lightning time.
        /// </summary>
        public static readonly Dictionary<oaTimeFormat, string> oaTimeFormatMap = new Dictionary<oaTimeFormat, string>
        {
            { oaTimeFormat.OA_TIMEFORMAT_12H, "0" }, { oaTimeFormat.OA_TIMEFORMAT_24H, "1" }, { oaTimeFormat.OA_TIMEFORMAT_UNSUPPORTED, "2" }
        };

        public static readonly Dictionary<oaDateFormat, string> oaDateFormatMap = new Dictionary<oaDateFormat, string>
        {
            { oaDateFormat.OA_DATEFORMAT_MDY, "0" }, { oaDateFormat.OA_DATEFORMAT_YMD, "1" }, { oaDateFormat.OA_DATEFORMAT_DMY, "2" }, { oaDateFormat.OA_DATEFORMAT_UNSUPPORTED, "3" }
        };

        public static readonly Dictionary<oaBrightness, string> oaBrightnessMap = new Dictionary<oaBrightness, string>
        {
            { oaBrightness.OA_BRIGHTNESS_DARKEST, "0" }, { oaBrightness.OA_BRIGHTNESS_STANDARD, "1" }, { oaBrightness.OA_BRIGHTNESS_BRIGHTEST, "2" },
            { oaBrightness.OA_BRIGHTNESS_UNSUPPORTED, "3" }
        };

        public static readonly Dictionary<oaDimLightTime, string> oaDimLightTimeMap = new Dictionary<oaDimLightTime, string>
        {
            { oaDimLightTime.OA_DIMLIGHT_TIME_30SEC, "0" }, { oaDimLightTime.OA_DIMLIGHT_TIME_1MIN, "1" }, { oaDimLightTime.OA_DIMLIGHT_TIME_2MIN, "2" },
            { oaDimLightTime.OA_DIMLIGHT_TIME_5MIN, "3" }, { oaDimLightTime.OA_DIMLIGHT_TIME_ALWAYS_ON, "4" }, { oaDimLightTime.OA_DIMLIGHT_TIME_UNSUPPORTED, "5" }
        };

        public static readonly Dictionary<oaLightningTime, string> oaLightningTimeMap = new Dictionary<oaLightningTime, string>
        {
            { oaLightningTime.OA_LIGHTNING_TIME_5SEC, "0" }, { oaLightningTime.OA_LIGHTNING_TIME_10SEC, "1" }, { oaLightningTime.OA_LIGHTNING_TIME_30SEC, "2" },
            { oaLightningTime.OA_LIGHTNING_TIME_1MIN, "3" }, { oaLightningTime.OA_LIGHTNING_TIME_2MIN, "4" }, { oaLightningTime.OA_LIGHTNING_TIME_5MIN, "5" },
            { oaLightningTime.OA_LIGHTNING_TIME_UNSUPPORTED, "6" }
        };

        /// <summary>
        /// Microphone mode codes: conference "0", then dictation 1 and 2 as "1" and "2".
        /// </summary>
        public static readonly Dictionary<oaMicrophoneMode, string> oaMicrophoneModeMap = new Dictionary<oaMicrophoneMode, string>
        {
            { oaMicrophoneMode.OA_MICROPHONEMODE_CONFERENCE, "0" }, { oaMicrophoneMode.OA_MICROPHONEMODE_DICTATION1, "1" }, { oaMicrophoneMode.OA_MICROPHONEMODE_DICTATION2, "2" }
        };

        /// <summary>
        /// Only four sensitivities have codes. ToDisplayString also labels the lecture, unknown,
        /// variable and voice-recognition values, and those four cannot be encoded or decoded.
        /// </summary>
        public static readonly Dictionary<oaMicrophoneSensitivity, string> oaMicrophoneSensitivityMap = new Dictionary<oaMicrophoneSensitivity, string>
        {
            { oaMicrophoneSensitivity.OA_MICSENSE_DICTATION, "0" }, { oaMicrophoneSensitivity.OA_MICSENSE_CONFERENCE, "1" },
            { oaMicrophoneSensitivity.OA_MICSENSE_CLOSETALK, "2" }, { oaMicrophoneSensitivity.OA_MICSENSE_AUTO, "3" }
        };

        /// <summary>
        /// Codes follow this list, not quality order: PCM stereo is "2" while PCM mono is "5". DSS
        /// LP and MP3 at 192 and 320 kbps have display labels but no code here.
        /// </summary>
        public static readonly Dictionary<oaRecordingFormats, string> oaRecordingFormatsMap = new Dictionary<oaRecordingFormats, string>
        {
            { oaRecordingFormats.OA_RECORDING_FORMATS_DSS_QP, "0" }, { oaRecordingFormats.OA_RECORDING_FORMATS_DSS_SP, "1" },
            { oaRecordingFormats.OA_RECORDING_FORMATS_PCM_S, "2" }, { oaRecordingFormats.OA_RECORDING_FORMATS_MP3_256, "3" },
            { oaRecordingFormats.OA_RECORDING_FORMATS_MP3_128, "4" }, { oaRecordingFormats.OA_RECORDING_FORMATS_PCM_M, "5" },
            { oaRecordingFormats.OA_RECORDING_FORMATS_MP3_64_M, "6" }
        };

        /// <summary>
        /// Review skip codes "0" to "2" cover the 1, 3 and 5 second members, and "3" is
        /// unsupported.
        /// </summary>
        public static readonly Dictionary<oaReviewSkip, string> oaReviewSkipMap = new Dictionary<oaReviewSkip, string>
        {
            { oaReviewSkip.OA_REVIEW_SKIP_1SEC, "0" }, { oaReviewSkip.OA_REVIEW_SKIP_3SEC, "1" }, { oaReviewSkip.OA_REVIEW_SKIP_5SEC, "2" },
            { oaReviewSkip.OA_REVIEW_SKIP_UNSUPPORTED, "3" }
        };

        /// <summary>
        /// Cue/review speed codes start at "1" for SLOWEST, so "0" does not decode, and UNSUPPORTED
        /// is "6".
        /// </summary>
        public static readonly Dictionary<oaCueReviewSpeed, string> oaCueReviewSpeedMap = new Dictionary<oaCueReviewSpeed, string>
        {
            { oaCueReviewSpeed.OA_CUEREV_SPEED_SLOWEST, "1" }, { oaCueReviewSpeed.OA_CUEREV_SPEED_SLOW, "2" }, { oaCueReviewSpeed.OA_CUEREV_SPEED_STANDARD, "3" },
            { oaCueReviewSpeed.OA_CUEREV_SPEED_FAST, "4" }, { oaCueReviewSpeed.OA_CUEREV_SPEED_FASTEST, "5" }, { oaCueReviewSpeed.OA_CUEREV_SPEED_UNSUPPORTED, "6" }
        };

        /// <summary>
        /// Media type codes cover only removable "0" and built-in "1". The current-active value
        /// that ToDisplayString labels has no code.
        /// </summary>
        public static readonly Dictionary<oaMediaType, string> oaMediaTypeMap = new Dictionary<oaMediaType, string>
        {
            { oaMediaType.OA_MEDIATYPE_REMOVABLE, "0" }, { oaMediaType.OA_MEDIATYPE_BUILTIN, "1" }
        };

        /// <summary>
        /// MODE4 is coded "0" and MODE1 "1". The other USB modes that ToDisplayString labels have
        /// no code.
        /// </summary>
        public static readonly Dictionary<oaUSBModes, string> oaUSBModesMap = new Dictionary<oaUSBModes, string>
        {
            { oaUSBModes.OA_USB_MODES_MODE4, "0" }, { oaUSBModes.OA_USB_MODES_MODE1, "1" }
        };

        /// <summary>
        /// Codes are minute counts rather than positions: "60" for one hour, "120" for two and
        /// "999" for UNSUPPORTED. Small codes such as "1" therefore do not decode.
        /// </summary>
        public static readonly Dictionary<oaPowerSaveModes, string> oaPowerSaveModesMap = new Dictionary<oaPowerSaveModes, string>
        {
            { oaPowerSaveModes.OA_POWER_SAVEMODES_OFF, "0" }, { oaPowerSaveModes.OA_POWER_SAVEMODES_5MIN, "5" }, { oaPowerSaveModes.OA_POWER_SAVEMODES_10MIN, "10" },
            { oaPowerSaveModes.OA_POWER_SAVEMODES_20MIN, "20" }, { oaPowerSaveModes.OA_POWER_SAVEMODES_30MIN, "30" }, { oaPowerSaveModes.OA_POWER_SAVEMODES_1H, "60" },
            { oaPowerSaveModes.OA_POWER_SAVEMODES_2H, "120" }, { oaPowerSaveModes.OA_POWER_SAVEMODES_UNSUPPORTED, "999" }
        };

        /// <summary>
        /// OA_BEEPSOUND_ON has a display label but no code. Only off and the three volume levels
        /// encode, as "0" to "3".
        /// </summary>
        public static readonly Dictionary<oaBeepSounds, string> oaBeepSoundsMap = new Dictionary<oaBeepSounds, string>
        {
            { oaBeepSounds.OA_BEEPSOUND_OFF, "0" }, { oaBeepSounds.OA_BEEPSOUND_VOLUME1, "1" }, { oaBeepSounds.OA_BEEPSOUND_VOLUME2, "2" }, { oaBeepSounds.OA_BEEPSOUND_VOLUME3, "3" }
        };

        /// <summary>
        /// LED colour codes run "0" for off through "5" for yellow, in list order.
        /// </summary>
        public static readonly Dictionary<oaLEDColor, string> oaLEDColorMap = new Dictionary<oaLEDColor, string>
        {
            { oaLEDColor.OA_LEDCOLOR_OFF, "0" }, { oaLEDColor.OA_LEDCOLOR_RED, "1" }, { oaLEDColor.OA_LEDCOLOR_BLUE, "2" }, { oaLEDColor.OA_LEDCOLOR_GREEN, "3" },
            { oaLEDColor.OA_LEDCOLOR_ORANGE, "4" }, { oaLEDColor.OA_LEDCOLOR_YELLOW, "5" }
        };

        /// <summary>
        /// The noise cancel and directivity maps share one scale: off "0", low "1", middle "2" and
        /// high "3".
        /// </summary>
        public static readonly Dictionary<oaMicSettingNoiseCancel, string> oaMicSettingNoiseCancelMap = new Dictionary<oaMicSettingNoiseCancel, string>
        {
            { oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_OFF, "0" }, { oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_LOW, "1" },
            { oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_MIDDLE, "2" }, { oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_HIGH, "3" }
        };

        public static readonly Dictionary<oaMicSettingDirectivity, string> oaMicSettingDirectivityMap = new Dictionary<oaMicSettingDirectivity, string>
        {
            { oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_OFF, "0" }, { oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_LOW, "1" },
            { oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_MIDDLE, "2" }, { oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH, "3" }
        };

        /// <summary>
        /// Motion control has only off "0" and auto-mute "1".
        /// </summary>
        public static readonly Dictionary<oaMicMotionControl, string> oaMicMotionControlMap = new Dictionary<oaMicMotionControl, string>
        {
            { oaMicMotionControl.OA_MICMOTION_OFF, "0" }, { oaMicMotionControl.OA_MICMOTION_AUTO_MUTE, "1" }
        };

        /// <summary>
        /// Stand detection has only off "0" and auto "1".
        /// </summary>
        public static readonly Dictionary<oaMicStandDetection, string> oaMicStandDetectionMap = new Dictionary<oaMicStandDetection, string>
        {
            { oaMicStandDetection.OA_MICSTAND_DETECT_OFF, "0" }, { oaMicStandDetection.OA_MICSTAND_DETECT_AUTO, "1" }
        };

        /// <summary>
        /// Codes are signed offsets around STANDARD, which is "0", running from "-2" for slowest to
        /// "2" for fastest. Decoding compares strings, so "+1" does not match "1".
        /// </summary>
        public static readonly Dictionary<oaTrackBallSensitivity, string> oaTrackBallSensitivityMap = new Dictionary<oaTrackBallSensitivity, string>
        {
            { oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOWEST, "-2" }, { oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOW, "-1" },
            { oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD, "0" }, { oaTrackBallSensitivity.OA_TRACKBALLSENS_FAST, "1" },
            { oaTrackBallSensitivity.OA_TRACKBALLSENS_FASTEST, "2" }
        };

        /// <summary>
        /// Once called once, collects all metavalue arrays into their own dictionaries, and then
        /// places those dictionaries into another dictionary indexed by the enum type that this applies to.
        /// This effectively resolves our entire system into a set of static dictionaries.
        /// </summary>
        static void InitTypedicts()
        {
            // Builds a fresh table each time it runs, keyed by the exact type each map uses as its
            // key, so typeof(K) in the generic methods must be that same type. Each map declared
            // above is registered here. A map left out could still be searched through
            // LookupMetavalue(Dictionary, ...), but EncodeMetavalue and LookupMetavalue(string,
            // string) would throw KeyNotFoundException for its type.
            enumDicts = new Dictionary<Type, object> 
            {
                { typeof(bool), boolMap },
                { typeof(oaLock), oaLockMap },
                { typeof(oaNetworkSecurityType), oaNetworkSecurityTypeMap },
                { typeof(oaNetworkSecurityPhase2Auth), oaNetworkSecurityPhase2AuthMap },
                { typeof(oaNetworkSecurityEAPMethod), oaNetworkSecurityEAPMethodMap },
                { typeof(oaIPAddressAssignment), oaIPAddressAssignmentMap },
                { typeof(oaSendDeleteCondition), oaSendDeleteConditionMap },
                { typeof(oaDownloadDeleteCondition), oaDownloadDeleteConditionMap },
                { typeof(oaRenameSeparator), oaRenameSeparatorMap },
                { typeof(oaWAVConversionSoundQuality), oaWAVConversionSoundQualityMap },
                { typeof(oaProfileSecurityType), oaProfileSecurityTypeMap },
                { typeof(oaProfileSMTPAuthenticationType), oaProfileSMTPAuthenticationTypeMap },
                { typeof(oaFolderVoiceRecognition), oaFolderVoiceRecognitionMap },
                { typeof(oaEncryptionLevels), oaEncryptionLevelsMap },
                { typeof(oaFootPedalOperation), oaFootPedalOperationMap },
                { typeof(oaHandsFreeOperation), oaHandsFreeOperationMap },
                { typeof(oaRecButtonMode), oaRecButtonModeMap },
                { typeof(oaSliderTypes), oaSliderTypesMap },
                { typeof(oaDownloadFileTypes), oaDownloadFileTypesMap },
                { typeof(oaRecordingOperations), oaRecordingOperationsMap },
                { typeof(oaDSSModes), oaDSSModesMap },
                { typeof(oaPINAuthModes), oaPINAuthModesMap },
                { typeof(oaDisplayItem), oaDisplayItemMap },
                { typeof(oaSplash), oaSplashMap },
                { typeof(oaFileInformation), oaFileInformationMap },
                { typeof(oaLanguages), oaLanguagesMap },
                { typeof(oaTimeFormat), oaTimeFormatMap },
                { typeof(oaDateFormat), oaDateFormatMap },
                { typeof(oaBrightness), oaBrightnessMap },
                { typeof(oaDimLightTime), oaDimLightTimeMap },
                { typeof(oaLightningTime), oaLightningTimeMap },
                { typeof(oaMicrophoneMode), oaMicrophoneModeMap },
                { typeof(oaMicrophoneSensitivity), oaMicrophoneSensitivityMap },
                { typeof(oaRecordingFormats), oaRecordingFormatsMap },
                { typeof(oaReviewSkip), oaReviewSkipMap },
                { typeof(oaCueReviewSpeed), oaCueReviewSpeedMap },
                { typeof(oaMediaType), oaMediaTypeMap },
                { typeof(oaUSBModes), oaUSBModesMap },
                { typeof(oaPowerSaveModes), oaPowerSaveModesMap },
                { typeof(oaBeepSounds), oaBeepSoundsMap },
                { typeof(oaLEDColor), oaLEDColorMap },
                { typeof(oaMicSettingNoiseCancel), oaMicSettingNoiseCancelMap },
                { typeof(oaMicSettingDirectivity), oaMicSettingDirectivityMap },
                { typeof(oaMicMotionControl), oaMicMotionControlMap },
                { typeof(oaMicStandDetection), oaMicStandDetectionMap },
                { typeof(oaTrackBallSensitivity), oaTrackBallSensitivityMap }
            };
        }

        /// <summary>
        /// Decodes the code val into a value of type K. The receiver key is used only for the
        /// exception. For example, val "1" with K = oaLock scans oaLockMap and returns
        /// OA_LOCK_LOCK, while an unlisted val throws InvalidDeviceProfileKeyException(key, val).
        /// </summary>
        public static K LookupMetavalue<K>(this string key, string val)
        {
            // Lazy setup: the table is built on first use. The maps it references are static field
            // initializers, which have already run before any static method of the class executes.
            if (enumDicts == null)
                InitTypedicts();
            // typeof(K) selects the map. The cast succeeds only because each registered entry
            // really is a Dictionary<K, string> for that K. If K is not registered, the indexer
            // throws KeyNotFoundException before any search.
            return LookupMetavalue<K>((Dictionary<K, string>)enumDicts[typeof(K)], key, val);
        }

        /// <summary>
        /// The reverse of LookupMetavalue: returns the code for enumVal, so OA_POWER_SAVEMODES_1H
        /// gives "60". Unlike decoding, a value missing from its map throws KeyNotFoundException
        /// rather than InvalidDeviceProfileKeyException.
        /// </summary>
        public static string EncodeMetavalue<K>(K enumVal)
        {
            if (enumDicts == null)
                InitTypedicts();
            return ((Dictionary<K, string>)enumDicts[typeof(K)])[enumVal];
        }

        /// <summary>
        /// Extension form of EncodeMetavalue, so a setting can be written as value.ToMetavalue(). K
        /// is inferred from the static type of the receiver. A value typed as object would
        /// therefore look up typeof(object) and throw.
        /// </summary>
        public static string ToMetavalue<K>(this K enumVal)
        {
            return EncodeMetavalue<K>(enumVal);
        }

        /// <summary>
        /// Reverse lookup by a linear scan over the map, comparing codes with ordinal,
        /// case-sensitive equality. The cost grows with map size, but the largest map here,
        /// oaDisplayItemMap, has sixteen entries.
        /// </summary>
        public static K LookupMetavalue<K>(this Dictionary<K, string> dict, string key, string val)
        {
            foreach (KeyValuePair<K, string> pair in dict)
            {
                // A null val matches none of the maps above, since every code in them is a
                // non-null string. Surrounding whitespace also prevents a match, so " 1" does not
                // decode.
                if (pair.Value == val)
                    return pair.Key;
            }
            // Both the setting key and the rejected code are passed to the exception, so a caller
            // handling it knows which entry held the bad value.
            throw new InvalidDeviceProfileKeyException(key, val);
        }

        /// <summary>
        /// Label for a lock state, separate from oaLockMap: the codes there are "0" to "2", while
        /// these are words for display. All three members are covered.
        /// </summary>
        public static string ToDisplayString(this oaLock lockState)
        {
            switch (lockState)
            {
                case oaLock.OA_LOCK_LOCK:
                    return "Locked";
                case oaLock.OA_LOCK_UNLOCK:
                    return "Unlocked";
                case oaLock.OA_LOCK_UNSUPPORTED:
                    return "Unsupported";
                default:
                    // An enum variable can hold any integer of its underlying type, for example
                    // (oaLock)42, and such values reach this branch. Formatting an unnamed value
                    // prints the number, so the message shows 42. The other ToDisplayString
                    // overloads below end the same way.
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", lockState));
            }
        }

        public static string ToDisplayString(this bool state)
        {
            // Display text only. The code map for bool uses "1" and "0", and ToVariant uses -1 and
            // 0.
            return state ? "Yes" : "No";
        }

        /// <summary>
        /// Follows the COM VARIANT_BOOL convention: true is -1, all bits set, and false is 0. The
        /// result can be passed where the SDK expects a 16-bit boolean, while boolMap gives the
        /// text codes instead.
        /// </summary>
        public static short ToVariant(this bool state)
        {
            return state ? (short)-1 : (short)0;
        }

        /// <summary>
        /// Like the other ToDisplayString overloads, this returns a label only for the members it
        /// lists. The labels are for display and are not what LookupMetavalue accepts; decoding
        /// "WPA2" fails, because the code for that value is "2".
        /// </summary>
        public static string ToDisplayString(this oaNetworkSecurityType secType)
        {
            switch (secType)
            {
                case oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X:
                    return "IEEE 802.1X";
                case oaNetworkSecurityType.OA_NETWORK_SECURITY_WEP:
                    return "WEP";
                case oaNetworkSecurityType.OA_NETWORK_SECURITY_WPA2_PSK:
                    return "WPA2";
                case oaNetworkSecurityType.OA_NETWORK_SECURITY_NONE:
                    return "None";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", secType));
            }
        }

        /// <summary>
        /// The five phase-2 labels correspond to the five entries of
        /// oaNetworkSecurityPhase2AuthMap.
        /// </summary>
        public static string ToDisplayString(this oaNetworkSecurityPhase2Auth phase2Auth)
        {
            switch (phase2Auth)
            {
                case oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_GTC:
                    return "GTC";
                case oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_MSCHAP:
                    return "MSCHAP";
                case oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_MSCHAPV2:
                    return "MSCHAP v2";
                case oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_PAP:
                    return "PAP";
                case oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_NONE:
                    return "None";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", phase2Auth));
            }
        }

        public static string ToDisplayString(this oaNetworkSecurityEAPMethod eapMethod)
        {
            switch (eapMethod)
            {
                case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PEAP:
                    return "PEAP";
                case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PWD:
                    return "PWD";
                case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TLS:
                    return "TLS";
                case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TTLS:
                    return "TTLS";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", eapMethod));
            }
        }

        /// <summary>
        /// Covers both address assignment members, matching the two codes in
        /// oaIPAddressAssignmentMap.
        /// </summary>
        public static string ToDisplayString(this oaIPAddressAssignment ipAssignment)
        {
            switch (ipAssignment)
            {
                case oaIPAddressAssignment.OA_NETWORK_IPADDRESS_DHCP:
                    return "DHCP";
                case oaIPAddressAssignment.OA_NETWORK_IPADDRESS_STATIC:
                    return "Static";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", ipAssignment));
            }
        }

        public static string ToDisplayString(this oaSendDeleteCondition deleteCond)
        {
            switch (deleteCond)
            {
                case oaSendDeleteCondition.OA_SENDDELETE_OFF:
                    return "Off";
                case oaSendDeleteCondition.OA_SENDDELETE_AFTER_SEND:
                    return "After Send";
                case oaSendDeleteCondition.OA_SENDDELETE_AFTER_DAYS:
                    return "After Days";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", deleteCond));
            }
        }

        public static string ToDisplayString(this oaDownloadDeleteCondition deleteCond)
        {
            switch (deleteCond)
            {
                case oaDownloadDeleteCondition.OA_DELETE_OFF:
                    return "Off";
                case oaDownloadDeleteCondition.OA_DELETE_AFTER_DOWNLOAD:
                    return "After Download";
                case oaDownloadDeleteCondition.OA_DELETE_AFTER_TRANSCRIPTION:
                    return "After Transcription";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", deleteCond));
            }
        }

        /// <summary>
        /// These labels and the codes in oaRenameSeparatorMap are kept separately even though they
        /// look alike. Changing a label does not change what decodes, and only the map codes are
        /// accepted by LookupMetavalue.
        /// </summary>
        public static string ToDisplayString(this oaRenameSeparator renameSep)
        {
            switch (renameSep)
            {
                case oaRenameSeparator.OA_RENAME_SEPARATOR_HYPHEN:
                    return "Hypen";
                case oaRenameSeparator.OA_RENAME_SEPARATOR_PERIOD:
                    return "Period";
                case oaRenameSeparator.OA_RENAME_SEPARATOR_SPACE:
                    return "Space";
                case oaRenameSeparator.OA_RENAME_SEPARATOR_UNDERSCORE:
                    return "Underscore";
                case oaRenameSeparator.OA_RENAME_SEPARATOR_NONE:
                    return "None";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", renameSep));
            }
        }

        /// <summary>
        /// Labels give sample rate, bit depth and channel count. The default member is shown
        /// without numbers.
        /// </summary>
        public static string ToDisplayString(this oaWAVConversionSoundQuality wavQuality)
        {
            switch (wavQuality)
            {
                case oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_11kHz_16bit_MONO:
                    return "11kHz / 16bit / mono";
                case oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_16kHz_16bit_MONO:
                    return "16kHz / 16bit / mono";
                case oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_22kHz_16bit_MONO:
                    return "22kHz / 16bit / mono";
                case oaWAVConversionSoundQuality.OA_WAVCONVERSION_SOUNDQUALITY_DEFAULT:
                    return "Default";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", wavQuality));
            }
        }

        public static string ToDisplayString(this oaProfileSecurityType secType)
        {
            switch (secType)
            {
                case oaProfileSecurityType.OA_PROFILE_SECURITY_NONE:
                    return "None";
                case oaProfileSecurityType.OA_PROFILE_SECURITY_SSL_TLS:
                    return "SSL/TLS";
                case oaProfileSecurityType.OA_PROFILE_SECURITY_STARTTLS:
                    return "STARTTLS";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", secType));
            }
        }

        public static string ToDisplayString(this oaProfileSMTPAuthenticationType authType)
        {
            switch (authType)
            {
                case oaProfileSMTPAuthenticationType.OA_PROFILE_SMTP_AUTHENTICATION_LOGON:
                    return "Logon";
                case oaProfileSMTPAuthenticationType.OA_PROFILE_SMTP_AUTHENTICATION_POP_SMTP:
                    return "POP/SMTP";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", authType));
            }
        }

        public static string ToDisplayString(this oaFolderVoiceRecognition voiceRec)
        {
            switch (voiceRec)
            {
                case oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_OFF:
                    return "Off";
                case oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_ON:
                    return "On";
                case oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", voiceRec));
            }
        }

        /// <summary>
        /// The two levels display with their bit sizes, while their codes in oaEncryptionLevelsMap
        /// are "1" and "2".
        /// </summary>
        public static string ToDisplayString(this oaEncryptionLevels encLevel)
        {
            switch (encLevel)
            {
                case oaEncryptionLevels.OA_ENCRYPTION_LEVELS_128:
                    return "128 Bit";
                case oaEncryptionLevels.OA_ENCRYPTION_LEVELS_256:
                    return "256 Bit";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", encLevel));
            }
        }

        public static string ToDisplayString(this oaFootPedalOperation fpOperation)
        {
            switch (fpOperation)
            {
                case oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_SHORT_PRESS:
                    return "Short Press";
                case oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS:
                    return "Continuous Press";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", fpOperation));
            }
        }

        public static string ToDisplayString(this oaHandsFreeOperation hfOperation)
        {
            switch (hfOperation)
            {
                case oaHandsFreeOperation.OA_HANDSFREE_OPERATION_DICTATION:
                    return "Dictation";
                case oaHandsFreeOperation.OA_HANDSFREE_OPERATION_TRANSCRIPTION:
                    return "Transcription";
                case oaHandsFreeOperation.OA_HANDSFREE_OPERATION_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", hfOperation));
            }
        }

        public static string ToDisplayString(this oaRecButtonMode recMode)
        {
            switch (recMode)
            {
                case oaRecButtonMode.OA_RECBUTTON_MODE_SHORT_PRESS:
                    return "Short Press";
                case oaRecButtonMode.OA_RECBUTTON_MODE_CONTINUOUS_PRESS:
                    return "Continuous Press";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", recMode));
            }
        }

        public static string ToDisplayString(this oaSliderTypes sliderType)
        {
            switch (sliderType)
            {
                case oaSliderTypes.OA_SLIDER_TYPES_TYPEA:
                    return "Type A";
                case oaSliderTypes.OA_SLIDER_TYPES_TYPEB:
                    return "Type B";
                case oaSliderTypes.OA_SLIDER_TYPES_TYPEC:
                    return "Type C";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", sliderType));
            }
        }

        /// <summary>
        /// The finished-files member is labelled "Finished" and has the code "1".
        /// </summary>
        public static string ToDisplayString(this oaDownloadFileTypes downloadType)
        {
            switch (downloadType)
            {
                case oaDownloadFileTypes.OA_DOWNLOAD_FILETYPES_ALL:
                    return "All";
                case oaDownloadFileTypes.OA_DOWNLOAD_FILETYPES_FIHISHED:
                    return "Finished";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", downloadType));
            }
        }

        public static string ToDisplayString(this oaRecordingOperations recordOperation)
        {
            switch (recordOperation)
            {
                case oaRecordingOperations.OA_RECORDING_OPERATIONS_OVERWRITE:
                    return "Override";
                case oaRecordingOperations.OA_RECORDING_OPERATIONS_APPEND:
                    return "Append";
                case oaRecordingOperations.OA_RECORDING_OPERATIONS_INSERT:
                    return "Insert";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", recordOperation));
            }
        }

        /// <summary>
        /// The two DSS modes display as classic and pro, with codes "0" and "1".
        /// </summary>
        public static string ToDisplayString(this oaDSSModes dssMode)
        {
            switch (dssMode)
            {
                case oaDSSModes.OA_DSS_MODES_DSS:
                    return "DSS Classic";
                case oaDSSModes.OA_DSS_MODES_DSS_PRO:
                    return "DSS Pro";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", dssMode));
            }
        }

        public static string ToDisplayString(this oaPINAuthModes pinMode)
        {
            switch (pinMode)
            {
                case oaPINAuthModes.OA_PIN_AUTHMODES_POWERON:
                    return "Power on";
                case oaPINAuthModes.OA_PIN_AUTHMODES_POWERON_AND_WAKEUP:
                    return "Power on and wakeup";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", pinMode));
            }
        }

        /// <summary>
        /// One label per display item, including option items 1 to 10. Whether an item applies to a
        /// particular device is decided separately by SupportedDisplayItem.
        /// </summary>
        public static string ToDisplayString(this oaDisplayItem displayItem)
        {
            switch (displayItem)
            {
                case oaDisplayItem.OA_DISPLAYITEM_BLANK:
                    return "Blank";
                case oaDisplayItem.OA_DISPLAYITEM_AUTHORID:
                    return "Author ID";
                case oaDisplayItem.OA_DISPLAYITEM_WORKTYPE:
                    return "Worktype";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM1:
                    return "Option Item 1";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM2:
                    return "Option Item 2";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM3:
                    return "Option Item 3";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM4:
                    return "Option Item 4";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM5:
                    return "Option Item 5";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM6:
                    return "Option Item 6";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM7:
                    return "Option Item 7";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM8:
                    return "Option Item 8";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM9:
                    return "Option Item 9";
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM10:
                    return "Option Item 10";
                case oaDisplayItem.OA_DISPLAYITEM_FILENAME:
                    return "Filename";
                case oaDisplayItem.OA_DISPLAYITEM_RECORDINGTIME:
                    return "Recording Time";
                case oaDisplayItem.OA_DISPLAYITEM_LEVELMETER:
                    return "Level Meter";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", displayItem));
            }
        }

        /// <summary>
        /// Tells whether a display item may be offered for the device named by the receiver. Author
        /// ID and worktype are allowed for every device. Blank and the option items are allowed
        /// only for the main group, and filename, recording time and level meter only for the sub
        /// group.
        /// </summary>
        public static bool SupportedDisplayItem(this string dev, oaDisplayItem item)
        {
            // The receiver is compared exactly against lowercase model codes without hyphens, such
            // as "ds3500". A name in the "DS-3500" style that GetDeviceModel matches falls into
            // neither group.
            bool isMainDevice = dev == "ds3500" || dev == "ds7000" || dev == "ds9000" || dev == "ds9500";
            // A device can belong to at most one group, since the two lists share no names. A name
            // in neither group leaves both flags false.
            bool isSubDevice = dev == "ds3400" || dev == "ds5000" || dev == "ds5500";

            // Example: for "ds5500" only isSubDevice is true, so Filename, Recording Time and
            // Level Meter return true, Blank and every option item return false, and Author ID and
            // Worktype return true as for any device.
            switch (item)
            {
                case oaDisplayItem.OA_DISPLAYITEM_BLANK:
                    return isMainDevice;
                // These two items return true for any string, including an unknown or null dev, so
                // an unrecognised device still offers author ID and worktype.
                case oaDisplayItem.OA_DISPLAYITEM_AUTHORID:
                    return true;
                case oaDisplayItem.OA_DISPLAYITEM_WORKTYPE:
                    return true;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM1:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM2:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM3:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM4:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM5:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM6:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM7:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM8:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM9:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_OPTIONITEM10:
                    return isMainDevice;
                case oaDisplayItem.OA_DISPLAYITEM_FILENAME:
                    return isSubDevice;
                case oaDisplayItem.OA_DISPLAYITEM_RECORDINGTIME:
                    return isSubDevice;
                case oaDisplayItem.OA_DISPLAYITEM_LEVELMETER:
                    return isSubDevice;
                // Values outside the listed members are reported as unsupported instead of
                // throwing, unlike the ToDisplayString overloads.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Splash labels cover default, custom and unsupported, the same three values that have
        /// codes.
        /// </summary>
        public static string ToDisplayString(this oaSplash splash)
        {
            switch (splash)
            {
                case oaSplash.OA_SPLASH_DEFAULT:
                    return "Default";
                case oaSplash.OA_SPLASH_CUSTOM:
                    return "Custom";
                case oaSplash.OA_SPLASH_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", splash));
            }
        }

        /// <summary>
        /// Option item labels match those for oaDisplayItem, although the two enums code the same
        /// option item differently.
        /// </summary>
        public static string ToDisplayString(this oaFileInformation fileInfo)
        {
            switch (fileInfo)
            {
                case oaFileInformation.OA_FILEINFORMATION_DATETIME:
                    return "Date & Time";
                case oaFileInformation.OA_FILEINFORMATION_WORKTYPE:
                    return "Worktype";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM1:
                    return "Option Item 1";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM2:
                    return "Option Item 2";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM3:
                    return "Option Item 3";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM4:
                    return "Option Item 4";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM5:
                    return "Option Item 5";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM6:
                    return "Option Item 6";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM7:
                    return "Option Item 7";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM8:
                    return "Option Item 8";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM9:
                    return "Option Item 9";
                case oaFileInformation.OA_FILEINFORMATION_OPTIONITEM10:
                    return "Option Item 10";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", fileInfo));
            }
        }

        /// <summary>
        /// Thirteen languages have labels, two more than oaLanguagesMap codes. BR and JP can be
        /// shown but not encoded.
        /// </summary>
        public static string ToDisplayString(this oaLanguages language)
        {
            switch (language)
            {
                case oaLanguages.OA_LANGUAGES_EN:
                    return "English";
                case oaLanguages.OA_LANGUAGES_FR:
                    return "French";
                case oaLanguages.OA_LANGUAGES_DE:
                    return "German";
                case oaLanguages.OA_LANGUAGES_ES:
                    return "Spanish";
                case oaLanguages.OA_LANGUAGES_RU:
                    return "Russian";
                case oaLanguages.OA_LANGUAGES_DU:
                    return "Dutch";
                case oaLanguages.OA_LANGUAGES_CZ:
                    return "Czech";
                case oaLanguages.OA_LANGUAGES_DA:
                    return "Danish";
                case oaLanguages.OA_LANGUAGES_SW:
                    return "Swedish";
                case oaLanguages.OA_LANGUAGES_PO:
                    return "Polish";
                case oaLanguages.OA_LANGUAGES_IT:
                    return "Italian";
                case oaLanguages.OA_LANGUAGES_BR:
                    return "Brazilian";
                case oaLanguages.OA_LANGUAGES_JP:
                    return "Japanese";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", language));
            }
        }

        /// <summary>
        /// The 12- and 24-hour formats plus UNSUPPORTED are all covered, matching the three codes
        /// in oaTimeFormatMap.
        /// </summary>
        public static string ToDisplayString(this oaTimeFormat timeFormat)
        {
            switch (timeFormat)
            {
                case oaTimeFormat.OA_TIMEFORMAT_12H:
                    return "12-Hour Format";
                case oaTimeFormat.OA_TIMEFORMAT_24H:
                    return "24-Hour Format";
                case oaTimeFormat.OA_TIMEFORMAT_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", timeFormat));
            }
        }

        public static string ToDisplayString(this oaDateFormat dateFormat)
        {
            switch (dateFormat)
            {
                case oaDateFormat.OA_DATEFORMAT_MDY:
                    return "M/D/Y";
                case oaDateFormat.OA_DATEFORMAT_YMD:
                    return "Y/M/D";
                case oaDateFormat.OA_DATEFORMAT_DMY:
                    return "D/M/Y";
                case oaDateFormat.OA_DATEFORMAT_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", dateFormat));
            }
        }

        public static string ToDisplayString(this oaBrightness brightness)
        {
            switch (brightness)
            {
                case oaBrightness.OA_BRIGHTNESS_DARKEST:
                    return "Darkest";
                case oaBrightness.OA_BRIGHTNESS_STANDARD:
                    return "Standard";
                case oaBrightness.OA_BRIGHTNESS_BRIGHTEST:
                    return "Brightest";
                case oaBrightness.OA_BRIGHTNESS_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", brightness));
            }
        }

        /// <summary>
        /// Covers all six dim-light members that oaDimLightTimeMap codes, including always-on and
        /// unsupported.
        /// </summary>
        public static string ToDisplayString(this oaDimLightTime dimTime)
        {
            switch (dimTime)
            {
                case oaDimLightTime.OA_DIMLIGHT_TIME_30SEC:
                    return "30 Seconds";
                case oaDimLightTime.OA_DIMLIGHT_TIME_1MIN:
                    return "1 Minute";
                case oaDimLightTime.OA_DIMLIGHT_TIME_2MIN:
                    return "2 Minutes";
                case oaDimLightTime.OA_DIMLIGHT_TIME_5MIN:
                    return "5 Minutes";
                case oaDimLightTime.OA_DIMLIGHT_TIME_ALWAYS_ON:
                    return "Always On";
                case oaDimLightTime.OA_DIMLIGHT_TIME_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", dimTime));
            }
        }

        public static string ToDisplayString(this oaLightningTime lightTime)
        {
            switch (lightTime)
            {
                case oaLightningTime.OA_LIGHTNING_TIME_5SEC:
                    return "5 Seconds";
                case oaLightningTime.OA_LIGHTNING_TIME_10SEC:
                    return "10 Seconds";
                case oaLightningTime.OA_LIGHTNING_TIME_30SEC:
                    return "30 Seconds";
                case oaLightningTime.OA_LIGHTNING_TIME_1MIN:
                    return "1 Minute";
                case oaLightningTime.OA_LIGHTNING_TIME_2MIN:
                    return "2 Minute";
                case oaLightningTime.OA_LIGHTNING_TIME_5MIN:
                    return "5 Minutes";
                case oaLightningTime.OA_LIGHTNING_TIME_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", lightTime));
            }
        }

        public static string ToDisplayString(this oaMicrophoneMode micMode)
        {
            switch (micMode)
            {
                case oaMicrophoneMode.OA_MICROPHONEMODE_CONFERENCE:
                    return "Conference";
                case oaMicrophoneMode.OA_MICROPHONEMODE_DICTATION1:
                    return "Dictation 1";
                case oaMicrophoneMode.OA_MICROPHONEMODE_DICTATION2:
                    return "Dictation 2";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", micMode));
            }
        }

        /// <summary>
        /// Eight sensitivity values have labels, but only dictation, conference, close-talk and
        /// auto have codes.
        /// </summary>
        public static string ToDisplayString(this oaMicrophoneSensitivity micSens)
        {
            switch (micSens)
            {
                case oaMicrophoneSensitivity.OA_MICSENSE_DICTATION:
                    return "Dictation";
                case oaMicrophoneSensitivity.OA_MICSENSE_CONFERENCE:
                    return "Conference";
                case oaMicrophoneSensitivity.OA_MICSENSE_CLOSETALK:
                    return "Close-Talk";
                case oaMicrophoneSensitivity.OA_MICSENSE_AUTO:
                    return "Auto";
                case oaMicrophoneSensitivity.OA_MICSENSE_LECTURE:
                    return "Lecture";
                case oaMicrophoneSensitivity.OA_MICSENSE_UNKNOWN:
                    return "Unkown";
                case oaMicrophoneSensitivity.OA_MICSENSE_VARIABLE:
                    return "Variable";
                case oaMicrophoneSensitivity.OA_MICSENSE_VOICERECOGNITION:
                    return "Voice Recognition";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", micSens));
            }
        }

        /// <summary>
        /// Ten formats have labels. DSS LP and MP3 at 192 and 320 kbps have no code in
        /// oaRecordingFormatsMap, so only the other seven round-trip through the metavalue methods.
        /// </summary>
        public static string ToDisplayString(this oaRecordingFormats recFormat)
        {
            switch (recFormat)
            {
                case oaRecordingFormats.OA_RECORDING_FORMATS_DSS_QP:
                    return "DSS QP";
                case oaRecordingFormats.OA_RECORDING_FORMATS_DSS_SP:
                    return "DSS SP";
                case oaRecordingFormats.OA_RECORDING_FORMATS_DSS_LP:
                    return "DSS LP";
                case oaRecordingFormats.OA_RECORDING_FORMATS_PCM_S:
                    return "PCM Stereo";
                case oaRecordingFormats.OA_RECORDING_FORMATS_PCM_M:
                    return "PCM Mono";
                case oaRecordingFormats.OA_RECORDING_FORMATS_MP3_64_M:
                    return "MP3 64 kbps mono";
                case oaRecordingFormats.OA_RECORDING_FORMATS_MP3_128:
                    return "MP3 128 kbps";
                case oaRecordingFormats.OA_RECORDING_FORMATS_MP3_192:
                    return "MP3 192 kbps";
                case oaRecordingFormats.OA_RECORDING_FORMATS_MP3_256:
                    return "MP3 256 kbps";
                case oaRecordingFormats.OA_RECORDING_FORMATS_MP3_320:
                    return "MP3 320 kbps";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", recFormat));
            }
        }

        public static string ToDisplayString(this oaReviewSkip reviewSkip)
        {
            switch (reviewSkip)
            {
                case oaReviewSkip.OA_REVIEW_SKIP_1SEC:
                    return "Slowest";
                case oaReviewSkip.OA_REVIEW_SKIP_3SEC:
                    return "Slow";
                case oaReviewSkip.OA_REVIEW_SKIP_5SEC:
                    return "Standard";
                case oaReviewSkip.OA_REVIEW_SKIP_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", reviewSkip));
            }
        }

        /// <summary>
        /// Labels run from Slowest to Fastest, matching codes "1" to "5", and Unsupported has code
        /// "6".
        /// </summary>
        public static string ToDisplayString(this oaCueReviewSpeed reviewSpeed)
        {
            switch (reviewSpeed)
            {
                case oaCueReviewSpeed.OA_CUEREV_SPEED_SLOWEST:
                    return "Slowest";
                case oaCueReviewSpeed.OA_CUEREV_SPEED_SLOW:
                    return "Slow";
                case oaCueReviewSpeed.OA_CUEREV_SPEED_STANDARD:
                    return "Standard";
                case oaCueReviewSpeed.OA_CUEREV_SPEED_FAST:
                    return "Fast";
                case oaCueReviewSpeed.OA_CUEREV_SPEED_FASTEST:
                    return "Fastest";
                case oaCueReviewSpeed.OA_CUEREV_SPEED_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", reviewSpeed));
            }
        }

        /// <summary>
        /// CURRENTACTIVE has a label but no code. Built-in and removable media encode as "1" and
        /// "0".
        /// </summary>
        public static string ToDisplayString(this oaMediaType mediaType)
        {
            switch (mediaType)
            {
                case oaMediaType.OA_MEDIATYPE_BUILTIN:
                    return "Builtin / MicroSD";
                case oaMediaType.OA_MEDIATYPE_REMOVABLE:
                    return "Removable";
                case oaMediaType.OA_MEDIATYPE_CURRENTACTIVE:
                    return "Current Active";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", mediaType));
            }
        }

        /// <summary>
        /// MODE1 and MODE4 get descriptive names, and the others a generic "Mode n". Only MODE1 and
        /// MODE4 have codes in oaUSBModesMap.
        /// </summary>
        public static string ToDisplayString(this oaUSBModes usbMode)
        {
            switch (usbMode)
            {
                case oaUSBModes.OA_USB_MODES_MODE1:
                    return "Storage Mode";
                case oaUSBModes.OA_USB_MODES_MODE2:
                    return "Mode 2";
                case oaUSBModes.OA_USB_MODES_MODE3:
                    return "Mode 3";
                case oaUSBModes.OA_USB_MODES_MODE4:
                    return "Composite Mode";
                case oaUSBModes.OA_USB_MODES_MODE5:
                    return "Mode 5";
                case oaUSBModes.OA_USB_MODES_MODE6:
                    return "Mode 6";
                case oaUSBModes.OA_USB_MODES_MODE7:
                    return "Mode 7";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", usbMode));
            }
        }

        /// <summary>
        /// Labels and map codes agree on duration: "1 Hour" corresponds to code "60" and "2 Hours"
        /// to "120".
        /// </summary>
        public static string ToDisplayString(this oaPowerSaveModes powerSave)
        {
            switch (powerSave)
            {
                case oaPowerSaveModes.OA_POWER_SAVEMODES_OFF:
                    return "Off";
                case oaPowerSaveModes.OA_POWER_SAVEMODES_5MIN:
                    return "5 Minutes";
                case oaPowerSaveModes.OA_POWER_SAVEMODES_10MIN:
                    return "10 Minutes";
                case oaPowerSaveModes.OA_POWER_SAVEMODES_20MIN:
                    return "20 Minutes";
                case oaPowerSaveModes.OA_POWER_SAVEMODES_30MIN:
                    return "30 Minutes";
                case oaPowerSaveModes.OA_POWER_SAVEMODES_1H:
                    return "1 Hour";
                case oaPowerSaveModes.OA_POWER_SAVEMODES_2H:
                    return "2 Hours";
                case oaPowerSaveModes.OA_POWER_SAVEMODES_UNSUPPORTED:
                    return "Unsupported";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", powerSave));
            }
        }

        /// <summary>
        /// Has a label for OA_BEEPSOUND_ON, which oaBeepSoundsMap does not code.
        /// </summary>
        public static string ToDisplayString(this oaBeepSounds beepSounds)
        {
            switch (beepSounds)
            {
                case oaBeepSounds.OA_BEEPSOUND_OFF:
                    return "Off";
                case oaBeepSounds.OA_BEEPSOUND_ON:
                    return "On";
                case oaBeepSounds.OA_BEEPSOUND_VOLUME1:
                    return "Volume 1";
                case oaBeepSounds.OA_BEEPSOUND_VOLUME2:
                    return "Volume 2";
                case oaBeepSounds.OA_BEEPSOUND_VOLUME3:
                    return "Volume 3";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", beepSounds));
            }
        }

        /// <summary>
        /// Function IDs have no code map and are not registered in InitTypedicts. They can be shown
        /// but not encoded or decoded through the metavalue methods, and any attempt throws
        /// KeyNotFoundException.
        /// </summary>
        public static string ToDisplayString(this oaDvrFunctionID dvrFunc)
        {
            switch (dvrFunc)
            {
                case oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY:
                    return "Copy";
                case oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR:
                    return "Speech Recognition";
                case oaDvrFunctionID.OA_DVR_FUNCID_DISABLE:
                    return "Disable";
                case oaDvrFunctionID.OA_DVR_FUNCID_DISPLAY:
                    return "Display";
                case oaDvrFunctionID.OA_DVR_FUNCID_FILE_COPY:
                    return "File Copy";
                case oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK:
                    return "File Lock";
                case oaDvrFunctionID.OA_DVR_FUNCID_FILTER:
                    return "Filter";
                case oaDvrFunctionID.OA_DVR_FUNCID_FOLDER:
                    return "Folder";
                case oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY:
                    return "Folder Copy";
                case oaDvrFunctionID.OA_DVR_FUNCID_INDEX:
                    return "Index";
                case oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION:
                    return "Information";
                case oaDvrFunctionID.OA_DVR_FUNCID_INSERT:
                    return "Insert";
                case oaDvrFunctionID.OA_DVR_FUNCID_LIST:
                    return "List";
                case oaDvrFunctionID.OA_DVR_FUNCID_MENU:
                    return "Menu";
                case oaDvrFunctionID.OA_DVR_FUNCID_MICMODE:
                    return "Mic Mode";
                case oaDvrFunctionID.OA_DVR_FUNCID_MICSENSE:
                    return "Mic Sense";
                case oaDvrFunctionID.OA_DVR_FUNCID_NEW:
                    return "New";
                case oaDvrFunctionID.OA_DVR_FUNCID_PENDING:
                    return "Pending";
                case oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY:
                    return "Priority";
                case oaDvrFunctionID.OA_DVR_FUNCID_REC_MODE:
                    return "Rec Mode";
                case oaDvrFunctionID.OA_DVR_FUNCID_SEND:
                    return "Send";
                case oaDvrFunctionID.OA_DVR_FUNCID_SPEED:
                    return "Speed";
                case oaDvrFunctionID.OA_DVR_FUNCID_VCVA:
                    return "VCVA";
                case oaDvrFunctionID.OA_DVR_FUNCID_VERBAL:
                    return "Verbal";
                case oaDvrFunctionID.OA_DVR_FUNCID_WIFI:
                    return "WiFi";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", dvrFunc));
            }
        }

        /// <summary>
        /// Labels are uppercase and several name two or three actions joined by slashes. Like
        /// function IDs, these values have no code map.
        /// </summary>
        public static string ToDisplayString(this oaHandsFreeFunctionID dvrHfFunc)
        {
            switch (dvrHfFunc)
            {
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PLAY:
                    return "PLAY/STOP";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REW:
                    return "REW / REV/PLAY";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REC:
                    return "REC/STOP";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_NEW:
                    return "NEW";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_DISABLE:
                    return "DISABLE";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_FF:
                    return "FF / CUE/PLAY / CUE/STOP";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INSERT:
                    return "INSERT/STOP";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_STOP:
                    return "STOP";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_EOF_BOF:
                    return "EOF/BOF";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INDEX:
                    return "INDEX";
                case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PRIORITY:
                    return "PRIORITY";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", dvrHfFunc));
            }
        }

        /// <summary>
        /// FUNC_A to FUNC_D are labelled F1 to F4, FUNC_E "Back", and FUNC_F to FUNC_H FA to FC.
        /// The FS_ members get labels prefixed with "Handsfree". No code map exists for buttons.
        /// </summary>
        public static string ToDisplayString(this oaButtonID button)
        {
            switch (button)
            {
                case oaButtonID.OA_BUTTONID_DISPLAY:
                    return "Display";
                case oaButtonID.OA_BUTTONID_ERASE:
                    return "Erase";
                case oaButtonID.OA_BUTTONID_FF:
                    return "FF";
                
                case oaButtonID.OA_BUTTONID_FOLDER:
                    return "Folder";
                case oaButtonID.OA_BUTTONID_FUNC_A:
                    return "F1";
                case oaButtonID.OA_BUTTONID_FUNC_B:
                    return "F2";
                case oaButtonID.OA_BUTTONID_FUNC_C:
                    return "F3";

                case oaButtonID.OA_BUTTONID_FUNC_D:
                    return "F4";
                case oaButtonID.OA_BUTTONID_FUNC_E:
                    return "Back";
                case oaButtonID.OA_BUTTONID_FUNC_F:
                    return "FA";
                case oaButtonID.OA_BUTTONID_FUNC_G:
                    return "FB";

                case oaButtonID.OA_BUTTONID_FUNC_H:
                    return "FC";
                case oaButtonID.OA_BUTTONID_INDEX:
                    return "Index";
                case oaButtonID.OA_BUTTONID_INSERT:
                    return "Insert";
                case oaButtonID.OA_BUTTONID_MENU:
                    return "Menu";

                case oaButtonID.OA_BUTTONID_MOUSE_C:
                    return "Mouse Center";
                case oaButtonID.OA_BUTTONID_MOUSE_L:
                    return "Mouse Left";
                case oaButtonID.OA_BUTTONID_MOUSE_R:
                    return "Mouse Right";
                case oaButtonID.OA_BUTTONID_NEW:
                    return "New";

                case oaButtonID.OA_BUTTONID_PLAY:
                    return "Play";
                case oaButtonID.OA_BUTTONID_REC:
                    return "Rec";
                case oaButtonID.OA_BUTTONID_REV:
                    return "Rev";
                case oaButtonID.OA_BUTTONID_REW:
                    return "Rewing";

                case oaButtonID.OA_BUTTONID_STOP:
                    return "Stop";
                case oaButtonID.OA_BUTTONID_VOLUMEDOWN:
                    return "Volume Down";
                case oaButtonID.OA_BUTTONID_VOLUMEUP:
                    return "Volume Up";
                case oaButtonID.OA_BUTTONID_FS_FF:
                    return "Handsfree FF";

                case oaButtonID.OA_BUTTONID_FS_LISTEN:
                    return "Handsfree Listen";
                case oaButtonID.OA_BUTTONID_FS_REW:
                    return "Handsfree Rewing";
                case oaButtonID.OA_BUTTONID_FS_TOP:
                    return "Handsfree Top";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", button));
            }
        }

        /// <summary>
        /// Five function-button modes are labelled. This type has no code map either.
        /// </summary>
        public static string ToDisplayString(this oaFunctionButtonMode buttonMode)
        {
            switch (buttonMode)
            {
                case oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST:
                    return "List Mode";
                case oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW:
                    return "New Mode";
                case oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY:
                    return "Play Mode";
                case oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC:
                    return "Rec Mode";
                case oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP:
                    return "Stop Mode";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", buttonMode));
            }
        }

        /// <summary>
        /// Labels cover all six colours coded in oaLEDColorMap, from off to yellow.
        /// </summary>
        public static string ToDisplayString(this oaLEDColor ledCol)
        {
            switch (ledCol)
            {
                case oaLEDColor.OA_LEDCOLOR_OFF:
                    return "Off";
                case oaLEDColor.OA_LEDCOLOR_RED:
                    return "Red";
                case oaLEDColor.OA_LEDCOLOR_BLUE:
                    return "Blue";
                case oaLEDColor.OA_LEDCOLOR_GREEN:
                    return "Green";
                case oaLEDColor.OA_LEDCOLOR_ORANGE:
                    return "Orange";
                case oaLEDColor.OA_LEDCOLOR_YELLOW:
                    return "Yellow";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", ledCol));
            }
        }

        /// <summary>
        /// Labels cover folders A to G. Advanced_AllSettings_Lock iterates every oaDeviceFolder
        /// member through Enum.GetValues, while this method throws for any member not listed.
        /// </summary>
        public static string ToDisplayString(this oaDeviceFolder ledCol)
        {
            switch (ledCol)
            {
                case oaDeviceFolder.OA_DEVICE_FOLDER_A:
                    return "FolderA";
                case oaDeviceFolder.OA_DEVICE_FOLDER_B:
                    return "FolderB";
                case oaDeviceFolder.OA_DEVICE_FOLDER_C:
                    return "FolderC";
                case oaDeviceFolder.OA_DEVICE_FOLDER_D:
                    return "FolderD";
                case oaDeviceFolder.OA_DEVICE_FOLDER_E:
                    return "FolderE";
                case oaDeviceFolder.OA_DEVICE_FOLDER_F:
                    return "FolderF";
                case oaDeviceFolder.OA_DEVICE_FOLDER_G:
                    return "FolderG";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", ledCol));
            }
        }

        /// <summary>
        /// The noise cancel and directivity labels share the Off/Low/Middle/High scale of their
        /// codes "0" to "3".
        /// </summary>
        public static string ToDisplayString(this oaMicSettingNoiseCancel noiseCancel)
        {
            switch (noiseCancel)
            {
                case oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_OFF:
                    return "Off";
                case oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_LOW:
                    return "Low";
                case oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_MIDDLE:
                    return "Middle";
                case oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_HIGH:
                    return "High";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", noiseCancel));
            }
        }

        public static string ToDisplayString(this oaMicSettingDirectivity directionality)
        {
            switch (directionality)
            {
                case oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_OFF:
                    return "Off";
                case oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_LOW:
                    return "Low";
                case oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_MIDDLE:
                    return "Middle";
                case oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH:
                    return "High";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", directionality));
            }
        }

        /// <summary>
        /// Motion control has two labels, matching its two codes.
        /// </summary>
        public static string ToDisplayString(this oaMicMotionControl motionControl)
        {
            switch (motionControl)
            {
                case oaMicMotionControl.OA_MICMOTION_OFF:
                    return "Off";
                case oaMicMotionControl.OA_MICMOTION_AUTO_MUTE:
                    return "Auto-Mute";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", motionControl));
            }
        }

        public static string ToDisplayString(this oaMicStandDetection micstand)
        {
            switch (micstand)
            {
                case oaMicStandDetection.OA_MICSTAND_DETECT_OFF:
                    return "Off";
                case oaMicStandDetection.OA_MICSTAND_DETECT_AUTO:
                    return "Auto";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", micstand));
            }
        }

        /// <summary>
        /// Labels follow oaTrackBallSensitivityMap in order, from code "-2" for Slowest to "2" for
        /// Fastest.
        /// </summary>
        public static string ToDisplayString(this oaTrackBallSensitivity sensitivity)
        {
            switch (sensitivity)
            {
                case oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOWEST:
                    return "Slowest";
                case oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOW:
                    return "Slow";
                case oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD:
                    return "Standard";
                case oaTrackBallSensitivity.OA_TRACKBALLSENS_FAST:
                    return "Fast";
                case oaTrackBallSensitivity.OA_TRACKBALLSENS_FASTEST:
                    return "Fastest";
                default:
                    throw new InvalidProgramException(string.Format("Invalid enum value: {0}", sensitivity));
            }
        }
    }
}
