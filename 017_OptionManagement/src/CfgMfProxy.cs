#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of Proxy
    /// </summary>
    public class CfgMfProxy : CfgElementBase
    {
        #region Constants
        /// <summary>
        /// Each setting has a group attribute and a fixed attribute on the same element, read and
        /// written as plain strings.
        /// </summary>
        private const string strProxyGroupXPath = "/Proxy/Proxy/@group";						// XPath for Group
        private const string strProxyUserXPath = "/Proxy/Proxy/@fixed";							// XPath for User
        /// <summary>
        /// Value selects between proxy server and SOCKS server. It is stored as text and read back
        /// through getUintValue.
        /// </summary>
        private const string strProxyValueXPath = "/Proxy/Proxy/Value";							// XPath for Value
        private const string strProxyAddressXPath = "/Proxy/Proxy/Address";						// XPath for Address
        /// <summary>
        /// The port is written with uint.ToString, so no range check happens here. A value above
        /// 65535 is stored as given.
        /// </summary>
        private const string strProxyPortXPath = "/Proxy/Proxy/Port";							// XPath for Port
        #endregion

        #region Private Members
        /// <summary>
        /// Proxy group name
        /// </summary>
        public string strProxyGroup
        {
            get
            {
                return getValue(strProxyGroupXPath);
            }
            set
            {
                setValue(strProxyGroupXPath, value);
            }
        }

        /// <summary>
        /// Proxy user name
        /// </summary>
        public string strProxyUser
        {
            get
            {
                return getValue(strProxyUserXPath);
            }
            set
            {
                setValue(strProxyUserXPath, value);
            }
        }

        /// <summary>
        /// Proxy server/SOCKS server
        /// </summary>
        public uint uiProxyValue
        {
            get
            {
                return getUintValue(strProxyValueXPath);
            }
            set
            {
                setValue(strProxyValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// Proxy server/SOCKS server address
        /// </summary>
        public string strProxyAddress
        {
            get
            {
                return getValue(strProxyAddressXPath);
            }
            set
            {
                setValue(strProxyAddressXPath, value);
            }
        }

        /// <summary>
        /// Proxy server/SOCKS server port number
        /// </summary>
        public uint uiProxyPort
        {
            get
            {
                return getUintValue(strProxyPortXPath);
            }
            set
            {
                setValue(strProxyPortXPath, value.ToString());
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Consturctor
        /// </summary>
        /// <param name="xmlDoc">OptionXml object</param>
        public CfgMfProxy(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
