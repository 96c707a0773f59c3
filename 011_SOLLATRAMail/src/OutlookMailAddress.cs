using System;

namespace SOLLATRA.Mail
{
    /// <summary>
    /// Outlook のオブジェクトから MailAddress を作成するクラス。
    /// </summary>
    internal class OutlookMailAddress
    {
        /// <summary>
        /// Throws ArgumentNullException when mail is null; an Exchange sender ("EX") is mapped to
        /// its SMTP address, any other sender keeps SenderEmailAddress as is.
        /// </summary>
        public static MailAddress ExtractSenderMailAddress(Microsoft.Office.Interop.Outlook.MailItem mail)
        {
            // Sender から Exchange ユーザーアドレスを取得
            if (mail == null)
            {
                throw new ArgumentNullException();
            }
            // Only the "EX" branch dereferences Sender without a null check, so an Exchange-typed
            // mail with no Sender object throws here.
            if (mail.SenderEmailType == "EX")
                return new MailAddress(GetSmtpAddress(mail.Sender), mail.Sender.Name);
            else
                return new MailAddress(mail.SenderEmailAddress, mail?.Sender?.Name);

        }
        /// <summary>
        /// Recipient (TO、CC、BCC の場合) から MailAddress を作成する。
        /// </summary>
        /// <param name="recipient">Recipient</param>
        /// <returns>MailAddress</returns>
        public static MailAddress CreateMailAddressFrom(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            string address;

            // Resolve is called before reading Resolved, so an unresolved recipient gets one
            // lookup attempt; if it still fails, the raw Address is used.
            recipient.Resolve();

            // 解決あるいはリゾルブが解決された場合は連絡先情報を持っているから、SMTPアドレスを取得する
            if (recipient.Resolved && recipient.AddressEntry != null)
            {
                address = GetSmtpAddress(recipient.AddressEntry);
            }
            else
            {
                address = recipient.Address;
            }

            // Display name always comes from the recipient, even when the address came from the
            // address entry.
            return new MailAddress(address, recipient.Name);

        }
        /// <summary>
        /// AddressEntry から SMTP アドレスを取得する。
        /// </summary>
        /// <param name="addressEntry">AddressEntry</param>
        /// <returns>SMTPアドレス</returns>
        private static string GetSmtpAddress(Microsoft.Office.Interop.Outlook.AddressEntry addressEntry)
        {
            //受信側は Exchangeユーザーの場合は、MAPI に PrimarySmtpAddressが入ってれば、そこからSMTPアドレスを取得
            var PR_SMTP_ADDRESS = @"http://schemas.microsoft.com/mapi/proptag/0x39FE001E";

            // Indicates an Exchange Organization object for a User, Group or Public Folder address.
            if (addressEntry.Type == "EX")
            {
                // Indicates an Exchange user or remote user within the Exchange Server organization.
                if (addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olExchangeUserAddressEntry ||
                    addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                {
                    // GetExchangeUser can return null; in that case control falls through to the
                    // exception at the end instead of returning.
                    Microsoft.Office.Interop.Outlook.ExchangeUser exUser = addressEntry.GetExchangeUser();
                    if (exUser != null)
                    {
                        return exUser.PrimarySmtpAddress;
                    }
                }
                else
                {
                    // それ以外は MAPI プロパティから SMTP アドレスを取得
                    return addressEntry.PropertyAccessor.GetProperty(PR_SMTP_ADDRESS);
                }
            }
            else
            {
                // Entries that are not Exchange ("SMTP" and others) already carry a usable
                // address.
                return addressEntry.Address;
            }

            // Reached only for an Exchange user or remote user whose ExchangeUser could not be
            // obtained.
            throw new GalraZoException("Failed to get the smtp address.");
        }

    }
}
