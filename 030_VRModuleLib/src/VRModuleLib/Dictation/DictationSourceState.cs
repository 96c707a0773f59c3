namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The state of the dictation source.
    /// </summary>
    public enum DictationSourceState
    {
    }
}
