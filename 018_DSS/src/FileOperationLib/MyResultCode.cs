namespace DSS.FileOperationLib
{
    /// <summary>
    /// Results of choosing what a transcription starts with (linked document, template or word
    /// processor), as ResultCode values.
    /// </summary>
    internal static class MyResultCode
    {
        /// <summary>
        /// Nothing is linked to the dictation and nothing could be prepared for it.
        /// </summary>
        internal const ResultCode RESULT_FILE_NOT_LINKED = ResultCode.ErrorNoFound;
        internal const ResultCode RESULT_ERROR = ResultCode.Error;
    }
}
