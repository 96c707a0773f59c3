namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The engine tools the application opens; Helper maps each to an engine dialog.
    /// </summary>
    public enum EngineToolType
    {
        AddNewWord,
        AudioSetupWizard,
        Spell,
        TrainWord,
        FormattingOptions,
        GeneralTraining,
        AddNewCommand,
    }
}
