/*
 * Wraps the native IMAP module for one session. ConnectForImap stores the client handle m_hClient,
 * which every later call passes to SOLLATRAMailModule, so the order is initialize, connect, log
 * in, select a mailbox, then fetch messages. Each method turns the module's failure value into a
 * SOLLATRAMailImapException with its own result code: 0 from initialize, -1 from most calls, null
 * from the folder list and UInt32.MaxValue from connect. GC.KeepAlive(this) after each call keeps
 * the wrapper reachable until the native call has returned.
 */
using System;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// Imap処理を行わせるためのラッパー (接続、ログイン、メールボックスとメッセージ)
    /// </summary>
    internal partial class SOLLATRAMailImapApi
    {
        public void ImapInitializeW()
        {
            if (0 == SOLLATRAMailModule.ImapInitialize())
            {
                throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapDLLInitError);
            }
            // The MIME side is initialized only after the IMAP module has initialized, because a
            // failure above throws before this line.
            MimeInitialize();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// ログインする; isOAuth: the password is an OAuth access token.
        /// </summary>
        public void ImapLoginW(string strUserName, string strPassword, bool isOAuth)
        {
            if (-1 == SOLLATRAMailModule.ImapLogin(m_hClient, strUserName, strPassword, isOAuth))
            {
                throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapLoginError);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// フォルダ一覧を取得する
        /// </summary>
        public string[] GetFolderList()
        {
            string[] folders = SOLLATRAMailModule.ImapGetFolderList(m_hClient);
            if (null == folders)
            {
                throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapSelectMailboxError);
            }
            GC.KeepAlive(this);
            return folders;
        }

        /// <summary>
        /// メールボックスを選択し、メール数を返す
        /// </summary>
        public int ImapSelectMailbox(string strMailbox)
        {
            int nCount = SOLLATRAMailModule.ImapSelectMailbox(m_hClient, strMailbox);
            // Only -1 means failure; 0 is a valid count and is returned for an empty mailbox.
            if (-1 == nCount)
            {
                throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapSelectMailboxError);
            }
            GC.KeepAlive(this);
            return nCount;
        }

        /// <summary>
        /// メールを受信してMIMEメッセージにする
        /// </summary>
        /// <param name="nMessageID">1から始まるメール番号</param>
        public void ImapGetMessage(UInt32 nMessageID)
        {
            // A MIME message is created before every fetch, and the module then writes the mail
            // into m_hMessage.
            MimeCreateMessage();
            if (-1 == SOLLATRAMailModule.ImapGetMessage(m_hClient, nMessageID, m_hMessage))
            {
                throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapGetMessageError);
            }
            GC.KeepAlive(this);
        }

        private void ConnectForImap(string strRemoteHost, uint nRemotePort, enumSSLType eSSL, bool implicitFlag)
        {
            // The secure flag is true only for enumSSLType.SSL; every other type connects with it
            // false, and implicitFlag is passed through unchanged.
            m_hClient = SOLLATRAMailModule.ImapConnect(strRemoteHost, nRemotePort, enumSSLType.SSL == eSSL, implicitFlag);
            if (UInt32.MaxValue == m_hClient)
            {
                throw new SOLLATRAMailImapException(EnumSOLLATRAMailResult.EImapConnectError);
            }
            GC.KeepAlive(this);
        }
    }
}
