namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Text ids; the number is the one in the name.
    /// </summary>
    public enum Strings
    {
        S3001_ダウンロードログ = 3001,
        S4301_ダウンロードログの出力を行う = 4301,
        S4302_場所 = 4302,
        S1010_コロン = 1010,
        S3103_参照 = 3103,
        S3701_オプション = 3701,
        S1001_OK_CAPS = 1001,
        S1002_キャンセル = 1002,
        S1003_適用 = 1003,
        S3702_全般 = 3702,
        S3703_ダウンロード = 3703,
        S3704_高度なダウンロード = 3704,
        S3705_ロギング = 3705,
    }
}
