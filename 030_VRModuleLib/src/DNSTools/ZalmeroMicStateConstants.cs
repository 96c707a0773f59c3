namespace DNSTools
{
    /// <summary>
    /// The state of the engine's microphone.
    /// </summary>
    public enum ZalmeroMicStateConstants
    {
    }
}
