/*
 * Fixes the eight administrator general settings at the empty string: permission, splash message,
 * slide switch guide and alarm, each split into a group and a user value. The XML document is
 * passed only to the base constructor. No getter consults the base class or the document, and no
 * setter stores anything, so values loaded elsewhere or assigned later never show through these
 * properties.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 管理者 一般クラス
    /// </summary>
    class StdCfgDvElmtAdmGeneral : CfgDvElmtAdmGeneral
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtAdmGeneral(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：使用権限：グループ
        /// </summary>
        public override string strPermissionGroup
        {
            // An empty string comes back on every read, even when the XML document passed to the
            // constructor has a value for this setting.
            get { return string.Empty; }
            // Assigning is a no-op, so code that saves a value here and reads it back sees the
            // empty string.
            set { }
        }

        /// <summary>
        /// 個人設定：使用権限：ユーザー
        /// </summary>
        public override string strPermissionUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：起動時メッセージ：グループ
        /// </summary>
        public override string strSplashMessageGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：起動時メッセージ：ユーザー
        /// </summary>
        public override string strSplashMessageUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：スライドスイッチ ガイド：グループ
        /// </summary>
        public override string strSlideSwitchGuideGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：スライドスイッチ ガイド：ユーザー
        /// </summary>
        public override string strSlideSwitchGuideUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：アラーム：グループ
        /// </summary>
        public override string strAlarmGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：アラーム：ユーザー
        /// </summary>
        public override string strAlarmUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
