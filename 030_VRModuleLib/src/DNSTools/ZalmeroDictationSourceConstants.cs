namespace DNSTools
{
    /// <summary>
    /// The dictation source (microphone, recorder ...) a speaker is set up for; callers pass the number kept in the settings.
    /// </summary>
    public enum ZalmeroDictationSourceConstants
    {
    }
}
