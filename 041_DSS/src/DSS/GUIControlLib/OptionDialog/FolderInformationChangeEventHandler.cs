namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// フォルダの設定（E-mail/FTP のプロファイル等）が変わったことの通知
    /// </summary>
    public delegate void FolderInformationChangeEventHandler(uint uintFolderType);
}
