// Stand-in for Outlook's interop types (Microsoft.Office.Interop.Outlook): the enumerations that
// 011's wrapper uses, with Outlook's values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlDefaultFolders { olFolderSentMail = 5, olFolderInbox = 6, olFolderOutbox = 4, olFolderDrafts = 16 }

    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public enum OlAddressEntryUserType { olExchangeUserAddressEntry = 0, olExchangeRemoteUserAddressEntry = 5, olSmtpAddressEntry = 30 }

    public enum OlWindowState { olMaximized = 0, olMinimized = 1, olNormalWindow = 2 }

    public enum OlDefaultSelectNamesDisplayMode { olDefaultMail = 1, olDefaultSingleName = 4 }
}
