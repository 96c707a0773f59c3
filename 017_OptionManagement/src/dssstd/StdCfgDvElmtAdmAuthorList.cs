/*
 * Overrides the four author-list group and user settings of the administrator device configuration
 * so that each reads as an empty string and each write is discarded. The XML document is only
 * handed to the base constructor, and none of these overrides calls the base implementation.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 録音者登録クラス
    /// </summary>
    class StdCfgDvElmtAdmAuthorList : CfgDvElmtAdmAuthorList
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtAdmAuthorList(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }
        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：録音者指定優先：設定：グループ
        /// </summary>
        public override string strAuthorListSetupGroup
        {
            get { return string.Empty; }
            // Assignments are dropped, so a caller that sets a value and reads it back gets an
            // empty string again.
            set { }
        }

        /// <summary>
        /// 個人設定：録音者指定優先：設定：ユーザー
        /// </summary>
        public override string strAuthorListSetupUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：録音者指定優先：録音者IDを表示：グループ
        /// </summary>
        public override string strAuthorListDisplayGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：録音者指定優先：録音者IDを表示：ユーザー
        /// </summary>
        public override string strAuthorListDisplayUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
