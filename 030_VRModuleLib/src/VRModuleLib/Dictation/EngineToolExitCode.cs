namespace VRModuleLib.Dictation
{
    /// <summary>
    /// How an engine tool dialog was closed.
    /// </summary>
    public enum EngineToolExitCode
    {
        vreToolCancel,
    }
}
