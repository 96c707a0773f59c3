namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 設定が変更されたことの通知
    /// </summary>
    public delegate void SimpleEventHandler();
}
