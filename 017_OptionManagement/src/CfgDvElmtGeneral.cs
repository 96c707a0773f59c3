using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: general (type 3)
    /// </summary>
    public class CfgDvElmtGeneral : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtGeneral(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
