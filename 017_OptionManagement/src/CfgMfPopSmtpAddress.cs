/*
 * Maps the MailAddressList of a PopSmtpAddress document to an ArrayList of CfgMfMailAddress
 * entries and back. A read rebuilds the list from every MailAddress element. A write applies
 * removeChild to the list element, appends one MailAddress with Name and Address children per
 * entry, and then stores the node back.
 */
using System;
using System.Xml;
using System.Collections;

namespace OptionManagement
{
    public class CfgMfPopSmtpAddress
        : XmlData
    {
        private const String strMailAddressXPath
            = "/PopSmtpAddress/MailAddressList/MailAddress";
        private const String strMailAddressListXPath
            = "/PopSmtpAddress/MailAddressList";
        private const String strTagMailAddPath = "MailAddress";
        private const String strTagNamePath = "Name";
        private const String strTagAddressPath = "Address";

        /// <summary>
        /// Shared backing list: each read clears and refills this same instance, and a set stores
        /// the caller's list here, so results obtained earlier change on the next read.
        /// </summary>
        ArrayList _arrMailAddress = new ArrayList();

        //====================================================================
        // Property
        //====================================================================
        public ArrayList arrMailAddress
        {
            get
            {
                _arrMailAddress.Clear();

                // Store information for each address item
                XmlNodeList nodeAddresses = getXmlNodes(strMailAddressXPath);
                foreach (XmlNode nodeAddress in nodeAddresses)
                {
                    CfgMfMailAddress clsType = new CfgMfMailAddress();

                    XmlNodeList nodeListChildren = nodeAddress.ChildNodes;
                    foreach (XmlNode nodeChild in nodeListChildren)
                    {
                        // A child named Name sets strName, and any other child sets strAddress, so
                        // with several such children the last one wins. A MailAddress lacking one
                        // of them leaves that field null.
                        if (String.Compare(nodeChild.Name, strTagNamePath) == 0)
                        {
                            clsType.strName = nodeChild.InnerText;
                        }
                        else
                        {
                            clsType.strAddress = nodeChild.InnerText;
                        }
                    }

                    _arrMailAddress.Add(clsType);
                }

                return _arrMailAddress;
            }
            set
            {
                _arrMailAddress = value;

                XmlNode xmlNodeMailAddress = getXmlNode(strMailAddressListXPath);
                // The MailAddressList element must exist. A null result makes this OwnerDocument
                // access throw before anything has been changed.
                XmlDocument xmlDoc = xmlNodeMailAddress.OwnerDocument;

                removeChild(ref xmlNodeMailAddress);

                // Each item must be a CfgMfMailAddress, or the foreach cast throws
                // InvalidCastException. A null list also throws here, after removeChild has
                // already run.
                foreach (CfgMfMailAddress clsAccount in _arrMailAddress)
                {
                    XmlElement xmlElementMailAdd
                        = xmlDoc.CreateElement(strTagMailAddPath);
                    xmlNodeMailAddress.AppendChild(xmlElementMailAdd);

                    XmlElement xmlElementName
                        = xmlDoc.CreateElement(strTagNamePath);
                    // A null name or address is assigned to InnerText as it is. Name is written
                    // before Address, but the getter matches Name by element name and does not
                    // depend on this order.
                    xmlElementName.InnerText = clsAccount.strName;
                    xmlElementMailAdd.AppendChild(xmlElementName);

                    XmlElement xmlElementAddress
                        = xmlDoc.CreateElement(strTagAddressPath);
                    xmlElementAddress.InnerText = clsAccount.strAddress;
                    xmlElementMailAdd.AppendChild(xmlElementAddress);
                }
                setXmlNode(strMailAddressListXPath, xmlNodeMailAddress);
            }
        }

        public CfgMfPopSmtpAddress(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
