/*
 * Reads and writes the transcribe bar settings of one XmlDocument: the display mode value, and one
 * order attribute for each of eight bar controls. The order properties differ only in their
 * element name. GetOrder and SetOrder put that name into the shared path template, so every read
 * or write goes straight to the document. Values are written as decimal text.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Class object of Transcribe Bar (/TranscribeBar): the display mode (TranscribeBarDisplayMode:
    /// 1 the playback control window, 2 the transcribe bar) and the display order of the bar's
    /// controls (0: not shown)
    /// </summary>
    public class CfgUsTranscribeBar : CfgElementBase
    {
        private const string strDisplayModeValueXPath = "/TranscribeBar/DisplayMode/Value";
        private const string strBtnCstmOrderXPath = "/TranscribeBar/ButtonCustomization/{0}/@order";

        /// <summary>
        /// Constructor
        /// </summary>
        public CfgUsTranscribeBar(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        public uint uiDisplayMode
        {
            get { return getUintValue(strDisplayModeValueXPath); }
            set { setValue(strDisplayModeValueXPath, value.ToString()); }
        }

        public uint uiButtonCustomizationVolumeOrder { get { return GetOrder("Volume"); } set { SetOrder("Volume", value); } }
        public uint uiButtonCustomizationSpeedControlOrder { get { return GetOrder("SpeedControl"); } set { SetOrder("SpeedControl", value); } }
        public uint uiButtonCustomizationNoiseCancelOrder { get { return GetOrder("NoiseCancel"); } set { SetOrder("NoiseCancel", value); } }
        public uint uiButtonCustomizationToneControlOrder { get { return GetOrder("ToneControl"); } set { SetOrder("ToneControl", value); } }
        public uint uiButtonCustomizationSelectChannelOrder { get { return GetOrder("SelectChannel"); } set { SetOrder("SelectChannel", value); } }
        public uint uiButtonCustomizationInsertDeleteIndexMarkOrder { get { return GetOrder("InsertDeleteIndexMark"); } set { SetOrder("InsertDeleteIndexMark", value); } }
        public uint uiButtonCustomizationPropertyViewOrder { get { return GetOrder("PropertyView"); } set { SetOrder("PropertyView", value); } }
        public uint uiButtonCustomizationSwitchViewModeOrder { get { return GetOrder("SwitchViewMode"); } set { SetOrder("SwitchViewMode", value); } }

        /// <summary>
        /// The control name is put into the path as given, so it must match the element name in the
        /// document exactly.
        /// </summary>
        private uint GetOrder(string control)
        {
            return getUintValue(string.Format(strBtnCstmOrderXPath, control));
        }

        private void SetOrder(string control, uint order)
        {
            setValue(string.Format(strBtnCstmOrderXPath, control), order.ToString());
        }
    }
}
