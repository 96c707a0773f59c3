/*
 * Overrides the eight playback control settings so that each reads as an empty string: standard
 * control indication, auto backspace, always on top and winding speed, each as a group and a user
 * value. The constructor only forwards the XML document to the base class, none of the getters
 * calls the base implementation, and every setter discards its argument.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgUsPlaybackControl : CfgUsPlaybackControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgUsPlaybackControl(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 標準の再生コントールを使う:グループ情報
        /// </summary>
        public override string strControlIndicationGroup
        {
            // A value for this setting in the XML document is hidden, and reads return the empty
            // string.
            get { return string.Empty; }
            // Assigning is a no-op, so a later read does not reflect it.
            set { /* Dummy */ }
        }

        /// <summary>
        /// 標準の再生コントールを使う:ユーザー情報
        /// </summary>
        public override string strControlIndicationUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 自動文頭挿入:グループ情報
        /// </summary>
        public override string strAutoBackSpaceGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 自動文頭挿入:ユーザー情報
        /// </summary>
        public override string strAutoBackSpaceUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 常に最前面に表示:グループ情報
        /// </summary>
        public override string strAlwaysOnTopGroup
        {
            // The always-on-top pair behaves exactly like the other three pairs in this class.
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 常に最前面に表示:ユーザー情報
        /// </summary>
        public override string strAlwaysOnTopUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 再生速度の調整:グループ情報
        /// </summary>
        public override string strWindingSpeedGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 再生速度の調整:ユーザー情報
        /// </summary>
        public override string strWindingSpeedUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        #endregion
    }
}
