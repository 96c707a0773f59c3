using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 表示クラス
    /// </summary>
    class StdCfgDvElmtAdmDisplay : CfgDvElmtAdmDisplay
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtAdmDisplay(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：上段設定：グループ
        /// </summary>
        public override string strUpperAreaGroup
        {
            // The upper and lower display area scopes always read as empty.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：上段設定：ユーザー
        /// </summary>
        public override string strUpperAreaUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：下段設定：グループ
        /// </summary>
        public override string strLowerAreaGroup
        {
            // The lower area scope reads as empty in the same way.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：下段設定：ユーザー
        /// </summary>
        public override string strLowerAreaUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
