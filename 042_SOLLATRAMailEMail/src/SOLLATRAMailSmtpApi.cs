/*
 * Wraps the native SMTP module for one connection. The connect override stores the client handle
 * m_hClient, used by authentication, sending and disconnect. SendMessage builds the MIME message
 * inherited from SOLLATRAMailMimeApi and hands m_hMessage to the module. Failure values become
 * SOLLATRAMailSmtpExceptions with their own result codes.
 */
using System;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// Smtp処理を行わせるためのラッパー
    /// </summary>
    internal class SOLLATRAMailSmtpApi : SOLLATRAMailMimeApi
    {
        /// <summary>
        /// UInt32.MaxValue marks that no client handle is held.
        /// </summary>
        private UInt32 m_hClient = UInt32.MaxValue;

        public void SmtpInitialize()
        {
            if (0 == SOLLATRAMailModule.SmtpInitialize())
            {
                throw new SOLLATRAMailSmtpException(EnumSOLLATRAMailResult.ESMTPDLLInitError);
            }
            // MIME is initialized only once SMTP has initialized (0 means failure), since
            // composing a message needs it.
            MimeInitialize();
            GC.KeepAlive(this);
        }

        public void SmtpUninitialize()
        {
            SOLLATRAMailModule.SmtpUninitialize();
            GC.KeepAlive(this);
        }

        public void SmtpDisconnect()
        {
            SOLLATRAMailModule.SmtpDisconnect(m_hClient);
            // The handle is reset to the "none held" value whatever the module did.
            m_hClient = UInt32.MaxValue;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// SMTP認証を行う; isOAuth: the password is an OAuth access token.
        /// </summary>
        public void SmtpAuthenticate(string strUserName, string strPassword, bool isOAuth)
        {
            if (-1 == SOLLATRAMailModule.SmtpAuthenticate(m_hClient, strUserName, strPassword, isOAuth))
            {
                throw new SOLLATRAMailSmtpException(EnumSOLLATRAMailResult.ESMTPEuthLoginError);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// メールを作成して送信する
        /// </summary>
        public void SendMessage(SendMailParams sendparam)
        {
            // The message is composed into m_hMessage before the send that passes it, so a compose
            // error throws before anything is sent.
            ComposeMessage(sendparam);
            if (-1 == SOLLATRAMailModule.SmtpSendMessage(m_hClient, m_hMessage))
            {
                throw new SOLLATRAMailSmtpException(EnumSOLLATRAMailResult.ESmtpSendMessageError);
            }
            GC.KeepAlive(this);
        }

        protected override void ConnectExAbstract(string strRemoteHost, uint nRemotePort, enumSSLType eSSL, bool implicitFlag)
        {
            // The secure flag is true only for enumSSLType.SSL; UInt32.MaxValue back from the
            // module means the connect failed.
            m_hClient = SOLLATRAMailModule.SmtpConnect(strRemoteHost, nRemotePort, enumSSLType.SSL == eSSL, implicitFlag);
            if (UInt32.MaxValue == m_hClient)
            {
                throw new SOLLATRAMailSmtpException(EnumSOLLATRAMailResult.ESMTPConnectError);
            }
            GC.KeepAlive(this);
        }
    }
}
