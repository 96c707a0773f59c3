using System;

namespace SOLLATRA.Mail
{
    /// <summary>
    /// Read side for received mail, write side for composing and sending.
    /// </summary>
    public interface IOutlookMail
    {
        MailAddress Sender { get; }
        MailAddresses ToList { get; }
        MailAddresses CcList { get; }
        MailAddresses BccList { get; }
        MailAddresses ReplyToList { get; }
        /// <summary>
        /// Getter never returns null; it returns "" instead.
        /// </summary>
        string Subject { get; set; }
        string Body { get; set; }
        DateTime ReceivedTime { get; }
        AttachFileNames AttachmentsNameList { get; set; }
        int Size { get; }
        string EntryId { get; }

        void SaveAttachFile(string attachedFileName, string path);

        /// <summary>
        /// To、Cc、Bcc を設定する。
        /// </summary>
        /// <param name="to">MailAddress のリスト (To)</param>
        /// <param name="cc">MailAddress のリスト (Cc)</param>
        /// <param name="bcc">MailAddress のリスト (Bcc)</param>
        void SetMailAddresses(MailAddresses to, MailAddresses cc = null, MailAddresses bcc = null);

        /// <summary>
        /// メールを送信する。
        /// </summary>
        void SubmitSendMail();
    }
}
