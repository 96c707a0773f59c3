#pragma warning disable CS1591

namespace DNSTools
{
    /// <summary>
    /// Every member has an explicit value, so declaration order does not set the numbers. Moving a
    /// line changes nothing, but editing a number changes the value used wherever that member
    /// appears. The values are neither consecutive nor in ascending order.
    /// </summary>
    public enum ZalmeroEngineOptionConstants
    {
        dgnengoptionUseConfidence = 1,
        dgnengoptionSaveCorrectionToArchive = 2,
        dgnengoptionCollectDictationData = 3,
        dgnengoptionReturnPauseFillers = 4,
        dgnengoptionLoadUserWithoutUserOptions = 5,
        dgnengoptionWaveDataAlwaysPreserved = 6,
        dgnengoptionComputeSpeed = 7,
        dgnengoptionEnableRecognitionModeCommands = 8,
        dgnengoptionSelectBringsUpCorrectionMenu = 9,
        dgnengoptionSelectSearchesBackwards = 10,
        dgnengoptionCorrectBringsUpSpellDialog = 11,
        dgnengoptionSpellBringsUpSpellDialog = 12,
        dgnengoptionAutomaticallyAddWordsToVocabulary = 13,
        dgnengoptionAutomaticPlaybackOnCorrection = 14,
        dgnengoptionShowOnlyChoicesOnCorrection = 15,
        dgnengoptionAnchorCorrectionMenu = 16,
        dgnengoptionDoubleClickForCorrection = 17,
        dgnengoptionMaxCorrectionMenuChoices = 18,
        dgnengoptionPauseRequiredBeforeCommandsMs = 19,
        dgnengoptionEnableNaturalLanguageCommands = 20,
        dgnengoptionEnableCommandsInHtmlWindows = 21,
        dgnengoptionRequireClickToSelectControls = 22,
        dgnengoptionEnableMouseMotionCommands = 23,
        dgnengoptionMouseMovementSpeed = 24,
        dgnengoptionDragonBarMode = 25,
        dgnengoptionDragonBarShowsMessages = 26,
        dgnengoptionDragonBarShowsExtras = 27,
        dgnengoptionBeepAfterRecognition = 28,
        dgnengoptionAnchorResultsBox = 29,
        dgnengoptionResultsBoxAutoHideDelaySec = 30,
        /// <summary>
        /// 80 sits between 30 and 31 in the listing, so a member added right after it without a
        /// value would get 81, not 31.
        /// </summary>
        dgnengoptionUseClassicResultsBox = 80,
        dgnengoptionStoreCorrectionsInArchive = 31,
        dgnengoptionCorrectionsArchiveSizeMs = 32,
        dgnengoptionConserveDiskSpaceForUserFiles = 33,
        dgnengoptionIncrementalAdaptationInGeneralTraining = 34,
        dgnengoptionDiskSpaceReservedForPlaybackKb = 35,
        dgnengoptionSaveRecordedDictationWithDocument = 36,
        dgnengoptionSavesCountToBackupUser = 37,
        dgnengoptionCollectDataForResearch = 38,
        dgnengoptionCreateUsabilityLog = 39,
        dgnengoptionMicrophoneOnAtStartup = 40,
        dgnengoptionLaunchDragonPadAtStartup = 41,
        dgnengoptionAutomaticallySaveUserAtShutdown = 42,
        dgnengoptionUseScreenReaderCompatibleMenus = 43,
        dgnengoptionUseActiveAccessibility = 44,
        dgnengoptionDateFormat = 45,
        dgnengoptionPowerMicHotkeyMicOnOff = 46,
        dgnengoptionPowerMicHotkeyCorrection = 47,
        dgnengoptionPowerMicHotkeyForceCommand = 48,
        dgnengoptionPowerMicHotkeyForceDictation = 49,
        dgnengoptionPowerMicHotkeyDragonBarMenu = 50,
        dgnengoptionPowerMicHotkeyMicSleepOn = 51,
        dgnengoptionPowerMicHotkeyPressToTalk = 52,
        dgnengoptionPowerMicHotkeyDictationBox = 53,
        dgnengoptionPowerMicHotkeyPlayback = 54,
        dgnengoptionPowerMicHotkeyFastPlayback = 55,
        dgnengoptionPowerMicHotkeyDragonConnect = 56,
        dgnengoptionPowerMicHotkeyTab = 57,
        /// <summary>
        /// The numbering jumps from 57 to 64; 58 through 63 are not members.
        /// </summary>
        dgnengoptionPowerMicHotkeyReturn = 64,
        dgnengoptionRequireClickToSelectLinksInIE = 65,
        dgnengoptionPowerMicHotkeyTrainWord = 66,
        dgnengoptionPowerMicHotkeySpellMode = 67,
        dgnengoptionPowerMicHotkeyNormalMode = 68,
        dgnengoptionPowerMicHotkeyNumbersMode = 69,
        dgnengoptionPowerMicHotkeyTranscribe = 70,
        dgnengoptionPowerMicHotkeyPressCancel = 71,
        dgnengoptionPowerMicHotkeySkipForward = 72,
        dgnengoptionPowerMicHotkeySkipBackward = 73,
        /// <summary>
        /// Values restart here at 161, leaving 74 through 160 outside this enum.
        /// </summary>
        dgnengoptionMyCmdsHasMacroRecorder = 161,
        dgnengoptionMyCmdsAllowStepByStepScripting = 162,
        dgnengoptionMyCmdsAllowVBAScripting = 163,
        dgnengoptionProcessAffinityMask = 164,
        dgnengoptionSkipInitialTrainingForCurrentUser = 165,
        /// <summary>
        /// 166 through 175 are absent.
        /// </summary>
        dgnengoptionValidateUsersWhileEnumerating = 176,
        dgnengoptionTimeBeforeMicSleepWithNoSound = 177,
        dgnengoptionAudioSourceDataAvailableTimeout = 178,
        dgnengoptionMaxReutterReplacement = 179,
        dgnengoptionMicHotkeyMicOnOff = 180,
        dgnengoptionCorrectionHotKey = 181,
        dgnengoptionDictationHotKey = 182,
        dgnengoptionDictationOnlyHotKey = 183,
        dgnengoptionDragonBarHotKey = 184,
        dgnengoptionSleepHotKey = 185,
        dgnengoptionPressToTalkHotKey = 186,
        dgnengoptionDictationBoxHotKey = 187,
        dgnengoptionPlaybackHotKey = 188,
        dgnengoptionFastplaybackHotKey = 189,
        dgnengoptionSelectNextVariableHotKey = 190,
        dgnengoptionDecryptionPassword = 191,
        dgnengoptionUtteranceDetectionForFileRecognition = 192,
        dgnengoptionKeepChannelOpenForFileRecognition = 193,
        dgnengoptionDontUpdateChannelForFileRecognition = 194,
        dgnengoptionSynchronizeDocumentOnPhraseFinish = 195,
        dgnengoptionSpeechThreshold = 196,
        /// <summary>
        /// 197 through 208 are absent, so the value after 196 is 209.
        /// </summary>
        dgnengoptionSmartPhoneServerPort = 209,
        dgnengoptionAllowAddKnownSenseWordsToVocabulary = 210,
        dgnengoptionAllowSearchWordsIgnoringKnownSense = 211,
        dgnengoptionRequireClickToSelectMenus = 212,
        dgnengoptionNBestParamTopChoiceOnly = 213,
        dgnengoptionLiveMicMinStopFrames = 214,
        dgnengoptionNewDragonBarLastLocation = 215,
        dgnengoptionModernDragonBarLastCollapseMode = 216,
        dgnengoptionModernDragonBarAutoCollapse = 217,
        dgnengoptionNoBackupSpeaker = 218,
        dgnengoptionEnableVoiceAdaptation = 220,
        dgnengoptionSkipWarpingDuringEfenrollTraining = 221,
    }

    /// <summary>
    /// This enum starts at 0, while the engine options start at 1. A default-initialised variable
    /// of this type therefore equals dgnruoptionRoamingUserOn, but one of
    /// ZalmeroEngineOptionConstants equals no member.
    /// </summary>
    public enum ZalmeroRoamingUserOptionConstants
    {
        dgnruoptionRoamingUserOn = 0,
        dgnruoptionMasterUserDirectory = 1,
        dgnruoptionLocalCacheDirectory = 2,
        dgnruoptionCopyLogToMaster = 3,
        dgnruoptionLimitedNetworkTraffic = 4,
        dgnruoptionRestrictLocalUserAccess = 5,
        dgnruoptionDoNotCopyDraFiles = 6,
        dgnruoptionAudioSettingsOverride = 7,
        dgnruoptionAlwaysBreakLock = 8,
        dgnruoptionDisableCaching = 9,
        /// <summary>
        /// 10 is absent, so this member is 11.
        /// </summary>
        dgnruoptionMaxContainerSizeMb = 11,
        dgnruoptionIncorporateVocDelta = 12,
        dgnruoptionInspectVocDelta = 13,
        dgnruoptionRoamingUserSupported = 14,
    }

    /// <summary>
    /// ComImport marks the interface as defined in COM, and Guid supplies its interface identifier.
    /// The runtime forwards calls through it to the COM object. No combined value is exposed;
    /// callers get High and Low separately.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport, global::System.Runtime.InteropServices.Guid("4B705861-E4AC-4EB7-A4DC-E7CA5D44CEC4")]
    public interface IZalmeroLongLong
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        int High
        {
            // InternalCall with no body means the runtime supplies the implementation, the COM
            // call, rather than C# code.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// In a COM interface, declaration order also fixes each member's slot, so High must stay
        /// before Low even though both carry explicit dispatch IDs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        int Low
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(2)]
            get;
        }
    }

    /// <summary>
    /// Handler shape for an event that passes a short Percent and a description. Both parameters
    /// are In only, and MarshalAs BStr makes the text arrive as a COM BSTR, converted to a .NET
    /// string.
    /// </summary>
    public delegate void _DZalmeroAdaptEvents_EFEnrollProgressEventHandler([global::System.Runtime.InteropServices.In] short Percent, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string StatusDescription);

    /// <summary>
    /// Handler for an event with no arguments; subscribers learn only that it fired.
    /// </summary>
    public delegate void _DZalmeroDictCustomEvents_TranscriptionStoppedEventHandler();

}
#pragma warning restore CS1591
