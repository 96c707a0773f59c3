/*
 * Implements IDSSMail over IMAP through the SOLLATRAMailImapApi instance held in m_api. Connect
 * must run first: it creates m_api, initializes the library, connects in the requested SSL mode,
 * logs in and loads the folder list, and Disconnect closes and disposes that same instance.
 * Library failures arrive as SOLLATRAMailException and are turned into the returned result code,
 * stored in m_error and logged; Send and the address-book calls report E_DSSMAIL_NOT_APPLICABLE
 * the same way. Lasterror, error and the GetLatestLib properties all read m_error.
 */
using System;

using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// e-Mail Imap自動処理クラス
    /// </summary>
    public partial class SOLLATRAMailImap : IDSSMail
    {
        private SOLLATRAMailImapApi m_api;
        private string m_folderName = "INBOX";
        private SOLLATRA.SOLLATRALogger.ISollatraLog m_logger;
        /// <summary>
        /// Starts as an empty exception so the error accessors have something to read before any
        /// failure; it is replaced only on failure, so a later success leaves the previous error
        /// visible.
        /// </summary>
        private SOLLATRAMailException m_error = new SOLLATRAMailException();

        public SOLLATRAMailImap(SOLLATRA.SOLLATRALogger.ISollatraLog log)
        {
            m_logger = log;
        }

        public SOLLATRAMailImap()
        {
            m_logger = LogManager.GetFileLogger(ComponentType.VelviVikSystem);
            // Without an injected logger a file logger is used, and the parameterless construction
            // is recorded as a warning.
            m_logger.Warn(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), this.ToString());
        }

        /// <summary>
        /// メールサーバへ接続
        /// </summary>
        /// <param name="eType">接続方式</param>
        /// <param name="connectparam">接続情報</param>
        /// <returns></returns>
        public virtual EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            // Created before the try so the cleanup in both catch blocks always has an instance to
            // close.
            m_api = new SOLLATRAMailImapApi();
            try
            {
                // Only E_MAILIMAP is accepted; any other type throws E_DSSMAIL_INVALID_ARGUMENT,
                // which the first catch below turns into the returned code after the same cleanup.
                switch (eType)
                {
                    case EnumMailType.E_MAILIMAP:
                        break;
                    default:
                        throw new SOLLATRAMailException(EnumSOLLATRAMailResult.E_DSSMAIL_INVALID_ARGUMENT);
                }
                // The steps run in order (initialize, connect, log in, list folders), and a
                // failure at any step skips the rest.
                m_api.ImapInitializeW();
                m_api.ConnectWithSSLMode(connectparam.hostName, connectparam.port, connectparam.eSSL_Type, connectparam.eSSL_Mode);

                m_api.ImapLoginW(connectparam.userName, connectparam.password, connectparam.IsOutlook);

                m_api.GetFolderList();

                eResult = EnumSOLLATRAMailResult.SUCCESS;
            }
            catch (SOLLATRAMailException err)
            {
                // Closing and disposing here leaves no half-open session after a failed connect;
                // the library error is returned rather than thrown.
                this.Disconnect();
                m_api?.Dispose();
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            catch (Exception ex)
            {
                // Exceptions not raised by the mail library get the same cleanup and propagate
                // unchanged.
                this.Disconnect();
                m_api?.Dispose();
                throw;
            }
            return eResult;
        }

        public virtual EnumSOLLATRAMailResult Disconnect()
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                // m_api must already exist from Connect; a library failure is recorded and
                // returned, and the finally block disposes m_api either way, which also deletes
                // any MIME message and uninitializes MIME.
                m_api.ImapDisconnect();
                m_api.ImapUninitialize();
                eResult = EnumSOLLATRAMailResult.SUCCESS;
            }
            catch (SOLLATRAMailException err)
            {
                eResult = err.ErrType;
                m_error = err;
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError), err);
            }
            finally
            {
                m_api?.Dispose();
            }
            return eResult;
        }

        /// <summary>
        /// メール送信
        /// </summary>
        /// <param name="sendparam"></param>
        /// <returns></returns>
        public virtual EnumSOLLATRAMailResult Send(SendMailParams sendparam)
        {
            System.Diagnostics.Trace.WriteLine("サポートしていません");
            System.Diagnostics.Trace.WriteLine(sendparam);
            // Sending is not supported over IMAP: the call is only traced, and
            // E_DSSMAIL_NOT_APPLICABLE, with the IMAP library's last error attached, is stored in
            // m_error and returned, never thrown.
            SOLLATRAMailImapException error = new SOLLATRAMailImapException(EnumSOLLATRAMailResult.E_DSSMAIL_NOT_APPLICABLE);
            m_error = error;
            return error.ErrType;
        }

        /// <summary>
        /// メール取得
        /// </summary>
        /// <param name="strFolder"></param>
        /// <param name="raryRet"></param>
        /// <param name="lastDate"></param>
        /// <returns></returns>
        public virtual EnumSOLLATRAMailResult Recvlist(string strFolder, ref RecvMailParamses raryRet, DateTime lastDate)
        {
            System.Diagnostics.Trace.WriteLine("サポートしていません");
            System.Diagnostics.Trace.WriteLine(strFolder);
            System.Diagnostics.Trace.WriteLine(raryRet);
            System.Diagnostics.Trace.WriteLine(lastDate);

            // The folder argument is only traced; the two-argument overload does the work.
            return Recvlist(ref raryRet, lastDate);
        }

        /// <summary>
        /// 検索項目一覧の取得
        /// </summary>
        /// <param name="listProfile"></param>
        /// <returns></returns>
        public virtual EnumSOLLATRAMailResult SearchList(ref string[] listProfile)
        {
            EnumSOLLATRAMailResult eResult = EnumSOLLATRAMailResult.SUCCESS;
            try
            {
                // Always reports the single folder INBOX, whatever the server holds.
                listProfile = new string[1];
                listProfile[0] = "INBOX";
                
                eResult = EnumSOLLATRAMailResult.SUCCESS;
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
        /// アドレスブック
        /// </summary>
        /// <param name="selectaddressbook"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public virtual EnumSOLLATRAMailResult Addrlist(AddressBook selectaddressbook, ref MailAddresses addrlist)
        {
            System.Diagnostics.Trace.WriteLine("サポートしていません");
            System.Diagnostics.Trace.WriteLine(selectaddressbook);
            System.Diagnostics.Trace.WriteLine(addrlist);

            // The selected address book is only traced; the result is the not-applicable code from
            // the one-argument overload.
            return Addrlist(ref addrlist);
        }

        /// <summary>
        /// アドレスブック
        /// </summary>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public virtual EnumSOLLATRAMailResult Addrlist(ref MailAddresses addrlist)
        {
            System.Diagnostics.Trace.WriteLine("サポートしていません");
            System.Diagnostics.Trace.WriteLine(addrlist);
            SOLLATRAMailImapException error = new SOLLATRAMailImapException(EnumSOLLATRAMailResult.E_DSSMAIL_NOT_APPLICABLE);
            m_error = error;
            return error.ErrType;
        }

        /// <summary>
        /// アドレスブックリストを取得する
        /// </summary>
        /// <param name="addrList"></param>
        /// <returns></returns>
        public virtual EnumSOLLATRAMailResult AddrBookList(ref AddressBook[] addrList)
        {
            System.Diagnostics.Trace.WriteLine("サポートしていません");
            System.Diagnostics.Trace.WriteLine(addrList);
            SOLLATRAMailImapException error = new SOLLATRAMailImapException(EnumSOLLATRAMailResult.E_DSSMAIL_NOT_APPLICABLE);
            m_error = error;
            return error.ErrType;
        }

        /// <summary>
        /// Returns the library's numeric error code captured when m_error was created.
        /// </summary>
        public virtual int Lasterror()
        {
            return m_error.LocalError;
        }
        
        public virtual SOLLATRAMailException error()
        {
            return m_error;
        }

        public virtual int GetLatestLibErrorCode { get { return m_error.LocalError; } }

        public virtual string GetLatestLibErrorText { get { return m_error.GetLatestLibErrorText; } }

    }
}
