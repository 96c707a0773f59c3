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
        // the folder types of 041's trees, lists, property pages and folder selection dialog that
        // no folder tree of this product holds either
        UserOfficialCategory, SentItems, DeleteItems, DraftItems, UserAdminSendFax, UserAdminSendVoice,
        UserAdminSendEmail, UserAdminSendFile, GeneralLinkFolder, userOfficialCategoryFilter, UserTrash, Filter,
        FilterTrash, FilterSentItems, FilterWorking, FilterInBox, InBoxPrivate,
        MailIndexDBCleaing, Received, Rejected, SortedData, IncidentSeizure, IncidentReceiptMail, IncidentUpload,
        AdjustMessage, CommandHistory, RestoreOriginal, CaptureAgentInstall, Log, ReceivingMailBackup,
        TMDictationOutbox, Recycle, AdaptationSend, AfterSalesSearchResult, AllFilesFolder, Alldocument, Archive, ArchiveFolder,
        AuthorDictate, Blank, CM4Std, COMMON_TASK_INPUT_TRAY, CheckedFinishedBox, CloudUploadFolder,
        CompletedFolder, ConferenceFolder, ConferenceRoomFolder, Correcting, DICTATION_DELETED_MONTHLYTRAY,
        DICTATION_DEVELOPING_TRAY, DICTATION_GROUP_TRAY, DICTATION_SR_TRAY, DeletedBox, Dictate, Dictation,
        DictationFolder, DictationReport, DictationTemplateFolder, DistributeList, Document,
        DocumentTrayForDictation, EditingBox, EditingFolder, EncryptFolder, External, ExtraFolder1,
        ExtraFolder2, ExtraFolder3, Favorite, FolderType_AdaptDictation, FolderType_AdaptDictationA,
        FolderType_AdaptDictationN, FolderType_AdaptFile, FolderType_AdaptFileA, FolderType_AdaptFileN,
        FolderType_AudioFolder, FolderType_AudioFolderE, FolderType_AudioFolderF, FolderType_AudioFolderG,
        FolderType_AudioFolderH, FolderType_AudioFolderI, FolderType_AudioFolderJ, FolderType_AudioFolderK,
        FolderType_AudioFolderL, FolderType_AudioFolderM, FolderType_UserHome, FreeBox, GeneralCategory,
        HOTLINE_SUPPORT_INPUT_TRAY, HSStd, HardwareForDictation, INBOXSUB, INCOMING_TRAY, I_ASSIGN_TRAY,
        I_OWN_TRAY, InProgress, InTray, IncludeInbox, IncludeInboxForwarded, InputArrangeCompleteFolder,
        IntroduceBehind, IntroduceCompleted, IntroduceFront, IntroduceList, IntroduceRecycleBox, LOCALStd,
        LinkDataFolder, LocalFolder, LogFoward, LowPriorityBox, MCStd, MailBox, MailInbox,
        MailReceiveFolder, MasterDistributionList, MasterDocumentTray, MasterForwarded, MasterInbox,
        MasterSpRecognized, OtherDocumentTray, OtherForwarded, OtherInbox, OutTray,
        OutboxCompletedNotDownload, OutboxForDictation, PCSoftForDictation, PERSONAL_INPUT_TRAY,
        PausedDictation, PelletixCommonFolder, PelletixVRFolder, RPStd, RecTemplate, RecTemplateLater,
        RecTemplateUPLOADING, RecoveredTracks, RemoteRecorderFolder, RequestFolder, RetentionPeriodExpired,
        ScanFolder, ScanStockFolder, Search, SearchResults, Secho, SharedFreeBox, Sharing, Smart,
        SupperBuilder, TEAM_TASK_INPUT_TRAY, TMDocumentSentBox, TMDocumentTrack, TMTrack,
        TYPIST_ADAPTATIONFWD_LOGSTORAM, Tomoko, Track, Training, TransFinishedBox, Transcript,
        TranscriptionFolder, TransferringBox, TrashDownload, TrashNormal, TypistArrangeCompleteFolder,
        USBDictate, UncheckedBox, UncompletedFolder, UploadErrBox, UploadErrBox2, UserFolder,
        VolatileAdaptation, VrxCompleted, VttHistory, Waitingtotranscribe, Work, WorkDownloadTray,
        WorkForwarded, WorkNormalRecTemplate, WorkNormalRecTemplateLater, WorkNormalRecTemplateUploading,
        WorkOutbox, WorkingFolder, WpDownloadTray, WpOnline, WpOutbox, WpSentItems, Z,
        // the folders of other product lines that 041's lists and panes name: the transcription
        // log, recovered, mirroring and speech recognition work folders, and the scanned
        // read-in, read-out and recognition-through folders
        TranscriptionLogFolder, RecoveredFolder, MirroringFolder,
        SpeechRecognition_ErrorQueue, SpeechRecognition_HoldQueue, SpeechRecognition_InWork,
        SpeechRecognition_PauseQueue, SpeechRecognition_OutWork, SpeechRecognition_UserErrorQueue,
        SpeechRecognition_WaitQueue, SpeechRecognition_WaitInWork,
        READIN_RESERVATION, READIN_FAIL, READIN_YAKU_RESERVATION, READIN_YAKU_FAIL, PACK_FAKING, YAKU_FAKING,
        READOUT_FILE, READOUT_IN, READOUT_FAILED_FILE, READOUT_FAILD_DATA, READOUT_FAKING,
        THROUGH_RECEIPT_IN, THROUGH_RECEIPT_FAILED_FILE, THROUGH_RECEIPT_IN_WAVE, THROUGH_RECEIPT_IN_ECHO,
        THROUGH_RECEIPT_FAIL_FILE, THROUGH_RECEIPT_FAIL_WAVE, THROUGH_RECEIPT_FAIL_ECHO,
        // the network pools, mailboxes and cabinets whose lists the main window's sort menu names
        X_POOLBOX, X_MAILBOX, X_CABINET, S_POOLBOX, S_MAILBOX, S_CABINET, M_POOLBOX, M_MAILBOX, M_CABINET, XL_POOLBOX,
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
        // the install mode of another product line, whose software update 041's help menu leaves
        // to the managed settings
        SCREEN_BASE_F2,

        // The system of the players, which keep their dictations on this PC
        PLAYER_SYSTEM = StandaloneSystem,
        // the names the device settings screens give these values
        CO = 100,
        Professional = 101,
        ServerClient = 102,
        StandAlone = StandaloneSystem,
        StandAloneDeviceCustomizationTool = 103,
        Standalone = StandaloneSystem,
        TestCO = 104,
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
