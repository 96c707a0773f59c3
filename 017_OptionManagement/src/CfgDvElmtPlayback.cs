using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: playback (type 6)
    /// </summary>
    public class CfgDvElmtPlayback : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtPlayback(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
