namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// キー（フォルダのキー）で示す項目の値が変わったことの通知
    /// </summary>
    public delegate void SetObjectByStringKeyEventHandler(string strKey, object value, System.Type compType, string label);
}
