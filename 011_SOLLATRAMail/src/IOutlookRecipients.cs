namespace SOLLATRA.Mail
{
    /// <summary>
    /// SOLLATRA 独自の MailAddress クラスを使って操作する。
    /// To、Cc、Bcc single-use の OutlookRecipients リスト
    /// </summary>
    public interface IOutlookRecipients
    {
        /// <summary>
        ///  Gets the number of objects in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// To、Cc、Bcc の文字列のリストを設定する。
        /// To は必須たが、Cc、Bcc は任意。
        /// </summary>
        /// <param name="to">To のアドレスリスト</param>
        /// <param name="cc">Cc のアドレスリスト</param>
        /// <param name="bcc">Bcc のアドレスリスト</param>
        void SetMailAddresses(MailAddresses to, MailAddresses cc = null, MailAddresses bcc = null);

        /// <summary>
        /// To、Cc、Bcc を取得する。
        /// </summary>
        /// <param name="to">To のアドレスリスト</param>
        /// <param name="cc">Cc のアドレスリスト</param>
        /// <param name="bcc">Bcc のアドレスリスト</param>
        void GetMailAddresses(ref MailAddresses to, ref MailAddresses cc, ref MailAddresses bcc);
    }
}
