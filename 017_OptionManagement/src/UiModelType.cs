namespace OptionManagement
{
    /// <summary>
    /// Values of OptionManager.uiModelType, the module whose settings are read.
    /// </summary>
    public enum UiModelType : uint
    {
        Transcriptionist = Const.TranscribeMode,
    }
}
