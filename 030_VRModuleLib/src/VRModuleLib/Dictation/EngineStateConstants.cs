namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The state of the recognition engine as the dictation module sees it.
    /// </summary>
    public enum EngineStateConstants
    {
        vreStateMicClosed,
        vreStateMicOpen,
        vreStatePlaying,
        vreStateRewinding,
        vreStateForwarding,
        vreStateRecognitionPending,
        vreStateRecognitionSleeping,

        // The states 041's speech recognition editor names that the list above lacks: playback
        // paused and waiting to start, recording paused
        VR_STATE_PLAYBACK_PAUSED,
        VR_STATE_PLAYBACK_PENDING,
        VR_STATE_RECORD_PAUSED,
    }
}
