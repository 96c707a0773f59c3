// Stand-in for Outlook's interop types (see Application.cs): the recipients of an item or of the
// address dialog, counted from 1; names are resolved against the session's address book.
using System.Collections;
using System.Collections.Generic;
using MimeKit;

namespace Microsoft.Office.Interop.Outlook
{
    public class Recipients : IEnumerable
    {
        private readonly NameSpace m_session;
        private readonly List<Recipient> m_recipients = new List<Recipient>();

        public Recipients(NameSpace session)
        {
            m_session = session;
        }

        public int Count
        {
            get { return m_recipients.Count; }
        }

        public Recipient Add(string name)
        {
            var recipient = new Recipient(this, name);
            m_recipients.Add(recipient);
            return recipient;
        }

        public void Remove(int index)
        {
            m_recipients.RemoveAt(index - 1);
        }

        internal void Remove(Recipient recipient)
        {
            m_recipients.Remove(recipient);
        }

        public bool ResolveAll()
        {
            bool resolved = true;
            foreach (Recipient recipient in m_recipients)
            {
                resolved &= recipient.Resolve();
            }
            return resolved;
        }

        /// <summary>
        /// The address of a name: a mail address stands for itself, a display name is looked up in
        /// the address book; null when neither.
        /// </summary>
        internal string Lookup(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.Contains("@"))
            {
                return name;
            }
            if (m_session == null)
            {
                return null;
            }
            foreach (AddressList list in m_session.AddressLists)
            {
                foreach (AddressEntry entry in list.AddressEntries)
                {
                    if (entry.Name == name)
                    {
                        return entry.Address;
                    }
                }
            }
            return null;
        }

        internal void AddResolved(InternetAddressList addresses, OlMailRecipientType type)
        {
            foreach (MailboxAddress mailbox in addresses.Mailboxes)
            {
                Recipient recipient = Add(string.IsNullOrEmpty(mailbox.Name) ? mailbox.Address : mailbox.Name);
                recipient.Type = (int)type;
                recipient.SetAddress(mailbox.Address);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_recipients.ToArray().GetEnumerator();
        }
    }
}
