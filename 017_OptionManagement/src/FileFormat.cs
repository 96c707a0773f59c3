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
        DS3_5
    }
}
