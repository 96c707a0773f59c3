/*
 * Drives SOLLATRAMail and the address dialog with EnumMailType.OUTLOOK against a profile kept in
 * folders under Outlook.Application.ProfilesRoot. The constructor creates a profile for each test,
 * with a Mailbox store containing an Inbox and an address book text file of name and address
 * lines, plus a temp folder for local files. One test places a MimeKit message in the Inbox, sends
 * a reply, checks Sent Items, lists the Inbox and saves an attachment. The other tests resolve
 * names through the address book and connect to a missing profile.
 */
using System;
using System.IO;
using System.Linq;
using MimeKit;
using SOLLATRA.Mail;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    /// <summary>
    /// 011's Outlook back-end GalraZo through the facade 006, over the Outlook stand-in: a profile
    /// with one store and an address book, kept in folders.
    /// </summary>
    public class OutlookMailTests
    {
        /// <summary>
        /// The random name gives each test instance its own profile, so tests never share mail.
        /// </summary>
        readonly string profile = "DSS-" + Path.GetRandomFileName();
        readonly string store;
        readonly string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public OutlookMailTests()
        {
            string profileFolder = Path.Combine(Outlook.Application.ProfilesRoot, profile);
            store = Path.Combine(profileFolder, "Mailbox");
            Directory.CreateDirectory(Path.Combine(store, "Inbox"));
            // Each line has the form "Name <address>". Names given without an address are resolved
            // from this file.
            File.WriteAllText(Path.Combine(profileFolder, "Address Book.txt"), "Taro Yamada <taro@example.com>\nHanako <hanako@example.com>\n");
            Directory.CreateDirectory(local);
        }

        /// <summary>
        /// For OUTLOOK, the connect parameters carry the profile name in hostName.
        /// </summary>
        SOLLATRAMail Connect(string profileName, out EnumSOLLATRAMailResult result)
        {
            var mail = new SOLLATRAMail();
            result = mail.Connect(EnumMailType.OUTLOOK, new MailConnect { hostName = profileName });
            return mail;
        }

        [Fact]
        public void SendsAndListsThroughOutlook()
        {
            var inbound = new MimeMessage();
            inbound.From.Add(new MailboxAddress("Hanako", "hanako@example.com"));
            inbound.To.Add(new MailboxAddress("", "dss@example.com"));
            inbound.Subject = "口述";
            inbound.Date = new DateTimeOffset(2026, 12, 7, 10, 0, 0, TimeSpan.Zero);
            var body = new BodyBuilder { TextBody = "attached" };
            body.Attachments.Add("録音.dss", System.Text.Encoding.ASCII.GetBytes("audio"));
            inbound.Body = body.ToMessageBody();
            // The message is written as an .eml file in the store's Inbox folder, where Recvlist
            // will find it.
            inbound.WriteTo(Path.Combine(store, "Inbox", "1.eml"));
            string file = Path.Combine(local, "memo.txt");
            File.WriteAllText(file, "memo");

            EnumSOLLATRAMailResult result;
            SOLLATRAMail mail = Connect(profile, out result);
            Assert.Equal(EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK, result);

            var send = new SendMailParams { subject = "reply", text = "done" };
            // The recipient has only a name and an empty address. Send resolves it through the
            // address book, as checked below.
            send.to.Add(new MailAddress("", "Taro Yamada"));
            send.Files.Add(file);
            Assert.Equal(EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK, mail.Send(send));
            // Sending writes exactly one message file into the store's Sent Items folder.
            MimeMessage sent = MimeMessage.Load(Assert.Single(Directory.GetFiles(Path.Combine(store, "Sent Items"))));
            Assert.Equal("taro@example.com", sent.To.Mailboxes.Single().Address);
            Assert.Equal("memo.txt", sent.Attachments.Single().ContentDisposition.FileName);

            string[] stores = null;
            // SearchList fills in the store names. The single store is passed to Recvlist, and the
            // Inbox message is listed with DateTime.MinValue as the date argument.
            Assert.Equal(EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK, mail.SearchList(ref stores));
            var list = new RecvMailParamses();
            Assert.Equal(EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK, mail.Recvlist(Assert.Single(stores), ref list, DateTime.MinValue));
            RecvMailParams received = Assert.Single(list.Cast<RecvMailParams>());
            Assert.Equal("口述", received.subject);
            Assert.Equal("hanako@example.com", received.From.Address);
            Assert.Equal("録音.dss", Assert.Single(received.Files.Cast<string>()));

            string saved = Path.Combine(local, "saved.dss");
            // Recvfile picks the attachment by FileName and writes it to FilePath, here under a
            // different name.
            Assert.Equal(EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK, mail.Recvfile(received, new RecvMailFile { FileName = "録音.dss", FilePath = saved }));
            Assert.Equal("audio", File.ReadAllText(saved));
            mail.Disconnect();
        }

        [Fact]
        public void AddressBookGivesTheAddressesOfItsNames()
        {
            IDSSMailShowAddressDlg dialog = ShowAddressDlg.Create(EnumMailType.OUTLOOK);
            Assert.Equal(EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK, dialog.Connect(EnumMailType.OUTLOOK, new MailConnect { hostName = profile }));

            // One name is in the address book and one is not.
            var to = new MailAddresses();
            to.Add(new MailAddress("", "Hanako"));
            to.Add(new MailAddress("", "Nobody"));
            Assert.Equal(EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK, dialog.ShowAddressBook("To", ref to));
            // Only names of the address book stay chosen, with their addresses.
            MailAddress chosen = Assert.Single(to.Cast<MailAddress>());
            Assert.Equal("hanako@example.com", chosen.Address);

            // GetSmtpAddress looks up a display name in the same address book.
            Assert.Equal("taro@example.com", dialog.GetSmtpAddress("Taro Yamada"));
            dialog.Disconnect();
        }

        [Fact]
        public void UnknownProfileIsTheLogonError()
        {
            EnumSOLLATRAMailResult result;
            // No folder exists for this profile name, so Connect fails.
            Connect("no such profile", out result);

            Assert.Equal(EnumSOLLATRAMailResult.EOutlookLogonError, result);
        }
    }
}
