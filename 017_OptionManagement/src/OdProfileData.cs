/*
 * Forwards the given XmlDocument to the XmlData constructor and adds nothing else.
 */
using System.Xml;

namespace OptionManagement
{
    public class OdProfileData : XmlData
    {
        public OdProfileData(XmlDocument xDoc)
            : base(xDoc)
        {
        }
    }
} // end of namespace OptionManagement
