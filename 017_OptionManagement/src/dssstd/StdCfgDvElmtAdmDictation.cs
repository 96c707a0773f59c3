/*
 * Replaces the six DSS mode, recording mode and download file group and user settings of the
 * administrator dictation configuration with constant empty strings. The constructor passes the
 * XML document to the base class and does nothing else. None of the overrides calls into the base,
 * so the document's content has no effect on these six values.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 ディクテーションクラス
    /// </summary>
    class StdCfgDvElmtAdmDictation : CfgDvElmtAdmDictation
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtAdmDictation(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }
        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：DSSモード：グループ
        /// </summary>
        public override string strDSSModeGroup
        {
            get { return string.Empty; }
            // Writes are accepted without error and thrown away, and the same holds for every
            // setter below, so a later read still yields an empty string.
            set { }
        }

        /// <summary>
        /// 個人設定：DSSモード：ユーザー
        /// </summary>
        public override string strDSSModeUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：録音モード：グループ
        /// </summary>
        public override string strRecordingModeGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：録音モード：ユーザー
        /// </summary>
        public override string strRecordingModeUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ダウンロードファイル：グループ
        /// </summary>
        public override string strDownloadFileGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ダウンロードファイル：ユーザー
        /// </summary>
        public override string strDownloadFileUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
