/*
 * Maps one FTP profile XML document, rooted at Profile, onto typed properties. Each property reads
 * or writes one fixed XPath through the XmlData base helpers, and numbers are stored as decimal
 * text. Name, login and password each have a value element with its own group and fixed
 * attributes, while ServerInformation, Directry and Detail each carry one group and fixed pair
 * shared by their children. Only the protocol setter does more than one write: if the value reads
 * back empty, it appends a Protocol element under ServerInformation and writes again.
 */
using System;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Like CfgMfEmailProfile, this class uses /Profile paths for id, name, password and
    /// LastDateTime, so both expect a Profile document element but read different children.
    /// </summary>
    public class CfgMfFTPProfile
        : XmlData
    {
        private const String strProfileIdXPath = "/Profile/@id";
        /// <summary>
        /// useReceive is an attribute on Profile, read and written as a number by
        /// uiProfileUseReceive.
        /// </summary>
        private const String strProfileUseReceiveXPath = "/Profile/@useReceive";
        private const String strProfileNameXPath = "/Profile/ProfileName";
        private const String strProfileNameGroupXPath = "/Profile/ProfileName/@group";
        private const String strProfileNameUserXPath = "/Profile/ProfileName/@fixed";
        private const String strLoginIDXPath = "/Profile/LoginID";
        private const String strLoginIDGroupXPath = "/Profile/LoginID/@group";
        private const String strLoginIDUserXPath = "/Profile/LoginID/@fixed";
        private const String strPasswordXPath = "/Profile/Password";
        private const String strPasswordGroupXPath = "/Profile/Password/@group";
        private const String strPasswordUserXPath = "/Profile/Password/@fixed";
        private const String strServerInformationGroupXPath
            = "/Profile/ServerInformation/@group";
        /// <summary>
        /// Path of the ServerInformation element itself. Only the protocol setter uses it, as the
        /// parent for a newly created Protocol element.
        /// </summary>
        private const String strServerInformationXPath
            = "/Profile/ServerInformation";
        private const String strServerInformationUserXPath
            = "/Profile/ServerInformation/@fixed";
        private const String strServerInformationProtocolXPath
            = "/Profile/ServerInformation/Protocol";
        private const String strServerInformationAddressXPath
            = "/Profile/ServerInformation/Address";
        private const String strServerInformationPortXPath
            = "/Profile/ServerInformation/Port";
        private const String strServerInformationSSLXPath
            = "/Profile/ServerInformation/SSL";
        /// <summary>
        /// Directry is the element name as it appears in the XML, and XPath matching is exact, so
        /// the path must keep this spelling.
        /// </summary>
        private const String strDirectryGroupXPath = "/Profile/Directry/@group";
        private const String strDirectryUserXPath = "/Profile/Directry/@fixed";
        private const String strDirectryForDictationXPath
            = "/Profile/Directry/ForDictation";
        private const String strDirectryForDocumentXPath
            = "/Profile/Directry/ForDocument";
        /// <summary>
        /// Detail holds only PassiveMode and DeleteFile here, with a single group and fixed pair
        /// covering both.
        /// </summary>
        private const String strDetailGroupXPath = "/Profile/Detail/@group";
        private const String strDetailUserXPath = "/Profile/Detail/@fixed";
        private const String strDetailPassiveModeXPath
            = "/Profile/Detail/PassiveMode";
        private const String strDetailDeleteFileXPath
            = "/Profile/Detail/DeleteFile";
        private const String strProfileLastDateTimeXPath = "/Profile/LastDateTime";

        //====================================================================
        // Property
        //====================================================================
        public UInt32 uiProfileId
        {
            // The profile id is stored as an attribute. The getUintValue helper decides what a
            // missing or non-numeric attribute returns.
            get
            {
                return getUintValue(strProfileIdXPath);
            }
            set
            {
                setValue(strProfileIdXPath, value.ToString());
            }
        }

        public UInt32 uiProfileUseReceive
        {
            get
            {
                return getUintValue(strProfileUseReceiveXPath);
            }
            set
            {
                setValue(strProfileUseReceiveXPath, value.ToString());
            }
        }

        public String strProfileName
        {
            get
            {
                return getValue(strProfileNameXPath);
            }
            set
            {
                setValue(strProfileNameXPath, value);
            }
        }

        public String strProfileNameGroup
        {
            get
            {
                return getValue(strProfileNameGroupXPath);
            }
            set
            {
                setValue(strProfileNameGroupXPath, value);
            }
        }

        /// <summary>
        /// Here and in the other User properties, this reads and writes the fixed attribute of its
        /// element.
        /// </summary>
        public String strProfileNameUser
        {
            get
            {
                return getValue(strProfileNameUserXPath);
            }
            set
            {
                setValue(strProfileNameUserXPath, value);
            }
        }

        public String strLoginID
        {
            get
            {
                return getValue(strLoginIDXPath);
            }
            set
            {
                setValue(strLoginIDXPath, value);
            }
        }

        public String strLoginIDGroup
        {
            get
            {
                return getValue(strLoginIDGroupXPath);
            }
            set
            {
                setValue(strLoginIDGroupXPath, value);
            }
        }

        public String strLoginIDUser
        {
            get
            {
                return getValue(strLoginIDUserXPath);
            }
            set
            {
                setValue(strLoginIDUserXPath, value);
            }
        }

        /// <summary>
        /// The password text goes into the XML as given; nothing here encodes or transforms it.
        /// </summary>
        public String strPassword
        {
            get
            {
                return getValue(strPasswordXPath);
            }
            set
            {
                setValue(strPasswordXPath, value);
            }
        }

        public String strPasswordGroup
        {
            get
            {
                return getValue(strPasswordGroupXPath);
            }
            set
            {
                setValue(strPasswordGroupXPath, value);
            }
        }

        public String strPasswordUser
        {
            get
            {
                return getValue(strPasswordUserXPath);
            }
            set
            {
                setValue(strPasswordUserXPath, value);
            }
        }

        public String strServerInformationGroup
        {
            get
            {
                return getValue(strServerInformationGroupXPath);
            }
            set
            {
                setValue(strServerInformationGroupXPath, value);
            }
        }

        public String strServerInformationUser
        {
            get
            {
                return getValue(strServerInformationUserXPath);
            }
            set
            {
                setValue(strServerInformationUserXPath, value);
            }
        }

        /// <summary>
        /// Protocol is handled as a string, while the port and SSL settings below are numbers.
        /// </summary>
        public String strServerInformationProtocol
        {
            get
            {
                return getValue(strServerInformationProtocolXPath);
            }
            set
            {
                // First attempt at the write; the getter is then used to check whether the value
                // can be read back.
                setValue(strServerInformationProtocolXPath, value);
                // Any empty read-back takes this branch, whatever its cause.
                if (strServerInformationProtocol == string.Empty)
                {
                    // ServerInformation must already exist. If no node is returned, the
                    // AppendChild below is called on null and throws NullReferenceException.
                    XmlNode nodeFileNameSpace
                         = XML.SelectSingleNode(strServerInformationXPath);
                    // The new element is created empty and unattached, and appending it places a
                    // Protocol element at the path the second setValue targets.
                    XmlNode nodeProtocol = XML.CreateElement(
                        "Protocol");
                    nodeFileNameSpace.AppendChild(nodeProtocol);

                    // Second write at the same path, now that a Protocol element exists under
                    // ServerInformation.
                    setValue(strServerInformationProtocolXPath, value);
                }
            }
        }

        public String strServerInformationAddress
        {
            get
            {
                return getValue(strServerInformationAddressXPath);
            }
            set
            {
                setValue(strServerInformationAddressXPath, value);
            }
        }

        /// <summary>
        /// Stored as decimal text, so 21 becomes "21". The value is not checked against any port
        /// range.
        /// </summary>
        public UInt32 uiServerInformationPort
        {
            get
            {
                return getUintValue(strServerInformationPortXPath);
            }
            set
            {
                setValue(strServerInformationPortXPath, value.ToString());
            }
        }

        public UInt32 uiServerInformationSSL
        {
            get
            {
                return getUintValue(strServerInformationSSLXPath);
            }
            set
            {
                setValue(strServerInformationSSLXPath, value.ToString());
            }
        }

        public String strDirectryGroup
        {
            get
            {
                return getValue(strDirectryGroupXPath);
            }
            set
            {
                setValue(strDirectryGroupXPath, value);
            }
        }

        public String strDirectryUser
        {
            get
            {
                return getValue(strDirectryUserXPath);
            }
            set
            {
                setValue(strDirectryUserXPath, value);
            }
        }

        /// <summary>
        /// Directory strings pass through as plain text; no separators or trailing characters are
        /// added or checked.
        /// </summary>
        public String strDirectryForDictation
        {
            get
            {
                return getValue(strDirectryForDictationXPath);
            }
            set
            {
                setValue(strDirectryForDictationXPath, value);
            }
        }

        public String strDirectryForDocument
        {
            get
            {
                return getValue(strDirectryForDocumentXPath);
            }
            set
            {
                setValue(strDirectryForDocumentXPath, value);
            }
        }

        public String strDetailGroup
        {
            get
            {
                return getValue(strDetailGroupXPath);
            }
            set
            {
                setValue(strDetailGroupXPath, value);
            }
        }

        public String strDetailUser
        {
            get
            {
                return getValue(strDetailUserXPath);
            }
            set
            {
                setValue(strDetailUserXPath, value);
            }
        }

        /// <summary>
        /// PassiveMode and DeleteFile are plain numbers, and this class does not limit them to 0 or
        /// 1.
        /// </summary>
        public UInt32 uiDetailPassiveMode
        {
            get
            {
                return getUintValue(strDetailPassiveModeXPath);
            }
            set
            {
                setValue(strDetailPassiveModeXPath, value.ToString());
            }
        }

        public UInt32 uiDetailDeleteFile
        {
            get
            {
                return getUintValue(strDetailDeleteFileXPath);
            }
            set
            {
                setValue(strDetailDeleteFileXPath, value.ToString());
            }
        }

        /// <summary>
        /// Raw text in both directions, with no date parsing or formatting.
        /// </summary>
        public String strLastDateTime
        {
            get
            {
                return getValue(strProfileLastDateTimeXPath);
            }
            set
            {
                setValue(strProfileLastDateTimeXPath, value);
            }
        }

        /// <summary>
        /// Properties address nodes by absolute /Profile paths, so the document element must be
        /// Profile for any of them to match.
        /// </summary>
        public CfgMfFTPProfile(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
