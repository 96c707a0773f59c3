namespace DSS.FileOperationLib
{
    /// <summary>
    /// The module whose settings the option manager reads (its uiModelType values).
    /// </summary>
    internal enum OPT_MODULE : uint
    {
        OPT_MODULE_DICTATION = OptionManagement.Const.DictateMode,
        OPT_MODULE_TRANSCRIPTION = OptionManagement.Const.TranscribeMode,
    }
}
