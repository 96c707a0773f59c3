/*
 * Wraps an XmlDocument by forwarding it to the XmlData base constructor.
 */
using System.Xml;

namespace OptionManagement
{
    public class OdDefaultData : XmlData
    {
        public OdDefaultData(XmlDocument xDoc)
            : base(xDoc)
        {
        }
    }
} // end of namespace OptionManagement
