namespace OptionManagement
{
    /// <summary>
    /// Kind of sender of an author rule
    /// </summary>
    public enum AuthorRuleSendType
    {
        Email = 1,
        FTP,

        EMail = Email
    }
}
