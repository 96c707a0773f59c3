namespace Notification
{
    using System.Windows.Forms;
    using DSS.GUIResourceLib;

    enum ColumnItem
    {
        PriorityLevel,
        FileName,
        AuthorID,
        WorkTypeID,
        Folder,
        Received,
        Sender,
        OptionItem01,
        OptionItem02,
        OptionItem03,
        OptionItem04,
        OptionItem05,
        OptionItem06,
        OptionItem07,
        OptionItem08,
        OptionItem09,
        OptionItem10,
        Transcriptionist,
        TranscriptionCompleted,
        Document,
        Comment,
        SentDate
    }
}
