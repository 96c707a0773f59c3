/*
 * A thin XmlData subclass whose constructor only forwards the XmlDocument to the base.
 */
using System.Xml;

namespace OptionManagement
{
    public class OdRepositoryCashData : XmlData
    {
        public OdRepositoryCashData(XmlDocument xDoc)
            : base(xDoc)
        {
        }
    }
} // end of namespace OptionManagement
