namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// The result of one dictation of the background speech recognition, as its progress reports
    /// it to the recognition list (whose error table knows the numbers 1, 2, 4, 5 and 9).
    /// </summary>
    internal enum BackgroundVRResultCode
    {
        ExportSuccess = 0,
        InvalidAuthorID = 1,
        NoDragonProfile = 2,
        CouldNotLoadDragonUserProfile = 4,
        NoRTFFile = 5,
        BrassStudioExportError = 9,
    }
}
