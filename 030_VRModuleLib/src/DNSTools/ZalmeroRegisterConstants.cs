namespace DNSTools
{
    /// <summary>
    /// Flags for registering with the engine.
    /// </summary>
    public enum ZalmeroRegisterConstants
    {
        dgnregNoTrayMic
    }
}
