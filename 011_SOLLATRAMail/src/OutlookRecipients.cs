/*
 * Adapts an Outlook Recipients collection to SOLLATRA MailAddresses lists in both directions.
 * SetMailAddresses replaces the whole collection with To, Cc and Bcc entries. It adds each entry
 * by display name and falls back to the plain address when the name does not resolve.
 * GetMailAddresses reads each recipient back through OutlookMailAddress and sorts it into the list
 * that matches its type.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using SOLLATRA.SOLLATRALogger;
using System.Reflection;

namespace SOLLATRA.Mail
{
    /// <summary>
    /// Outlook アドレス選択ダイアログのラッパー。
    /// ダイアログのサブモジュールクラス
    /// </summary>
    internal class OutlookRecipients : IOutlookRecipients
    {
        private Microsoft.Office.Interop.Outlook.Recipients m_recipients;


        public OutlookRecipients(Microsoft.Office.Interop.Outlook.Recipients recipients)
        {
            m_recipients = recipients;
        }

        public int Count
        {
            // Gives 0 when the wrapper was built without a collection.
            get => m_recipients?.Count ?? 0;
        }

        /// <summary>
        /// To、Cc、Bcc の文字列のリストからRecipientを作り、
        /// DSSメールサーバー上のメールアドレスかどうか解決(Resolve)する。
        /// </summary>
        /// <param name="to"></param>
        /// <param name="cc"></param>
        /// <param name="bcc"></param>
        public void SetMailAddresses(MailAddresses to, MailAddresses cc = null, MailAddresses bcc = null)
        {

            // 既存のユーザーを削除
            for (int i = m_recipients.Count; i >= 1;i--)
            {
                // Removing from the highest index down keeps the remaining indices valid. With 3
                // recipients, it removes 3, then 2, then 1.
                m_recipients.Remove(i);
            }

            // to must not be null, because foreach over it would throw. cc and bcc may be null,
            // and are then skipped.
            foreach (MailAddress mailaddress in to)
            {
                // The entry is added by Name first. ReRecipientResolution replaces it with one
                // built from Address when the name cannot be resolved.
                Recipient recipient = m_recipients.Add(mailaddress.Name);
                recipient.Type = (int)OlMailRecipientType.olTo;
                ReRecipientResolution(recipient, mailaddress, (int)OlMailRecipientType.olTo);
            }

            if (cc != null)
            {
                foreach (MailAddress mailaddress in cc)
                {
                    Recipient recipient = m_recipients.Add(mailaddress.Name);
                    recipient.Type = (int)OlMailRecipientType.olCC;
                    ReRecipientResolution(recipient, mailaddress, (int)OlMailRecipientType.olCC);
                }
            }

            if (bcc != null)
            {
                foreach (MailAddress mailaddress in bcc)
                {
                    Recipient recipient = m_recipients.Add(mailaddress.Name);
                    recipient.Type = (int)OlMailRecipientType.olBCC;
                    ReRecipientResolution(recipient, mailaddress, (int)OlMailRecipientType.olBCC);
                }
            }

            // After all entries are added, ResolveAll runs once more. The loop below writes a
            // single warning at the first recipient that is still unresolved and stops there,
            // without removing anything or throwing.
            m_recipients.ResolveAll();

            foreach (var item in m_recipients)
            {
                if (!((Recipient)item).Resolved)
                {
                    var logger = LogManager.GetFileLogger(ComponentType.DSSOUTLOOK);
                    logger.Warn(MethodBase.GetCurrentMethod(), "DORVETRO could not resolved the e-mail address.");
                    return;
                }
            }
        }

        /// <summary>
        /// Recipient DNが見つからない場合、設定したメールアドレスから新しいRecipientを生成
        /// </summary>
        /// <param name="recipient">解決するRecipient</param>
        /// <param name="mailaddress">解決したいMailAddress</param>
        /// <param name="type">Recipientのタイプ</param>
        /// <returns></returns>
        private void ReRecipientResolution(Recipient recipient, MailAddress mailaddress, int type)
        {
            recipient.Resolve();
            // The replacement is added with the same type, so the recipient keeps its To, Cc or
            // Bcc role. It is not resolved here but by the ResolveAll in SetMailAddresses.
            if (!recipient.Resolved)
            {
                // 削除
                recipient.Delete();

                // メールアドレスから文字列を作成
                string addressString = mailaddress.Address;

                // Recipientの追加
                recipient = m_recipients.Add(addressString);
                recipient.Type = type;

                var logger = LogManager.GetFileLogger(ComponentType.DSSOUTLOOK);
                logger.Info(MethodBase.GetCurrentMethod(), "Reconfigure recipient with email address.");
            }

        }



        /// <summary>
        /// To、Cc、Bcc に含まれる Recipient を整理して、MailAddress 型のリストに設定する。
        /// </summary>
        /// <param name="to"></param>
        /// <param name="cc"></param>
        /// <param name="bcc"></param>
        public void GetMailAddresses(ref MailAddresses to, ref MailAddresses cc, ref MailAddresses bcc)
        {

            // to, cc and bcc must already be non-null lists, because results are appended to them.
            // Recipients of any other type are not added to any list.
            foreach (Recipient recipient in m_recipients)
            {
                try
                {
                    // CreateMailAddressFrom calls Resolve and, when that succeeds, uses the
                    // entry's SMTP address. Any failure there or in Add is swallowed, so that
                    // recipient is skipped and the rest continue.
                    MailAddress mailaddress = OutlookMailAddress.CreateMailAddressFrom(recipient);

                    switch (recipient.Type)
                    {
                        case (int)OlMailRecipientType.olTo:
                            to.Add(mailaddress);
                            break;
                        case (int)OlMailRecipientType.olCC:
                            cc.Add(mailaddress);
                            break;
                        case (int)OlMailRecipientType.olBCC:
                            bcc.Add(mailaddress);
                            break;
                    }
                }
                catch
                {
                    // 、何かログを出して継続する者がなさそう、、、
                }
            }
        }


    }
}
