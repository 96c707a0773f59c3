namespace OptionManagement
{
    /// <summary>
    /// File format of a folder's automatic conversion, each holding its own audio formats
    /// </summary>
    public enum FileFormat
    {
        VoIP,
        Wave,
        DS3,
        DS3_5,
        // The recorder's kinds of file (027): DSS, DSS Pro, WAV and WMA
        StandardMode,
        SaveSpaceMode,
        Wma,
        NativeMode = Wave,
    }
}
