using System;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// SOLLATRAMail例外 (エラーの文字列)
    /// </summary>
    internal sealed partial class SOLLATRAMailSmtpException
    {
        /// <summary>
        /// The mail module's text for an error value.
        /// </summary>
        private string GetLastErrorString(uint dwErrorCode)
        {
            string errorString = SOLLATRAMailModule.GetErrorString(dwErrorCode);
            GC.KeepAlive(this);
            return errorString;
        }
    }
}
