/*
 * Enumerates two check modes; DownloadFolder, as value zero, is the default.
 */
namespace Notification
{
    enum CheckMode
    {
        DownloadFolder,
        SentItemsFolder
    }
}
