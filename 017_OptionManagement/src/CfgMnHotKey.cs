#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of HotKey
    /// </summary>
    public class CfgMnHotKey : CfgElementBase
    {
        #region Constants
        /// <summary>
        /// All three paths point at one HotKey element. Group and fixed are its attributes and
        /// Enabled is its child.
        /// </summary>
        private const string cstrHotKeyGroupXPath = "/HotKey/HotKey/@group";		// XPath for Group
        private const string cstrHotKeyUserXPath = "/HotKey/HotKey/@fixed";		// XPath for User
        private const string cstrHotKeyEnabledXPath = "/HotKey/HotKey/Enabled";	// XPath for Enabled
        #endregion

        #region Properties
        /// <summary>
        /// HotKey setting group's name
        /// </summary>
        public string strHotKeyGroup
        {
            get
            {
                return getValue(cstrHotKeyGroupXPath);
            }
            set
            {
                setValue(cstrHotKeyGroupXPath, value);
            }
        }

        /// <summary>
        /// HotKey setting user's name
        /// </summary>
        public string strHotKeyUser
        {
            get
            {
                return getValue(cstrHotKeyUserXPath);
            }
            set
            {
                setValue(cstrHotKeyUserXPath, value);
            }
        }

        /// <summary>
        /// HotKey enabled
        /// </summary>
        public uint uiHotKeyEnabled
        {
            get
            {
                // The enabled flag is stored as text and read through getUintValue, so any
                // non-numeric content falls back to that helper's default.
                return getUintValue(cstrHotKeyEnabledXPath);
            }
            set
            {
                setValue(cstrHotKeyEnabledXPath, value.ToString());
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">Xml object</param>
        public CfgMnHotKey(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
