using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 セキュリティクラス
    /// </summary>
    class StdCfgDvElmtAdmSecurity : CfgDvElmtAdmSecurity
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtAdmSecurity(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }
        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：認証：グループ
        /// </summary>
        public override string strAuthenticationGroup
        {
            // The authentication group and user scope always read as empty, and writes do nothing.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：認証：ユーザー
        /// </summary>
        public override string strAuthenticationUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
