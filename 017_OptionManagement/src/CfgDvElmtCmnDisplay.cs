/*
 * Maps the display settings of a device configuration element to properties: backlight, LED mode,
 * contrast, date format, PC date setting, clock format and language. Each setting is a numeric
 * element read with getUintValue and written as decimal text, paired with a uint transferValue
 * attribute and with group and fixed attributes handled as raw strings. Every read and write goes
 * straight to the XML document given to the constructor through the base-class XPath helpers.
 * Nothing is cached, so the properties can be used in any order. Contrast alone also carries a
 * transferLock attribute.
 */
namespace OptionManagement
{

    /// <summary>
    /// 露稽脹パネル撮性ﾉ芦貸する哈峭僅蛍を親尖する勧檮穴
    /// </summary>
    /// <remarks>
    /// 斌窟
    /// </remarks>
    public class CfgDvElmtCmnDisplay : CfgDvElement
    {

        /// <summary>
        /// Backlightﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strBacklightXPath = "/Element/Backlight";

        /// <summary>
        /// The group attribute sits on the Backlight element itself, beside its transferValue
        /// attribute.
        /// </summary>
        private const string strBacklightGroupXPath = "/Element/Backlight/@group";

        /// <summary>
        /// Despite the User in the name, this path selects the fixed attribute; strBacklightUser
        /// reads and writes it.
        /// </summary>
        private const string strBacklightUserXPath = "/Element/Backlight/@fixed";

        /// <summary>
        /// LEDModeﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLEDModeXPath = "/Element/LEDMode";

        /// <summary>
        /// LEDMode keeps its value, group, fixed and transferValue all on one element, the same
        /// layout as Backlight.
        /// </summary>
        private const string strLEDModeGroupXPath = "/Element/LEDMode/@group";

        private const string strLEDModeUserXPath = "/Element/LEDMode/@fixed";

        /// <summary>
        /// Contrastﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strContrastXPath = "/Element/Contrast";

        /// <summary>
        /// Contrast adds a transferLock attribute to this layout, declared further down.
        /// </summary>
        private const string strContrastGroupXPath = "/Element/Contrast/@group";

        private const string strContrastUserXPath = "/Element/Contrast/@fixed";

        /// <summary>
        /// DateFormat/formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strFormatXPath = "/Element/DateFormat/Format";

        /// <summary>
        /// Unlike the other settings, DateFormat's group and fixed attributes are on the DateFormat
        /// parent, not on the Format child that holds the value and its transferValue.
        /// </summary>
        private const string strDateFormatGroupXPath = "/Element/DateFormat/@group";

        /// <summary>
        /// This fixed attribute on DateFormat is the only one near the date settings; UsePCSetting
        /// has no group or fixed path of its own.
        /// </summary>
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
        /// ClockFormat follows the element-level layout of Backlight and LEDMode.
        /// </summary>
        private const string strClockFormatGroupXPath = "/Element/ClockFormat/@group";

        private const string strClockFormatUserXPath = "/Element/ClockFormat/@fixed";

        /// <summary>
        /// Language formatﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLanguageXPath = "/Element/Language";

        /// <summary>
        /// Language uses the same element-level layout, with group and fixed beside transferValue.
        /// </summary>
        private const string strLanguageGroupXPath = "/Element/Language/@group";

        private const string strLanguageUserXPath = "/Element/Language/@fixed";

        /// <summary>
        /// Backlight TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strBacklightTransferValueXPath = "/Element/Backlight/@transferValue";

        /// <summary>
        /// LEDMode TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strLEDModeTransferValueXPath = "/Element/LEDMode/@transferValue";

        /// <summary>
        /// Contrast TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strContrastTransferValueXPath = "/Element/Contrast/@transferValue";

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

        /*---------------------------------------------------------------------*/
        //  2017/11/21 TransferLock糞紗 START
        /// <summary>
        /// Contrast TransferLockﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strContrastTransferLockXPath = "/Element/Contrast/@transferLock";
        //  2017/11/21 TransferLock糞紗 END

        /// <summary>
        /// Backlight
        /// </summary>
        public uint uiBacklight
        {
            get
            {
                // Reads the Backlight element text as a uint through the base getUintValue;
                // missing or non-numeric text is handled there, not here.
                return getUintValue(strBacklightXPath);
            }

            set
            {
                // Writes the decimal text of the value, so 120 is stored as "120"; no range check
                // is made in this class.
                setValue(strBacklightXPath, value.ToString());
            }
        }

        /// <summary>
        /// Backlight(TransferValue)
        /// </summary>
        public uint uiBacklightTransferValue
        {
            get
            {
                // The transferValue attribute has its own path, separate from the Backlight value
                // it sits beside.
                return getUintValue(strBacklightTransferValueXPath);
            }

            set
            {
                setValue(strBacklightTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// LEDMode
        /// </summary>
        public uint uiLEDMode
        {
            get
            {
                // LEDMode is a plain uint here; this class defines no enum for it, so callers pass
                // the raw number.
                return getUintValue(strLEDModeXPath);
            }

            set
            {
                // Stored as decimal text like the other numeric settings.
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
        /// Contrast
        /// </summary>
        public uint uiContrast
        {
            get
            {
                // Its transferValue and transferLock are separate attributes on the same Contrast
                // element, each with its own property.
                return getUintValue(strContrastXPath);
            }

            set
            {
                setValue(strContrastXPath, value.ToString());
            }
        }

        /// <summary>
        /// Contrast(TransferValue)
        /// </summary>
        public uint uiContrastTransferValue
        {
            get
            {
                // Read as a uint, independent of the Contrast value itself.
                return getUintValue(strContrastTransferValueXPath);
            }

            set
            {
                setValue(strContrastTransferValueXPath, value.ToString());
            }
        }

        /*---------------------------------------------------------------------*/
        //  2017/11/21 TransferLock糞紗 START
        /// <summary>
        /// Contrast(TransferLock)
        /// </summary>
        public uint uiContrastTransferLock
        {
            get
            {
                // Among the display settings only Contrast has a transferLock, and it is read as a
                // uint like the transfer values.
                return getUintValue(strContrastTransferLockXPath);
            }

            set
            {
                // Stored as decimal text, for example 1 becomes "1".
                setValue(strContrastTransferLockXPath, value.ToString());
            }
        }
        //  2017/11/21 TransferLock糞紗 END

        /// <summary>
        /// Date format
        /// </summary>
        public uint uiFormat
        {
            get
            {
                // Reads the Format child of DateFormat, not DateFormat itself.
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
                // The date format's transferValue is on the Format child, even though its group
                // and fixed are on DateFormat.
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
                // UsePCSetting has a value only, with no transferValue, group or fixed path.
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
                // Reads the ClockFormat element text as a uint.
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
                // The ClockFormat transferValue attribute, stored next to the clock format value.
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
                // Language is a numeric code; this class does not define what each number means.
                return getUintValue(strLanguageXPath);
            }

            set
            {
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
                // Read from the transferValue attribute on Language.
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
        public string strBacklightGroup
        {
            get
            {
                // The group and fixed properties are strings, passed to and from getValue and
                // setValue without any parsing.
                return getValue(strBacklightGroupXPath);
            }

            set
            {
                setValue(strBacklightGroupXPath, value);
            }
        }

        /// <summary>
        /// Backlightuser属性
        /// </summary>
        public string strBacklightUser
        {
            get
            {
                // Reads the fixed attribute of Backlight.
                return getValue(strBacklightUserXPath);
            }

            set
            {
                setValue(strBacklightUserXPath, value);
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
        /// Contrastgroup属性
        /// </summary>
        public string strContrastGroup
        {
            get
            {
                // Group attribute of Contrast, on the same element as transferLock.
                return getValue(strContrastGroupXPath);
            }

            set
            {
                setValue(strContrastGroupXPath, value);
            }
        }

        /// <summary>
        /// Contrastuser属性
        /// </summary>
        public string strContrastUser
        {
            get
            {
                return getValue(strContrastUserXPath);
            }

            set
            {
                setValue(strContrastUserXPath, value);
            }
        }

        /// <summary>
        /// DateFormatgroup属性
        /// </summary>
        public string strDateFormatGroup
        {
            get
            {
                // Reads the group attribute of the DateFormat parent, not of Format.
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
                // Group attribute of the ClockFormat element.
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
                // Fixed attribute of ClockFormat.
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
                // Reads the fixed attribute of Language, whatever the User in the property name
                // suggests.
                return getValue(strLanguageUserXPath);
            }

            set
            {
                // Writes the string as given; no parsing is done in this class.
                setValue(strLanguageUserXPath, value);
            }
        }


        /// <summary>
        /// ﾆﾕﾍｨﾙ蕕・
        /// </summary>
        /// <param name="xmlDoc">
        /// 関唯
        /// </param>
        public CfgDvElmtCmnDisplay(System.Xml.XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        /*---------------------------------------------------------------------*/
    }
}
