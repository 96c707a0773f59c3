// Stand-in for Outlook's interop types (see Application.cs): the address book of a profile, read
// from its file, one "Display Name <address>" a line.
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Microsoft.Office.Interop.Outlook
{
    public class AddressList
    {
        private readonly string m_path;

        public AddressList(string path)
        {
            m_path = path;
        }

        public List<AddressEntry> AddressEntries
        {
            get
            {
                var entries = new List<AddressEntry>();
                foreach (string line in File.Exists(m_path) ? File.ReadAllLines(m_path) : new string[0])
                {
                    MailboxAddress mailbox;
                    if (MailboxAddress.TryParse(line, out mailbox))
                    {
                        entries.Add(new AddressEntry(mailbox.Name, mailbox.Address));
                    }
                }
                return entries;
            }
        }
    }
}
