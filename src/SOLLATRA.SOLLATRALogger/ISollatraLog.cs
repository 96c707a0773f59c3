namespace SOLLATRA.SOLLATRALogger
{
    /// <summary>
    /// The logger of the SOLLATRA names: the logger of Minoza.Audio.WCSLogger.
    /// </summary>
    public interface ISollatraLog : Minoza.Audio.WCSLogger.IDssLog
    {
    }
}
