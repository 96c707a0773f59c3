#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of Logging
    /// </summary>
    public class CfgMnLogging : CfgElementBase
    {
        #region Constants
        /// <summary>
        /// The operation flag, location and file-name parts share the UserOperation element, so one
        /// group and fixed lock covers all of them.
        /// </summary>
        private const string strUserOperationXPath = "/Logging/UserOperation/OperationLogging";    // XPath for User Operation
        private const string strUserOperationGroupXPath = "/Logging/UserOperation/@group";			// XPath for Group
        private const string strUserOperationUserXPath = "/Logging/UserOperation/@fixed";			// XPath for User
        /// <summary>
        /// Location, prefix and suffix are free text with no path or name validation here.
        /// </summary>
        private const string strLocationXPath = "/Logging/UserOperation/LogFileLocation";
        private const string strFileNamePrefixXPath = "/Logging/UserOperation/LogFileNamePrefix";
        private const string strFileNameSuffixXPath = "/Logging/UserOperation/LogFileNameSuffix";
        /// <summary>
        /// Encryption has its own lock attributes, separate from the UserOperation lock.
        /// </summary>
        private const string strEncryptionGroupXPath = "/Logging/Encryption/@group";				// XPath for Group
        private const string strEncryptionUserXPath = "/Logging/Encryption/@fixed";					// XPath for User
        private const string strEncryptionXPath = "/Logging/Encryption/EncryptionLogging";			// XPath for Encryption
        private const string strEncryptionLogFileXPath = "/Logging/Encryption/EncryptionLogFile";
        #endregion

        #region Properties
        /// <summary>
        /// User operation setting group's name
        /// </summary>
        public string strUserOperationGroup
        {
            get
            {
                return getValue(strUserOperationGroupXPath);
            }
            set
            {
                setValue(strUserOperationGroupXPath, value);
            }
        }

        /// <summary>
        /// User operation setting user's name
        /// </summary>
        public string strUserOperationUser
        {
            get
            {
                return getValue(strUserOperationUserXPath);
            }
            set
            {
                setValue(strUserOperationUserXPath, value);
            }
        }

        /// <summary>
        /// User operation
        /// </summary>
        public uint uiUserOperation
        {
            get
            {
                return getUintValue(strUserOperationXPath);
            }
            set
            {
                setValue(strUserOperationXPath, value.ToString());
            }
        }

        /// <summary>
        /// Log file saving location
        /// </summary>
        public string strLocation
        {
            get
            {
                return getValue(strLocationXPath);
            }
            set
            {
                setValue(strLocationXPath, value);
            }
        }

        /// <summary>
        /// Prefix part in file name of log file
        /// </summary>
        public string strFileNamePrefix
        {
            get
            {
                return getValue(strFileNamePrefixXPath);
            }
            set
            {
                setValue(strFileNamePrefixXPath, value);
            }
        }

        /// <summary>
        /// Postfix part in file name of log file
        /// </summary>
        public string strFileNameSuffix
        {
            // Values are stored exactly as given. Joining prefix and suffix into a file name is
            // left to the caller.
            get
            {
                return getValue(strFileNameSuffixXPath);
            }
            set
            {
                setValue(strFileNameSuffixXPath, value);
            }
        }

        /// <summary>
        /// Encryption setting group's name
        /// </summary>
        public string strEncryptionGroup
        {
            get
            {
                return getValue(strEncryptionGroupXPath);
            }
            set
            {
                setValue(strEncryptionGroupXPath, value);
            }
        }

        /// <summary>
        /// Encryption setting user's name
        /// </summary>
        public string strEncryptionUser
        {
            get
            {
                return getValue(strEncryptionUserXPath);
            }
            set
            {
                setValue(strEncryptionUserXPath, value);
            }
        }

        /// <summary>
        /// Encryption
        /// </summary>
        public uint uiEncryption
        {
            get
            {
                return getUintValue(strEncryptionXPath);
            }
            set
            {
                setValue(strEncryptionXPath, value.ToString());
            }
        }

        /// <summary>
        /// Encryption log file name
        /// </summary>
        public string strLogFile
        {
            get
            {
                // This reads EncryptionLogFile under Encryption, although the property name does
                // not say so.
                return getValue(strEncryptionLogFileXPath);
            }
            set
            {
                setValue(strEncryptionLogFileXPath, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgMnLogging(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
