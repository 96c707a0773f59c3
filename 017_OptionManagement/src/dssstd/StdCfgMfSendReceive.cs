/*
 * Fixes the send interval, receive interval and transmission format settings at constant values.
 * Every group and user entry reads as an empty string. The automatic send, send function,
 * automatic receive and format flags read as zero, and both interval values read as 99. A private
 * uint constant supplies the zero for the two send flags. The constructor only forwards the XML
 * document to the base class, and every setter discards its argument.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgMfSendReceive : CfgMfSendReceive
    {
        private const string _fixstringret = "";
        /// <summary>
        /// This zero is returned by the automatic send and send function getters, so changing it
        /// changes both.
        /// </summary>
        private const uint _uiReturnValue = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StdCfgMfSendReceive(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード(ドキュメント送信間隔)
        /// <summary>
        /// 個人設定：送受信間隔：グループ情報
        /// </summary>
        public override string strSendIntervalGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：ユーザー情報
        /// </summary>
        public override string strSendIntervalUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：自動送信を使用
        /// </summary>
        public override uint uiSendIntervalAutomaticallySend
        {
            // The getter reads the shared zero constant rather than a literal, so it moves
            // together with the send function flag.
            get { return _uiReturnValue; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：文書送信使用
        /// </summary>
        public override uint uiSendIntervalSendFunction
        {
            get { return _uiReturnValue; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：間隔
        /// </summary>
        public override uint uiSendIntervalInterval
        {
            // The send interval is a fixed 99, and the setter ignores any other value.
            get { return 99; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード(ドキュメント受信間隔)
        /// <summary>
        /// 個人設定：送受信間隔：グループ情報
        /// </summary>
        public override string strReceiveIntervalGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：ユーザー情報
        /// </summary>
        public override string strReceiveIntervalUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：自動受信を使用する
        /// </summary>
        public override uint uiReceiveIntervalAutomaticallyReceive
        {
            // The automatic receive flag uses a literal zero, not the shared constant, so editing
            // the constant does not affect it.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：間隔
        /// </summary>
        public override uint uiReceiveIntervalInterval
        {
            // The receive interval is fixed at 99, the same value as the send interval.
            get { return 99; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード(ディクテーション転送時の、フォーマット)
        /// <summary>
        /// 個人設定：送受信間隔：グループ情報
        /// </summary>
        public override string strTransmissionFormatGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：ユーザー情報
        /// </summary>
        public override string strTransmissionFormatUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：送受信間隔：転送時のファイルフォーマット
        /// </summary>
        public override uint uiTransmissionFormatValue
        {
            // The transmission format value reads as zero regardless of the document or any
            // assignment.
            get { return 0; }
            set { }
        }

        #endregion
    }
}
