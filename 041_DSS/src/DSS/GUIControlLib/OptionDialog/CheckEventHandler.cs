namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 適用ボタンがすでに有効か（未適用の変更があるか）の問い合わせ
    /// </summary>
    public delegate bool CheckEventHandler();
}
