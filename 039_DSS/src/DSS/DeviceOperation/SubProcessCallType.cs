namespace DSS.DeviceOperation
{
    using aud = interop.SoltaRel;
    using interop.SoltaRel;

    public enum SetModeKind
    {
        /// <summary>
        /// Sequential mode codes, whereas SupportSetModeKind is bit flags: HID is 3 here but 4
        /// there.
        /// </summary>
        UnSupport = 0,
        Storage = 1,
        HIDAudio = 2,
        HID = 3,
        Composite = 4,
        // the names the device settings screens give these values
        AUTHORITY = 100,
        ActiveSDToPC = 101,
        ActiveUSBToPC = 102,
        Android = 103,
        Audio = HIDAudio,
        AutoRouting = 104,
        CLASS_MODE = HIDAudio,
        Camera = 105,
        Class1 = 106,
        DATA_ONLY_DETACH = 107,
        MASSSTORAGE = Storage,
        MASS_STORAGE_DEVICE_MODE = Storage,
        MTP = 108,
        MassStorage = Storage,
        MsMtpMode = 109,
        RECORD_TRANSFER = 110,
        Recorder_Mode = 111,
        ResetOnly = 112,
        Storage_Mode = Storage,
        USBFilePlayer = 113,
        USBStandard = 114,
        // the mode changes 041's player wrapper and speech recognition ask of recorders with a
        // standard and a pre mode (SetMode refuses them: no recorder here has those modes)
        ChangeModeAndSetPreMode = 115,
        ChangeModeOnly = 116,
        BacktoBeforeMode = 117,
        Holdless = 118,
    }
    /// <summary>
    /// Supported Mode
    /// </summary>
    public enum SupportSetModeKind
    {
        Storage = 1,
        HIDAudio = 2,
        HID = 4,
        Composite = 8,
    }
    /// <summary>
    /// Press down time (Long press)
    /// </summary>
    public enum RecButtonMode
    {
        UnSupport = 250,

        Toggle = 0,
        Continuously = 1,
        // the names the device settings screens give these values
        ContinuouslyPressed = Continuously,
        DIRECT = 100,
        OnOff = Toggle,
        OneWay = 101,
        PressToPause = 102,
        PressToRecord = 103,
        RECMODE_NONE = UnSupport,
        TwoWay = 104,
        USE_F1_BUTTON = 105,
        USE_SLIDE_SW = 106,
    }
    /// <summary>
    /// Playback speed
    /// </summary>
    public enum PlaySpeedMode
    {
        UnSupport = 250,

        Nomal = 0,
        Slow = 1,
        Fast = 2,
    }
}
