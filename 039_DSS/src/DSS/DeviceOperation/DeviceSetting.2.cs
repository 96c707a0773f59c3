using System;
using System.Collections.Generic;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// RecordingMode(録音モード)
    /// </summary>
    public enum RecordingMode
    {
        /// <summary>
        /// Values are single bits matching SupportRecMode (DSS_LP=1, PCM mono=8192, MP3
        /// 128=2097152), so a mode can be tested against a support mask.
        /// </summary>
        DSS_LP = 1,
        DSS_SP = 2,
        DSS_QP = 4,
        PCM_44_16bit_mono = 8192,
        PCM_44_16bit_stereo = 65536,
        MP3_128kbps = 2097152,
        MP3_192kbps = 4194304,
        MP3_256kbps = 8388608,
        MP3_320kbps = 16777216,

        /// <summary>No recording mode.</summary>
        Non = 0,
    }
    /// <summary>
    /// 大項目
    /// </summary>
    public enum DeviceSettingChangeLargeItem : ushort
    {
        ChangeOther = 0,
        ChangeDVR = 1,
        ChangeStorage = 2,
        ChangeHID = 3,
        ChangeDirectrec = 4,
        ChangeAudioControl = 5,
    }
    /// <summary>
    /// Timing
    /// </summary>
    public enum Timing
    {
        /// <summary>
        /// 250 marks a setting the device does not support; every real value in these enums stays
        /// below it.
        /// </summary>
        UnSupport = 250,

        PowerOn = 0,
        PowerOnAndSleepOut = 1,
    }
    /// <summary>
    /// ON/OFF
    /// </summary>
    public enum OnOffSetting
    {
        UnSupport = 250,

        Off = 0,
        On = 1,
        ON = On,
    }
    /// <summary>
    /// REC Sensitivity
    /// </summary>
    public enum RecSensitivity
    {
        UnSupport = 250,

        Dictation = 0,
        Conference = 1,
        Lecture = 2,
        CloseTalk = 3,
    }
    /// <summary>
    /// Editing mode flag
    /// </summary>
    public enum EditFlag
    {
        UnSupport = 250,

        Allowed = 0,
        Denied = 1,
    }
    /// <summary>
    /// Enable/Disable
    /// </summary>
    public enum EnableSetting
    {
        UnSupport = 250,

        Enable = 0,
        Disable = 1,
        DISABLE = Disable,
    }
    /// <summary>
    /// Indicator Lock
    /// </summary>
    public enum LockSetting
    {
        UnSupport = 250,

        Unlock = 0,
        Lock = 1,
        LOCK = Lock,
    }
    /// <summary>
    /// Dim Light Time
    /// </summary>
    public enum DimLightTimeSetting
    {
        UnSupport = 250,

        /// <summary>
        /// The enum value is an index, not seconds: Sec30 is 0 and Min5 is 3.
        /// </summary>
        Sec30 = 0,
        Min1 = 1,
        Min2 = 2,
        Min5 = 3,
        AlwaysON = 4,
    }
    /// <summary>
    /// Lighting Time
    /// </summary>
    public enum LightingTimeSetting
    {
        UnSupport = 250,

        Sec5 = 0,
        Sec10 = 1,
        Sec30 = 2,
        Min1 = 3,
        Min2 = 4,
        Min5 = 5,
    }
    /// <summary>
    /// Skip Interval
    /// </summary>
    public enum SkipInterval
    {
        UnSupport = 250,

        FileSkip = 0,
        Sec10 = 1,
        Sec30 = 2,
        Min1 = 3,
        Min5 = 4,
        Min10 = 5,
    }
    /// <summary>
    /// Input button default
    /// </summary>
    public enum InputButtonDefault
    {
        UnSupport = 250,

        Default = 0,
        Blank = 1,
        Prev = 2,
    }
    /// <summary>
    /// Beep Sound Volume
    /// </summary>
    public enum DrBeepSound : uint
    {
        /// <summary>
        /// Backed by uint, unlike most setting enums, so casts to int-typed settings need care.
        /// </summary>
        UnSupport = 250,

        OFF = 0,
        Volume1 = 1,
        Volume2 = 2,
        Volume3 = 3,
    }
    /// <summary>
    /// LED Color
    /// </summary>
    public enum DrLEDColor : uint
    {
        UnSupport = 250,

        Red = 0,
        Green = 1,
        Blue = 2,
    }
    /// <summary>
    /// LED Switch
    /// </summary>
    public enum DrLEDSwitchStatus : uint
    {
        UnSupport = 250,

        Off = 0,
        BlinkSlow = 1,
        BlinkQuick = 2,
        On = 3,
    }
    /// <summary>
    /// LED Condition
    /// </summary>
    public enum DrLedConditionType : uint
    {
        /// <summary>
        /// Unknown uses the same 250 sentinel that other enums call UnSupport.
        /// </summary>
        Unknown = 250,

        Off = 0,
        Rec = 1,
        InsertStop = 2,
        InsertRec = 3,
        VerbalRec = 4,
        New = 5,
        AddIndex = 6,

        // Other names the callers give these values
        LedConditionOff = Off, LedConditionStop = Off, Normal = Off, StopRec = Off,
        LedConditionStopBlink = InsertStop, InsertRecording = InsertStop, SetRecordingStandbyCondition = InsertStop,
        LedConditionRecord = Rec, RecOver = Rec, SetRecordingCondition = Rec,
        LedConditionRecordBlink = InsertRec, RecInsert = InsertRec,
        LedConditionVerbalRecord = VerbalRec, VerbComment = VerbalRec,
        LedConditionError = New, LedConditionCoupled = AddIndex,
        InvalidingMethod = Unknown, Undefined = Unknown,
    }
    /// <summary>
    /// 内蔵メモリ or MicroSDカード or SDカード
    /// </summary>
    public enum MediaSetting
    {
        UnSupport = 250,

        /// <summary>
        /// Internal and MicroSDCard share 0, Removal and SDCard share 1; the meaning depends on the
        /// device, and ToString may return either name.
        /// </summary>
        Internal = 0,
        Removal = 1,

        MicroSDCard = 0,
        SDCard = 1,

        InMemory = Internal,
        DeviceMainMemory = Internal, MICROSD = MicroSDCard, SD = SDCard,
        NonSetting = UnSupport, UNKNOWN = UnSupport, Undefined = UnSupport,
    }
    /// <summary>
    /// 自動でファイルを削除
    /// </summary>
    public enum DownloadDeleteCondition
    {
        UnSupport = 250,

        OFF = 0,
        DOWNLOAD = 1,
        TRANSCRIPTION = 2,
    }
    /// <summary>
    /// Send Delete
    /// </summary>
    public enum SendDeleteCondition
    {
        UnSupport = 250,

        OFF = 0,
        SEND = 1,
        DAYS = 2,
    }
    /// <summary>
    /// Send Rename
    /// </summary>
    public enum RenameSeparator
    {
        UnSupport = 250,

        NONE = 0,
        SPACE = 1,
        HYPHEN = 2,
        PERIOD = 3,
        UNDERSCORE = 4,
    }
    public enum SliderType
    {
        UnSupport = 250,
        
        TypeA = 0,
        TypeB = 1,
        TypeC = 2,
    }
    /// <summary>
    /// Sleep Mode
    /// </summary>
    public enum SleepMode
    {
        UnSupport = 250,

        Off = 0,
        Min5 = 1,
        Min10 = 2,
        Min20 = 3,
        Min30 = 4,
        Hour1 = 5,
        Hour2 = 6,
    }
    /// <summary>
    /// Rewind Mode
    /// </summary>
    public enum RewMode
    {
        UnSupport = 250,

        Nomal = 0,
        Rew1s = 1,
        Rew2s = 2,
    }
    /// <summary>
    /// Display
    /// </summary>
    public enum DisplayAreaSetting
    {
        UnSupport = 250,

        // MainDisplay (Area_A)
        BLANK = 255,
        FileName = 0,
        AuthorID = 1,
        WorkType = 2,
        LevelMeter = 3,
        RecordingTime = 4,
        OptionItem1 = 5,
        OptionItem2 = 6,
        OptionItem3 = 7,
        OptionItem4 = 8,
        OptionItem5 = 9,
        OptionItem6 = 10,
        OptionItem7 = 11,
        OptionItem8 = 12,
        OptionItem9 = 13,
        OptionItem10 = 14,
    }
    /// <summary>
    /// File Information
    /// </summary>
    public enum FileInformationSetting
    {
        UnSupport = 250,

        // SubDisplay (Area_B)
        DateTime = 0,
        WorkType = 1,
        OptionItem1 = 2,
        OptionItem2 = 3,
        OptionItem3 = 4,
        OptionItem4 = 5,
        OptionItem5 = 6,
        OptionItem6 = 7,
        OptionItem7 = 8,
        OptionItem8 = 9,
        OptionItem9 = 10,
        OptionItem10 = 11,
    }
    /// <summary>
    /// WAV パルス変換 音質
    /// </summary>
    public enum WAVConversionSoundQuality
    {
        UnSupport = 250,

        SOUNDQUALITY_DEFAULT = 0,
        SOUNDQUALITY_11kHz_16bit_MONO = 1,
        SOUNDQUALITY_16kHz_16bit_MONO = 2,
        SOUNDQUALITY_22kHz_16bit_MONO = 3,
    }
    public enum FunctionID
    {
        UnSupport = 250,
        Disable = 0,
        FolderButton = 1,
        IndexButton = 2,
        DisplayButton = 3,
        PriorityMode = 4,
        RecordingMode = 5,
        MicSenceMode = 6,
        VCVAMode = 7,
        InsertRecMode = 8,
        FileLock = 9,
        SpeedButton = 10,
        VerbalButton = 11,
        PendingButton = 12,
        RecButton = 13,
        NewButton = 14,
        Information = 15,
        Menu = 16,
        FileCopy = 17,
        FolderCopy = 18,
        AllCopy = 19,
        GetPCTime = 20,
        DirectRecording = 21,
        UserSelectA = 22,
        UserSelectB = 23,
        AllFileDownload = 24,
        InsertRecFunction = 25,
        /// <summary>
        /// Values 26-29 and 43-48 are unused; the foot switch functions start at 30.
        /// </summary>
        FootSWShortPush = 30,
        FootSWContinuousPush = 31,
        FootSWRevButton = 32,
        FootSWPlayButton = 33,
        FootSWFfButton = 34,
        FootSWRecButton = 35,
        FootSWStopButton = 36,
        FootSWNewButton = 37,
        FootSWButtonDisable= 38,
        FootSWInsertButton = 39,
        FootSWIndexButton = 40,
        FootSWPriorityButton = 41,
        FootSWEofBofButton = 42,
        Send    = 49,
        Wifi    = 50,
        VoiceRecognition = 51,
        List    = 52,
        Filter  = 53,
        MicMode = 54,
    }
    public enum RecFunction
    {
        UnSupport = 250,

        OverWrite = 0,
        Append = 1,
        Insert = 2,
    }
    /// <summary>
    /// Supported Language (Set On/Off)
    /// </summary>
    public enum SupportLanguage
    {
        /// <summary>
        /// Bit flags, one per language; LanguageSetting uses the sequential index instead (English
        /// is 2 here, 1 there).
        /// </summary>
        Japanese    = 1,
        English     = 2,
        French      = 4,
        German      = 8,
        Italian     = 16,
        Spanish     = 32,
        Russian     = 64,
        Chinese     = 128,
        Polish      = 256,
        Czech       = 512,
        Swedish     = 1024,
        Danish      = 2048,
        Dutch       = 4096,
        Brazilian   = 8192,
    }

    /// <summary>
    /// Language
    /// </summary>
    public enum LanguageSetting
    {
        UnSupport = 250,

        Japanese = 0,
        English = 1,
        French = 2,
        German = 3,
        Italian = 4,
        Spanish = 5,
        Russian = 6,
        Chinese = 7,
        Polish = 8,
        Czech = 9,
        Swedish = 10,
        Danish = 11,
        Dutch = 12,
        Brazilian = 13,
    }
    /// <summary>
    /// Time Format
    /// </summary>
    public enum TimeFormat
    {
        UnSupport = 250,

        Time12 = 0,
        Time24 = 1,
    }
    /// <summary>
    /// Splash Message
    /// </summary>
    public enum SplashMessage
    {
        UnSupport = 250,

        TimeDayGreeting = 0,
        CustomMessage = 1,
    }
    /// <summary>
    /// Rec Mode (Reset to default)
    /// </summary>
    public enum RecMode
    {
        UnSupport = 250,

        /// <summary>
        /// Codes are not contiguous and do not match SupportRecMode bits: DssSP is 0 here but 2
        /// there.
        /// </summary>
        DssSP = 0,
        DssLP = 1,
        DssALP = 4,
        DssQP = 6,
        WmaHQ = 16,
        WmaSHQ = 17,
        WmaXQ = 18,
        WmaSXQ = 19,
        WmaLP = 20,
        WmaSLP = 21,
        WmaSP = 22,
        WmaSSP = 23,
        Wma160kbpsStereo = 25,
        WmvLp = 36,
        WmvSp = 38,
        Pcm44kHz16bitMono = 48,
        Pcm44kHz16bitStereo = 49,
        Pcm48kHz16bitMono = 50,
        Pcm48kHz16bitStereo = 51,
        Pcm96kHz16bitMono = 52,
        Pcm96kHz16bitStereo = 53,
        Pcm44kHz24bitMono = 54,
        Pcm44kHz24bitStereo = 55,
        Pcm48kHz24bitStereo = 57,
        Pcm88kHz16bitStereo = 59,
        Pcm88kHz24bitStereo = 61,
        Pcm96kHz24bitStereo = 63,

        Mp3_128kbpsStereo = 65,
        Mp3_192kbpsStereo = 67,
        Mp3_256kbpsStereo = 69,
        Mp3_320kbpsStereo = 71,
        Mp3_64kbpsMono = 72,
    }
    /// <summary>
    /// Supported Rec Mode (Set On/Off)
    /// </summary>
    public enum SupportRecMode : uint
    {
        DssLP = 1,
        DssSP = 2,
        DssQP = 4,
        DssALP = 8,
        DssASP = 16,
        WmaLP = 32,
        WmaSP = 64,
        WmaHQ = 128,
        WmaXQ = 256,
        WmaSLP = 512,
        WmaSSP = 1024,
        WmaSHQ = 2048,
        WmaSXQ = 4096,
        Pcm44kHz16bitMono = 8192,
        Pcm48kHz16bitMono = 16384,
        Pcm96kHz16bitMono = 32768,
        Pcm44kHz16bitStereo = 65536,
        Pcm48kHz16bitStereo = 131072,
        Pcm96kHz16bitStereo = 262144,
        WmvLP = 524288,
        WmvSP = 1048576,
        Mp3Stereo128kbps = 2097152,
        Mp3Stereo192kbps = 4194304,
        Mp3Stereo256kbps = 8388608,
        Mp3Stereo320kbps = 16777216,
        Mp3Mono64kbps = 33554432,
        Wma160kbpsStereo = 67108864,
        Pcm44kHz24bitStereo = 134217728,
        Pcm48kHz24bitStereo = 268435456,
        Pcm88kHz16bitStereo = 536870912,
        Pcm88kHz24bitStereo = 1073741824,
        Pcm96kHz24bitStereo = 2147483648,
    }

    /// <summary>
    /// Supported Format (Set On/Off)
    /// </summary>
    public enum SupportFormat
    {
        DssLP = 1,
        DssSP = 2,
        DssQP = 4,
        DssALP = 8,
        DssASP = 16,
        WmaStandard = 32,
        WmaMinoza = 64,
        WmaDrmPD = 128,
        WmaDrmJANUS = 256,
        Mp3 = 512,
        Mp3Pro = 1024,
        AAC = 2048,
        OGGVorbis = 4096,
        audible = 8192,
        PCM = 16384,
    }


    /// <summary>
    /// Miss Recording Indication
    /// </summary>
    public enum LEDControlMode
    {
        UnSupport = 250,

        Device = 0,
        Command = 1,

        DrLED = Device, LC_NONE = Device, Off = Device, UtilityApp = Command, LC_EXT = Command, Normal = Command,
    }
    /// <summary>
    /// Miss Recording Indication Condition
    /// </summary>
    public enum LEDSwitchCondition
    {
        UnSupport = 250,

        /// <summary>
        /// Condition values are bit flags (Red 1, Blue 4, Yellow 16), unlike LedColor, which
        /// numbers the same colours 1 to 5.
        /// </summary>
        Off = 0,
        Red = 1,
        Green = 2,
        Blue = 4,
        ORANGE = 8,
        Yellow = 16,

        Max = 32, None = Off,
    }
    /// <summary>
    /// Miss Recording Indication Color
    /// </summary>
    public enum LedColor
    {
        UnSupport = 250,

        Off = 0,
        Red = 1,
        Green = 2,
        Blue = 3,
        Orange = 4,
        Yellow = 5,
    }
    /// <summary>
    /// Voice Recognition Setting
    /// </summary>
    public enum VoiceRecognitionSetting
    {
        UnSupport = 250,

        Disable = 0,
        Enable = 1,
    }
    /// <summary>
    /// Review Skip Setting
    /// </summary>
    public enum ReviewSkipSetting
    {
        /// <summary>
        /// Here 0 means unsupported, not the 250 used elsewhere; skip5sec is 4, not 3.
        /// </summary>
        skipUnSupport = 0,
        skip1sec = 1,
        skip3sec = 2,
        skip5sec = 4,
        UnSupport = 250,
    }
    /// <summary>
    /// Button to save
    /// </summary>
    public enum SaveButton
    {
        /// <summary>
        /// NewOrFolder uses 250, the value other enums reserve for UnSupport; FunctionC jumps to
        /// 20.
        /// </summary>
        NewOrFolder = 250,
        Stop = 1,
        Play = 2,
        Rew = 3,
        Ff = 4,
        Rec = 5,
        Erase = 6,
        Index = 7,
        Menu = 8,
        Folder = 9,
        Disp = 10,
        New = 11,
        Rev = 12,
        VolumeDown = 13,
        VolumeUp = 14,
        FunctionA = 15,
        FunctionB = 16,
        FunctionC = 20,

        STOP = Stop, PLAY = Play, REW = Rew, FF = Ff, REC = Rec, ERASE = Erase, INDEX = Index, MENU = Menu, FOLDER = Folder,
        DISP = Disp, NEW = New, REV = Rev, VOLUME_DOWN = VolumeDown, VOLUME_UP = VolumeUp, FUNCTION_A = FunctionA,
        FUNCTION_B = FunctionB, FUNCTION_C = FunctionC, NEW_FOLDER = NewOrFolder,
    }
    /// <summary>
    /// マイク自動ミュート
    /// </summary>
    public enum MicStandDetection
    {
        Off = 0,
        Auto = 1,
        UnSupport = 250,
    }
    /// <summary>
    /// マイクモード
    /// </summary>
    public enum MicrophoneMode
    {
        /// <summary>
        /// Values are bits (1, 2, 4) while 250 is the sentinel.
        /// </summary>
        Dictation1 = 1,
        Dictation2 = 2,
        Conference = 4,
        UnSupport = 250,
    }
    /// <summary>
    /// Supported Recording Sensitivity Mode (Set On/Off)
    /// </summary>
    public enum SupportRecSensitivityMode
    {
        Dictation = 1,
        Conference = 2,
        Lecture    = 4,
        CloseTalk  = 8,
    }
    /// <summary>
    /// モード種別
    /// </summary>
    public enum ModeKind
    {
        Storage = 1,
        Audio = 2,
        HID = 4,
        Composite = 8,
        /// <summary>
        /// ModeChanging is a state bit rather than a USB mode.
        /// </summary>
        ModeChanging = 16,
    }
}
