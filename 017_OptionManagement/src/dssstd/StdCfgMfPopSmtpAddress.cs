/*
 * Reports the POP/SMTP address list as empty and ignores any assignment.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
    // POP/SMTPアカウント情報クラス
    class StdCfgMfPopSmtpAddress : CfgMfPopSmtpAddress
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgMfPopSmtpAddress(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：Eメール：POP/SMTPアカウント
        /// </summary>
        public override ArrayList arrMailAddress
        {
            get
            {
                // A new list is built on each read, so changes a caller makes to the returned list
                // are not seen by the next read.
                ArrayList arr = new ArrayList();
                return arr;   
            }
            set { /* Dummy */ }
        }

        #endregion
    }
}
