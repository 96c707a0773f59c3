/*
 * Maps the HandsFreeSetting element of a settings document onto typed properties. The XML document
 * is handed to the base CfgDvElement class, and each property passes its XPath to that class's
 * getUintValue, getValue or setValue. Nine settings (Operation, PushMode and seven pedal or key
 * elements) each have a uint value in the element text and a uint transferValue attribute. Model
 * has a value only. The group and fixed attributes on HandsFreeSetting itself are read and written
 * as strings.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// There are no enums here, so callers pass raw numbers. The class keeps nothing between calls
    /// except its XPath constants.
    /// </summary>
    public class CfgDvElmtAdmHandsFree : CfgDvElement
    {
        /// <summary>
        /// ハンズフリー設定
        /// </summary>

        // 操作方法
        private const string strHandsFreeSetOperationXPath = "/Element/HandsFreeSetting/Operation";
        /// <summary>
        /// The number is stored as the text of the Operation child. The setter writes it in
        /// decimal, so 2 becomes "2".
        /// </summary>
        public uint uiHandsFreeSetOperation
        {
            get
            {
                return getUintValue(strHandsFreeSetOperationXPath);
            }
            set
            {
                setValue(strHandsFreeSetOperationXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetOperationTransferValueXPath = "/Element/HandsFreeSetting/Operation/@transferValue";
        /// <summary>
        /// The transferValue is a separate attribute on Operation, read and written on its own,
        /// apart from the element text above.
        /// </summary>
        public uint uiHandsFreeSetOperationTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetOperationTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetOperationTransferValueXPath, value.ToString());
            }
        }

        // 一速モード
        private const string strHandsFreeSetPushModeXPath = "/Element/HandsFreeSetting/PushMode";
        /// <summary>
        /// PushMode follows the same element-text and attribute pairing as Operation.
        /// </summary>
        public uint uiHandsFreeSetPushMode
        {
            get
            {
                return getUintValue(strHandsFreeSetPushModeXPath);
            }
            set
            {
                setValue(strHandsFreeSetPushModeXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetPushModeTransferValueXPath = "/Element/HandsFreeSetting/PushMode/@transferValue";
        public uint uiHandsFreeSetPushModeTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetPushModeTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetPushModeTransferValueXPath, value.ToString());
            }
        }

        // REWペダル
        private const string strHandsFreeSetREWPedalXPath = "/Element/HandsFreeSetting/REWPedal";
        /// <summary>
        /// The pedal and key elements mix capitals and lowercase, as in REWPedal. XPath is
        /// case-sensitive, so the path must match the document's spelling exactly.
        /// </summary>
        public uint uiHandsFreeSetREWPedal
        {
            get
            {
                return getUintValue(strHandsFreeSetREWPedalXPath);
            }
            set
            {
                setValue(strHandsFreeSetREWPedalXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetREWPedalTransferValueXPath = "/Element/HandsFreeSetting/REWPedal/@transferValue";
        public uint uiHandsFreeSetREWPedalTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetREWPedalTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetREWPedalTransferValueXPath, value.ToString());
            }
        }

        // 再生ペダル
        private const string strHandsFreeSetLISTENPedalXPath = "/Element/HandsFreeSetting/LISTENPedal";
        /// <summary>
        /// The LISTENPedal element has the same value and transferValue pairing as REWPedal.
        /// </summary>
        public uint uiHandsFreeSetLISTENPedal
        {
            get
            {
                return getUintValue(strHandsFreeSetLISTENPedalXPath);
            }
            set
            {
                setValue(strHandsFreeSetLISTENPedalXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetLISTENPedalTransferValueXPath = "/Element/HandsFreeSetting/LISTENPedal/@transferValue";
        public uint uiHandsFreeSetLISTENPedalTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetLISTENPedalTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetLISTENPedalTransferValueXPath, value.ToString());
            }
        }

        // FFペダル
        private const string strHandsFreeSetFFPedalXPath = "/Element/HandsFreeSetting/FFPedal";
        /// <summary>
        /// The FFPedal element follows the same pairing.
        /// </summary>
        public uint uiHandsFreeSetFFPedal
        {
            get
            {
                return getUintValue(strHandsFreeSetFFPedalXPath);
            }
            set
            {
                setValue(strHandsFreeSetFFPedalXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetFFPedalTransferValueXPath = "/Element/HandsFreeSetting/FFPedal/@transferValue";
        public uint uiHandsFreeSetFFPedalTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetFFPedalTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetFFPedalTransferValueXPath, value.ToString());
            }
        }

        // 左キー
        private const string strHandsFreeSetLEFTPedalXPath = "/Element/HandsFreeSetting/LEFTPedal";
        /// <summary>
        /// The XPath uses the element name LEFTPedal, whatever the comment above calls it. The
        /// element name is what has to match the document.
        /// </summary>
        public uint uiHandsFreeSetLEFTPedal
        {
            get
            {
                return getUintValue(strHandsFreeSetLEFTPedalXPath);
            }
            set
            {
                setValue(strHandsFreeSetLEFTPedalXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetLEFTPedalTransferValueXPath = "/Element/HandsFreeSetting/LEFTPedal/@transferValue";
        public uint uiHandsFreeSetLEFTPedalTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetLEFTPedalTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetLEFTPedalTransferValueXPath, value.ToString());
            }
        }

        // 上キー
        private const string strHandsFreeSetTOPPedalXPath = "/Element/HandsFreeSetting/TOPPedal";
        /// <summary>
        /// TOPPedal has the same pairing of element text and transferValue attribute.
        /// </summary>
        public uint uiHandsFreeSetTOPPedal
        {
            get
            {
                return getUintValue(strHandsFreeSetTOPPedalXPath);
            }
            set
            {
                setValue(strHandsFreeSetTOPPedalXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetTOPPedalTransferValueXPath = "/Element/HandsFreeSetting/TOPPedal/@transferValue";
        public uint uiHandsFreeSetTOPPedalTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetTOPPedalTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetTOPPedalTransferValueXPath, value.ToString());
            }
        }

        // 右キー
        private const string strHandsFreeSetRIGHTPedalXPath = "/Element/HandsFreeSetting/RIGHTPedal";
        /// <summary>
        /// RIGHTPedal has the same pairing.
        /// </summary>
        public uint uiHandsFreeSetRIGHTPedal
        {
            get
            {
                return getUintValue(strHandsFreeSetRIGHTPedalXPath);
            }
            set
            {
                setValue(strHandsFreeSetRIGHTPedalXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetRIGHTPedalTransferValueXPath = "/Element/HandsFreeSetting/RIGHTPedal/@transferValue";
        public uint uiHandsFreeSetRIGHTPedalTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetRIGHTPedalTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetRIGHTPedalTransferValueXPath, value.ToString());
            }
        }

        // 中央キー
        private const string strHandsFreeSetCENTERPedalXPath = "/Element/HandsFreeSetting/CENTERPedal";
        /// <summary>
        /// CENTERPedal is the last of the seven pedal and key elements.
        /// </summary>
        public uint uiHandsFreeSetCENTERPedal
        {
            get
            {
                return getUintValue(strHandsFreeSetCENTERPedalXPath);
            }
            set
            {
                setValue(strHandsFreeSetCENTERPedalXPath, value.ToString());
            }
        }

        private const string strHandsFreeSetCENTERPedalTransferValueXPath = "/Element/HandsFreeSetting/CENTERPedal/@transferValue";
        public uint uiHandsFreeSetCENTERPedalTransferValue
        {
            get
            {
                return getUintValue(strHandsFreeSetCENTERPedalTransferValueXPath);
            }
            set
            {
                setValue(strHandsFreeSetCENTERPedalTransferValueXPath, value.ToString());
            }
        }

        private const string strHandsFreeSettingGroupXPath = "/Element/HandsFreeSetting/@group";
        /// <summary>
        /// These two paths address attributes of HandsFreeSetting itself, the parent of every
        /// setting above. Declaring them after the children has no effect on behaviour.
        /// </summary>
        private const string strHandsFreeSettingUserXPath = "/Element/HandsFreeSetting/@fixed";

        /// <summary>
        /// The group attribute comes back as raw text with no parsing.
        /// </summary>
        public string strHandsFreeSettingGroup
        {
            get
            {
                return getValue(strHandsFreeSettingGroupXPath);
            }
            set
            {
                setValue(strHandsFreeSettingGroupXPath, value);
            }
        }

        public string strHandsFreeSettingUser
        {
            get
            {
                return getValue(strHandsFreeSettingUserXPath);
            }
            set
            {
                setValue(strHandsFreeSettingUserXPath, value);
            }
        }

        /// <summary>
        /// Model is the only numeric setting here without a transferValue counterpart.
        /// </summary>
        private const string strHandsFreeSetModelXPath = "/Element/HandsFreeSetting/Model";
        public uint uiHandsFreeSetModel
        {
            get
            {
                return getUintValue(strHandsFreeSetModelXPath);
            }
            set
            {
                setValue(strHandsFreeSetModelXPath, value.ToString());
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XmlDocumentオブジェクト</param>
        public CfgDvElmtAdmHandsFree(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
