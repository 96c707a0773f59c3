// Stand-in for Outlook's interop types (see Application.cs): the MAPI session of a profile.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public class NameSpace
    {
        private readonly Application m_application;
        private string m_profile;

        public NameSpace(Application application)
        {
            m_application = application;
        }

        public string CurrentProfileName
        {
            get { return m_profile; }
        }

        /// <summary>Opens the session of a profile; an unknown profile is refused.</summary>
        public void Logon(object profile, object password, object showDialog, object newSession)
        {
            // password, showDialog and newSession are ignored, so no profile dialog appears,
            // unlike Outlook, where showDialog true lets the user pick the profile.
            string name = profile as string;
            if (string.IsNullOrEmpty(name) || !Directory.Exists(Path.Combine(Application.ProfilesRoot, name)))
            {
                throw new COMException("The profile \"" + name + "\" does not exist.");
            }
            m_profile = name;
        }

        public void Logoff()
        {
            m_profile = null;
        }

        private string ProfileFolder
        {
            get
            {
                if (m_profile == null)
                {
                    throw new COMException("Not logged on.");
                }
                return Path.Combine(Application.ProfilesRoot, m_profile);
            }
        }

        public Stores Stores
        {
            get
            {
                return new Stores(Directory.GetDirectories(ProfileFolder).OrderBy(path => path, StringComparer.Ordinal)
                    .Select(path => new Store(m_profile + "/" + Path.GetFileName(path))).ToList());
            }
        }

        public Store DefaultStore
        {
            // The first store in ordinal folder order serves as default, whereas Outlook gives the
            // profile's default delivery store wherever it sits in Stores.
            get { return Stores[1]; }
        }

        public Store GetStoreFromID(string storeID)
        {
            Store store = Stores.FirstOrDefault(item => item.StoreID == storeID);
            if (store == null)
            {
                throw new COMException("No store " + storeID);
            }
            return store;
        }

        /// <summary>An item's entry ID is the path of its file under the profiles folder.</summary>
        public object GetItemFromID(string entryID)
        {
            string path = Path.Combine(Application.ProfilesRoot, entryID);
            if (!File.Exists(path))
            {
                throw new COMException("No item " + entryID);
            }
            return new MailItem(path);
        }

        public SelectNamesDialog GetSelectNamesDialog()
        {
            return new SelectNamesDialog(m_application, this);
        }

        /// <summary>Sends what waits in the Outbox of each store: it moves to Sent Items.</summary>
        public void SendAndReceive(bool showProgressDialog)
        {
            foreach (Store store in Stores)
            {
                Folder outbox = store.GetDefaultFolder(OlDefaultFolders.olFolderOutbox);
                string sent = store.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).Path;
                foreach (string file in Directory.GetFiles(outbox.Path, "*.eml"))
                {
                    File.Move(file, Path.Combine(sent, Path.GetFileName(file)));
                }
            }
        }

        /// <summary>The profile's address book as one address list.</summary>
        public List<AddressList> AddressLists
        {
            get
            {
                return new List<AddressList> { new AddressList(Path.Combine(ProfileFolder, "Address Book.txt")) };
            }
        }
    }
}
