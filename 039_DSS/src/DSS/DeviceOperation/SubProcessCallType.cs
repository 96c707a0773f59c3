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
