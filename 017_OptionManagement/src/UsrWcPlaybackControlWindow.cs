using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the playback control window
    /// </summary>
    public class UsrWcPlaybackControlWindow : XmlData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcPlaybackControlWindow(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
