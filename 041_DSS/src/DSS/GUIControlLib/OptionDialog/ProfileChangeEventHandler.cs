namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// E-mail・FTP のプロファイルが変更・削除されたことの通知
    /// </summary>
    public delegate void ProfileChangeEventHandler(OptionManagement.XmlData profile);
}
