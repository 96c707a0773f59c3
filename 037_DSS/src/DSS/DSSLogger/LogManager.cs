using Microsoft.Win32;
using RegistryUtils;

namespace DSS.DSSLogger
{
    /// <summary>
    /// Hands out the file logger of each component, from the one cache of
    /// Minoza.Audio.WCSLogger.LogManager.
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// Watches the Logging key for every logger of the process.
        /// </summary>
        private static RegistryMonitor monitor;

        public static IDssLog GetFileLogger(ComponentType component)
        {
            return (IDssLog)Minoza.Audio.WCSLogger.LogManager.GetFileLogger(component, delegate
            {
                if (monitor == null)
                {
                    monitor = new RegistryMonitor(Registry.CurrentUser, LogRegistry.BaseRegistryKey);
                }
                return new DssFileLogger(component, new LogRegistry(component, monitor));
            });
        }

        public static void ReleaseLogger()
        {
            Minoza.Audio.WCSLogger.LogManager.ReleaseLogger();
            if (monitor != null)
            {
                monitor.Stop();
            }
        }
    }
}
