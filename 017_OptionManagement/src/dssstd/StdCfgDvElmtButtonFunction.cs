/*
 * Overrides the main-window and direct-recording-window group and user settings of the
 * button-function device configuration with fixed empty strings. The constructor only forwards the
 * XML document to the base class, and no override here reads it.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 ボタン機能クラス
    /// </summary>
    class StdCfgDvElmtButtonFunction : CfgDvElmtButtonFunction
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtButtonFunction(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }
        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：メインウィンドウ：グループ
        /// </summary>
        public override string strMainWindowGroup
        {
            get { return string.Empty; }
            // Setters in this class ignore the incoming value, so the read-back value stays empty
            // whatever is assigned.
            set { }
        }

        /// <summary>
        /// 個人設定：メインウィンドウ：ユーザー
        /// </summary>
        public override string strMainWindowUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ダイレクト録音ウィンドウ：グループ
        /// </summary>
        public override string strDirectRecodingWindowGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ダイレクト録音ウィンドウ：ユーザー
        /// </summary>
        public override string strDirectRecodingWindowUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
