namespace DNSTools
{
    /// <summary>
    /// What the engine listens for: commands and dictation, dictation only, commands only, numbers or letters.
    /// </summary>
    public enum ZalmeroRecognitionModeConstants
    {
        dgnrecmodeNormal,
        dgnrecmodeDictation,
        dgnrecmodeCommand,
        dgnrecmodeNumbers,
        dgnrecmodeLetters,
    }
}
