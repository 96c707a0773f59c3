using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 フットスイッチカスタマイズクラス
    /// </summary>
    class StdCfgDvElmtPedalCustom : CfgDvElmtPedalCustom
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtPedalCustom(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }
        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：ペダルのカスタマイズ：グループ
        /// </summary>
        public override string strPedalCustomizeGroup
        {
            // The pedal customise group and user scope always read as empty, and writes do
            // nothing.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ペダルのカスタマイズ：ユーザー
        /// </summary>
        public override string strPedalCustomizeUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
