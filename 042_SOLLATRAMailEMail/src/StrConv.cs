namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// 文字コード変換ユーティリティ
    /// </summary>
    internal sealed class StrConv
    {
    }
}
