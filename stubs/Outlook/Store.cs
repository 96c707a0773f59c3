// Stand-in for Outlook's interop types (see Application.cs): a store, the folder <profile>/<store>;
// its ID is that path.
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class Store
    {
        public Store(string storeID)
        {
            StoreID = storeID;
        }

        public string StoreID { get; private set; }

        public string DisplayName
        {
            get { return Path.GetFileName(StoreID); }
        }

        /// <summary>The Inbox, Outbox, Drafts or Sent Items folder of the store, made when missing.</summary>
        public Folder GetDefaultFolder(OlDefaultFolders folderType)
        {
            string name = (folderType == OlDefaultFolders.olFolderInbox) ? "Inbox"
                : (folderType == OlDefaultFolders.olFolderOutbox) ? "Outbox"
                : (folderType == OlDefaultFolders.olFolderDrafts) ? "Drafts" : "Sent Items";
            string path = Path.Combine(Application.ProfilesRoot, StoreID, name);
            Directory.CreateDirectory(path);
            return new Folder(path);
        }
    }
}
