namespace VRModuleLib.Dictation
{
    /// <summary>
    /// Whether an engine tool can be used; Helper converts it to and from the engine's dialog status.
    /// </summary>
    public enum EngineToolStatus
    {
        OK,
        NotSupported,
        NotAvailable,
        DisabledOpenedSpeaker,
        DisabledForSpeaker,
    }
}
