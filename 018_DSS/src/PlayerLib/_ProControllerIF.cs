using System;
using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
    /// <summary>
    /// api error definition
    /// </summary>
    internal enum APErrorCode : uint
    {
        /// <summary>success</summary>
        S_OK = 0x00000000,

        /// <summary>success with non return value</summary>
        S_FALSE = 0x00000001,

        /// <summary>processing abort</summary>
        E_ABORT = 0x80004004,

        /// <summary>invalid operation for current player state</summary>
        E_ACCESSDENIED = 0x80070005,

        /// <summary>operation failed</summary>
        E_FAIL = 0x80004005,

        /// <summary>invalid handle for target object</summary>
        E_HANDLE = 0x80070006,

        /// <summary>invalid arguments</summary>
        E_INVALIDARG = 0x80070057,

        /// <summary>interface not supported</summary>
        E_NOINTERFACE = 0x80004002,

        /// <summary>not implemented method</summary>
        E_NOTIMPL = 0x80004001,

        /// <summary>memory not enough to create new memory</summary>
        E_OUTOFMEMORY = 0x8007000E,

        /// <summary>settings operation is succeeded, but response work is unspecified</summary>
        E_PENDING = 0x8000000A,

        /// <summary>invalid pointer</summary>
        E_POINTER = 0x80004003,

        /// <summary>unknown error code comming from windows system api</summary>
        E_UNEXPECTED = 0x8000FFFF,

        //
        // DSS specify error code
        //

        /// <summary>DSS password is invalid</summary>
        AP_E_INVALID_PASSWORD = 0xA0001001,

        /// <summary>target file is not DSS audio file</summary>
        AP_E_FILE_NOT_SUPPORT,

        /// <summary>DSS audio file is not found</summary>
        AP_E_FILE_NOT_FOUND,

        /// <summary>DSS audio file is not opened</summary>
        AP_E_FILE_NOT_OPEN,

        /// <summary>DSS audio file is opening</summary>
        AP_E_FILE_OPENING,

        /// <summary>DSS audio file is already opened</summary>
        AP_E_FILE_OPEN,

        /// <summary>DSS audio file is broken</summary>
        AP_E_FILE_BROKEN,

        /// <summary>DSS audio file is readonly status</summary>
        AP_E_FILE_READONLY,

        /// <summary>disk is not ready or disk is not enough</summary>
        AP_E_DISK_IO,

        /// <summary>there are too many scenes, and the number of it exceeds 5000</summary>
        AP_E_SIZE_EXCEED,

        /// <summary>audio device is not exist</summary>
        AP_E_DEVICE_NOT_FOUND,

        /// <summary>audio device is busy, or audio device has something problem</summary>
        AP_E_AUDIO_DEVICE,

        /// <summary>current target DSS file is not selected</summary>
        AP_E_NOT_SELECTION,

        /// <summary>target file is not DSS file</summary>
        AP_E_NOT_DSSFILE,

        /// <summary>target file is not encrypted</summary>
        AP_E_NOT_ENCRYPTED,

        /// <summary>timeout, changing scene with over 10 minute</summary>
        AP_E_TIMEOUT,

        /// <summary>already started task</summary>
        AP_E_PROCESSING,

        /// <summary>the count of stream that equal to video type exceeds more than 1</summary>
        AP_E_VIDEO_STREAM,

        /// <summary>the stream file format is not supported</summary>
        AP_E_FORMAT_NOT_SUPPORT,

        /// <summary>requested filter is not found</summary>
        AP_E_FILTER_NOT_FOUND,

        /// <summary>there is no sound record</summary>
        AP_E_NO_RECORD,

        /// <summary>invalid dss audio data</summary>
        AP_E_ENCODE,

        /// <summary>license file is invalid</summary>
        AP_E_DSS_LICENSE = 0xA0001101,

        /// <summary>initialise errors of speech engine</summary>
        AP_E_SE_INITIALIZE,

        /// <summary>inner error of speech engine</summary>
        AP_E_SE_ERROR,

        /// <summary>connect to server error of speech engine</summary>
        AP_E_CONNECT = 0xA0001201,

        /// <summary>search tssink instance to shred mutex object error</summary>
        AP_E_TSSINK_MUTEX,
    }

    ///<summary>
    /// コントロールの状態
    /// 再生、停止、一時停止、録音などの組み合わしを示す。
    ///</summary>	
    [Flags]
    internal enum PlayState : uint
    {
        /// <summary>stop</summary>
        Stop = 0,

        /// <summary>play</summary>
        Play = 1,

        /// <summary>pause</summary>
        Pause = 2 | Play,

        /// <summary>record</summary>
        Rec = 8,

        /// <summary>rewind</summary>
        Rewind = 16,

        /// <summary>fast forward</summary>
        FastForward = 32,

        /// <summary>play and rewind</summary>
        Review = 16 | Play,

        /// <summary>play and fast forward</summary>
        Cue = 32 | Play
    }

    /// <summary>
    /// state of converting wma file to dns file
    /// </summary>
    internal enum RecognitionState : uint
    {
        ///<summary>Unprocessing</summary>
        Unprocessing = 0,

        ///<summary>Preparing</summary>	
        Preparing,

        ///<summary>Processing</summary>	
        Processing,

        ///<summary>Processed</summary>	
        Processed,

        ///<summary>Skip</summary>	
        Skip,

        ///<summary>Complete</summary>	
        Complete,

        ///<summary>Interruption</summary>	
        Interruption
    }

    /// <summary>
    /// state of file conversion
    /// </summary>
    internal enum ConvertState : uint
    {
        /// <summary>Unprocessing</summary>
        Unprocessing = 0,

        /// <summary>Processing</summary>
        Processing = 1,

        /// <summary>Complete</summary>
        Complete = 2,

        /// <summary>Interruption</summary>
        Interruption = 3
    }

    /// <summary>
    /// The interface to manipulate file converting
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("53EB21F5-AB20-4dcf-B508-CC65E4EC8A11")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IVoiceRecognitionControl
    {
        /// <summary>
        /// start converting process
        /// </summary>
        /// <param name="sync">synchronous process or not</param>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int Start([In, MarshalAs(UnmanagedType.Bool)] bool sync);

        /// <summary>
        /// process stop
        /// </summary>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int Stop();

        /// <summary>
        /// add a file to file queue 
        /// </summary>
        /// <param name="path">added file path</param>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int AddFile([In, MarshalAs(UnmanagedType.LPWStr)]string path);

        /// <summary>
        /// get total count of file queue 
        /// </summary>
        /// <returns>positive value : error value, other : count of file</returns>
        [PreserveSig()]
        int GetFileCount();

        /// <summary>
        /// get a file by index from file queue
        /// </summary>
        /// <param name="index">file index</param>
        /// <param name="path">file path</param>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int GetFile([In, MarshalAs(UnmanagedType.I4)]int index, [Out, MarshalAs(UnmanagedType.LPWStr)] out string path);

        /// <summary>
        /// clear all file from queue 
        /// </summary>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int ClearFile();

        /// <summary>
        /// dll thread has a job queue, get job remainder count of queue
        /// </summary>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int GetRemainCount();

        /// <summary>
        /// get a converting state of selected target file by file index
        /// </summary>
        /// <param name="index">file index from queue</param>
        /// <param name="state">file state</param>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int GetFileState([In, MarshalAs(UnmanagedType.I4)]int index, [Out, MarshalAs(UnmanagedType.U4)] out ConvertState state);

        /// <summary>
        /// get a converting state of module
        /// </summary>
        /// <param name="state">module state</param>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int GetState([Out, MarshalAs(UnmanagedType.U4)] out ConvertState state);

        /// <summary>
        /// sett callback function
        /// </summary>
        /// <param name="callback">callback instance</param>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int SetNotification([In]IVoiceRecognitionNotificationCB callback);

        /// <summary>
        /// check target file for supported file type or not
        /// </summary>
        /// <param name="path">target file path</param>
        /// <returns>positive value : error value, 0 : success</returns>
        [PreserveSig()]
        int IsSupportFile([In, MarshalAs(UnmanagedType.LPWStr)] string path);
    }

}
