/*
 * Converts between an ordered list of adaptation routing rules and the AdaptationRoutingRuleList
 * section of the XML document held by the base class. Reading goes through the RuleList getter,
 * which calls LoadXml to rebuild ruleList from every Rule node. SetMailReceiverInfo,
 * GetMailAddrInfoList and GetFTPInfoList turn the receiver sub-elements into info objects. Writing
 * goes through the RuleList setter, which stores the given list and calls WriteXml to regenerate
 * every Rule element, with CreateInfoListXmlElement sending each receiver to the mail or FTP
 * element builder. The ruleList field is the state both directions share, and each read replaces
 * its contents.
 */
namespace OptionManagement
{
    using System.Collections;

    /// <summary>
    /// Rules are held as CfgWfAdaptationRuleDetail objects in an untyped ArrayList, and each rule's
    /// receiver lists are untyped ArrayLists holding CfgWfMailAddressInfo or CfgWfFTPInfo items.
    /// </summary>
    public class CfgWfVRAdaptationRoutingRule : CfgElementBase
    {
        // Methods
        public CfgWfVRAdaptationRoutingRule(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }

        /// <summary>
        /// Builds one child element per receiver and appends it to xelInfoList in list order. Items
        /// that are neither mail nor FTP info get null from CreateInfoXmlElement and are skipped.
        /// When xelInfoList is null the elements are built but attached nowhere. An empty receiver
        /// list leaves the list element with no children.
        /// </summary>
        private void CreateInfoListXmlElement(System.Xml.XmlDocument xmlDoc, ArrayList receiverList, System.Xml.XmlElement xelInfoList)
        {
            System.Xml.XmlElement element = null;
            foreach (object info in receiverList)
            {
                element = this.CreateInfoXmlElement(xmlDoc, info);
                if ((xelInfoList != null) && (element != null))
                {
                    xelInfoList.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// Chooses a builder by the runtime type of info, testing for mail address info first and
        /// then FTP info. Any other type, including null, returns null.
        /// </summary>
        private System.Xml.XmlElement CreateInfoXmlElement(System.Xml.XmlDocument xmlDoc, object info)
        {
            CfgWfMailAddressInfo mailInfo = info as CfgWfMailAddressInfo;
            if (mailInfo != null)
            {
                return this.CreateMailAddressInfoXmlElement(xmlDoc, mailInfo);
            }
            CfgWfFTPInfo ftpInfo = info as CfgWfFTPInfo;
            if (ftpInfo != null)
            {
                return this.CreateFTPInfoXmlElement(xmlDoc, ftpInfo);
            }
            return null;
        }

        private System.Xml.XmlElement CreateMailAddressInfoXmlElement(System.Xml.XmlDocument xmlDoc, CfgWfMailAddressInfo mailInfo)
        {
            if (mailInfo == null)
            {
                return null;
            }
            System.Xml.XmlElement e = xmlDoc.CreateElement(ElementMailInfo);
            if (e == null)
            {
                return null;
            }
            // Every field is written as an attribute, so the element always carries all seven
            // attributes. uiProfile is written in decimal, so 3 becomes "3", which
            // GetMailAddrInfoList parses back.
            e.SetAttribute(AttributeName, mailInfo.strName);
            e.SetAttribute(AttributeEmailAddress, mailInfo.strEmailAddress);
            e.SetAttribute(AttributeEntryID, mailInfo.strEntryId);
            e.SetAttribute(AttributeNotesID, mailInfo.strNotesId);
            e.SetAttribute(AttributeNotesAddress, mailInfo.strNotesAddressBook);
            e.SetAttribute(AttributeType, mailInfo.strType);
            e.SetAttribute(AttributeProfile, mailInfo.uiProfile.ToString());
            return e;
        }

        private System.Xml.XmlElement CreateFTPInfoXmlElement(System.Xml.XmlDocument xmlDoc, CfgWfFTPInfo ftpInfo)
        {
            if (ftpInfo == null)
            {
                return null;
            }
            System.Xml.XmlElement e = xmlDoc.CreateElement(ElementFtpInfo);
            if (e == null)
            {
                return null;
            }
            // FTP receivers carry only name, address and profile. On reading, GetFTPInfoList does
            // not check this FTPInfo element name; it treats every child of an FTPList as FTP
            // info.
            e.SetAttribute(AttributeName, ftpInfo.strName);
            e.SetAttribute(AttributeAddress, ftpInfo.strAddress);
            e.SetAttribute(AttributeProfile, ftpInfo.uiProfile.ToString());
            return e;
        }

        /// <summary>
        /// Receives the children of an FTPReceiver element and collects FTP info from every FTPList
        /// among them, so two FTPList siblings produce one concatenated list. Only children named
        /// exactly FTPList are read. Each of their child nodes becomes one CfgWfFTPInfo whatever
        /// its own name, and unknown attributes are ignored.
        /// </summary>
        private ArrayList GetFTPInfoList(System.Xml.XmlNodeList xNodeList)
        {
            ArrayList e = new ArrayList();
            foreach (System.Xml.XmlNode node in xNodeList)
            {
                if (((string.Compare(node.Name, ElementFtpList) == 0) && (node.ChildNodes != null)))
                {
                    foreach (System.Xml.XmlNode ftpInfoNode in node.ChildNodes)
                    {
                        CfgWfFTPInfo item = new CfgWfFTPInfo();
                        foreach (System.Xml.XmlAttribute attribute in ftpInfoNode.Attributes)
                        {
                            if (string.Compare(attribute.Name, AttributeName) == 0)
                            {
                                item.strName = attribute.Value;
                            }
                            else if (string.Compare(attribute.Name, AttributeAddress) == 0)
                            {
                                item.strAddress = attribute.Value;
                            }
                            else if (string.Compare(attribute.Name, AttributeProfile) == 0)
                            {
                                // uint.TryParse leaves result at 0 on failure, so a negative or
                                // non-numeric profile such as "-1" or "abc" reads as 0. This
                                // differs from the rule-level numbers parsed by GetType.
                                uint result = 0;
                                uint.TryParse(attribute.Value, out result);
                                item.uiProfile = result;
                            }
                        }
                        e.Add(item);
                    }
                }
            }
            return e;
        }

        /// <summary>
        /// Parses rule-level numeric text, falling back to 2147483647 instead of 0 when parsing
        /// fails. For example "4" gives 4, while "", "-1" or "x" all give 2147483647.
        /// </summary>
        private uint GetType(string innerText)
        {
            uint result;
            if (!uint.TryParse(innerText, out result))
            {
                result = 2147483647u;
            }
            return result;
        }

        /// <summary>
        /// Discards the in-memory ruleList and rebuilds it from the XML, one
        /// CfgWfAdaptationRuleDetail per Rule node in document order. Child elements are matched by
        /// exact, case-sensitive name. Unrecognised children are ignored, a missing child leaves
        /// that field as the new object starts it, and a repeated child overwrites the earlier
        /// value.
        /// </summary>
        private void LoadXml()
        {
            this.ruleList.Clear();
            System.Xml.XmlNodeList xmlNodes = this.getXmlNodes("/AdaptationRoutingRuleList/Rule");
            foreach (System.Xml.XmlNode node in xmlNodes)
            {
                CfgWfAdaptationRuleDetail item = new CfgWfAdaptationRuleDetail();
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    if (string.Compare(childNode.Name, ElementAuthorID) == 0)
                    {
                        item.AuthorID = childNode.InnerText;
                    }
                    else if (string.Compare(childNode.Name, ElementRuleType) == 0)
                    {
                        item.RuleType = this.GetType(childNode.InnerText);
                    }
                    else if (string.Compare(childNode.Name, ElementDestinationFolder) == 0)
                    {
                        item.strDestinationFolder = childNode.InnerText;
                    }
                    else if (string.Compare(childNode.Name, ElementSendType) == 0)
                    {
                        item.uiSendType = this.GetType(childNode.InnerText);
                    }
                    else if (string.Compare(childNode.Name, ElementMailReceiver) == 0)
                    {
                        // Mail receivers are nested one level deeper, so the whole MailReceiver
                        // child list goes to SetMailReceiverInfo, which fills several fields of
                        // item through the ref parameter.
                        this.SetMailReceiverInfo(ref item, childNode.ChildNodes);
                    }
                    else if (string.Compare(childNode.Name, ElementFtpReceiver) == 0)
                    {
                        item.arrFTPReceiver = this.GetFTPInfoList(childNode.ChildNodes);
                    }
                }
                // The rule is added even if none of its children were recognised, so each Rule
                // node yields exactly one entry.
                this.ruleList.Add(item);
            }
        }

        /// <summary>
        /// Turns each node of a ToList, CcList or BccList into one CfgWfMailAddressInfo, whatever
        /// the node's name. A null node list returns an empty list rather than null.
        /// </summary>
        private ArrayList GetMailAddrInfoList(System.Xml.XmlNodeList xMailAddrInfoNodes)
        {
            ArrayList e = new ArrayList();
            if (xMailAddrInfoNodes != null)
            {
                foreach (System.Xml.XmlNode node in xMailAddrInfoNodes)
                {
                    CfgWfMailAddressInfo item = new CfgWfMailAddressInfo();
                    foreach (System.Xml.XmlAttribute attribute in node.Attributes)
                    {
                        if (string.Compare(attribute.Name, AttributeName) == 0)
                        {
                            item.strName = attribute.Value;
                        }
                        else if (string.Compare(attribute.Name, AttributeEmailAddress) == 0)
                        {
                            item.strEmailAddress = attribute.Value;
                        }
                        else if (string.Compare(attribute.Name, AttributeEntryID) == 0)
                        {
                            item.strEntryId = attribute.Value;
                        }
                        else if (string.Compare(attribute.Name, AttributeNotesID) == 0)
                        {
                            item.strNotesId = attribute.Value;
                        }
                        else if (string.Compare(attribute.Name, AttributeNotesAddress) == 0)
                        {
                            item.strNotesAddressBook = attribute.Value;
                        }
                        else if (string.Compare(attribute.Name, AttributeType) == 0)
                        {
                            item.strType = attribute.Value;
                        }
                        else if (string.Compare(attribute.Name, AttributeProfile) == 0)
                        {
                            // As with FTP entries, an unparsable profile becomes 0 here.
                            uint result = 0;
                            uint.TryParse(attribute.Value, out result);
                            item.uiProfile = result;
                        }
                    }
                    e.Add(item);
                }
            }
            return e;
        }

        /// <summary>
        /// Routes each MailReceiver child to the matching rule field: the three address lists
        /// become info lists, and Subject and Body are copied as inner text. A list element that is
        /// absent leaves its field untouched.
        /// </summary>
        private void SetMailReceiverInfo(ref CfgWfAdaptationRuleDetail cfgWfAdaptationRuleDetail, System.Xml.XmlNodeList xNodeList)
        {
            foreach (System.Xml.XmlNode node in xNodeList)
            {
                if (string.Compare(node.Name, ElementToList) == 0)
                {
                    cfgWfAdaptationRuleDetail.arrMailToReceiver = this.GetMailAddrInfoList(node.ChildNodes);
                }
                else if (string.Compare(node.Name, ElementCCList) == 0)
                {
                    cfgWfAdaptationRuleDetail.arrMailCcReceiver = this.GetMailAddrInfoList(node.ChildNodes);
                }
                else if (string.Compare(node.Name, ElementBccList) == 0)
                {
                    cfgWfAdaptationRuleDetail.arrMailBccReceiver = this.GetMailAddrInfoList(node.ChildNodes);
                }
                else if (string.Compare(node.Name, ElementSubject) == 0)
                {
                    cfgWfAdaptationRuleDetail.strSubject = node.InnerText;
                }
                else if (string.Compare(node.Name, ElementBody) == 0)
                {
                    cfgWfAdaptationRuleDetail.strBody = node.InnerText;
                }
            }
        }

        /// <summary>
        /// Regenerates the rule list section from ruleList and writes it back; if the
        /// AdaptationRoutingRuleList node is not found, nothing is written. Each rule is written in
        /// a fixed shape: AuthorID, RuleType, DestinationFolder and SendType, then MailReceiver
        /// with ToList, CcList, BccList, Subject and Body, then FTPReceiver with FTPList. Empty
        /// receiver lists still appear as empty elements.
        /// </summary>
        private void WriteXml()
        {
            System.Xml.XmlNode xmlNode = this.getXmlNode("/AdaptationRoutingRuleList");
            if (xmlNode != null)
            {
                // The owner document is captured before removeChild, which takes the node by ref
                // and may therefore replace the reference. New elements must come from that
                // document, because System.Xml refuses to append a node created by a different
                // document.
                System.Xml.XmlDocument xmlDocument = xmlNode.OwnerDocument;
                this.removeChild(ref xmlNode);
                // Every entry must be a CfgWfAdaptationRuleDetail; the foreach cast throws
                // InvalidCastException for any other object in the list.
                foreach (CfgWfAdaptationRuleDetail detail in this.ruleList)
                {
                    System.Xml.XmlElement newChild = xmlDocument.CreateElement(ElementRule);
                    xmlNode.AppendChild(newChild);
                    System.Xml.XmlElement authorIdElement = xmlDocument.CreateElement(ElementAuthorID);
                    authorIdElement.InnerText = detail.AuthorID;
                    newChild.AppendChild(authorIdElement);
                    System.Xml.XmlElement ruleTypeElement = xmlDocument.CreateElement(ElementRuleType);
                    // Numeric fields are written in decimal, so a fallback value from GetType is
                    // written back as 2147483647 rather than the original unparsable text.
                    ruleTypeElement.InnerText = detail.RuleType.ToString();
                    newChild.AppendChild(ruleTypeElement);
                    System.Xml.XmlElement destinationFolderElement = xmlDocument.CreateElement(ElementDestinationFolder);
                    destinationFolderElement.InnerText = detail.strDestinationFolder;
                    newChild.AppendChild(destinationFolderElement);
                    System.Xml.XmlElement sendTypeElement = xmlDocument.CreateElement(ElementSendType);
                    sendTypeElement.InnerText = detail.uiSendType.ToString();
                    newChild.AppendChild(sendTypeElement);
                    System.Xml.XmlElement mailReceiverElement = xmlDocument.CreateElement(ElementMailReceiver);
                    System.Xml.XmlNode mailReceiverNode = newChild.AppendChild(mailReceiverElement);
                    this.removeChild(ref mailReceiverNode);
                    System.Xml.XmlElement xelInfoList = xmlDocument.CreateElement(ElementToList);
                    mailReceiverElement.AppendChild(xelInfoList);
                    this.CreateInfoListXmlElement(xmlDocument, detail.arrMailToReceiver, xelInfoList);
                    System.Xml.XmlElement ccListElement = xmlDocument.CreateElement(ElementCCList);
                    mailReceiverElement.AppendChild(ccListElement);
                    this.CreateInfoListXmlElement(xmlDocument, detail.arrMailCcReceiver, ccListElement);
                    System.Xml.XmlElement bccListElement = xmlDocument.CreateElement(ElementBccList);
                    mailReceiverElement.AppendChild(bccListElement);
                    this.CreateInfoListXmlElement(xmlDocument, detail.arrMailBccReceiver, bccListElement);
                    System.Xml.XmlElement subjectElement = xmlDocument.CreateElement(ElementSubject);
                    if (subjectElement != null)
                    {
                        subjectElement.InnerText = detail.strSubject;
                        mailReceiverElement.AppendChild(subjectElement);
                    }
                    System.Xml.XmlElement bodyElement = xmlDocument.CreateElement(ElementBody);
                    if (bodyElement != null)
                    {
                        bodyElement.InnerText = detail.strBody;
                        mailReceiverElement.AppendChild(bodyElement);
                    }
                    System.Xml.XmlElement ftpReceiverElement = xmlDocument.CreateElement(ElementFtpReceiver);
                    System.Xml.XmlNode ftpReceiverNode = newChild.AppendChild(ftpReceiverElement);
                    this.removeChild(ref ftpReceiverNode);
                    System.Xml.XmlElement ftpListElement = xmlDocument.CreateElement(ElementFtpList);
                    ftpReceiverNode.AppendChild(ftpListElement);
                    this.CreateInfoListXmlElement(xmlDocument, detail.arrFTPReceiver, ftpListElement);
                }
                // The rebuilt node is passed to setXmlNode for the same root path whose Rule
                // children LoadXml reads.
                this.setXmlNode("/AdaptationRoutingRuleList", xmlNode);
            }
        }

        // Properties
        public ArrayList RuleList
        {
            // Each read clears and reloads ruleList from the XML. If a caller holds a list from an
            // earlier read and adds a rule to it, the next read empties that same object and
            // refills it without the added rule unless it was assigned back first.
            get
            {
                this.LoadXml();
                return this.ruleList;
            }
            set
            {
                // A null assignment is ignored and leaves both ruleList and the XML unchanged.
                // Otherwise the caller's list object itself becomes ruleList, so later reads clear
                // and refill that object.
                if (value != null)
                {
                    this.ruleList = value;
                    this.WriteXml();
                }
            }
        }
        private const string XPathAdaptationRoutingRuleList = "/AdaptationRoutingRuleList";
        private const string XPathAdaptationRoutingRule = "/AdaptationRoutingRuleList/Rule";
        private const string ElementRule = "Rule";
        private const string ElementAuthorID = "AuthorID";
        private const string ElementRuleType = "RuleType";
        private const string ElementDestinationFolder = "DestinationFolder";
        private const string ElementAutomatic = "Automatic";
        private const string ElementTemplate = "Template";
        private const string ElementSendDestination = "SendDestination";
        private const string ElementSendType = "SendType";
        private const string AttributeName = "name";
        private const string AttributeEmailAddress = "emailAddress";
        private const string AttributeNotesID = "notesId";
        private const string AttributeNotesAddress = "notesAddressBook";
        private const string AttributeProfile = "profile";
        private const string ElementMailInfo = "MailAddressInfo";
        private const string ElementFtpInfo = "FTPInfo";
        private const string ElementMailReceiver = "MailReceiver";
        private const string ElementToList = "ToList";
        private const string ElementCCList = "CcList";
        private const string ElementBccList = "BccList";
        private const string ElementSubject = "Subject";
        private const string ElementBody = "Body";
        private const string ElementFtpReceiver = "FTPReceiver";
        private const string ElementFtpList = "FTPList";
        private const string AttributeEntryID = "entryId";
        private const string AttributeType = "type";
        private const string AttributeAddress = "address";
        /// <summary>
        /// Holds the result of the last read or the last list assigned, and is shared by LoadXml,
        /// WriteXml and the RuleList property.
        /// </summary>
        private ArrayList ruleList = new ArrayList();
    }
}
