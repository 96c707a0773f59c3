/*
 * Lists the mails of one IMAP folder, saves their attachments and deletes them through m_api,
 * selecting m_folderName again on every call. Recvlist walks the mailbox by sequence number but
 * keeps each mail's UID. Recvfile and Deletemail turn that UID back into the current sequence
 * number, because IMAP sequence numbers can change after deletions while UIDs stay fixed. All
 * three catch SOLLATRAMailException, store it in m_error, log it and return its ErrType; other
 * exceptions pass to the caller.
 */
using System;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// e-Mail Imap自動処理クラス (受信、添付ファイル、削除)
    /// </summary>
    public partial class SOLLATRAMailImap
    {
        /// <summary>
        /// メール一覧の取得: the mails of the folder dated after lastDate, with their UIDs.
        /// </summary>
        /// <param name="raryRet">受信メールリスト</param>
        /// <param name="lastDate">前回受信日</param>
        public virtual EnumSOLLATRAMailResult Recvlist(ref RecvMailParamses raryRet, DateTime lastDate)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                int nCount = m_api.ImapSelectMailbox(m_folderName);
                // IMAP sequence numbers start at 1; the uint and int are compared as long, so a
                // count of 0 or less runs no iterations.
                for (UInt32 nMessageID = 1; nMessageID <= nCount; ++nMessageID)
                {
                    RecvMailParams mail = new RecvMailParams();
                    mail.nMessageID = (int)nMessageID;
                    mail.imapUID = m_api.ImapGetMessageUid(nMessageID);
                    mail.UID = mail.imapUID.ToString();
                    mail.folder = m_folderName;
                    // Every message is fetched and read before the date check, so older mails are
                    // downloaded too.
                    m_api.ImapGetMessage(nMessageID);
                    m_api.ReadMessage(mail);
                    // Only strictly later mails are kept, so one dated exactly lastDate is
                    // skipped. raryRet is appended to, never cleared, and mails added before an
                    // error stay in it.
                    if (lastDate < mail.date)
                    {
                        raryRet.Add(mail);
                    }
                }
            }
            catch (SOLLATRAMailException err)
            {
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            return eResult;
        }

        /// <summary>
        /// 添付ファイルの取得: the mail is found again by its UID.
        /// </summary>
        /// <param name="message">添付ファイルメールの情報</param>
        /// <param name="file">受信添付ファイルの格納先と出力ファイル名</param>
        public virtual EnumSOLLATRAMailResult Recvfile(RecvMailParams message, RecvMailFile file)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                m_api.ImapSelectMailbox(m_folderName);
                int nMessageID = m_api.ImapGetMessageID(message.imapUID);
                // 0 means the UID is no longer in the folder; the exception thrown here is caught
                // below and returned as EImapGetMessageError.
                if (0 == nMessageID)
                {
                    throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapGetMessageError);
                }
                m_api.ImapGetMessage((UInt32)nMessageID);
                m_api.SaveAttachFile(file.FileName, file.FilePath);
            }
            catch (SOLLATRAMailException err)
            {
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            return eResult;
        }

        /// <summary>
        /// サーバー上のメールを削除する: the mail is found again by its UID.
        /// </summary>
        /// <param name="recvparam">受信メール</param>
        public virtual EnumSOLLATRAMailResult Deletemail(RecvMailParams recvparam)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                m_api.ImapSelectMailbox(m_folderName);
                int nMessageID = m_api.ImapGetMessageID(recvparam.imapUID);
                if (0 == nMessageID)
                {
                    // Same UID lookup as Recvfile; a UID that is gone is returned as
                    // EImapDeleteMessageError.
                    throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapDeleteMessageError);
                }
                m_api.ImapDeleteMessage(nMessageID);
            }
            catch (SOLLATRAMailException err)
            {
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            return eResult;
        }
    }
}
