namespace DSS.FileOperationLib
{
    /// <summary>
    /// Results of entering a folder into the folder tree: 0 done (1 skipped, -1 failed).
    /// </summary>
    internal static class FolderOPResult
    {
        internal const int SUCCESS = 0;
    }
}
