namespace DSS.UtilityLib
{
    /// <summary>
    /// Handler of FolderAccessChecker's report on a folder's access.
    /// </summary>
    public delegate void FolderAccessEventHandler(object sender, FolderAccessEventArgs e);
}
