namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 設定画面のカテゴリ変更の要求
    /// </summary>
    public delegate void SetCategoryChangeEventHander(object sender, CategoryChangeEventArgs objArgs);
}
