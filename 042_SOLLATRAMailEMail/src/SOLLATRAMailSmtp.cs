/*
 * Gives the IDSSMail calls to an SMTP server through one SOLLATRAMailSmtpApi created by Connect.
 * Connect initializes, connects and, when asked, authenticates; Send then composes and sends on
 * that connection, and Disconnect closes it and disposes the API object. Library errors are
 * caught, kept in m_error, logged and returned as result codes. Every receive, delete, address
 * book and folder call returns E_DSSMAIL_NOT_APPLICABLE through NotApplicable.
 */
using System;

using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// e-Mail Smtp自動処理クラス: sends only; receiving and the address book are not applicable.
    /// </summary>
    public class SOLLATRAMailSmtp : IDSSMail
    {
        private SOLLATRAMailSmtpApi m_api;
        private SOLLATRA.SOLLATRALogger.ISollatraLog m_logger;
        /// <summary>
        /// Starts as an empty exception and is only replaced by non-null ones, so error() and the
        /// error properties never see null.
        /// </summary>
        private SOLLATRAMailException m_error = new SOLLATRAMailException();

        public SOLLATRAMailSmtp(SOLLATRA.SOLLATRALogger.ISollatraLog log)
        {
            m_logger = log;
        }

        /// <summary>
        /// Without a logger the file logger is used, and a warning naming this class is written.
        /// </summary>
        public SOLLATRAMailSmtp()
        {
            m_logger = LogManager.GetFileLogger(ComponentType.VelviVikSystem);
            m_logger.Warn(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), this.ToString());
        }

        /// <summary>
        /// メールサーバへ接続: initialize, connect, then log in when SMTP authentication is asked for.
        /// </summary>
        /// <param name="eType">接続方式</param>
        /// <param name="connectparam">接続情報</param>
        public virtual EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            // A new API object is made before the type check, so the Disconnect in the catch
            // always has an object to dispose.
            m_api = new SOLLATRAMailSmtpApi();
            try
            {
                // Only SMTP is accepted; any other type returns E_DSSMAIL_INVALID_ARGUMENT through
                // the catch below.
                if (EnumMailType.SMTP != eType)
                {
                    throw new SOLLATRAMailException(EnumSOLLATRAMailResult.E_DSSMAIL_INVALID_ARGUMENT);
                }
                m_api.SmtpInitialize();
                m_api.ConnectWithSSLMode(connectparam.hostName, connectparam.port, connectparam.eSSL_Type, connectparam.eSSL_Mode);
                // When isSMTPAuth is false, no user name or password is sent and the connection is
                // used unauthenticated.
                if (connectparam.isSMTPAuth)
                {
                    m_api.SmtpAuthenticate(connectparam.userName, connectparam.password, connectparam.IsOutlook);
                }
            }
            catch (SOLLATRAMailException err)
            {
                // Any failed step closes what was opened before the error code is returned.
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

        public virtual EnumSOLLATRAMailResult Disconnect()
        {
            try
            {
                // Closing runs before uninitializing; Dispose in finally runs even when one of
                // them throws.
                m_api.SmtpDisconnect();
                m_api.SmtpUninitialize();
            }
            finally
            {
                m_api?.Dispose();
            }
            return EnumSOLLATRAMailResult.SUCCESS;
        }

        /// <summary>
        /// メール送信
        /// </summary>
        /// <param name="sendparam">送信用パラメーター</param>
        public virtual EnumSOLLATRAMailResult Send(SendMailParams sendparam)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                // Each Send composes a new message from sendparam on the open connection, so
                // Connect must have succeeded first.
                m_api.SendMessage(sendparam);
            }
            catch (SOLLATRAMailException err)
            {
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            return eResult;
        }

        public virtual EnumSOLLATRAMailResult Recvlist(ref RecvMailParamses recvparam, DateTime lastDate)
        {
            return NotApplicable();
        }

        public virtual EnumSOLLATRAMailResult Recvlist(string recvFolder, ref RecvMailParamses recvparam, DateTime lastDate)
        {
            return NotApplicable();
        }

        public virtual EnumSOLLATRAMailResult Recvfile(RecvMailParams message, RecvMailFile file)
        {
            return NotApplicable();
        }

        public virtual EnumSOLLATRAMailResult Deletemail(RecvMailParams recvparam)
        {
            return NotApplicable();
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

        public virtual EnumSOLLATRAMailResult SearchList(ref string[] listProfile)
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
        /// サポートしていません: recorded as the error of the call.
        /// </summary>
        private EnumSOLLATRAMailResult NotApplicable()
        {
            // Stored in m_error so error() and GetLatestLibErrorCode describe this call as well.
            m_error = new SOLLATRAMailSmtpException(EnumSOLLATRAMailResult.E_DSSMAIL_NOT_APPLICABLE);
            return m_error.ErrType;
        }
    }
}
