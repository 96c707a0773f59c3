namespace DSS.GUIControlLib
{
    /// <summary>
    /// 真偽値の通知（必須項目がそろったかどうか等）
    /// </summary>
    public delegate void SetBoolEventHandler(bool value);
}
