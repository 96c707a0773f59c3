/*
 * Wraps the ProvideFeedback element under the /ProvideFeedback root as three properties: its group
 * and fixed attributes as strings and its Enabled child as a uint. Each access goes straight to
 * the document through the base class's getValue, getUintValue and setValue; nothing is cached
 * here.
 */
#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of ProvideFeedback
    /// </summary>
    public class CfgMnProvideFeedback : CfgElementBase
    {
        #region Constants
        private const string cstrProvideFeedbackGroupXPath = "/ProvideFeedback/ProvideFeedback/@group";	// XPath for Group
        /// <summary>
        /// The user name lives in the fixed attribute; there is no separate user attribute.
        /// </summary>
        private const string cstrProvideFeedbackUserXPath = "/ProvideFeedback/ProvideFeedback/@fixed";	// XPath for User
        private const string cstrProvideFeedbackEnabledXPath = "/ProvideFeedback/ProvideFeedback/Enabled";	// XPath for Enabled
        #endregion


        #region Properties
        /// <summary>
        /// ProvideFeedback setting group's name
        /// </summary>
        public string strProvideFeedbackGroup
        {
            get
            {
                return getValue(cstrProvideFeedbackGroupXPath);
            }
            set
            {
                setValue(cstrProvideFeedbackGroupXPath, value);
            }
        }

        /// <summary>
        /// ProvideFeedback setting user's name
        /// </summary>
        public string strProvideFeedbackUser
        {
            get
            {
                return getValue(cstrProvideFeedbackUserXPath);
            }
            set
            {
                setValue(cstrProvideFeedbackUserXPath, value);
            }
        }

        /// <summary>
        /// ProvideFeedback enabled
        /// </summary>
        public uint uiProvideFeedbackEnabled
        {
            get
            {
                // Parsing of missing or non-numeric text is left to getUintValue in the base
                // class.
                return getUintValue(cstrProvideFeedbackEnabledXPath);
            }
            set
            {
                // Stores the decimal text of any uint, e.g. 1 becomes "1"; values are not limited
                // to 0 and 1 here.
                setValue(cstrProvideFeedbackEnabledXPath, value.ToString());
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">Xml object</param>
        public CfgMnProvideFeedback(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
