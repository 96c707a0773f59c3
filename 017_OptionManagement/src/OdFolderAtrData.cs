/*
 * Adds no state of its own; the XmlDocument goes to the XmlData constructor.
 */
using System.Xml;

namespace OptionManagement
{
    public class OdFolderAtrData : XmlData
    {
        public OdFolderAtrData(XmlDocument xDoc)
            : base(xDoc)
        {
        }
    }
} // end of namespace OptionManagement
