using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the video conference recording window
    /// </summary>
    public class UsrWcVideoConferenceRecording : XmlData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcVideoConferenceRecording(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
