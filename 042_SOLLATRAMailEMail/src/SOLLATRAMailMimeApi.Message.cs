using System;
using System.IO;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// MIME処理を行わせるためのラッパー (メッセージの作成と読み取り)
    /// </summary>
    internal abstract partial class SOLLATRAMailMimeApi
    {
        /// <summary>
        /// MIMEの初期化を行う; Dispose balances it through MimeUninitialize.
        /// </summary>
        protected void MimeInitialize()
        {
            if (0 == m_bMimeInitialized)
            {
                if (0 == SOLLATRAMailModule.MimeInitialize())
                {
                    throw new SOLLATRAMailMimeException(EnumSOLLATRAMailResult.EMimeDLLInitError);
                }
                m_bMimeInitialized = 1;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// 送信メッセージを作成する: the subject and the attachment names are encoded by
        /// GetCodePageString, the text is sent in the code page of GetSendCodepage.
        /// </summary>
        /// <param name="sendparam">送信用パラメーター</param>
        public void ComposeMessage(SendMailParams sendparam)
        {
            MimeCreateMessage();
            if (-1 == SOLLATRAMailModule.MimeComposeMessage(m_hMessage, sendparam.From,
                sendparam.to.AddrsCSV(), sendparam.cc.AddrsCSV(), sendparam.bcc.AddrsCSV(),
                GetCodePageString(sendparam.subject), sendparam.text, GetSendCodepage()))
            {
                throw new SOLLATRAMailMimeException(EnumSOLLATRAMailResult.EMimeComposeMessageError);
            }
            foreach (string strFilePath in sendparam.Files)
            {
                if (-1 == SOLLATRAMailModule.MimeAttachFile(m_hMessage, strFilePath, GetCodePageString(Path.GetFileName(strFilePath))))
                {
                    throw new SOLLATRAMailMimeException(EnumSOLLATRAMailResult.EMimeSendAttachFileError);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// 受信メッセージの情報を読み取る: subject, addresses, date, text and the decoded names
        /// of the attached files.
        /// </summary>
        /// <param name="mail">読み取り先</param>
        public void ReadMessage(RecvMailParams mail)
        {
            MimeSetMessagePart(0);
            mail.subject = DecodeHeaderStr(GetHeader("Subject").TrimEnd('\r', '\n'));
            MailAddresses from = new MailAddresses();
            SOLLATRAMailModule.MimeEnumMessageRecipients(m_hMessage, "From", from);
            if (0 < from.Count)
            {
                mail.From = from[0];
            }
            SOLLATRAMailModule.MimeEnumMessageRecipients(m_hMessage, "To", mail.to);
            SOLLATRAMailModule.MimeEnumMessageRecipients(m_hMessage, "Cc", mail.cc);
            SOLLATRAMailModule.MimeEnumMessageRecipients(m_hMessage, "Reply-To", mail.ReplyTo);
            SOLLATRAMailModule.MimeGetMessageDate(m_hMessage, out mail.date);
            string messageText;
            // A mail without a text part is listed with an empty text.
            mail.text = (-1 == SOLLATRAMailModule.MimeGetMessageText(m_hMessage, out messageText)) ? "" : messageText;

            int nPartCount = MimeGetMessagePartCount();
            for (int nPart = 1; nPart < nPartCount; ++nPart)
            {
                string strFileName = GetAttachFileName(nPart);
                if (!string.IsNullOrEmpty(strFileName))
                {
                    mail.Files.Add(strFileName);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// 添付ファイルを保存する: the part whose decoded name is strFileName.
        /// </summary>
        /// <param name="strFileName">添付ファイル名</param>
        /// <param name="strFilePath">保存先のフルパス</param>
        public void SaveAttachFile(string strFileName, string strFilePath)
        {
            int nPartCount = MimeGetMessagePartCount();
            for (int nPart = 1; nPart < nPartCount; ++nPart)
            {
                if (strFileName == GetAttachFileName(nPart))
                {
                    if (-1 == SOLLATRAMailModule.MimeExtractFile(m_hMessage, nPart, strFilePath))
                    {
                        throw new SOLLATRAMailMimeException(EnumSOLLATRAMailResult.EMimeRecvAttachFileError);
                    }
                    return;
                }
            }
            throw new SOLLATRAMailMimeException(EnumSOLLATRAMailResult.EMimeRecvAttachFileError);
        }

        /// <summary>
        /// The file name of a part's Content-Disposition, decoded; null when it has none.
        /// </summary>
        private string GetAttachFileName(int nPart)
        {
            MimeSetMessagePart(nPart);
            string strDisposition = GetHeader("Content-Disposition");
            int nIndex = strDisposition.IndexOf("filename", StringComparison.OrdinalIgnoreCase);
            if (nIndex < 0)
            {
                return null;
            }
            // The value is handed on with its line end, which the RFC 2231 form needs; the
            // decoded name is trimmed of it.
            return AttachedFileNameDecoder.DecodeAttachFileName(strDisposition.Substring(nIndex)).Trim();
        }

        /// <summary>
        /// The value of a header of the current part, as it stands in the message with its line
        /// end; "" when there is none.
        /// </summary>
        private unsafe string GetHeader(string strHeader)
        {
            fixed (char* lpzHeader = strHeader)
            {
                return GetMessageHeader(lpzHeader);
            }
        }
    }
}
