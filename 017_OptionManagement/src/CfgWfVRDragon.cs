/*
 * Provides the shared part of the DNS section's configuration: string and numeric properties for
 * user-mode and engine settings bound to fixed XPaths, plus helpers for a mapping list of
 * per-author rules. CreateCfgWfVRUserMapRule parses one Rule node's attributes into a
 * CfgWfVRUserMapRule, and CreateRuleElement does the reverse. SetMappingList rebuilds the
 * MappingList node from a list of rules. How the list is read and exposed is left to subclasses
 * through the abstract cntMappingList property.
 */
namespace OptionManagement
{
    using System.Collections;
    using System.Xml;

    public abstract class CfgWfVRDragon : CfgElementBase
    {
        private const string strUserModeGroupXPath = "/DNS/UserMode/@group";
        private const string strUserModeUserXPath = "/DNS/UserMode/@fixed";
        private const string strRoamingModeXPath = "/DNS/UserMode/Mode";
        private const string strRoamingPathXPath = "/DNS/UserMode/RoamingPath";
        private const string strDNSConfigGroupXPath = "/DNS/DNSConfig/@group";
        private const string strDNSConfigUserXPath = "/DNS/DNSConfig/@fixed";
        private const string strAlwaysRestartXPath = "/DNS/DNSConfig/AlwaysRestart";
        private const string strSameCPUCoreXPath = "/DNS/DNSConfig/SameCPUCore";
        /// <summary>
        /// These constants are protected so that subclasses implementing cntMappingList can use the
        /// same MappingList path and attribute names that CreateRuleElement writes.
        /// </summary>
        protected const string strMapGroupXPath = "/DNS/Map/@group";
        protected const string strMapUserXPath = "/DNS/Map/@fixed";
        protected const string strMappingListXPath = "/DNS/Map/MappingList";
        protected const string strMappingRuleXPath = "/DNS/Map/MappingList/Rule";
        protected const string strTagRule = "Rule";
        protected const string strxAttributeAuthorID = "authorID";
        protected const string strxAttributeZalmeroProfile = "zalmeroProfile";
        protected const string strxAttributeVocabulary = "vocabulary";
        protected const string strxAttributeDicSourceBG = "dicSource";
        protected const string strxAttributeDicSourceBGStr = "dicSourceStr";
        protected const string strxAttributeDicSourceRT = "dicSourceRT";
        protected const string strxAttributeDicSourceRTStr = "dicSourceRTStr";
        protected const string strxAttributeDefault = "default";
    
        // Methods
        public CfgWfVRDragon(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }

        /// <summary>
        /// Fills a new rule from the attributes of ruleNode, matched by exact, case-sensitive name.
        /// Absent or unknown attributes leave the matching field as a new rule starts it, so an
        /// element with no attributes yields such a default rule.
        /// </summary>
        protected CfgWfVRUserMapRule CreateCfgWfVRUserMapRule(XmlNode ruleNode)
        {
            CfgWfVRUserMapRule rule = new CfgWfVRUserMapRule();
            foreach (XmlAttribute attribute in ruleNode.Attributes)
            {
                if (string.Compare(attribute.Name, strxAttributeAuthorID) == 0)
                {
                    rule.strAuthorID = attribute.Value;
                }
                else if (string.Compare(attribute.Name, strxAttributeZalmeroProfile) == 0)
                {
                    // The zalmeroProfile attribute is stored in strDnsProfile. The attribute and
                    // field names differ, so this method and CreateRuleElement must be changed
                    // together.
                    rule.strDnsProfile = attribute.Value;
                }
                else if (string.Compare(attribute.Name, strxAttributeVocabulary) == 0)
                {
                    rule.strVocabulary = attribute.Value;
                }
                else if (string.Compare(attribute.Name, strxAttributeDicSourceBGStr) == 0)
                {
                    // Each dictionary source has a numeric attribute and a separate text
                    // attribute. They are read independently, and neither is derived from the
                    // other here.
                    rule.strDicSourceBG = attribute.Value;
                }
                else if (string.Compare(attribute.Name, strxAttributeDicSourceBG) == 0)
                {
                    // Unparsable numbers fall back to 2147483647 rather than 0. For example
                    // default="yes" or default="-1" gives uiDefault 2147483647, which
                    // ProfileMapListWithDefault does not treat as a default because it only tests
                    // for 1.
                    uint result;
                    if (!uint.TryParse(attribute.Value, out result))
                    {
                        result = 2147483647u;
                    }
                    rule.uiDicSourceBG = result;
                }
                else if (string.Compare(attribute.Name, strxAttributeDicSourceRTStr) == 0)
                {
                    rule.strDicSourceRT = attribute.Value;
                }
                else if (string.Compare(attribute.Name, strxAttributeDicSourceRT) == 0)
                {
                    uint result;
                    if (!uint.TryParse(attribute.Value, out result))
                    {
                        result = 2147483647u;
                    }
                    rule.uiDicSourceRT = result;
                }
                else if (string.Compare(attribute.Name, strxAttributeDefault) == 0)
                {
                    uint result;
                    if (!uint.TryParse(attribute.Value, out result))
                    {
                        result = 2147483647u;
                    }
                    rule.uiDefault = result;
                }
            }
            return rule;
        }
        /// <summary>
        /// Always writes all eight attributes of the rule in a fixed order, so reading the element
        /// back with CreateCfgWfVRUserMapRule sets every field. Numbers are written in decimal, so
        /// a fallback 2147483647 is stored as that value.
        /// </summary>
        protected XmlElement CreateRuleElement(CfgWfVRUserMapRule cfgWfVRUserMapRule, XmlDocument xmlDoc)
        {
            // Elements are created from xmlDoc, which must be the document that will own them, or
            // appending them to its nodes throws.
            XmlElement element = xmlDoc.CreateElement(strTagRule);
            XmlAttribute node = xmlDoc.CreateAttribute(strxAttributeAuthorID);
            node.InnerText = cfgWfVRUserMapRule.strAuthorID;
            element.SetAttributeNode(node);
            XmlAttribute attribute2 = xmlDoc.CreateAttribute(strxAttributeZalmeroProfile);
            attribute2.InnerText = cfgWfVRUserMapRule.strDnsProfile;
            element.SetAttributeNode(attribute2);
            XmlAttribute attribute3 = xmlDoc.CreateAttribute(strxAttributeVocabulary);
            attribute3.InnerText = cfgWfVRUserMapRule.strVocabulary;
            element.SetAttributeNode(attribute3);
            XmlAttribute attribute4 = xmlDoc.CreateAttribute(strxAttributeDicSourceBG);
            attribute4.InnerText = cfgWfVRUserMapRule.uiDicSourceBG.ToString();
            element.SetAttributeNode(attribute4);
            XmlAttribute attribute5 = xmlDoc.CreateAttribute(strxAttributeDicSourceBGStr);
            attribute5.InnerText = cfgWfVRUserMapRule.strDicSourceBG;
            element.SetAttributeNode(attribute5);
            XmlAttribute attribute6 = xmlDoc.CreateAttribute(strxAttributeDicSourceRT);
            attribute6.InnerText = cfgWfVRUserMapRule.uiDicSourceRT.ToString();
            element.SetAttributeNode(attribute6);
            XmlAttribute attribute7 = xmlDoc.CreateAttribute(strxAttributeDicSourceRTStr);
            attribute7.InnerText = cfgWfVRUserMapRule.strDicSourceRT;
            element.SetAttributeNode(attribute7);
            XmlAttribute attribute8 = xmlDoc.CreateAttribute(strxAttributeDefault);
            attribute8.InnerText = cfgWfVRUserMapRule.uiDefault.ToString();
            element.SetAttributeNode(attribute8);
            return element;
        }
        /// <summary>
        /// Replaces the rules under MappingList with one Rule element per entry of target, in list
        /// order, and writes the node back through setXmlNode. The owner document is read before
        /// removeChild, which takes the node by ref. Every entry must be a CfgWfVRUserMapRule, or
        /// the foreach cast throws InvalidCastException. An empty target appends nothing before the
        /// node is written back.
        /// </summary>
        protected void SetMappingList(ArrayList target)
        {
            XmlNode xmlNode = this.getXmlNode(strMappingListXPath);
            XmlDocument ownerDocument = xmlNode.OwnerDocument;
            this.removeChild(ref xmlNode);
            foreach (CfgWfVRUserMapRule rule in target)
            {
                XmlElement newChild = this.CreateRuleElement(rule, ownerDocument);
                xmlNode.AppendChild(newChild);
            }
            this.setXmlNode(strMappingListXPath, xmlNode);
        }
        
        // Properties
        public abstract ArrayList cntMappingList { get; set; }
        public string strUserModeGroup
        {
            get
            {
                return this.getValue(strUserModeGroupXPath);
            }
            set
            {
                this.setValue(strUserModeGroupXPath, value);
            }
        }

        public string strUserModeUser
        {
            get
            {
                return this.getValue(strUserModeUserXPath);
            }
            set
            {
                this.setValue(strUserModeUserXPath, value);
            }
        }

        public uint uiRoamingMode
        {
            get
            {
                return this.getUintValue(strRoamingModeXPath);
            }
            set
            {
                this.setValue(strRoamingModeXPath, value.ToString());
            }
        }

        public string strRoamingPath
        {
            get
            {
                return this.getValue(strRoamingPathXPath);
            }
            set
            {
                this.setValue(strRoamingPathXPath, value);
            }
        }

        public string strDNSConfigGroup
        {
            get
            {
                return this.getValue(strDNSConfigGroupXPath);
            }
            set
            {
                this.setValue(strDNSConfigGroupXPath, value);
            }
        }

        public string strDNSConfigUser
        {
            get
            {
                return this.getValue(strDNSConfigUserXPath);
            }
            set
            {
                this.setValue(strDNSConfigUserXPath, value);
            }
        }

        public uint uiAlwaysRestart
        {
            get
            {
                return this.getUintValue(strAlwaysRestartXPath);
            }
            set
            {
                this.setValue(strAlwaysRestartXPath, value.ToString());
            }
        }

        public uint uiSameCPUCore
        {
            get
            {
                return this.getUintValue(strSameCPUCoreXPath);
            }
            set
            {
                this.setValue(strSameCPUCoreXPath, value.ToString());
            }
        }
        protected ArrayList k = new ArrayList();
    }

}
