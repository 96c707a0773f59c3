namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// リストビューの列ヘッダーのボタンが押されたことの通知
    /// </summary>
    public delegate void ItemButtonClickEventHandler(object sender, ListViewButtonEventArgs e);
}
