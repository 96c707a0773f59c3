using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: voice guidance (type 5)
    /// </summary>
    public class CfgDvElmtVoiceGuidance : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtVoiceGuidance(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
