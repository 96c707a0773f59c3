#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of Permission
    /// </summary>
    public class CfgMnPermission : CfgElementBase
    {
        #region Constants
        /// <summary>
        /// The Permission section follows the same group, fixed and Enabled layout as HotKey and
        /// ProvideFeedback.
        /// </summary>
        private const string cstrPermissionGroupXPath = "/Permission/Permission/@group";			// XPath for Group
        private const string cstrPermissionUserXPath = "/Permission/Permission/@fixed";			// XPath for User
        private const string cstrPermissionEnabledXPath = "/Permission/Permission/Enabled";		// XPath for Enabled
        #endregion

        #region Properties
        /// <summary>
        /// Permission setting group's name
        /// </summary>
        public string strPermissionGroup
        {
            get
            {
                return getValue(cstrPermissionGroupXPath);
            }
            set
            {
                setValue(cstrPermissionGroupXPath, value);
            }
        }

        /// <summary>
        /// Permission setting user's name
        /// </summary>
        public string strPermissionUser
        {
            get
            {
                return getValue(cstrPermissionUserXPath);
            }
            set
            {
                setValue(cstrPermissionUserXPath, value);
            }
        }

        /// <summary>
        /// Permission enabled
        /// </summary>
        public uint uiPermissionEnabled
        {
            get
            {
                // Any uint can be written. The getter returns the parsed number as is, with no
                // clamping to 0 or 1.
                return getUintValue(cstrPermissionEnabledXPath);
            }
            set
            {
                setValue(cstrPermissionEnabledXPath, value.ToString());
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">Xml object</param>
        public CfgMnPermission(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
