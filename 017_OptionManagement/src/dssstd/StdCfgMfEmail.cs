/*
 * Overrides the email add, delete and attachment settings with fixed values: empty strings for the
 * six group and user entries, zero for the attachment count limit and 99 for the attachment size.
 * The constructor only forwards the XML document to the base class. Every setter discards its
 * argument, so these values stay constant for the lifetime of the object.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgMfEmail : CfgMfEmail
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StdCfgMfEmail(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 個人設定：Eメール：追加用グループ
        /// </summary>
        public override string strAddGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：追加用ユーザー
        /// </summary>
        public override string strAddUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：削除用グループ
        /// </summary>
        public override string strDeleteGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：削除用ユーザー
        /// </summary>
        public override string strDeleteUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード(システムの添付ファイルの設定情報)

        /// <summary>
        /// 個人設定：Eメール：添付ファイル：グループ情報
        /// </summary>
        public override string strAttachmentGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：添付ファイル：ユーザー情報
        /// </summary>
        public override string strAttachmentUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：添付ファイル数の制限
        /// </summary>
        public override uint uiAttachmentLimitAttachments
        {
            // This is a fixed zero, returned without consulting the base class or the XML
            // document.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：添付ファイル：サイズ
        /// </summary>
        public override uint uiAttachmentSize
        {
            // The attachment size always reads as 99, and assigning another value through the
            // empty setter does not change it.
            get { return 99; }
            set { }
        }
        #endregion
    }
}
