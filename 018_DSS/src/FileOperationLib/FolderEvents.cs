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
        AdaptationWaitingList
    }
    public enum FoldersTargetFile
    {
        Unknown,
        Dictation,
        Document,
        Log,
        SpeechRecognition
    }
    //// enum SystemType
    public enum SystemType
    {
        /// <summary>
        /// StandaloneSystem is the default value.
        /// </summary>
        StandaloneSystem,
        WorkgroupSystem
    }
    public enum LoadItemTarget
    {
        All,
        Online,
        Offline
    }
}
