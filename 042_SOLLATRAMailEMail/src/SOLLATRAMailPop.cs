/*
 * Gives the IDSSMail calls to a POP3 mailbox through one SOLLATRAMailPopApi created by Connect.
 * Connect initializes, connects and logs in; Recvlist, Recvfile, Deletemail and GetMessageId then
 * use that session, and Disconnect closes it and disposes the API object. A mail is identified
 * across calls by the UID that Recvlist stores, and FindMessage turns it back into the current
 * number. Library errors do not escape: each call catches SOLLATRAMailException, keeps it in
 * m_error, logs it and returns its result code. Unsupported calls return E_DSSMAIL_NOT_APPLICABLE
 * through NotApplicable.
 */
using System;

using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// e-Mail Pop自動処理クラス: lists, receives and deletes the mails of the mailbox; sending and
    /// the address book are not applicable.
    /// </summary>
    public class SOLLATRAMailPop : IDSSMail
    {
        /// <summary>
        /// Created anew by every Connect and used by every later call, so Connect must run first.
        /// </summary>
        private SOLLATRAMailPopApi m_api;
        private SOLLATRA.SOLLATRALogger.ISollatraLog m_logger;
        /// <summary>
        /// Starts as an empty exception and is only ever replaced by a non-null one, so error() and
        /// the two error properties never see null.
        /// </summary>
        private SOLLATRAMailException m_error = new SOLLATRAMailException();

        public SOLLATRAMailPop(SOLLATRA.SOLLATRALogger.ISollatraLog log)
        {
            m_logger = log;
        }

        /// <summary>
        /// Without a logger the file logger is used, and a warning naming this class is written.
        /// </summary>
        public SOLLATRAMailPop()
        {
            m_logger = LogManager.GetFileLogger(ComponentType.VelviVikSystem);
            m_logger.Warn(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), this.ToString());
        }

        /// <summary>
        /// メールサーバへ接続: initialize, connect, then log in.
        /// </summary>
        /// <param name="eType">接続方式</param>
        /// <param name="connectparam">接続情報</param>
        public virtual EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            // A new API object is made even when eType is rejected, so the Disconnect in the catch
            // always has an object to dispose.
            m_api = new SOLLATRAMailPopApi();
            try
            {
                // Only POP3 is accepted; any other type fails with E_DSSMAIL_INVALID_ARGUMENT
                // through the catch below, like a library error.
                if (EnumMailType.POP3 != eType)
                {
                    throw new SOLLATRAMailException(EnumSOLLATRAMailResult.E_DSSMAIL_INVALID_ARGUMENT);
                }
                m_api.PopInitialize();
                m_api.ConnectWithSSLMode(connectparam.hostName, connectparam.port, connectparam.eSSL_Type, connectparam.eSSL_Mode);
                m_api.PopLogin(connectparam.userName, connectparam.password, connectparam.IsOutlook);
            }
            catch (SOLLATRAMailException err)
            {
                // A failed step tears down whatever was opened before the error code is returned,
                // so a failed Connect leaves no open session.
                this.Disconnect();
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            catch (Exception)
            {
                // Other exceptions also close the session but are rethrown, not turned into a
                // result code.
                this.Disconnect();
                throw;
            }
            return eResult;
        }

        /// <summary>
        /// 切断: the mails deleted in this session are removed by the server now.
        /// </summary>
        public virtual EnumSOLLATRAMailResult Disconnect()
        {
            try
            {
                // Closing runs before uninitializing; Dispose in finally runs even if either step
                // throws.
                m_api.PopDisconnect();
                m_api.PopUninitialize();
            }
            finally
            {
                m_api?.Dispose();
            }
            return EnumSOLLATRAMailResult.SUCCESS;
        }

        public virtual EnumSOLLATRAMailResult Send(SendMailParams sendparam)
        {
            return NotApplicable();
        }

        /// <summary>
        /// メール一覧の取得: the mails dated after lastDate, with their UIDs.
        /// </summary>
        /// <param name="raryRet">受信メールリスト</param>
        /// <param name="lastDate">前回受信日</param>
        public virtual EnumSOLLATRAMailResult Recvlist(ref RecvMailParamses raryRet, DateTime lastDate)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                int nCount = m_api.PopGetMessageCount();
                // Mail numbers run from 1 to the count. Every mail is fetched and parsed whole,
                // only to read its date.
                for (int nMessageID = 1; nMessageID <= nCount; ++nMessageID)
                {
                    RecvMailParams mail = new RecvMailParams();
                    mail.nMessageID = nMessageID;
                    mail.UID = m_api.PopGetMessageUid(nMessageID);
                    m_api.PopGetMessage(nMessageID);
                    m_api.ReadMessage(mail);
                    // The test is strict: with lastDate 10:00, a mail dated exactly 10:00 is left
                    // out and one dated 10:01 is added.
                    if (lastDate < mail.date)
                    {
                        raryRet.Add(mail);
                    }
                }
            }
            catch (SOLLATRAMailException err)
            {
                // An error stops the loop, and the mails already added stay in raryRet while the
                // error code is returned.
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            return eResult;
        }

        /// <summary>
        /// POP has one mailbox: the folder is not used.
        /// </summary>
        public virtual EnumSOLLATRAMailResult Recvlist(string strFolder, ref RecvMailParamses raryRet, DateTime lastDate)
        {
            return Recvlist(ref raryRet, lastDate);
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
                // The mail is fetched by its current number, so SaveAttachFile works on the
                // message just loaded into the API.
                m_api.PopGetMessage(FindMessage(message, EnumSOLLATRAMailResult.EPopGetMessageError));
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
        /// サーバー上のメールを削除する: the mail is found again by its UID and marked deleted;
        /// the server removes it at Disconnect.
        /// </summary>
        /// <param name="recvparam">受信メール</param>
        public virtual EnumSOLLATRAMailResult Deletemail(RecvMailParams recvparam)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                // When the UID is not found, FindMessage throws EPopDeleteMessageError and nothing
                // is marked.
                m_api.PopDeleteMessage(FindMessage(recvparam, EnumSOLLATRAMailResult.EPopDeleteMessageError));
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
        /// 受信メールの現在のメール番号を取得する
        /// </summary>
        /// <param name="recvparam">受信メール</param>
        /// <param name="messageId">メール番号</param>
        public virtual EnumSOLLATRAMailResult GetMessageId(RecvMailParams recvparam, ref int messageId)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                // messageId is written only on success; on failure it keeps the caller's value.
                messageId = FindMessage(recvparam, EnumSOLLATRAMailResult.EPopGetMessageUIDError);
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
        /// POP has one mailbox, the inbox.
        /// </summary>
        public virtual EnumSOLLATRAMailResult SearchList(ref string[] listProfile)
        {
            listProfile = new string[] { "INBOX" };
            return EnumSOLLATRAMailResult.SUCCESS;
        }

        public virtual EnumSOLLATRAMailResult Addrlist(ref MailAddresses addrlist)
        {
            return NotApplicable();
        }

        public virtual EnumSOLLATRAMailResult Addrlist(AddressBook selectaddressbook, ref MailAddresses addrlist)
        {
            return NotApplicable();
        }

        public virtual EnumSOLLATRAMailResult AddrBookList(ref AddressBook[] addrList)
        {
            return NotApplicable();
        }

        public virtual SOLLATRAMailException error()
        {
            return m_error;
        }

        public virtual int GetLatestLibErrorCode { get { return m_error.LocalError; } }

        public virtual string GetLatestLibErrorText { get { return m_error.GetLatestLibErrorText; } }

        /// <summary>
        /// The current number of a listed mail, found by its UID (numbers change when mails are
        /// removed); eNotFound when no mail has it.
        /// </summary>
        private int FindMessage(RecvMailParams recvparam, EnumSOLLATRAMailResult eNotFound)
        {
            // The search scans the mailbox for the UID stored by Recvlist. For example, a mail
            // listed as number 3 that is now number 2 gives 2.
            int nMessageID = m_api.PopGetMessageID(recvparam.UID);
            // Numbers start at 1, so 0 can only mean the UID is not found. Each caller passes its
            // own eNotFound code so the failure reports as its operation.
            if (0 == nMessageID)
            {
                throw new SOLLATRAMailPopException(eNotFound);
            }
            return nMessageID;
        }

        /// <summary>
        /// サポートしていません: recorded as the error of the call.
        /// </summary>
        private EnumSOLLATRAMailResult NotApplicable()
        {
            // Stored in m_error so error() and GetLatestLibErrorCode describe this call as well.
            m_error = new SOLLATRAMailPopException(EnumSOLLATRAMailResult.E_DSSMAIL_NOT_APPLICABLE);
            return m_error.ErrType;
        }
    }
}
