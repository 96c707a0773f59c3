namespace SOLLATRA.SOLLATRALogger
{
    /// <summary>
    /// Hands out the file logger of each component: the logger of DSS.DSSLogger for the member of
    /// the same name, with its settings and file.
    /// </summary>
    public class LogManager
    {
        public static ISollatraLog GetFileLogger(ComponentType component)
        {
            return (ISollatraLog)DSS.DSSLogger.LogManager.GetFileLogger((DSS.DSSLogger.ComponentType)component);
        }
    }
}
