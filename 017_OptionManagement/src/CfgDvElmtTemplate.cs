using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: template (type 2)
    /// </summary>
    public class CfgDvElmtTemplate : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtTemplate(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
