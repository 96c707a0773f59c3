/*
 * Maps the author ID list in the XML to CfgWfAuthorID objects and back. Reading builds a fresh
 * ArrayList from every AuthorID element. Writing rebuilds the list element from the given objects
 * and hands it to setXmlNode. Element names are compared exactly, and children with other names
 * are ignored. Numeric children go through GetUint, so a bad number never throws while reading.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Class object of the author list (/Author/AuthorList/AuthorIDList/AuthorID)
    /// </summary>
    public class CfgWfAuthor : CfgElementBase
    {
        private const string strAuthorIDListXPath = "Author/AuthorList/AuthorIDList";
        private const string strAuthorIDXPath = "Author/AuthorList/AuthorIDList/AuthorID";
        private const string strTagAuthorID = "AuthorID";
        private const string strTagId = "Id";
        private const string strTagPriority = "Priority";
        private const string strTagTransferToDevice = "TransferToDevice";
        private const string strTagNotification = "Notification";

        /// <summary>
        /// Author IDs (CfgWfAuthorID), read from the XML on every get; a set replaces the whole list.
        /// </summary>
        public ArrayList arrAuthorIDList
        {
            get
            {
                ArrayList arrAuthorIDList = new ArrayList();
                // An author missing a child keeps whatever value CfgWfAuthorID starts with for
                // that field.
                foreach (XmlNode authorNode in getXmlNodes(strAuthorIDXPath))
                {
                    CfgWfAuthorID author = new CfgWfAuthorID();
                    foreach (XmlNode node in authorNode.ChildNodes)
                    {
                        if (string.Compare(node.Name, strTagId) == 0)
                        {
                            author.strId = node.InnerText;
                        }
                        else if (string.Compare(node.Name, strTagPriority) == 0)
                        {
                            author.uiPriority = GetUint(node);
                        }
                        else if (string.Compare(node.Name, strTagTransferToDevice) == 0)
                        {
                            author.uiTransferToDevice = GetUint(node);
                        }
                        else if (string.Compare(node.Name, strTagNotification) == 0)
                        {
                            author.uiNotification = GetUint(node);
                        }
                    }
                    arrAuthorIDList.Add(author);
                }
                return arrAuthorIDList;
            }
            set
            {
                XmlNode listNode = getXmlNode(strAuthorIDListXPath);
                // New elements must be made by the list node's own document, because
                // XmlNode.AppendChild rejects nodes from another document.
                XmlDocument doc = listNode.OwnerDocument;
                removeChild(ref listNode);
                // Each item of value is cast to CfgWfAuthorID, so any other type in the list
                // throws InvalidCastException.
                foreach (CfgWfAuthorID author in value)
                {
                    // Every author is written with all four children, always in the order Id,
                    // Priority, TransferToDevice, Notification.
                    XmlElement authorElement = doc.CreateElement(strTagAuthorID);
                    listNode.AppendChild(authorElement);
                    AppendChild(authorElement, strTagId, author.strId);
                    AppendChild(authorElement, strTagPriority, author.uiPriority.ToString());
                    AppendChild(authorElement, strTagTransferToDevice, author.uiTransferToDevice.ToString());
                    AppendChild(authorElement, strTagNotification, author.uiNotification.ToString());
                }
                setXmlNode(strAuthorIDListXPath, listNode);
            }
        }

        /// <summary>
        /// Missing or unparsable numbers read as int.MaxValue, as in the other lists.
        /// </summary>
        private static uint GetUint(XmlNode node)
        {
            uint value;
            // "3" gives 3. An empty text, "-1" or "abc" gives 2147483647.
            if (!uint.TryParse(node.InnerText, out value))
            {
                value = int.MaxValue;
            }
            return value;
        }

        private static void AppendChild(XmlElement parent, string name, string value)
        {
            // The child is created by the parent's own document, so AppendChild accepts it.
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            element.InnerText = value;
            parent.AppendChild(element);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgWfAuthor(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
