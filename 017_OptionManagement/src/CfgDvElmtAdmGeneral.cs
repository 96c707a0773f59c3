/*
 * Turns one administration settings element of an XML document into typed properties, working
 * through the document passed to the base CfgDvElement constructor. Each property pairs a private
 * XPath constant with the base class's getValue or getUintValue on read and setValue on write. The
 * class holds no state of its own beyond those constants. The settings sit in four groups under
 * /Element: Permission, SplashMessage, SlideSwitchGuide and Alarm. Each group has a group and a
 * fixed attribute, read as strings, and each setting in a group has a twin uint property for its
 * transferValue attribute.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Every uint setter writes value.ToString(), so a number reaches the document as plain decimal
    /// text, for example 1 as "1". String setters pass their value through as it is.
    /// </summary>
    public class CfgDvElmtAdmGeneral:CfgDvElement
    {
        /// <summary>The values of PermissionFileDelete as the device settings keep them</summary>
        public enum PermissionFileDelete : uint
        {
            /// <summary>
            /// The members take C#'s implicit numbering, so Disabled is 0 and Enabled is 1.
            /// (uint)PermissionFileDelete.Enabled is therefore 1, which the uiPermissionFileDelete
            /// setter writes as "1". Reordering the members would change the numbers they stand
            /// for.
            /// </summary>
            Disabled,
            Enabled,
        }

        /// <summary>The values of PermissionMenuSetting as the device settings keep them</summary>
        public enum PermissionMenuSetting : uint
        {
            /// <summary>
            /// Same numbering as above: Disabled 0 and Enabled 1, the numbers
            /// uiPermissionMenuSetting takes.
            /// </summary>
            Disabled,
            Enabled,
        }

        /// <summary>The values of PermissionRewButton as the device settings keep them</summary>
        public enum PermissionRewButton : uint
        {
            /// <summary>
            /// Disabled is 0 and Enabled is 1, the numbers uiPermissionRewButton takes.
            /// </summary>
            Disabled,
            Enabled,
        }

        /// <summary>The values of SplashMessageValue as the device settings keep them</summary>
        public enum SplashMessageValue : uint
        {
            /// <summary>
            /// Default is 0 and Custom is 1. The matching property, uiSplashMessageValue, stores
            /// the number in the SplashType element.
            /// </summary>
            Default,
            Custom,
        }

        /// <summary>The values of SlideSwitchGuide as the device settings keep them</summary>
        public enum SlideSwitchGuide : uint
        {
            /// <summary>
            /// Off is 0 and On is 1 by member order. The same holds for each of the Alarm enums
            /// below.
            /// </summary>
            Off,
            On,
        }

        /// <summary>The values of AlarmError as the device settings keep them</summary>
        public enum AlarmError : uint
        {
            Off,
            On,
        }

        /// <summary>The values of AlarmGeneral as the device settings keep them</summary>
        public enum AlarmGeneral : uint
        {
            Off,
            On,
        }

        /// <summary>The values of AlarmImportant as the device settings keep them</summary>
        public enum AlarmImportant : uint
        {
            Off,
            On,
        }

        /// <summary>The values of AlarmPreend as the device settings keep them</summary>
        public enum AlarmPreend : uint
        {
            Off,
            On,
        }

        /// <summary>The values of AlarmRecording as the device settings keep them</summary>
        public enum AlarmRecording : uint
        {
            Off,
            On,
        }

        /// <summary>
        /// 権限
        /// </summary>
        private const string strPermissionGroupXPath = "/Element/Permission/@group";
        /// <summary>
        /// Both attribute paths point at the Permission element itself. The three permission
        /// settings are its child elements, each with its own transferValue attribute.
        /// </summary>
        private const string strPermissionUserXPath = "/Element/Permission/@fixed";

        /// <summary>
        /// No conversion happens here: the attribute text is returned and stored as a string,
        /// unlike the uint properties, which go through getUintValue.
        /// </summary>
        public string strPermissionGroup
        {
            get
            {
                return getValue(strPermissionGroupXPath);
            }
            set
            {
                setValue(strPermissionGroupXPath, value);
            }
        }

        public string strPermissionUser
        {
            get
            {
                return getValue(strPermissionUserXPath);
            }
            set
            {
                setValue(strPermissionUserXPath, value);
            }
        }

        // ファイル削除
        private const string strPermissionFileDeleteXPath = "/Element/Permission/DeletePermission";

        /// <summary>
        /// The path selects the DeletePermission element itself, so the setting lives in the
        /// element's text. Its transferValue sits in an attribute of that same element.
        /// </summary>
        public uint uiPermissionFileDelete
        {
            get
            {
                return getUintValue(strPermissionFileDeleteXPath);
            }
            set
            {
                setValue(strPermissionFileDeleteXPath, value.ToString());
            }
        }

        /// <summary>
        /// This attribute path has its own getter and setter, so the setting and its transferValue
        /// are two separate reads and two separate writes. Changing one does not update the other.
        /// </summary>
        private const string strPermissionFileDeleteTransferValueXPath = "/Element/Permission/DeletePermission/@transferValue";
        public uint uiPermissionFileDeleteTransferValue
        {
            get
            {
                return getUintValue(strPermissionFileDeleteTransferValueXPath);
            }
            set
            {
                setValue(strPermissionFileDeleteTransferValueXPath, value.ToString());
            }
        }

        // メニュー設定
        private const string strPermissionMenuSettingXPath = "/Element/Permission/MenuPermission";

        /// <summary>
        /// Follows the same element-text and attribute pattern as DeletePermission, on
        /// MenuPermission.
        /// </summary>
        public uint uiPermissionMenuSetting
        {
            get
            {
                return getUintValue(strPermissionMenuSettingXPath);
            }
            set
            {
                setValue(strPermissionMenuSettingXPath, value.ToString());
            }
        }

        private const string strPermissionMenuSettingTransferValueXPath = "/Element/Permission/MenuPermission/@transferValue";
        public uint uiPermissionMenuSettingTransferValue
        {
            get
            {
                return getUintValue(strPermissionMenuSettingTransferValueXPath);
            }
            set
            {
                setValue(strPermissionMenuSettingTransferValueXPath, value.ToString());
            }
        }

        // REWボタン
        private const string strPermissionRewButtonXPath = "/Element/Permission/RewPermission";

        /// <summary>
        /// The property name says RewButton, but the path selects the RewPermission element; the
        /// XPath decides what is read and written.
        /// </summary>
        public uint uiPermissionRewButton
        {
            get
            {
                return getUintValue(strPermissionRewButtonXPath);
            }
            set
            {
                setValue(strPermissionRewButtonXPath, value.ToString());
            }
        }

        private const string strPermissionRewButtonTransferValueXPath = "/Element/Permission/RewPermission/@transferValue";
        public uint uiPermissionRewButtonTransferValue
        {
            get
            {
                return getUintValue(strPermissionRewButtonTransferValueXPath);
            }
            set
            {
                setValue(strPermissionRewButtonTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// 起動時メッセージ
        /// </summary>
        private const string strSplashMessageGroupXPath = "/Element/SplashMessage/@group";
        private const string strSplashMessageUserXPath = "/Element/SplashMessage/@fixed";

        public string strSplashMessageGroup
        {
            get
            {
                return getValue(strSplashMessageGroupXPath);
            }
            set
            {
                setValue(strSplashMessageGroupXPath, value);
            }
        }

        public string strSplashMessageUser
        {
            get
            {
                return getValue(strSplashMessageUserXPath);
            }
            set
            {
                setValue(strSplashMessageUserXPath, value);
            }
        }

        // データ
        private const string strSplashMessageValueXPath = "/Element/SplashMessage/SplashType";

        /// <summary>
        /// The path reads the SplashType element, not an element named after the property. The
        /// number here is the one the SplashMessageValue enum names.
        /// </summary>
        public uint uiSplashMessageValue
        {
            get
            {
                return getUintValue(strSplashMessageValueXPath);
            }
            set
            {
                setValue(strSplashMessageValueXPath, value.ToString());
            }
        }

        private const string strSplashMessageValueTransferValueXPath = "/Element/SplashMessage/SplashType/@transferValue";
        public uint uiSplashMessageValueTransferValue
        {
            get
            {
                return getUintValue(strSplashMessageValueTransferValueXPath);
            }
            set
            {
                setValue(strSplashMessageValueTransferValueXPath, value.ToString());
            }
        }

        // グループカスタム
        private const string strSplashMessageCustomXPath = "/Element/SplashMessage/CustomMessage";
        /// <summary>
        /// This is the one setting in the group kept as a string: the text is passed to setValue
        /// unchanged and returned unparsed. Its transferValue below is still read as a uint.
        /// </summary>
        public string strSplashMessageCustom
        {
            get
            {
                return getValue(strSplashMessageCustomXPath);
            }
            set
            {
                setValue(strSplashMessageCustomXPath, value);
            }
        }

        private const string strSplashMessageCustomTransferValueXPath = "/Element/SplashMessage/CustomMessage/@transferValue";
        public uint uiSplashMessageCustomTransferValue
        {
            get
            {
                return getUintValue(strSplashMessageCustomTransferValueXPath);
            }
            set
            {
                setValue(strSplashMessageCustomTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// スライドスイッチガイド
        /// </summary>
        private const string strSlideSwitchGuideGroupXPath = "/Element/SlideSwitchGuide/@group";
        /// <summary>
        /// On SlideSwitchGuide, the group and fixed attributes sit on the same element that also
        /// holds the setting's text.
        /// </summary>
        private const string strSlideSwitchGuideUserXPath = "/Element/SlideSwitchGuide/@fixed";

        public string strSlideSwitchGuideGroup
        {
            get
            {
                return getValue(strSlideSwitchGuideGroupXPath);
            }
            set
            {
                setValue(strSlideSwitchGuideGroupXPath, value);
            }
        }

        public string strSlideSwitchGuideUser
        {
            get
            {
                return getValue(strSlideSwitchGuideUserXPath);
            }
            set
            {
                setValue(strSlideSwitchGuideUserXPath, value);
            }
        }

        // 使用
        private const string strSlideSwitchGuideXPath = "/Element/SlideSwitchGuide";

        public uint uiSlideSwitchGuide
        {
            get
            {
                return getUintValue(strSlideSwitchGuideXPath);
            }
            set
            {
                setValue(strSlideSwitchGuideXPath, value.ToString());
            }
        }

        private const string strSlideSwitchGuideTransferValueXPath = "/Element/SlideSwitchGuide/@transferValue";
        public uint uiSlideSwitchGuideTransferValue
        {
            get
            {
                return getUintValue(strSlideSwitchGuideTransferValueXPath);
            }
            set
            {
                setValue(strSlideSwitchGuideTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// 警告
        /// </summary>
        private const string strAlarmGroupXPath = "/Element/Alarm/@group";
        private const string strAlarmUserXPath = "/Element/Alarm/@fixed";

        public string strAlarmGroup
        {
            get
            {
                return getValue(strAlarmGroupXPath);
            }
            set
            {
                setValue(strAlarmGroupXPath, value);
            }
        }

        public string strAlarmUser
        {
            get
            {
                return getValue(strAlarmUserXPath);
            }
            set
            {
                setValue(strAlarmUserXPath, value);
            }
        }

        // エラー
        private const string strAlarmErrorXPath = "/Element/Alarm/AlarmError";

        /// <summary>
        /// The number in AlarmError's text, with 0 and 1 named Off and On by the AlarmError enum.
        /// </summary>
        public uint uiAlarmError
        {
            get
            {
                return getUintValue(strAlarmErrorXPath);
            }
            set
            {
                setValue(strAlarmErrorXPath, value.ToString());
            }
        }

        private const string strAlarmErrorTransferValueXPath = "/Element/Alarm/AlarmError/@transferValue";
        public uint uiAlarmErrorTransferValue
        {
            get
            {
                return getUintValue(strAlarmErrorTransferValueXPath);
            }
            set
            {
                setValue(strAlarmErrorTransferValueXPath, value.ToString());
            }
        }

        // 残量
        private const string strAlarmPreendXPath = "/Element/Alarm/AlarmPreEnd";

        /// <summary>
        /// The property says Preend, but the XPath says AlarmPreEnd. XPath matching is
        /// case-sensitive, so the capital E must agree with the element name in the document.
        /// </summary>
        public uint uiAlarmPreend
        {
            get
            {
                return getUintValue(strAlarmPreendXPath);
            }
            set
            {
                setValue(strAlarmPreendXPath, value.ToString());
            }
        }

        private const string strAlarmPreendTransferValueXPath = "/Element/Alarm/AlarmPreEnd/@transferValue";
        public uint uiAlarmPreendTransferValue
        {
            get
            {
                return getUintValue(strAlarmPreendTransferValueXPath);
            }
            set
            {
                setValue(strAlarmPreendTransferValueXPath, value.ToString());
            }
        }

        // 焦点ボイス
        private const string strAlarmImportantXPath = "/Element/Alarm/AlarmImportant";

        /// <summary>
        /// The AlarmImportant child follows the same pattern: the setting is in the element's text
        /// and the transferValue is in its attribute.
        /// </summary>
        public uint uiAlarmImportant
        {
            get
            {
                return getUintValue(strAlarmImportantXPath);
            }
            set
            {
                setValue(strAlarmImportantXPath, value.ToString());
            }
        }

        private const string strAlarmImportantTransferValueXPath = "/Element/Alarm/AlarmImportant/@transferValue";
        public uint uiAlarmImportantTransferValue
        {
            get
            {
                return getUintValue(strAlarmImportantTransferValueXPath);
            }
            set
            {
                setValue(strAlarmImportantTransferValueXPath, value.ToString());
            }
        }

        // 通常
        private const string strAlarmGeneralXPath = "/Element/Alarm/AlarmGeneral";

        public uint uiAlarmGeneral
        {
            get
            {
                return getUintValue(strAlarmGeneralXPath);
            }
            set
            {
                setValue(strAlarmGeneralXPath, value.ToString());
            }
        }

        private const string strAlarmGeneralTransferValueXPath = "/Element/Alarm/AlarmGeneral/@transferValue";
        public uint uiAlarmGeneralTransferValue
        {
            get
            {
                return getUintValue(strAlarmGeneralTransferValueXPath);
            }
            set
            {
                setValue(strAlarmGeneralTransferValueXPath, value.ToString());
            }
        }

        // 録音
        private const string strAlarmRecordingXPath = "/Element/Alarm/AlarmRecording";

        /// <summary>
        /// AlarmRecording is the last setting in the Alarm group; its transferValue attribute
        /// follows below.
        /// </summary>
        public uint uiAlarmRecording
        {
            get
            {
                return getUintValue(strAlarmRecordingXPath);
            }
            set
            {
                setValue(strAlarmRecordingXPath, value.ToString());
            }
        }

        private const string strAlarmRecordingTransferValueXPath = "/Element/Alarm/AlarmRecording/@transferValue";
        public uint uiAlarmRecordingTransferValue
        {
            get
            {
                return getUintValue(strAlarmRecordingTransferValueXPath);
            }
            set
            {
                setValue(strAlarmRecordingTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XmlDocumentオブジェクト</param>
        public CfgDvElmtAdmGeneral( XmlDocument xmlDoc) : base( xmlDoc )
        {
        }
    }
}
