using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// This class manages Dictate AuthorListSetup and displayAuthorList administrator settings.
    /// </summary>
    public class CfgDvElmtAdmAuthorList : CfgDvElement
    {
        /// <summary>The values of AuthorListDisplay as the device settings keep them</summary>
        public enum AuthorListDisplay : uint
        {
            Disabled,
            Enabled,
        }

        ///<value>The group of authorlist setup.</value>
        private const string strAuthorListSetupGroupXPath = "/Element/AuthorList/AuthorSetup/@group";
        ///<value>The flag wharther user can authorlist setup or not.</value>
        private const string strAuthorListSetupUserXPath = "/Element/AuthorList/AuthorSetup/@fixed";
        ///<value>primary authorlist setting string.</value>
        private const string strAuthorListPrimaryAuthorXPath = "/Element/AuthorList/PrimaryAuthor";
        ///<value>display authorlist setting string.</value>
        private const string strAuthorListDisplayXPath = "/Element/DisplayAuthorList";
        ///<value>group of display authorlist setting.</value>
        private const string strAuthorListDisplayGroupXPath = "/Element/DisplayAuthorList/@group";
        ///<value>the flag whether user can set display authorlist or not.</value>
        private const string strAuthorListDisplayUserXPath = "/Element/DisplayAuthorList/@fixed";


        ///<value>The author tag.</value>
        private const string strTagAuthor = "Author";
        ///<value>The author id attribute.</value>
        private const string strxAttributeId = "id";
        ///<value>the author priority attribute.</value>
        private const string strxAttributePriority = "priority";
        ///<value>The author enable attribute.</value>
        private const string strxAttributeEnable = "enable";

        ///<value>The Author list setup author transfer value.</value>
        private const string strAuthorListSetupAuthorTransferValueXPath = "/Element/AuthorList/AuthorSetup/@transferValue";
        ///<value>The display author list transfer value.</value>
        private const string strAuthorListDisplayTransferValueXPath = "/Element/DisplayAuthorList/@transferValue";

        #region Property
        /// <value>
        /// The property of group of authorlist setup.
        /// </value>
        public string strAuthorListSetupGroup
        {
            // The setup group and fixed flags belong to AuthorSetup, while the primary author is a
            // sibling element under AuthorList.
            get { return getValue(strAuthorListSetupGroupXPath); }
            set { setValue(strAuthorListSetupGroupXPath, value); }
        }
        /// <value>
        /// the property of flag whether user can setup the authorlist or not.
        /// </value>
        public string strAuthorListSetupUser
        {
            get { return getValue(strAuthorListSetupUserXPath); }
            set { setValue(strAuthorListSetupUserXPath, value); }
        }
        /// <value>
        /// The property of authorlist setup author transfer value.
        /// </value>
        public uint uiAuthorListSetupAuthorTransferValue
        {
            // This transfer value sits on AuthorSetup, not on PrimaryAuthor, so it applies to the
            // setup as a whole.
            get { return getUintValue(strAuthorListSetupAuthorTransferValueXPath); }
            set { setValue(strAuthorListSetupAuthorTransferValueXPath, value.ToString()); }
        }
        /// <value>
        /// The property of primary author.
        /// </value>
        public string strAuthorListPrimaryAuthor
        {
            // The primary author is kept as free text, with no check against any list of authors.
            get { return getValue(strAuthorListPrimaryAuthorXPath); }
            set { setValue(strAuthorListPrimaryAuthorXPath, value); }
        }
        /// <value>
        /// The property of group of display authorlist.
        /// </value>
        public string strAuthorListDisplayGroup
        {
            get { return getValue(strAuthorListDisplayGroupXPath); }
            set { setValue(strAuthorListDisplayGroupXPath, value); }
        }
        /// <value>
        /// The property of flag whether user can setup the display authorlist or not.
        /// </value>
        public string strAuthorListDisplayUser
        {
            get { return getValue(strAuthorListDisplayUserXPath); }
            set { setValue(strAuthorListDisplayUserXPath, value); }
        }
        /// <value>
        /// The property of display authorlist.
        /// </value>
        public uint uiAuthorListDisplay
        {
            // DisplayAuthorList carries its value as element text and its flags as attributes of
            // the same element.
            get { return getUintValue(strAuthorListDisplayXPath); }
            set { setValue(strAuthorListDisplayXPath, value.ToString()); }
        }
        /// <value>
        /// The property of display authorlist transfervalue.
        /// </value>
        public uint uiAuthorListDisplayTransferValue
        {
            get { return getUintValue(strAuthorListDisplayTransferValueXPath); }
            set { setValue(strAuthorListDisplayTransferValueXPath, value.ToString()); }
        }
        #endregion Property

        //=============================+
        //    Constructor.             |
        //=============================+
        public CfgDvElmtAdmAuthorList(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
