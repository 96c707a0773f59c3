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

        // The results 041's speech recognition editor names that the list above lacks: a tool
        // that failed to start, and the microphone check's signal
        ToolFailure,
        AUDIO_SIGNAL_OK,
        AUDIO_SIGNAL_TOO_LOW,
        AUDIO_SIGNAL_TOO_HIGH,
    }
}
