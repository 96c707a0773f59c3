using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: display (type 8)
    /// </summary>
    public class CfgDvElmtDisplay : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtDisplay(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
