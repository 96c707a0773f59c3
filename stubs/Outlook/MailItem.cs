// Stand-in for Outlook's interop types (see Application.cs): a mail item, read from its MIME file
// or made new by the application; a new one is written to the default store's Outbox when sent,
// to its Drafts when displayed.
using System;
using System.IO;
using System.Linq;
using MimeKit;

namespace Microsoft.Office.Interop.Outlook
{
    public class MailItem
    {
        private readonly NameSpace m_session;
        private readonly string m_path;

        /// <summary>A new item of the session.</summary>
        public MailItem(NameSpace session)
        {
            m_session = session;
            Recipients = new Recipients(session);
            ReplyRecipients = new Recipients(session);
            Attachments = new Attachments();
        }

        /// <summary>The item kept in a MIME file.</summary>
        public MailItem(string path)
        {
            m_path = path;
            MimeMessage message = MimeMessage.Load(path);
            Subject = message.Subject;
            Body = message.TextBody;
            ReceivedTime = message.Headers.Contains(HeaderId.Date) ? message.Date.LocalDateTime : File.GetLastWriteTime(path);
            Recipients = new Recipients(null);
            Recipients.AddResolved(message.To, OlMailRecipientType.olTo);
            Recipients.AddResolved(message.Cc, OlMailRecipientType.olCC);
            Recipients.AddResolved(message.Bcc, OlMailRecipientType.olBCC);
            ReplyRecipients = new Recipients(null);
            ReplyRecipients.AddResolved(message.ReplyTo, OlMailRecipientType.olTo);
            MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
            if (from != null)
            {
                Sender = new AddressEntry(from.Name, from.Address);
                SenderEmailAddress = from.Address;
            }
            Attachments = new Attachments();
            foreach (MimePart part in message.Attachments.OfType<MimePart>())
            {
                var content = new MemoryStream();
                part.Content.DecodeTo(content);
                Attachments.Add(part.FileName, content.ToArray());
            }
        }

        public string Subject { get; set; }

        public string Body { get; set; }

        public DateTime ReceivedTime { get; private set; }

        public Recipients Recipients { get; private set; }

        public Recipients ReplyRecipients { get; private set; }

        public Attachments Attachments { get; private set; }

        public AddressEntry Sender { get; private set; }

        public string SenderEmailAddress { get; private set; }

        public string SenderEmailType
        {
            get { return "SMTP"; }
        }

        public int Size
        {
            get { return (m_path != null) ? (int)new FileInfo(m_path).Length : 0; }
        }

        /// <summary>The path of the item's file under the profiles folder.</summary>
        public string EntryID
        {
            get { return (m_path != null) ? m_path.Substring(Application.ProfilesRoot.Length + 1) : null; }
        }

        /// <summary>A new item is kept only once it is sent.</summary>
        public void Save()
        {
        }

        /// <summary>Writes the item to the Outbox of the default store, with its resolved recipients.</summary>
        public void Send()
        {
            WriteTo(OlDefaultFolders.olFolderOutbox);
        }

        /// <summary>
        /// The mail window can't be shown: the item is kept in the Drafts folder of the default store,
        /// where the user opens it to address and send it.
        /// </summary>
        public void Display(object Modal)
        {
            WriteTo(OlDefaultFolders.olFolderDrafts);
        }

        private void WriteTo(OlDefaultFolders folder)
        {
            var message = new MimeMessage();
            message.Date = DateTimeOffset.Now;
            message.Subject = Subject ?? "";
            foreach (Recipient recipient in Recipients)
            {
                var address = new MailboxAddress(recipient.Name, recipient.Address);
                (recipient.Type == (int)OlMailRecipientType.olCC ? message.Cc
                    : recipient.Type == (int)OlMailRecipientType.olBCC ? message.Bcc : message.To).Add(address);
            }
            var body = new Multipart("mixed") { new TextPart("plain") { Text = Body ?? "" } };
            foreach (Attachment attachment in Attachments)
            {
                body.Add(new MimePart(MimeTypes.GetMimeType(attachment.FileName))
                {
                    Content = new MimeContent(new MemoryStream(attachment.Content)),
                    ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                    ContentTransferEncoding = ContentEncoding.Base64,
                    FileName = attachment.FileName,
                });
            }
            message.Body = body;
            string path = m_session.DefaultStore.GetDefaultFolder(folder).Path;
            message.WriteTo(Path.Combine(path, Guid.NewGuid().ToString("N") + ".eml"));
        }
    }
}
