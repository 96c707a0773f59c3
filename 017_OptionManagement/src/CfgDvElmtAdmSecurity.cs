/*
 * Maps the security element of a settings document onto typed properties, using the XPath helpers
 * of the base CfgDvElement class. PINcode is a string directly under /Element. Four Authentication
 * settings are numbers, each with a transferValue attribute, and the Authentication element
 * carries group and fixed attributes. A DataLossPrevention element has its own group and fixed
 * attributes and one ReadOnlyMode setting. Several property names differ from the elements they
 * address, so the XPath constants are the reference for what each property touches.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgDvElmtAdmSecurity:CfgDvElement
    {
        /// <summary>
        /// 暗証番号
        /// </summary>
        private const string strPINcodeXPath = "/Element/PINcode";
        /// <summary>
        /// The PIN text is passed to setValue and returned from getValue as a plain string with no
        /// conversion. It sits outside the Authentication group and has no transferValue.
        /// </summary>
        public string strPINcode
        {
            get
            {
                return getValue(strPINcodeXPath);
            }
            set
            {
                setValue(strPINcodeXPath, value);
            }
        }

        /// <summary>
        /// 認証
        /// </summary>
        private const string strAuthenticationGroupXPath = "/Element/Authentication/@group";
        /// <summary>
        /// Group and fixed here are attributes of Authentication. Its four settings are child
        /// elements.
        /// </summary>
        private const string strAuthenticationUserXPath = "/Element/Authentication/@fixed";

        public string strAuthenticationGroup
        {
            get
            {
                return getValue(strAuthenticationGroupXPath);
            }
            set
            {
                setValue(strAuthenticationGroupXPath, value);
            }
        }

        public string strAuthenticationUser
        {
            get
            {
                return getValue(strAuthenticationUserXPath);
            }
            set
            {
                setValue(strAuthenticationUserXPath, value);
            }
        }

        // 暗証番号
        private const string strAuthenticationPINcodeXPath = "/Element/Authentication/AuthenticationMode";

        /// <summary>
        /// The property name mentions PINcode, but the path selects the AuthenticationMode element,
        /// so this is the mode number, not the PIN text.
        /// </summary>
        public uint uiAuthenticationPINcode
        {
            get
            {
                return getUintValue(strAuthenticationPINcodeXPath);
            }
            set
            {
                setValue(strAuthenticationPINcodeXPath, value.ToString());
            }
        }

        private const string strAuthenticationPINcodeTransferValueXPath = "/Element/Authentication/AuthenticationMode/@transferValue";
        public uint uiAuthenticationPINcodeTransferValue
        {
            get
            {
                return getUintValue(strAuthenticationPINcodeTransferValueXPath);
            }
            set
            {
                setValue(strAuthenticationPINcodeTransferValueXPath, value.ToString());
            }
        }

        // タイミング
        private const string strAuthenticationTimingXPath = "/Element/Authentication/AuthenticationTiming";

        /// <summary>
        /// AuthenticationTiming is a number in the element text, with its transferValue in an
        /// attribute below.
        /// </summary>
        public uint uiAuthenticationTiming
        {
            get
            {
                return getUintValue(strAuthenticationTimingXPath);
            }
            set
            {
                setValue(strAuthenticationTimingXPath, value.ToString());
            }
        }

        private const string strAuthenticationTimingTransferValueXPath = "/Element/Authentication/AuthenticationTiming/@transferValue";
        public uint uiAuthenticationTimingTransferValue
        {
            get
            {
                return getUintValue(strAuthenticationTimingTransferValueXPath);
            }
            set
            {
                setValue(strAuthenticationTimingTransferValueXPath, value.ToString());
            }
        }

        // 間違え回数
        private const string strMistakeCountXPath = "/Element/Authentication/AuthenticationTryCount";

        /// <summary>
        /// The property is called MistakeCount, but it reads and writes the AuthenticationTryCount
        /// element.
        /// </summary>
        public uint uiMistakeCount
        {
            get
            {
                return getUintValue(strMistakeCountXPath);
            }
            set
            {
                setValue(strMistakeCountXPath, value.ToString());
            }
        }

        private const string strMistakeCountTransferValueXPath = "/Element/Authentication/AuthenticationTryCount/@transferValue";
        public uint uiMistakeCountTransferValue
        {
            get
            {
                return getUintValue(strMistakeCountTransferValueXPath);
            }
            set
            {
                setValue(strMistakeCountTransferValueXPath, value.ToString());
            }
        }

        // 192_UINロック
        private const string strUINUnlockXPath = "/Element/Authentication/UINMode";

        /// <summary>
        /// The property is called UINUnlock, but its path is the UINMode element.
        /// </summary>
        public uint uiUINUnlock
        {
            get
            {
                return getUintValue(strUINUnlockXPath);
            }
            set
            {
                setValue(strUINUnlockXPath, value.ToString());
            }
        }

        private const string strUINUnlockTransferValueXPath = "/Element/Authentication/UINMode/@transferValue";
        public uint uiUINUnlockTransferValue
        {
            get
            {
                return getUintValue(strUINUnlockTransferValueXPath);
            }
            set
            {
                setValue(strUINUnlockTransferValueXPath, value.ToString());
            }
        }

        private const string DataLossPreventionXPath = "/Element/DataLossPrevention";
        private const string DataLossPreventionGroupXPath = DataLossPreventionXPath + "/@group";
        private const string DataLossPreventionUserXPath = DataLossPreventionXPath + "/@fixed";

        public string strDataLossPreventionGroup
        {
            get
            {
                return getValue(DataLossPreventionGroupXPath);
            }
            set
            {
                setValue(DataLossPreventionGroupXPath, value);
            }
        }

        public string strDataLossPreventionUser
        {
            get
            {
                return getValue(DataLossPreventionUserXPath);
            }
            set
            {
                setValue(DataLossPreventionUserXPath, value);
            }
        }

        // 01-19-12_リードオンリー
        private const string DlpReadOnlyModeXPath = DataLossPreventionXPath + "/ReadOnlyMode";
        /// <summary>
        /// The path resolves to "/Element/DataLossPrevention/ReadOnlyMode", the only setting stored
        /// under DataLossPrevention.
        /// </summary>
        public uint uiDlpReadOnlyMode
        {
            get
            {
                return getUintValue(DlpReadOnlyModeXPath);
            }
            set
            {

                setValue(DlpReadOnlyModeXPath, value.ToString());
            }
        }

        private const string DlpReadOnlyModeTransferValueXPath = DlpReadOnlyModeXPath + "/@transferValue";
        public uint uiDlpReadOnlyModeTransferValue
        {
            get
            {
                return getUintValue(DlpReadOnlyModeTransferValueXPath);
            }
            set
            {

                setValue(DlpReadOnlyModeTransferValueXPath, value.ToString());
            }
        }




        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XmlDocumentオブジェクト</param>
        public CfgDvElmtAdmSecurity(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
