/*
 * Names the numeric values that recorder settings take in the 1.00 device settings format, split
 * into values shared by all recorders and values for one model. Many members share a number, such
 * as 0, so settings are compared by value and a stored number cannot be mapped back to a single
 * name.
 */
namespace OptionManagement.DsCommon
{
    /// <summary>
    /// The values a recorder setting takes in device settings files of format 1.00 (the DS-5000's
    /// administrator profiles), as the device settings read them.
    /// </summary>
    public class DeviceDefine100
    {
        /// <summary>Values common to the recorders</summary>
        public enum COMM_DEFINE : uint
        {
            /// <summary>
            /// Because the enum allows duplicate values, DEF_BEEP_DIS == DEF_ENABLE is true, and
            /// ToString on 0 returns just one of the names that share it.
            /// </summary>
            DEF_BEEP_DIS = 0,
            DEF_BEEP_ENA = 1,

            DEF_BACKLIGHT_SLEEP_NONE = 0,
            DEF_BACKLIGHT_SLEEP_30 = 1,
            DEF_BACKLIGHT_SLEEP_60 = 2,
            DEF_BACKLIGHT_SLEEP_600 = 3,
            DEF_BACKLIGHT_SLEEP_1200 = 4,

            DEF_USB_CLASS_AUDIO = 0,
            DEF_USB_CLASS_MEMORY = 3,

            /// <summary>
            /// Here 0 means enabled and 1 disabled, the reverse of the beep and backlight pairs, so
            /// a raw 1 only reads as on once the setting is known.
            /// </summary>
            DEF_ENABLE = 0,
            DEF_DISABLE = 1,

            /// <summary>
            /// The values are not consecutive, with high at 3, so a level cannot be found by
            /// counting steps from low.
            /// </summary>
            DEF_MIC_LOW = 0,
            DEF_MIC_MID = 1,
            DEF_MIC_HIGH = 3,

            DEF_BACKLIGHT_OFF = 0,
            DEF_BACKLIGHT_ON = 1,

            DEF_LED_MODE_OFF = 0,

            DEF_VERSION = 0,
            DEF_MONTH_DAY = 1,
            DEF_DAY_MONTH = 2,

            DEF_UNUSE = 0,
            DEF_USE = 1,

            DEF_12_HOUR = 0,
            DEF_24_HOUR = 1,

            DEF_LANGUAGE_ENG = 0,
            DEF_LANGUAGE_FRA = 1,
            DEF_LANGUAGE_DEU = 2,
            DEF_LANGUAGE_ITA = 3,
            DEF_LANGUAGE_JPN = 4,
            DEF_LANGUAGE_RUS = 5,
            DEF_LANGUAGE_SPA = 6,
            DEF_LANGUAGE_NLD = 7,
            DEF_LANGUAGE_PTB = 8,
            DEF_LANGUAGE_SVE = 9,
            DEF_LANGUAGE_CHS = 10,

            DEF_ELAPSED_TIME = 0,
            DEF_REMAINING_TIME = 1,
            DEF_TITLE = 2,
        }

        /// <summary>Values of the DS-5000 alone</summary>
        public enum DEV_DEFINE : uint
        {
            DEF_DS5000_CUE_REVIEW_SOUND_OFF = 0,
            DEF_DS5000_CUE_REVIEW_SOUND_ON = 1,

            DEF_RECORDING_FORMAT_DS2 = 0,
            DEF_RECORDING_FORMAT_WAV = 6,

            DEF_DS5000_LED_MODE_BLINK = 1,

            DEF_INFOMATION_LOGO_ON = 0,
            DEF_INFOMATION_LOGO_CUSTOM = 1,
        }
    }
}
