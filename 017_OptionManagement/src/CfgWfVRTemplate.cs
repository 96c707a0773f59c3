/*
 * Reads and writes the template settings of a configuration XML document: an enabled flag, its
 * group and fixed attributes, and a list of rules that pair a template name with an author and a
 * work type. The list getter builds a CfgWfTemplate from the child elements of each Rule element.
 * The setter rebuilds TemplateList from a list of them and writes it back.
 */
using System.Xml;
using System.Collections;


namespace OptionManagement
{
    public class CfgWfVRTemplate : CfgElementBase
    {
        private const string strTemplateGroupXPath = "/Template/Template/@group";
        private const string strTemplateUserXPath = "/Template/Template/@fixed";

        private const string strEnabledXPath = "/Template/Template/Enabled";

        private const string strTemplateListXPath = "/Template/Template/TemplateList";
        private const string strRuleXPath = "/Template/Template/TemplateList/Rule";

        /// <summary>
        /// Names of the Rule element and its three children. Despite the attribute prefix, these
        /// are written as child elements, not attributes.
        /// </summary>
        private const string strTagRule = "Rule";
        private const string strxAttributeTemplate = "template";
        private const string strxAttributeAuthor = "author";
        private const string strxAttributeWorktype = "worktype";

        /// <summary>
        /// Shared by both accessors of cntTemplateList. After a set it is the caller's list, which
        /// the next get clears and refills.
        /// </summary>
        private ArrayList _cntTemplateList = new ArrayList();

        public CfgWfVRTemplate(XmlDocument xmlDoc) : base(xmlDoc) { }

        public string strTemplateGroup
        {
            get
            {
                return getValue(strTemplateGroupXPath);
            }
            set
            {
                setValue(strTemplateGroupXPath, value);
            }
        }

        public string strTemplateUser
        {
            get
            {
                return getValue(strTemplateUserXPath);
            }
            set
            {
                setValue(strTemplateUserXPath, value);
            }
        }

        public uint uiEnabled
        {
            get
            {
                return getUintValue(strEnabledXPath);
            }
            set
            {
                setValue(strEnabledXPath, value.ToString());
            }
        }

        public ArrayList cntTemplateList
        {
            get
            {
                _cntTemplateList.Clear();
                foreach (XmlNode mapNode in getXmlNodes(strRuleXPath))
                {
                    CfgWfTemplate mapRule = new CfgWfTemplate();
                    // Children are matched by name, case-sensitively: template goes to strName,
                    // author goes to strAuthor, and any child with another name, worktype
                    // included, goes to strWorkType. A later child overwrites an earlier one with
                    // the same target.
                    foreach (XmlNode xmlNode in mapNode.ChildNodes)
                    {
                        if (string.Compare(xmlNode.Name, strxAttributeTemplate) == 0)
                        {
                            mapRule.strName = xmlNode.InnerText;
                        }
                        else if (string.Compare(xmlNode.Name, strxAttributeAuthor) == 0)
                        {
                            mapRule.strAuthor = xmlNode.InnerText;
                        }
                        else
                        {
                            mapRule.strWorkType = xmlNode.InnerText;
                        }
                    }
                    // A Rule with no children still adds an entry with CfgWfTemplate's initial
                    // values.
                    _cntTemplateList.Add(mapRule);
                }

                return _cntTemplateList;
            }
            set
            {
                _cntTemplateList = value;
                XmlElement childNode;
                XmlElement nodeTemplate;
                XmlElement nodeAuthor;
                XmlElement nodeWorktype;

                // TemplateList is fetched first, so new elements come from the same document.
                XmlNode parentNode = getXmlNode(strTemplateListXPath);
                XmlDocument doc = parentNode.OwnerDocument;

                // Called before any new Rule element is appended to parentNode.
                removeChild(ref parentNode);

                // Each rule becomes one Rule element holding template, author and worktype
                // children in that order. The getter's name matching reads them back into the same
                // fields.
                foreach (CfgWfTemplate mapRule in _cntTemplateList)
                {
                    // 条件ルール
                    childNode = doc.CreateElement(strTagRule);
                    parentNode.AppendChild(childNode);

                    // ページ
                    nodeTemplate = doc.CreateElement(strxAttributeTemplate);
                    nodeTemplate.InnerText = mapRule.strName;
                    childNode.AppendChild(nodeTemplate);

                    // 作成者名
                    nodeAuthor = doc.CreateElement(strxAttributeAuthor);
                    nodeAuthor.InnerText = mapRule.strAuthor;
                    childNode.AppendChild(nodeAuthor);

                    // ワークタイプ
                    nodeWorktype = doc.CreateElement(strxAttributeWorktype);
                    nodeWorktype.InnerText = mapRule.strWorkType;
                    childNode.AppendChild(nodeWorktype);
                }

                setXmlNode(strTemplateListXPath, parentNode);
            }
        }

    }
}
