/*
 * Lists internal item states; Downloaded is zero, so it is the default.
 */
using DSS.DssFormat;
using DSS.DictationXMLLib;

namespace DSS.FolderXMLLib
{
    internal enum ItemStatus
    {
        Downloaded,
        Sending,
        Sent,
        Transcribing,
        Transcribed,
        Nolink,
        Archived
    }
}
