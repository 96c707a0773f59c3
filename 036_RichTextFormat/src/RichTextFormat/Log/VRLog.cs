/*
 * Forwards one message to the VR component's file logger and picks the logger method from the
 * LogType passed in.
 */
using DSS.DSSLogger;

namespace RichTextFormat.Log
{
    /// <summary>
    /// Writes the rich-text errors to the log of the VR component (DSS.DSSLogger), at the level
    /// that the LogType names.
    /// </summary>
    internal class VRLog
    {
        /// <summary>
        /// Members take the implicit values 0 to 4 in alphabetical order, not in order of severity,
        /// so comparing them as numbers does not rank how serious a message is.
        /// </summary>
        public enum LogType
        {
            Debug,
            Error,
            Fatal,
            Info,
            Warn
        }

        public static void Output(LogType enumType, string className, string methodName, string message)
        {
            IDssLog dssLog = LogManager.GetFileLogger(ComponentType.VR);
            // The logger is already fetched before this point, and with no default branch a
            // LogType value outside the five named ones writes nothing and raises no error.
            switch (enumType)
            {
                case LogType.Debug:
                    dssLog.Debug(className, methodName, message);
                    break;
                case LogType.Error:
                    dssLog.Error(className, methodName, message);
                    break;
                case LogType.Fatal:
                    dssLog.Fatal(className, methodName, message);
                    break;
                case LogType.Info:
                    dssLog.Info(className, methodName, message);
                    break;
                case LogType.Warn:
                    dssLog.Warn(className, methodName, message);
                    break;
            }
        }
    }
}
