/*
 * Pins the ten common display settings of the device configuration to empty strings: backlight,
 * LED mode, contrast, date format, clock format and language, each as a group and user pair.
 * Construction only forwards the XML document to the base class. Each getter returns the empty
 * string without calling the base implementation, and each setter discards its argument, so
 * nothing written through these properties persists and the order of reads does not matter.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 共通 表示クラス
    /// </summary>
    class StdCfgDvElmtCmnDisplay : CfgDvElmtCmnDisplay
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtCmnDisplay(XmlDocument xDoc)
            : base(xDoc)
        {
            // DO NOTHING
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：バックライト：グループ
        /// </summary>
        public override string strBacklightGroup
        {
            // Because the getter never reaches the base class, a backlight group value held in the
            // XML document is not visible through this object.
            get { return string.Empty; }
            // The setter body is empty, so the assigned value is neither stored nor passed to the
            // base class.
            set { }
        }

        /// <summary>
        /// 個人設定：バックライト：ユーザー
        /// </summary>
        public override string strBacklightUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：LEDモード：グループ
        /// </summary>
        public override string strLEDModeGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：LEDモード：ユーザー
        /// </summary>
        public override string strLEDModeUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：コントラスト：グループ
        /// </summary>
        public override string strContrastGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：コントラスト：ユーザー
        /// </summary>
        public override string strContrastUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：日付フォーマット：グループ
        /// </summary>
        public override string strDateFormatGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：日付フォーマット：ユーザー
        /// </summary>
        public override string strDateFormatUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：時刻フォーマット：グループ
        /// </summary>
        public override string strClockFormatGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：時刻フォーマット：ユーザー
        /// </summary>
        public override string strClockFormatUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：言語：グループ
        /// </summary>
        public override string strLanguageGroup
        {
            // The language pair follows the same rule as the other overrides here: a fixed empty
            // read and an ignored write.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：言語：ユーザー
        /// </summary>
        public override string strLanguageUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
