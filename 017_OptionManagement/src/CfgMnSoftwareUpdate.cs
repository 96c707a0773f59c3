/*
 * Exposes the UpdateConfirmation element under /SoftwareUpdate: its ConfirmationType child as a
 * number and its group and fixed attributes as strings, all read and written through the base
 * class helpers.
 */
#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of SoftwareUpdate
    /// </summary>
    public class CfgMnSoftwareUpdate : CfgElementBase
    {
        #region Constants
        private const string strValueXPath = "/SoftwareUpdate/UpdateConfirmation/ConfirmationType";		// XPath for Value
        private const string strGroupXPath = "/SoftwareUpdate/UpdateConfirmation/@group";					// XPath for Group
        /// <summary>
        /// As elsewhere, the user name is the fixed attribute of UpdateConfirmation.
        /// </summary>
        private const string strUserXPath = "/SoftwareUpdate/UpdateConfirmation/@fixed";					// XPath for User
        #endregion

        #region Properties
        /// <summary>
        /// Update confirmation
        /// </summary>
        public uint uiValue
        {
            get
            {
                // Collapses the stored value to two outcomes: exactly 1 returns 1, and anything
                // else, e.g. 0, 3 or whatever getUintValue yields for missing text, returns 2.
                if (getUintValue(strValueXPath) == 1)
                    return 1;
                else
                    return 2;
            }
            set
            {
                // Writes the value unchanged, so setting 5 stores "5" but reads back as 2.
                setValue(strValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// Update confirmation group
        /// </summary>
        public string strGroup
        {
            get
            {
                return getValue(strGroupXPath);
            }
            set
            {
                setValue(strGroupXPath, value);
            }
        }

        /// <summary>
        /// Update confirmation user
        /// </summary>
        public string strUser
        {
            get
            {
                return getValue(strUserXPath);
            }
            set
            {
                setValue(strUserXPath, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgMnSoftwareUpdate(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
