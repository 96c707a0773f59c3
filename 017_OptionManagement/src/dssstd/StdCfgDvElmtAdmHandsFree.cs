using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 ハンズフリー文字起こしクラス
    /// </summary>
    class StdCfgDvElmtAdmHandsFree : CfgDvElmtAdmHandsFree
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtAdmHandsFree(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING

        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：ハンズフリー文字起こしの設定：グループ
        /// </summary>
        public override string strHandsFreeSettingGroup
        {
            // The hands-free setting group and user scope always read as empty, and writes are
            // dropped.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ハンズフリー文字起こしの設定：ユーザー
        /// </summary>
        public override string strHandsFreeSettingUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
