/*
 * Base wrapper for the protocol classes: it owns one MIME message handle, offers header decoding
 * and message-part access on that handle, and leaves the actual connect call to subclasses through
 * ConnectExAbstract. m_hMessage holds UInt32.MaxValue when no message exists; MimeCreateMessage
 * replaces any current message, and Dispose deletes it and uninitializes MIME. ConnectWithSSLMode
 * turns the configured SSL type and mode into the implicit flag passed to ConnectExAbstract.
 * Native calls are followed by GC.KeepAlive so the object is not collected while a call is
 * running.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using SOLLATRA.Mail;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// MIME処理を行わせるためのラッパー
    /// </summary>
    internal abstract partial class SOLLATRAMailMimeApi : IDisposable
    {
        protected unsafe void* m_hgblMimeSendMessage;
        protected UInt32 m_MessageSize;

        protected int m_bMimeInitialized;
        /// <summary>
        /// Handle of the current MIME message; UInt32.MaxValue means none, and both ReleaseMessage
        /// and MimeCreateMessage check for it before deleting.
        /// </summary>
        protected UInt32 m_hMessage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public unsafe SOLLATRAMailMimeApi()
        {
            m_hgblMimeSendMessage = (void*)0;
            m_MessageSize = 0;
            m_bMimeInitialized = 0;
            m_hMessage = UInt32.MaxValue;
        }

        /// <summary>
        /// implicitFlag true means SSL from the start of the connection, false the explicit form,
        /// as ConnectWithSSLMode maps IMPLICIT and EXPLICIT.
        /// </summary>
        abstract protected void ConnectExAbstract(string strRemoteHost, uint nRemotePort, enumSSLType eSSL, bool implicitFlag);

        /// <summary>
        /// メッセージを解放してMIMEの後処理を行う
        /// </summary>
        private void ReleaseMessage()
        {
            UInt32 hMessage = m_hMessage;
            if (UInt32.MaxValue != hMessage)
            {
                // The handle is reset after deletion so a repeated release does not delete it
                // twice; MIME is uninitialized whether or not a message existed.
                SOLLATRAMailModule.MimeDeleteMessage(hMessage);
                m_hMessage = UInt32.MaxValue;
            }
            SOLLATRAMailModule.MimeUninitialize();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// メール送信メッセージを作成
        /// </summary>
        public void MimeCreateMessage()
        {
            try
            {
                UInt32 hMessage = m_hMessage;
                if (UInt32.MaxValue != hMessage)
                {
                    // The old message is deleted first; the new handle is stored even when
                    // creation fails, so m_hMessage then reads as no message.
                    SOLLATRAMailModule.MimeDeleteMessage(hMessage);
                }
                UInt32 nNewMessage = SOLLATRAMailModule.MimeCreateMessage();
                m_hMessage = nNewMessage;

                if (UInt32.MaxValue == nNewMessage)
                {
                    throw new SOLLATRAMailMimeException(EnumSOLLATRAMailResult.E_DSSMAIL_OUTOFMEMORY);
                }
            }
            finally
            {
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// MIME形式ヘッダの文字列を指定してデコードした文字列を返す
        /// </summary>
        /// <param name="strValue">文字列</param>
        /// <returns>デコード結果文字列</returns>
        public string DecodeHeaderStr(string strValue)
        {
            StringBuilder sb = new StringBuilder();
            // Each encoded word "=?UTF-8?B?QUJD?=" or "=?UTF-8?Q?ABC?=", the flag in either case,
            // is decoded in place and the plain text around it is kept; white space between two
            // encoded words only separates them and is dropped.
            int nPlainStart = 0;
            foreach (Match match in Regex.Matches(strValue, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?="))
            {
                // Text before the first encoded word is kept even when it is only white space;
                // later gaps are kept only when they hold other characters.
                string strPlain = strValue.Substring(nPlainStart, match.Index - nPlainStart);
                if (0 == nPlainStart || 0 != strPlain.Trim().Length)
                {
                    sb.Append(strPlain);
                }
                // Q text has underscores turned into spaces before quoted-printable decoding.
                // Example: "Re: " then =?UTF-8?B?QUJD?=, a space and =?UTF-8?Q?D_E?= decodes to
                // "Re: ABCD E".
                byte[] bc = ("B" == match.Groups[2].Value.ToUpper()) ? Convert.FromBase64String(match.Groups[3].Value)
                    : AttachedFileNameDecoder.GetBytesFromQuotedPrintableString(match.Groups[3].Value.Replace('_', ' '));
                string s = Encoding.GetEncoding(match.Groups[1].Value).GetString(bc);
                sb.Append(s);
                nPlainStart = match.Index + match.Length;
            }
            sb.Append(strValue.Substring(nPlainStart));
            return sb.ToString();
        }

        /// <summary>
        /// メール部品数を取得する
        /// </summary>
        /// <returns></returns>
        public int MimeGetMessagePartCount()
        {
            int result = SOLLATRAMailModule.MimeGetMessagePartCount(m_hMessage);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// カレントメール部品を設定する
        /// </summary>
        /// <param name="nPart"></param>
        /// <returns></returns>
        public int MimeSetMessagePart(int nPart)
        {
            int result = SOLLATRAMailModule.MimeSetMessagePart(m_hMessage, nPart);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// カレントメール部品を取得する
        /// </summary>
        /// <returns></returns>
        public int MimeGetMessagePart()
        {
            int result = SOLLATRAMailModule.MimeGetMessagePart(m_hMessage);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// メールヘッダ情報を取得する
        /// </summary>
        /// <param name="lpzHeader"></param>
        /// <returns></returns>
        public unsafe string GetMessageHeader(char* lpzHeader)
        {
            string strRecvHeader = string.Empty;
            // The first call, with no buffer and size 0, returns the header length in characters;
            // when that is 0 or less nothing is read and an empty string is returned.
            var nLen = SOLLATRAMailModule.MimeGetMessageHeaderExW(m_hMessage, 0/*カレントメッセージパート*/, lpzHeader, null, 0, 0);
            if (nLen > 0)
            {
                // The zero-filled buffer holds nLen UTF-16 characters of two bytes each plus two
                // bytes for the terminating NUL, and the second call may write nLen + 1
                // characters.
                char* wPtr = (char*)SOLLATRAMailModule.LocalAlloc(SOLLATRAMailModuleConst.LMEM_ZEROINIT, (UInt32)nLen * 2 + 2 /*全角文字を考慮して2倍サイズを確保0*/);
                SOLLATRAMailModule.MimeGetMessageHeaderExW(m_hMessage, 0/*カレントメッセージパート*/, lpzHeader, wPtr, nLen + 1, 0);
                if (null != wPtr)
                {
                    // The string is copied up to the first NUL before the buffer is freed.
                    strRecvHeader = new string(wPtr);
                    //ヘッダ用のメモリを解放
                    SOLLATRAMailModule.LocalFree((void*)wPtr);
                }
            }
            GC.KeepAlive(this);
            return strRecvHeader;
        }

        /// <summary>
        /// 使いやすくするため独自に実装したもの
        /// </summary>
        /// <param name="strRemoteHost"></param>
        /// <param name="nRemotePort"></param>
        /// <param name="eSSL"></param>
        /// <param name="eSSLMode"></param>
        public void ConnectWithSSLMode(string strRemoteHost, uint nRemotePort, enumSSLType eSSL, enumSSLMode eSSLMode)
        {
            // Only the SSL type looks at the mode; any other type connects with the implicit flag
            // false.
            if (enumSSLType.SSL == eSSL)
            {
                // AUTO, and any value outside the enum, first tries an explicit (STARTTLS style)
                // connection and falls back to implicit SSL only when a SOLLATRAMailException is
                // thrown.
                if (!Enum.IsDefined(typeof(enumSSLMode), eSSLMode) || enumSSLMode.AUTO == eSSLMode)
                {
                    try
                    {
                        ConnectExAbstract(strRemoteHost, nRemotePort, enumSSLType.SSL, false);
                    }
                    catch (SOLLATRAMailException)
                    {
                        ConnectExAbstract(strRemoteHost, nRemotePort, enumSSLType.SSL, true);
                    }
                }
                else if (enumSSLMode.IMPLICIT == eSSLMode)
                {
                    ConnectExAbstract(strRemoteHost, nRemotePort, enumSSLType.SSL, true);
                }
                else if (enumSSLMode.EXPLICIT == eSSLMode)
                {
                    ConnectExAbstract(strRemoteHost, nRemotePort, enumSSLType.SSL, false);
                }
            }
            else
            {
                ConnectExAbstract(strRemoteHost, nRemotePort, eSSL, false);
            }
        }

        protected void MimeUninitialize()
        {
            SOLLATRAMailModule.MimeUninitialize();
            GC.KeepAlive(this);
        }

        private string GetCodePageString(string strBasestr)
        {
            if (true == string.IsNullOrEmpty(strBasestr))
            {
                return "";
            }
            int nStrLength = strBasestr.Length;
            for (int i = 0; i < nStrLength; ++i)
            {
                // A string made only of characters below 0x80 is returned unchanged; the first
                // character at or above 0x80 switches the whole string to encoded words.
                if (0 != ((int)strBasestr[i] & 0xFF80)/*Shift-JISで半角英数を識別する場合は0xFF00を指定する*/)
                {
                    string strRetstr = "";
                    nStrLength = strBasestr.Length;
                    StringBuilder sb = new StringBuilder();
                    int nLineCount = 0;
                    for (int j = 0; j < nStrLength; ++j)
                    {
                        string strWord = strBasestr.Substring(j, 1);
                        sb.Append(strWord);
                        ++nLineCount;
                        const int nMaxLineLength = 40;
                        // A \r goes in after every 41 characters, since the check runs after the
                        // counter is raised. Example: 100 characters give pieces of 41, 41 and 18;
                        // a length that is a multiple of 41 leaves an empty last piece, which
                        // still becomes an encoded word with an empty payload.
                        if (nMaxLineLength < nLineCount)
                        {
                            sb.Append("\r");
                            nLineCount = 0;
                        }
                    }
                    string strSrcBase64 = sb.ToString();
                    const int CP_UTF_8 = 65001;
                    Encoding resultEncoding = Encoding.GetEncoding(CP_UTF_8);
                    strRetstr = "";
                    const string strChServerEncodingFormat = "=?{0}?B?{1}?=";
                    char[] carHeaderSeparator = new char[1] { '\r' };
                    string[] arySrcStrings = strSrcBase64.Split(carHeaderSeparator);
                    for (int k = 0; k < arySrcStrings.Length; ++k)
                    {
                        string tempString = arySrcStrings[k];
                        byte[] tempBytes = resultEncoding.GetBytes(tempString);

                        if (0 < k)
                        {
                            strRetstr += "\t";
                        }
                        // Each piece becomes =?UTF-8?B?...?= around the Base64 of its UTF-8 bytes,
                        // and pieces after the first are preceded by a tab.
                        strRetstr += string.Format(strChServerEncodingFormat, resultEncoding.WebName.ToUpper(), Convert.ToBase64String(tempBytes, Base64FormattingOptions.None));
                    }
                    return strRetstr;
                }
            }
            return strBasestr;
        }

        /// <summary>
        /// 送信に使用するコードページを設定する
        /// </summary>
        /// <returns></returns>
        private uint GetSendCodepage()
        {
            // UTF8決め打ち
            const uint CP_UTF8 = 65001;
            // Code page 65001 is UTF-8, the same encoding GetCodePageString uses.
            return CP_UTF8;
        }

        #region IDisposable メンバ
        /// <summary>
        /// 後処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only explicit disposal releases the message; with false nothing is released.
            if (true == disposing)
            {
                ReleaseMessage();
            }
        }
        /// <summary>
        /// dispose処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
