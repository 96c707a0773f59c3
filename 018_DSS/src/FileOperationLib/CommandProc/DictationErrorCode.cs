namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// The error codes the older commands give; FromOld turns one into the result code of the
    /// same value.
    /// </summary>
    internal enum DictationErrorCode
    {
        eCANT_PROCESS_NO_DATA = (int)ResultCode.ErrorNoData,
    }
}
