using System.Windows.Forms;
using DSS.DssFormat;
using DSS.DictationXMLLib;
using DSS.FileOperationLib;

namespace DSS.FileOperationLib
{
    //// enum FolderType
    public enum FolderType
    {
        /// <summary>
        /// Unknown is the default value; the groups below follow the modules named in the comments,
        /// so adding in the middle shifts every later value.
        /// </summary>
        Unknown,
        PCRoot,
        DeviceManager,
        DeviceRoot,
        //// Dictation module
        DictationTray,
        DownloadTray,
        FolderA,
        FolderB,
        FolderC,
        FolderD,
        FolderE,
        FolderF,
        FolderG,
        CustomFolder,
        SubFolder,
        RecordingTray,
        DictationInbox,
        DictationOutBox,
        DictationEmail,
        DictationFTP,
        Forwarded,
        Finished,
        Backup,
        RecycleBox,
        //// Transcription module
        TranscriptionistTray,
        //// Document folders
        DocumentTray,
        MyDocument,
        DocumentOutBox,
        DocumentEMail,
        DocumentFTP,
        SentItem,
        //// AdaptationManager folders
        Adaptation,
        AdaptationForwarded,
        //// SpeechRecognition folders
        SpeechRecognition,
        SpeechRecognitionQueue,
        SpeechRecognitionFinished,

        //// Adaptation Waiting List
        AdaptationWaitingList,

        //// Folders that no folder tree of this product holds
        DocumentFinished,
        Compromised,
        AillfULPreparationFolder,
        DownloadPreparationFolder,
        ServerPreparationFolder,
        NotManaged,
        // the meeting rooms' in-trays the audio capture dialog also saves to
        RoomIn,
        RegularRoomIn,

        //// Other names of the folders above
        FolderTypeUnknow = Unknown,
        None = Unknown,
        DocumentInbox = DocumentTray,
        // the first of the download tray's folders A to G, which a recorder's folders 0 to 6 fill
        Dictation00 = FolderA,
        // the out-boxes, where items wait to be sent
        UploadPreparationFolder = DictationOutBox,
        EMailPreparationFolder = DictationEmail,
        FTPPreparationFolder = DictationFTP,
    }
    public enum FoldersTargetFile
    {
        Unknown,
        Dictation,
        Document,
        Log,
        SpeechRecognition,

        // The documents (templates) that go with the dictations
        Template = Document
    }
    //// enum SystemType
    public enum SystemType
    {
        /// <summary>
        /// StandaloneSystem is the default value.
        /// </summary>
        StandaloneSystem,
        WorkgroupSystem,

        // The system of the players, which keep their dictations on this PC
        PLAYER_SYSTEM = StandaloneSystem
    }
    public enum LoadItemTarget
    {
        All,
        Online,
        Offline,

        // Other name of All: the online and the offline items
        Both = All
    }
}
