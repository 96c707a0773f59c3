/*
 * Maps the worktype list settings of a document onto typed properties, using the XPath helpers of
 * the base CfgDvElement class. WorktypeSetup, under WorktypeList, is reached only through its
 * group, fixed and transferValue attributes; no property reads its text. PrimaryWorktype is a
 * plain string. DisplayWorktypeList sits directly under /Element rather than inside WorktypeList.
 * It carries the display number in its text, plus transferValue, group and fixed attributes.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgDvElmtAdmWorktypeList : CfgDvElement
    {
        /// <summary>The values of WorktypeListDisplay as the device settings keep them</summary>
        public enum WorktypeListDisplay : uint
        {
            /// <summary>
            /// Disabled is 0 and Enabled is 1 by member order, the numbers uiWorktypeListDisplay
            /// takes.
            /// </summary>
            Disabled,
            Enabled,
        }

        /// <summary>
        /// 初回から表示するワークタイプ
        /// </summary>
        private const string strWorktypeListSetupGroupXPath = "/Element/WorktypeList/WorktypeSetup/@group";
        /// <summary>
        /// Both paths target attributes of WorktypeSetup. Its text content has no property in this
        /// class.
        /// </summary>
        private const string strWorktypeListSetupUserXPath = "/Element/WorktypeList/WorktypeSetup/@fixed";

        public string strWorktypeListSetupGroup
        {
            get
            {
                return getValue(strWorktypeListSetupGroupXPath);
            }
            set
            {
                setValue(strWorktypeListSetupGroupXPath, value);
            }
        }

        public string strWorktypeListSetupUser
        {
            get
            {
                return getValue(strWorktypeListSetupUserXPath);
            }
            set
            {
                setValue(strWorktypeListSetupUserXPath, value);
            }
        }

        // 2020-10-01-04_変換する際の引き渡し値 + IIncrementID追加に伴う、アクセス方法の変更
        private const string strWorktypeListSetupWorktypeTransferValueXPath = "/Element/WorktypeList/WorktypeSetup/@transferValue";
        /// <summary>
        /// The transferValue belongs to the WorktypeSetup element and is read as a uint. A
        /// non-numeric attribute is handled however getUintValue handles it.
        /// </summary>
        public uint uiWorktypeListSetupWorktypeTransferValue
        {
            get
            {
                return getUintValue(strWorktypeListSetupWorktypeTransferValueXPath);
            }
            set
            {
                setValue(strWorktypeListSetupWorktypeTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// 優先表示
        /// </summary>
        private const string strWorktypeListPrimaryWorktypeXPath = "/Element/WorktypeList/PrimaryWorktype";
        /// <summary>
        /// PrimaryWorktype is stored as text with no transferValue and no group or fixed attributes
        /// of its own.
        /// </summary>
        public string strWorktypeListPrimaryWorktype
        {
            get
            {
                return getValue(strWorktypeListPrimaryWorktypeXPath);
            }
            set
            {
                setValue(strWorktypeListPrimaryWorktypeXPath, value);
            }
        }

        /// <summary>
        /// 表示設定
        /// </summary>
        private const string strWorktypeListDisplayXPath = "/Element/DisplayWorktypeList";
        /// <summary>
        /// Note the path: /Element/DisplayWorktypeList, not a child of WorktypeList. The one
        /// element holds the display number in its text and all three attributes below.
        /// </summary>
        public uint uiWorktypeListDisplay
        {
            get
            {
                return getUintValue(strWorktypeListDisplayXPath);
            }
            set
            {
                setValue(strWorktypeListDisplayXPath, value.ToString());
            }
        }

        // 2020-10-01-04_変換する際の引き渡し値 + IIncrementID追加に伴う、アクセス方法の変更
        private const string strWorktypeListDisplayTransferValueXPath = "/Element/DisplayWorktypeList/@transferValue";
        public uint uiWorktypeListDisplayTransferValue
        {
            get
            {
                return getUintValue(strWorktypeListDisplayTransferValueXPath);
            }
            set
            {
                setValue(strWorktypeListDisplayTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// These attributes sit on DisplayWorktypeList, next to its transferValue. They are
        /// separate from the WorktypeSetup group and fixed attributes above.
        /// </summary>
        private const string strWorktypeListDisplayGroupXPath = "/Element/DisplayWorktypeList/@group";
        private const string strWorktypeListDisplayUserXPath = "/Element/DisplayWorktypeList/@fixed";
        
        public string strWorktypeListDisplayGroup
        {
            get
            {
                return getValue(strWorktypeListDisplayGroupXPath);
            }
            set
            {
                setValue(strWorktypeListDisplayGroupXPath, value);
            }
        }

        public string strWorktypeListDisplayUser
        {
            get
            {
                return getValue(strWorktypeListDisplayUserXPath);
            }
            set
            {
                setValue(strWorktypeListDisplayUserXPath, value);
            }
        }

        const string strTagWorktype="Worktype";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XmlDocumentオブジェクト</param>
        public CfgDvElmtAdmWorktypeList(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
