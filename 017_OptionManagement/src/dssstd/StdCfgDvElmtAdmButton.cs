using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 ボタンクラス
    /// </summary>
    class StdCfgDvElmtAdmButton : CfgDvElmtAdmButton
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtAdmButton(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING

        }
        #region プロパティのオーバロード

        /// <summary>
        /// 個人設定：ボタンのカスタマイズ：グループ
        /// </summary>
        public override string strButtonCustomizeGroup
        {
            // The button customise and function button scopes always read as empty.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ボタンのカスタマイズ：ユーザー
        /// </summary>
        public override string strButtonCustomizeUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファンクションボタン：グループ
        /// </summary>
        public override string strFunctionButtonGroup
        {
            // The function button scope reads as empty in the same way.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファンクションボタン：ユーザー
        /// </summary>
        public override string strFunctionButtonUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
