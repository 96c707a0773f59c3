namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// The result code of an older command's error code.
    /// </summary>
    internal static class DictationErrorCodeExtension
    {
        internal static ResultCode FromOld(this DictationErrorCode code)
        {
            return (ResultCode)(int)code;
        }
    }
}
