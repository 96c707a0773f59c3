/*
 * Wraps an XmlDocument and hands it directly to the XmlData base constructor.
 */
using System.Xml;

namespace OptionManagement
{
    public class OdAppliData : XmlData
    {
        public OdAppliData(XmlDocument xDoc)
            : base(xDoc)
        {
        }
    }
} // end of namespace OptionManagement
