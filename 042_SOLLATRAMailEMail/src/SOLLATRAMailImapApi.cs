/*
 * Adds IMAP session calls to the MIME wrapper, all keyed by the client handle m_hClient, where
 * UInt32.MaxValue means no session. Each call passes the handle to SOLLATRAMailModule, turns a
 * failure value into a SOLLATRAMailImapException and ends with GC.KeepAlive so the wrapper stays
 * reachable until the native call has returned.
 */
using System;
using SOLLATRA.Mail;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// Imap処理を行わせるためのラッパー
    /// </summary>
    internal partial class SOLLATRAMailImapApi : SOLLATRAMailMimeApi
    {
        private UInt32 m_hClient = UInt32.MaxValue;

        public SOLLATRAMailImapApi()
        {

        }

        public void ImapUninitialize()
        {
            SOLLATRAMailModule.ImapUninitialize();
            GC.KeepAlive(this);
        }

        public void ImapDisconnect()
        {
            SOLLATRAMailModule.ImapDisconnect(m_hClient);
            // Resetting the handle marks the session as closed for later calls.
            m_hClient = UInt32.MaxValue;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="nMessageID"></param>
        public void ImapDeleteMessage(int nMessageID)
        {
            int lResult = SOLLATRAMailModule.ImapDeleteMessage(m_hClient, (uint)nMessageID);
            if (-1 == lResult)
            {
                throw new SOLLATRAMailImapException(SOLLATRAMailModuleError.E_DSSMAIL_HEADERERR);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="nMessageId"></param>
        /// <returns></returns>
        public UInt32 ImapGetMessageUid(UInt32 nMessageId)
        {
            UInt32 nResult = SOLLATRAMailModule.ImapGetMessageUid(m_hClient, nMessageId);
            if (UInt32.MaxValue == nResult)
            {
                throw new SOLLATRAMailImapException(SOLLATRAMailModuleError.E_DSSMAIL_HARDERROR);
            }
            GC.KeepAlive(this);
            return nResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="searchUID"></param>
        /// <returns></returns>
        public int ImapGetMessageID(UInt32 searchUID)
        {
            int result = 0;
            int messageCount = SOLLATRAMailModule.ImapGetMessageCount(m_hClient);
            // Sequence numbers run from 1 to the message count; the first message whose UID equals
            // searchUID wins, and 0 is returned when none does. Each step makes one UID request,
            // and a failing request throws instead of continuing the search.
            for (int i = 1; i <= messageCount; ++i)
            {
                if (searchUID == ImapGetMessageUid((uint)i))
                {
                    result = i;
                    break;
                }
            }
            GC.KeepAlive(this);
            return result;
        }

        protected override void ConnectExAbstract(string strRemoteHost, uint nRemotePort, enumSSLType eSSL, bool implicitFlag)
        {
            // Receives the implicit flag chosen in ConnectWithSSLMode and routes it to the IMAP
            // connect call.
            ConnectForImap(strRemoteHost, nRemotePort, eSSL, implicitFlag);
        }
    }
}
