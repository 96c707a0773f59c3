/*
 * Maps the display settings of a device configuration element to uint and string properties, with
 * enums that list the numeric codes each setting takes. Backlight is split into LightingTime and
 * DimLightTime children, Brightness is its own element, and the LED, date, clock and language
 * settings use the same layout as the general display element. Each property reads or writes the
 * constructor's XML document through base-class XPath helpers and keeps no local state. The
 * properties do not use the enums themselves, so callers cast between enum and uint.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// DS7000
    /// </summary>
    /// <remarks>
    /// 斌窟
    /// </remarks>
    public class CfgDvElmtCmnDisplayForDS7000 : CfgDvElement
    {
        /// <summary>The values of LightingTime as the device settings keep them</summary>
        public enum LightingTime : uint
        {
            /// <summary>
            /// Codes start at 0 in declaration order: _1s is 0, _2s 1, _10s 2, _20s 3, _30s 4 and
            /// On 5, so (uint)LightingTime.On gives 5.
            /// </summary>
            _1s,
            _2s,
            _10s,
            _20s,
            _30s,
            On,
        }

        /// <summary>The values of DimLightTime as the device settings keep them</summary>
        public enum DimLightTime : uint
        {
            /// <summary>
            /// _15s is 0, up to _30min at 4; a stored 3 casts back to _5min.
            /// </summary>
            _15s,
            _30s,
            _1min,
            _5min,
            _30min,
        }

        /// <summary>The values of Brightness as the device settings keep them</summary>
        public enum Brightness : uint
        {
            /// <summary>
            /// Dark is 0, Middle 1 and Bright 2.
            /// </summary>
            Dark,
            Middle,
            Bright,
        }

        /// <summary>The values of LEDMode as the device settings keep them</summary>
        public enum LEDMode : uint
        {
            /// <summary>
            /// Off is 0 and On is 1, matching the uint written to the LEDMode element.
            /// </summary>
            Off,
            On,
        }

        /// <summary>The values of Format as the device settings keep them</summary>
        public enum Format : uint
        {
            /// <summary>
            /// yyyymmdd is 0, mmddyyyy 1 and ddmmyyyy 2; casting a stored number outside 0 to 2 to
            /// Format gives an unnamed enum value, not an error.
            /// </summary>
            yyyymmdd,
            mmddyyyy,
            ddmmyyyy,
        }

        /// <summary>The values of UsePCSetting as the device settings keep them</summary>
        public enum UsePCSetting : uint
        {
            /// <summary>
            /// Off is 0 and On is 1, the uint written to UsePCSetting.
            /// </summary>
            Off,
            On,
        }

        /// <summary>The values of ClockFormat as the device settings keep them</summary>
        public enum ClockFormat : uint
        {
            /// <summary>
            /// _12h is 0 and _24h is 1.
            /// </summary>
            _12h,
            _24h,
        }

        /// <summary>The values of Language as the device settings keep them</summary>
        public enum Language : uint
        {
            /// <summary>
            /// Eleven codes from English at 0 to SpanishLatinAmerica at 10; for example a stored 8
            /// casts to Hungarian.
            /// </summary>
            English,
            Japanese,
            French,
            Deutsch,
            Italian,
            Polish,
            ChineseSimple,
            FrenchCanada,
            Hungarian,
            PortugueseBrazil,
            SpanishLatinAmerica,
        }


        /// <summary>
        /// Backlightﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLightingTimeXPath = "/Element/Backlight/LightingTime";

        /// <summary>
        /// The group and fixed attributes for lighting time sit on the LightingTime child, not on
        /// Backlight.
        /// </summary>
        private const string strLightingTimeGroupXPath = "/Element/Backlight/LightingTime/@group";

        private const string strLightingTimeUserXPath = "/Element/Backlight/LightingTime/@fixed";

        /// <summary>
        /// DimLightTimeﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strDimLightTimeXPath = "/Element/Backlight/DimLightTime";

        /// <summary>
        /// DimLightTime has its own group and fixed attributes, separate from LightingTime's.
        /// </summary>
        private const string strDimLightTimeGroupXPath = "/Element/Backlight/DimLightTime/@group";

        private const string strDimLightTimeUserXPath = "/Element/Backlight/DimLightTime/@fixed";

        /// <summary>
        /// Brightnessﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strBrightnessXPath = "/Element/Brightness";

        /// <summary>
        /// Brightness has group and fixed paths but, unlike the other settings here, no
        /// transferValue path.
        /// </summary>
        private const string strBrightnessGroupXPath = "/Element/Brightness/@group";

        private const string strBrightnessUserXPath = "/Element/Brightness/@fixed";

        /// <summary>
        /// LEDModeﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLEDModeXPath = "/Element/LEDMode";

        /// <summary>
        /// LEDMode keeps its value and all its attributes on one top-level element.
        /// </summary>
        private const string strLEDModeGroupXPath = "/Element/LEDMode/@group";

        private const string strLEDModeUserXPath = "/Element/LEDMode/@fixed";

        /// <summary>
        /// DateFormat/formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strFormatXPath = "/Element/DateFormat/Format";

        /// <summary>
        /// As in the general display element, DateFormat's group and fixed are on the parent, while
        /// the value and transferValue are on Format.
        /// </summary>
        private const string strDateFormatGroupXPath = "/Element/DateFormat/@group";

        private const string strDateFormatUserXPath = "/Element/DateFormat/@fixed";

        /// <summary>
        /// DateFormat/usePCSettingﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strUsePCSettingXPath = "/Element/DateFormat/UsePCSetting";

        /// <summary>
        /// ClockFormat formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strClockFormatXPath = "/Element/ClockFormat";

        /// <summary>
        /// ClockFormat keeps group and fixed on the same element as its value.
        /// </summary>
        private const string strClockFormatGroupXPath = "/Element/ClockFormat/@group";

        private const string strClockFormatUserXPath = "/Element/ClockFormat/@fixed";

        /// <summary>
        /// Language formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLanguageXPath = "/Element/Language";

        /// <summary>
        /// Language keeps group and fixed on the same element as its value.
        /// </summary>
        private const string strLanguageGroupXPath = "/Element/Language/@group";

        private const string strLanguageUserXPath = "/Element/Language/@fixed";

        /// <summary>
        /// Backlight TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLightingTimeTransferValueXPath = "/Element/Backlight/LightingTime/@transferValue";

        /// <summary>
        /// DimLightTime TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strDimLightTimeTransferValueXPath = "/Element/Backlight/DimLightTime/@transferValue";

        /// <summary>
        /// LEDMode TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLEDModeTransferValueXPath = "/Element/LEDMode/@transferValue";

        /// <summary>
        /// Date formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strFormatTransferValueXPath = "/Element/DateFormat/Format/@transferValue";

        /// <summary>
        /// Clock formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strClockFormatTransferValueXPath = "/Element/ClockFormat/@transferValue";

        /// <summary>
        /// Language formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLanguageTransferValueXPath = "/Element/Language/@transferValue";

        /// <summary>
        /// Backlight
        /// </summary>
        public uint uiLightingTime
        {
            get
            {
                // Reads the LightingTime code as a uint; compare it with the LightingTime enum
                // after a cast.
                return getUintValue(strLightingTimeXPath);
            }

            set
            {
                // Written as decimal text, so passing (uint)LightingTime._10s stores "2".
                setValue(strLightingTimeXPath, value.ToString());
            }
        }

        /// <summary>
        /// Backlight(TransferValue)
        /// </summary>
        public uint uiLightingTimeTransferValue
        {
            get
            {
                // transferValue of the LightingTime child, not of Backlight.
                return getUintValue(strLightingTimeTransferValueXPath);
            }

            set
            {
                setValue(strLightingTimeTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// DimLightTime
        /// </summary>
        public uint uiDimLightTime
        {
            get
            {
                // DimLightTime code, 0 to 4 in the DimLightTime enum; no range check is made in
                // this class.
                return getUintValue(strDimLightTimeXPath);
            }

            set
            {
                setValue(strDimLightTimeXPath, value.ToString());
            }
        }

        /// <summary>
        /// DimLightTime(TransferValue)
        /// </summary>
        public uint uiDimLightTimeTransferValue
        {
            get
            {
                // transferValue attribute of the DimLightTime child.
                return getUintValue(strDimLightTimeTransferValueXPath);
            }

            set
            {
                setValue(strDimLightTimeTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// Brightness
        /// </summary>
        public uint uiBrightness
        {
            get
            {
                // Brightness has no TransferValue property, only this value and its group and
                // fixed strings.
                return getUintValue(strBrightnessXPath);
            }

            set
            {
                // For example (uint)Brightness.Bright stores "2".
                setValue(strBrightnessXPath, value.ToString());
            }
        }
        
        /// <summary>
        /// LEDMode
        /// </summary>
        public uint uiLEDMode
        {
            get
            {
                // LEDMode code, 0 for Off and 1 for On in the LEDMode enum.
                return getUintValue(strLEDModeXPath);
            }

            set
            {
                setValue(strLEDModeXPath, value.ToString());
            }
        }

        /// <summary>
        /// LEDMode(TransferValue)
        /// </summary>
        public uint uiLEDModeTransferValue
        {
            get
            {
                return getUintValue(strLEDModeTransferValueXPath);
            }

            set
            {
                setValue(strLEDModeTransferValueXPath, value.ToString());
            }
        }


        /// <summary>
        /// Date format
        /// </summary>
        public uint uiFormat
        {
            get
            {
                // Reads the Format child of DateFormat.
                return getUintValue(strFormatXPath);
            }

            set
            {
                setValue(strFormatXPath, value.ToString());
            }
        }

        /// <summary>
        /// Date format(TransferValue)
        /// </summary>
        public uint uiFormatTransferValue
        {
            get
            {
                // The date format's transferValue is on Format, not on DateFormat.
                return getUintValue(strFormatTransferValueXPath);
            }

            set
            {
                setValue(strFormatTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// Date setting
        /// </summary>
        public uint uiUsePCSetting
        {
            get
            {
                // As in the general display element, UsePCSetting has no transferValue, group or
                // fixed path.
                return getUintValue(strUsePCSettingXPath);
            }

            set
            {
                setValue(strUsePCSettingXPath, value.ToString());
            }
        }

        /// <summary>
        /// Clock format
        /// </summary>
        public uint uiClockFormat
        {
            get
            {
                // ClockFormat code, 0 for _12h and 1 for _24h.
                return getUintValue(strClockFormatXPath);
            }

            set
            {
                setValue(strClockFormatXPath, value.ToString());
            }
        }

        /// <summary>
        /// Clock format(TransferValue)
        /// </summary>
        public uint uiClockFormatTransferValue
        {
            get
            {
                return getUintValue(strClockFormatTransferValueXPath);
            }

            set
            {
                setValue(strClockFormatTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// Language format
        /// </summary>
        public uint uiLanguage
        {
            get
            {
                // Language code, cast to the Language enum to name it.
                return getUintValue(strLanguageXPath);
            }

            set
            {
                // For example (uint)Language.Japanese writes "1".
                setValue(strLanguageXPath, value.ToString());
            }
        }

        /// <summary>
        /// Language format(TransferValue)
        /// </summary>
        public uint uiLanguageTransferValue
        {
            get
            {
                // transferValue attribute of the Language element.
                return getUintValue(strLanguageTransferValueXPath);
            }

            set
            {
                setValue(strLanguageTransferValueXPath, value.ToString());
            }
        }


        /// <summary>
        /// Backlightgroup属性
        /// </summary>
        public string strLightingTimeGroup
        {
            get
            {
                // Reads the group attribute of the LightingTime child, not of Backlight.
                return getValue(strLightingTimeGroupXPath);
            }

            set
            {
                setValue(strLightingTimeGroupXPath, value);
            }
        }

        /// <summary>
        /// Backlightuser属性
        /// </summary>
        public string strLightingTimeUser
        {
            get
            {
                // Reads the fixed attribute of LightingTime; the property name says User but the
                // attribute is fixed.
                return getValue(strLightingTimeUserXPath);
            }

            set
            {
                setValue(strLightingTimeUserXPath, value);
            }
        }

        /// <summary>
        /// DimLightTimegroup属性
        /// </summary>
        public string strDimLightTimeGroup
        {
            get
            {
                // Group attribute of the DimLightTime child.
                return getValue(strDimLightTimeGroupXPath);
            }

            set
            {
                setValue(strDimLightTimeGroupXPath, value);
            }
        }

        /// <summary>
        /// DimLightTimeuser属性
        /// </summary>
        public string strDimLightTimeUser
        {
            get
            {
                // Fixed attribute of DimLightTime.
                return getValue(strDimLightTimeUserXPath);
            }

            set
            {
                setValue(strDimLightTimeUserXPath, value);
            }
        }

        /// <summary>
        /// Brightnessgroup属性
        /// </summary>
        public string strBrightnessGroup
        {
            get
            {
                // Group attribute of the Brightness element.
                return getValue(strBrightnessGroupXPath);
            }

            set
            {
                setValue(strBrightnessGroupXPath, value);
            }
        }

        /// <summary>
        /// Brightnessuser属性
        /// </summary>
        public string strBrightnessUser
        {
            get
            {
                // Fixed attribute of Brightness.
                return getValue(strBrightnessUserXPath);
            }

            set
            {
                setValue(strBrightnessUserXPath, value);
            }
        }

        /// <summary>
        /// LEDModegroup属性
        /// </summary>
        public string strLEDModeGroup
        {
            get
            {
                // Group attribute of the LEDMode element.
                return getValue(strLEDModeGroupXPath);
            }

            set
            {
                setValue(strLEDModeGroupXPath, value);
            }
        }

        /// <summary>
        /// LEDModeuser属性
        /// </summary>
        public string strLEDModeUser
        {
            get
            {
                return getValue(strLEDModeUserXPath);
            }

            set
            {
                setValue(strLEDModeUserXPath, value);
            }
        }

        /// <summary>
        /// DateFormatgroup属性
        /// </summary>
        public string strDateFormatGroup
        {
            get
            {
                // Group attribute of the DateFormat parent, not of Format.
                return getValue(strDateFormatGroupXPath);
            }

            set
            {
                setValue(strDateFormatGroupXPath, value);
            }
        }

        /// <summary>
        /// DateFormatuser属性
        /// </summary>
        public string strDateFormatUser
        {
            get
            {
                // Fixed attribute of the DateFormat parent.
                return getValue(strDateFormatUserXPath);
            }

            set
            {
                setValue(strDateFormatUserXPath, value);
            }
        }

        /// <summary>
        /// ClockFormatgroup属性
        /// </summary>
        public string strClockFormatGroup
        {
            get
            {
                // Group attribute of ClockFormat.
                return getValue(strClockFormatGroupXPath);
            }

            set
            {
                setValue(strClockFormatGroupXPath, value);
            }
        }

        /// <summary>
        /// ClockFormatuser属性
        /// </summary>
        public string strClockFormatUser
        {
            get
            {
                return getValue(strClockFormatUserXPath);
            }

            set
            {
                setValue(strClockFormatUserXPath, value);
            }
        }

        /// <summary>
        /// Languagegroup属性
        /// </summary>
        public string strLanguageGroup
        {
            get
            {
                // Group attribute of the Language element.
                return getValue(strLanguageGroupXPath);
            }

            set
            {
                setValue(strLanguageGroupXPath, value);
            }
        }

        /// <summary>
        /// Languageuser属性
        /// </summary>
        public string strLanguageUser
        {
            get
            {
                return getValue(strLanguageUserXPath);
            }

            set
            {
                // The string is written as given; no parsing is done in this class.
                setValue(strLanguageUserXPath, value);
            }
        }


        /// <summary>
        /// ﾆﾕﾍｨﾙ蕕・
        /// </summary>
        /// <param name="xmlDoc">
        /// 関唯
        /// </param>
        public CfgDvElmtCmnDisplayForDS7000(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
