using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Main window: playback control
    /// </summary>
    public class UsrWcPlaybackControl : XmlRefData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcPlaybackControl(XmlNode xmlNode)
            : base(xmlNode)
        {
        }
    }
}
