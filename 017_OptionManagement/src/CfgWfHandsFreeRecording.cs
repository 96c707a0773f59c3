/*
 * Exposes the hands-free recording foot pedal settings of an options XML document as typed
 * properties. Each property reads or writes one absolute XPath through the base class's getValue,
 * getUintValue and setValue, and the selected pedal number is written back as its decimal text.
 */
using System.Xml;
using DSS.DSSLogger;

namespace OptionManagement
{
    public class CfgWfHandsFreeRecording : CfgElementBase
    {
        /// <summary>
        /// These paths start at the document root, so they resolve only when the given document's
        /// root element is HandsFreeRecording.
        /// </summary>
        private const string FootPedalSettingXPath = "/HandsFreeRecording/FootPedalSetting";
        private const string FootPedalSettingGroupXPath = "/HandsFreeRecording/FootPedalSetting/@group";
        private const string FootPedalSettingUserXPath = "/HandsFreeRecording/FootPedalSetting/@fixed";
        private const string SelectedFootPedalXPath = "/HandsFreeRecording/FootPedalSetting/SelectedFootPedal";
        private const string FootPedalListXPath = "/HandsFreeRecording/FootPedalSetting/FootPedalList";

        public string strFootPedalSettingGroup
        {
            get { return getValue(FootPedalSettingGroupXPath); }
            set { setValue(FootPedalSettingGroupXPath, value); }
        }
        public string strFootPedalSettingUser
        {
            get { return getValue(FootPedalSettingUserXPath); }
            set { setValue(FootPedalSettingUserXPath, value); }
        }
        public uint SelectedFootPedal
        {
            get { return getUintValue(SelectedFootPedalXPath); }
            set { setValue(SelectedFootPedalXPath, value.ToString()); }
        }

        public CfgWfHandsFreeRecording(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
