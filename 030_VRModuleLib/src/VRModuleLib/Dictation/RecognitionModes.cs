namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The recognition mode of the application; Helper converts it to and from the engine's.
    /// </summary>
    public enum RecognitionModes
    {
        Normal,
        Dictation,
        Command,
        Numbers,
        Letters,
    }
}
