/*
 * Builds an IMAP error whose numeric code and message text both come from the IMAP library's last
 * error, read when the exception is created.
 */
using System;
using SOLLATRA.Mail;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// SOLLATRAMail例外
    /// </summary>
    internal sealed partial class SOLLATRAMailImapException : SOLLATRAMailException
    {
        public SOLLATRAMailImapException(EnumSOLLATRAMailResult eErr) : base(eErr)
        {
            uint dwErrorCode = GetLastError();
            m_localerror = (int)dwErrorCode;

            m_errMessage = GetLastErrorString(dwErrorCode);
        }

        private uint GetLastError()
        {
            uint err = SOLLATRAMailModule.ImapGetLastError();
            GC.KeepAlive(this);
            return err;
        }
    }
}
