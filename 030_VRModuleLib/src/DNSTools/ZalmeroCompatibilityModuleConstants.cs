namespace DNSTools
{
    /// <summary>
    /// The modules that let the engine work inside other applications.
    /// </summary>
    public enum ZalmeroCompatibilityModuleConstants
    {
        dgncompmoduleEditControlSupport,
        dgncompmoduleNatText,
        dgncompmoduleMyCommands,
        dgncompmoduleWord,
        dgncompmoduleExcel,
        dgncompmoduleWordPerfect,
        dgncompmoduleInternetExplorer,
    }
}
