// Stand-in for Outlook (Microsoft.Office.Interop.Outlook), a host program that can't run here. It
// keeps its data in folders under the local application data folder, Microsoft/Outlook (ProfilesRoot):
//   <profile>/                      a mail profile; the first in name order is the default one
//   <profile>/Address Book.txt      the address book, one "Display Name <address>" a line
//   <profile>/<store>/              a store (data file) of the profile; the first is the default one
//   <profile>/<store>/Inbox, Outbox, Drafts, Sent Items   mail items, one MIME file (.eml) each
// Sending puts the mail in the Outbox, displaying a new one puts it in Drafts; send/receive moves
// the Outbox to Sent Items. Received mail is what lies in the Inbox. MIME is read and written with
// MimeKit.
using System;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        private readonly Explorer m_explorer = new Explorer();
        private NameSpace m_session;

        /// <summary>The folder that holds the profiles.</summary>
        public static string ProfilesRoot
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Outlook");
            }
        }

        /// <summary>This stand-in answers as Outlook 2016.</summary>
        public string Version
        {
            get { return "16.0.0.0"; }
        }

        public string DefaultProfileName
        {
            get
            {
                return Directory.Exists(ProfilesRoot)
                    ? Directory.GetDirectories(ProfilesRoot).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).FirstOrDefault()
                    : null;
            }
        }

        /// <summary>The one session of the application.</summary>
        public NameSpace GetNamespace(string type)
        {
            if (m_session == null)
            {
                m_session = new NameSpace(this);
            }
            return m_session;
        }

        /// <summary>The application runs in the caller's process, so its explorer is always there.</summary>
        public Explorer ActiveExplorer()
        {
            return m_explorer;
        }

        public object ActiveWindow()
        {
            return m_explorer;
        }

        public object CreateItem(OlItemType itemType)
        {
            return new MailItem(GetNamespace("MAPI"));
        }
    }
}
