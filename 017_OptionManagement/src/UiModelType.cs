namespace OptionManagement
{
    /// <summary>
    /// Values of OptionManager.uiModelType, the module whose settings are read.
    /// </summary>
    public enum UiModelType : uint
    {
        Transcriptionist = Const.TranscribeMode,
        // no module's settings are read (041's speech recognition settings ask for it)
        AppTypeNone = 0,
    }
}
