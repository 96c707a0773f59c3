/*
 * Maps one e-mail profile XML document, rooted at a Profile element, onto typed properties. Each
 * scalar property reads or writes one fixed XPath through the XmlData base helpers, converting
 * numbers to and from decimal text, and keeps no state of its own between calls. Most settings are
 * stored as a value element with a pair of group and fixed attributes on that same element. Two
 * properties work on whole subtrees instead: the selected-inbox list rebuilds the EntryID children
 * of SelectedInbox, and the detail property copies every Detail setting into or out of a separate
 * CfgMfEmailProfileDetail object.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace OptionManagement
{
    /// <summary>
    /// Inherits getValue, getUintValue, setValue, getXmlNode, setXmlNode and removeChild from
    /// XmlData, and every property below goes through those helpers against the document passed to
    /// the constructor.
    /// </summary>
    public class CfgMfEmailProfile
        : XmlData
    {
        /// <summary>
        /// Backing list reused by arrSelectedInbox. The getter clears and refills this same
        /// instance on every read, and the setter replaces it with the caller's list. A list
        /// obtained earlier therefore changes under the caller on the next read, so copy it if it
        /// must be kept.
        /// </summary>
        List<String> _arrSelectedInbox = new List<String>();

        private const String strProfileDefaultXPath = "/Profile/@default";
        private const String strProfileIdXPath = "/Profile/@id";
        private const String strProtocolXPath = "/Profile/Protocol";
        private const String strProfileNameXPath = "/Profile/ProfileName";
        private const String strProfileNameGroupXPath = "/Profile/ProfileName/@group";
        private const String strProfileNameUserXPath = "/Profile/ProfileName/@fixed";
        /// <summary>
        /// Element whose EntryID children hold the selected-inbox list. Only arrSelectedInbox uses
        /// it, and that property rewrites the element's entries as a whole, never one entry at a
        /// time.
        /// </summary>
        private const String strSelectedInboxXPath = "/Profile/SelectedInbox";
        private const String strSelectedInboxGroupXPath
            = "/Profile/SelectedInbox/@group";
        private const String strSelectedInboxUserXPath
            = "/Profile/SelectedInbox/@fixed";
        private const String strUserNameXPath = "/Profile/UserName";
        private const String strUserNameGroupXPath = "/Profile/UserName/@group";
        private const String strUserNameUserXPath = "/Profile/UserName/@fixed";
        private const String strAddressXPath = "/Profile/Address";
        private const String strAddressGroupXPath = "/Profile/Address/@group";
        private const String strAddressUserXPath = "/Profile/Address/@fixed";
        private const String strServerInformationGroupXPath
            = "/Profile/ServerInformation/@group";
        private const String strServerInformationUserXPath
            = "/Profile/ServerInformation/@fixed";
        /// <summary>
        /// ServerInformation has no text of its own here: the incoming and outgoing server strings
        /// sit in child elements, while the group and fixed attributes sit on ServerInformation
        /// itself.
        /// </summary>
        private const String strServerInformationIncommingXPath
            = "/Profile/ServerInformation/Incomming";
        private const String strServerInformationOutgoingXPath
            = "/Profile/ServerInformation/Outgoing";
        private const String strAccountNameXPath = "/Profile/AccountName";
        private const String strAccountNameGroupXPath
            = "/Profile/AccountName/@group";
        private const String strAccountNameUserXPath
            = "/Profile/AccountName/@fixed";
        private const String strPasswordXPath = "/Profile/Password";
        private const String strPasswordGroupXPath = "/Profile/Password/@group";
        private const String strPasswordUserXPath = "/Profile/Password/@fixed";
        private const String strServiceProviderXPath = "/Profile/ServiceProvider";
        private const String strServiceProviderGroupXPath
            = "/Profile/ServiceProvider/@group";
        private const String strServiceProviderUserXPath
            = "/Profile/ServiceProvider/@fixed";
        private const String strDetailXPath = "/Profile/Detail";
        /// <summary>
        /// The Detail paths from here on are read and written only through clsDetail, which moves
        /// all of them together.
        /// </summary>
        private const String strDetailOutgoingServerAuthenticationXPath
            = "/Profile/Detail/OutgoingServer/Authentication";
        private const String strDetailOutgoingServerGroupXPath
            = "/Profile/Detail/OutgoingServer/@group";
        private const String strDetailOutgoingServerUserXPath
            = "/Profile/Detail/OutgoingServer/@fixed";
        private const String strDetailOutgoingServerValueXPath
            = "/Profile/Detail/OutgoingServer/Value";
        private const String strDetailOutgoingServerNameXPath
            = "/Profile/Detail/OutgoingServer/Name";
        private const String strDetailOutgoingServerNameGroupXPath
            = "/Profile/Detail/OutgoingServer/Name/@group";
        private const String strDetailOutgoingServerNameUserXPath
            = "/Profile/Detail/OutgoingServer/Name/@fixed";
        private const String strDetailOutgoingServerPassXPath
            = "/Profile/Detail/OutgoingServer/Pass";
        private const String strDetailOutgoingServerPassGroupXPath
            = "/Profile/Detail/OutgoingServer/Pass/@group";
        private const String strDetailOutgoingServerPassUserXPath
            = "/Profile/Detail/OutgoingServer/Pass/@fixed";
        /// <summary>
        /// OAuth sits under OutgoingServer in the XML, even though clsDetail exposes it as its own
        /// uiOAuth value.
        /// </summary>
        private const String strDetailOAuthXPath
            = "/Profile/Detail/OutgoingServer/OAuth";
        private const String strDetailDeliveryServerSaveXPath
            = "/Profile/Detail/Delivery/ServerSave";
        private const String strDetailDeliveryGroupXPath
            = "/Profile/Detail/Delivery/@group";
        private const String strDetailDeliveryUserXPath
            = "/Profile/Detail/Delivery/@fixed";
        private const String strDetailPortSettingGroupXPath
            = "/Profile/Detail/PortSetting/@group";
        private const String strDetailPortSettingUserXPath
            = "/Profile/Detail/PortSetting/@fixed";
        private const String strDetailPortSettingSMTPPortXPath
            = "/Profile/Detail/PortSetting/SMTPPort";
        private const String strDetailPortSettingSMTPSSLXPath
            = "/Profile/Detail/PortSetting/SMTPSSL";
        private const String strDetailPortSettingPOPPortXPath
            = "/Profile/Detail/PortSetting/POPPort";
        private const String strDetailPortSettingPOPSSLXPath
            = "/Profile/Detail/PortSetting/POPSSL";
        /// <summary>
        /// LastDateTime is kept as raw text, and strLastDateTime neither parses nor formats it.
        /// </summary>
        private const String strProfileLastDateTimeXPath = "/Profile/LastDateTime";
        /// <summary>
        /// Child element name that arrSelectedInbox's getter matches and its setter creates.
        /// String.Compare here is case-sensitive, so an element spelled with other casing is not
        /// read.
        /// </summary>
        private const String strTagEntryID = "EntryID";
        /// <summary>
        /// WebmailType is a direct child of Profile rather than part of Detail, so clsDetail does
        /// not carry it.
        /// </summary>
        private const String strWebMailTypeXPath = "/Profile/WebmailType";

        /// <summary>
        /// The SSL mode values live beside the SMTPSSL and POPSSL flags in PortSetting, and
        /// clsDetail copies them like the rest of that element.
        /// </summary>
        private const String strDetailPortSettingSMTPSSLModeXPath = "/Profile/Detail/PortSetting/SMTPSSLMode";
        private const String strDetailPortSettingPOPSSLModeXPath = "/Profile/Detail/PortSetting/POPSSLMode";


        //====================================================================
        // Property
        //====================================================================
        public UInt32 uiProfileDefault
        {
            // Read from the default attribute on Profile. getUintValue in XmlData does the
            // text-to-number conversion, so what an absent or non-numeric attribute yields is
            // decided by that helper.
            get
            {
                return getUintValue(strProfileDefaultXPath);
            }
            set
            {
                // Written as decimal text, so 1 becomes "1". The other UInt32 properties in this
                // class store their values the same way.
                setValue(strProfileDefaultXPath, value.ToString());
            }
        }

        /// <summary>
        /// The id attribute on Profile, read and written the same way as uiProfileDefault.
        /// </summary>
        public UInt32 uiProfileId
        {
            get
            {
                return getUintValue(strProfileIdXPath);
            }
            set
            {
                setValue(strProfileIdXPath, value.ToString());
            }
        }

        public UInt32 uiProtocol
        {
            get
            {
                return getUintValue(strProtocolXPath);
            }
            set
            {
                setValue(strProtocolXPath, value.ToString());
            }
        }

        /// <summary>
        /// The value is passed straight to setValue without any checks, as with every string
        /// property here, so any handling of empty or null text is up to setValue.
        /// </summary>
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
        /// This reads and writes the fixed attribute of ProfileName. Every property ending in User
        /// in this class likewise maps to its element's fixed attribute.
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

        /// <summary>
        /// Each read rebuilds the list from the document. It returns null when the SelectedInbox
        /// element is missing, and an empty list when that element has no EntryID children.
        /// Otherwise it returns the inner text of each EntryID child, in document order.
        /// </summary>
        public List<String> arrSelectedInbox
        {
            get
            {
                // Reuses the cached instance when there is one. After a read that found no
                // SelectedInbox, the field is null, so a new list is created instead.
                if (_arrSelectedInbox != null)
                {
                    _arrSelectedInbox.Clear();
                }
                else
                {
                    _arrSelectedInbox = new List<string>();
                }
                XmlNode node = getXmlNode(strSelectedInboxXPath);

                if (node == null)
                {
                    // Setting the field to null here is why the branch above must handle a null
                    // cache on the next read.
                    _arrSelectedInbox = null;
                    return _arrSelectedInbox;
                }
                XmlNodeList children = node.ChildNodes;
                if (children != null)
                {
                    foreach (XmlNode child in children)
                    {
                        // Children with any other name are skipped. For children EntryID "a",
                        // Note, EntryID "b", the result is ["a", "b"].
                        if (String.Compare(child.Name,
                            strTagEntryID) == 0)
                        {
                            _arrSelectedInbox.Add(child.InnerText);
                        }
                    }
                }

                return _arrSelectedInbox;
            }
            set
            {
                // The caller's list becomes the cache, so the next getter call clears and refills
                // that very list. This happens even when SelectedInbox is missing and nothing gets
                // written.
                _arrSelectedInbox = value;

                XmlNode node = getXmlNode(strSelectedInboxXPath);
                if (node == null)
                {
                    // Without an existing SelectedInbox element the setter writes nothing to the
                    // XML; it does not create the element.
                    return;
                }

                // New elements are created from the node's own document because
                // XmlNode.AppendChild rejects a node that belongs to a different XmlDocument.
                XmlDocument xmlDoc = node.OwnerDocument;

                // removeChild is applied to the node before the loop appends anything. Keeping
                // this order ensures the newly added EntryID elements are not part of what that
                // call acts on.
                removeChild(ref node);
                // A null list appends nothing. Otherwise each string becomes its own EntryID
                // element in list order, including duplicates and empty strings.
                if (_arrSelectedInbox != null)
                {
                    foreach (String strValue in _arrSelectedInbox)
                    {
                        XmlElement entryID
                            = xmlDoc.CreateElement(strTagEntryID);
                        entryID.InnerText = strValue;

                        node.AppendChild(entryID);
                    }
                }
                // Stores the rebuilt node back at the same path through the XmlData helper.
                setXmlNode(strSelectedInboxXPath, node);
            }
        }

        public String strSelectedInboxGroup
        {
            get
            {
                return getValue(strSelectedInboxGroupXPath);
            }
            set
            {
                setValue(strSelectedInboxGroupXPath, value);
            }
        }

        public String strSelectedInboxUser
        {
            get
            {
                return getValue(strSelectedInboxUserXPath);
            }
            set
            {
                setValue(strSelectedInboxUserXPath, value);
            }
        }

        public String strUserName
        {
            get
            {
                return getValue(strUserNameXPath);
            }
            set
            {
                setValue(strUserNameXPath, value);
            }
        }

        public String strUserNameGroup
        {
            get
            {
                return getValue(strUserNameGroupXPath);
            }
            set
            {
                setValue(strUserNameGroupXPath, value);
            }
        }

        public String strUserNameUser
        {
            get
            {
                return getValue(strUserNameUserXPath);
            }
            set
            {
                setValue(strUserNameUserXPath, value);
            }
        }

        /// <summary>
        /// The Address element's text; nothing here checks that it holds a well-formed e-mail
        /// address.
        /// </summary>
        public String strAddress
        {
            get
            {
                return getValue(strAddressXPath);
            }
            set
            {
                setValue(strAddressXPath, value);
            }
        }

        public String strAddressGroup
        {
            get
            {
                return getValue(strAddressGroupXPath);
            }
            set
            {
                setValue(strAddressGroupXPath, value);
            }
        }

        public String strAddressUser
        {
            get
            {
                return getValue(strAddressUserXPath);
            }
            set
            {
                setValue(strAddressUserXPath, value);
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

        public String strServerInformationIncomming
        {
            get
            {
                return getValue(strServerInformationIncommingXPath);
            }
            set
            {
                setValue(strServerInformationIncommingXPath, value);
            }
        }

        public String strServerInformationOutgoing
        {
            get
            {
                return getValue(strServerInformationOutgoingXPath);
            }
            set
            {
                setValue(strServerInformationOutgoingXPath, value);
            }
        }

        public String strAccountName
        {
            get
            {
                return getValue(strAccountNameXPath);
            }
            set
            {
                setValue(strAccountNameXPath, value);
            }
        }

        public String strAccountNameGroup
        {
            get
            {
                return getValue(strAccountNameGroupXPath);
            }
            set
            {
                setValue(strAccountNameGroupXPath, value);
            }
        }

        public String strAccountNameUser
        {
            get
            {
                return getValue(strAccountNameUserXPath);
            }
            set
            {
                setValue(strAccountNameUserXPath, value);
            }
        }

        /// <summary>
        /// Stored as plain element text; this class applies no encoding or transformation to the
        /// password.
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

        public String strServiceProvider
        {
            get
            {
                return getValue(strServiceProviderXPath);
            }
            set
            {
                setValue(strServiceProviderXPath, value);
            }
        }

        public String strServiceProviderGroup
        {
            get
            {
                return getValue(strServiceProviderGroupXPath);
            }
            set
            {
                setValue(strServiceProviderGroupXPath, value);
            }
        }

        public String strServiceProviderUser
        {
            get
            {
                return getValue(strServiceProviderUserXPath);
            }
            set
            {
                setValue(strServiceProviderUserXPath, value);
            }
        }

        /// <summary>
        /// Maps to Profile/WebmailType. XPath matches element names exactly, so the lowercase m in
        /// the path must match the XML.
        /// </summary>
        public UInt32 uiWebMailType
        {
            get
            {
                return getUintValue(strWebMailTypeXPath);
            }
            set
            {
                setValue(strWebMailTypeXPath, value.ToString());
            }
        }

        /// <summary>
        /// Each read builds a fresh CfgMfEmailProfileDetail from the XML. Editing the returned
        /// object changes nothing until it is assigned back to this property, and two reads give
        /// independent copies.
        /// </summary>
        public CfgMfEmailProfileDetail clsDetail
        {
            get
            {
                CfgMfEmailProfileDetail clsDetail
                    = new CfgMfEmailProfileDetail();

                // Setup the Detail section
                clsDetail.uiOutgoingServerAuthentication = getUintValue(strDetailOutgoingServerAuthenticationXPath);
                // Group and fixed attributes are copied as raw strings, while numeric fields such
                // as ports go through getUintValue.
                clsDetail.strOutgoingServerGroup = getValue(strDetailOutgoingServerGroupXPath);
                clsDetail.strOutgoingServerUser = getValue(strDetailOutgoingServerUserXPath);
                clsDetail.uiOutgoingServerValue = getUintValue(strDetailOutgoingServerValueXPath);
                clsDetail.strOutgoingServerName = getValue(strDetailOutgoingServerNameXPath);
                clsDetail.strOutgoingServerNameGroup = getValue(strDetailOutgoingServerNameGroupXPath);
                clsDetail.strOutgoingServerNameUser = getValue(strDetailOutgoingServerNameUserXPath);
                clsDetail.strOutgoingServerPass = getValue(strDetailOutgoingServerPassXPath);
                clsDetail.strOutgoingServerPassGroup = getValue(strDetailOutgoingServerPassGroupXPath);
                clsDetail.strOutgoingServerPassUser = getValue(strDetailOutgoingServerPassUserXPath);
                // Each read targets its own path, so the order of these assignments does not
                // affect the result.
                clsDetail.uiDeliveryServerSave = getUintValue(strDetailDeliveryServerSaveXPath);
                clsDetail.uiOAuth = getUintValue(strDetailOAuthXPath);
                clsDetail.strDeliveryGroup = getValue(strDetailDeliveryGroupXPath);
                clsDetail.strDeliveryUser = getValue(strDetailDeliveryUserXPath);
                clsDetail.strPortSettingGroup = getValue(strDetailPortSettingGroupXPath);
                clsDetail.strPortSettingUser = getValue(strDetailPortSettingUserXPath);
                clsDetail.uiPortSettingSMTPPort = getUintValue(strDetailPortSettingSMTPPortXPath);
                clsDetail.uiPortSettingSMTPSSL = getUintValue(strDetailPortSettingSMTPSSLXPath);
                clsDetail.uiPortSettingPOPPort = getUintValue(strDetailPortSettingPOPPortXPath);
                clsDetail.uiPortSettingPOPSSL = getUintValue(strDetailPortSettingPOPSSLXPath);
                clsDetail.uiPortSettingSMTPSSLMode = getUintValue(strDetailPortSettingSMTPSSLModeXPath);
                clsDetail.uiPortSettingPOPSSLMode = getUintValue(strDetailPortSettingPOPSSLModeXPath);

                return clsDetail;
            }
            // Writes all 22 Detail values in one pass, with every uint as decimal text. value must
            // not be null, because the first member access on it would throw
            // NullReferenceException.
            set
            {
                setValue(strDetailOutgoingServerAuthenticationXPath, value.uiOutgoingServerAuthentication.ToString());
                setValue(strDetailOutgoingServerGroupXPath, value.strOutgoingServerGroup);
                setValue(strDetailOutgoingServerUserXPath, value.strOutgoingServerUser);
                setValue(strDetailOutgoingServerValueXPath, value.uiOutgoingServerValue.ToString());
                setValue(strDetailOutgoingServerNameXPath, value.strOutgoingServerName);
                setValue(strDetailOutgoingServerNameGroupXPath, value.strOutgoingServerNameGroup);
                setValue(strDetailOutgoingServerNameUserXPath, value.strOutgoingServerNameUser);
                // String members are handed to setValue as they are, so a member left null on the
                // object is passed along as null.
                setValue(strDetailOutgoingServerPassXPath, value.strOutgoingServerPass);
                setValue(strDetailOutgoingServerPassGroupXPath, value.strOutgoingServerPassGroup);
                setValue(strDetailOutgoingServerPassUserXPath, value.strOutgoingServerPassUser);
                setValue(strDetailDeliveryServerSaveXPath, value.uiDeliveryServerSave.ToString());
                // uiOAuth is written under OutgoingServer, matching where the getter reads it.
                setValue(strDetailOAuthXPath, value.uiOAuth.ToString());
                setValue(strDetailDeliveryGroupXPath, value.strDeliveryGroup);
                setValue(strDetailDeliveryUserXPath, value.strDeliveryUser);
                setValue(strDetailPortSettingGroupXPath, value.strPortSettingGroup);
                setValue(strDetailPortSettingUserXPath, value.strPortSettingUser);
                // For example, an object with uiPortSettingSMTPPort set to 587 writes the text
                // "587" into PortSetting/SMTPPort.
                setValue(strDetailPortSettingSMTPPortXPath, value.uiPortSettingSMTPPort.ToString());
                setValue(strDetailPortSettingSMTPSSLXPath, value.uiPortSettingSMTPSSL.ToString());
                setValue(strDetailPortSettingPOPPortXPath, value.uiPortSettingPOPPort.ToString());
                setValue(strDetailPortSettingPOPSSLXPath, value.uiPortSettingPOPSSL.ToString());
                setValue(strDetailPortSettingSMTPSSLModeXPath, value.uiPortSettingSMTPSSLMode.ToString());
                setValue(strDetailPortSettingPOPSSLModeXPath, value.uiPortSettingPOPSSLMode.ToString());
            }
        }

        /// <summary>
        /// The text passes through unchanged in both directions, so no date format is checked or
        /// applied.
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
        /// The document is handed to XmlData, and every property acts on it through the base
        /// helpers. All paths start at /Profile, so the document element must be named Profile for
        /// any lookup to match.
        /// </summary>
        public CfgMfEmailProfile(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
