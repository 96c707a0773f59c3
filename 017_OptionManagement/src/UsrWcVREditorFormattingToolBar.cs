/*
 * Maps the enable flag, screen position and per-button settings of an editor formatting toolbar
 * onto unsigned integer properties. Each property is backed by a relative XPath evaluated against
 * the XmlNode handed to the constructor. Every getter goes through XmlRefData.getUintValue and
 * every setter writes the value's decimal text through XmlRefData.setValue, so the class keeps no
 * state of its own and reads always reflect the current XML. Each toolbar item has a pair of
 * properties, one for its enabled attribute and one for its order attribute.
 */
using System.Xml;
using DSS.DSSLogger;

namespace OptionManagement
{
    public class UsrWcVREditorFormattingToolBar : XmlRefData
    {
        private const string strEnabledXPath = "@enabled";
        private const string strPositionXXPath = "position/@x";
        private const string strPositionYXPath = "position/@y";

        /// <summary>
        /// Each item element under items carries both an enabled and an order attribute. The pairs
        /// below follow the same pattern for font_size, bold, italic, underline, the three
        /// alignments, bullets and font_color.
        /// </summary>
        private const string strFontXPath = "items/font/@enabled";
        private const string strFontOrderXPath = "items/font/@order";

        private const string strFontSizeXPath = "items/font_size/@enabled";
        private const string strFontSizeOrderXPath = "items/font_size/@order";

        private const string strBoldXPath = "items/bold/@enabled";
        private const string strBoldOrderXPath = "items/bold/@order";

        private const string strItalicXPath = "items/italic/@enabled";
        private const string strItalicOrderXPath = "items/italic/@order";

        private const string strUnderlineXPath = "items/underline/@enabled";
        private const string strUnderlineOrderXPath = "items/underline/@order";

        private const string strAlignLeftXPath = "items/align_left/@enabled";
        private const string strAlignLeftOrderXPath = "items/align_left/@order";

        private const string strCenterXPath = "items/center/@enabled";
        private const string strCenterOrderXPath = "items/center/@order";

        private const string strAlignRightXPath = "items/align_right/@enabled";
        private const string strAlignRightOrderXPath = "items/align_right/@order";

        private const string strBulletsXPath = "items/bullets/@enabled";
        private const string strBulletsOrderXPath = "items/bullets/@order";

        private const string strFontColorXPath = "items/font_color/@enabled";
        private const string strFontColorOrderXPath = "items/font_color/@order";

        /// <summary>
        /// Reads 2147483647 (int.MaxValue) when the attribute is missing or is not a non-negative
        /// integer, because getUintValue returns that on a failed parse; that value is the only way
        /// to tell an absent setting from a stored one.
        /// </summary>
        public uint uiEnabled
        {
            get { return getUintValue(strEnabledXPath); }
            // setValue logs and returns false when the attribute does not already exist; this
            // setter discards that result, so writing never creates the attribute.
            set { setValue(strEnabledXPath, value.ToString()); }
        }
        /// <summary>
        /// Position values are parsed as unsigned, so stored text such as "-5" fails to parse and
        /// reads as 2147483647.
        /// </summary>
        public uint uiPositionX
        {
            get { return getUintValue(strPositionXXPath); }
            set { setValue(strPositionXXPath, value.ToString()); }
        }
        public uint uiPositionY
        {
            get { return getUintValue(strPositionYXPath); }
            set { setValue(strPositionYXPath, value.ToString()); }
        }

        public uint uiFont
        {
            get { return getUintValue(strFontXPath); }
            set { setValue(strFontXPath, value.ToString()); }
        }
        /// <summary>
        /// Order values are read independently of one another; nothing here checks that two items
        /// do not share the same order number.
        /// </summary>
        public uint uiFontOrder
        {
            get { return getUintValue(strFontOrderXPath); }
            set { setValue(strFontOrderXPath, value.ToString()); }
        }

        public uint uiFontSize
        {
            get { return getUintValue(strFontSizeXPath); }
            set { setValue(strFontSizeXPath, value.ToString()); }
        }
        public uint uiFontSizeOrder
        {
            get { return getUintValue(strFontSizeOrderXPath); }
            set { setValue(strFontSizeOrderXPath, value.ToString()); }
        }

        public uint uiBold
        {
            get { return getUintValue(strBoldXPath); }
            set { setValue(strBoldXPath, value.ToString()); }
        }
        public uint uiBoldOrder
        {
            get { return getUintValue(strBoldOrderXPath); }
            set { setValue(strBoldOrderXPath, value.ToString()); }
        }

        public uint uiItalic
        {
            get { return getUintValue(strItalicXPath); }
            set { setValue(strItalicXPath, value.ToString()); }
        }
        public uint uiItalicOrder
        {
            get { return getUintValue(strItalicOrderXPath); }
            set { setValue(strItalicOrderXPath, value.ToString()); }
        }

        public uint uiUnderline
        {
            get { return getUintValue(strUnderlineXPath); }
            set { setValue(strUnderlineXPath, value.ToString()); }
        }
        public uint uiUnderlineOrder
        {
            get { return getUintValue(strUnderlineOrderXPath); }
            set { setValue(strUnderlineOrderXPath, value.ToString()); }
        }

        public uint uiAlignLeft
        {
            get { return getUintValue(strAlignLeftXPath); }
            set { setValue(strAlignLeftXPath, value.ToString()); }
        }
        public uint uiAlignLeftOrder
        {
            get { return getUintValue(strAlignLeftOrderXPath); }
            set { setValue(strAlignLeftOrderXPath, value.ToString()); }
        }

        public uint uiCenter
        {
            get { return getUintValue(strCenterXPath); }
            set { setValue(strCenterXPath, value.ToString()); }
        }
        public uint uiCenterOrder
        {
            get { return getUintValue(strCenterOrderXPath); }
            set { setValue(strCenterOrderXPath, value.ToString()); }
        }

        public uint uiAlignRight
        {
            get { return getUintValue(strAlignRightXPath); }
            set { setValue(strAlignRightXPath, value.ToString()); }
        }
        public uint uiAlignRightOrder
        {
            get { return getUintValue(strAlignRightOrderXPath); }
            set { setValue(strAlignRightOrderXPath, value.ToString()); }
        }

        public uint uiBullets
        {
            get { return getUintValue(strBulletsXPath); }
            set { setValue(strBulletsXPath, value.ToString()); }
        }
        public uint uiBulletsOrder
        {
            get { return getUintValue(strBulletsOrderXPath); }
            set { setValue(strBulletsOrderXPath, value.ToString()); }
        }

        public uint uiFontColor
        {
            get { return getUintValue(strFontColorXPath); }
            set { setValue(strFontColorXPath, value.ToString()); }
        }
        public uint uiFontColorOrder
        {
            get { return getUintValue(strFontColorOrderXPath); }
            set { setValue(strFontColorOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// The node is kept by reference, so property writes change the owning document directly.
        /// </summary>
        public UsrWcVREditorFormattingToolBar(XmlNode xmlNode)
            : base(xmlNode)
        {
        }
    }
}
