/*
 * Provides the same XPath value reads and writes, node replacement and child clearing as XmlData,
 * but anchored at a single XmlNode so that paths are evaluated relative to that node. Subclasses
 * pass the element they describe and use short relative paths. Unlike XmlData, setValue here does
 * not pair lock attributes, and there are no decimal, double or address helpers.
 */
using System.Xml;
using System.Xml.XPath;
using DSS.DSSLogger;

namespace OptionManagement
{
    public class XmlRefData : OptionData
    {
        private const string cstrClassNameXmlData = "XmlData";
        private const string cstrMethodNamesetValue = "setValue";
        private const string cstrMethodNamesetXmlNode = "setXmlNode";
        private const string cstrMethodNamereplaceXmlNode = "replaceXmlNode";
        private const string cstrMethodNameremoveChild = "removeChild";
        private const string cstrMethodNameremoveXmlNode = "removeXmlNode";
        private const string cstrInfoMethodStart = "Method_Start";
        private const string cstrInfoMethodEnd = "Method_End";

        private IDssLog logging = LogManager.GetFileLogger(ComponentType.OptionManager);
        /// <summary>
        /// This node is held by reference, so every read and write acts on the document that owns
        /// it.
        /// </summary>
        private XmlNode _xml;

        public XmlRefData(XmlNode xmlNode)
        {
            _xml = xmlNode;
        }

        public string getValue(string strTarget)
        {
            XmlNode xNode = _xml.SelectSingleNode(strTarget);
            if (xNode == null)
            {
                return string.Empty;
            }

            return xNode.InnerText;
        }
        /// <summary>
        /// Uses the same fallback as the document-wide reader: a missing or non-numeric value gives
        /// 2147483647.
        /// </summary>
        public uint getUintValue(string strTarget)
        {
            uint iRet = 0;

            if (!uint.TryParse(getValue(strTarget), out iRet))
            {
                return int.MaxValue;
            }

            return iRet;
        }
        /// <summary>
        /// Writes only an existing node's text; a missing target is logged and returns false, and
        /// nothing is created.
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

            return true;
        }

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
        /// Puts xmlNode in place of the first match without importing it, so the node must be owned
        /// by the same document as _xml or ReplaceChild throws.
        /// </summary>
        public bool setXmlNode(string strTarget, XmlNode xmlNode)
        {
            //パラメータチェック
            if (_xml == null)
            {
                return false;
            }

            XmlNode xNode = _xml.SelectSingleNode(strTarget);
            if (xNode == null)
            {
                logging.Error(cstrClassNameXmlData, cstrMethodNamesetXmlNode, "{0}:{1}", strTarget, xmlNode.Name);
                return false;
            }

            //更新対象のノードの親ノードに新しいノードを設定する
            xNode.ParentNode.ReplaceChild(xmlNode, xNode);

            return true;
        }

        /// <summary>
        /// Returns the value of the first attribute whose name equals strKey case-sensitively, or
        /// an empty string when none does.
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
        /// Empties xNode by removing its first child until the live ChildNodes list reports zero.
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
    }
}
