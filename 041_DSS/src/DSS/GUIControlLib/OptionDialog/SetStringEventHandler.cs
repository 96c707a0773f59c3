namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 文字列の通知（変更後のフォルダ名等）
    /// </summary>
    public delegate void SetStringEventHandler(string param);
}
