using System;
using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.Mail.GroupWise
{
    /// <summary>
    /// GroupWise のメール処理クラス. It works through the GroupWise client's COM server
    /// (NovellGroupWareSession); where it can't be created (there is no COM under Mono), Connect
    /// reports EGWCoCreateInstanceError, and every call that needs a session reports EGWLoginError.
    /// </summary>
    public class SOLLATRAMailGroupWise : IDSSMail
    {
        private const string GROUPWISE_PROGID = "NovellGroupWareSession";
        private ISollatraLog m_logger;
        private SOLLATRAMailException m_error = new SOLLATRAMailException();

        public SOLLATRAMailGroupWise(ISollatraLog log)
        {
            m_logger = log;
        }

        /// <summary>
        /// GroupWiseへの接続: creates the client's session object.
        /// </summary>
        public EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam)
        {
            if (EnumMailType.GROUPWISE != eType)
            {
                m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.EParamError);
                return m_error.ErrType;
            }
            try
            {
                Activator.CreateInstance(Type.GetTypeFromProgID(GROUPWISE_PROGID, true));
                // No interface of the GroupWise session is declared for the object created.
                m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.EGWLoginError);
            }
            catch (Exception ex)
            {
                m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.EGWCoCreateInstanceError, "The GroupWise client could not be created", ex);
                m_logger.Error(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().ToString(), m_error.Message, ex);
            }
            return m_error.ErrType;
        }

        public EnumSOLLATRAMailResult Disconnect()
        {
            return EnumSOLLATRAMailResult.SUCCESS;
        }

        public EnumSOLLATRAMailResult Send(SendMailParams sendparam)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult Recvlist(ref RecvMailParamses recvparam, DateTime lastDate)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult Recvlist(string recvFolder, ref RecvMailParamses recvparam, DateTime lastDate)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult Recvfile(RecvMailParams message, RecvMailFile file)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult Deletemail(RecvMailParams recvparam)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult Addrlist(ref MailAddresses addrlist)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult Addrlist(AddressBook selectaddressbook, ref MailAddresses addrlist)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult AddrBookList(ref AddressBook[] addrList)
        {
            return NoSession();
        }

        public EnumSOLLATRAMailResult SearchList(ref string[] listProfile)
        {
            return NoSession();
        }

        public int GetLatestLibErrorCode
        {
            get { return m_error.LocalError; }
        }

        public string GetLatestLibErrorText
        {
            get { return m_error.GetLatestLibErrorText; }
        }

        public SOLLATRAMailException error()
        {
            return m_error;
        }

        /// <summary>
        /// A call that needs the GroupWise session, which a logged-in client gives.
        /// </summary>
        private EnumSOLLATRAMailResult NoSession()
        {
            m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.EGWLoginError);
            return m_error.ErrType;
        }
    }
}
