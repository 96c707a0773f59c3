/*
 * Wraps the native POP3 module for one session. The connect override stores the client handle
 * m_hClient, which every later call passes to SOLLATRAMailModule. A failure value from the module
 * (0 for initialize, -1, null, or UInt32.MaxValue for connect) becomes a SOLLATRAMailPopException
 * with its own result code. Fetched mails go into the MIME message m_hMessage inherited from
 * SOLLATRAMailMimeApi.
 */
using System;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// Pop処理を行わせるためのラッパー
    /// </summary>
    internal class SOLLATRAMailPopApi : SOLLATRAMailMimeApi
    {
        /// <summary>
        /// UInt32.MaxValue marks that no client handle is held.
        /// </summary>
        private UInt32 m_hClient = UInt32.MaxValue;

        public void PopInitialize()
        {
            // 0 is failure here, while the other calls use -1. MIME is initialized only once POP
            // has succeeded.
            if (0 == SOLLATRAMailModule.PopInitialize())
            {
                throw new SOLLATRAMailPopException(EnumSOLLATRAMailResult.EPopDLLInitError);
            }
            MimeInitialize();
            GC.KeepAlive(this);
        }

        public void PopUninitialize()
        {
            SOLLATRAMailModule.PopUninitialize();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// 切断する; the server removes the mails marked deleted.
        /// </summary>
        public void PopDisconnect()
        {
            SOLLATRAMailModule.PopDisconnect(m_hClient);
            // The handle is reset even though the module call reports no result, so the object
            // never keeps a closed handle.
            m_hClient = UInt32.MaxValue;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// ログインする; isOAuth: the password is an OAuth access token.
        /// </summary>
        public void PopLogin(string strUserName, string strPassword, bool isOAuth)
        {
            if (-1 == SOLLATRAMailModule.PopLogin(m_hClient, strUserName, strPassword, isOAuth))
            {
                throw new SOLLATRAMailPopException(EnumSOLLATRAMailResult.EPopLoginError);
            }
            GC.KeepAlive(this);
        }

        public int PopGetMessageCount()
        {
            int nCount = SOLLATRAMailModule.PopGetMessageCount(m_hClient);
            // Only -1 is failure; 0 is an empty mailbox.
            if (-1 == nCount)
            {
                throw new SOLLATRAMailPopException(EnumSOLLATRAMailResult.EPopGetMessageCountError);
            }
            GC.KeepAlive(this);
            return nCount;
        }

        /// <summary>
        /// メールのUIDを取得する
        /// </summary>
        /// <param name="nMessageID">1から始まるメール番号</param>
        public string PopGetMessageUid(int nMessageID)
        {
            string strUid = SOLLATRAMailModule.PopGetMessageUid(m_hClient, nMessageID);
            if (null == strUid)
            {
                throw new SOLLATRAMailPopException(EnumSOLLATRAMailResult.EPopGetMessageUIDError);
            }
            GC.KeepAlive(this);
            return strUid;
        }

        /// <summary>
        /// UIDからメール番号を探す; 0 when no mail has the UID.
        /// </summary>
        public int PopGetMessageID(string strUid)
        {
            int result = 0;
            // The count and every UID are asked of the server again on each search. With 100 mails
            // and the UID at number 100, that is one count call plus 100 UID calls.
            int nCount = PopGetMessageCount();
            for (int i = 1; i <= nCount; ++i)
            {
                // An exact, case-sensitive string comparison; the first match wins.
                if (strUid == PopGetMessageUid(i))
                {
                    result = i;
                    break;
                }
            }
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// メールを受信してMIMEメッセージにする
        /// </summary>
        /// <param name="nMessageID">1から始まるメール番号</param>
        public void PopGetMessage(int nMessageID)
        {
            // A new MIME message is created before each fetch, and the module writes the mail into
            // m_hMessage.
            MimeCreateMessage();
            if (-1 == SOLLATRAMailModule.PopGetMessage(m_hClient, nMessageID, m_hMessage))
            {
                throw new SOLLATRAMailPopException(EnumSOLLATRAMailResult.EPopGetMessageError);
            }
            GC.KeepAlive(this);
        }

        public void PopDeleteMessage(int nMessageID)
        {
            if (-1 == SOLLATRAMailModule.PopDeleteMessage(m_hClient, nMessageID))
            {
                throw new SOLLATRAMailPopException(EnumSOLLATRAMailResult.EPopDeleteMessageError);
            }
            GC.KeepAlive(this);
        }

        protected override void ConnectExAbstract(string strRemoteHost, uint nRemotePort, enumSSLType eSSL, bool implicitFlag)
        {
            // The secure flag is true only for enumSSLType.SSL. UInt32.MaxValue, also the "no
            // handle" value, means the connect failed.
            m_hClient = SOLLATRAMailModule.PopConnect(strRemoteHost, nRemotePort, enumSSLType.SSL == eSSL, implicitFlag);
            if (UInt32.MaxValue == m_hClient)
            {
                throw new SOLLATRAMailPopException(EnumSOLLATRAMailResult.EPopConnectError);
            }
            GC.KeepAlive(this);
        }
    }
}
