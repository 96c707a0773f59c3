// Stand-in for the native mail module that the e-mail back-ends of 042 (SOLLATRA.Mail.EMail) call:
// SMTP, POP3, IMAP and MIME functions over numeric handles, each family keeping its own last
// error, and LocalAlloc/LocalFree for the buffers its callers fill. It is written as a managed
// class and hands the protocol and MIME work to MailKit and MimeKit.
// A MIME message handle holds one message: part 0 is the message itself, parts 1.. are the leaf
// parts of a multipart body. Header values are handed out as they stand in the message (encoded
// words and parameters not decoded), unfolded, ending in CRLF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// メールモジュール (SMTP/POP3/IMAP/MIME)
    /// </summary>
    internal static unsafe class SOLLATRAMailModule
    {
        #region エラー値
        public const uint ERROR_NONE = 0;
        public const uint ERROR_NOT_INITIALIZED = 0x80042001;
        public const uint ERROR_INVALID_HANDLE = 0x80042002;
        public const uint ERROR_CONNECT = 0x80042003;
        public const uint ERROR_AUTHENTICATION = 0x80042004;
        public const uint ERROR_COMMAND = 0x80042005;
        public const uint ERROR_PROTOCOL = 0x80042006;
        public const uint ERROR_NO_MESSAGE = 0x80042007;
        public const uint ERROR_NO_PART = 0x80042008;
        public const uint ERROR_FILE = 0x80042009;
        public const uint ERROR_ADDRESS = 0x8004200A;
        #endregion

        /// <summary>Seconds a server may take to answer.</summary>
        private const int TIMEOUT_SECONDS = 60;

        private class MimeHandle
        {
            public MimeMessage Message = new MimeMessage();
            public int CurrentPart;

            public List<MimeEntity> Parts
            {
                get
                {
                    var parts = new List<MimeEntity> { Message.Body };
                    if (Message.Body is Multipart)
                    {
                        parts.AddRange(Message.BodyParts);
                    }
                    return parts;
                }
            }
        }

        private class ImapSession
        {
            public ImapClient Client;
            public IMailFolder Folder;
        }

        private static readonly object s_lock = new object();
        private static readonly Dictionary<uint, object> s_handles = new Dictionary<uint, object>();
        private static uint s_nextHandle = 1;
        private static int s_mimeInitialized;
        private static bool s_smtpInitialized, s_popInitialized, s_imapInitialized;
        private static uint s_smtpLastError, s_popLastError, s_imapLastError, s_mimeLastError;
        private static string s_lastErrorDetail;

        #region 共通
        public static void* LocalAlloc(uint uFlags, uint uBytes)
        {
            // Every flag but LMEM_ZEROINIT is ignored, so the result is always a fixed pointer,
            // even where Win32 LocalAlloc with LMEM_MOVEABLE hands out a movable handle. When the
            // memory cannot be had, Marshal.AllocHGlobal throws OutOfMemoryException, where
            // LocalAlloc returns null.
            IntPtr memory = Marshal.AllocHGlobal((int)uBytes);
            if ((uFlags & SOLLATRAMailModuleConst.LMEM_ZEROINIT) != 0)
            {
                byte* bytes = (byte*)memory;
                for (uint i = 0; i < uBytes; ++i)
                {
                    bytes[i] = 0;
                }
            }
            return (void*)memory;
        }

        public static void* LocalFree(void* hMem)
        {
            Marshal.FreeHGlobal((IntPtr)hMem);
            // This always returns null, where Win32 LocalFree returns the handle back when freeing
            // fails.
            return null;
        }

        /// <summary>
        /// The text of an error value, with the server's or the system's own words for the most
        /// recent failure.
        /// </summary>
        public static string GetErrorString(uint dwError)
        {
            string text;
            switch (dwError)
            {
                case ERROR_NONE: text = "No error"; break;
                case ERROR_NOT_INITIALIZED: text = "The module has not been initialized"; break;
                case ERROR_INVALID_HANDLE: text = "Invalid handle"; break;
                case ERROR_CONNECT: text = "The connection to the server failed"; break;
                case ERROR_AUTHENTICATION: text = "The server refused the user name or password"; break;
                case ERROR_COMMAND: text = "The server refused the command"; break;
                case ERROR_PROTOCOL: text = "The server's answer could not be understood"; break;
                case ERROR_NO_MESSAGE: text = "No such message"; break;
                case ERROR_NO_PART: text = "No such message part"; break;
                case ERROR_FILE: text = "The file could not be read or written"; break;
                case ERROR_ADDRESS: text = "Invalid mail address"; break;
                default: text = "Unknown error"; break;
            }
            if (dwError != ERROR_NONE && s_lastErrorDetail != null)
            {
                text += ": " + s_lastErrorDetail;
            }
            return text;
        }

        private static uint ErrorOf(Exception ex)
        {
            s_lastErrorDetail = ex.Message;
            if (ex is AuthenticationException)
            {
                return ERROR_AUTHENTICATION;
            }
            if (ex is CommandException)
            {
                return ERROR_COMMAND;
            }
            if (ex is ParseException)
            {
                return ERROR_ADDRESS;
            }
            if (ex is SocketException || ex is ServiceNotConnectedException || ex is SslHandshakeException)
            {
                return ERROR_CONNECT;
            }
            return ERROR_PROTOCOL;
        }

        /// <summary>The error of a failed connect: any failure to reach the server.</summary>
        private static uint ConnectErrorOf(Exception ex)
        {
            uint error = ErrorOf(ex);
            return (error == ERROR_PROTOCOL) ? ERROR_CONNECT : error;
        }

        /// <summary>The error of a local file that could not be read or written.</summary>
        private static uint FileErrorOf(Exception ex)
        {
            s_lastErrorDetail = ex.Message;
            return ERROR_FILE;
        }

        private static uint AddHandle(object item)
        {
            lock (s_lock)
            {
                uint handle = s_nextHandle++;
                s_handles.Add(handle, item);
                return handle;
            }
        }

        private static T Get<T>(uint handle) where T : class
        {
            lock (s_lock)
            {
                object item;
                s_handles.TryGetValue(handle, out item);
                return item as T;
            }
        }

        private static void RemoveHandle(uint handle)
        {
            lock (s_lock)
            {
                s_handles.Remove(handle);
            }
        }

        private static SecureSocketOptions SocketOptions(bool bSecure, bool bImplicit)
        {
            if (!bSecure)
            {
                return SecureSocketOptions.None;
            }
            return bImplicit ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTls;
        }

        /// <summary>Connects a new client; returns its handle, or UInt32.MaxValue.</summary>
        private static UInt32 ConnectClient(bool bInitialized, MailService client, string strHostName, uint nPort,
            bool bSecure, bool bImplicit, Func<MailService, object> session, ref uint lastError)
        {
            if (!bInitialized)
            {
                lastError = ERROR_NOT_INITIALIZED;
                return UInt32.MaxValue;
            }
            client.Timeout = TIMEOUT_SECONDS * 1000;
            try
            {
                client.Connect(strHostName, (int)nPort, SocketOptions(bSecure, bImplicit));
            }
            catch (Exception ex)
            {
                client.Dispose();
                lastError = ConnectErrorOf(ex);
                return UInt32.MaxValue;
            }
            return AddHandle(session(client));
        }

        private static int Authenticate(MailService client, string userName, string password, bool bOAuth, ref uint lastError)
        {
            if (client == null)
            {
                lastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            try
            {
                if (bOAuth)
                {
                    client.Authenticate(new SaslMechanismOAuth2(userName, password));
                }
                else
                {
                    client.Authenticate(userName, password);
                }
            }
            catch (Exception ex)
            {
                lastError = ErrorOf(ex);
                return -1;
            }
            return 0;
        }

        /// <summary>Logs out (a POP3 server then removes the messages marked deleted) and closes.</summary>
        private static int DisconnectClient(UInt32 hClient, MailService client, ref uint lastError)
        {
            if (client == null)
            {
                lastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            RemoveHandle(hClient);
            try
            {
                client.Disconnect(true);
            }
            catch (Exception ex)
            {
                lastError = ErrorOf(ex);
            }
            client.Dispose();
            return 0;
        }
        #endregion

        #region MIME
        public static int MimeInitialize()
        {
            ++s_mimeInitialized;
            return 1;
        }

        /// <summary>
        /// Balances MimeInitialize; when the last user is gone every message handle is released.
        /// </summary>
        public static void MimeUninitialize()
        {
            if (s_mimeInitialized > 0 && --s_mimeInitialized == 0)
            {
                lock (s_lock)
                {
                    foreach (uint handle in s_handles.Where(pair => pair.Value is MimeHandle).Select(pair => pair.Key).ToList())
                    {
                        s_handles.Remove(handle);
                    }
                }
            }
        }

        public static uint MimeGetLastError()
        {
            return s_mimeLastError;
        }

        /// <summary>Returns a new empty message, or UInt32.MaxValue.</summary>
        public static UInt32 MimeCreateMessage()
        {
            if (s_mimeInitialized == 0)
            {
                s_mimeLastError = ERROR_NOT_INITIALIZED;
                return UInt32.MaxValue;
            }
            return AddHandle(new MimeHandle());
        }

        public static int MimeDeleteMessage(UInt32 hMessage)
        {
            if (Get<MimeHandle>(hMessage) == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            RemoveHandle(hMessage);
            return 0;
        }

        public static int MimeGetMessagePartCount(UInt32 hMessage)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            return message.Parts.Count;
        }

        public static int MimeSetMessagePart(UInt32 hMessage, int nPart)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            if (nPart < 0 || nPart >= message.Parts.Count)
            {
                s_mimeLastError = ERROR_NO_PART;
                return -1;
            }
            message.CurrentPart = nPart;
            return nPart;
        }

        public static int MimeGetMessagePart(UInt32 hMessage)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            return message.CurrentPart;
        }

        /// <summary>
        /// Copies the value of the named header of a part (0: the current part) into lpszValue,
        /// at most nMaxLength characters with the terminating zero; returns the value's length,
        /// 0 when the part has no such header, or -1.
        /// </summary>
        public static int MimeGetMessageHeaderExW(UInt32 hMessage, int nPart, char* lpszHeader, char* lpszValue, int nMaxLength, uint dwOptions)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null || lpszHeader == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            List<MimeEntity> parts = message.Parts;
            int part = (nPart == 0) ? message.CurrentPart : nPart;
            if (part < 0 || part >= parts.Count)
            {
                s_mimeLastError = ERROR_NO_PART;
                return -1;
            }
            string name = new string(lpszHeader);
            Header header = null;
            if (part == 0)
            {
                header = message.Message.Headers.FirstOrDefault(h => string.Equals(h.Field, name, StringComparison.OrdinalIgnoreCase));
            }
            if (header == null && parts[part] != null)
            {
                header = parts[part].Headers.FirstOrDefault(h => string.Equals(h.Field, name, StringComparison.OrdinalIgnoreCase));
            }
            if (header == null)
            {
                return 0;
            }
            string raw = Encoding.UTF8.GetString(header.RawValue).TrimStart(' ', '\t');
            string value = raw.Replace("\r\n", "\n").TrimEnd('\n').Replace("\n", "") + "\r\n";
            if (lpszValue != null && nMaxLength > 0)
            {
                int count = Math.Min(value.Length, nMaxLength - 1);
                for (int i = 0; i < count; ++i)
                {
                    lpszValue[i] = value[i];
                }
                lpszValue[count] = '\0';
            }
            return value.Length;
        }

        /// <summary>Adds the mailboxes of an address header (From, To, Cc or Reply-To) to the list.</summary>
        public static int MimeEnumMessageRecipients(UInt32 hMessage, string strHeader, MailAddresses addresses)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            InternetAddressList list;
            switch (strHeader.ToLowerInvariant())
            {
                case "from": list = message.Message.From; break;
                case "to": list = message.Message.To; break;
                case "cc": list = message.Message.Cc; break;
                case "reply-to": list = message.Message.ReplyTo; break;
                default: s_mimeLastError = ERROR_ADDRESS; return -1;
            }
            foreach (MailboxAddress mailbox in list.Mailboxes)
            {
                addresses.Add(new MailAddress(mailbox.Address, mailbox.Name));
            }
            return addresses.Count;
        }

        /// <summary>The Date header in local time, or DateTime.MinValue when there is none.</summary>
        public static int MimeGetMessageDate(UInt32 hMessage, out DateTime date)
        {
            date = DateTime.MinValue;
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            if (message.Message.Headers.Contains(HeaderId.Date))
            {
                date = message.Message.Date.LocalDateTime;
            }
            return 0;
        }

        /// <summary>The plain text of the message body, or -1 when it has none.</summary>
        public static int MimeGetMessageText(UInt32 hMessage, out string text)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            text = (message == null) ? null : message.Message.TextBody;
            if (text == null)
            {
                s_mimeLastError = (message == null) ? ERROR_INVALID_HANDLE : ERROR_NO_PART;
                return -1;
            }
            return text.Length;
        }

        /// <summary>Saves the decoded content of a part to a file.</summary>
        public static int MimeExtractFile(UInt32 hMessage, int nPart, string strFileName)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            List<MimeEntity> parts = message.Parts;
            MimePart part = (nPart >= 0 && nPart < parts.Count) ? parts[nPart] as MimePart : null;
            if (part == null || part.Content == null)
            {
                s_mimeLastError = ERROR_NO_PART;
                return -1;
            }
            try
            {
                using (FileStream file = File.Create(strFileName))
                {
                    part.Content.DecodeTo(file);
                }
            }
            catch (Exception ex)
            {
                s_mimeLastError = FileErrorOf(ex);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Fills a new message: addresses as comma-separated lists, the subject as it is to stand
        /// in the header (already encoded), the text in the given code page.
        /// </summary>
        public static int MimeComposeMessage(UInt32 hMessage, string strFrom, string strTo, string strCc, string strBcc,
            string strSubject, string strText, uint nCodePage)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            try
            {
                MimeMessage mail = message.Message;
                mail.From.Add(MailboxAddress.Parse(strFrom));
                if (!string.IsNullOrEmpty(strTo)) mail.To.AddRange(InternetAddressList.Parse(strTo));
                if (!string.IsNullOrEmpty(strCc)) mail.Cc.AddRange(InternetAddressList.Parse(strCc));
                if (!string.IsNullOrEmpty(strBcc)) mail.Bcc.AddRange(InternetAddressList.Parse(strBcc));
                Header subject = new Header(HeaderId.Subject, "");
                subject.SetRawValue(Encoding.ASCII.GetBytes(" " + (strSubject ?? "") + "\r\n"));
                mail.Headers.Replace(subject);
                TextPart text = new TextPart("plain");
                text.SetText(Encoding.GetEncoding((int)nCodePage), strText ?? "");
                mail.Body = new Multipart("mixed") { text };
            }
            catch (Exception ex)
            {
                s_mimeLastError = ErrorOf(ex);
                return -1;
            }
            return 0;
        }

        /// <summary>Attaches a file under the given name (as it is to stand in the header).</summary>
        public static int MimeAttachFile(UInt32 hMessage, string strFileName, string strAttachName)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            Multipart body = (message == null) ? null : message.Message.Body as Multipart;
            if (body == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            try
            {
                MimePart attachment = new MimePart(MimeTypes.GetMimeType(strFileName))
                {
                    Content = new MimeContent(new MemoryStream(File.ReadAllBytes(strFileName))),
                    ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                    ContentTransferEncoding = ContentEncoding.Base64,
                };
                attachment.ContentDisposition.FileName = strAttachName;
                body.Add(attachment);
            }
            catch (Exception ex)
            {
                s_mimeLastError = FileErrorOf(ex);
                return -1;
            }
            return 0;
        }

        private static int LoadMessage(UInt32 hMessage, MimeMessage loaded)
        {
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (message == null)
            {
                s_mimeLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            message.Message = loaded;
            message.CurrentPart = 0;
            return 0;
        }
        #endregion

        #region SMTP
        public static int SmtpInitialize()
        {
            s_smtpInitialized = true;
            return 1;
        }

        public static void SmtpUninitialize()
        {
            s_smtpInitialized = false;
        }

        public static uint SmtpGetLastError()
        {
            return s_smtpLastError;
        }

        /// <summary>Returns a client handle, or UInt32.MaxValue.</summary>
        public static UInt32 SmtpConnect(string strHostName, uint nPort, bool bSecure, bool bImplicit)
        {
            return ConnectClient(s_smtpInitialized, new SmtpClient(), strHostName, nPort, bSecure, bImplicit, client => client, ref s_smtpLastError);
        }

        public static int SmtpAuthenticate(UInt32 hClient, string strUserName, string strPassword, bool bOAuth)
        {
            return Authenticate(Get<SmtpClient>(hClient), strUserName, strPassword, bOAuth, ref s_smtpLastError);
        }

        public static int SmtpSendMessage(UInt32 hClient, UInt32 hMessage)
        {
            SmtpClient client = Get<SmtpClient>(hClient);
            MimeHandle message = Get<MimeHandle>(hMessage);
            if (client == null || message == null)
            {
                s_smtpLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            try
            {
                client.Send(message.Message);
            }
            catch (Exception ex)
            {
                s_smtpLastError = ErrorOf(ex);
                return -1;
            }
            return 0;
        }

        public static int SmtpDisconnect(UInt32 hClient)
        {
            return DisconnectClient(hClient, Get<SmtpClient>(hClient), ref s_smtpLastError);
        }
        #endregion

        #region POP3
        public static int PopInitialize()
        {
            s_popInitialized = true;
            return 1;
        }

        public static void PopUninitialize()
        {
            s_popInitialized = false;
        }

        public static uint PopGetLastError()
        {
            return s_popLastError;
        }

        public static UInt32 PopConnect(string strHostName, uint nPort, bool bSecure, bool bImplicit)
        {
            return ConnectClient(s_popInitialized, new Pop3Client(), strHostName, nPort, bSecure, bImplicit, client => client, ref s_popLastError);
        }

        public static int PopLogin(UInt32 hClient, string strUserName, string strPassword, bool bOAuth)
        {
            return Authenticate(Get<Pop3Client>(hClient), strUserName, strPassword, bOAuth, ref s_popLastError);
        }

        public static int PopGetMessageCount(UInt32 hClient)
        {
            Pop3Client client = Get<Pop3Client>(hClient);
            if (client == null)
            {
                s_popLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            return client.Count;
        }

        /// <summary>The unique id of message nMessageId (1..count), or null.</summary>
        public static string PopGetMessageUid(UInt32 hClient, int nMessageId)
        {
            Pop3Client client = Get<Pop3Client>(hClient);
            if (client == null)
            {
                s_popLastError = ERROR_INVALID_HANDLE;
                return null;
            }
            try
            {
                return client.GetMessageUid(nMessageId - 1);
            }
            catch (Exception ex)
            {
                s_popLastError = (ex is ArgumentOutOfRangeException) ? ERROR_NO_MESSAGE : ErrorOf(ex);
                return null;
            }
        }

        /// <summary>Reads message nMessageId (1..count) into the MIME message hMessage.</summary>
        public static int PopGetMessage(UInt32 hClient, int nMessageId, UInt32 hMessage)
        {
            Pop3Client client = Get<Pop3Client>(hClient);
            if (client == null)
            {
                s_popLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            try
            {
                return LoadMessage(hMessage, client.GetMessage(nMessageId - 1));
            }
            catch (Exception ex)
            {
                s_popLastError = (ex is ArgumentOutOfRangeException) ? ERROR_NO_MESSAGE : ErrorOf(ex);
                return -1;
            }
        }

        /// <summary>Marks message nMessageId (1..count) deleted; the server removes it at log-out.</summary>
        public static int PopDeleteMessage(UInt32 hClient, int nMessageId)
        {
            Pop3Client client = Get<Pop3Client>(hClient);
            if (client == null)
            {
                s_popLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            try
            {
                client.DeleteMessage(nMessageId - 1);
            }
            catch (Exception ex)
            {
                s_popLastError = (ex is ArgumentOutOfRangeException) ? ERROR_NO_MESSAGE : ErrorOf(ex);
                return -1;
            }
            return 0;
        }

        public static int PopDisconnect(UInt32 hClient)
        {
            return DisconnectClient(hClient, Get<Pop3Client>(hClient), ref s_popLastError);
        }
        #endregion

        #region IMAP
        public static int ImapInitialize()
        {
            s_imapInitialized = true;
            return 1;
        }

        public static void ImapUninitialize()
        {
            s_imapInitialized = false;
        }

        public static uint ImapGetLastError()
        {
            return s_imapLastError;
        }

        public static UInt32 ImapConnect(string strHostName, uint nPort, bool bSecure, bool bImplicit)
        {
            return ConnectClient(s_imapInitialized, new ImapClient(), strHostName, nPort, bSecure, bImplicit,
                client => new ImapSession { Client = (ImapClient)client }, ref s_imapLastError);
        }

        public static int ImapLogin(UInt32 hClient, string strUserName, string strPassword, bool bOAuth)
        {
            return Authenticate(Get<ImapSession>(hClient)?.Client, strUserName, strPassword, bOAuth, ref s_imapLastError);
        }

        /// <summary>The full names of the user's folders, or null.</summary>
        public static string[] ImapGetFolderList(UInt32 hClient)
        {
            ImapSession session = Get<ImapSession>(hClient);
            ImapClient client = session?.Client;
            if (client == null)
            {
                s_imapLastError = ERROR_INVALID_HANDLE;
                return null;
            }
            try
            {
                return client.GetFolders(client.PersonalNamespaces[0]).Select(folder => folder.FullName).ToArray();
            }
            catch (Exception ex)
            {
                s_imapLastError = ErrorOf(ex);
                return null;
            }
        }

        /// <summary>Opens a mailbox for reading and writing; returns its message count, or -1.</summary>
        public static int ImapSelectMailbox(UInt32 hClient, string strMailbox)
        {
            ImapSession session = Get<ImapSession>(hClient);
            ImapClient client = session?.Client;
            if (client == null)
            {
                s_imapLastError = ERROR_INVALID_HANDLE;
                return -1;
            }
            try
            {
                IMailFolder folder = string.Equals(strMailbox, "INBOX", StringComparison.OrdinalIgnoreCase) ? client.Inbox : client.GetFolder(strMailbox);
                folder.Open(FolderAccess.ReadWrite);
                session.Folder = folder;
                return folder.Count;
            }
            catch (Exception ex)
            {
                s_imapLastError = ErrorOf(ex);
                return -1;
            }
        }

        /// <summary>The mailbox that ImapSelectMailbox opened, or null.</summary>
        private static IMailFolder OpenFolder(UInt32 hClient)
        {
            ImapSession session = Get<ImapSession>(hClient);
            if (session == null)
            {
                s_imapLastError = ERROR_INVALID_HANDLE;
                return null;
            }
            if (session.Folder == null)
            {
                s_imapLastError = ERROR_NO_MESSAGE;
            }
            return session.Folder;
        }

        public static int ImapGetMessageCount(UInt32 hClient)
        {
            IMailFolder folder = OpenFolder(hClient);
            return (folder == null) ? -1 : folder.Count;
        }

        /// <summary>The UID of message nMessageId (1..count) of the open mailbox, or UInt32.MaxValue.</summary>
        public static UInt32 ImapGetMessageUid(UInt32 hClient, UInt32 nMessageId)
        {
            IMailFolder folder = OpenFolder(hClient);
            if (folder == null)
            {
                return UInt32.MaxValue;
            }
            try
            {
                IMessageSummary summary = folder.Fetch(new[] { (int)nMessageId - 1 }, MessageSummaryItems.UniqueId).FirstOrDefault();
                if (summary == null)
                {
                    s_imapLastError = ERROR_NO_MESSAGE;
                    return UInt32.MaxValue;
                }
                return summary.UniqueId.Id;
            }
            catch (Exception ex)
            {
                s_imapLastError = (ex is ArgumentException) ? ERROR_NO_MESSAGE : ErrorOf(ex);
                return UInt32.MaxValue;
            }
        }

        /// <summary>Reads message nMessageId (1..count) of the open mailbox into the MIME message hMessage.</summary>
        public static int ImapGetMessage(UInt32 hClient, UInt32 nMessageId, UInt32 hMessage)
        {
            IMailFolder folder = OpenFolder(hClient);
            if (folder == null)
            {
                return -1;
            }
            try
            {
                return LoadMessage(hMessage, folder.GetMessage((int)nMessageId - 1));
            }
            catch (Exception ex)
            {
                s_imapLastError = (ex is ArgumentException) ? ERROR_NO_MESSAGE : ErrorOf(ex);
                return -1;
            }
        }

        /// <summary>Deletes message nMessageId (1..count) of the open mailbox and expunges it.</summary>
        public static int ImapDeleteMessage(UInt32 hClient, UInt32 nMessageId)
        {
            IMailFolder folder = OpenFolder(hClient);
            if (folder == null)
            {
                return -1;
            }
            try
            {
                folder.AddFlags((int)nMessageId - 1, MessageFlags.Deleted, true);
                folder.Expunge();
            }
            catch (Exception ex)
            {
                s_imapLastError = (ex is ArgumentException) ? ERROR_NO_MESSAGE : ErrorOf(ex);
                return -1;
            }
            return 0;
        }

        public static int ImapDisconnect(UInt32 hClient)
        {
            return DisconnectClient(hClient, Get<ImapSession>(hClient)?.Client, ref s_imapLastError);
        }
        #endregion
    }
}
