using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: timer recording (type 9)
    /// </summary>
    public class CfgDvElmtTimerRecording : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtTimerRecording(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
