/*
 * Overrides the proxy group and user settings so that both read as empty strings and discard
 * assignments. The constructor only forwards the XML document to the base class.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgMfProxy : CfgMfProxy
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StdCfgMfProxy(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：プロキシ：グループ情報
        /// </summary>
        public override string strProxyGroup
        {
            get { return string.Empty; }
            // The empty setter leaves the next read unchanged.
            set { /* Dummy */ }
        }

        /// <summary>
        /// 個人設定：プロキシ：ユーザー情報
        /// </summary>
        public override string strProxyUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }
        #endregion
    }
}
