/*
 * Maps the folder type codes of OptionManagement.FolderType into uint constants grouped by module,
 * so that a folder's type read from the profile can be compared or switched on as a plain number.
 * Every value comes from the enum, so renumbering the enum changes these constants on the next
 * build with no edit here. The alias keeps the long enum name out of each line.
 */
using OMFolderType = OptionManagement.FolderType;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// Folder type codes of the option settings (the type attribute of a folder in the profile):
    /// _P for the dictation module's trays, _T for the transcription module's. They are the values
    /// of OptionManagement.FolderType, as uint constants so that they can be switch labels.
    /// </summary>
    internal static class OptConst
    {
        /// <summary>
        /// The root belongs to neither module group and has no _P or _T form.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_PCROOT = (uint)OMFolderType.Root;

        // Dictation module
        internal const uint WF_FOLDER_TYPE_DICTATION_TRAY_P = (uint)OMFolderType.DM_DictationTray;
        /// <summary>
        /// Each constant is a compile-time conversion of an enum member, so if two enum members
        /// ever share a value, two of these constants are equal, and a switch that lists both as
        /// case labels no longer compiles.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_DOWNLOAD_TRAY_P = (uint)OMFolderType.DM_DownloadTray;
        /// <summary>
        /// Folders A to G exist in both groups under the same stem names; only the _P or _T suffix
        /// tells them apart, so a switch covering both modules must list each pair.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_FOLDER_A_P = (uint)OMFolderType.DM_FolderA;
        internal const uint WF_FOLDER_TYPE_FOLDER_B_P = (uint)OMFolderType.DM_FolderB;
        internal const uint WF_FOLDER_TYPE_FOLDER_C_P = (uint)OMFolderType.DM_FolderC;
        internal const uint WF_FOLDER_TYPE_FOLDER_D_P = (uint)OMFolderType.DM_FolderD;
        internal const uint WF_FOLDER_TYPE_FOLDER_E_P = (uint)OMFolderType.DM_FolderE;
        internal const uint WF_FOLDER_TYPE_FOLDER_F_P = (uint)OMFolderType.DM_FolderF;
        internal const uint WF_FOLDER_TYPE_FOLDER_G_P = (uint)OMFolderType.DM_FolderG;
        /// <summary>
        /// The recording tray has a dictation form only.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_RECORDING_TRAY_P = (uint)OMFolderType.DM_RecordingTray;
        /// <summary>
        /// Constant names and enum member names differ in places: DM_Outbox becomes
        /// DICTATION_OUTBOX_P and DM_SentItems becomes SENT_ITEM_P. Search for both names when
        /// tracing a folder type.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_DICTATION_OUTBOX_P = (uint)OMFolderType.DM_Outbox;
        internal const uint WF_FOLDER_TYPE_DICTATION_EMAIL_P = (uint)OMFolderType.DM_Email;
        internal const uint WF_FOLDER_TYPE_DICTATION_FTP_P = (uint)OMFolderType.DM_FTP;
        internal const uint WF_FOLDER_TYPE_SENT_ITEM_P = (uint)OMFolderType.DM_SentItems;
        internal const uint WF_FOLDER_TYPE_FINISHED_P = (uint)OMFolderType.DM_Finished;
        internal const uint WF_FOLDER_TYPE_BACKUP_P = (uint)OMFolderType.DM_Backup;
        internal const uint WF_FOLDER_TYPE_RECYCLE_BOX_P = (uint)OMFolderType.DM_RecycleBox;
        internal const uint WF_FOLDER_TYPE_DOCUMENT_TRAY_P = (uint)OMFolderType.DM_DocumentTray;
        internal const uint WF_FOLDER_TYPE_MY_DOCUMENT_P = (uint)OMFolderType.DM_MyDocument;
        internal const uint WF_FOLDER_TYPE_ADAPTATION_P = (uint)OMFolderType.DM_Adaptation;
        internal const uint WF_FOLDER_TYPE_RECOGNITION_P = (uint)OMFolderType.DM_SpeechRecognition;
        /// <summary>
        /// RECOGNITION_EXEC names the SpeechRecognitionQueue member, here and in the _T group.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_RECOGNITION_EXEC_P = (uint)OMFolderType.DM_SpeechRecognitionQueue;
        internal const uint WF_FOLDER_TYPE_ADAPTATION_WAITING_LIST_P = (uint)OMFolderType.DM_AdaptationWaitingList;

        // Transcription module
        internal const uint WF_FOLDER_TYPE_DICTATION_TRAY_T = (uint)OMFolderType.TM_DictationTray;
        internal const uint WF_FOLDER_TYPE_DOWNLOAD_TRAY_T = (uint)OMFolderType.TM_DownloadTray;
        internal const uint WF_FOLDER_TYPE_FOLDER_A_T = (uint)OMFolderType.TM_FolderA;
        internal const uint WF_FOLDER_TYPE_FOLDER_B_T = (uint)OMFolderType.TM_FolderB;
        internal const uint WF_FOLDER_TYPE_FOLDER_C_T = (uint)OMFolderType.TM_FolderC;
        internal const uint WF_FOLDER_TYPE_FOLDER_D_T = (uint)OMFolderType.TM_FolderD;
        internal const uint WF_FOLDER_TYPE_FOLDER_E_T = (uint)OMFolderType.TM_FolderE;
        internal const uint WF_FOLDER_TYPE_FOLDER_F_T = (uint)OMFolderType.TM_FolderF;
        internal const uint WF_FOLDER_TYPE_FOLDER_G_T = (uint)OMFolderType.TM_FolderG;
        /// <summary>
        /// Inbox, Forwarded and the transcriptionist tray have a transcription form only.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_DICTATION_INBOX_T = (uint)OMFolderType.TM_Inbox;
        /// <summary>
        /// DICTATION_OUTBOX_T, EMAIL_T and FTP_T map to the members tied to the dictation tray,
        /// while the DOCUMENT_ forms below map to the members tied to the document tray.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_DICTATION_OUTBOX_T = (uint)OMFolderType.TM_OutboxOfDictationTray;
        internal const uint WF_FOLDER_TYPE_DICTATION_EMAIL_T = (uint)OMFolderType.TM_EmailAsDictationTray;
        internal const uint WF_FOLDER_TYPE_DICTATION_FTP_T = (uint)OMFolderType.TM_FTPAsDictationTray;
        internal const uint WF_FOLDER_TYPE_FORWARDED_T = (uint)OMFolderType.TM_Forwarded;
        internal const uint WF_FOLDER_TYPE_FINISHED_T = (uint)OMFolderType.TM_Finished;
        internal const uint WF_FOLDER_TYPE_BACKUP_T = (uint)OMFolderType.TM_Backup;
        internal const uint WF_FOLDER_TYPE_RECYCLE_BOX_T = (uint)OMFolderType.TM_RecycleBox;
        internal const uint WF_FOLDER_TYPE_TRANSCRIPTIONIST_TRAY_T = (uint)OMFolderType.TM_TranscriptionistTray;
        internal const uint WF_FOLDER_TYPE_DOCUMENT_TRAY_T = (uint)OMFolderType.TM_DocumentTray;
        internal const uint WF_FOLDER_TYPE_MY_DOCUMENT_T = (uint)OMFolderType.TM_MyDocument;
        /// <summary>
        /// The outbox, email and FTP forms of the document tray have no dictation-module
        /// counterpart.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_DOCUMENT_OUTBOX_T = (uint)OMFolderType.TM_OutboxOfDocumentTray;
        internal const uint WF_FOLDER_TYPE_DOCUMENT_EMAIL_T = (uint)OMFolderType.TM_EmailOfDocumentTray;
        internal const uint WF_FOLDER_TYPE_DOCUMENT_FTP_T = (uint)OMFolderType.TM_FTPOfDocumentTray;
        internal const uint WF_FOLDER_TYPE_SENT_ITEM_T = (uint)OMFolderType.TM_SentItems;
        internal const uint WF_FOLDER_TYPE_ADAPTATION_T = (uint)OMFolderType.TM_Adaptation;
        /// <summary>
        /// The forwarded adaptation folder has a transcription form only.
        /// </summary>
        internal const uint WF_FOLDER_TYPE_ADAPTATION_FORWARDED_T = (uint)OMFolderType.TM_AdaptationForwarded;
        internal const uint WF_FOLDER_TYPE_RECOGNITION_T = (uint)OMFolderType.TM_SpeechRecognition;
        internal const uint WF_FOLDER_TYPE_RECOGNITION_EXEC_T = (uint)OMFolderType.TM_SpeechRecognitionQueue;
        internal const uint WF_FOLDER_TYPE_ADAPTATION_WAITING_LIST_T = (uint)OMFolderType.TM_AdaptationWaitingList;
    }
}
