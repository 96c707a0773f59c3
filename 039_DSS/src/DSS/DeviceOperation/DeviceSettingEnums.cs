/*
 * Declares the value sets for recorder device settings as enums that callers cast to and from raw
 * device numbers. Most follow one shape: a few base codes counted from 0, the 250 sentinel, then
 * alias names that either equal a base code or take their own value from 100 upward. The Support*
 * enums, ModeKind and a few others are masks of single bits, so capabilities can be ORed and
 * tested. Aliases share numbers, so equality and switch see only the value, and ToString or
 * Enum.GetName on a shared value may return any of its names. The same name often has different
 * numbers in different enums, so convert between them by name, not by int cast.
 */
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
        /// <summary>
        /// DSS_SP and DSS_QP continue the bit series; each jump after them (4 to 8192, 8192 to
        /// 65536, 65536 to 2097152) passes over bits that SupportRecMode gives to modes this enum
        /// leaves out.
        /// </summary>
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
        /// <summary>
        /// Backed by ushort; the six categories are 0 to 5 with no sentinel member, and
        /// default(DeviceSettingChangeLargeItem) is ChangeOther.
        /// </summary>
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

        /// <summary>
        /// Every member has an explicit value, so declaring UnSupport first does not make it 0;
        /// PowerOn (0) and PowerOnAndSleepOut (1) are the only base codes.
        /// </summary>
        PowerOn = 0,
        PowerOnAndSleepOut = 1,
        // the names the device settings screens give these values
        ALWAYS = 100,
        /// <summary>
        /// AtPowerOn, AtPowerOnOnly, OnceOnly, POWER_ON and others all compile to 0, and ToString
        /// on 0 returns one of them without a fixed choice, so compare values, never names.
        /// </summary>
        AtPowerOn = PowerOn,
        AtPowerOnAndAfterUSB = PowerOnAndSleepOut,
        AtPowerOnOnly = PowerOn,
        AtWakeFromStandby = PowerOnAndSleepOut,
        DSS_ID_UNDEFINED = UnSupport,
        /// <summary>
        /// DictationStart, EACH_INITIALIZE, IN_OUT_FOLDER and POWER_ON_FILE_OPEN (101 to 104) are
        /// values of their own, not aliases of PowerOn, even where the name mentions power on.
        /// </summary>
        DictationStart = 101,
        EACH_INITIALIZE = 102,
        IN_OUT_FOLDER = 103,
        ONLY_POWER_ON = PowerOn,
        OnceOnly = PowerOn,
        POWER_ON = PowerOn,
        POWER_ON_FILE_OPEN = 104,
        POWER_UP = PowerOn,
        TurnOnPower = PowerOn,
        TurnOn_WakeUp_FromSleepMode = PowerOnAndSleepOut,
        Unused = UnSupport,
    }
    /// <summary>
    /// ON/OFF
    /// </summary>
    public enum OnOffSetting
    {
        /// <summary>
        /// Off is 0, so default(OnOffSetting) and an unset field read Off, not UnSupport.
        /// </summary>
        UnSupport = 250,

        Off = 0,
        On = 1,
        /// <summary>
        /// ON, Enable, on and the other aliases are the same constant as their base, so a switch
        /// can carry only one of them as a case label; two would be duplicate case values.
        /// </summary>
        ON = On,
        // the names the device settings screens give these values
        DSSW_ENCRYPTION_OFF = Off,
        DSSW_ENCRYPTION_ON = On,
        DSS_ID_UNDEFINED = UnSupport,
        DeviceNoSupport = UnSupport,
        Enable = On,
        INVALID = UnSupport,
        InvalidValue = UnSupport,
        /// <summary>
        /// Max is 100, a value of its own above both base codes rather than an alias of either.
        /// </summary>
        Max = 100,
        NOT_SUPPORT_SETTING = UnSupport,
        NotSettingValue = UnSupport,
        NotSupported = UnSupport,
        OFF = Off,
        ON_OFF_OFF = Off,
        ON_OFF_SETTING_UNKNOWN = UnSupport,
        OffSetting = Off,
        OffValue = Off,
        OnOffSetting_On = On,
        OnSetting = On,
        OnValue = On,
        UnSupportedValue = UnSupport,
        Unsupported = UnSupport,
        Unused = UnSupport,
        off = Off,
        on = On,
    }
    /// <summary>
    /// REC Sensitivity
    /// </summary>
    public enum RecSensitivity
    {
        UnSupport = 250,

        /// <summary>
        /// Dictation is 0, so default(RecSensitivity) is Dictation; the four base codes 0 to 3 line
        /// up with SupportRecSensitivityMode bits.
        /// </summary>
        Dictation = 0,
        Conference = 1,
        Lecture = 2,
        CloseTalk = 3,
        // the names the device settings screens give these values
        DeviceNoSupport = UnSupport,
        HIGH = Conference,
        High = Conference,
        HighValue = Conference,
        INVALID = UnSupport,
        LOW = Dictation,
        Low = Dictation,
        LowValue = Dictation,
        /// <summary>
        /// MID, MIDDLE, Middle, NORMAL and Normal are five distinct values (100 to 104), so names
        /// that differ only in case do not compare equal, and Enum.Parse with ignoreCase on
        /// "middle" matches two different values.
        /// </summary>
        MID = 100,
        MIDDLE = 101,
        Middle = 102,
        NORMAL = 103,
        Normal = 104,
        RecSensitivity_2CH = 105,
        RecSensitivity_4CH = 106,
        UnSupportedValue = UnSupport,
    }
    /// <summary>
    /// Editing mode flag
    /// </summary>
    public enum EditFlag
    {
        UnSupport = 250,

        /// <summary>
        /// Allowed is 0, so default(EditFlag) and an unset field read Allowed.
        /// </summary>
        Allowed = 0,
        Denied = 1,
        // the names the device settings screens give these values
        Active = Allowed,
        /// <summary>
        /// Every alias maps to Allowed, Denied or UnSupport; none takes a 100-plus value, so any
        /// EditFlag other than 0, 1 or 250 has no name.
        /// </summary>
        Allow = Allowed,
        Deactive = Denied,
        ENABLE = Allowed,
        Edit = Allowed,
        EditAllowed = Allowed,
        EditDisallowed = Denied,
        EditFlag_On = Allowed,
        EditOFF = Denied,
        EditON = Allowed,
        EraseDisabled = Denied,
        Forbid = Denied,
        InvalidValue = UnSupport,
        NotSettingValue = UnSupport,
        PERMISSION = Allowed,
        PROHIBITION = Denied,
        PROTECT = Denied,
        RECOV = Allowed,
    }
    /// <summary>
    /// Enable/Disable
    /// </summary>
    public enum EnableSetting
    {
        UnSupport = 250,

        /// <summary>
        /// Enable is 0 and Disable 1, the reverse of OnOffSetting and VoiceRecognitionSetting, so
        /// casting through int flips the meaning: (EnableSetting)(int)OnOffSetting.On gives
        /// Disable.
        /// </summary>
        Enable = 0,
        Disable = 1,
        DISABLE = Disable,
        // the names the device settings screens give these values
        DSSW_DISABLE = Disable,
        DSSW_ENABLE = Enable,
        /// <summary>
        /// Disable_Hide (100) is not an alias of Disable, so value == EnableSetting.Disable is
        /// false for it.
        /// </summary>
        Disable_Hide = 100,
        Disabled = Disable,
        ENABLE = Enable,
        Enabled = Enable,
        FolderPropertyDisable = Disable,
        FolderPropertyEnable = Enable,
        INVALID = UnSupport,
        InvalidValue = UnSupport,
        No = Disable,
        NotSupport = UnSupport,
        /// <summary>
        /// Off equals Disable and On equals Enable, so EnableSetting.On is 0 while OnOffSetting.On
        /// is 1.
        /// </summary>
        Off = Disable,
        On = Enable,
        VALID = Enable,
        Yes = Enable,
    }
    /// <summary>
    /// Indicator Lock
    /// </summary>
    public enum LockSetting
    {
        UnSupport = 250,

        /// <summary>
        /// Unlock is 0, so default(LockSetting) is Unlock.
        /// </summary>
        Unlock = 0,
        Lock = 1,
        LOCK = Lock,
        // the names the device settings screens give these values
        DISABLE = Unlock,
        DSSW_LOCK_OFF = Unlock,
        DSSW_LOCK_ON = Lock,
        DSS_ID_OFF = Unlock,
        DSS_ID_ON = Lock,
        DSS_ID_UNDEFINED = UnSupport,
        Disabled = Unlock,
        ENABLE = Lock,
        Enable = Lock,
        Enabled = Lock,
        INVALID = UnSupport,
        InvalidValue = UnSupport,
        IsLocked = Lock,
        LOCKED = Lock,
        LOCK_SETTING_ENABLE = Lock,
        LOCK_SETTING_UNKNOWN = UnSupport,
        LockDelWhenAutoDeletFlg = Lock,
        LockOFF = Unlock,
        LockON = Lock,
        LockSetting_Lock = Lock,
        Locked = Lock,
        /// <summary>
        /// Max is 100, a separate value beside the two base codes, as in OnOffSetting.
        /// </summary>
        Max = 100,
        NonLock = Unlock,
        NonLockDelWhenAutoDeletFlg = Unlock,
        NotLock = Unlock,
        NotSupport = UnSupport,
        OFF = Unlock,
        ON = Lock,
        Off = Unlock,
        On = Lock,
        Rec_not_prohibited = Unlock,
        Rec_prohibited = Lock,
        UNLOCK = Unlock,
        UNLOCKED = Unlock,
        UnLock = Unlock,
        Unlocked = Unlock,
        Unused = UnSupport,
        ed = Lock,
        locked = Lock,
        unlocked = Unlock,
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
        /// <summary>
        /// Only Sec30 to AlwaysON (0 to 4) form the index run; DimLightTimeSetting_15s, Sec10, Sec5
        /// and the other 100-plus names sit outside it.
        /// </summary>
        Min1 = 1,
        Min2 = 2,
        Min5 = 3,
        AlwaysON = 4,
        // the names the device settings screens give these values
        Always = AlwaysON,
        DimLightTimeSetting_15s = 100,
        DimLightTimeSetting_1min = Min1,
        DimLightTimeSetting_30min = 101,
        DimLightTimeSetting_30s = Sec30,
        DimLightTimeSetting_5min = Min5,
        Disable = 102,
        DisplayTransitionTime1Min = Min1,
        DisplayTransitionTime30Seconds = Sec30,
        DisplayTransitionTime3Minutes = 103,
        DisplayTransitionTime5Minutes = Min5,
        InvalidValue = UnSupport,
        Minutes1 = Min1,
        Minutes2 = Min2,
        Minutes5 = Min5,
        NotSupported = UnSupport,
        Sec10 = 104,
        Sec5 = 105,
        Seconds30 = Sec30,
        off = 106,
        time15Sec = 107,
        time1Min = Min1,
        time30Sec = Sec30,
        time5Min = Min5,
    }
    /// <summary>
    /// Lighting Time
    /// </summary>
    public enum LightingTimeSetting
    {
        UnSupport = 250,

        /// <summary>
        /// Sec5 to Min5 are indexes 0 to 5, shifted from DimLightTimeSetting, where Sec30 is 0 and
        /// Min5 is 3; an int cast between the two gives the wrong time, e.g.
        /// (LightingTimeSetting)(int)DimLightTimeSetting.Sec30 is Sec5.
        /// </summary>
        Sec5 = 0,
        Sec10 = 1,
        Sec30 = 2,
        Min1 = 3,
        Min2 = 4,
        Min5 = 5,
        // the names the device settings screens give these values
        AlwaysOff = 100,
        AlwaysOn = 101,
        EnableFixAlwaysLighted = 102,
        InvalidValue = UnSupport,
        LightingTimeSetting10Minutes = 103,
        LightingTimeSetting1Min = Min1,
        LightingTimeSetting30Seconds = Sec30,
        LightingTimeSetting3Minutes = 104,
        LightingTimeSetting5Minutes = Min5,
        LightingTimeSetting_10s = Sec10,
        LightingTimeSetting_1s = 105,
        LightingTimeSetting_20s = 106,
        LightingTimeSetting_2s = 107,
        LightingTimeSetting_30s = Sec30,
        LightingTimeSetting_On = 108,
        Min10 = 109,
        Minutes1 = Min1,
        Minutes2 = Min2,
        Minutes5 = Min5,
        NotSupported = UnSupport,
        Sec20 = 110,
        Seconds10 = Sec10,
        Seconds30 = Sec30,
        Seconds5 = Sec5,
        ThirtySeconds = Sec30,
        off = 111,
        time10Sec = Sec10,
        time1Sec = 112,
        time30Sec = Sec30,
        time3Sec = 113,
        time5Sec = Sec5,
    }
    /// <summary>
    /// Skip Interval
    /// </summary>
    public enum SkipInterval
    {
        UnSupport = 250,

        /// <summary>
        /// FileSkip and the five timed steps (1 to 5) are the only members besides the sentinel,
        /// and no aliases exist, so ToString gives each value one name.
        /// </summary>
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

        /// <summary>
        /// Default, Blank and Prev (0 to 2) are the base codes; every 100-plus name is distinct, so
        /// DefaultSelect (105) is not Default and PreValue (119) is not Prev.
        /// </summary>
        Default = 0,
        Blank = 1,
        Prev = 2,
        // the names the device settings screens give these values
        ALWAYSSHOW = 100,
        Barcode = 101,
        Choice = 102,
        Continuous = 103,
        DECREASE = 104,
        DefaultSelect = 105,
        Display = 106,
        Display_with_barcord = 107,
        FileName = 108,
        INCREASE = 109,
        Input = 110,
        InputButton_Certified = 111,
        InputButton_Notcertified = 112,
        InputButton_Null = 113,
        KeyBoard = 114,
        LatestEntry = 115,
        Not_Display = 116,
        Nothing = 117,
        OnTop = 118,
        PreValue = 119,
        PreviousEntered = 120,
        Stored = 121,
        UNDISPLAYED = 122,
        VALUEONLYSHOW = 123,
        ZERO_SUPPRESS_INCREASE = 124,
        locked = 125,
        none = 126,
        unlocked = 127,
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

        /// <summary>
        /// OFF is 0 and the three volume steps are 1 to 3, so the number of a step is its position.
        /// </summary>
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

        /// <summary>
        /// Red is 0 here but 1 in LedColor, and Blue 2 here but 3 there, so map between the two
        /// colour enums by name.
        /// </summary>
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
        /// <summary>
        /// On is 3, after both blink rates, so a test value &gt; Off holds for blinking as well as
        /// steady on.
        /// </summary>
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

        /// <summary>
        /// The seven base conditions run 0 to 6 without gaps, and default(DrLedConditionType) is
        /// Off.
        /// </summary>
        Off = 0,
        Rec = 1,
        InsertStop = 2,
        InsertRec = 3,
        VerbalRec = 4,
        New = 5,
        AddIndex = 6,

        // Other names the callers give these values
        LedConditionOff = Off, LedConditionStop = Off, Normal = Off, StopRec = Off,
        /// <summary>
        /// Names sharing a value, such as LedConditionOff, LedConditionStop, Normal and StopRec
        /// (all 0), can appear only once among a switch's case labels, and ToString on 0 may return
        /// any of them.
        /// </summary>
        LedConditionStopBlink = InsertStop, InsertRecording = InsertStop, SetRecordingStandbyCondition = InsertStop,
        LedConditionRecord = Rec, RecOver = Rec, SetRecordingCondition = Rec,
        LedConditionRecordBlink = InsertRec, RecInsert = InsertRec,
        LedConditionVerbalRecord = VerbalRec, VerbComment = VerbalRec,
        /// <summary>
        /// LedConditionError equals New (5) and LedConditionCoupled equals AddIndex (6); go by the
        /// value, not the alias wording.
        /// </summary>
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
        // the names the device settings screens give these values
        Auto = 100,
        Built_In_Flash = Internal,
        CardOnly = 101,
        CardPrioritized = 102,
        EXTERNAL = Removal,
        ExSD = Removal,
        HandHldSet = 103,
        INTERNAL = Internal,
        INVALID = UnSupport,
        InSD = Internal,
        MEMORY = Internal,
        /// <summary>
        /// Auto, CardOnly, CardPrioritized, Max and the other 100-plus names stand apart from the
        /// two slot codes; Max is 104, above every slot code.
        /// </summary>
        Max = 104,
        MediaSetting_DSS = 105,
        MediaSetting_Other = 106,
        MediaSlot1 = 107,
        MediaSlot2 = 108,
        Memory = Internal,
        Microsd = MicroSDCard,
        Microsdhc = MicroSDCard,
        SD_CARD = Removal,
        SD_Card = Removal,
    }
    /// <summary>
    /// 自動でファイルを削除
    /// </summary>
    public enum DownloadDeleteCondition
    {
        UnSupport = 250,

        /// <summary>
        /// OFF is 0, so default(DownloadDeleteCondition) is OFF; the aliases just below map one to
        /// one onto the three codes.
        /// </summary>
        OFF = 0,
        DOWNLOAD = 1,
        TRANSCRIPTION = 2,
        // the names the device settings screens give these values
        Disende = OFF,
        Immediately = DOWNLOAD,
        ImmediatelyTransferFinished = TRANSCRIPTION,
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
        // the names the device settings screens give these values
        Disabled = OFF,
        Immediately = SEND,
        /// <summary>
        /// ImmediatelyTransferFinished is 2 here, equal to DAYS, and also 2 in
        /// DownloadDeleteCondition, equal to TRANSCRIPTION; both enums number their three states 0
        /// to 2, so these aliases line up by value.
        /// </summary>
        ImmediatelyTransferFinished = DAYS,
    }
    /// <summary>
    /// Send Rename
    /// </summary>
    public enum RenameSeparator
    {
        UnSupport = 250,

        /// <summary>
        /// NONE to UNDERSCORE are 0 to 4, and each capitalised alias equals the upper-case member
        /// of the same spelling, so Enum.Parse with ignoreCase gives the same value whichever it
        /// finds.
        /// </summary>
        NONE = 0,
        SPACE = 1,
        HYPHEN = 2,
        PERIOD = 3,
        UNDERSCORE = 4,
        // the names the device settings screens give these values
        Hyphen = HYPHEN,
        None = NONE,
        Period = PERIOD,
        Space = SPACE,
        Underscore = UNDERSCORE,
    }
    /// <summary>
    /// Slider types follow the shared shape: three base codes, the 250 sentinel and aliases.
    /// </summary>
    public enum SliderType
    {
        UnSupport = 250,
        
        /// <summary>
        /// TYPE_A to TYPE_C equal TypeA to TypeC, while the 100-plus names, such as Normal (111) or
        /// SP (112), are separate values.
        /// </summary>
        TypeA = 0,
        TypeB = 1,
        TypeC = 2,
        // the names the device settings screens give these values
        BASS = 100,
        BUTTON_NONE = 101,
        CASSETTE = 102,
        Custom = 103,
        DS = 104,
        DS9500 = 105,
        DS9800 = 106,
        FF_REW = 107,
        HL = 108,
        MB = 109,
        NONE = 110,
        Normal = 111,
        SP = 112,
        SelectBackFF = 113,
        SelectCurValueFF = 114,
        SelectHoldBack = 115,
        SlideButtonSetting1 = 116,
        SlideButtonSetting2 = 117,
        SlideButtonStandard = 118,
        TYPE_A = TypeA,
        TYPE_B = TypeB,
        TYPE_C = TypeC,
        VOL = 119,
        _1_Slide = 120,
        _1_Touch = 121,
    }
    /// <summary>
    /// Sleep Mode
    /// </summary>
    public enum SleepMode
    {
        UnSupport = 250,

        /// <summary>
        /// Off is 0, so default(SleepMode) is Off; the base codes run 0 to 6 without gaps.
        /// </summary>
        Off = 0,
        Min5 = 1,
        Min10 = 2,
        Min20 = 3,
        Min30 = 4,
        Hour1 = 5,
        Hour2 = 6,
        // the names the device settings screens give these values
        AUTSLEEP15M = 100,
        AUTSLEEP240M = 101,
        AUTSLEEP480M = 102,
        AUTSLEEP5M = Min5,
        AUTSLEEP60M = Hour1,
        Auto = 103,
        AutoSleep = 104,
        AutoSleepModeOff = Off,
        AutoSleepModeOn = 105,
        BL_OFF = 106,
        Default = 107,
        DisLIGHT = 108,
        ExpressSleep = 109,
        FiveMinute = Min5,
        HalfHour = Min30,
        Hour = Hour1,
        INVALID = UnSupport,
        LONG = 110,
        MEDIUM = 111,
        /// <summary>
        /// Max is 112, one alias among many, neither the top of the 0 to 6 codes nor of the alias
        /// range, which reaches 125.
        /// </summary>
        Max = 112,
        MinuteFive = Min5,
        MinuteTen = Min10,
        MinuteThirty = Min30,
        NEVER = 113,
        NotPause = 114,
        OFF = Off,
        OneHour = Hour1,
        OneMinute = 115,
        One_Hour = Hour1,
        Pause = 116,
        PowerOff = 117,
        SHORT = 118,
        Six_Hours = 119,
        SleepTime10min = Min10,
        SleepTime15min = 120,
        SleepTime30min = Min30,
        SleepTime5min = Min5,
        SleepTime60min = Hour1,
        Standard = 121,
        TenMinute = Min10,
        TenMinutes = Min10,
        ThirtyMinutes = Min30,
        ThirtySeconds = 122,
        Three_Hours = 123,
        Twelve_Hours = 124,
        TwentyMinute = Min20,
        TwoMinutes = 125,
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
        /// <summary>
        /// BLANK is 255, the one base code above the 250 sentinel, so default(DisplayAreaSetting)
        /// is FileName (0), not BLANK; FileName to OptionItem10 then run 0 to 14, with OptionItem n
        /// at n + 4.
        /// </summary>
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
        // the names the device settings screens give these values
        AREA_BLANK = BLANK,
        AREA_DRAGON = 100,
        AREA_INVALID_DATA = UnSupport,
        AREA_MEAL_TIME = 101,
        /// <summary>
        /// AREA_MIN_1 to AREA_MIN_8 are 102 to 109 and do not equal OptionItem1 to OptionItem8 (5
        /// to 12).
        /// </summary>
        AREA_MIN_1 = 102,
        AREA_MIN_2 = 103,
        AREA_MIN_3 = 104,
        AREA_MIN_4 = 105,
        AREA_MIN_5 = 106,
        AREA_MIN_6 = 107,
        AREA_MIN_7 = 108,
        AREA_MIN_8 = 109,
        AREA_NICKNAME = 110,
        AREA_PATIENT_NAME = 111,
        AUTHOR_STR = AuthorID,
        AdvancedDisplay = 112,
        AreaAudioErrorStatusIconSetting = 113,
        AreaAuthorImageIdSetting = 114,
        AreaBatteryStatusSetting = 115,
        AreaDateTimeSetting = 116,
        AreaIconWorkflowModeSetting = 117,
        AreaMemoryRemainingIconSetting = 118,
        AreaMixedSetting = 119,
        AreaModeIconRecordingSetting = 120,
        AreaModeIconReviewingSetting = 121,
        AreaRecognitionResultInformationSetting = 122,
        AreaRecorderInfoSetting = 123,
        AreaTempIcon = 124,
        AreaWorkflowStatusSetting = 125,
        AuthorId = AuthorID,
        BIG_CHARACTER = 126,
        BIG_CHARACTER_INPUT_SIGNAL_ONLY = 127,
        BIG_CHARACTER_REMAIN = 128,
        BIG_CHARACTER_REMAIN_ONLY = 129,
        BIG_CHARACTER_TIME_ONLY = 130,
        BasicDisplay = 131,
        Battery = 132,
        CHANGE = 133,
        COUNT = 134,
        CashAmount = 135,
        Change = 136,
        CurrentFileInfo = 137,
        CurrentIndex = 138,
        DATE_TIME = 139,
        /// <summary>
        /// DISABLE, Empty, None, OFF, noAssign, AREA_BLANK and DisplayAreaSetting_None all equal
        /// 255, while Unknown, AREA_INVALID_DATA and both DSS_ID names equal 250, so the two groups
        /// never compare equal.
        /// </summary>
        DISABLE = BLANK,
        DSS_ID_INVALID = UnSupport,
        DSS_ID_UNDEFINED = UnSupport,
        DenominationOfNumber = 140,
        DisplayAreaSetting_Count = 141,
        DisplayAreaSetting_Counter = 142,
        DisplayAreaSetting_Date = 143,
        DisplayAreaSetting_Elapesd = 144,
        DisplayAreaSetting_FileNo = 145,
        DisplayAreaSetting_Index = 146,
        DisplayAreaSetting_Level = LevelMeter,
        DisplayAreaSetting_Level2 = 147,
        DisplayAreaSetting_None = BLANK,
        DisplayAreaSetting_PlayTime = 148,
        DisplayAreaSetting_RemainTime = 149,
        DisplayAreaSetting_RemainTime2 = 150,
        DisplayAreaSetting_Time = 151,
        ELAPSE_TIME = 152,
        END_CHANGE = 153,
        EditFlag = 154,
        Empty = BLANK,
        FILE_NAME = FileName,
        ID_STR = 155,
        INPUT_SIGNAL = 156,
        LONG = 157,
        MARK_COUNT = 158,
        MENU = 159,
        Missing = 160,
        NUMBER_STR = 161,
        None = BLANK,
        OFF = BLANK,
        OWNER_ID = AuthorID,
        OverwriteRecording = 162,
        PriceAndChange = 163,
        REC_TIME = RecordingTime,
        REMAIN = 164,
        REMAIN_TIME = 165,
        RecTime = RecordingTime,
        RemainingRAM = 166,
        SIMPLE = 167,
        SPORTS_12H = 168,
        SPORTS_24H = 169,
        SPORTS_REMAIN = 170,
        SPORTS_REMAIN_12H = 171,
        SPORTS_REMAIN_24H = 172,
        SalesTotalization = 173,
        SlideSwitchGuide = 174,
        TIME = 175,
        /// <summary>
        /// TIME (175) and Time (176) differ, as do CHANGE (133) and Change (136), so names that
        /// differ only by case are not interchangeable here.
        /// </summary>
        Time = 176,
        TimeCounter = 177,
        TimeCounterClear = 178,
        TimeCounterExs = 179,
        TimeLine = 180,
        TimeLineExs = 181,
        Timer = 182,
        Unknown = UnSupport,
        WorktypeId = WorkType,
        auto = 183,
        ch1 = 184,
        ch2 = 185,
        cueup = 186,
        external = 187,
        fastForward = 188,
        forward = 189,
        noAssign = BLANK,
        pause = 190,
        play = 191,
        rewind = 192,
        skipBack = 193,
        stop = 194,
    }
    /// <summary>
    /// File Information
    /// </summary>
    public enum FileInformationSetting
    {
        UnSupport = 250,

        // SubDisplay (Area_B)
        DateTime = 0,
        /// <summary>
        /// The run 0 to 11 is shifted from DisplayAreaSetting, where WorkType is 2 and OptionItem1
        /// is 5 against 1 and 2 here, so convert between the two by name only.
        /// </summary>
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
        // the names the device settings screens give these values
        DateAndTime = DateTime,
        WorktypeId = WorkType,
    }
    /// <summary>
    /// WAV パルス変換 音質
    /// </summary>
    public enum WAVConversionSoundQuality
    {
        UnSupport = 250,

        /// <summary>
        /// SOUNDQUALITY_DEFAULT is 0, the type's default; the three fixed rates follow as 1 to 3,
        /// and HiQuality (100) is separate from all of them.
        /// </summary>
        SOUNDQUALITY_DEFAULT = 0,
        SOUNDQUALITY_11kHz_16bit_MONO = 1,
        SOUNDQUALITY_16kHz_16bit_MONO = 2,
        SOUNDQUALITY_22kHz_16bit_MONO = 3,
        // the names the device settings screens give these values
        HiQuality = 100,
    }
    public enum FunctionID
    {
        UnSupport = 250,
        /// <summary>
        /// Disable is 0, so default(FunctionID) is Disable, and BUTTON_NONE, Function_NONE,
        /// NO_FUNCTION, NonAction, NotUse, ON_CODE_NONE and Off all equal it.
        /// </summary>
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
        // the names the device settings screens give these values
        AFRec = 100,
        AFStop = 101,
        ALL_COPY = AllCopy,
        BOOKMARK_STAMP = 102,
        BUTTON_NONE = Disable,
        Barcode = 103,
        CONT_REV = 104,
        Contrast = 105,
        DISABLE = Disable,
        DISPLAY = DisplayButton,
        DctLineInsert = 106,
        DelIndex = 107,
        Dictation = 108,
        DictationAndReply = 109,
        EOF_BOF = FootSWEofBofButton,
        EOL = 110,
        Erase = 111,
        FF = 112,
        FILE_COPY = FileCopy,
        FILE_PLAYER = 113,
        FOLDER = FolderButton,
        FOLDER_COPY = FolderCopy,
        FOOT_MODE_CONT = FootSWContinuousPush,
        FOOT_MODE_SHORT = FootSWShortPush,
        FastForward = 114,
        FastForward10s = 115,
        Fast_forward_continuously = 116,
        FileTransfer = 117,
        FolderStart = 118,
        FootPedalDictation = 119,
        FootPedalEOL = 120,
        FootPedalPowerOff = 121,
        FootPedalPrioritySearchBackward = 122,
        FootPedalPrioritySearchForward = 123,
        FootPedalRecMute = 124,
        FootSwitchCenter = 125,
        FootSwitchRight = 126,
        Function_Copy = 127,
        Function_DisplayLowerArea = 128,
        Function_NONE = Disable,
        Function_PushSwitchContinues = 129,
        Function_PushSwitchSingle = 130,
        Function_ReadAloud = 131,
        GainHigh = 132,
        GainLow = 133,
        GainNormal = 134,
        INDEX = IndexButton,
        INFO = Information,
        INSERT = InsertRecMode,
        INSTANT_SEARCH = 135,
        /// <summary>
        /// Index (136) is not IndexButton (2), though INDEX is; likewise Play (150) differs from
        /// PLAY (148), Stop (195) from STOP (190) and Priority (156) from PRIORITY (4).
        /// </summary>
        Index = 136,
        IndexIndication = 137,
        IndexMark = 138,
        IndexMarkInsertion = 139,
        Index_mark_search_forward = 140,
        JogF = 141,
        JogR = 142,
        KeyLock = 143,
        LOCK = FileLock,
        MENU = Menu,
        MICGainMaximum = 144,
        MIC_MODE = MicMode,
        MIC_SEN = MicSenceMode,
        MarkNew = 145,
        MicSensi = MicSenceMode,
        MonitorVolume = 146,
        NEW = NewButton,
        NO_FUNCTION = Disable,
        NonAction = Disable,
        NotUse = Disable,
        ON_CODE_NONE = Disable,
        Off = Disable,
        PAUSE = 147,
        PENDING = PendingButton,
        PLAY = 148,
        PLAY_STOP = 149,
        PRIORITY = PriorityMode,
        Play = 150,
        PlayLast10s = 151,
        PlaySpeedDn = 152,
        PlaySpeedUp = 153,
        PowerOff = 154,
        PowerSave = 155,
        Priority = 156,
        PriorityInsertion = 157,
        PrioritySearchBackward = 158,
        PrioritySearchForward = 159,
        QUALITY_INDICATOR = 160,
        REALTIME_TRANSCRIPTION = 161,
        REC = RecButton,
        REC_MODE = RecordingMode,
        REC_STOP_INSERT = 162,
        RETURN_STEP_BY_STEP = 163,
        REV = 164,
        REW = 165,
        REW_DISC = 166,
        RFF = 167,
        RPlay = 168,
        RRew = 169,
        RecFormat = 170,
        RecMute = 171,
        RecPause = 172,
        Record = 173,
        RecordAndReply = 174,
        ReplayAndDelete = 175,
        ReplayCount = 176,
        ReplayTime = 177,
        Reset = 178,
        Rew = 179,
        RewBack10s = 180,
        RewBack1s = 181,
        RewBack20s = 182,
        RewBack30s = 183,
        RewBack3s = 184,
        RewBack5s = 185,
        Rewind = 186,
        Rewind_continuously = 187,
        Rewind_contiuously = 188,
        SEND_BACK = 189,
        SPEED = SpeedButton,
        STOP = 190,
        SeeMore = 191,
        SkipB = 192,
        SkipF = 193,
        SpeechRecognitionAndReply = 194,
        Stop = 195,
        TRNSkipBackward = 196,
        TRNSkipForward = 197,
        Transcribe_Reply = 198,
        VCVA = VCVAMode,
        VERBAL = VerbalButton,
        VFN_FILTER = Filter,
        VFN_LIST = List,
        VOICE_COMMAND = 199,
        VOICE_REC = VoiceRecognition,
        VoiceInstructionPlayback = 200,
        VolDn = 201,
        VolUp = 202,
        WIFI = Wifi,
        WordPlayModeAndReply = 203,
        // the application's functions that 041's device button operation names beside its hotkey
        // commands, which no recorder's button holds
        EditDictation = 300, HotkeysOnOff, PlayStop, NextIndexMark, PreviousIndexMark, NextVerbalComment,
        /// <summary>
        /// Only EditDictation has an explicit value; each later name is the previous one plus one,
        /// so PreviousVerbalComment is 306 and SwitchBetweenConfAndDict 319, and inserting a name
        /// shifts every value after it.
        /// </summary>
        PreviousVerbalComment, JumpToTop, JumpToEnd, VolumeUp, VolumeDown, SpeedUp, SpeedDown, ToneUp, ToneDown,
        NoiseCancellationLevel, InsertIndexMark, DeleteIndexMark, DictationInstructionCommentMode, SwitchBetweenConfAndDict,
    }
    public enum RecFunction
    {
        UnSupport = 250,

        /// <summary>
        /// OVERWRITE and Overwrite equal OverWrite (0), but REC_FUNCITON_OVERWRITE and
        /// REC_FUNCTION_INSERT are 118 and 119, and Off (114) differs from REC_FUNCTION_OFF (120).
        /// </summary>
        OverWrite = 0,
        Append = 1,
        Insert = 2,
        // the names the device settings screens give these values
        APPEND = Append,
        All = 100,
        Both = 101,
        DSS = 102,
        Desktop = 103,
        Dictation = 104,
        EndMode = 105,
        Handheld = 106,
        INSERT = Insert,
        LimitCueReview = 107,
        LimitNothing = 108,
        LimitSpeedDial = 109,
        MP3 = 110,
        MicrocassetteMode = 111,
        New = 112,
        Normal = 113,
        OVERWRITE = OverWrite,
        Off = 114,
        Overwrite = OverWrite,
        PCM = 115,
        Play = 116,
        PutBack = 117,
        REC_FUNCITON_OVERWRITE = 118,
        REC_FUNCTION_INSERT = 119,
        REC_FUNCTION_OFF = 120,
        REC_FUNCTION_UNKNOWN = 121,
        SAME_CPM_EARLIER = 122,
        ShareDS = 123,
        SpeedRecording = 124,
        StackMode = 125,
        Standard = 126,
        Transcription = 127,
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
        /// <summary>
        /// Not declared with [Flags], so ToString on a combined mask such as Japanese | English (3)
        /// returns "3" rather than the names.
        /// </summary>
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
        /// <summary>
        /// Brazilian is 8192, that is 1 &lt;&lt; 13, and its LanguageSetting index is 13; the same
        /// shift holds for all fourteen languages, e.g. German index 3 gives bit 8.
        /// </summary>
        Brazilian   = 8192,
    }

    /// <summary>
    /// Language
    /// </summary>
    public enum LanguageSetting
    {
        UnSupport = 250,

        /// <summary>
        /// Japanese is 0, so default(LanguageSetting) is Japanese; base indexes 0 to 13 match
        /// SupportLanguage bit positions.
        /// </summary>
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
        // the names the device settings screens give these values
        Arabic = 14,
        /// <summary>
        /// Arabic (14), Catalan (15) and Portuguese (16) continue the index run after Brazilian
        /// rather than taking 100-plus values, and have no SupportLanguage bit.
        /// </summary>
        Catalan = 15,
        Default = 100,
        EN2nd = 101,
        ENGLISH = English,
        FRENCH = French,
        GERMAN = German,
        INVALID = UnSupport,
        ITALIAN = Italian,
        Indonesian = 102,
        InvalidValue = UnSupport,
        JAPANESE = Japanese,
        JApanese = Japanese,
        JapaneseLE = 103,
        JapaneseLF = 104,
        JapaneseLN = 105,
        Korean = 106,
        LANGUAGE_BELGUEMNEDERLANDS = 107,
        LANGUAGE_ENGLISH = English,
        LANGUAGE_FINNISH = 108,
        LANGUAGE_FRENCH = French,
        LANGUAGE_GERMAN = German,
        LANGUAGE_ITALIAN = Italian,
        LANGUAGE_JAPANESE = Japanese,
        LANGUAGE_NEDERLANDS = Dutch,
        LANGUAGE_NORWEGIAN = 109,
        LANGUAGE_PEONINSUPERIRALIBERICA = 110,
        /// <summary>
        /// LANGUAGE_PORTUGUESE, LanguageSettingPortuguese and Portuguese are each written as the
        /// literal 16, not as aliases of one member, so they stay equal only while the three
        /// literals match.
        /// </summary>
        LANGUAGE_PORTUGUESE = 16,
        LANGUAGE_SWEDISH = Swedish,
        LanguageChinese = Chinese,
        LanguageDe = German,
        LanguageEn = English,
        LanguageEs = Spanish,
        LanguageFr = French,
        LanguageIt = Italian,
        LanguageJapanese = Japanese,
        LanguageKorean = 111,
        /// <summary>
        /// LanguagePtRBrazil and LanguageSetting_PortugueseBrazil equal Brazilian (13), a different
        /// value from Portuguese (16).
        /// </summary>
        LanguagePtRBrazil = Brazilian,
        LanguageSettingEnglish = English,
        LanguageSettingFrench = French,
        LanguageSettingFrenchAndEng = 112,
        LanguageSettingGerman = German,
        LanguageSettingGermanAndEng = 113,
        LanguageSettingItalian = Italian,
        LanguageSettingItalianAndEng = 114,
        LanguageSettingJapanese = Japanese,
        LanguageSettingJpnAndEng = 115,
        LanguageSettingPortuguese = 16,
        LanguageSettingSpanishAndEng = 116,
        LanguageSetting_Deutsch = German,
        LanguageSetting_English = English,
        LanguageSetting_French = French,
        LanguageSetting_FrenchCanada = 117,
        LanguageSetting_Hungarian = 118,
        LanguageSetting_Italiano = Italian,
        LanguageSetting_Japanese = Japanese,
        LanguageSetting_Polish = Polish,
        LanguageSetting_PortugueseBrazil = Brazilian,
        LanguageSetting_SpanishLatinAmerica = 119,
        LanguageSetting_シンプル中国語 = Chinese,
        LanguageTaiwanese = 120,
        LanguageTh = 121,
        Malaysian = 122,
        Mongolian = 123,
        NewGreek = 124,
        NorthAmericanEnglish = 125,
        NotSupported = UnSupport,
        OTHERS = 126,
        PhilippinesTagalog = 127,
        Portuguese = 16,
        Rumanian = 128,
        SPANISH = Spanish,
        SimpleChinese = Chinese,
        SimplifiedChinese = Chinese,
        Spainsh = Spanish,
        Thai = 129,
        TraditionalChinese = 130,
        Turkish = 131,
        Vietnamese = 132,
    }
    /// <summary>
    /// Time Format
    /// </summary>
    public enum TimeFormat
    {
        UnSupport = 250,

        /// <summary>
        /// Time12 is 0, so default(TimeFormat) is Time12.
        /// </summary>
        Time12 = 0,
        Time24 = 1,
        // the names the device settings screens give these values
        AmPmHHmmss = Time12,
        /// <summary>
        /// Classic (100) is the only alias without a base code; every other name equals Time12,
        /// Time24 or UnSupport.
        /// </summary>
        Classic = 100,
        Clock12 = Time12,
        Clock24 = Time24,
        ClockHour12 = Time12,
        ClockHour24 = Time24,
        H12 = Time12,
        H24 = Time24,
        HHmmss = Time24,
        Hour12 = Time12,
        Hour12AMPM = Time12,
        Hour24 = Time24,
        INVALID = UnSupport,
        InvalidValue = UnSupport,
        NotSupported = UnSupport,
        Setting_12Hour = Time12,
        Setting_24Hour = Time24,
        TimeFormat_12h = Time12,
        TimeFormat_24h = Time24,
        TwelveHour = Time12,
        TwelveHours = Time12,
        TwelveValue = Time12,
        TwentyFour = Time24,
        TwentyFourHour = Time24,
        TwentyFourValue = Time24,
        TwentyfourHours = Time24,
        UnSupportedValue = UnSupport,
        clock12 = Time12,
        clock24 = Time24,
        hh12 = Time12,
        hh24 = Time24,
    }
    /// <summary>
    /// Splash Message
    /// </summary>
    public enum SplashMessage
    {
        UnSupport = 250,

        /// <summary>
        /// NONE (103), None (104) and SplashMsgNone (106) are three different values, so none of
        /// them stands in for another.
        /// </summary>
        TimeDayGreeting = 0,
        CustomMessage = 1,
        // the names the device settings screens give these values
        Active = 100,
        Custom = CustomMessage,
        DEFAULTSTR = TimeDayGreeting,
        Deactive = 101,
        Default = TimeDayGreeting,
        GreetingMessage = TimeDayGreeting,
        Hide = 102,
        InvalidValue = UnSupport,
        NONE = 103,
        None = 104,
        NotSettingValue = UnSupport,
        NowDateTime = 105,
        SYSTEM_DEFAULT = TimeDayGreeting,
        SplashMessage_Custom = CustomMessage,
        SplashMessage_Default = TimeDayGreeting,
        SplashMsgCustom = CustomMessage,
        SplashMsgNone = 106,
        USERSTR = CustomMessage,
        USER_CUSTOM = CustomMessage,
        UserDefinedMessage = CustomMessage,
        YESSIR = 107,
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

        /// <summary>
        /// The MP3 codes 65 to 72 do not equal the MP3 bits of SupportRecMode or RecordingMode:
        /// Mp3_128kbpsStereo is 65 here and 2097152 there.
        /// </summary>
        Mp3_128kbpsStereo = 65,
        Mp3_192kbpsStereo = 67,
        Mp3_256kbpsStereo = 69,
        Mp3_320kbpsStereo = 71,
        Mp3_64kbpsMono = 72,
        // the names the device settings screens give these values
        AAC = 100,
        AACPLUS = 101,
        CompressedLow = 102,
        DS2 = 103,
        DS2QP = 104,
        /// <summary>
        /// DSS, SP, Recmode_SP and StandardRecordValue all equal DssSP (0), which is also
        /// default(RecMode); WAV48k equals Pcm48kHz16bitMono (50), while WAV is 140.
        /// </summary>
        DSS = DssSP,
        DSSPRO_SP = 106,
        DSS_Pro = 107,
        DVF0_64 = 108,
        DVF6_64 = 109,
        DeviceNoSupport = 110,
        DssPro = 111,
        /// <summary>
        /// INVALID (112), DeviceNoSupport (110) and UnSupportedValue (138) are plain values here,
        /// not the 250 UnSupport, so a test against UnSupport does not catch them.
        /// </summary>
        INVALID = 112,
        LPRecordValue = DssLP,
        LPmode = DssLP,
        MP3 = 115,
        MP3192BitRateStereo = Mp3_192kbpsStereo,
        MP364BitRateMonaural = Mp3_64kbpsMono,
        MP3_HIGH = 118,
        MP3_LOW = 119,
        MP3_MIDDLE = 120,
        MetaPro = 121,
        MonauralMP3 = 122,
        PCMMonaural = 123,
        PCM_MONO = Pcm44kHz16bitMono,
        PCM_STEREO = Pcm44kHz16bitStereo,
        QP = DssQP,
        RECMODE_GP = 127,
        RECMODE_WAV = 128,
        Recmode_DSS_PRO = 129,
        Recmode_LP = DssLP,
        Recmode_MP = 131,
        Recmode_QP = DssQP,
        Recmode_SP = DssSP,
        SP = DssSP,
        StandardRecordValue = DssSP,
        Std_LP = 136,
        StereoMP3 = 137,
        UnSupportedValue = 138,
        VcvaMode = 139,
        WAV = 140,
        WAV48k = Pcm48kHz16bitMono,
        WMAH = 142,
        WMAS = 143,
    }
    /// <summary>
    /// Supported Rec Mode (Set On/Off)
    /// </summary>
    public enum SupportRecMode : uint
    {
        /// <summary>
        /// Backed by uint because the top flag, Pcm96kHz24bitStereo, is 2147483648 (2^31), one more
        /// than int.MaxValue; the 32 flags fill every bit, so no further flag fits, and no member
        /// is 0.
        /// </summary>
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
        /// <summary>
        /// The first five bits equal the DSS bits of SupportRecMode (DssLP 1 to DssASP 16); from 32
        /// upward the two masks differ, e.g. 32 is WmaStandard here and WmaLP there.
        /// </summary>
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

        /// <summary>
        /// Only two codes exist, and default(LEDControlMode) is Device.
        /// </summary>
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

        /// <summary>
        /// Max (32) is the next bit after Yellow; all five colour bits together make 31, below Max,
        /// and None equals Off (0).
        /// </summary>
        Max = 32, None = Off,
    }
    /// <summary>
    /// Miss Recording Indication Color
    /// </summary>
    public enum LedColor
    {
        UnSupport = 250,

        /// <summary>
        /// Colours count 1 to 5 in the order of LEDSwitchCondition's bits, so colour n is bit 1
        /// &lt;&lt; (n - 1) there: Orange 4 maps to ORANGE 8.
        /// </summary>
        Off = 0,
        Red = 1,
        Green = 2,
        Blue = 3,
        Orange = 4,
        Yellow = 5,
        // the names the device settings screens give these values
        BACKLIGHT = 100,
        Black = 101,
        Blink = 102,
        BrightRed = 103,
        DSS_ID_UNDEFINED = UnSupport,
        EqualNone = Off,
        GREEN = Green,
        LightRed = 104,
        /// <summary>
        /// Magenda, Magenta and Megenta are three different values (105 to 107), while Orenge is an
        /// alias of Orange.
        /// </summary>
        Magenda = 105,
        Magenta = 106,
        Megenta = 107,
        None = Off,
        OFF = Off,
        Orenge = Orange,
        RED = Red,
        RGB = 108,
        SetError = UnSupport,
        YELLOW = Yellow,
        YellowOrange = 109,
    }
    /// <summary>
    /// Voice Recognition Setting
    /// </summary>
    public enum VoiceRecognitionSetting
    {
        UnSupport = 250,

        /// <summary>
        /// Disable is 0 and Enable 1, the reverse of EnableSetting; OMD_VOICE_RECOGNITION_INVALID
        /// equals the 250 sentinel.
        /// </summary>
        Disable = 0,
        Enable = 1,
        // the names the device settings screens give these values
        OFF_RECOGNITION = Disable,
        OMD_VOICE_RECOGNITION_INVALID = UnSupport,
        OMD_VOICE_RECOGNITION_OFF = Disable,
        OMD_VOICE_RECOGNITION_ON = Enable,
        Off = Disable,
        On = Enable,
        VOICE_RECOGNITION = Enable,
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
        /// <summary>
        /// With skipUnSupport (0) and UnSupport (250) both present, a test for an unsupported value
        /// has two numbers to check.
        /// </summary>
        UnSupport = 250,
        // the names the device settings screens give these values
        Second1 = skip1sec,
        Second3 = skip3sec,
        Second5 = skip5sec,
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
        /// <summary>
        /// No member is 0, so default(SaveButton) has no name and ToString gives "0"; the
        /// upper-case aliases below match the base names one to one.
        /// </summary>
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
        /// <summary>
        /// UnSupport is listed last here but is still 250; Off (0) is the default.
        /// </summary>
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
        // the names the device settings screens give these values
        DeviceNoSupport = UnSupport,
        Dictation = Dictation1,
        DictationHQ = Dictation2,
    }
    /// <summary>
    /// Supported Recording Sensitivity Mode (Set On/Off)
    /// </summary>
    public enum SupportRecSensitivityMode
    {
        /// <summary>
        /// Each bit is 1 &lt;&lt; the RecSensitivity code: Dictation 0 gives 1, CloseTalk 3 gives
        /// 8; RecSensitivity's 100-plus and 250 values have no bit.
        /// </summary>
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
        /// <summary>
        /// No member is 0, so default(ModeKind) has no name; as single bits, a mode and
        /// ModeChanging can be ORed, e.g. Storage | ModeChanging is 17, and without [Flags]
        /// ToString gives "17".
        /// </summary>
        Storage = 1,
        Audio = 2,
        HID = 4,
        Composite = 8,
        /// <summary>
        /// ModeChanging is a state bit rather than a USB mode.
        /// </summary>
        ModeChanging = 16,
        // the names the device settings screens give these values
        MTP = 32,
        /// <summary>
        /// MTP (32) and PC (64) continue the bit series after ModeChanging.
        /// </summary>
        PC = 64,
    }
}
