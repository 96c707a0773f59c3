namespace DNSTools
{
    /// <summary>
    /// Whether an engine dialog can be shown now.
    /// </summary>
    public enum ZalmeroDlgStatusConstants
    {
        dgndlgstatusOK,
        dgndlgstatusAvailable,
        dgndlgstatusNotSupported,
        dgndlgstatusNotAvailable,
        dgndlgstatusDisabledOpenedSpeaker,
        dgndlgstatusDisabledForSpeaker,
    }
}
