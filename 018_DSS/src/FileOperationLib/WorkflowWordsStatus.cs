namespace DSS.FileOperationLib
{
    /// <summary>
    /// The value that a process or status read from a manage file has when it is not known (the
    /// Unknown of DictationProcess and DictationStatus).
    /// </summary>
    internal enum WorkflowWordsStatus
    {
        Unknown = -1,
    }
}
