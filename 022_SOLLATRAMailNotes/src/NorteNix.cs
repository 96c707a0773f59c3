using System;
using System.Linq;
using System.Text.RegularExpressions;
using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.Mail.Notes
{
    /// <summary>
    /// Lotus Notes のメール処理クラス. It works through the Notes client's C API, which
    /// NotesAPIPointer loads (nnotes.dll, found through HKLM\SOFTWARE\Lotus\Notes\Path). Where the
    /// client can't be loaded, Connect reports ENotesDLLInitError (ENotesDLLLoadFuncError where it
    /// loads: no entry point of its API is declared), and every call that needs a session reports
    /// ENotesDLLInitError.
    /// </summary>
    public class NorteNix : IDSSMail
    {
        private ISollatraLog m_logger;
        private SOLLATRAMailException m_error = new SOLLATRAMailException();

        public NorteNix(ISollatraLog log)
        {
            m_logger = log;
        }

        /// <summary>
        /// 送信アドレスから変換処理を請け負うメソッド: a Notes name in canonical form is given in its
        /// abbreviated form, "CN=Taro Yamada/OU=Sales/O=Acme@Domain" as "Taro Yamada/Sales/Acme@Domain";
        /// any other address is returned as it is.
        /// </summary>
        /// <param name="addressName">送信アドレス</param>
        public static string ConvAddress(string addressName)
        {
            if (string.IsNullOrEmpty(addressName) || addressName.IndexOf("CN=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return addressName;
            }
            int domain = addressName.IndexOf('@');
            string name = (domain < 0) ? addressName : addressName.Substring(0, domain);
            string abbreviated = string.Join("/", name.Split('/').Select(part => Regex.Replace(part.Trim(), @"^[A-Za-z]{1,2}=", "")));
            return (domain < 0) ? abbreviated : abbreviated + addressName.Substring(domain);
        }

        /// <summary>
        /// Notesへの接続: loads the Notes client's library.
        /// </summary>
        public EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam)
        {
            if (EnumMailType.NOTES != eType)
            {
                m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.EParamError);
                return m_error.ErrType;
            }
            try
            {
                NotesAPIPointer.GetInstance();
                // No entry point of the Notes C API is declared for the loaded library.
                m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.ENotesDLLLoadFuncError);
            }
            catch (Exception ex)
            {
                m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.ENotesDLLInitError, "The Notes client could not be loaded", ex);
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
        /// A call that needs the Notes session, which a loaded client gives.
        /// </summary>
        private EnumSOLLATRAMailResult NoSession()
        {
            m_error = new SOLLATRAMailException(EnumSOLLATRAMailResult.ENotesDLLInitError);
            return m_error.ErrType;
        }
    }
}
