namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The result of an engine call the speech recognition editor checks (a command script).
    /// </summary>
    public enum ResultCode
    {
        S_OK = 0,
        E_FAIL = unchecked((int)0x80004005),
    }
}
