/*
 * Enumerates internal message kinds, with zero marking a broken message.
 */
namespace UAService
{
    /// <summary>
    /// 内部XML
    /// </summary>
    public enum InsideXML
    {
        MessageBroken = 0,
        Login,
        Logout,
        GetInfo,
        RegUpdate,
        AccessCheck
    }
}
