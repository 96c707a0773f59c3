using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Logging section class（Workflow）
    /// </summary>
    public class CfgWfLogging : CfgElementBase
    {
        #region XPath definition
        /// <summary>
        /// XPath definition for Operation Logging
        /// </summary>
        private const string strUserOperationXPath = "/Logging/UserOperation/OperationLogging";

        /// <summary>
        /// XPath definition for Operation Logging/Group List settings
        /// </summary>
        private const string strUserOperationGroupXPath = "/Logging/UserOperation/@group";

        /// <summary>
        /// XPath definition for Operation Logging/Specify User Settings
        /// </summary>
        private const string strUserOperationUserXPath = "/Logging/UserOperation/@fixed";

        /// <summary>
        /// XPath definition for Log file info location
        /// </summary>
        private const string strLocationXPath = "/Logging/UserOperation/LogFileLocation";

        /// <summary>
        /// XPath definition for Log file info filename prefix
        /// </summary>
        private const string strFileNamePrefixXPath = "/Logging/UserOperation/LogFileNamePrefix";

        /// <summary>
        /// XPath definition for Log file info filename suffix
        /// </summary>
        private const string strFileNameSuffixXPath = "/Logging/UserOperation/LogFileNameSuffix";

        #endregion

        #region property

        /// <summary>
        /// Read and write allowed Property for "Operation Logging/Group List"of setting information
        /// </summary>
        public string strUserOperationGroup
        {
            // The group list is an attribute of UserOperation, not a child element.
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
        /// Read and write allowed Property for "Operation Logging/Specify User"of setting information
        /// </summary>
        public string strUserOperationUser
        {
            // The specified user is held in the fixed attribute of UserOperation.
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
        /// Read and write allowed Property for "Operation Logging/Enable"of setting information
        /// </summary>
        public uint uiUserOperation
        {
            // Stored as text through ToString and read back as an unsigned number.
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
        /// Read and write allowed Property for "Log File Info Location" of setting information
        /// </summary>
        public string strLocation
        {
            // Location, prefix and suffix are stored as plain text, with no path or name checks
            // made here.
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
        /// Read and write allowed Property for "Log File Info Filename prefix" of setting information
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
        /// Read and write allowed Property for "Log File Info Filename suffix" of setting information
        /// </summary>
        public string strFileNameSuffix
        {
            get
            {
                return getValue(strFileNameSuffixXPath);
            }

            set
            {
                setValue(strFileNameSuffixXPath, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">Input XML document</param>
        public CfgWfLogging(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
        #endregion
    }
}
