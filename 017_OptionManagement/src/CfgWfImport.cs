using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Import section class（Workflow）
    /// </summary>
    public class CfgWfImport : CfgElementBase
    {
        #region XPath definition

        /// <summary>
        /// XPath definition for job data display Setting/Group list setting
        /// </summary>
        private const string strDisplayJobDataGroupXPath =
            "/Import/JobDataSetting/@group";

        /// <summary>
        /// XPath definition for job data display Setting/Specify User setting
        /// </summary>
        private const string strDisplayJobDataUserXPath =
            "/Import/JobDataSetting/@fixed";

        /// <summary>
        /// XPath definition for user information, the user should input jod data when a file is distributed
        /// </summary>
        private const string strDisplayJobDataPromptForDataEveryTimeAFileIsDownloadedXPath =
            "/Import/JobDataSetting/PromptForDataEveryTimeAFileIsDownloaded";

        /// <summary>
        /// XPath definition for rename setting
        /// </summary>
        private const string strRenameXPath = "/Import/Rename/Enable";

        /// <summary>
        /// XPath definition for rename Group list setting
        /// </summary>
        private const string strRenameGroupXPath = "/Import/Rename/@group";

        /// <summary>
        /// XPath definition for rename Specify User setting
        /// </summary>
        private const string strRenameUserXPath = "/Import/Rename/@fixed";

        /// <summary>
        /// XPath definition for rename Format setting
        /// </summary>
        private const string strRenameFormatListXPath = "/Import/Rename/FormatList2";

        /// <summary>
        /// XPath definition for rename Format list
        /// </summary>
        private const string strRenameFormatXPath = "/Import/Rename/FormatList2/Format";

        /// <summary>
        /// XPath definition for rename Format Separator
        /// </summary>
        private const string strRenameFormatSeparatorXPath = "/Import/Rename/Separator";

        /// <summary>
        /// XPath definition for delete Group list setting
        /// </summary>
        private const string strDeleteGroupXPath = "/Import/Delete/@group";

        /// <summary>
        /// XPath definition for delete Specify User setting
        /// </summary>
        private const string strDeleteUserXPath = "/Import/Delete/@fixed";

        /// <summary>
        /// XPath definition for delete DeleteOriginal setting
        /// </summary>
        private const string strDeleteDeleteOriginalXPath = "/Import/Delete/DeleteOriginal";

        /// <summary>
        /// XPath definition for delete Display Confirmation Dialog setting
        /// </summary>
        private const string strDeleteDisplayConfirmationDialogXPath = "/Import/Delete/DisplayConfirmationDialog";

        /// <summary>
        /// XPath definition for delete DeleteLockedDSSFile setting
        /// </summary>
        private const string strDeleteDeleteLockedDSSFileXPath = "/Import/Delete/DeleteLockedDSSFile";
        #endregion

        /// <summary>
        /// Definition of rename format list
        /// </summary>
        private ArrayList _arrRenameFormat = new ArrayList();

        #region XML Tag string definition

        /// <summary>
        /// Tag definition for Rename Format
        /// </summary>
        private const string strTagRenameFormat = "Format";

        /// <summary>
        /// Attribute：enable
        /// </summary>
        private const string strxAttributeEnable = "enable";

        /// <summary>
        /// Attribute：type
        /// </summary>
        private const string strxAttributeType = "type";

        /// <summary>
        /// Attribute：order
        /// </summary>
        private const string strxAttributeOrder = "order";


        #endregion

        #region property

        /// <summary>
        /// Read・Write Property for "Display Job Dalta Group list"of setting information
        /// </summary>
        public string strDisplayJobDataGroup
        {
            get
            {
                return getValue(strDisplayJobDataGroupXPath);
            }

            set
            {
                setValue(strDisplayJobDataGroupXPath, value);
            }
        }

        /// <summary>
        /// Read・Write Property for "Job Dalta Specify User"of setting information
        /// </summary>
        public string strDisplayJobDataUser
        {
            get
            {
                return getValue(strDisplayJobDataUserXPath);
            }

            set
            {
                setValue(strDisplayJobDataUserXPath, value);
            }
        }

        /// <summary>
        /// Read・Write Property for "Prompt for data every time a file is downloaded"of setting information
        /// </summary>
        public uint uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded
        {
            get
            {
                return getUintValue(strDisplayJobDataPromptForDataEveryTimeAFileIsDownloadedXPath);
            }

            set
            {
                setValue(strDisplayJobDataPromptForDataEveryTimeAFileIsDownloadedXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Rename Enable"of setting information
        /// </summary>
        public uint uiRename
        {
            get
            {
                return getUintValue(strRenameXPath);
            }

            set
            {
                setValue(strRenameXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Rename Group list"of setting information
        /// </summary>
        public string strRenameGroup
        {
            get
            {
                return getValue(strRenameGroupXPath);
            }

            set
            {
                setValue(strRenameGroupXPath, value);
            }
        }

        /// <summary>
        /// Read・Write Property for "Rename Specify User"of setting information
        /// </summary>
        public string strRenameUser
        {
            get
            {
                return getValue(strRenameUserXPath);
            }

            set
            {
                setValue(strRenameUserXPath, value);
            }
        }

        /// <summary>
        /// Read・Write Property for "Rename Format list"of setting information
        /// </summary>
        public ArrayList arrRenameFormat
        {
            get
            {
                // The getter rebuilds the cached list from the XML on every read, so it always
                // returns the same list instance and a caller holding an earlier result sees it
                // replaced by this read.
                _arrRenameFormat.Clear();

                // Node acquisition (uint)
                foreach (XmlNode node in getXmlNodes(strRenameFormatXPath))
                {
                    // An attribute that is absent leaves its field at the default of
                    // CfgWfRenameFormat.
                    CfgWfRenameFormat tempCfgWfRenameFormat = new CfgWfRenameFormat();
                    // Acquisition of the attribute
                    foreach (XmlAttribute attr in node.Attributes)
                    {
                        if (string.Compare(attr.Name, strxAttributeEnable) == 0)
                        {
                            uint	reVal;
                            if (uint.TryParse(attr.Value, out reVal) == false){
                                // A value that is empty, negative, non-numeric or larger than
                                // uint.MaxValue fails to parse and becomes 0x7FFFFFFF, so callers
                                // must treat that value as unreadable rather than as a real
                                // setting.
                                reVal = 0x7FFFFFFF;
                            }
                            tempCfgWfRenameFormat.uiEnable = reVal;
                        }
                        else if (string.Compare(attr.Name, strxAttributeType) == 0)
                        {
                            uint	reVal;
                            if (uint.TryParse(attr.Value, out reVal) == false){
                                reVal = 0x7FFFFFFF;
                            }
                            tempCfgWfRenameFormat.uiType = reVal;
                        }
                        else
                        {
                            uint	reVal;
                            if (uint.TryParse(attr.Value, out reVal) == false){
                                reVal = 0x7FFFFFFF;
                            }
                            tempCfgWfRenameFormat.uiOrder = reVal;
                        }
                    }
                    _arrRenameFormat.Add(tempCfgWfRenameFormat);
                }

                return _arrRenameFormat;
            }

            set
            {
                // The cache takes the caller's list itself, not a copy, and the next read of the
                // getter clears it.
                _arrRenameFormat = value;

                // stores the tag and attribute to the contents of Rename Format
                XmlElement tempElement;
                XmlAttribute tempAttribute;
                
                // acquires the "Rename Format" node
                XmlNode node = getXmlNode(strRenameFormatListXPath);
                XmlDocument doc = node.OwnerDocument;

                // deletes the existing "Format" entries
                removeChild(ref node);

                // Every item must be a CfgWfRenameFormat, or the foreach cast throws partway
                // through, leaving only the entries written so far.
                foreach (CfgWfRenameFormat renameFormat in _arrRenameFormat)
                {

                    // creates "Format" tag
                    tempElement = doc.CreateElement(strTagRenameFormat);
                    // Elements are appended in list order, and that order is what the getter
                    // returns on the next read.
                    node.AppendChild(tempElement);
            
                    // creates "enable" attribute
                    tempAttribute = doc.CreateAttribute(strxAttributeEnable);
                    tempAttribute.InnerText = renameFormat.uiEnable.ToString();
                    tempElement.SetAttributeNode(tempAttribute);

                    // creates "type" attribute
                    tempAttribute = doc.CreateAttribute(strxAttributeType);
                    tempAttribute.InnerText = renameFormat.uiType.ToString();
                    tempElement.SetAttributeNode(tempAttribute);

                    // creates "order" attribute
                    tempAttribute = doc.CreateAttribute(strxAttributeOrder);
                    tempAttribute.InnerText = renameFormat.uiOrder.ToString();
                    tempElement.SetAttributeNode(tempAttribute);
                }
                // The rebuilt node is written back under the same XPath it was read from.
                setXmlNode(strRenameFormatListXPath, node);
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Rename Format's separator"of setting information 
        /// </summary>
        public uint uiRenameFormatSeparator
        {
            get
            {
                return getUintValue(strRenameFormatSeparatorXPath);
            }

            set
            {
                setValue(strRenameFormatSeparatorXPath, value.ToString());
            }
        }

        /// <summary>
        /// Property for "Delete Group list"of setting information
        /// </summary>
        public string strDeleteGroup
        {
            get
            {
                return getValue(strDeleteGroupXPath);
            }

            set
            {
                setValue(strDeleteGroupXPath, value);
            }
        }

        /// <summary>
        /// Property for "Delete Specify User"of setting information
        /// </summary>
        public string strDeleteUser
        {
            get
            {
                return getValue(strDeleteUserXPath);
            }

            set
            {
                setValue(strDeleteUserXPath, value);
            }
        }

        /// <summary>
        /// Property for "Delete Delete Original"of setting information
        /// </summary>
        public uint uiDeleteDeleteOriginal
        {
            get
            {
                return getUintValue(strDeleteDeleteOriginalXPath);
            }

            set
            {
                setValue(strDeleteDeleteOriginalXPath, value.ToString());
            }
        }

        /// <summary>
        /// Property for "Delete Display Confirmation Dialog"of setting information
        /// </summary>
        public uint uiDeleteDisplayConfirmationDialog
        {
            get
            {
                return getUintValue(strDeleteDisplayConfirmationDialogXPath);
            }

            set
            {
                setValue(strDeleteDisplayConfirmationDialogXPath, value.ToString());
            }
        }

        /// <summary>
        /// Property for "Delete Delete Locked DSS File"of setting information
        /// </summary>
        public uint uiDeleteDeleteLockedDSSFile
        {
            get
            {
                return getUintValue(strDeleteDeleteLockedDSSFileXPath);
            }

            set
            {
                setValue(strDeleteDeleteLockedDSSFileXPath, value.ToString());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XML document</param>
        public CfgWfImport(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
        #endregion
    }
}
