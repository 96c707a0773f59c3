/*
 * Exposes the email options of a profile: group and fixed attributes for adding and removing email
 * entries and for the attachment folder, plus two numeric attachment limits. Every property maps
 * to one fixed XPath under /Email and goes straight to the inherited getValue, setValue or
 * getUintValue, so the class holds no values of its own and each read reflects the current
 * XmlDocument.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgMfEmail : CfgElementBase
    {
        /// <summary>
        /// ﾒｰﾙ追加Option(group)
        /// </summary>
        private const string strAddGroupXPath = "/Email/Email/Add/@group";

        /// <summary>
        /// ﾒｰﾙ追加Option(user)
        /// </summary>
        private const string strAddUserXPath = "/Email/Email/Add/@fixed";

        /// <summary>
        /// ﾒｰﾙ削除Option(group)
        /// </summary>
        private const string strDeleteGroupXPath = "/Email/Email/Remove/@group";

        /// <summary>
        /// ﾒｰﾙ削除Option(user)
        /// </summary>
        private const string strDeleteUserXPath = "/Email/Email/Remove/@fixed";

        /// <summary>
        /// 添付ﾌｧｲﾙﾌｫﾙﾀﾞOption(group)
        /// </summary>
        private const string strAttachmentGroupXPath = "/Email/Attachment/@group";

        /// <summary>
        /// 添付ﾌｧｲﾙﾌｫﾙﾀﾞOption(user)
        /// </summary>
        private const string strAttachmentUserXPath = "/Email/Attachment/@fixed";

        /// <summary>
        /// 添付ﾌｧｲﾙ添付最大数
        /// </summary>
        private const string strAttachmentLimitAttachmentsXPath = "/Email/Attachment/LimitAttachments";

        /// <summary>
        /// 添付ﾌｧｲﾙ添付最大ｻｲｽﾞ
        /// </summary>
        private const string strAttachmentSizeXPath = "/Email/Attachment/Size";

        /// <summary>
        /// ﾒｰﾙ追加Option(group)
        /// </summary>
        public string strAddGroup
        {
            // Add and Remove sit under /Email/Email, a nested Email element, while Attachment sits
            // directly under the /Email root.
            get { return getValue(strAddGroupXPath); }
            set { setValue(strAddGroupXPath, value); }
        }

        /// <summary>
        /// ﾒｰﾙ追加Option(user)
        /// </summary>
        public string strAddUser
        {
            get { return getValue(strAddUserXPath); }
            set { setValue(strAddUserXPath, value); }
        }

        /// <summary>
        /// ﾒｰﾙ削除Option(group)
        /// </summary>
        public string strDeleteGroup
        {
            get { return getValue(strDeleteGroupXPath); }
            set { setValue(strDeleteGroupXPath, value); }
        }

        /// <summary>
        /// ﾒｰﾙ削除Option(user)
        /// </summary>
        public string strDeleteUser
        {
            get { return getValue(strDeleteUserXPath); }
            set { setValue(strDeleteUserXPath, value); }
        }

        /// <summary>
        /// 添付ﾌｧｲﾙﾌｫﾙﾀﾞOption(group)
        /// </summary>
        public string strAttachmentGroup
        {
            // The attachment folder options are attributes on the Attachment element itself, and
            // the two limits are child elements of it.
            get { return getValue(strAttachmentGroupXPath); }
            set { setValue(strAttachmentGroupXPath, value); }
        }

        /// <summary>
        /// 添付ﾌｧｲﾙﾌｫﾙﾀﾞOption(user)
        /// </summary>
        public string strAttachmentUser
        {
            get { return getValue(strAttachmentUserXPath); }
            set { setValue(strAttachmentUserXPath, value); }
        }

        /// <summary>
        /// 添付ﾌｧｲﾙ添付最大数
        /// </summary>
        public uint uiAttachmentLimitAttachments
        {
            // The maximum number of attachments is element text, read through getUintValue and
            // written back with ToString, so a value of 5 is stored as the text 5.
            get { return getUintValue(strAttachmentLimitAttachmentsXPath); }
            set { setValue(strAttachmentLimitAttachmentsXPath, value.ToString()); }
        }

        /// <summary>
        /// 添付ﾌｧｲﾙ添付最大ｻｲｽﾞ
        /// </summary>
        public uint uiAttachmentSize
        {
            // The maximum attachment size follows the same pattern; no unit or range is applied
            // here, and any uint is written as it is.
            get { return getUintValue(strAttachmentSizeXPath); }
            set { setValue(strAttachmentSizeXPath, value.ToString()); }
        }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="xmlDoc"></param>
        public CfgMfEmail(XmlDocument xmlDoc)
            : base(xmlDoc)
        { }
    }
}
