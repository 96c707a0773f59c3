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
    }
}
