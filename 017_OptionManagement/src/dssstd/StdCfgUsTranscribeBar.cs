/*
 * Overrides the eight transcribe bar settings with constant empty strings: display mode, length,
 * always on top and button customization, each as a group and user pair. The constructor passes
 * the XML document to the base class and adds no work of its own. None of the getters reads from
 * the base class, and every setter ignores what it is given.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgUsTranscribeBar : CfgUsTranscribeBar
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgUsTranscribeBar(XmlDocument xDoc)
            : base(xDoc)
        {
            // Dummy
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 表示スタイル:グループ情報
        /// </summary>
        public override string strDisplayModeGroup
        {
            // Reads are independent of the XML document and of any earlier assignment.
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 表示スタイル:ユーザー情報
        /// </summary>
        public override string strDisplayModeUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 表示バーの長さ:グループ情報
        /// </summary>
        public override string strLengthGroup
        {
            // The bar length is exposed as a string, and here it is the empty string rather than a
            // number.
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 表示バーの長さ:ユーザー情報
        /// </summary>
        public override string strLengthUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 常に最前面に表示:グループ情報
        /// </summary>
        public override string strAlwaysOnTopGroup
        {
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
        /// ボタンのカスタマイズ:グループ情報
        /// </summary>
        public override string strButtonCustomizationGroup
        {
            // The button customization entries are empty as well, and setting them has no effect.
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// ボタンのカスタマイズ:ユーザー情報
        /// </summary>
        public override string strButtonCustomizationUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        #endregion
    }
}
