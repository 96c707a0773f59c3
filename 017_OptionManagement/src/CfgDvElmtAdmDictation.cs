using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// This class manages Dictate DSSMode, RecordingBehavior and DownloadFile administrator settings.
    /// </summary>
    public class CfgDvElmtAdmDictation : CfgDvElement
    {
        ///<value>The DSS mode group.</value>
        private const string strDSSModeGroupXPath = "/Element/DSSMode/@group";
        ///<value>The flag whether use can use DSS mode or not.</value>
        private const string strDSSModeUserXPath = "/Element/DSSMode/@fixed";
        ///<value>The DSS mode setting string.</value>
        private const string strDSSModeXPath = "/Element/DSSMode";
        ///<value>The Recording mode group.</value>
        private const string strRecordingModeGroupXPath = "/Element/RecordingBehavior/@group";
        ///<value>The flag whether user can use recording mode.</value>
        private const string strRecordingModeUserXPath = "/Element/RecordingBehavior/@fixed";
        ///<value>The Recording mode setting string.</value>
        private const string strRecordingModeXPath = "/Element/RecordingBehavior";
        ///<value>The download file setting group.</value>
        private const string strDownloadFileGroupXPath = "/Element/DownloadFile/@group";
        ///<value>The flag whether user can use download file function.</value>
        private const string strDownloadFileUserXPath = "/Element/DownloadFile/@fixed";
        ///<value>The download file setting string.</value>
        private const string strDownloadFileXPath = "/Element/DownloadFile";
        ///<value>The DSS mode transfer value.</value>
        private const string strDSSModeTransferValueXPath = "/Element/DSSMode/@transferValue";
        ///<value>The recording mode transfer value.</value>
        private const string strRecordingModeTransferValueXPath = "/Element/RecordingBehavior/@transferValue";
        ///<value>The download file transfer value.</value>
        private const string strDownloadFileTransferValueXPath = "/Element/DownloadFile/@transferValue";

        #region Property
        /// <value>
        /// The property of group of DSS mode.
        /// </value>
        public string strDSSModeGroup
        {
            // Every DSS mode field lives on the DSSMode element itself: the value as its text, and
            // group, fixed and transferValue as attributes.
            get { return getValue(strDSSModeGroupXPath); }
            set { setValue(strDSSModeGroupXPath, value); }
        }
        /// <value>
        /// The flag whether user can set the DSS mode or not.
        /// </value>
        public string strDSSModeUser
        {
            get { return getValue(strDSSModeUserXPath); }
            set { setValue(strDSSModeUserXPath, value); }
        }
        /// <value>
        /// The property of DSS mode.
        /// </value>
        public uint uiDSSMode
        {
            // Reads the whole text of DSSMode; if that element ever gets child elements, their
            // text is joined into the value that is parsed.
            get { return getUintValue(strDSSModeXPath); }
            set { setValue(strDSSModeXPath, value.ToString()); }
        }
        /// <value>
        /// The property of DSS mode transfervalue.
        /// </value>
        public uint uiDSSModeTransferValue
        {
            get { return getUintValue(strDSSModeTransferValueXPath); }
            set { setValue(strDSSModeTransferValueXPath, value.ToString()); }
        }
        /// <value>
        /// The property of group of recording mode.
        /// </value>
        public string strRecordingModeGroup
        {
            get { return getValue(strRecordingModeGroupXPath); }
            set { setValue(strRecordingModeGroupXPath, value); }
        }
        /// <value>
        /// The flag whether user can set the recording mode or not.
        /// </value>
        public string strRecordingModeUser
        {
            get { return getValue(strRecordingModeUserXPath); }
            set { setValue(strRecordingModeUserXPath, value); }
        }
        /// <value>
        /// The property of Recording mode.
        /// </value>
        public uint uiRecordingMode
        {
            // RecordingBehavior follows the same pattern: the element text holds the value and the
            // attributes hold the flags.
            get { return getUintValue(strRecordingModeXPath); }
            set { setValue(strRecordingModeXPath, value.ToString()); }
        }
        /// <value>
        /// The property of recording mode transfer value.
        /// </value>
        public uint uiRecordingModeTransferValue
        {
            get { return getUintValue(strRecordingModeTransferValueXPath); }
            set { setValue(strRecordingModeTransferValueXPath, value.ToString()); }
        }
        /// <value>
        /// The property of group of DownloadFile setting.
        /// </value>
        public string strDownloadFileGroup
        {
            get { return getValue(strDownloadFileGroupXPath); }
            set { setValue(strDownloadFileGroupXPath, value); }
        }
        /// <value>
        /// The flag whether user can set the DownloadFile setting or not.
        /// </value>
        public string strDownloadFileUser
        {
            get { return getValue(strDownloadFileUserXPath); }
            set { setValue(strDownloadFileUserXPath, value); }
        }
        /// <value>
        /// the property of DownloadFile setting.
        /// </value>
        public uint uiDownloadFile
        {
            // DownloadFile's text holds the value, and its transferValue is a separate attribute
            // on the same node.
            get { return getUintValue(strDownloadFileXPath); }
            set { setValue(strDownloadFileXPath, value.ToString()); }
        }
        /// <value>
        /// The property of download file transfer value.
        /// </value>
        public uint uiDownloadFileTransferValue
        {
            get { return getUintValue(strDownloadFileTransferValueXPath); }
            set { setValue(strDownloadFileTransferValueXPath, value.ToString()); }
        }
        #endregion Property

        //=============================+
        //    Constructor.             |
        //=============================+
        public CfgDvElmtAdmDictation(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
