/*
 * Makes the eight common general device settings read as empty strings and ignore writes: beep
 * sound, sleep mode, USB class and card select, each in group and user form. The constructor only
 * passes the XML document on to the base class, and none of these overrides consults it.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    /// <summary>
    /// デバイス設定 共通 一般クラス
    /// </summary>
    class StdCfgDvElmtCmnGeneral : CfgDvElmtCmnGeneral
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgDvElmtCmnGeneral(XmlDocument xDoc)
            : base(xDoc)
        { 
            // DO NOTHING
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：通知音：グループ
        /// </summary>
        public override string strBeepSoundGroup
        {
            // Read results do not depend on the XML document or on any earlier assignment, because
            // the value is always the empty string.
            get { return string.Empty; }
            // Like every setter in this class, this one discards the value instead of storing it
            // or forwarding it to the base class.
            set { }
        }

        /// <summary>
        /// 個人設定：通知音：ユーザー
        /// </summary>
        public override string strBeepSoundUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：スリープモード：グループ
        /// </summary>
        public override string strSleepModeGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：スリープモード：ユーザー
        /// </summary>
        public override string strSleepModeUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：USBクラス：グループ
        /// </summary>
        public override string strUSBClassGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：USBクラス：ユーザー
        /// </summary>
        public override string strUSBClassUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：カード選択：グループ
        /// </summary>
        public override string strCardSelectGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：カード選択：ユーザー
        /// </summary>
        public override string strCardSelectUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
