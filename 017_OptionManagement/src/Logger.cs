using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using DSS.DSSLogger;

namespace OptionManagement
{
    /// <summary>
    /// The profile update steps log through this class; it writes to the option manager's file log.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Level of a log line
        /// </summary>
        public enum LogLevel
        {
            ERR,
            INFO
        }

        private static IDssLog iDssLog_ = LogManager.GetFileLogger(ComponentType.OptionManager);

        /// <summary>
        /// Method that calls this one
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MethodBase GetCurrentMethod()
        {
            return new StackFrame(1).GetMethod();
        }

        /// <summary>
        /// An event in a method
        /// </summary>
        public static void event_(string name, LogLevel level, string message, MethodBase method)
        {
            Write(level, method.DeclaringType.Name, name, message);
        }

        /// <summary>
        /// The progress of a method
        /// </summary>
        public static void method(string name, LogLevel level, string message)
        {
            Write(level, typeof(IOptionManager).Name, name, message);
        }

        /// <summary>
        /// A value in a method
        /// </summary>
        public static void data(string name, LogLevel level, string value)
        {
            Write(level, typeof(IOptionManager).Name, name, value);
        }

        private static void Write(LogLevel level, string className, string methodName, string message)
        {
            if (level == LogLevel.ERR)
            {
                iDssLog_.Error(className, methodName, message);
            }
            else
            {
                iDssLog_.Info(className, methodName, message);
            }
        }
    }
}
