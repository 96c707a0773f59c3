using System;
using System.Threading;
using Microsoft.Win32;
using DSS;
using DSS.DssFormat;
using DSS.DssFormat.Log;
using Logger = DSS.DSSLogger;

namespace DSS.DssFormat.Log
{
    public class DebugLogWritter
    {
        private static Logger.IDssLog logger;
        private static Boolean outputsLog = false;
        private static Action logSettingChangedCallback;

        public static Boolean OutputsLog
        {
            get { return outputsLog; }
        }

        /// <summary>
        /// Must run before any other member here; until it does, logger is null and every Info,
        /// Warn and Error call silently does nothing.
        /// </summary>
        public static void Initialize()
        {
            logger = Logger.LogManager.GetFileLogger(Logger.ComponentType.DssOperator);

            // The initializing message is written before outputsLog is read, so it goes out
            // whatever the enable flag turns out to be.
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Initializing Debug Log");
            // Only mirrors the logger's enable flag so callers can test it cheaply; the write
            // methods below never consult outputsLog.
            DebugLogWritter.outputsLog = logger.IsEnableLogging;
        }

        /// <summary>
        /// Needs Initialize first, because logger is dereferenced without a null check.
        /// </summary>
        public static void StartLogSettingChangedMonitoring()
        {
            LoggingSettingChangeReceiver receiver = new LoggingSettingChangeReceiver(OnLogSettingChanged);

            logger.AddSettingChangeReceiver(receiver);
        }

        /// <summary>
        /// The terminate message is logged first, while logger is still set; once it is nulled
        /// every later call returns without writing.
        /// </summary>
        public static void Terminate()
        {
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Terminate Debug Log");

            DebugLogWritter.logger = null;
            Logger.LogManager.ReleaseLogger();
        }

        /// <summary>
        /// Callbacks are chained with +=, so adding the same action twice makes it run twice on
        /// every setting change.
        /// </summary>
        public static void AddLogSettingChangedCallback(Action action)
        {
            DebugLogWritter.logSettingChangedCallback += action;
        }

        /// <summary>
        /// Runs the whole chained delegate; an exception in one callback stops the rest and is
        /// logged instead of reaching the logger's notifier.
        /// </summary>
        private static void ExecuteLogSettingChangedCallback()
        {
            try
            {
                // With no callbacks registered this is logged as a warning rather than treated as
                // a failure.
                if (DebugLogWritter.logSettingChangedCallback == null)
                {
                    DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "this.logSettingChangedCallback = null");
                    return;
                }

                DebugLogWritter.logSettingChangedCallback();
            }
            catch (System.Exception ex)
            {
                DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// Prefixes each message with the managed thread id and a tab, for example "Thread[7]\t".
        /// </summary>
        private static String GetThreadString()
        {
            String threadID = System.Threading.Thread.CurrentThread.ManagedThreadId.ToString();

            return String.Format("Thread[{0}]\t", threadID);
        }

        /// <summary>
        /// Receives the new enable flag from the logger; the flag is stored before callbacks run,
        /// so they see the updated OutputsLog value.
        /// </summary>
        private static void OnLogSettingChanged(Boolean enables)
        {
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Outputs Debug Log = " + enables.ToString());
            DebugLogWritter.outputsLog = enables;

            ExecuteLogSettingChangedCallback();
        }

        /// <summary>
        /// Every write method returns silently while logger is null, that is, before Initialize or
        /// after Terminate.
        /// </summary>
        public static void Info(System.Reflection.MethodBase method, String message)
        {
            if (logger == null)
            {
                return;
            }

            logger.Info(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
        }

        /// <summary>
        /// The thread prefix is joined to the format string itself, so placeholders such as {0} in
        /// it still line up with args.
        /// </summary>
        public static void Info(System.Reflection.MethodBase method, String format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            logger.Info(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }

        /// <summary>
        /// When ex is null the overload without the exception is used, so no empty exception entry
        /// is written.
        /// </summary>
        public static void Error(System.Reflection.MethodBase method, String message, System.Exception ex = null)
        {
            if (logger == null)
            {
                return;
            }

            if (ex != null)
            {
                logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + message, ex);
            }
            else
            {
                logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
            }
        }

        /// <summary>
        /// A call with a message and a single Exception binds to the optional-parameter overload
        /// above, not this params one.
        /// </summary>
        public static void Error(System.Reflection.MethodBase method, String format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }

        public static void Warn(System.Reflection.MethodBase method, String message, System.Exception ex = null)
        {
            if (logger == null)
            {
                return;
            }

            if (ex != null)
            {
                logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + message, ex);
            }
            else
            {
                logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
            }
        }

        public static void Warn(System.Reflection.MethodBase method, String format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }
    }
}

namespace DSS
{
    /// <summary>
    /// Unknown is -1 so that zero stays a real value, Recording; members after it number on from 1.
    /// </summary>
    public enum DictationProcess : int
    {
        Unknown = -1,
        Recording = 0,
        Playback,
        Export,
        Transcription,
        VoiceRecognition,
        Archiving,
        Sending,
        Delete,
    }

    public enum DictationStatus : int
    {
        Unknown = -1,
        Pending = 0,
        Inprogress,
        Interrupted,
        Finished,
        Waiting,
        Failed,
    }

    public enum EncodeFormat : int
    {
        LP = 0,
        SP = 1,
        QP = 2,
    }

    public enum LocationStatus : int
    {
        LocalItem = 0,
        NetworkItem = 1,
    }

    public enum MainCommand : int
    {
        EditDictation = 0,
        VoiceRecognition = 1,
        Delete = 2,
        SelectAll = 3,
        Split = 4,
        Properties = 5,
        EditJobData = 6,
        NewIndexMark = 7,
        DeleteIndexMark = 8,
        ViewAllIndexMark = 9,
        Join = 10,
        Convert = 11,
        Export = 12,
        Encrypt = 13,
        Decrypt = 14,
        MoveToFolder = 15,
        CopyToFolder = 16,
        SendDictationManually = 17,
        UploadSelectedFiles = 18,
        ChangeStatus = 19,
        StartTranscription = 20,
        RealTimeVoiceRecognition = 21,
        BackgroundVoiceRecognitionAddQueue = 22,
        BackgroundVoiceRecognitionProcess = 23,
        AdaptationAddQueue = 24,
        StartCorrection = 25,
        StartCorrection_ReadOnly = 26,
    }

    /// <summary>
    /// Success and True share 0, so a ResultCode of 0 cannot be told apart as either; all errors
    /// are negative from -100000 upward.
    /// </summary>
    public enum ResultCode : int
    {
        Success = 0,
        True = 0,
        False = 1,

        Error = -100000,
        ErrorCancel = -99999,
        ErrorInvalidArgument = -99998,
        ErrorArgumentIsNull = -99997,
        ErrorNoData = -99996,
        ErrorNotSpecified = -99995,
        ErrorNoFound = -99994,
        ErrorAdditionalLimit = -99993,
        ErrorExecutionRestriction = -99992,
        ErrorEncrypt = -99991,
        ErrorFileIO = -99990,
        ErrorFileAccess = -99989,
        ErrorFilePathLength = -99988,
        ErrorFileOpen = -99987,
        ErrorFileNotFound = -99986,
        ErrorFileNotOpen = -99985,
        ErrorFileReadOnly = -99984,
        ErrorFileLocked = -99983,
        ErrorFreeDiskSpace = -99982,
        ErrorDecryptionFailure = -99981,
        ErrorPasswordNecessary = -99980,
        ErrorCryptAPI = -99979,
        ErrorOverData = -99978,
        ErrorAudio = -99977,
        ErrorTimeout = -99976,
        ErrorLicense = -99975,
        ErrorNoDevice = -99974,
        ErrorGetAnyData = -99973,
        ErrorSetAnyData = -99972,
        ErrorNoAudioMode = -99971,
        ErrorUntilMatch = -99970,
        ErrorNoMatch = -99969,
        ErrorFlush = -99968,
        ErrorNoSupport = -99967,
        ErrorModeChanging = -99966,
        ErrorAsyncCommand = -99965,
        ErrorDirectoryAccess = -99964,
        ErrorDirectoryNotFound = -99963,
        ErrorDirectoryNameLength = -99962,
        ErrorDirectoryIsRegisterd = -99961,
        ErrorDisplayNameIsRegisterd = -99960,
        ErrorTargetIsNotLocalMachine = -99959,
        ErrorInvalidLangSetting = -99958,
        ErrorDisposed = -99957,
        ErrorStatusTranscriptionInProgress = -99956,
        ErrorStatusTranscriptionPending = -99955,
        ErrorStatusTranscriptionFinished = -99954,
        ErrorStatusVoiceRecognitionInProgress = -99953,
        ErrorStatusVoiceRecognitionPending = -99952,
        ErrorStatusVoiceRecognitionFinished = -99951,
        ErrorStatusVoiceRecognitionWaiting = -99950,
        ErrorFileAnotherProcessUsing = -99949,
        ErrorFileNameIsRegisterd = -99948,
        ErrorFolderPathLength = -99947,
        ErrorDeviceNotFound = -99946,
        ErrorRestoreOriginalFolderNotFound = -99945,
        ErrorInvalidFolder = -99944,
        ErrorInvalidFileName = -99943,
        ErrorInvalidFolderName = -99942,
        ErrorInCreatingFile = -99941,
        ErrorInCreatingFolder = -99940,
        ErrorMovingFile = -99939,
        ErrorCantDeleteFile = -99938,
        ErrorDownloadFileFromDevice = -99937,
        ErrorDeviceFolderSelected = -99936,
        ErrorSetAuthorID = -99935,
        ErrorImportExportODI = -99934,
    }

    /// <summary>
    /// Values are 0x01 and 0x02, as bit flags would be; neither is zero.
    /// </summary>
    public enum UpdateOption : int
    {
        OnlySet = 0x01,
        AllSet = 0x02,
    }
}
