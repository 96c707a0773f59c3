using System;
using System.IO;
using System.Linq;
using MimeKit;
using SOLLATRA.Mail;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The mail facade 006 SOLLATRAMail with 042's SMTP, POP and IMAP back-ends over the mail module
    /// stand-in (MailKit), against the mail servers the test starts on 127.0.0.1.
    /// </summary>
    public class MailTests : IDisposable
    {
        // One mail with two attachments, named in the two encodings the back-ends decode:
        // RFC 2231 ("録音.dss") and an RFC 2047 encoded word ("メモ.txt").
        const string Received = @"From: Hanako <hanako@example.com>
To: dss@example.com
Subject: =?UTF-8?B?44OG44K544OI?=
Date: Mon, 7 Dec 2026 10:00:00 +0900
MIME-Version: 1.0
Content-Type: multipart/mixed; boundary=""b""

--b
Content-Type: text/plain; charset=utf-8

dictation attached
--b
Content-Type: application/octet-stream
Content-Disposition: attachment; filename*=utf-8''%E9%8C%B2%E9%9F%B3.dss
Content-Transfer-Encoding: base64

YXVkaW8=
--b
Content-Type: text/plain
Content-Disposition: attachment; filename=""=?UTF-8?B?44Oh44OiLnR4dA==?=""

note
--b--
";
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets fresh servers with empty
        /// mailboxes; Dispose stops them.
        /// </summary>
        readonly MailServers servers = new MailServers();
        /// <summary>
        /// A temporary folder for files the tests attach or save; each instance gets its own random
        /// name.
        /// </summary>
        readonly string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public MailTests()
        {
            Directory.CreateDirectory(local);
        }

        public void Dispose()
        {
            servers.Dispose();
        }

        /// <summary>
        /// SSL is switched off to match the plain local servers. The facade is returned even when
        /// Connect fails, so callers can check error() and GetLatestLibErrorCode.
        /// </summary>
        SOLLATRAMail Connect(EnumMailType type, int port, string password, out EnumSOLLATRAMailResult result)
        {
            var mail = new SOLLATRAMail();
            var connect = new MailConnect { hostName = "127.0.0.1", port = (uint)port, userName = "dss", password = password };
            connect.SetSSLType(enumSSLType.ESSL_NoUse);
            result = mail.Connect(type, connect);
            return mail;
        }

        [Fact]
        public void SmtpSendsMailWithAttachment()
        {
            string file = Path.Combine(local, "録音.dss");
            File.WriteAllText(file, "audio");
            EnumSOLLATRAMailResult result;
            // SMTP is connected without a password, whereas POP3 and IMAP use "secret".
            SOLLATRAMail mail = Connect(EnumMailType.SMTP, servers.SmtpPort, null, out result);
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, result);
            var send = new SendMailParams { From = "dss@example.com", subject = "口述 1", text = "" };
            send.to.Add("typist@example.com");
            send.Files.Add(file);

            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Send(send));
            mail.Disconnect();

            // The servers capture the sent mail, and MimeKit parses it so the test can check what
            // actually went out on the wire.
            MimeMessage sent = MimeMessage.Load(Assert.Single(servers.Mails()));
            Assert.Equal("口述 1", sent.Subject);
            Assert.Equal("typist@example.com", sent.To.Mailboxes.Single().Address);
            // An empty text is replaced by the names of the attached files.
            Assert.Equal("(See attached file: 録音.dss)", sent.TextBody);
            MimePart attachment = Assert.Single(sent.Attachments.OfType<MimePart>());
            Assert.Equal("録音.dss", attachment.FileName);
            var content = new MemoryStream();
            // DecodeTo undoes the attachment's transfer encoding, so the bytes can be compared
            // with the original file text.
            attachment.Content.DecodeTo(content);
            Assert.Equal("audio", System.Text.Encoding.ASCII.GetString(content.ToArray()));
        }

        /// <summary>
        /// Shared by the POP3 and IMAP tests: one delivered mail must be listed with its decoded
        /// subject, sender and both attachment names, one attachment must save correctly, and a
        /// later cut-off must list nothing.
        /// </summary>
        void ListsAndReceives(EnumMailType type, int port)
        {
            servers.Deliver("1.eml", Received);
            EnumSOLLATRAMailResult result;
            SOLLATRAMail mail = Connect(type, port, "secret", out result);
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, result);

            var list = new RecvMailParamses();
            // This cut-off lies before the mail's Date header, so the mail is listed.
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Recvlist(ref list, new DateTime(2026, 12, 1)));
            RecvMailParams received = Assert.Single(list.Cast<RecvMailParams>());
            Assert.Equal("テスト", received.subject);
            Assert.Equal("hanako@example.com", received.From.Address);
            // Both names must decode, one given in RFC 2231 form and one as an RFC 2047 encoded
            // word, in the order they appear in the mail.
            Assert.Equal(new[] { "録音.dss", "メモ.txt" }, received.Files.Cast<string>());

            string saved = Path.Combine(local, "saved.dss");
            // Only the attachment named in RecvMailFile is saved, under FilePath; its contents
            // must be the base64 body decoded.
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Recvfile(received, new RecvMailFile { FileName = "録音.dss", FilePath = saved }));
            Assert.Equal("audio", File.ReadAllText(saved));

            // Mails up to the last receiving date are not listed again.
            list = new RecvMailParamses();
            // This cut-off lies after the mail's Date header.
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Recvlist(ref list, new DateTime(2026, 12, 8)));
            Assert.Empty(list);
            mail.Disconnect();
        }

        [Fact]
        public void PopListsAndReceivesAttachment()
        {
            ListsAndReceives(EnumMailType.POP3, servers.PopPort);
        }

        [Fact]
        public void ImapListsAndReceivesAttachment()
        {
            ListsAndReceives(EnumMailType.IMAP, servers.ImapPort);
        }

        [Fact]
        public void AttachmentNamesThatBeginWithPlainLettersAreDecoded()
        {
            // Each filename now starts with plain characters before its encoded part: a
            // percent-encoded space in the RFC 2231 value, and a Q-encoded word that begins with
            // ASCII text.
            servers.Deliver("1.eml", Received
                .Replace("filename*=utf-8''%E9%8C%B2%E9%9F%B3.dss", "filename*=utf-8''memo%20%E9%8C%B2%E9%9F%B3.dss")
                .Replace("=?UTF-8?B?44Oh44OiLnR4dA==?=", "=?UTF-8?Q?note=E3=83=A1=E3=83=A2.txt?="));
            EnumSOLLATRAMailResult result;
            SOLLATRAMail mail = Connect(EnumMailType.POP3, servers.PopPort, "secret", out result);
            var list = new RecvMailParamses();

            // DateTime.MinValue as the cut-off lists every mail on the server.
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Recvlist(ref list, DateTime.MinValue));
            RecvMailParams received = Assert.Single(list.Cast<RecvMailParams>());
            Assert.Equal(new[] { "memo 録音.dss", "noteメモ.txt" }, received.Files.Cast<string>());
            mail.Disconnect();
        }

        [Fact]
        public void SubjectsAreDecodedWithTheTextAroundTheEncodedWords()
        {
            // Four subject forms: an encoded word with text on both sides, a lower-case Q word
            // that uses underscore for space, two encoded words folded across a line break, and
            // plain text full of question marks that must not be taken for encoded words.
            string[] subjects = { "Re: =?UTF-8?B?44OG44K544OI?= 1", "=?utf-8?q?=E3=83=86=E3=82=B9_2?=", "=?UTF-8?b?44OG?=\n =?UTF-8?B?44K544OI?= 3", "Why? What? Who? When? 4" };
            for (int i = 0; i < subjects.Length; ++i)
            {
                servers.Deliver(i + ".eml", Received.Replace("=?UTF-8?B?44OG44K544OI?=", subjects[i]));
            }
            EnumSOLLATRAMailResult result;
            SOLLATRAMail mail = Connect(EnumMailType.POP3, servers.PopPort, "secret", out result);
            var list = new RecvMailParamses();

            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Recvlist(ref list, DateTime.MinValue));
            // The servers may list mails in any order, so subjects are sorted by their last
            // character, the digits 1 to 4 the test appended.
            Assert.Equal(new[] { "Re: テスト 1", "テス 2", "テスト 3", "Why? What? Who? When? 4" }, list.Cast<RecvMailParams>().Select(m => m.subject).OrderBy(s => s.Last()));
            mail.Disconnect();
        }

        [Fact]
        public void ReceivedMailIsDeleted()
        {
            servers.Deliver("1.eml", Received);
            EnumSOLLATRAMailResult result;
            SOLLATRAMail mail = Connect(EnumMailType.POP3, servers.PopPort, "secret", out result);
            var list = new RecvMailParamses();
            mail.Recvlist(ref list, DateTime.MinValue);

            // Deletion takes effect on the server when the session ends, which is why the mailbox
            // is checked only after Disconnect.
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Deletemail(list[0]));
            Assert.Equal(EnumSOLLATRAMailResult.SUCCESS, mail.Disconnect());
            Assert.Empty(servers.Mails());
            // The mail is gone: receiving its attachment fails.
            mail = Connect(EnumMailType.POP3, servers.PopPort, "secret", out result);
            // A new session still holds the old list entry, but fetching its message now fails
            // with the POP error code.
            Assert.Equal(EnumSOLLATRAMailResult.EPopGetMessageError, mail.Recvfile(list[0], new RecvMailFile { FileName = "録音.dss", FilePath = Path.Combine(local, "x") }));
            mail.Disconnect();
        }

        [Fact]
        public void WrongPasswordIsTheLoginError()
        {
            EnumSOLLATRAMailResult result;
            SOLLATRAMail mail = Connect(EnumMailType.IMAP, servers.ImapPort, "wrong", out result);

            // A wrong password makes Connect report the IMAP login error, and the same code stays
            // readable through error() together with a non-zero library code.
            Assert.Equal(EnumSOLLATRAMailResult.EImapLoginError, result);
            Assert.Equal(EnumSOLLATRAMailResult.EImapLoginError, mail.error().ErrType);
            Assert.NotEqual(0, mail.GetLatestLibErrorCode);
        }

        [Fact]
        public void FacadeRefusesWhatItHasNoBackEndFor()
        {
            EnumSOLLATRAMailResult result;
            // MAPI has no back-end in the facade, so Connect rejects it as a parameter error
            // before the port is used.
            SOLLATRAMail mail = Connect(EnumMailType.MAPI, servers.PopPort, "secret", out result);
            Assert.Equal(EnumSOLLATRAMailResult.EParamError, result);

            // Sending before a back-end is connected is reported, not thrown.
            Assert.Equal(EnumSOLLATRAMailResult.USER_ERROR, new SOLLATRAMail().Send(new SendMailParams()));
        }
    }
}
