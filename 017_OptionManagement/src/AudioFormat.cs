namespace OptionManagement
{
    /// <summary>
    /// Audio format of a conversion
    /// </summary>
    public enum AudioFormat
    {
        None = 0
    }
}
