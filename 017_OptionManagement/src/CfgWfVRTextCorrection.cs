/*
 * Maps the text correction settings of a configuration XML document: highlighting while focusing,
 * the finishing prompt and export options, automatic field replacement, and the export font. Most
 * properties read or write one element or group/fixed attribute directly. The three font setters
 * instead go through setFinishingValue, which adds the missing child element under Finishing
 * before writing. uiFontEnable reads any text that does not parse as 0.
 */
using System.Xml;


namespace OptionManagement
{
    public class CfgWfVRTextCorrection : CfgElementBase
    {
        private const string strFocusingGroupXPath = "/TextCorrection/Focusing/@group";
        private const string strFocusingUserXPath = "/TextCorrection/Focusing/@fixed";
        /// <summary>
        /// XPath matches the element name EnableHightlight exactly as spelled here.
        /// </summary>
        private const string strEnableHightlightXPath = "/TextCorrection/Focusing/EnableHightlight";

        private const string strFinishingGroupXPath = "/TextCorrection/Finishing/@group";
        private const string strFinishingUserXPath = "/TextCorrection/Finishing/@fixed";
        private const string strPromptDialogXPath = "/TextCorrection/Finishing/PromptDialog";
        private const string strExportXPath = "/TextCorrection/Finishing/Export";
        /// <summary>
        /// ExportFormat is a number stored as text, while ExportFolder below is kept as text as it
        /// is.
        /// </summary>
        private const string strExportFormatXPath = "/TextCorrection/Finishing/ExportFormat";
        private const string strExportFolderXPath = "/TextCorrection/Finishing/ExportFolder";
        // The font the finished text is exported in (041's text correction page): whether it is
        // set, its family name and its size in points as text
        private const string strFinishingXPath = "/TextCorrection/Finishing";
        /// <summary>
        /// Child element names under Finishing. The getters join them to strFinishingXPath with a
        /// slash, giving for example /TextCorrection/Finishing/FontSize.
        /// </summary>
        private const string strFontEnableName = "FontEnable";
        private const string strFontTypeName = "FontType";
        private const string strFontSizeName = "FontSize";

        /// <summary>
        /// The field replacement block: its group and fixed attributes and the AutoReplace flag.
        /// </summary>
        private const string FieldReplaceGroupXPath = "/TextCorrection/FieldReplace/@group";
        private const string FieldReplaceUserXPath = "/TextCorrection/FieldReplace/@fixed";
        private const string FieldAutoReplaceXPath = "/TextCorrection/FieldReplace/AutoReplace";

        public CfgWfVRTextCorrection(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        public string strFocusingGroup
        {
            get
            {
                return getValue(strFocusingGroupXPath);
            }
            set
            {
                setValue(strFocusingGroupXPath, value);
            }
        }

        /// <summary>
        /// Reads the fixed attribute of Focusing.
        /// </summary>
        public string strFocusingUser
        {
            get
            {
                return getValue(strFocusingUserXPath);
            }
            set
            {
                setValue(strFocusingUserXPath, value);
            }
        }

        public uint uiEnableHightlight
        {
            get
            {
                return getUintValue(strEnableHightlightXPath);
            }
            set
            {
                setValue(strEnableHightlightXPath, value.ToString());
            }
        }

        public string strFinishingGroup
        {
            get
            {
                return getValue(strFinishingGroupXPath);
            }
            set
            {
                setValue(strFinishingGroupXPath, value);
            }
        }

        public string strFinishingUser
        {
            get
            {
                return getValue(strFinishingUserXPath);
            }
            set
            {
                setValue(strFinishingUserXPath, value);
            }
        }

        public uint uiPromptDialog
        {
            get
            {
                return getUintValue(strPromptDialogXPath);
            }
            set
            {
                // The uint setters store decimal text. For these plain settings the setter calls
                // setValue directly, unlike the font setters.
                setValue(strPromptDialogXPath, value.ToString());
            }
        }

        public uint uiExport
        {
            get
            {
                return getUintValue(strExportXPath);
            }
            set
            {
                setValue(strExportXPath, value.ToString());
            }
        }

        public uint uiExportFormat
        {
            get
            {
                return getUintValue(strExportFormatXPath);
            }
            set
            {
                setValue(strExportFormatXPath, value.ToString());
            }
        }

        public string strExportFolder
        {
            get
            {
                return getValue(strExportFolderXPath);
            }
            set
            {
                setValue(strExportFolderXPath, value);
            }
        }

        public string strFieldReplaceGroup
        {
            get
            {
                return getValue(FieldReplaceGroupXPath);
            }
            set
            {
                setValue(FieldReplaceGroupXPath, value);
            }
        }

        public string strFieldReplaceUser
        {
            get
            {
                return getValue(FieldReplaceUserXPath);
            }
            set
            {
                setValue(FieldReplaceUserXPath, value);
            }
        }

        public uint uiFieldAutoReplace
        {
            get
            {
                return getUintValue(FieldAutoReplaceXPath);
            }
            set
            {
                setValue(FieldAutoReplaceXPath, value.ToString());
            }
        }
    

        /// <summary>
        /// Whether the finished text takes the font below (1) or keeps its own (0); 0 when a
        /// settings file written before the font was kept has no value.
        /// </summary>
        public uint uiFontEnable
        {
            get
            {
                uint value;
                // uint.TryParse rejects empty, negative or non-numeric text, so "" and "-1" give
                // 0, and "1" gives 1.
                return uint.TryParse(getValue(strFinishingXPath + "/" + strFontEnableName), out value) ? value : 0u;
            }
            set
            {
                // Goes through setFinishingValue, so the FontEnable element is added first when
                // Finishing lacks it.
                setFinishingValue(strFontEnableName, value.ToString());
            }
        }

        /// <summary>
        /// The font family's name; empty when none is kept.
        /// </summary>
        public string uiFontType
        {
            get
            {
                return getValue(strFinishingXPath + "/" + strFontTypeName);
            }
            set
            {
                // The text is stored as given. Only null is changed, to an empty string, in
                // setFinishingValue.
                setFinishingValue(strFontTypeName, value);
            }
        }

        /// <summary>
        /// The font size in points, as the text the page's list shows ("11"); empty when none is
        /// kept.
        /// </summary>
        public string uiFontSize
        {
            get
            {
                // Returns whatever text the FontSize element holds; no number conversion happens
                // here.
                return getValue(strFinishingXPath + "/" + strFontSizeName);
            }
            set
            {
                setFinishingValue(strFontSizeName, value);
            }
        }

        /// <summary>
        /// Writes a font value, adding its element to the Finishing block when a settings file
        /// written before the font was kept lacks it.
        /// </summary>
        private bool setFinishingValue(string name, string value)
        {
            // The element is added only when Finishing exists. If Finishing is missing, nothing is
            // created, the write is still attempted through setValue, and its result is returned.
            XmlNode finishing = XML.SelectSingleNode(strFinishingXPath);
            if (finishing != null && finishing.SelectSingleNode(name) == null)
            {
                // The new element is created empty and appended after any existing Finishing
                // children, so setValue has a node to fill.
                finishing.AppendChild(XML.CreateElement(name));
            }
            return setValue(strFinishingXPath + "/" + name, value ?? string.Empty);
        }
    }
}
