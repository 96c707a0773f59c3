/*
 * Builds a MIME error whose numeric code is the MIME library's last error. The constructor taking
 * an exception uses that exception's message as its text, while the other looks up the text for
 * the library code.
 */
using System;
using SOLLATRA.Mail;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// SOLLATRAMail例外
    /// </summary>
    internal sealed partial class SOLLATRAMailMimeException : SOLLATRAMailException
    {
        public SOLLATRAMailMimeException(EnumSOLLATRAMailResult eErr, Exception ex) : base(eErr)
        {
            m_localerror = (int)GetLastError();

            m_errMessage = ex.Message;
        }

        public SOLLATRAMailMimeException(EnumSOLLATRAMailResult eErr) : base(eErr)
        {
            uint dwErrorCode = GetLastError();
            m_localerror = (int)dwErrorCode;

            m_errMessage = GetLastErrorString(dwErrorCode);
        }
        private uint GetLastError()
        {
            uint err = SOLLATRAMailModule.MimeGetLastError();
            GC.KeepAlive(this);
            return err;
        }
    }
}
