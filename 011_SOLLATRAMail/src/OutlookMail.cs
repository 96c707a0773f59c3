/*
 * Wraps one Outlook MailItem so callers can read and change a mail through SOLLATRA types instead
 * of interop objects. The sender and reply recipients are converted through OutlookMailAddress.
 * To, Cc and Bcc come from an OutlookRecipients wrapper over the same item's Recipients collection
 * and are kept after the first read. Nearly every member writes a failure to the file logger and
 * then rethrows it, so errors still reach the caller. Recipients are written through
 * SetMailAddresses, and SubmitSendMail saves and sends the item.
 */
using SOLLATRA.SOLLATRALogger;
using Microsoft.Office.Interop.Outlook;
using System;
using System.Reflection;
using Exception = System.Exception;

namespace SOLLATRA.Mail
{
    internal class OutlookMail : IOutlookMail
    //
    // MailItemをメールに特化させたラッパーモジュールです。
    // エラー処理などはどちらかというとdssmailからの呼び出し元(NUnit含む)なので
    // 最低限のエラーログだけ仕掛けます。
    //

    {
        // ReceivedMailのエンティティです。
        private MailItem m_mailItem;
        /// <summary>
        /// These three lists stay null until ToList, CcList or BccList is first read.
        /// CreateRecipientList then fills all three in one pass, so they describe the same reading
        /// of Recipients, and later reads return them as they are.
        /// </summary>
        private MailAddresses m_toList;       // CreateRecipientListメソッドで設定する。
        private MailAddresses m_ccList;
        private MailAddresses m_bccList;
        /// <summary>
        /// Bound to this item's Recipients collection. It is used both to read To, Cc and Bcc and
        /// to replace them in SetMailAddresses, so changes made through it act directly on the
        /// MailItem.
        /// </summary>
        private IOutlookRecipients m_outlookRecipients;
        private ISollatraLog m_logger;

        public OutlookMail(MailItem mailItem)
        {
            try
            {
                m_mailItem = mailItem;
                m_outlookRecipients = new OutlookRecipients(mailItem.Recipients);
                m_logger = LogManager.GetFileLogger(ComponentType.DSSOUTLOOK);
            }
            catch (Exception)
            {
            }
        }

        public MailAddress Sender
        {
            get
            {
                try
                {
                    // Senders whose SenderEmailType is "EX" are turned into their SMTP address
                    // through the address entry. Other senders use SenderEmailAddress as it is,
                    // with the sender's name as display name.
                    return OutlookMailAddress.ExtractSenderMailAddress(m_mailItem);
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting Sender.", e);
                    throw;
                }
            }
        }

        public MailAddresses ToList
        {
            get
            {
                try
                {
                    // Any of the three getters triggers the same fill. For example, reading CcList
                    // first also fills m_toList and m_bccList, so a later ToList read skips
                    // CreateRecipientList and returns the list built then.
                    if (m_toList == null)
                    {
                        CreateRecipientList();
                    }
                    return m_toList;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting ToList.", e);
                    throw;
                }
            }
        }

        public MailAddresses CcList
        {
            get
            {
                try
                {
                    if (m_ccList == null)
                    {
                        CreateRecipientList();
                    }
                    return m_ccList;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting CcList.", e);
                    throw;
                }
            }
        }

        public MailAddresses BccList
        {
            get
            {
                try
                {
                    if (m_bccList == null)
                    {
                        CreateRecipientList();
                    }
                    return m_bccList;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting BccList.", e);
                    throw;
                }
            }
        }

        public MailAddresses ReplyToList
        {
            get
            {
                var methodbase = MethodBase.GetCurrentMethod();
                try
                {
                    // A new list is built on every read and nothing is cached, unlike the To, Cc
                    // and Bcc lists.
                    MailAddresses replyToList = new MailAddresses();
                    foreach (Recipient recipient in m_mailItem.ReplyRecipients)
                    {
                        // A failure on one recipient is logged and that recipient is left out, so
                        // one bad entry does not lose the rest. Only a failure while reading
                        // ReplyRecipients itself reaches the outer catch and is rethrown.
                        try
                        {
                            MailAddress mailaddress = OutlookMailAddress.CreateMailAddressFrom(recipient);
                            replyToList.Add(mailaddress);
                        }
                        catch (Exception e)
                        {
                            m_logger.Error(methodbase, e.Message, e);
                        }
                    }
                    return replyToList;
                }
                catch (Exception e)
                {
                    m_logger.Error(methodbase, "Error occured in getting ReplyToList.", e);
                    throw;
                }
            }

            set
            {
                try
                {
                    // Count is read once, and index 1 is removed that many times because every
                    // removal shifts the remaining entries down by one. With 3 reply recipients,
                    // Remove(1) runs three times and leaves the collection empty.
                    int count = m_mailItem.ReplyRecipients.Count;
                    for (int i = 1; i <= count; i++)
                    {
                        m_mailItem.ReplyRecipients.Remove(1);
                    }

                    // A null value only clears the reply list.
                    if (value != null)
                    {
                        foreach (MailAddress mailaddress in value)
                        {
                            // Entries are added by their Address rather than their Name, marked as
                            // olTo, and resolved one at a time.
                            Recipient recipient = m_mailItem.ReplyRecipients.Add(mailaddress.Address);
                            recipient.Type = (int)OlMailRecipientType.olTo;
                            recipient.Resolve();
                        }
                    }
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in setting ReplyToList.", e);
                    throw;
                }
            }
        }

        public string Subject
        {
            get
            {
                try
                {
                    // A null or empty subject is returned as "", so callers never get null; Body
                    // below follows the same rule.
                    if (string.IsNullOrEmpty(m_mailItem.Subject))
                    {
                        return "";
                    }
                    return m_mailItem.Subject;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting Subject.", e);
                    throw;
                }
            }
            set
            {
                try
                {
                    m_mailItem.Subject = value;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in setting Subject.", e);
                    throw;
                }
            }
        }

        public string Body
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(m_mailItem.Body))
                    {
                        return "";
                    }
                    return m_mailItem.Body;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting Body.", e);
                    throw;
                }
            }
            set
            {
                try
                {
                    m_mailItem.Body = value;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in setting Body.", e);
                    throw;
                }
            }
        }

        public DateTime ReceivedTime
        {
            get
            {
                try
                {
                    return m_mailItem.ReceivedTime;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting ReceivedTime.", e);
                    throw;
                }
            }
        }


        public AttachFileNames AttachmentsNameList
        {
            get
            {
                try
                {
                    // Lists the FileName of each attachment in the item's own order;
                    // SaveAttachFile compares against these same names.
                    AttachFileNames attachFileNames = new AttachFileNames();

                    foreach (Attachment attachment in m_mailItem.Attachments)
                    {
                        attachFileNames.Add(attachment.FileName);
                    }
                    return attachFileNames;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting AttachmentsNameList.", e);
                    throw;
                }
            }

            set
            {
                try
                {
                    // Uses the same clear-by-index-1 pattern as the ReplyToList setter: all
                    // existing attachments are removed before the new ones are added, and a null
                    // value just leaves the item without attachments.
                    int count = m_mailItem.Attachments.Count;
                    for (int i = 1; i <= count; i++)
                    {
                        m_mailItem.Attachments.Remove(1);
                    }

                    if (value != null)
                    {
                        foreach (string fileName in value)
                        {
                            // Each name is passed to Attachments.Add as a source file path, with
                            // Type.Missing for the optional Type, Position and DisplayName
                            // arguments.
                            m_mailItem.Attachments.Add(fileName, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        }
                    }
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in setting AttachmentsNameList.", e);
                    throw;
                }
            }
        }

        public int Size
        {
            get
            {
                try
                {
                    return m_mailItem.Size;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting Size.", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// メールのEntryIdです。
        /// </summary>
        public string EntryId
        {
            get
            {
                try
                {
                    return m_mailItem.EntryID;
                }
                catch (Exception e)
                {
                    m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting EntryId.", e);
                    throw;
                }
            }
        }

        public void SaveAttachFile(string attachedFileName, string path)
        {
            try
            {
                // Only the first attachment whose FileName is exactly equal to attachedFileName is
                // saved, to path. The comparison is the ordinal, case-sensitive string ==.
                foreach (Attachment item in m_mailItem.Attachments)
                {
                    if (item.FileName == attachedFileName)
                    {
                        item.SaveAsFile(path);
                        return;
                    }
                }

                // When no name matches, the not-found exception is thrown inside the try block.
                // The catch below therefore logs it too before rethrowing it to the caller.
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_FAIL_NOT_FOUND_ATTACHFILE,
                    string.Format("Not found an attachedFile : {0}", attachedFileName));
            }
            catch (Exception e)
            {
                m_logger.Error(MethodBase.GetCurrentMethod(), "Error occured in getting AttachmentsNameList.", e);
                throw;
            }
        }

        /// <summary>
        /// There is no try/catch here, so failures from OutlookRecipients reach the caller without
        /// a log entry. The Info line records the recipient count after the replacement.
        /// </summary>
        public void SetMailAddresses(MailAddresses to, MailAddresses cc = null, MailAddresses bcc = null)
        {
            m_outlookRecipients.SetMailAddresses(to, cc, bcc);
            m_logger.Info(MethodBase.GetCurrentMethod(), "RecipientCount={0}", new object[] { m_outlookRecipients.Count });
        }

        /// <summary>
        /// メールを保存して送信する。
        /// </summary>
        public void SubmitSendMail()
        {
            // The item is saved before it is sent. Neither call is wrapped, so any Outlook error
            // propagates directly to the code that called SubmitSendMail.
            m_mailItem.Save();
            m_mailItem.Send();
        }

        /// <summary>
        /// To、Cc、Bcc に含まれる Recipient を整理して、MailAddress 型のリストに設定する。
        /// </summary>
        private void CreateRecipientList()
        {
            // Fresh lists are created each time because GetMailAddresses only appends to the lists
            // it is handed.
            m_toList = new MailAddresses();
            m_ccList = new MailAddresses();
            m_bccList = new MailAddresses();
            m_outlookRecipients.GetMailAddresses(ref m_toList, ref m_ccList, ref m_bccList);
        }
    }

}
