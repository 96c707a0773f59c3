using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: job data template (type 11)
    /// </summary>
    public class CfgDvElmtTmpJobData : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtTmpJobData(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
