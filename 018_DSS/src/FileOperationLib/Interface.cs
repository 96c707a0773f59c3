using System.Windows.Forms;
using DSS.DictationXMLLib;
using DSS.DeviceOperation;
using DSS.DssFormat;
using DSS.FolderXMLLib;
using DSS.DictationLib;

//// formally Part2/Interface.cs

namespace DSS.FileOperationLib
{
    /////////////////////////////////////////////////////////////////////
    //// event handler
    public delegate void AsyncCommandStartedEventHandler(object sender,
        AsyncCommandStartedEventArgs e);
    public delegate void AsyncCommandCompletedEventHandler(object sender,
        AsyncCommandCompletedEventArgs e);

    public delegate void ItemStatusChangedEventHandler(object sender,
        ItemStatusChangedEventArgs e);
    public delegate void ItemProgressChangedEventHandler(object sender,
        ItemProgressChangedEventArgs e);

    public delegate void FolderStatusChangedEventHandler(object sender,
        FolderStatusChangedEventArgs e);

    public delegate void DeviceStatusChangedEventHandler(object sender,
        DeviceStatusChangeEventArgs e);

    public delegate void SyncCommandErrorEventHandler(object sender,
        SyncCommandErrorEventArgs e);

    public delegate void UpdateProgressEventHandler(object sender,
        UpdateProgressEventArgs e);

    public delegate void EditJobDataShowEventHandler(object sender,
        EditJobDataShowEventArgs e);

    public delegate void RequestEditJobDataEventHandler(object sender,
        RequestEditJobDataEventArgs e);

    public delegate void RefreshFolderEventHandler(object sender,
        RefreshFolderEventArgs e);

    public delegate void DeviceFolderStatusChangedEventHandler(object sender,
        DeviceFolderStatusChangedEventArgs e);

    public delegate void AdaptationDataRedirectRequestEventHandler(object sender,
        AdaptationDataRedirectRequestEventArgs e);

    public delegate void DownloadCommandCompletedEventHandler(object sender,
        DownloadCommandCompleteEventArgs e);

    public delegate void VocAdaptProgressEventHandler(object sender,
        ItemProgressChangedEventArgs e);

    public delegate void VocAdaptFinisheEventHandler(object sender,
        ItemProgressChangedEventArgs e);

    public delegate void AddToRecognitionQueueRequestEventHandler(object sender,
        AddToRecognitionQueueRequestEventArgs e);

    public delegate void RequestDownloadSelectionEventHandler(object sender,
        RequestDownloadSelectionEventArgs e);
    ////////////////////////////////////////////////////////////////////
    //// struct ERROR_DICTATION
    public struct ERROR_DICTATION
    {
        /// <summary>
        /// Public result record; the code says why the dictation failed, and strFolderName gives
        /// its folder.
        /// </summary>
        public DictationReference dictation;
        public ResultCode code;
        public string strFolderName;
    }
    public struct ERROR_DOCUMENT
    {
        public DocumentReference document;
        public ResultCode code;
    }
    //// For Async Document 2008 Aug
    public struct ERROR_LOG
    {
        public LogReference log;
        public ResultCode code;
    }

    public delegate void ChangeCompletedEventHandler(object sender,
        ChangeCompletedEventArgs e);

    ////////////////////////////////////////////////////////////////////
    //// enum FolderStatusChangedType
    public enum FolderStatusChangedType
    {
        /// <summary>
        /// AllChange is the default value, so an unset argument means a full refresh.
        /// </summary>
        AllChange,
        SizeChagne,
        DeleteFolder,
        AddFolder
    }
    ////////////////////////////////////////////////////////////////////
    //// enum WorkItemFilterType
    public enum WorkItemFilterType
    {
        /// <summary>
        /// None is the default value; Between needs two bounds and Specified refers to a named
        /// file.
        /// </summary>
        None,
        Before,
        After,
        Between,
        MoreThan,
        LessThan,
        Selected,
        Specified,   //// Specified file

        //// Other name of None: the filter does not filter
        Unfiltered = None,
        //// Name 041's recognition list filter gives no filter
        Undefined = None
    }
    ////////////////////////////////////////////////////////////////////
    //// enum ModuleType
    public enum ModuleType
    {
        DictationModule, //// Recorder,DSVR
        TranscriptionModule, //// DSS Player

        //// Other names of the modules above
        Dictation = DictationModule,
        Standard = DictationModule,
        DM = DictationModule,
        Recorder = DictationModule,
        RecordModule = DictationModule,
        //// The recording terminal, whose sent items go to Sent Items
        ControlModule = DictationModule,
        //// The module that edits and records dictations in the recording tray
        DSS = DictationModule,

        //// No module yet (the value before one is set)
        ModuleUnknow = -1,
        //// The speech recognition module of another product line, which this product's files name
        DRACON = 2,
        //// The modules of other product lines, which this product's files name
        M,
        DocWorksModule,
        RecognitionModule,
        DSClient,
        DSS_APP
    }
    ////////////////////////////////////////////////////////////////////
    //// enum CopyEffect
    public enum CopyEffect
    {
        /// <summary>
        /// EFFECT_COPY is the default value, so a zero-initialised effect means copy.
        /// </summary>
        EFFECT_COPY,
        EFFECT_MOVE,
        EFFECT_NONE
    }
    ////////////////////////////////////////////////////////////////////
    //// enum DeviceFolderChangedOption
    public enum DeviceFolderChangedOption
    {
        Unknown,
        ADD_FILE,
        REMOVE_FILE,
        CHANGE_FILE
    }
    ////////////////////////////////////////////////////////////////////
    //// enum SendReceiveMethod
    internal enum SendReceiveMethod
    {
        Unknown,
        EMail,
        FTP
    }
    /////////////////////////////////////////////////////////////////////
    //// enum ChangeFolderAttribute
    internal enum ChangeFolderAttribute
    {
        /// <summary>
        /// None is the default value; members added later are appended, which keeps earlier values
        /// stable.
        /// </summary>
        None,
        Enabled,
        Encryption,
        Password,
        Ownership,
        SupportDocument,
        AutoDownload,
        FormatConversion,
        EMail,
        EMailAlternative,
        FTP,
        FTPAlternative,
        Notification,
        Backup,     //// added for V3.1.0
        Cleaning,   //// added for V3.1.0
        Purge,      //// added for V3.1.0
        SyncFolderName, //// added for V3.1.0
        EncryptionFormat, //// added for V3.1.0
        BackgroundSR, //// added for V502
        AdaptationQueuing,  //// added for V502
    }
    public delegate void ChangeFolderAttributeEventHandler(object sender,
        ChangeFolderAttributeEventArgs e);
}
