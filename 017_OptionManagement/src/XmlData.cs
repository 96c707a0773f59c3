/*
 * Wraps a whole XmlDocument and provides XPath-based reads and writes of text values, number
 * parsing with fixed fallback results, insertion of mail or FTP address elements, and replacement
 * or removal of whole nodes. Every operation goes through the shared _xml document, so a change
 * made by one method is seen by the next. Lookups use SelectSingleNode, which picks the first
 * match when an XPath selects several nodes. Clearing one lock attribute of an element also clears
 * its partner.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using DSS.DSSLogger;

namespace OptionManagement
{
    public class XmlData : OptionData
    {
        private const string cstrClassNameXmlData = "XmlData";
        private const string cstrMethodNamesetValue = "setValue";
        private const string cstrMethodNamesetXmlNode = "setXmlNode";
        private const string cstrMethodNamereplaceXmlNode = "replaceXmlNode";
        private const string cstrMethodNameremoveChild = "removeChild";
        private const string cstrMethodNameremoveXmlNode = "removeXmlNode";
        private const string cstrInfoMethodStart = "Method_Start";
        private const string cstrInfoMethodEnd = "Method_End";

        /// <summary>
        /// These are the element and attribute names CreateAddressInfoNode uses when it builds
        /// MailAddressInfo and FTPInfo elements.
        /// </summary>
        private const string STR_LIMITED_MAILADDRINFO = "MailAddressInfo";
        private const string STR_LIMITED_FTPINFO = "FTPInfo";
        private const string STR_LIMITED_ATTR_NAME = "name";
        private const string STR_LIMITED_ATTR_EMAILADDRESS = "emailAddress";
        private const string STR_LIMITED_ATTR_ENTRYID = "entryId";
        private const string STR_LIMITED_ATTR_NOTESID = "notesId";
        private const string STR_LIMITED_ATTR_NOTESADDRESSBOOK = "notesAddressBook";
        private const string STR_LIMITED_ATTR_TYPE = "type";
        private const string STR_LIMITED_ATTR_ADDRESS = "address";
        private const string STR_LIMITED_ATTR_PROFILE = "profile";
        /// <summary>
        /// setValue matches these suffixes to detect a lock attribute and to derive the partner's
        /// path on the same element.
        /// </summary>
        private const string STR_GROUPLOCK_ATTR_NAME = "@group";
        private const string STR_USERLOCK_ATTR_NAME = "@fixed";

        public const string ModelNameDS5000 = "DS-5000/5000iD";
        public const string ModelNameDS3400 = "DS-3400";
        public const string ModelNameDS7000 = "DS-7000";
        public const string ModelNameDS3500 = "DS-3500";
        public const string ModelNameDS5500 = "DS-5500";

        private IDssLog logging = LogManager.GetFileLogger(ComponentType.OptionManager);
        /// <summary>
        /// The constructor's argument replaces this document. The XML setter may also set it to
        /// null, which setXmlNode, replaceXmlNode and removeXmlNode check for but the other methods
        /// do not.
        /// </summary>
        private XmlDocument _xml = new XmlDocument();

        public XmlData(XmlDocument xmlDoc)
        {
            _xml = xmlDoc;
        }

        public XmlDocument XML
        {
            get { return _xml; }
            set { _xml = value; }
        }

        /// <summary>
        /// Returns the InnerText of the first node the XPath selects, or an empty string when
        /// nothing matches, so a missing node and an empty one read the same.
        /// </summary>
        public string getValue(string strTarget)
        {
            XmlNode xNode = _xml.SelectSingleNode(strTarget);
            if (xNode == null)
            {
                return string.Empty;
            }

            return xNode.InnerText;
        }
        public uint getUintValue(string strTarget)
        {
            uint iRet = 0;

            if (!uint.TryParse(getValue(strTarget), out iRet))
            {
                // On failure this returns int.MaxValue widened to uint, 2147483647. For example, a
                // missing node gives "", which fails to parse and so reads as 2147483647, and "-1"
                // fails the same way.
                return int.MaxValue;
            }

            return iRet;
        }
        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Number, so "1,234.5" reads as 1234.5;
        /// a missing or unparseable value yields Decimal.MinValue.
        /// </summary>
        public decimal GetDecimalValue(string target)
        {
            Decimal value = default;
            if (!Decimal.TryParse(getValue(target), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                return Decimal.MinValue;
            }
            return value;
        }
        /// <summary>
        /// Unlike the decimal reader, failure here returns 0, so a missing value cannot be told
        /// apart from a stored zero.
        /// </summary>
        public double getDoubleValue(string target)
        {
            double value = 0;
            if (!Double.TryParse(getValue(target), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                return 0;
            }
            return value;
        }
        /// <summary>
        /// Both numeric overloads format with the invariant culture, so the text matches what the
        /// readers above parse whatever the machine's locale.
        /// </summary>
        public bool setValue(string target, double value)
        {
            return setValue(target, value.ToString(CultureInfo.InvariantCulture));
        }
        public bool setValue(string target, decimal value)
        {
            return setValue(target, value.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Writes only to a node that already exists; a missing target is logged and returns false
        /// without creating anything.
        /// </summary>
        public bool setValue(string strTarget, string strValue)
        {
            XmlNode xNode = _xml.SelectSingleNode(strTarget);
            if (xNode == null)
            {
                logging.Error(cstrClassNameXmlData, cstrMethodNamesetValue, "{0}:{1}", strTarget, strValue);
                return false;
            }

            xNode.InnerText = strValue;

            // Clearing a group lock also clears the fixed lock on the same element: setting
            // "/A/B/@group" to "" writes "" to "/A/B/@fixed" as well. Non-empty values are written
            // alone. The partner is written directly rather than through setValue, so the pairing
            // does not recurse.
            if (strTarget.EndsWith(STR_GROUPLOCK_ATTR_NAME) && string.IsNullOrEmpty(strValue))
            {
                string strTarget2 = strTarget.Substring(0, strTarget.Length - STR_GROUPLOCK_ATTR_NAME.Length) + STR_USERLOCK_ATTR_NAME;
                XmlNode xNode2 = _xml.SelectSingleNode(strTarget2);
                if (xNode2 == null)
                {
                    logging.Error(cstrClassNameXmlData, cstrMethodNamesetValue, strTarget2);
                    return false;
                }
                xNode2.InnerText = strValue;
            }

            // This is the mirror case, where clearing a fixed lock clears the group lock. If the
            // partner node is missing, the method returns false even though the first write has
            // already taken effect.
            if (strTarget.EndsWith(STR_USERLOCK_ATTR_NAME) && string.IsNullOrEmpty(strValue))
            {
                string strTarget2 = strTarget.Substring(0, strTarget.Length - STR_USERLOCK_ATTR_NAME.Length) + STR_GROUPLOCK_ATTR_NAME;
                XmlNode xNode2 = _xml.SelectSingleNode(strTarget2);
                if (xNode2 == null)
                {
                    logging.Error(cstrClassNameXmlData, cstrMethodNamesetValue, strTarget2);
                    return false;
                }
                xNode2.InnerText = strValue;
            }

            return true;
        }
        /// <summary>
        /// Appends one MailAddressInfo or FTPInfo element under the first node matching strParent;
        /// isMailAddressInfo chooses the kind, and objAddrInfo supplies the attribute values.
        /// </summary>
        internal bool CreateAddressInfoNode(string strParent, bool isMailAddressInfo, object objAddrInfo)
        {
            XmlNode xNode = _xml.SelectSingleNode(strParent);
            if (xNode == null)
            {
                logging.Error(cstrClassNameXmlData, cstrMethodNamesetValue, "{0}:{1}", strParent, "");
                return false;
            }

            XmlElement element;

            CfgWfMailAddressInfo mailAddrInfo = objAddrInfo as CfgWfMailAddressInfo;
            CfgWfFTPInfo ftpInfo = objAddrInfo as CfgWfFTPInfo;

            // Returns true without adding anything when objAddrInfo is not the requested kind,
            // when a mail entry has an empty name, or when an FTP entry has profile 0. Only a
            // missing parent or a failed create or append reports false.
            if (isMailAddressInfo)
            {
                if (mailAddrInfo == null)
                {
                    return true;
                }

                if (string.IsNullOrEmpty(mailAddrInfo.strName))
                {
                    return true;
                }

                element = _xml.CreateElement(STR_LIMITED_MAILADDRINFO);
                if (element == null)
                {
                    logging.Error(cstrClassNameXmlData, cstrMethodNamesetValue, "{0}:{1}", strParent, "");
                    return false;
                }

                element.SetAttribute(STR_LIMITED_ATTR_NAME, mailAddrInfo.strName);
                element.SetAttribute(STR_LIMITED_ATTR_EMAILADDRESS, mailAddrInfo.strEmailAddress);
                element.SetAttribute(STR_LIMITED_ATTR_ENTRYID, mailAddrInfo.strEntryId);
                element.SetAttribute(STR_LIMITED_ATTR_NOTESID, mailAddrInfo.strNotesId);
                element.SetAttribute(STR_LIMITED_ATTR_NOTESADDRESSBOOK, mailAddrInfo.strNotesAddressBook);
                element.SetAttribute(STR_LIMITED_ATTR_TYPE, mailAddrInfo.strType);
                element.SetAttribute(STR_LIMITED_ATTR_PROFILE, mailAddrInfo.uiProfile.ToString());

                // AppendChild returns the appended node, which replaces xNode, so the check below
                // tests the result of the append.
                xNode = xNode.AppendChild(element);
            }
            else
            {
                if (ftpInfo == null)
                {
                    return true;
                }

                if (ftpInfo.uiProfile == 0)
                {
                    return true;
                }

                element = _xml.CreateElement(STR_LIMITED_FTPINFO);
                if (element == null)
                {
                    logging.Error(cstrClassNameXmlData, cstrMethodNamesetValue, "{0}:{1}", strParent, "");
                    return false;
                }

                element.SetAttribute(STR_LIMITED_ATTR_NAME, ftpInfo.strName);
                element.SetAttribute(STR_LIMITED_ATTR_ADDRESS, ftpInfo.strAddress);
                element.SetAttribute(STR_LIMITED_ATTR_PROFILE, ftpInfo.uiProfile.ToString());

                xNode = xNode.AppendChild(element);
            }

            if (xNode == null)
            {
                logging.Error(cstrClassNameXmlData, cstrMethodNamesetValue, "{0}:{1}", strParent, "");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only this lookup catches XPathException for a malformed path and returns null; the other
        /// lookups let it propagate.
        /// </summary>
        public XmlNode getXmlNode(string strTarget)
        {
            try
            {
                return _xml.SelectSingleNode(strTarget);
            }
            catch (XPathException)
            {
                //不正なXPath文字列
                return null;
            }
        }
        /// <summary>
        /// Deep-imports the given node into this document and puts the copy in place of the first
        /// node the XPath selects, so the argument may come from another document and is left
        /// unchanged.
        /// </summary>
        public bool setXmlNode(string strTarget, XmlNode xmlDocNode)
        {
            //パラメータチェック
            if (_xml == null)
            {
                return false;
            }

            XmlNode xNode = _xml.SelectSingleNode(strTarget);
            if (xNode == null)
            {
                logging.Error(cstrClassNameXmlData, cstrMethodNamesetXmlNode, "{0}:{1}", strTarget, xmlDocNode.Name);
                return false;
            }

            //更新対象のノードの親ノードに新しいノードを設定する
            xNode.ParentNode.ReplaceChild(_xml.ImportNode(xmlDocNode, true), xNode);

            return true;
        }

        /// <summary>
        /// Unlike setXmlNode, this inserts the element as is, without ImportNode, so it must
        /// already belong to this document or ReplaceChild throws.
        /// </summary>
        public bool replaceXmlNode(string strTarget, XmlElement xElement)
        {
            //パラメータチェック
            if (_xml == null)
            {
                return false;
            }

            XmlNode xNode = _xml.SelectSingleNode(strTarget);
            if (xNode == null)
            {
                logging.Error(cstrClassNameXmlData, cstrMethodNamereplaceXmlNode, "{0}:{1}", strTarget, xElement.Name);
                return false;
            }

            //更新対象のノードの親ノードに新しいノードを設定する
            xNode.ParentNode.ReplaceChild(xElement, xNode);

            return true;
        }

        public XmlNodeList getXmlNodes(string strTarget)
        {
            XmlNodeList nodesList = _xml.SelectNodes(strTarget);
            return nodesList;
        }

        public XmlNode getXmlSingleNode(string strTarget)
        {
            XmlNode singleNode = _xml.SelectSingleNode(strTarget);
            return singleNode;
        }

        /// <summary>
        /// Scans the node's attributes case-sensitively and returns the first whose name equals
        /// strKey, or an empty string when none does. xNode must have an Attributes collection, as
        /// elements do.
        /// </summary>
        protected string getAttValue(XmlNode xNode, string strKey)
        {
            foreach (XmlNode node in xNode.Attributes)
            {
                if (string.Compare(node.Name, strKey) == 0)
                {
                    return node.Value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Removes every child of xNode while leaving the node itself in place. ChildNodes is a
        /// live list, so its Count falls with each removal and the loop ends once the node is
        /// empty.
        /// </summary>
        protected void removeChild(ref XmlNode xNode)
        {
            logging.Info(cstrClassNameXmlData, cstrMethodNameremoveChild, cstrInfoMethodStart);

            XmlNodeList nodeList = xNode.ChildNodes;
            while (nodeList.Count != 0)
            {
                xNode.RemoveChild(xNode.FirstChild);
            }

            logging.Info(cstrClassNameXmlData, cstrMethodNameremoveChild, "{0}:xNode:{1}"
                , cstrInfoMethodEnd, xNode.Name);
            return;
        }

        /// <summary>
        /// Detaches the first node the XPath selects from its parent; returns false when the
        /// document is null or nothing matches.
        /// </summary>
        public bool removeXmlNode(string strTarget)
        {
            //ノードの削除
            logging.Info(cstrClassNameXmlData, cstrMethodNameremoveXmlNode, cstrInfoMethodStart);
            logging.Info(cstrClassNameXmlData, cstrMethodNameremoveXmlNode, "{0}", strTarget);
            if (_xml == null)
            {
                return false;
            }

            XmlNode xNode = _xml.SelectSingleNode(strTarget);
            if (xNode == null)
                return false;

            xNode.ParentNode.RemoveChild(xNode);

            logging.Info(cstrClassNameXmlData, cstrMethodNameremoveXmlNode, cstrInfoMethodEnd);
            return true;
        }
    }
}
