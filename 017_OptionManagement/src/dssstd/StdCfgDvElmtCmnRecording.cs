/*
 * Supplies fixed empty strings for the six common recording settings and discards any value
 * assigned to them: recording format, microphone sensitivity and VCVA mode, each as a group and a
 * user value. The XML document reaches only the base constructor.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 共通 録音クラス
    /// </summary>
    class StdCfgDvElmtCmnRecording : CfgDvElmtCmnRecording
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtCmnRecording(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：録音フォーマット：グループ
        /// </summary>
        public override string strRecordingFormatGroup
        {
            // No call is made to the base getter, so whatever the document holds for the recording
            // format group is hidden.
            get { return string.Empty; }
            // The setter is empty, so assignments leave no trace and the next read still returns
            // the empty string.
            set { }
        }

        /// <summary>
        /// 個人設定：録音フォーマット：ユーザー
        /// </summary>
        public override string strRecordingFormatUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：マイク感度設定：グループ
        /// </summary>
        public override string strMicrophoneSensitivityGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：マイク感度設定：ユーザー
        /// </summary>
        public override string strMicrophoneSensitivityUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：VCVAモード：グループ
        /// </summary>
        public override string strVCVAModeGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：VCVAモード：ユーザー
        /// </summary>
        public override string strVCVAModeUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
