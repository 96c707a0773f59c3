/*
 * Exposes the map group and fixed-user values and the full mapping-rule list of a Dragon
 * configuration XML document, reading each fresh from the XML on every get.
 */
using System.Xml;
using System.Collections;


namespace OptionManagement
{
    public class CfgWfVRDragonTM : CfgWfVRDragon
    {
        public CfgWfVRDragonTM(XmlDocument xmlDoc) : base(xmlDoc) { }
  
        public string strMapGroup
        {
            get
            {
                return getValue(strMapGroupXPath);
            }
            set
            {
                setValue(strMapGroupXPath, value);
            }
        }

        public string strMapUser
        {
            get
            {
                return getValue(strMapUserXPath);
            }
            set
            {
                setValue(strMapUserXPath, value);
            }
        }

        #region MappingList
        public override ArrayList cntMappingList
        {
            get
            {
                // Every get clears k, refills it from the XML and returns k itself. The setter
                // stores the given list in k, so that list is the one cleared on the next read.
                k.Clear();
                foreach (XmlNode node in getXmlNodes(strMappingRuleXPath))
                {
                    CfgWfVRUserMapRule mapRule = CreateCfgWfVRUserMapRule(node);
                    k.Add(mapRule);
                }
                return k;
            }

            set
            {
                k = value;
                SetMappingList(k);
            }
        }
        #endregion
    }
}
