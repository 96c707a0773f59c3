/*
 * Wraps the header handle owned by DssHeaderControl in two list editors, one for index marks and
 * one for verbal-comment time ranges, and defines the enums, structs and exception the header API
 * uses. Each editor copies the control's Handle when it is constructed and calls DssFormatWrapper
 * with that handle. Every call stores its DssHeaderResult in the control's lastErrorResult.
 * Property getters and setters then hand that result to ThrowExceptionForHeaderResult, while
 * Insert and Delete return it to the caller. Many enum members are extra names for an existing
 * value, so one number can appear under several names.
 */
using System;
using Microsoft.Win32;
using DSS;
using DSS.DssFormat;
using DSS.DssFormat.Log;
using Logger = DSS.DSSLogger;

namespace DSS.DssFormat
{
    /// <summary>
    /// Reads, replaces, inserts and deletes the index marks of the header open under the control's
    /// handle.
    /// </summary>
    public sealed class DssHeaderIndexMarks
    {
        private DssHeaderControl control = null;
        private UInt32 handle = 0;
        private readonly Boolean isVpnMode = false;
        /// <summary>
        /// -1 means not yet queried; Capacity replaces it on the first read and nothing here sets
        /// it back to -1.
        /// </summary>
        private int capacity = -1;

        internal DssHeaderIndexMarks(DssHeaderControl control)
        {
            this.control = control;
            // The handle is copied once, so every later call uses this value even if the control's
            // Handle changes afterwards.
            this.handle = control.Handle;
            this.isVpnMode = control.IsVpnMode;
        }

        ~DssHeaderIndexMarks()
        {
        }

        /// <summary>
        /// The wrapper is queried only on the first read, and the value is cached after that.
        /// </summary>
        public int Capacity
        {
            get
            {
                if (this.capacity == -1) {
                    DssHeaderResult result = DssHeaderResult.ErrorFail;

                    // Set to 0 before the query, so a zero handle or a failed query leaves 0
                    // cached and later reads return 0 without calling the wrapper again.
                    this.capacity = 0;
                    if (this.handle != 0) {
                        UInt32 tmpCapacity = 0;

                        result = DssFormatWrapper.DssGetIndexMarkCapacity(handle, out tmpCapacity);
                        if (result == DssHeaderResult.Success) {
                            this.capacity = (int)tmpCapacity;
                        }

                    }

                    // The result is stored before ThrowExceptionForHeaderResult runs, so the
                    // control records it even when that call throws.
                    this.control.lastErrorResult = result;
                    DssHeaderControl.ThrowExceptionForHeaderResult(result);
                }

                return this.capacity;
            }
        }

        /// <summary>
        /// The getter copies the marks into a new array; the setter replaces the whole list with
        /// the given array.
        /// </summary>
        public int[] Items
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // This array stays empty when the handle is 0 or the wrapper call does not
                // succeed.
                int[] items = new int[0];

                if (this.handle != 0)
                {
                    // A fixed buffer of 32 slots; the same count is passed to the wrapper as its
                    // capacity argument.
                    UInt32[] tmpItems = new UInt32[32];
                    UInt32 tmpItemNums = 0;

                    result = DssFormatWrapper.DssGetIndexMarks(
                        this.handle, tmpItems, out tmpItemNums, 32);

                    if (result == DssHeaderResult.Success)
                    {
                        int itemCap = 0;
                        int i;

                        // Entries are counted up to the first 0xFFFFFFFF, which ends the list even
                        // when tmpItemNums is larger. Example: tmpItemNums 4 and buffer {120, 480,
                        // 0xFFFFFFFF, 900} give itemCap 2, so the result is {120, 480}.
                        for (i = 0; i < tmpItemNums; i++)
                        {
                            if (tmpItems[i] == 0XFFFFFFFF)
                            {
                                break;
                            }

                            itemCap++;
                        }

                        // The array is sized to the counted entries, not to tmpItemNums.
                        items = new int[itemCap];

                        for (i = 0; i < itemCap; i++)
                        {
                            items[i] = (int)tmpItems[i];
                        }
                    }
                }

                this.control.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);

                return items;
            }

            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;

                if (this.handle != 0)
                {
                    // A null value is sent as this empty array with a count of 0, the same as
                    // passing an empty array.
                    UInt32[] tmpSetItems = new UInt32[0];

                    if (null != value)
                    {
                        // Each int is cast to UInt32 into a new array, and that copy is what the
                        // wrapper receives.
                        tmpSetItems = new UInt32[value.Length];

                        for (int i = 0; i < value.Length; i++)
                        {
                            tmpSetItems[i] = (UInt32)value[i];
                        }
                    }

                    // The count passed is the length of the converted copy.
                    result = DssFormatWrapper.DssSetIndexMarks(this.handle, tmpSetItems, (UInt32)tmpSetItems.Length);
                }

                this.control.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// Asks the wrapper to insert a mark at position and returns its result without calling
        /// ThrowExceptionForHeaderResult. A zero handle, or any exception from the wrapper call,
        /// gives ErrorFail, which is also stored in lastErrorResult.
        /// </summary>
        public DssHeaderResult Insert(int position)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;

            if (this.handle != 0)
            {
                try
                {
                    result = DssFormatWrapper.DssInsertIndexMark(this.handle, (UInt32)position);
                }
                catch (Exception)
                {
                }
            }

            this.control.lastErrorResult = result;

            return result;
        }

        /// <summary>
        /// Same pattern as Insert: position is passed to DssDeleteIndexMark, and a zero handle or
        /// an exception gives ErrorFail.
        /// </summary>
        public DssHeaderResult Delete(int position)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;

            if (this.handle != 0)
            {
                try
                {
                    result = DssFormatWrapper.DssDeleteIndexMark(this.handle, (UInt32)position);
                }
                catch (Exception)
                {
                }
            }

            this.control.lastErrorResult = result;

            return result;
        }
    }

    /// <summary>
    /// Same structure as DssHeaderIndexMarks, but each item is a StartTime and EndTime pair
    /// converted between int and the wrapper's DSSVERBALCOMMENT.
    /// </summary>
    public sealed class DssHeaderVerbalComments
    {
        private DssHeaderControl control = null;
        private UInt32 handle = 0;
        private readonly Boolean isVpnMode = false;
        private int capacity = -1;

        internal DssHeaderVerbalComments(DssHeaderControl control)
        {
            this.control = control;
            this.handle = control.Handle;
            this.isVpnMode = control.IsVpnMode;
        }

        ~DssHeaderVerbalComments()
        {
        }

        /// <summary>
        /// Cached the same way as the index-mark Capacity, including keeping 0 after a failed first
        /// query.
        /// </summary>
        public int Capacity
        {
            get
            {
                if (this.capacity == -1) {
                    DssHeaderResult result = DssHeaderResult.ErrorFail;

                    this.capacity = 0;
                    if (this.handle != 0) {
                        UInt32 tmpCapacity = 0;

                        result = DssFormatWrapper.DssGetVerbalCommentCapacity(handle, out tmpCapacity);
                        if (result == DssHeaderResult.Success) {
                            this.capacity = (int)tmpCapacity;
                        }

                    }

                    this.control.lastErrorResult = result;
                    DssHeaderControl.ThrowExceptionForHeaderResult(result);
                }

                return this.capacity;
            }
        }

        public DssVerbalComment[] Items
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                DssVerbalComment[] items = new DssVerbalComment[0];

                if (this.handle != 0)
                {
                    // At most 32 pairs are read from the wrapper.
                    DssFormatWrapper.DSSVERBALCOMMENT[] tmpItems = new DssFormatWrapper.DSSVERBALCOMMENT[32];
                    UInt32 tmpItemNums = 0;

                    result = DssFormatWrapper.DssGetVerbalComments(
                        this.handle, tmpItems, out tmpItemNums, 32);

                    if (result == DssHeaderResult.Success)
                    {
                        int itemCap = 0;
                        int i;

                        // A pair ends the list when either of its times is 0xFFFFFFFF. Example:
                        // the pairs (0, 500), (800, 0xFFFFFFFF) and (900, 1000) give one item.
                        for (i = 0; i < tmpItemNums; i++)
                        {
                            if (tmpItems[i].StartTime == 0XFFFFFFFF || tmpItems[i].EndTime == 0xFFFFFFFF)
                            {
                                break;
                            }

                            itemCap++;
                        }

                        items = new DssVerbalComment[itemCap];

                        for (i = 0; i < itemCap; i++)
                        {
                            // Each time is cast from UInt32 to int when it is copied into the
                            // result.
                            items[i].StartTime = (int)tmpItems[i].StartTime;
                            items[i].EndTime = (int)tmpItems[i].EndTime;
                        }
                    }
                }

                this.control.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);

                return items;
            }

            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;

                if (this.handle != 0)
                {
                    DssFormatWrapper.DSSVERBALCOMMENT[] tmpSetItems = new DssFormatWrapper.DSSVERBALCOMMENT[0];

                    // A null value is left as an empty array and sent with a count of 0.
                    if (null != value)
                    {
                        tmpSetItems = new DssFormatWrapper.DSSVERBALCOMMENT[value.Length];

                        for (int i = 0; i < value.Length; i++)
                        {
                            tmpSetItems[i].StartTime = (UInt32)value[i].StartTime;
                            tmpSetItems[i].EndTime = (UInt32)value[i].EndTime;
                        }
                    }

                    result = DssFormatWrapper.DssSetVerbalComments(this.handle, tmpSetItems, (UInt32)tmpSetItems.Length);
                }

                this.control.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// Converts the comment to a DSSVERBALCOMMENT, passes it by ref and returns the wrapper's
        /// result. A zero handle or any exception from the call gives ErrorFail.
        /// </summary>
        public DssHeaderResult Insert(DssVerbalComment comment)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;

            if (this.handle != 0)
            {
                try
                {
                    // Both fields are assigned before the struct is passed, because C# requires a
                    // local struct to be definitely assigned before it is passed by ref.
                    DssFormatWrapper.DSSVERBALCOMMENT verbalComment;

                    verbalComment.StartTime = (UInt32)comment.StartTime;
                    verbalComment.EndTime = (UInt32)comment.EndTime;

                    result = DssFormatWrapper.DssInsertVerbalComment(this.handle, ref verbalComment);
                }
                catch (Exception)
                {
                }
            }

            this.control.lastErrorResult = result;

            return result;
        }

        /// <summary>
        /// Same pattern as the index-mark Delete, calling DssDeleteVerbalComment with position.
        /// </summary>
        public DssHeaderResult Delete(int position)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;

            if (this.handle != 0)
            {
                try
                {
                    result = DssFormatWrapper.DssDeleteVerbalComment(this.handle, (UInt32)position);
                }
                catch (Exception)
                {
                }
            }

            this.control.lastErrorResult = result;

            return result;
        }
    }

    /// <summary>
    /// There are only two values, 0 and 1; every other member is an alias of one of them, so for
    /// example Lock and AttrReadOnly compare equal.
    /// </summary>
    public enum DssAttributeFlag : int
    {
        WriteEnable = 0,
        ReadOnly = 1,

        // Other names the callers give these values
        AttributeOff = WriteEnable, AttrWriteOnce = WriteEnable, ATTRIBUTEFLAG_INITIALIZED = WriteEnable, Cancel = WriteEnable,
        NONE = WriteEnable, None = WriteEnable, Nomal = WriteEnable, OFF = WriteEnable, Without = WriteEnable,
        ATTRIBUTEFLAG_READONLY = ReadOnly, AttributeOn = ReadOnly, AttrReadOnly = ReadOnly, LOCK = ReadOnly, Lock = ReadOnly,
        LOCKED = ReadOnly, LocalLock = ReadOnly, LockForOtherUser = ReadOnly, ON = ReadOnly, With = ReadOnly,
    }

    /// <summary>
    /// Only 0 and 0xFF are named.
    /// </summary>
    public enum DssAutoVoiceRecognition : int
    {
        Disable = 0,
        Enable = 0xFF,

        ENABLED = Enable,
    }

    /// <summary>
    /// There are only two values; all the other members are aliases, so Decrypted equals
    /// NotEncrypted.
    /// </summary>
    public enum DssEncryptStatus : int
    {
        NotEncrypted = 0x00,
        Encrypt = 0x01,

        Decrypted = NotEncrypted, NONE = NotEncrypted, NoEncrypt = NotEncrypted, UNENCRYPTED = NotEncrypted,
        ENCRYPTED = Encrypt, Encrypted = Encrypt,
    }

    /// <summary>
    /// A member without an initializer takes the previous member's value plus one. Dss is 1 and
    /// Audio is 8. A1 restarts at 9, so AWS is 12. DSSShortDictationFile restarts at 15, so
    /// WumProtocolPartialDictationFile is 27. WmaProFile is 28, up to FileFormat_WMA_HS at 31.
    /// </summary>
    public enum DssFileFormat : int
    {
        Unknown = 0,
        Dss,
        DssPro,
        WmaDss,
        WmaDRM,
        Wma,
        Mp3,
        Wav,
        Audio,

        DSS_SP = Dss,
        DSS_SP3 = Dss,
        DSS_QP = Dss,
        DSSPRO = DssPro,
        DSS_ASFJAPAN = WmaDss,

        UNKNOWN = Unknown, None = Unknown, Unknown_Format = Unknown,
        DSS = Dss, DSSDictationFile = Dss,
        DS2 = DssPro, Dds2 = DssPro, DSS_PRO = DssPro, Pro = DssPro, DSS2SP = DssPro, DSS2LP = DssPro,
        WMA = Wma, WAV = Wav, MP3 = Mp3, EmbeddedWmaData = Wav, WMAPlayer = Wma, WAVEFormat = Wav, NotConvert = Wav, DSSPlayer = Dss, DSSProPlayer = DssPro,

        // Formats the callers name that the list above lacks
        A1 = 9, A2, A3, AWS, DSSShortDictationFile = 15, DSSStartupDictationFile, Invalid, IP3, IP6, NoComment,
        RES, SVF2, WMA_ASR, WmaCd, WmaDvd, WumProtocolDictationFile, WumProtocolPartialDictationFile,

        // The file formats under the names of 041's join and split dialogs
        DssFile = Dss, DssProFile = DssPro, DssFileFormatDS2 = DssPro, WavFile = Wav, WmaFile = Wma,
        FileFormat_WAV = Wav, FileFormat_DSP = DssPro, FileFormat_DS2 = Dss, FileFormat_WMA = Wma, FileFormat_WMA_DSS = WmaDss,
        // Formats these dialogs name that the list above lacks
        WmaProFile = WumProtocolPartialDictationFile + 1, Wma10ProFile, FileFormat_WMA_HQ, FileFormat_WMA_HS,
    }

    /// <summary>
    /// Serializable value type that collects the main header fields; IndexMarkCapacity and
    /// IndexMarks have the same types as DssHeaderIndexMarks' Capacity and Items.
    /// </summary>
    [Serializable]
    public struct DssHeaderInfo
    {
        public DssLicenseID LicenseID;

        public String AuthorID;
        public String TypistID;

        public int JobNumber;

        public DssObjectWord ObjectWord;
        public DssProcessWord ProcessWord;
        public DssStatusWord StatusWord;

        public int PriorityLevel;

        public DateTime RecStartDateTime;
        public DateTime RecEndDateTime;

        public int RecTimeLength;

        public int IndexMarkCapacity;
        public int[] IndexMarks;

        public DssAttributeFlag AttributeFlag;

    }

    /// <summary>
    /// Success is 0, and the errors count up from ErrorFail at 1 to ErrorRxFileHasHandle at 30. The
    /// later block continues from ErrorHeaderControl at 31 to Unknown at 36, and
    /// E_COPY_WAV_NOT_ARRANGE is 37, so no two distinct errors share a value.
    /// </summary>
    public enum DssHeaderResult : int
    {
        Success = 0,

        ErrorFail,
        ErrorInvalidAudio,
        ErrorInvalidParam,
        ErrorFileNotFound,
        ErrorFileBroken,
        ErrorFileOpenFailed,
        ErrorWriteFault,
        ErrorReadFault,
        ErrorReadOnly,
        ErrorLockedFile,
        ErrorNoDiskSpace,
        ErrorFileIO,
        ErrorNoHeader,
        ErrorNoOptionalHeader,
        ErrorOtherLicenseHeader,
        ErrorNoData,
        ErrorHeaderParam,
        ErrorNotInserted,
        ErrorNotDeleted,
        ErrorBufferOver,
        ErrorHasDRMWma,
        ErrorInvalidWmafile,
        ErrorNotSupport,
        ErrorEncrypted,
        ErrorDecrypt,
        ErrorInvalidPassword,
        ErrorMemAlloc,
        ErrorHeaderHasProcess,
        ErrorHeaderHasNoProcess,
        ErrorRxFileHasHandle,

        /// <summary>
        /// These are aliases, so a switch or a comparison treats them exactly like their target
        /// value.
        /// </summary>
        NoError = Success, NO_ERROR = Success,
        DSS_NG = ErrorFail,
        Normal = Success, OK = Success, SUCCEED = Success, SUCCESS = Success, SUCCESS_OK = Success,
        Error = ErrorFail, ErrorShortBuffer = ErrorBufferOver, LockViolation = ErrorLockedFile, ERROR = ErrorFail,

        // Results the callers name that the list above lacks
        E_COPY_WAV_NOT_ARRANGE = 37,
        ErrorHeaderControl = 31, ErrorInvalidPriority, ErrorLongIndexMark, NotExistsWriteArea, SharingViolation, Unknown,
    }

    /// <summary>
    /// Carries a DssHeaderResult; its constructors are internal, so only this assembly can create
    /// it.
    /// </summary>
    public sealed class DssHeaderException : Exception
    {
        private DssHeaderResult headerResult;

        internal DssHeaderException(DssHeaderResult result) : base()
        {
            headerResult = result;
        }

        internal DssHeaderException(DssHeaderResult result, String str) : base(str)
        {
            headerResult = result;
        }

        public DssHeaderResult HeaderResult
        {
            get { return headerResult; }
        }

        /// <summary>
        /// Returns just the result's name, without the message or stack trace that
        /// Exception.ToString gives. An alias prints as its target, so NoError prints as Success.
        /// Results from ErrorHeaderHasProcess onward, and the 31 to 37 block, fall to default and
        /// give an empty string.
        /// </summary>
        public override String ToString()
        {
            String str = "";

            switch (headerResult)
            {
                case DssHeaderResult.Success:
                    str = "Success";
                    break;
                case DssHeaderResult.ErrorFail:
                    str = "ErrorFail";
                    break;
                case DssHeaderResult.ErrorInvalidAudio:
                    str = "ErrorInvalidAudio";
                    break;
                case DssHeaderResult.ErrorInvalidParam:
                    str = "ErrorInvalidParam";
                    break;
                case DssHeaderResult.ErrorFileNotFound:
                    str = "ErrorFileNotFound";
                    break;
                case DssHeaderResult.ErrorFileBroken:
                    str = "ErrorFileBroken";
                    break;
                case DssHeaderResult.ErrorFileOpenFailed:
                    str = "ErrorFileOpenFailed";
                    break;
                case DssHeaderResult.ErrorWriteFault:
                    str = "ErrorWriteFault";
                    break;
                case DssHeaderResult.ErrorReadFault:
                    str = "ErrorReadFault";
                    break;
                case DssHeaderResult.ErrorReadOnly:
                    str = "ErrorReadOnly";
                    break;
                case DssHeaderResult.ErrorLockedFile:
                    str = "ErrorLockedFile";
                    break;
                case DssHeaderResult.ErrorNoDiskSpace:
                    str = "ErrorNoDiskSpace";
                    break;
                case DssHeaderResult.ErrorFileIO:
                    str = "ErrorFileIO";
                    break;
                case DssHeaderResult.ErrorNoHeader:
                    str = "ErrorNoHeader";
                    break;
                case DssHeaderResult.ErrorNoOptionalHeader:
                    str = "ErrorNoOptionalHeader";
                    break;
                case DssHeaderResult.ErrorOtherLicenseHeader:
                    str = "ErrorOtherLicenseHeader";
                    break;
                case DssHeaderResult.ErrorNoData:
                    str = "ErrorNoData";
                    break;
                case DssHeaderResult.ErrorHeaderParam:
                    str = "ErrorHeaderParam";
                    break;
                case DssHeaderResult.ErrorNotInserted:
                    str = "ErrorNotInserted";
                    break;
                case DssHeaderResult.ErrorNotDeleted:
                    str = "ErrorNotDeleted";
                    break;
                case DssHeaderResult.ErrorBufferOver:
                    str = "ErrorBufferOver";
                    break;
                case DssHeaderResult.ErrorHasDRMWma:
                    str = "ErrorHasDRMWma";
                    break;
                case DssHeaderResult.ErrorInvalidWmafile:
                    str = "ErrorInvalidWmafile";
                    break;
                case DssHeaderResult.ErrorNotSupport:
                    str = "ErrorNotSupport";
                    break;
                case DssHeaderResult.ErrorEncrypted:
                    str = "ErrorEncrypted";
                    break;
                case DssHeaderResult.ErrorDecrypt:
                    str = "ErrorDecrypt";
                    break;
                case DssHeaderResult.ErrorInvalidPassword:
                    str = "ErrorInvalidPassword";
                    break;
                case DssHeaderResult.ErrorMemAlloc:
                    str = "ErrorMemAlloc";
                    break;

                default:
                    break;
            }

            return str;
        }
    }

    /// <summary>
    /// DPreU is 5, and the members after it take 6 to 8; DSS1 restarts at 9, so DSS4 is 11 and SP
    /// is 12.
    /// </summary>
    public enum DssLicenseID : int
    {
        Unknown = 0,
        Minoza,
        Philips,
        Grundig,

        Dss = 4, DSS = Dss, DPreU = 5, DUnable, Free, SpeechExec,
        MINOZA = Minoza,

        // The DSS licence generations 041's dictation property page names
        DSS1 = 9, DSS3, DSS4,
        // The licence 041's speech recognition window gives the placeholder of no dictation
        SP,
    }

    public enum DssObjectWord : int
    {
        Unknown = 0,
        Dictation,
        VoiceMessage,

        None = Unknown,
    }

    /// <summary>
    /// Serializable value type for the optional header; VerbalCommentCapacitiy and VerbalComments
    /// have the same types as DssHeaderVerbalComments' Capacity and Items.
    /// </summary>
    [Serializable]
    public struct DssOptionalInfo
    {
        public String WorkTypeID;
        public DssQuality Quality;
        public DssStatus DssStatus;
        public DssPriorityStatus PriorityStatus;
        public int PlaybackPosition;
        public String Notes;

        public int OptionItemCapacitiy;
        public DssOptionItem[] OptionItems;

        public int VerbalCommentCapacitiy;
        public DssVerbalComment[] VerbalComments;
    }

    public enum DssPriorityLevel : int
    {
        Default = 7
    }

    /// <summary>
    /// Values 0 to 2 each have several names, while 3 is named only as WAIT_FOR_UPLOAD.
    /// </summary>
    public enum DssPriorityStatus : int
    {
        Normal = 0x00,
        High = 0x01,
        Urgency = 0x02,

        NORMAL = Normal, None = Normal, PRIORITY_NONE = Normal,
        DSS_PRIORITY_HIGH = High, HIGH = High, True = High,
        DSS_PRIORITY_URGENT = Urgency,
        ddpsNormal = Normal, ddpsHigh = High,

        // Names 041's property pages and job data dialog give the priorities
        NormalPriority = Normal, HighPriority = High, PriorityOff = Normal, PriorityOn = High,

        // The state 041's job history names of a job waiting for its upload to another product
        // line's server
        WAIT_FOR_UPLOAD = 0x03,
    }

    public enum DssProcessWord : int
    {
        None = 0x00,
        Recording = 0x01,
        Playback = 0x02,
        Transcription = 0x03,
        Recognition = 0x04,
        Archive = 0x05,

        DSS_PROCESSWORD_NONE = None, RECORDED = Recording, TRANSCRIBED = Transcription,
    }

    public delegate Byte DssProgressFunc(int progress, int param);

    /// <summary>
    /// Implicit members follow the previous member. SP_SCVA to QP_SCVA are 2 to 6, and WmaSLP is
    /// 105. WmaCd_High follows the alias Wma_SXQ (108), so it is 109, and WmaDvd_Low is 114.
    /// DDS2_LP is 204, up to DDS2_ZP8 at 210. LP4FEC is 301, running up to WMA_LOSSLESS at 317.
    /// </summary>
    public enum DssQuality : int
    {
        Unknown = 0,
        SP = 1,
        SP_SCVA,
        LP,
        LP_SCVA,
        QP,
        QP_SCVA,
        WmaLP = 101,
        WmaSP,
        WmaHQ,
        WmaXQ,
        WmaSLP,
        WmaSSP,
        WmaSHQ,
        WmaSXQ,

        NA = Unknown, DSS_SP = SP, LPSQ = LP, LPSQ2 = LP_SCVA, DSS_QP = QP, QP2 = QP_SCVA,
        Wma_LP = WmaLP, Wma_SP = WmaSP, Wma_HQ = WmaHQ, Wma_XQ = WmaXQ, Wma_SLP = WmaSLP, Wma_SSP = WmaSSP, Wma_SHQ = WmaSHQ, Wma_SXQ = WmaSXQ,
        WmaCd_High, WmaCd_Normal, WmaCd_Low, WmaDvd_High, WmaDvd_Normal, WmaDvd_Low,
        DSS2SP = SP, DSS2LP = LP, DDS2_FL = 203, DDS2_LP, DDS2_SP, DDS2_LP8, DDS2_LP8WAV, DDS2_SP8, DDS2_SP8WAV, DDS2_ZP8,

        Standard = SP, High = QP,

        // The qualities under the names of 041's join and split dialogs: the standard, long and high
        // qualities with their second (SCVA) variants, and WMA's
        DssQualityStd = SP, DssQualityMono = SP_SCVA, DssQualityL1 = LP, DssQualityL2 = LP_SCVA,
        DssQualityHQ1 = QP, DssQualityHQ2 = QP_SCVA, Low = LP,
        AudioFormat_WMA_LP = WmaLP, AudioFormat_WMA_HQ = WmaHQ,
        // Qualities these dialogs name that the list above lacks
        LP4FEC = 301, SP4FEC, QP4FEC, AudioFormat_16LIN_M, AudioFormat_8ALAW_M, AudioFormat_WMA_M, AudioFormat_WMA_S,
        AudioFormat_WMA_DS2, AudioFormat_WMA_L, WMA, WMAPRO, WMAPRO_L, WMAPRO_M, WMA_10PRO, WMA_10PRO_L, WMA_10PRO_M,
        WMA_LOSSLESS,
    }

    /// <summary>
    /// Serializable value type that pairs a quality with its channel, sample-rate and bit-rate
    /// figures.
    /// </summary>
    [Serializable]
    public struct DssQualityDetail
    {
        public DssQuality Quality;
        public int Channels;
        public int SamplesPerSec;
        public int BitsPerSec;
        public int BitsPerSample;
    }

    public enum DssStatus : int
    {
        None = 0x00,
        AuthorDownload = 0x01,
        TypistDownload = 0x02,
        RemoteDictation = 0x03,
        AuthorImport = 0x04,
        TypistImport = 0x05,
        Send = 0x06,
    }

    public enum DssStatusWord : int
    {
        None = 0x00,
        Pending = 0x01,
        Inprogress = 0x02,
        Interrupted = 0x03,
        Finished = 0x04,
        DSS_STATUSWORD_FILEEXIST = 0x05,
        NOT_NOW_DICTATING = 0x06,

        COMPLETED = Finished, DSS_STATUSWORD_RECORDINGINTERRUPTED = Interrupted,
    }
}
