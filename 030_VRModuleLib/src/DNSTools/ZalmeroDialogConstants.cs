namespace DNSTools
{
    /// <summary>
    /// The engine's own dialogs that DlgShow opens.
    /// </summary>
    public enum ZalmeroDialogConstants
    {
        dgndlgAddWord,
        dgndlgAddWordsFromList,
        dgndlgAudioSetupWizard,
        dgndlgFormattingOptions,
        dgndlgGeneralTraining_Obsolete,
        dgndlgNewCommandWizard,
        dgndlgTrainWords,
    }
}
