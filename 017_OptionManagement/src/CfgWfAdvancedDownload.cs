/*
 * Maps the AdvancedDownloadOption element under /AdvancedDownload to properties: an AllDictation
 * number, a Value number, a Folder string, group and fixed attributes, and a list of download
 * rules. Scalar properties are direct reads and writes through the base class's getValue,
 * getUintValue and setValue. The rule list is built on each read from the author, worktype and
 * destination attributes of every Rule element into CfgWfRule objects, and on each write the
 * RuleList element is emptied, rebuilt from the given list and passed to setXmlNode. One ArrayList
 * field backs both directions.
 */
#region Using Directives

using System.Collections;
using System.Xml;

#endregion

namespace OptionManagement
{
    /// <summary>
    /// Class object of Advanced Download
    /// </summary>
    public class CfgWfAdvancedDownload : CfgElementBase
    {
        #region Constants
        private const string strAdvancedDownloadXPath			= "/AdvancedDownload/AdvancedDownloadOption/AllDictation";	    // XPath for Advanced Download option
        private const string strAdvancedDownloadGroupXPath		= "/AdvancedDownload/AdvancedDownloadOption/@group";				// XPath for Group
        private const string strAdvancedDownloadUserXPath		= "/AdvancedDownload/AdvancedDownloadOption/@fixed";			    // XPath for User
        private const string strAdvancedDownloadFolderXPath		= "/AdvancedDownload/AdvancedDownloadOption/Folder";			    // XPath for Folder
        private const string strAdvancedDownloadValueXPath		= "/AdvancedDownload/AdvancedDownloadOption/Value";			    // XPath for Option Advanced Download value
        private const string strRuleListXPath					= "/AdvancedDownload/AdvancedDownloadOption/RuleList";			// XPath for RuleList
        /// <summary>
        /// The getter selects Rule elements with this path; the setter works on the parent RuleList
        /// path above.
        /// </summary>
        private const string strRuleXPath						= "/AdvancedDownload/AdvancedDownloadOption/RuleList/Rule";		// XPath for RuleList
        private const string strTagRule							= "Rule";									                    // Tag [Rule]
        private const string strxAttributeAuthor				= "author";								                        // XmlAttribute name "author"
        private const string strxAttributeWorktype				= "worktype";							                        // XmlAttribute name "worktype"
        private const string strxAttributeDestination			= "destination";						                        // XmlAttribute name "destination"
        #endregion
        #region Properties
        /// <summary>
        /// Advanced Download option
        /// </summary>
        public uint uiAdvancedDownload
        {
            get
            {
                return getUintValue(strAdvancedDownloadXPath);
            }
            set
            {
                setValue(strAdvancedDownloadXPath, value.ToString());
            }
        }
        /// <summary>
        /// Option Advanced Download group
        /// </summary>
        public string strAdvancedDownloadGroup
        {
            get
            {
                return getValue(strAdvancedDownloadGroupXPath);
            }
            set
            {
                setValue(strAdvancedDownloadGroupXPath, value);
            }
        }
        /// <summary>
        /// Option Advanced Download user
        /// </summary>
        public string strAdvancedDownloadUser
        {
            get
            {
                return getValue(strAdvancedDownloadUserXPath);
            }
            set
            {
                setValue(strAdvancedDownloadUserXPath, value);
            }
        }
        /// <summary>
        /// Option Advanced Download value
        /// </summary>
        public uint uiAdvancedDownloadValue
        {
            get
            {
                return getUintValue(strAdvancedDownloadValueXPath);
            }
            set
            {
                setValue(strAdvancedDownloadValueXPath, value.ToString());
            }
        }
        /// <summary>
        /// Option Advanced Download Folder
        /// </summary>
        public string strAdvancedDownloadFolder
        {
            get
            {
                return getValue(strAdvancedDownloadFolderXPath);
            }
            set
            {
                setValue(strAdvancedDownloadFolderXPath, value);
            }
        }
        /// <summary>
        /// Shared by getter and setter: a list passed in becomes this field, and the next read
        /// clears and refills that same instance.
        /// </summary>
        private ArrayList _cntRule = new ArrayList();
        /// <summary>
        /// Option RuleList value
        /// </summary>
        public ArrayList cntRule
        {
            get
            {
                // Without this clear each read would append a second copy of every rule.
                _cntRule.Clear();
                foreach (XmlNode xnInfo in getXmlNodes(strRuleXPath))
                {
                    CfgWfRule cntInfo = new CfgWfRule();
                    foreach (XmlAttribute xaInfo in xnInfo.Attributes)
                    {
                        // Attribute names are matched case-sensitively; other attributes are
                        // ignored, and a missing one leaves that member as CfgWfRule initialises
                        // it.
                        if (string.Compare(xaInfo.Name, strxAttributeAuthor) == 0)
                        {
                            cntInfo.strAuthor = xaInfo.Value;
                        }
                        else if (string.Compare(xaInfo.Name, strxAttributeWorktype) == 0)
                        {
                            cntInfo.strWorktype = xaInfo.Value;
                        }
                        else if (string.Compare(xaInfo.Name, strxAttributeDestination) == 0)
                        {
                            // The destination attribute is stored in strFolder, and the setter
                            // writes strFolder back to destination.
                            cntInfo.strFolder = xaInfo.Value;
                        }
                    }
                    _cntRule.Add(cntInfo);
                }
                return _cntRule;
            }
            set
            {
                _cntRule = value;

                XmlElement xeRule;
                XmlAttribute xaAuthor, xaWorkType, xaDestination;
                // The RuleList node is fetched before its children are removed, and its
                // OwnerDocument creates the new nodes, which AppendChild and SetAttributeNode
                // require to come from the same document.
                XmlNode xnRuleList = getXmlNode(strRuleListXPath);
                XmlDocument xmlDoc = xnRuleList.OwnerDocument;

                //Remove the all subnodes
                removeChild(ref xnRuleList);

                // Each entry must be a CfgWfRule or the foreach cast throws; rules are appended in
                // list order, so the list's order becomes the document order.
                foreach (CfgWfRule cntRule in _cntRule)
                {
                    xeRule = xmlDoc.CreateElement(strTagRule);
                    xnRuleList.AppendChild(xeRule);

                    // Every rule gets all three attributes even when a value is empty, e.g. author
                    // "A", worktype "" and folder "D" become <Rule author="A" worktype=""
                    // destination="D" />.
                    xaAuthor = xmlDoc.CreateAttribute(strxAttributeAuthor);
                    xaAuthor.InnerText = cntRule.strAuthor;
                    xeRule.SetAttributeNode(xaAuthor);

                    xaWorkType = xmlDoc.CreateAttribute(strxAttributeWorktype);
                    xaWorkType.InnerText = cntRule.strWorktype;
                    xeRule.SetAttributeNode(xaWorkType);

                    xaDestination = xmlDoc.CreateAttribute(strxAttributeDestination);
                    xaDestination.InnerText = cntRule.strFolder;
                    xeRule.SetAttributeNode(xaDestination);
                }
                // The rebuilt list node is handed back to the base class's setXmlNode at the same
                // XPath.
                setXmlNode(strRuleListXPath, xnRuleList);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgWfAdvancedDownload(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion

    }
}
