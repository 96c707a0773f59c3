namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Message text ids; the number is the one in the name.
    /// </summary>
    public enum MessageSID
    {
        M80029_ファイルを保管するフォルダーを選択してください = 80029,
    }
}
