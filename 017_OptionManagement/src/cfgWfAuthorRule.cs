/*
 * Converts the auto-forwarding rule section of an XML settings document to and from objects,
 * working on the XmlDocument handed to the constructor through the XmlData base class. Six string
 * properties read and write the group and fixed permission attributes under Modify, Add and Remove
 * through the inherited getValue and setValue. Reading cntAuthorRuleList walks every Rule element
 * and builds one CfgWfAuthorRuleDetail from it, dispatching on child element names and using
 * GetMailAddrInfoList and GetFTPInfoList for address lists. Assigning cntAuthorRuleList rebuilds
 * the Rule elements under RuleList with CreateInfoXmlElement and CreateInfoListXmlElement, then
 * passes the node to setXmlNode. Both directions share the tag and attribute constants, so what
 * the setter writes uses the same names the getter looks for.
 */
using System;
using System.Xml;
using System.Collections;
using OptionManagement;

namespace OptionManagement
{
    /// <summary>
    /// 自動転送設定クラス
    /// </summary>
    public class CfgWfAuthorRule : XmlData
    {
        // XPath
        private const string strAuthorRuleListXPath           = "/Routing/AuthorRule/RuleList";
        private const string strAuthorRuleXPath               = "/Routing/AuthorRule/RuleList/Rule";
        /// <summary>
        /// Each of Modify, Add and Remove carries a group attribute and a fixed attribute, and the
        /// six permission properties below map to them one to one.
        /// </summary>
        private const string strAuthorRuleModifyGroupXPath    = "/Routing/AuthorRule/Modify/@group";
        private const string strAuthorRuleModifyUserXPath     = "/Routing/AuthorRule/Modify/@fixed";
        private const string strAuthorRuleAddGroupXPath       = "/Routing/AuthorRule/Add/@group";
        private const string strAuthorRuleAddUserXPath        = "/Routing/AuthorRule/Add/@fixed";
        private const string strAuthorRuleRemoveGroupXPath    = "/Routing/AuthorRule/Remove/@group";
        private const string strAuthorRuleRemoveUserXPath     = "/Routing/AuthorRule/Remove/@fixed";

        // タグ
        private const string strTagRule                       = "Rule";
        /// <summary>
        /// Child element names inside a Rule: the getter dispatches on them by exact,
        /// case-sensitive name comparison and the setter creates elements with the same names, so
        /// renaming one here changes both reading and writing.
        /// </summary>
        private const string strTagSenderType                 = "SenderType";
        private const string strTagSender                     = "Sender";
        private const string strTagReceiverList               = "ReceiverList";
        private const string strTagDestinationFolder          = "DestinationFolder";
        private const string strTagAutomatic                  = "Automatic";
        private const string strTagTemplate                   = "Template";
        private const string strTagSendDestination            = "SendDestination";
        private const string strTagSendType                   = "SendType";
        private const string strTagReceiver                   = "Receiver";

        // アトリビュート
        private const string strAtrName                       = "name";
        /// <summary>
        /// Attribute names shared by Sender, MailAddressInfo and FTPInfo elements; notesId,
        /// addressType, profile and profileType are parsed as unsigned integers when read into a
        /// CfgWfAuthorRuleSender, but kept as text when read into mail info.
        /// </summary>
        private const string strAtrEmailAddress               = "emailAddress";
        private const string strAtrNotesID                    = "notesId";
        private const string strAtrNotesAddress               = "notesAddressBook";
        private const string strAtrAddressType                = "addressType";
        private const string strAtrProfile                    = "profile";
        private const string strAtrProfileType                = "profileType";

        /// <summary>
        /// MailAddressInfo and FTPInfo appear both directly under a Rule, as the rule's mail or FTP
        /// sender, and inside ToList, CcList, BccList and FTPList, as receivers.
        /// </summary>
        private const string STR_TAG_MAIL_INFO = "MailAddressInfo";
        private const string STR_TAG_FTP_INFO = "FTPInfo";
        private const string STR_TAG_MAIL_RECV = "MailReceiver";
        private const string STR_TAG_TOLIST = "ToList";
        private const string STR_TAG_CCLIST = "CcList";
        private const string STR_TAG_BCCLIST = "BccList";
        private const string STR_TAG_SUB = "Subject";
        private const string STR_TAG_BODY = "Body";
        private const string STR_TAG_FTP_RECV = "FTPReceiver";
        private const string STR_TAG_FTP_LIST = "FTPList";
        private const string STR_ATR_ENTRY_ID = "entryId";
        private const string STR_ATR_TYPE = "type";
        private const string STR_ATR_ADDR = "address";


        // 送信種別
        private const UInt32 SNDR_TYPE_MAIL = 1;
        /// <summary>
        /// Compared with uiSenderType in the setter to decide which of the MailAddressInfo and
        /// FTPInfo elements gets real values; any other type blanks both.
        /// </summary>
        private const UInt32 SNDR_TYPE_FTP = 2;

        /// <summary>
        /// 修正権限(グループ)
        /// </summary>
        public string strAuthorRuleModifyGroup
        {
            get
            {
                // Reads the group attribute of Modify through the inherited XPath helper; the
                // other five permission properties follow the same pattern with their own XPath.
                return this.getValue(strAuthorRuleModifyGroupXPath);
            }
            set
            {
                this.setValue(strAuthorRuleModifyGroupXPath, value);
            }
        }

        /// <summary>
        /// 修正権限(ユーザ)
        /// </summary>
        public string strAuthorRuleModifyUser
        {
            get
            {
                return this.getValue(strAuthorRuleModifyUserXPath);
            }
            set
            {
                this.setValue(strAuthorRuleModifyUserXPath, value);
            }
        }

        /// <summary>
        /// 追加権限(グループ)
        /// </summary>
        public string strAuthorRuleAddGroup
        {
            get
            {
                return this.getValue(strAuthorRuleAddGroupXPath);
            }
            set
            {
                this.setValue(strAuthorRuleAddGroupXPath, value);
            }
        }

        /// <summary>
        /// 追加権限(ユーザ)
        /// </summary>
        public string strAuthorRuleAddUser
        {
            get
            {
                return this.getValue(strAuthorRuleAddUserXPath);
            }
            set
            {
                this.setValue(strAuthorRuleAddUserXPath, value);
            }
        }

        /// <summary>
        /// 削除権限(グループ)
        /// </summary>
        public string strAuthorRuleRemoveGroup
        {
            get
            {
                return this.getValue(strAuthorRuleRemoveGroupXPath);
            }
            set
            {
                this.setValue(strAuthorRuleRemoveGroupXPath, value);
            }
        }

        /// <summary>
        /// 削除権限(ユーザ)
        /// </summary>
        public string strAuthorRuleRemoveUser
        {
            get
            {
                return this.getValue(strAuthorRuleRemoveUserXPath);
            }
            set
            {
                this.setValue(strAuthorRuleRemoveUserXPath, value);
            }
        }

        /// <summary>
        /// 自動転送一覧
        /// </summary>
        public ArrayList cntAuthorRuleList
        {
            get
            {
                // The stored list instance is emptied and refilled on every read, so a list
                // obtained from an earlier read, or one passed to the setter, changes along with
                // it.
                _cntAuthorRuleList.Clear();
                // Shared by the MailAddressInfo and FTPInfo branches of every rule; a failed
                // TryParse writes 0 into it, which the mail branch then stores.
                UInt32 uiProfVal = 0;

                // 自動転送一覧を取得する
                foreach (XmlNode xnRuleNode in this.getXmlNodes(strAuthorRuleXPath))
                {
                    // One detail per Rule element; any field whose child element is missing keeps
                    // the default that CfgWfAuthorRuleDetail starts with.
                    CfgWfAuthorRuleDetail ruleDetail = new CfgWfAuthorRuleDetail();

                    // Children are handled in document order, and the order matters: setting
                    // uiSenderType, clsMailSender or clsFTPSender rebuilds clsSender. So for a
                    // rule whose type matches Email or FTP in AuthorRuleSendType, a
                    // MailAddressInfo or FTPInfo child that follows Sender replaces the sender
                    // read from the Sender element. The setter writes Sender before both, so rules
                    // it wrote end up with the converted sender.
                    foreach (XmlNode xnChild in xnRuleNode.ChildNodes)
                    {
                        if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagSenderType) == 0)
                        {
                            UInt32 uiVal;
                            // A non-numeric or negative value becomes Int32.MaxValue (2147483647)
                            // instead of failing; Automatic, SendDestination and SendType use the
                            // same fallback.
                            if (!UInt32.TryParse(xnChild.InnerText, out uiVal))
                            {
                                uiVal = Int32.MaxValue;
                            }

                            ruleDetail.uiSenderType = uiVal;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagSender) == 0)
                        {
                            CfgWfAuthorRuleSender sender = new CfgWfAuthorRuleSender();
                            XmlAttribute xaChild;

                            // A missing attribute leaves the matching sender field at its default.
                            xaChild = xnChild.Attributes[strAtrName];
                            if (xaChild != null)
                            {
                                sender.strName = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrEmailAddress];
                            if (xaChild != null)
                            {
                                sender.strEmailAddress = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrNotesAddress];
                            if (xaChild != null)
                            {
                                sender.strNotseAddressBook = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrNotesID];
                            if (xaChild != null)
                            {
                                UInt32 uiVal;
                                if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                {
                                    // This continue advances the loop over the Rule's children, so
                                    // a notesId such as "abc" stops reading this Sender: the later
                                    // attributes are skipped and clsSender is not assigned from
                                    // it. The next three numeric attributes behave the same way.
                                    continue;
                                }

                                sender.uiNotseID = uiVal;
                            }
                            xaChild = xnChild.Attributes[strAtrAddressType];
                            if (xaChild != null)
                            {
                                UInt32 uiVal;
                                if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                {
                                    continue;
                                }

                                sender.uiAddressType = uiVal;
                            }
                            xaChild = xnChild.Attributes[strAtrProfile];
                            if (xaChild != null)
                            {
                                UInt32 uiVal;
                                if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                {
                                    continue;
                                }

                                sender.uiProfile = uiVal;
                            }
                            xaChild = xnChild.Attributes[strAtrProfileType];
                            if (xaChild != null)
                            {
                                UInt32 uiVal;
                                if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                {
                                    continue;
                                }

                                sender.uiProfileType = uiVal;
                            }

                            // Assigning clsSender directly does not call SetSender, so this value
                            // stands only until a later MailAddressInfo or FTPInfo child triggers
                            // a rebuild.
                            ruleDetail.clsSender = sender;
                        }
                        else if (String.Compare(xnChild.Name, STR_TAG_MAIL_INFO) == 0)
                        {
                            // メール情報
                            CfgWfMailAddressInfo mailInfo = new CfgWfMailAddressInfo();
                            XmlAttribute xaChild;

                            // Unlike Sender, every attribute here except profile is kept as a
                            // string, including notesId and type, so nothing in this branch skips
                            // the element.
                            xaChild = xnChild.Attributes[strAtrName];
                            if (xaChild != null)
                            {
                                mailInfo.strName = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrEmailAddress];
                            if (xaChild != null)
                            {
                                mailInfo.strEmailAddress = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[STR_ATR_ENTRY_ID];
                            if (xaChild != null)
                            {
                                mailInfo.strEntryId = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrNotesID];
                            if (xaChild != null)
                            {
                                mailInfo.strNotesId = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrNotesAddress];
                            if (xaChild != null)
                            {
                                mailInfo.strNotesAddressBook = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[STR_ATR_TYPE];
                            if (xaChild != null)
                            {
                                mailInfo.strType = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrProfile];
                            if (xaChild != null)
                            {
                                // The return value is ignored: an unparsable profile stores 0,
                                // because TryParse sets its out value to 0 on failure.
                                UInt32.TryParse(xaChild.Value, out uiProfVal);
                                mailInfo.uiProfile = uiProfVal;
                            }

                            // The clsMailSender setter calls SetSender, which rebuilds clsSender
                            // according to the sender type already read.
                            ruleDetail.clsMailSender = mailInfo;
                        }
                        else if (String.Compare(xnChild.Name, STR_TAG_FTP_INFO) == 0)
                        {
                            // FTP情報
                            CfgWfFTPInfo ftpInfo = new CfgWfFTPInfo();
                            XmlAttribute xaChild;

                            // The FTP sender reads only name, address and profile; any other
                            // attribute on the element is ignored.
                            xaChild = xnChild.Attributes[strAtrName];
                            if (xaChild != null)
                            {
                                ftpInfo.strName = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[STR_ATR_ADDR];
                            if (xaChild != null)
                            {
                                ftpInfo.strAddress = xaChild.Value;
                            }
                            xaChild = xnChild.Attributes[strAtrProfile];
                            if (xaChild != null)
                            {
                                // Here the profile is stored only when it parses, so a bad value
                                // leaves the FTPInfo default rather than 0.
                                if (UInt32.TryParse(xaChild.Value, out uiProfVal))
                                {
                                    ftpInfo.uiProfile = uiProfVal;
                                }
                            }

                            ruleDetail.clsFTPSender = ftpInfo;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagDestinationFolder) == 0)
                        {
                            ruleDetail.strDestinationFolder = xnChild.InnerText;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagAutomatic) == 0)
                        {
                            UInt32 uiVal;
                            if (!UInt32.TryParse(xnChild.InnerText, out uiVal))
                            {
                                uiVal = Int32.MaxValue;
                            }

                            ruleDetail.uiAutomatic = uiVal;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagTemplate) == 0)
                        {
                            ruleDetail.strTemplate = xnChild.InnerText;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagSendDestination) == 0)
                        {
                            UInt32 uiVal;
                            if (!UInt32.TryParse(xnChild.InnerText, out uiVal))
                            {
                                uiVal = Int32.MaxValue;
                            }

                            ruleDetail.uiSendDestination = uiVal;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagSendType) == 0)
                        {
                            UInt32 uiVal;
                            if (!UInt32.TryParse(xnChild.InnerText, out uiVal))
                            {
                                uiVal = Int32.MaxValue;
                            }

                            ruleDetail.uiSendType = uiVal;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagReceiver) == 0)
                        {
                            ruleDetail.strReceiver = xnChild.InnerText;
                        }
                        else if (String.Compare(xnChild.Name, CfgWfAuthorRule.strTagReceiverList) == 0)
                        {
                            // Each Sender child becomes a CfgWfAuthorRuleSender in arrReceiver;
                            // entries with other element names are ignored, and arrReceiver is
                            // assigned only when a ReceiverList child exists.
                            XmlNodeList xNodeList = xnChild.ChildNodes;
                            ArrayList arrRec = new ArrayList();

                            foreach (XmlNode xnListChild in xNodeList)
                            {
                                if (String.Compare(xnListChild.Name, CfgWfAuthorRule.strTagSender) == 0)
                                {
                                    CfgWfAuthorRuleSender sender = new CfgWfAuthorRuleSender();
                                    XmlAttribute xaChild;

                                    xaChild = xnListChild.Attributes[strAtrName];
                                    if (xaChild != null)
                                    {
                                        sender.strName = xaChild.Value;
                                    }
                                    xaChild = xnListChild.Attributes[strAtrEmailAddress];
                                    if (xaChild != null)
                                    {
                                        sender.strEmailAddress = xaChild.Value;
                                    }
                                    xaChild = xnListChild.Attributes[strAtrNotesAddress];
                                    if (xaChild != null)
                                    {
                                        sender.strNotseAddressBook = xaChild.Value;
                                    }
                                    xaChild = xnListChild.Attributes[strAtrNotesID];
                                    if (xaChild != null)
                                    {
                                        UInt32 uiVal;
                                        if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                        {
                                            // Here continue moves to the next list entry, so a
                                            // receiver with an unparsable numeric attribute is
                                            // left out of arrReceiver entirely, while the rule
                                            // itself is still added.
                                            continue;
                                        }

                                        sender.uiNotseID = uiVal;
                                    }
                                    xaChild = xnListChild.Attributes[strAtrAddressType];
                                    if (xaChild != null)
                                    {
                                        UInt32 uiVal;
                                        if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                        {
                                            continue;
                                        }

                                        sender.uiAddressType = uiVal;
                                    }
                                    xaChild = xnListChild.Attributes[strAtrProfile];
                                    if (xaChild != null)
                                    {
                                        UInt32 uiVal;
                                        if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                        {
                                            continue;
                                        }

                                        sender.uiProfile = uiVal;
                                    }
                                    xaChild = xnListChild.Attributes[strAtrProfileType];
                                    if (xaChild != null)
                                    {
                                        UInt32 uiVal;
                                        if (!UInt32.TryParse(xaChild.Value, out uiVal))
                                        {
                                            continue;
                                        }

                                        sender.uiProfileType = uiVal;
                                    }

                                    arrRec.Add(sender);
                                }
                            }

                            ruleDetail.arrReceiver = arrRec;
                        }
                        else if (String.Compare(xnChild.Name, STR_TAG_MAIL_RECV) == 0)
                        {
                            // 送信先
                            ArrayList tolist = new ArrayList();
                            ArrayList cclist = new ArrayList();
                            ArrayList bcclist = new ArrayList();
                            string subject = string.Empty;
                            string body = string.Empty;

                            // Lists absent from MailReceiver stay as the empty lists and empty
                            // strings above, so this branch never hands null to the detail for
                            // these five fields.
                            foreach (XmlNode xnMailRecvChild in xnChild.ChildNodes)
                            {
                                // With several ToList children the last one wins; the same holds
                                // for CcList, BccList, Subject and Body.
                                if (String.Compare(xnMailRecvChild.Name, STR_TAG_TOLIST) == 0)
                                {
                                    // 子ノードはMailAddressInfoノード
                                    tolist = GetMailAddrInfoList(xnMailRecvChild.ChildNodes);
                                }
                                else if (String.Compare(xnMailRecvChild.Name, STR_TAG_CCLIST) == 0)
                                {
                                    // 子ノードはMailAddressInfoノード
                                    cclist = GetMailAddrInfoList(xnMailRecvChild.ChildNodes);
                                }
                                else if (String.Compare(xnMailRecvChild.Name, STR_TAG_BCCLIST) == 0)
                                {
                                    // 子ノードはMailAddressInfoノード
                                    bcclist = GetMailAddrInfoList(xnMailRecvChild.ChildNodes);
                                }
                                else if (String.Compare(xnMailRecvChild.Name, STR_TAG_SUB) == 0)
                                {
                                    subject = xnMailRecvChild.InnerText;
                                }
                                else if (String.Compare(xnMailRecvChild.Name, STR_TAG_BODY) == 0)
                                {
                                    body = xnMailRecvChild.InnerText;
                                }
                            }
                            // These five are always assigned together, so a MailReceiver child
                            // replaces any To, Cc, Bcc, subject and body set earlier on the
                            // detail.
                            ruleDetail.arrMailToReceiver = tolist;
                            ruleDetail.arrMailCcReceiver = cclist;
                            ruleDetail.arrMailBccReceiver = bcclist;
                            ruleDetail.strSubject = subject;
                            ruleDetail.strBody = body;
                        }
                        else if (String.Compare(xnChild.Name, STR_TAG_FTP_RECV) == 0)
                        {
                            ArrayList ftplist = new ArrayList();

                            foreach (XmlNode xnFtpRecvChild in xnChild.ChildNodes)
                            {
                                // If FTPReceiver has several FTPList children, only the last one's
                                // entries are kept; with none, arrFTPReceiver becomes an empty
                                // list.
                                if (String.Compare(xnFtpRecvChild.Name, STR_TAG_FTP_LIST) == 0)
                                {
                                    // 子ノードはFTPInfoノード
                                    ftplist = GetFTPInfoList(xnFtpRecvChild.ChildNodes);
                                }
                            }
                            ruleDetail.arrFTPReceiver = ftplist;
                        }
                    }

                    // Every Rule element yields one entry, even if some of its children were
                    // skipped above.
                    _cntAuthorRuleList.Add(ruleDetail);
                }

                return _cntAuthorRuleList;
            }

            set
            {
                // A null list throws before the document is touched; an empty list still goes
                // through the rebuild and writes no Rule elements.
                if (value == null)
                {
                    throw new ArgumentNullException("exception:ArgumentNullException" );
                }

                // Stores the caller's list itself rather than a copy.
                this._cntAuthorRuleList = value;

                XmlElement xeRule;
                XmlElement xeSenderType;
                XmlElement xeSender;
                XmlElement xeDestinationFolder;
                XmlElement xeAutomatic;
                XmlElement xeTemplate;
                XmlElement xeSendDestination;
                XmlElement xeSendType;
                XmlElement xeReceiver;
                XmlElement xeReceiverList;
                XmlElement xeMailRecv;
                XmlElement xeToList;
                XmlElement xeCcList;
                XmlElement xeBccList;
                XmlElement xeSubject;
                XmlElement xeBody;
                XmlElement xeFTPRecv;
                XmlElement xeFTPList;

                // 自動転送一覧を一度クリア
                XmlNode xnAutoList = getXmlNode(strAuthorRuleListXPath);
                // New elements must be created by the document that owns RuleList, because
                // AppendChild throws for a node created by another document.
                XmlDocument xdInput = xnAutoList.OwnerDocument;

                // 子を削除する。
                this.removeChild(ref xnAutoList);

                // Each element must be a CfgWfAuthorRuleDetail; the foreach cast throws
                // InvalidCastException on anything else.
                foreach (CfgWfAuthorRuleDetail clsAutoTransDetail in this._cntAuthorRuleList)
                {
                    // 自動転送を作成する時は、すでにある自動転送一覧に追加する。
                    xeRule = xdInput.CreateElement(CfgWfAuthorRule.strTagRule);
                    // Rule is attached first and filled afterwards; its children are written in
                    // the order SenderType, Sender, MailAddressInfo, FTPInfo, DestinationFolder,
                    // Automatic, Template, SendDestination, SendType, Receiver, ReceiverList,
                    // MailReceiver, FTPReceiver, and the getter reads them back in that order.
                    xnAutoList.AppendChild(xeRule);

                    // 送信元種別作成
                    xeSenderType = xdInput.CreateElement(CfgWfAuthorRule.strTagSenderType);
                    // Numbers are written with ToString, so an Int32.MaxValue fallback from an
                    // earlier read is written back as 2147483647.
                    xeSenderType.InnerText = clsAutoTransDetail.uiSenderType.ToString();
                    xeRule.AppendChild(xeSenderType);

                    // 送信元作成
                    xeSender = xdInput.CreateElement(CfgWfAuthorRule.strTagSender);
                    // clsSender is written with all seven attributes whatever the sender type;
                    // numeric fields become decimal text.
                    xeSender.SetAttribute(CfgWfAuthorRule.strAtrName, clsAutoTransDetail.clsSender.strName);
                    xeSender.SetAttribute(CfgWfAuthorRule.strAtrEmailAddress, clsAutoTransDetail.clsSender.strEmailAddress);
                    xeSender.SetAttribute(CfgWfAuthorRule.strAtrNotesID, clsAutoTransDetail.clsSender.uiNotseID.ToString());
                    xeSender.SetAttribute(CfgWfAuthorRule.strAtrNotesAddress, clsAutoTransDetail.clsSender.strNotseAddressBook);
                    xeSender.SetAttribute(CfgWfAuthorRule.strAtrAddressType, clsAutoTransDetail.clsSender.uiAddressType.ToString());
                    xeSender.SetAttribute(CfgWfAuthorRule.strAtrProfile, clsAutoTransDetail.clsSender.uiProfile.ToString());
                    xeSender.SetAttribute(CfgWfAuthorRule.strAtrProfileType, clsAutoTransDetail.clsSender.uiProfileType.ToString());
                    xeRule.AppendChild(xeSender);

                    // Example: uiSenderType 2 sets only blFTP, so FTPInfo is written with its real
                    // name, address and profile while MailAddressInfo is written with empty
                    // strings and profile "0"; a type other than 1 or 2 blanks both.
                    bool blMail = false;
                    bool blFTP = false;

                    if (clsAutoTransDetail.uiSenderType == SNDR_TYPE_MAIL)
                    {
                        // メール送信元
                        blMail = true;
                    }
                    if( clsAutoTransDetail.uiSenderType == SNDR_TYPE_FTP)
                    {
                        // FTP送信元
                        blFTP = true;
                    }

                    // CreateInfoXmlElement returns null only when the info is neither a
                    // CfgWfMailAddressInfo nor a CfgWfFTPInfo, such as null, and then no element
                    // is added.
                    XmlElement xeMailSender = CreateInfoXmlElement(xdInput, clsAutoTransDetail.clsMailSender, blMail);
                    if (xeMailSender != null)
                    {
                        xeRule.AppendChild(xeMailSender);
                    }
                    XmlElement xeFtpSender = CreateInfoXmlElement(xdInput, clsAutoTransDetail.clsFTPSender, blFTP);
                    if (xeFtpSender != null)
                    {
                        xeRule.AppendChild(xeFtpSender);
                    }

                    // 振り止め先フォルダ作成
                    xeDestinationFolder = xdInput.CreateElement(CfgWfAuthorRule.strTagDestinationFolder);
                    xeDestinationFolder.InnerText = clsAutoTransDetail.strDestinationFolder;
                    xeRule.AppendChild(xeDestinationFolder);

                    // 自動種別作成
                    xeAutomatic = xdInput.CreateElement(CfgWfAuthorRule.strTagAutomatic);
                    xeAutomatic.InnerText = clsAutoTransDetail.uiAutomatic.ToString();
                    xeRule.AppendChild(xeAutomatic);

                    // テンプレート作成
                    xeTemplate = xdInput.CreateElement(CfgWfAuthorRule.strTagTemplate);
                    xeTemplate.InnerText = clsAutoTransDetail.strTemplate;
                    xeRule.AppendChild(xeTemplate);

                    // 送付先作成
                    xeSendDestination = xdInput.CreateElement(CfgWfAuthorRule.strTagSendDestination);
                    xeSendDestination.InnerText = clsAutoTransDetail.uiSendDestination.ToString();
                    xeRule.AppendChild(xeSendDestination);

                    // 送付方法作成
                    xeSendType = xdInput.CreateElement(CfgWfAuthorRule.strTagSendType);
                    xeSendType.InnerText = clsAutoTransDetail.uiSendType.ToString();
                    xeRule.AppendChild(xeSendType);

                    // 受信者作成
                    xeReceiver = xdInput.CreateElement(CfgWfAuthorRule.strTagReceiver);
                    xeReceiver.InnerText = clsAutoTransDetail.strReceiver;
                    xeRule.AppendChild(xeReceiver);

                    // 受信者一覧作成
                    xeReceiverList = xdInput.CreateElement(CfgWfAuthorRule.strTagReceiverList);
                    xeRule.AppendChild(xeReceiverList);

                    // Each receiver becomes a Sender element with the same seven attributes as the
                    // rule's sender; an entry that is not a CfgWfAuthorRuleSender makes the cast
                    // throw.
                    foreach (CfgWfAuthorRuleSender sender in clsAutoTransDetail.arrReceiver)
                    {
                        XmlElement xeVal;

                        xeVal = xdInput.CreateElement(CfgWfAuthorRule.strTagSender);
                        xeVal.SetAttribute(CfgWfAuthorRule.strAtrName, sender.strName);
                        xeVal.SetAttribute(CfgWfAuthorRule.strAtrEmailAddress, sender.strEmailAddress);
                        xeVal.SetAttribute(CfgWfAuthorRule.strAtrNotesID, sender.uiNotseID.ToString());
                        xeVal.SetAttribute(CfgWfAuthorRule.strAtrNotesAddress, sender.strNotseAddressBook);
                        xeVal.SetAttribute(CfgWfAuthorRule.strAtrAddressType, sender.uiAddressType.ToString());
                        xeVal.SetAttribute(CfgWfAuthorRule.strAtrProfile, sender.uiProfile.ToString());
                        xeVal.SetAttribute(CfgWfAuthorRule.strAtrProfileType, sender.uiProfileType.ToString());
                        xeReceiverList.AppendChild(xeVal);
                    }

                    // 送信先メール情報作成
                    xeMailRecv = xdInput.CreateElement(STR_TAG_MAIL_RECV);
                    // AppendChild returns the node it attached, so xnAppendTarget is the new
                    // MailReceiver, which is passed to the inherited removeChild before its lists
                    // are added.
                    XmlNode xnAppendTarget = xeRule.AppendChild(xeMailRecv);
                    this.removeChild(ref xnAppendTarget);

                    // To 作成
                    xeToList = xdInput.CreateElement(STR_TAG_TOLIST);
                    xeMailRecv.AppendChild(xeToList);
                    // Every receiver entry is written with full values, since
                    // CreateInfoListXmlElement always passes true; entries of other types are
                    // skipped.
                    this.CreateInfoListXmlElement(xdInput, clsAutoTransDetail.arrMailToReceiver, xeToList);

                    // Cc 作成
                    xeCcList = xdInput.CreateElement(STR_TAG_CCLIST);
                    xeMailRecv.AppendChild(xeCcList);
                    this.CreateInfoListXmlElement(xdInput, clsAutoTransDetail.arrMailCcReceiver, xeCcList);

                    // Bcc 作成
                    xeBccList = xdInput.CreateElement(STR_TAG_BCCLIST);
                    xeMailRecv.AppendChild(xeBccList);
                    this.CreateInfoListXmlElement(xdInput, clsAutoTransDetail.arrMailBccReceiver, xeBccList);

                    // 件名作成
                    xeSubject = xdInput.CreateElement(STR_TAG_SUB);
                    if (xeSubject != null)
                    {
                        xeSubject.InnerText = clsAutoTransDetail.strSubject;
                        xeMailRecv.AppendChild(xeSubject);
                    }

                    // 本文作成
                    xeBody = xdInput.CreateElement(STR_TAG_BODY);
                    if (xeBody != null)
                    {
                        xeBody.InnerText = clsAutoTransDetail.strBody;
                        xeMailRecv.AppendChild(xeBody);
                    }

                    // FTP送信先作成
                    xeFTPRecv = xdInput.CreateElement(STR_TAG_FTP_RECV);
                    // xnAppendTarget now refers to the new FTPReceiver element, and FTPList is
                    // added under it.
                    xnAppendTarget = xeRule.AppendChild(xeFTPRecv);
                    this.removeChild(ref xnAppendTarget);
                    xeFTPList = xdInput.CreateElement(STR_TAG_FTP_LIST);
                    xnAppendTarget.AppendChild(xeFTPList);
                    this.CreateInfoListXmlElement(xdInput, clsAutoTransDetail.arrFTPReceiver, xeFTPList);
                }

                // 最後に親ノードを自動転送にセットする。
                setXmlNode(strAuthorRuleListXPath, xnAutoList);
            }

        }

        /// <summary>
        /// Backing list for cntAuthorRuleList; the setter replaces it and the getter clears and
        /// refills it, and nothing else in the class reads it.
        /// </summary>
        private ArrayList _cntAuthorRuleList = new ArrayList();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        public CfgWfAuthorRule(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }

        /// <summary>
        /// Builds one CfgWfMailAddressInfo per node, in document order, matching attributes by
        /// exact name; unknown attributes are ignored and a null node list gives an empty list.
        /// </summary>
        private ArrayList GetMailAddrInfoList(XmlNodeList xMailAddrInfoNodes)
        {
            ArrayList mailAddrInfoList = new ArrayList();
            UInt32 uiProfVal = 0;
            if (xMailAddrInfoNodes != null)
            {
                foreach (XmlNode xnRuleNode in xMailAddrInfoNodes)
                {
                    CfgWfMailAddressInfo MailAddrInfo = new CfgWfMailAddressInfo();
                    foreach (XmlAttribute attr in xnRuleNode.Attributes)
                    {
                        if (string.Compare(attr.Name, strAtrName) == 0)
                        {
                            MailAddrInfo.strName = attr.Value;
                        }
                        else if (string.Compare(attr.Name, strAtrEmailAddress) == 0)
                        {
                            MailAddrInfo.strEmailAddress = attr.Value;
                        }
                        else if (string.Compare(attr.Name, STR_ATR_ENTRY_ID) == 0)
                        {
                            MailAddrInfo.strEntryId = attr.Value;
                        }
                        else if (string.Compare(attr.Name, strAtrNotesID) == 0)
                        {
                            MailAddrInfo.strNotesId = attr.Value;
                        }
                        else if (string.Compare(attr.Name, strAtrNotesAddress) == 0)
                        {
                            MailAddrInfo.strNotesAddressBook = attr.Value;
                        }
                        else if (string.Compare(attr.Name, STR_ATR_TYPE) == 0)
                        {
                            MailAddrInfo.strType = attr.Value;
                        }
                        else if (string.Compare(attr.Name, strAtrProfile) == 0)
                        {
                            // An unparsable profile is stored as 0; uiProfVal is reused across
                            // nodes, but every parse, successful or not, overwrites it first.
                            UInt32.TryParse(attr.Value, out uiProfVal);
                            MailAddrInfo.uiProfile = uiProfVal;
                        }
                    }
                    // Every node is added, even one with no recognised attributes, which yields a
                    // CfgWfMailAddressInfo holding only its defaults.
                    mailAddrInfoList.Add(MailAddrInfo);
                }
            }
            return mailAddrInfoList;
        }

        /// <summary>
        /// Same pattern as GetMailAddrInfoList for FTPInfo nodes, reading only name, address and
        /// profile.
        /// </summary>
        private ArrayList GetFTPInfoList(XmlNodeList xFTPInfoNodes)
        {
            ArrayList FTPInfoList = new ArrayList();
            UInt32 uiProfVal = 0;
            if (xFTPInfoNodes != null)
            {
                foreach (XmlNode xnRuleNode in xFTPInfoNodes)
                {
                    CfgWfFTPInfo FTPInfo = new CfgWfFTPInfo();
                    foreach (XmlAttribute attr in xnRuleNode.Attributes)
                    {
                        if (string.Compare(attr.Name, strAtrName) == 0)
                        {
                            FTPInfo.strName = attr.Value;
                        }
                        else if (string.Compare(attr.Name, STR_ATR_ADDR) == 0)
                        {
                            FTPInfo.strAddress = attr.Value;
                        }
                        else if (string.Compare(attr.Name, strAtrProfile) == 0)
                        {
                            // Unlike the FTPInfo branch of the getter, a bad profile here is
                            // stored as 0.
                            UInt32.TryParse(attr.Value, out uiProfVal);
                            FTPInfo.uiProfile = uiProfVal;
                        }
                    }
                    FTPInfoList.Add(FTPInfo);
                }
            }
            return FTPInfoList;
        }

        // ArrayListからInfo情報ノード作成
        private void CreateInfoListXmlElement(XmlDocument xmlDoc, ArrayList receiverList, XmlElement xelInfoList)
        {
            XmlElement xelInfo = null;
            foreach (object info in receiverList)
            {
                // Receivers are always written with their values (true), unlike the rule's own
                // mail and FTP senders; a null xelInfoList drops every element.
                xelInfo = this.CreateInfoXmlElement(xmlDoc, info, true);
                if ((xelInfoList != null) && (xelInfo != null))
                {
                    xelInfoList.AppendChild(xelInfo);
                }
            }
        }

        // 送信者情報ノード作成
        private XmlElement CreateInfoXmlElement(XmlDocument xmlDoc, object info, bool bAttrValueWrite)
        {
            // Returns a MailAddressInfo element for a CfgWfMailAddressInfo, an FTPInfo element for
            // a CfgWfFTPInfo, and null for anything else; the attribute set is the same whether or
            // not values are written.
            XmlElement xelInfo = null;
            CfgWfMailAddressInfo mailInfo = info as CfgWfMailAddressInfo;
            CfgWfFTPInfo ftpInfo = info as CfgWfFTPInfo;

            if (mailInfo != null)
            {
                // メール情報
                string strName = "";
                string strMailAddr = "";
                string strEntryId = "";
                string strNotesID = "";
                string strNotesAddr = "";
                string strMsgType = "";
                // Values used when bAttrValueWrite is false: every attribute is present but empty,
                // and profile is "0".
                string strProfileType = "0";

                xelInfo = xmlDoc.CreateElement(STR_TAG_MAIL_INFO);
                if (bAttrValueWrite)
                {
                    // 特定タグにはアトリビュート値を書き込まず空がプロファイルに入る
                    strName = mailInfo.strName;
                    strMailAddr = mailInfo.strEmailAddress;
                    strEntryId = mailInfo.strEntryId;
                    strNotesID = mailInfo.strNotesId;
                    strNotesAddr = mailInfo.strNotesAddressBook;
                    strMsgType = mailInfo.strType;
                    strProfileType = mailInfo.uiProfile.ToString();
                }

                if (xelInfo != null)
                {
                    xelInfo.SetAttribute(strAtrName, strName);
                    xelInfo.SetAttribute(strAtrEmailAddress, strMailAddr);
                    xelInfo.SetAttribute(STR_ATR_ENTRY_ID, strEntryId);
                    xelInfo.SetAttribute(strAtrNotesID, strNotesID);
                    xelInfo.SetAttribute(strAtrNotesAddress, strNotesAddr);
                    xelInfo.SetAttribute(STR_ATR_TYPE, strMsgType);
                    xelInfo.SetAttribute(strAtrProfile, strProfileType);
                }
            }
            // Checked separately rather than with else; an object cannot be both types, so at most
            // one branch runs.
            if (ftpInfo != null)
            {
                // FTP情報
                string strName = "";
                string strAddr = "";
                string strProfileType = "0";

                xelInfo = xmlDoc.CreateElement(STR_TAG_FTP_INFO);
                if (bAttrValueWrite)
                {
                    // 特定タグにはアトリビュート値を書き込まず空がプロファイルに入る
                    strName = ftpInfo.strName;
                    strAddr = ftpInfo.strAddress;
                    strProfileType = ftpInfo.uiProfile.ToString();
                }

                if (xelInfo != null)
                {
                    xelInfo.SetAttribute(strAtrName, strName);
                    xelInfo.SetAttribute(STR_ATR_ADDR, strAddr);
                    xelInfo.SetAttribute(strAtrProfile, strProfileType);
                }
            }
            return xelInfo;
        }
    }
}
