/*
 * Adds no members of its own and passes the XmlDocument straight to the XmlData base.
 */
using System.Xml;

namespace OptionManagement
{
    public class OdDefaultAppliData : XmlData
    {
        public OdDefaultAppliData(XmlDocument xDoc)
            : base(xDoc)
        {
        }
    }
} // end of namespace OptionManagement
