/*
 * Exposes the main window's standard tool bar settings as typed uint properties over one XML node
 * supplied to the constructor. Each property has a getter and a setter that use the same XPath.
 * The getter reads through the inherited getUintValue, and the setter writes the value's decimal
 * text through setValue, so a property always reads back the attribute it writes. Button paths
 * start with items/ and bar-level paths start with @enabled or position/. None has a leading
 * slash, so they are relative paths. The class adds no instance fields, and no property depends on
 * another, so they can be read or written in any order.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Main window: standard tool bar
    /// Each button has an enabled flag and an order attribute for its place on the bar (items/&lt;button&gt;/@enabled, @order).
    /// </summary>
    public class UsrWcMainWindowStandardToolBar : XmlRefData
    {
        private const string strAssociateWithDocumentXPath = "items/associate_with_document/@enabled";
        /// <summary>
        /// The order attribute sits on the same button element as its enabled flag. It is read as
        /// an unsigned number, so the stored value cannot be negative when read back through the
        /// uint properties.
        /// </summary>
        private const string strAssociateWithDocumentOrderXPath = "items/associate_with_document/@order";
        private const string strChangeStatusXPath = "items/change_status/@enabled";
        private const string strChangeStatusOrderXPath = "items/change_status/@order";
        /// <summary>
        /// The element name in this path must match the XML character for character, because XPath
        /// name tests compare names exactly. The property names use the same Dictasion form, so
        /// each property lines up with its element. The same applies to the edit, export, import
        /// and new entries below.
        /// </summary>
        private const string strConvertDictasionXPath = "items/convert_dictasion/@enabled";
        private const string strConvertDictasionOrderXPath = "items/convert_dictasion/@order";
        private const string strDecryptXPath = "items/decrypt/@enabled";
        private const string strDecryptOrderXPath = "items/decrypt/@order";
        private const string strDeleteIndexMarkXPath = "items/delete_index_mark/@enabled";
        private const string strDeleteIndexMarkOrderXPath = "items/delete_index_mark/@order";
        private const string strEditDictasionXPath = "items/edit_dictasion/@enabled";
        private const string strEditDictasionOrderXPath = "items/edit_dictasion/@order";
        private const string strEditJobDataXPath = "items/edit_job_data/@enabled";
        private const string strEditJobDataOrderXPath = "items/edit_job_data/@order";
        private const string strEncryptXPath = "items/encrypt/@enabled";
        private const string strEncryptOrderXPath = "items/encrypt/@order";
        private const string strExportDictasionXPath = "items/export_dictasion/@enabled";
        private const string strExportDictasionOrderXPath = "items/export_dictasion/@order";
        /// <summary>
        /// foot_switch_settings and hot_keys are ordinary button entries like the others. The class
        /// gives them no special handling beyond their own enabled and order paths.
        /// </summary>
        private const string strFootSwitchSettingsXPath = "items/foot_switch_settings/@enabled";
        private const string strFootSwitchSettingsOrderXPath = "items/foot_switch_settings/@order";
        private const string strHotKeysXPath = "items/hot_keys/@enabled";
        private const string strHotKeysOrderXPath = "items/hot_keys/@order";
        private const string strImportDictasionXPath = "items/import_dictasion/@enabled";
        private const string strImportDictasionOrderXPath = "items/import_dictasion/@order";
        private const string strInsertIndexMarkXPath = "items/insert_index_mark/@enabled";
        private const string strInsertIndexMarkOrderXPath = "items/insert_index_mark/@order";
        private const string strIntroScanXPath = "items/intro_scan/@enabled";
        private const string strIntroScanOrderXPath = "items/intro_scan/@order";
        private const string strJoinXPath = "items/join/@enabled";
        private const string strJoinOrderXPath = "items/join/@order";
        private const string strNewDictasionXPath = "items/new_dictasion/@enabled";
        private const string strNewDictasionOrderXPath = "items/new_dictasion/@order";
        private const string strOpenDocumentXPath = "items/open_document/@enabled";
        private const string strOpenDocumentOrderXPath = "items/open_document/@order";
        private const string strRefreshXPath = "items/refresh/@enabled";
        private const string strRefreshOrderXPath = "items/refresh/@order";
        /// <summary>
        /// remove_association_with_document is a separate element from associate_with_document. The
        /// two buttons keep independent enabled and order values, even though their names pair
        /// them.
        /// </summary>
        private const string strRemoveAssociationWithDocumentXPath = "items/remove_association_with_document/@enabled";
        private const string strRemoveAssociationWithDocumentOrderXPath = "items/remove_association_with_document/@order";
        private const string strSelectSpeakerXPath = "items/select_speaker/@enabled";
        private const string strSelectSpeakerOrderXPath = "items/select_speaker/@order";
        private const string strSplitXPath = "items/split/@enabled";
        private const string strSplitOrderXPath = "items/split/@order";
        private const string strStartAudioCaptureXPath = "items/start_audio_capture/@enabled";
        private const string strStartAudioCaptureOrderXPath = "items/start_audio_capture/@order";
        private const string strStartTranscriptionXPath = "items/start_transcription/@enabled";
        private const string strStartTranscriptionOrderXPath = "items/start_transcription/@order";
        /// <summary>
        /// This is the longest element name in the list. A typo here would silently point both
        /// switch-to-playback properties at an element that is not in the XML.
        /// </summary>
        private const string strSwitchToPlaybackControlWindowXPath = "items/switch_to_playback_control_window/@enabled";
        private const string strSwitchToPlaybackControlWindowOrderXPath = "items/switch_to_playback_control_window/@order";
        private const string strViewAllIndexMarkXPath = "items/view_all_index_mark/@enabled";
        private const string strViewAllIndexMarkOrderXPath = "items/view_all_index_mark/@order";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcMainWindowStandardToolBar(XmlNode xmlNode)
            : base(xmlNode)
        {
        }

        /// <summary>whether the bar is shown (@enabled) and where (position/@x, @y)</summary>
        public uint uiEnabled
        {
            // A path made of only @enabled names an attribute of the tool bar node itself, not of
            // a button. This flag is therefore separate from the per-button items/.../@enabled
            // flags read by the properties below.
            get { return getUintValue("@enabled"); }
            // uint.ToString() always gives plain decimal digits: 1 becomes "1" and uint.MaxValue
            // becomes "4294967295". No negative or fractional text can be written through any
            // setter in this class.
            set { setValue("@enabled", value.ToString()); }
        }

        public uint uiPositionX
        {
            // Both coordinates are attributes of a single position child element. uiPositionX and
            // uiPositionY therefore address the same node and differ only in the attribute.
            get { return getUintValue("position/@x"); }
            // Example: setting uiPositionX to 120 writes the text "120" to position/@x. The getter
            // then passes position/@x to getUintValue to read it back.
            set { setValue("position/@x", value.ToString()); }
        }

        public uint uiPositionY
        {
            get { return getUintValue("position/@y"); }
            set { setValue("position/@y", value.ToString()); }
        }

        /// <summary>
        /// A button's enabled flag and its order are independent properties. Setting one never
        /// touches the other, so changing the flag leaves the stored order value as it was.
        /// </summary>
        public uint uiAssociateWithDocument
        {
            get { return getUintValue(strAssociateWithDocumentXPath); }
            set { setValue(strAssociateWithDocumentXPath, value.ToString()); }
        }

        public uint uiAssociateWithDocumentOrder
        {
            get { return getUintValue(strAssociateWithDocumentOrderXPath); }
            set { setValue(strAssociateWithDocumentOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// The enabled flag is a uint, not a bool. The setter stores whatever number it is given as
        /// decimal text, and this class does not limit it to particular values.
        /// </summary>
        public uint uiChangeStatus
        {
            get { return getUintValue(strChangeStatusXPath); }
            set { setValue(strChangeStatusXPath, value.ToString()); }
        }

        /// <summary>
        /// Nothing in this class checks that order values are unique or contiguous across buttons.
        /// Two buttons can be given the same order, and this class passes both through unchanged.
        /// </summary>
        public uint uiChangeStatusOrder
        {
            get { return getUintValue(strChangeStatusOrderXPath); }
            set { setValue(strChangeStatusOrderXPath, value.ToString()); }
        }

        public uint uiConvertDictasion
        {
            get { return getUintValue(strConvertDictasionXPath); }
            set { setValue(strConvertDictasionXPath, value.ToString()); }
        }

        public uint uiConvertDictasionOrder
        {
            get { return getUintValue(strConvertDictasionOrderXPath); }
            set { setValue(strConvertDictasionOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// decrypt and encrypt are separate elements with their own pairs of paths. Enabling one
        /// button does nothing to the other.
        /// </summary>
        public uint uiDecrypt
        {
            get { return getUintValue(strDecryptXPath); }
            set { setValue(strDecryptXPath, value.ToString()); }
        }

        public uint uiDecryptOrder
        {
            get { return getUintValue(strDecryptOrderXPath); }
            set { setValue(strDecryptOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// delete_index_mark, insert_index_mark and view_all_index_mark are three independent
        /// elements. Each is read and written only through its own pair of constants.
        /// </summary>
        public uint uiDeleteIndexMark
        {
            get { return getUintValue(strDeleteIndexMarkXPath); }
            set { setValue(strDeleteIndexMarkXPath, value.ToString()); }
        }

        public uint uiDeleteIndexMarkOrder
        {
            get { return getUintValue(strDeleteIndexMarkOrderXPath); }
            set { setValue(strDeleteIndexMarkOrderXPath, value.ToString()); }
        }

        public uint uiEditDictasion
        {
            get { return getUintValue(strEditDictasionXPath); }
            set { setValue(strEditDictasionXPath, value.ToString()); }
        }

        public uint uiEditDictasionOrder
        {
            get { return getUintValue(strEditDictasionOrderXPath); }
            set { setValue(strEditDictasionOrderXPath, value.ToString()); }
        }

        public uint uiEditJobData
        {
            get { return getUintValue(strEditJobDataXPath); }
            set { setValue(strEditJobDataXPath, value.ToString()); }
        }

        public uint uiEditJobDataOrder
        {
            get { return getUintValue(strEditJobDataOrderXPath); }
            set { setValue(strEditJobDataOrderXPath, value.ToString()); }
        }

        public uint uiEncrypt
        {
            get { return getUintValue(strEncryptXPath); }
            set { setValue(strEncryptXPath, value.ToString()); }
        }

        public uint uiEncryptOrder
        {
            get { return getUintValue(strEncryptOrderXPath); }
            set { setValue(strEncryptOrderXPath, value.ToString()); }
        }

        public uint uiExportDictasion
        {
            get { return getUintValue(strExportDictasionXPath); }
            set { setValue(strExportDictasionXPath, value.ToString()); }
        }

        public uint uiExportDictasionOrder
        {
            get { return getUintValue(strExportDictasionOrderXPath); }
            set { setValue(strExportDictasionOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// Like every other getter here, this one returns getUintValue's result directly and
        /// applies no default or range check of its own.
        /// </summary>
        public uint uiFootSwitchSettings
        {
            get { return getUintValue(strFootSwitchSettingsXPath); }
            set { setValue(strFootSwitchSettingsXPath, value.ToString()); }
        }

        public uint uiFootSwitchSettingsOrder
        {
            get { return getUintValue(strFootSwitchSettingsOrderXPath); }
            set { setValue(strFootSwitchSettingsOrderXPath, value.ToString()); }
        }

        public uint uiHotKeys
        {
            get { return getUintValue(strHotKeysXPath); }
            set { setValue(strHotKeysXPath, value.ToString()); }
        }

        public uint uiHotKeysOrder
        {
            get { return getUintValue(strHotKeysOrderXPath); }
            set { setValue(strHotKeysOrderXPath, value.ToString()); }
        }

        public uint uiImportDictasion
        {
            get { return getUintValue(strImportDictasionXPath); }
            set { setValue(strImportDictasionXPath, value.ToString()); }
        }

        public uint uiImportDictasionOrder
        {
            get { return getUintValue(strImportDictasionOrderXPath); }
            set { setValue(strImportDictasionOrderXPath, value.ToString()); }
        }

        public uint uiInsertIndexMark
        {
            get { return getUintValue(strInsertIndexMarkXPath); }
            set { setValue(strInsertIndexMarkXPath, value.ToString()); }
        }

        public uint uiInsertIndexMarkOrder
        {
            get { return getUintValue(strInsertIndexMarkOrderXPath); }
            set { setValue(strInsertIndexMarkOrderXPath, value.ToString()); }
        }

        public uint uiIntroScan
        {
            get { return getUintValue(strIntroScanXPath); }
            set { setValue(strIntroScanXPath, value.ToString()); }
        }

        public uint uiIntroScanOrder
        {
            get { return getUintValue(strIntroScanOrderXPath); }
            set { setValue(strIntroScanOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// join and split are separate buttons. Their order properties place each one on the bar
        /// independently of the other.
        /// </summary>
        public uint uiJoin
        {
            get { return getUintValue(strJoinXPath); }
            set { setValue(strJoinXPath, value.ToString()); }
        }

        public uint uiJoinOrder
        {
            get { return getUintValue(strJoinOrderXPath); }
            set { setValue(strJoinOrderXPath, value.ToString()); }
        }

        public uint uiNewDictasion
        {
            get { return getUintValue(strNewDictasionXPath); }
            set { setValue(strNewDictasionXPath, value.ToString()); }
        }

        public uint uiNewDictasionOrder
        {
            get { return getUintValue(strNewDictasionOrderXPath); }
            set { setValue(strNewDictasionOrderXPath, value.ToString()); }
        }

        public uint uiOpenDocument
        {
            get { return getUintValue(strOpenDocumentXPath); }
            set { setValue(strOpenDocumentXPath, value.ToString()); }
        }

        public uint uiOpenDocumentOrder
        {
            get { return getUintValue(strOpenDocumentOrderXPath); }
            set { setValue(strOpenDocumentOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// refresh follows the same pattern: the enabled path and the order path share
        /// items/refresh and differ only in the attribute.
        /// </summary>
        public uint uiRefresh
        {
            get { return getUintValue(strRefreshXPath); }
            set { setValue(strRefreshXPath, value.ToString()); }
        }

        public uint uiRefreshOrder
        {
            get { return getUintValue(strRefreshOrderXPath); }
            set { setValue(strRefreshOrderXPath, value.ToString()); }
        }

        public uint uiRemoveAssociationWithDocument
        {
            get { return getUintValue(strRemoveAssociationWithDocumentXPath); }
            set { setValue(strRemoveAssociationWithDocumentXPath, value.ToString()); }
        }

        public uint uiRemoveAssociationWithDocumentOrder
        {
            get { return getUintValue(strRemoveAssociationWithDocumentOrderXPath); }
            set { setValue(strRemoveAssociationWithDocumentOrderXPath, value.ToString()); }
        }

        public uint uiSelectSpeaker
        {
            get { return getUintValue(strSelectSpeakerXPath); }
            set { setValue(strSelectSpeakerXPath, value.ToString()); }
        }

        public uint uiSelectSpeakerOrder
        {
            get { return getUintValue(strSelectSpeakerOrderXPath); }
            set { setValue(strSelectSpeakerOrderXPath, value.ToString()); }
        }

        public uint uiSplit
        {
            get { return getUintValue(strSplitXPath); }
            set { setValue(strSplitXPath, value.ToString()); }
        }

        public uint uiSplitOrder
        {
            get { return getUintValue(strSplitOrderXPath); }
            set { setValue(strSplitOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// start_audio_capture and start_transcription are distinct elements, so their enabled
        /// flags and orders are kept apart.
        /// </summary>
        public uint uiStartAudioCapture
        {
            get { return getUintValue(strStartAudioCaptureXPath); }
            set { setValue(strStartAudioCaptureXPath, value.ToString()); }
        }

        public uint uiStartAudioCaptureOrder
        {
            get { return getUintValue(strStartAudioCaptureOrderXPath); }
            set { setValue(strStartAudioCaptureOrderXPath, value.ToString()); }
        }

        public uint uiStartTranscription
        {
            get { return getUintValue(strStartTranscriptionXPath); }
            set { setValue(strStartTranscriptionXPath, value.ToString()); }
        }

        public uint uiStartTranscriptionOrder
        {
            get { return getUintValue(strStartTranscriptionOrderXPath); }
            set { setValue(strStartTranscriptionOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// The getter and setter share one constant, so the read path and the write path cannot
        /// drift apart unless the constant itself is changed.
        /// </summary>
        public uint uiSwitchToPlaybackControlWindow
        {
            get { return getUintValue(strSwitchToPlaybackControlWindowXPath); }
            set { setValue(strSwitchToPlaybackControlWindowXPath, value.ToString()); }
        }

        public uint uiSwitchToPlaybackControlWindowOrder
        {
            get { return getUintValue(strSwitchToPlaybackControlWindowOrderXPath); }
            set { setValue(strSwitchToPlaybackControlWindowOrderXPath, value.ToString()); }
        }

        public uint uiViewAllIndexMark
        {
            get { return getUintValue(strViewAllIndexMarkXPath); }
            set { setValue(strViewAllIndexMarkXPath, value.ToString()); }
        }

        /// <summary>
        /// This is the last order property on this bar. Adding a new button means adding another
        /// pair of constants and another pair of properties in the same form.
        /// </summary>
        public uint uiViewAllIndexMarkOrder
        {
            get { return getUintValue(strViewAllIndexMarkOrderXPath); }
            // As with every setter here, the new number replaces the attribute's text as a whole.
            // Nothing else in the node is changed by this class.
            set { setValue(strViewAllIndexMarkOrderXPath, value.ToString()); }
        }
    }
}
