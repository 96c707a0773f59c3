/*
 * Enumerates external message kinds, with zero marking a broken message.
 */
namespace UAService
{
    /// <summary>
    /// 外部XML
    /// </summary>
    public enum OutsideXML
    {
        MessageBroken = 0,
        SendReg,
        QueryReg
    }
}
