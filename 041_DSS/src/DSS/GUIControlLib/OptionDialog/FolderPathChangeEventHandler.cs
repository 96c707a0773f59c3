namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// フォルダのパスが変わったことの通知（フォルダ種別・フォルダ ID・変更前と変更後のパス）
    /// </summary>
    public delegate void FolderPathChangeEventHandler(uint uintFolderType, uint uintFolderID, string strOldPath, string strNewPath);
}
