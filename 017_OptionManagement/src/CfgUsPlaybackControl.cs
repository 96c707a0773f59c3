using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Class object of Playback Control (/PlaybackControl)
    /// </summary>
    public class CfgUsPlaybackControl : CfgElementBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgUsPlaybackControl(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
