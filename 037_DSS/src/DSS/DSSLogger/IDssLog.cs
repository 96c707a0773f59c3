namespace DSS.DSSLogger
{
    /// <summary>
    /// The logger of the DSS names: the logger of Minoza.Audio.WCSLogger, whose receivers are
    /// told when the logging settings change.
    /// </summary>
    public interface IDssLog : Minoza.Audio.WCSLogger.IDssLog
    {
        void AddSettingChangeReceiver(LoggingSettingChangeReceiver receiver);
    }
}
