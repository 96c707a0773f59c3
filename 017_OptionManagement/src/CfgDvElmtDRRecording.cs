/*
 * Exposes three recording options held in an XML document as unsigned integer properties. Each
 * getter reads the node at a fixed absolute XPath under /Element through getUintValue, and each
 * setter writes the value's decimal text through setValue.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgDvElmtDRRecording: CfgDvElement
    {
        /// <summary>
        /// Properties hold no cached values; each get or set goes to the document given here.
        /// </summary>
        public CfgDvElmtDRRecording(XmlDocument xmlDoc): base(xmlDoc)
        {
        }

        private const string strRecordingSceneModeXPath = "/Element/RecordingSceneMode";
        public uint RecordingSceneMode { 
            get
            {
                return getUintValue(strRecordingSceneModeXPath);
            }
            set
            {
                // For example, setting 3 stores the text "3".
                setValue(strRecordingSceneModeXPath, value.ToString());
            }
        }

        /// <summary>
        /// Used exactly like the other XPath constants.
        /// </summary>
        private const string strEnableAutomaticMuteMode = "/Element/AutomaticMuteMode";
        public uint EnableAutomaticMuteMode
        {
            get
            {
                return getUintValue(strEnableAutomaticMuteMode);
            }
            set
            {
                setValue(strEnableAutomaticMuteMode, value.ToString());
            }
        }

        private const string strEnableHandsfreeRecordingModeXPath = "/Element/HandsfreeRecordingMode";
        public uint EnableHandsfreeRecordingMode
        {
            get
            {
                return getUintValue(strEnableHandsfreeRecordingModeXPath);
            }
            set
            {
                setValue(strEnableHandsfreeRecordingModeXPath, value.ToString());
            }
        }
    }
}
