/*
 * Builds an SMTP error whose numeric code and message text both come from the SMTP library's last
 * error, read when the exception is created.
 */
using System;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// SOLLATRAMail例外
    /// </summary>
    internal sealed partial class SOLLATRAMailSmtpException : SOLLATRAMailException
    {
        public SOLLATRAMailSmtpException(EnumSOLLATRAMailResult eErr) : base(eErr)
        {
            uint dwErrorCode = GetLastError();
            m_localerror = (int)dwErrorCode;

            m_errMessage = GetLastErrorString(dwErrorCode);
        }

        private uint GetLastError()
        {
            uint err = SOLLATRAMailModule.SmtpGetLastError();
            GC.KeepAlive(this);
            return err;
        }
    }
}
