using System;


namespace OptionManagement
{
   public enum KeyboardCategory
    {
        /// <summary>
        /// Numbering starts at 1, so a default-initialised field (0) matches no category.
        /// </summary>
        PlaybackControl = 1,
        DirectRecording,
        General,
        VoiceRecognition,
        TextCorrection,
        DragonUserCommands
    }

    /// <summary>
    /// Values come in blocks of 100 that follow the KeyboardCategory order: playback from 101,
    /// direct recording from 201, general from 301, voice recognition from 401, text correction
    /// from 501 and user commands from 601. Playback already runs to 128 and voice recognition to
    /// 427, so a new member must stay below the next hundred.
    /// </summary>
    public enum KeyboardCommand
    {
        None = 0,
        LaunchDM = 1,
        PlayStop = 101,
        Stop,
        FastForward,
        Rewind,
        NextIndexMark,
        PreviousIndexMark,
        NextVerbalComment,
        PreviousVerbalComment,
        JumpToTop,
        JumpToEnd,
        VolumeUp,
        VolumeDown,
        SpeedUp,
        SpeedDown,
        ToneUp,
        ToneDown,
        NoiseCancellationLevel,
        InsertIndexMark,
        DeleteIndexMark,
        DictationInstructionCommentMode,
        SwitchPlaybackViewMode,
        SwitchRemainLengthIndication,
        BackToTheMainWindow,
        Finished,
        Pending,
        GoNextFile,
        FinishedAndGoNextFile,
        PendingAndGoNextFile,
        Record = 201,
        RecordVerbalComment,
        SwitchBetweenHighAndNormalPriority,
        SwitchBetweenConferenceAndDictation,
        SwitchBetweenInsertAndOverwriteMode,
        PendingDictation,
        FinishDictation,
        ChangeSavingFolder,
        SendNotsendFinishedDictation,
        DeleteInstructionComment,
        Undo,
        Redo,
        Cancel,
        NewDictation = 301,
        EditDictation,
        StartVoiceRecognition,
        PropertyView,
        HotkeysOnOff,
        DownloadAll,
        StartTranscription,
        ShowSearchDialog,
        SendForCorrection = 401,
        ShowCorrectionDialog,
        ShowSpellDialog,
        TrainWord,
        AddNewWord,
        StartDragonAudioSetupWizard,
        CopyToClipboard_VR,
        CreateNewCommand,
        SwitchToNormalMode,
        SwitchToDictationMode,
        SwitchToCommandMode,
        SwitchToNumbersMode,
        SwitchToSpellMode,
        NextField,
        PreviousField,
        ClearFieldDelimiters,
        CapitalizeWord,
        CompoundWords,
        MicrophoneSleepOn,
        SelectNextWord,
        SelectPreviousWord,
        MoveCursorBackward,
        MoveCursorForward,
        Cut,
        Copy,
        Paste,
        Template,
        Save = 501,
        Print,
        PrintPreview,
        CopyToClipboard_TC,
        UserCommand1 = 601,
        UserCommand2,
        UserCommand3,
        UserCommand4,
        UserCommand5,
        UserCommand6,
        UserCommand7,
        UserCommand8,
        UserCommand9,
        UserCommand10,
        // the names the device settings screens give these values
        kcAddNewWord = AddNewWord,
        kcBackToMainWindow = BackToTheMainWindow,
        kcCapitalizeWord = CapitalizeWord,
        kcChangeSavingFolder = ChangeSavingFolder,
        kcClearFieldDelimiters = ClearFieldDelimiters,
        kcCommandMode = SwitchToCommandMode,
        kcCompoundWords = CompoundWords,
        kcCopyToClipboard = CopyToClipboard_VR,
        kcDictationMode = SwitchToDictationMode,
        kcDisplayProgrammableButtonToggle = SwitchRemainLengthIndication,
        kcDownloadAll = DownloadAll,
        kcEditDictation = EditDictation,
        kcEditRedo = Redo,
        kcEditStartDictation = StartTranscription,
        kcEditUndo = Undo,
        kcFowardLarge = FastForward,
        kcIndexMarkDelete = DeleteIndexMark,
        kcIndexMarkInsert = InsertIndexMark,
        kcIndexMarkNext = NextIndexMark,
        kcIndexMarkPrevious = PreviousIndexMark,
        kcInstructionDelete = DeleteInstructionComment,
        kcInvalid = None,
        kcJumpToEnd = JumpToEnd,
        kcJumpToTop = JumpToTop,
        kcMacro1 = UserCommand1,
        kcMacro10 = UserCommand10,
        kcMacro2 = UserCommand2,
        kcMacro3 = UserCommand3,
        kcMacro4 = UserCommand4,
        kcMacro5 = UserCommand5,
        kcMacro6 = UserCommand6,
        kcMacro7 = UserCommand7,
        kcMacro8 = UserCommand8,
        kcMacro9 = UserCommand9,
        kcNewDictation = NewDictation,
        kcNewMacro = CreateNewCommand,
        kcNextField = NextField,
        kcNoiseReductionLevel = NoiseCancellationLevel,
        kcNormalMode = SwitchToNormalMode,
        kcNumberMode = SwitchToNumbersMode,
        kcPlayStop = PlayStop,
        kcPlaybackModeToggle = SwitchPlaybackViewMode,
        kcPreviousField = PreviousField,
        kcRecFinish = FinishDictation,
        kcRecPending = PendingDictation,
        kcRecSendToggle = SendNotsendFinishedDictation,
        kcRecToggleConf = SwitchBetweenConferenceAndDictation,
        kcRecToggleRecord = Record,
        kcRecToggleUrgent = SwitchBetweenHighAndNormalPriority,
        kcRecVCStartStop = RecordVerbalComment,
        kcReviewNextComment = NextVerbalComment,
        kcReviewPrevComment = PreviousVerbalComment,
        kcRewindLarge = Rewind,
        kcSendForCorrection = SendForCorrection,
        kcShowCorrectionDialog = ShowCorrectionDialog,
        kcShowSpellDialog = ShowSpellDialog,
        kcSleepOn = MicrophoneSleepOn,
        kcSpeedDecrease = SpeedDown,
        kcSpeedIncrease = SpeedUp,
        kcSpelling = SwitchToSpellMode,
        kcStop = Stop,
        kcToggleHotKeys = HotkeysOnOff,
        kcToggleInsertOverwrite = SwitchBetweenInsertAndOverwriteMode,
        kcToneDecrease = ToneDown,
        kcToneIncrease = ToneUp,
        kcTrainWord = TrainWord,
        kcVcModeToggle = DictationInstructionCommentMode,
        kcViewPropertySheet = PropertyView,
        kcVolumeDecrease = VolumeDown,
        kcVolumeIncrease = VolumeUp,
        kcWizard = StartDragonAudioSetupWizard,
    }

    /// <summary>
    /// DM trays run from 1 to 24 and TM trays from 101 to 130. Inserting a member mid-block shifts
    /// every later implicit value in that block, so append new trays at the end of a block.
    /// </summary>
    public enum FolderType
    {
        Root = 0,

        // DM only
        DM_DictationTray = 1,
        DM_DownloadTray,
        DM_FolderA,
        DM_FolderB,
        DM_FolderC,
        DM_FolderD,
        DM_FolderE,
        DM_FolderF,
        DM_FolderG,
        DM_RecordingTray,
        DM_Outbox,
        DM_Email,
        DM_FTP,
        DM_SentItems,
        DM_Finished,
        DM_Backup,
        DM_RecycleBox,
        DM_DocumentTray,
        DM_MyDocument,
        DM_Adaptation,
        DM_SpeechRecognition,
        DM_SpeechRecognitionQueue,
        DM_SpeechRecognitionFinished,
        DM_AdaptationWaitingList,


        // TM only
        TM_DictationTray = 101,
        TM_DownloadTray,
        TM_FolderA,
        TM_FolderB,
        TM_FolderC,
        TM_FolderD,
        TM_FolderE,
        TM_FolderF,
        TM_FolderG,
        TM_Inbox,
        TM_OutboxOfDictationTray,
        TM_EmailAsDictationTray,
        TM_FTPAsDictationTray,
        TM_Forwarded,
        TM_Finished,
        TM_Backup,
        TM_RecycleBox,
        TM_TranscriptionistTray,
        TM_DocumentTray,
        TM_MyDocument,
        TM_OutboxOfDocumentTray,
        TM_EmailOfDocumentTray,
        TM_FTPOfDocumentTray,
        TM_SentItems,
        TM_Adaptation,
        TM_AdaptationForwarded,
        TM_SpeechRecognition,
        TM_SpeechRecognitionQueue,
        TM_SpeechRecognitionFinished,
        TM_AdaptationWaitingList,

        /// <summary>
        /// Set well apart from both tray ranges so it never collides with a real tray.
        /// </summary>
        None = 999,

        // Names the engine's callers give trays of this list
        Unknown = None, MyDocument = DM_MyDocument, DocumentTray = TM_DocumentTray,

        // Names of the same trays used by the folder mirroring code (the number in the name is the type)
        _2_COMMENT = DM_DownloadTray,
        _3_TEMPLATE = DM_FolderA,
        _4_EXPRESSION = DM_FolderB,
        _5_TRANSCRIPTION = DM_FolderC,
        _6_STANDARD1 = DM_FolderD,
        _7_STANDARD2 = DM_FolderE,
        _8_STANDARD3 = DM_FolderF,
        _9_WORDPROCESSING = DM_FolderG,
        _19_CLINICAL_STATISTICS = DM_MyDocument,
        _102_TM_NOTE = TM_DownloadTray,
        _103_TM_REFERENCE = TM_FolderA,
        _104_TM_TEMPLATE = TM_FolderB,
        _105_TM_NORMAL = TM_FolderC,
        _106_TM_NORMAL1 = TM_FolderD,
        _107_TM_NORMAL2 = TM_FolderE,
        _108_TM_NORMAL3 = TM_FolderF,
        _109_TM_NORMAL4 = TM_FolderG,
        _120_TM_CLINICAL_STATISTICS = TM_MyDocument,
        DM_AdaptationFolder = DM_Adaptation,
        TM_AdaptationFolder = TM_Adaptation,

        // Folders that hold custom folders (folder attributes are written for them)
        DM_OMCustomFolder = DM_FolderA,
        DM_OMCustomFolder_9 = DM_FolderG,
        TM_OMCustomFolder = TM_FolderA,
        TM_OMCustomFolder_9 = TM_FolderG,

        // Trays of the personal / auto speaker workflow: Temps to Spam are contiguous, Untyped lies apart
        PersonalTemps = 201,
        PersonalPending,
        PersonalEnd,
        PersonalDone,
        PersonalCheckOut,
        PersonalReturned,
        PersonalFinaled,
        PersonalSpam,
        PersonalUntyped = 210,
        AutoSpeakerTemps = 301,
        AutoSpeakerPending,
        AutoSpeakerEnd,
        AutoSpeakerDone,
        AutoSpeakerCheckOut,
        AutoSpeakerReturned,
        AutoSpeakerFinaled,
        AutoSpeakerSpam,
        AutoSpeakerUntyped = 310,

        // Trays of the send / receive workflow: each side is contiguous, mirrored pair by pair
        WaitEdit = 401,
        Sending,
        SendedCheck,
        ReturnCheck,
        SendedReceipt,
        Completion,
        SentArchive,
        Reflecting = 501,
        Reflected,
        SendingCheck,
        ReceivingCheck,
        ReceivingAcknowledge,
        SendingAcknowledge,
        ReceivingAcknowledge2,

        // Custom folder types: DM 1000-3999, TM 4000-6999, MT 7000-9999
        CustomNone = None,
        CustomMinValue = 1000,
        DmCustomMaxValue = 3999,
        TmCustomMinValue = 4000,
        TmCustomMaxValue = 6999,
        MtCustomMinValue = 7000,
        CustomMaxValue = 9999,

        // Names of the profile update step: the finished folder whose adaptation queuing follows the adaptation rule, and any other
        FINISHED_JOBS = TM_Finished,
        OTHERS = None,

        // The first type of a root folder (a folder tree's own trays; 0 is the tree's root)
        RootFolderMin = DM_DictationTray,

        // Trays of the signing / dispatch workflow, which 018's folder tree names by their fixed texts
        DssRecoverMe = 601, IdRecoverMe, DssSEW, IdSEW, IdSendMe, IdSendMeExternal, DssSign, IdSign,
        IdSyncSign, IdMark, DssDispatch, IdDispatch, IdSyncDispatch, DssDispatchValid, IdDispatchValid,
        IdSyncDispatchValid, DssAuthroize, IdSyncAuthroize, IdAuthroize, FolderIdDispatchRemark,
        DssSignInvalid, IdSignInvalid, DssSEWInvalid, IdSEWInvalid, DssSendMeExternalInvalid,
        IdSendMeExternalInvalid, DssSendMeInvalid, IdSendMeInvalid, IdMarkInvalid, DssMakeMarkExternalOut,
        CustMakeMarkExternalOut, DssMakeMarkExternalOutInvalid, CustMakeMarkExternalOutInvalid,
        DssMakeMarkExternalIn, CustMakeMarkExternalIn, DssDispatchMarkExternal, CustDispatchMarkExternal,
        DssDispatchMarkExternalInvalid, CustDispatchMarkExternalInvalid, CustAuthMarkExternal,

        // The trays under the names of 041's folder property page (SR: the transcription module's)
        FolderUnknown = None,
        FolderDownloadTray = DM_DownloadTray, FolderDownloadTraySR = TM_DownloadTray,
        FolderFolderA = DM_FolderA, FolderFolderB = DM_FolderB, FolderFolderC = DM_FolderC, FolderFolderD = DM_FolderD,
        FolderFolderE = DM_FolderE, FolderFolderF = DM_FolderF, FolderFolderG = DM_FolderG,
        FolderFolderASR = TM_FolderA, FolderFolderBSR = TM_FolderB, FolderFolderCSR = TM_FolderC, FolderFolderDSR = TM_FolderD,
        FolderFolderESR = TM_FolderE, FolderFolderFSR = TM_FolderF, FolderFolderGSR = TM_FolderG,
        FolderInTray = DM_DictationTray, FolderInTraySR = TM_Inbox,
        FolderOutbox = DM_Outbox, FolderOutboxSR = TM_OutboxOfDictationTray, FolderDictationOutboxSR = TM_OutboxOfDictationTray,
        FolderMailBox = DM_Email, FolderMailBoxSR = TM_EmailAsDictationTray,
        FolderSent = DM_SentItems, FolderSentSR = TM_SentItems,
        FolderArchive = DM_Finished, FolderArchiveSR = TM_Finished,
        FolderDeletedTracks = DM_RecycleBox, FolderDeletedTracksSR = TM_RecycleBox,
        FolderWaitingList = DM_AdaptationWaitingList, FolderWaitingListSR = TM_AdaptationWaitingList,
        FolderDocumentOutboxSR = TM_OutboxOfDocumentTray, FolderDocumentMailBoxSR = TM_EmailOfDocumentTray,
        FolderDocumentSentSR = TM_SentItems, FolderDocumentDeletedSR = TM_RecycleBox,
        FolderUserFolder = DM_MyDocument, FolderUserFolderSR = TM_MyDocument,
        // Trays of that page that the list above lacks
        FolderOutTray = 701, FolderOutTraySR, FolderRecoveredTracks, FolderRecoveredTracksSR,
        FolderRetentionPeriodExpired, FolderRetentionPeriodExpiredSR, FolderExtraFolder1, FolderExtraFolder1SR,
        FolderExtraFolder2, FolderExtraFolder2SR, FolderExtraFolder3, FolderExtraFolder3SR
    }


    public enum ModuleType
    {
        typeDM = 1,
        typeTM,
        typeMT,
        typeNotificationTM,
        typeNotificationDM,

        // Names the feedback profile gives the two modules
        DS_7000 = typeDM, DS_7100 = typeTM,

        // Names 018's transfer library gives the two modules
        DM = typeDM, TM = typeTM,

        // Names the notifier gives the modules whose options it reads
        TypistClient = typeNotificationTM, DictationClient = typeNotificationDM,
        // Names 041's panes give the two modules (the recording and the transcribing side)
        Dictation = typeDM, RecordingLiteDM = typeDM, DictationWorkflow = typeDM,
        Transcription = typeTM, Typist = typeTM, Secretary = typeTM, CorrectOriginalTM = typeTM, TranscriptionWorkflow = typeTM,
        // The playback-only module of another product line, which 041's document list names
        Player = 100,
        // The fax module of another product line, which 041's folder selection dialog names
        FAX,
        // The modules of other product lines that 041's adaptation settings, process status editor
        // and folder tree sorter name
        ModuleTypeNScheduler, TypistManagement, SimpleMobile,
        // The modules of other product lines that 041's play button, player wrapper and speech
        // recognition operations name: the transcribe bar, the direct recording window, the
        // compact player, and two players whose foot switch the speech recognition treats apart
        TranscribeBar, DirectRecording, CompactPro, dssVocimase, dssPlayer,
        // The microphone module of another product line, the only one whose status bar 041's device
        // operation shows a connected foot switch in
        LocalMic,
        // The modules 041's editor windows name: the text editor opened on its own, as the text
        // correction window or from the recorder; the speech recognition module, its two licensed
        // kinds, and the renderer the speech recognition editor starts as
        NORMAL, TCW, MoRecorder, VR, KNOWN_VOICE_RECOGNITION, KNOWN_VOICE_RECOGNITION_PLUS, Render,
        // The full product's module as the Express window names it (Express itself runs as typeDM
        // to record and typeTM to play)
        DORVETRO,
    }

   
    /// <summary>
    /// Both roles together give Author | Transcriptionist = 3.
    /// </summary>
    [Flags]
    public enum ProfileType
    {
        None = 0,
        Author = 1,
        Transcriptionist = 2
    }


   
	public enum Proxy
	{
		InternatExplorer = 1,
		NotProxy,
		SprcifiedProxy,

		// Names the callers give these values
		ProxyValueIE = InternatExplorer, ProxyValueNo = NotProxy, ProxyValueCustom = SprcifiedProxy,
		IE = InternatExplorer, NONE = NotProxy, SETTING = SprcifiedProxy
	}

    
	public enum Return
	{
		retSuccess = 0,
		retError,
		retErrParam,
		retErrAccess,
		retNoFile,

		// The names of retSuccess and retError in the callers
		OK = retSuccess, SUCCESS = retSuccess, Success = retSuccess, SCS = retSuccess, SET_SUCCEED = retSuccess,
		Normal = retSuccess, NORMAL = retSuccess, normal = retSuccess, NORMAL_TERMINATION = retSuccess, NONE = retSuccess,
		NoError = retSuccess, NoErr = retSuccess, NO_ERROR = retSuccess, cNoError = retSuccess,
		Ret_Ok = retSuccess, RET_OK = retSuccess, OPTIONMNG_OK = retSuccess, OPT_RET_SUCCESS = retSuccess,
		FAILURE = retError, READ_XML_ERROR = retError
	}

   
    public enum ResolveFilename
    {
        Automatic = 1,
        Prompt
    }

   
    public enum ProfileKind
    {
        New = 1,
        Existing,
        Copy
    }


    
    public enum RenameFormatType
	{
        FileName = 1,
        AuthorID,
        WorkTypeID,
        JobNo,
        Priority,
        PriorityLevel,
        CreatedDate,
        CompletedDate,
        OptionItem1,
        OptionItem2,
        OptionItem3,
        OptionItem4,
        OptionItem5,
        OptionItem6,
        OptionItem7,
        OptionItem8,
        OptionItem9,
        OptionItem10,
        Comment,
        DownloadedDate,
        ImportedDate,
        ReceivedDate,

        // Names the callers give these values, and the types they name that the list above lacks
        REN_TYPE_FILENAME = FileName, REN_TYPE_RECODER_ID = AuthorID, REN_TYPE_WORKTYPE_ID = WorkTypeID, WorkType = WorkTypeID,
        REN_TYPE_JOB_NUMBER = JobNo, REN_TYPE_PRIORITY_STATUS = Priority, REN_TYPE_PRIORITY_LEVEL = PriorityLevel,
        REN_TYPE_CREATED_DATE = CreatedDate, REN_TYPE_COMPLETED_DATE = CompletedDate,
        REN_TYPE_OPT1 = OptionItem1, REN_TYPE_OPT2 = OptionItem2, REN_TYPE_OPT3 = OptionItem3, REN_TYPE_OPT4 = OptionItem4,
        REN_TYPE_OPT5 = OptionItem5, REN_TYPE_OPT6 = OptionItem6, REN_TYPE_OPT7 = OptionItem7, REN_TYPE_OPT8 = OptionItem8,
        REN_TYPE_OPT9 = OptionItem9, REN_TYPE_OPT10 = OptionItem10, REN_TYPE_NOTES = Comment,
        REN_TYPE_DOWNLOAD_DATE = DownloadedDate, REN_TYPE_RECEIVE_DATE = ReceivedDate,
        PriorityStatus = ReceivedDate + 1, StartTime, EndTime, FileID, REN_TYPE_DOWNLOAD_DATE_OLALL,

        // The items of 041's file name format dialog: its option items, and the parts the list above lacks
        Option1 = OptionItem1, Option2 = OptionItem2, Option3 = OptionItem3, Option4 = OptionItem4, Option5 = OptionItem5,
        Option6 = OptionItem6, Option7 = OptionItem7, Option8 = OptionItem8, Option9 = OptionItem9, Option10 = OptionItem10,
        YYMMDD = REN_TYPE_DOWNLOAD_DATE_OLALL + 1, HH, MM, SS, UserName, ActiveOffice, SequenceNumber, Continue, Free1, Free2, Free3
    }


    
    public enum RenameFormatSeparator
    {
        /// <summary>
        /// Implicit numbering starts at 0, so a default-initialised field means no separator.
        /// </summary>
        None,
        Space,
        Hyphen,
        Period,
        Underscore,

        // Names the callers give these values
        REN_SPARATOR_SPACE = Space, REN_SPARATOR_MINUS = Hyphen, REN_SPARATOR_PERIOD = Period, REN_SPARATOR_UNDERBAR = Underscore
    }


    
    public enum OpenWordProcessor
    {
        SprcifiedWordProcessor = 1,
        UsingDocumentTemplate
    }


    public enum OpenProfileStatusCode : uint
    {
        SUCCESS = 0,
        LASTTIME_SETTINGWASFAILED,
        LOAD_BACKUPFILE,
        LOAD_DEFAULTFILE,
        /// <summary>
        /// Set explicitly, because 4 is skipped; the implicit members above are 1 to 3.
        /// </summary>
        LOAD_FAIL = 5,

        // Causes 041's main window names that the loading above does not tell apart: the file
        // is missing, may not be read, or is damaged
        FileNonExistence, FileNonPermission, FileCorrupt,
    }


    public enum TranscribeBarDisplayMode
    {
        Standard = 1,
        TranscribeBar
    }


	#region "Enum Section"
	public enum UpdateConfirmation
	{
		MinozaUpdateService = 1,
		NotConfirmation
	}

	public enum Protocol
	{
		POP3SMTP = 1,
		IMAP,
		ExtendedMAPI,
		GroupWise,
		Notes,
		Outlook,
		E_PROTOCOL_DRAGON_ONLINE,

		POP = POP3SMTP,
		EXCHANGE_WEB_SERVICE = Outlook,

		// Names 041's address list gives the protocols (MCAPI: the extended MAPI), and the protocols it names that the list above lacks
		NOTES = Notes, MCAPI = ExtendedMAPI, SMTP = 8, OpenClient, CAS,

		// Names 041's option screens give the protocols, and the web mail services' profiles they tell apart
		OUTLOOK = Outlook, POP3 = POP3SMTP, PopSmtp = POP3SMTP, IMAP4 = IMAP, ImapSmtp = IMAP, Groupwise = GroupWise, Mapi = ExtendedMAPI, NotesAdressBook = Notes,
		WEBMAIL,
	}

	public enum OutgoingServerAuthentication
	{
		UseSameSetting = 1,
		LogonUsing,
        BeforeSendingMail,

		// Names 041's e-mail settings give these values
		USE_SAME_SETTING = UseSameSetting, SameSettings = UseSameSetting, SameAsIncoming = UseSameSetting,
		USE_SPECIFIED = LogonUsing, EnterSettings = LogonUsing, LogOnUsing = LogonUsing,
		AUTH_LOGON_TO_POP = BeforeSendingMail, PopbeforeSmtp = BeforeSendingMail, POPBeforeSMTP = BeforeSendingMail,
    }

    public enum UseConfigFile
    {
        None = 0,
        Default,
        LoginUser,
        ComputerName,
        Repository,
        Custom
    }

	public enum VoiceRecognitionUserMode
	{
		LocalProfile = 1,
		RoamingProfile
	}
	
	public enum SystemManagementType
	{
		StandaloneSystemAllUser = 1,
		StandaloneSystemIndividual,
		WorkgroupSystemAllUser,
		WorkgroupSystemIndividual,
		SCPManagement,

		// Names the feedback profile gives the standalone and the workgroup modes
		SYSTEM_MANAGEMENT_TYPE_SINGLE = StandaloneSystemAllUser, SYSTEM_MANAGEMENT_TYPE_ENTERPRISE = WorkgroupSystemAllUser,
		ENTERPRISE_SYSTEM = WorkgroupSystemAllUser,
		/// <summary>
		/// At 99 it stays clear of the management modes 1 to 5.
		/// </summary>
		None = 99
	}

    public enum UserType
    {
        Author = 1,
        Transcriptionist
    }

    public enum UserManagementCategory
    {
        User = 1,
        Group,

        // Name 041's e-mail and FTP wizards give the user's own settings
        Normal = User,
    }
    
    public enum ProvideFeedBackValue
	{
		No = 0,
		Yes,
		/// <summary>
		/// Kept at 99 so an unset value is never read as No (0) or Yes (1).
		/// </summary>
		Unset = 99,

		// Names 041's privacy policy page gives the answers
		Enable = Yes, Disable = No, Unselected = Unset,
	}

    public enum TransmissionFormat
    {
        Contain = 1,
        NotContain
    }

	public enum LedColor
	{
		/// <summary>
		/// At 0, an uninitialised colour reads as Off.
		/// </summary>
		Off = 0,
		Red,
		Blue,
		Green,
		Orange,
		Yellow,
		// the names the device settings screens give these values
		Megenta = 6,
		Blink = 7,
	}

    public enum TranscribeBarCustomization
    {
        NonDisplay = 1,
        Display
    }

    public enum TranscribeBarButtonCustomization
    {
        NonDisplayButton = 1,
        DisplayButton
    }

    public enum TranscribeBarLength
    {
        LengthInstead = 1,
        RemainTime
    }

	public enum OLETYPE
	{
		Embedded = 1,
		Linked
	}

    /// <summary>
    /// Members here share numbers: InstallMode_Standalone and ConfigManagementMode_Individual are
    /// both 0, and InstallMode_Workgroup, ConfigManagementMode_AllUser and OLEType_Embedded are all
    /// 1. Turning a number back into a name (ToString, Enum.GetName) can therefore return either
    /// member, so compare by value, not by name.
    /// </summary>
    public enum RegistryValue
    {
        InstallMode_Standalone = 0,
        InstallMode_Workgroup = 1,
        ConfigManagementMode_Individual = 0,
        ConfigManagementMode_AllUser = 1,
        ConfigManagementMode_SCPManagement = 20,
        OLEType_Embedded = 1,
        OLEType_Linked = 2
    }
    
    public enum VoiceRecognitionOutputFormat
    {
        /// <summary>
        /// At 0, a default-initialised format is Undefined rather than a real file type.
        /// </summary>
        Undefined = 0,
        MSWordDoc,
        MSWordDocx,
        WordPerfectWpd,
        PlainText,
        RichText,

        // Names 041's output format box gives the formats (NotExport: no file is written)
        NotExport = Undefined, TxtFile = PlainText, RtfFile = RichText, DOCFile = MSWordDoc,
        DOCXFile = MSWordDocx,
    }
    
    internal enum RegType
    {
        None = 0,
        /// <summary>
        /// Starts at 2, so 1 is not a valid member; HKEY_LOCAL_MACHINE follows as 3.
        /// </summary>
        HKEY_CURRENT_USER = 2,
        HKEY_LOCAL_MACHINE,
    }
    
    public enum VoiceRecognitionRange
    {
        EntireFile = 1,
        BetweenIndexMarks
    }

    public enum SystemSound
	{
		Off = 0,
		On
	}
	#endregion

	#region "(PowerMic Mobile)"

	public enum HandsFreeRec_Model
	{
		/// <summary>
		/// Numbering starts at 0, unlike most enums here, which start at 1.
		/// </summary>
		RS27 = 0,
		RS28,
		RS31,
		RS32
	}

	public enum HandsFreeRec_PedalOperation
	{
		ContinuousPress = 0,
		ShortPress
	}
	#endregion

	/// <summary>
	/// Encryption of a folder (its attribute file holds cryptical)
	/// </summary>
	public enum Encryption
	{
		notEncrypted = 0,
		encrypted
	}

	/// <summary>
	/// Owner of a folder (its attribute file holds confidential when the folder owns it)
	/// </summary>
	public enum Ownership
	{
		user = 0,
		folder
	}
}
