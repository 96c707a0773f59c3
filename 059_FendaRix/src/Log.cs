/*
 * Forwards log calls to one shared IDssLog file logger for the CAP component. The logger is
 * created in the static constructor. Five levels (Fatal, Error, Warn, Info, Debug) each take three
 * overloads: a plain message, a message with an exception, and a format string with arguments.
 * Every overload passes its arguments to the same-level IDssLog method unchanged.
 */
using DSS.DSSLogger;

namespace FendaRix
{
    internal class Log
    {
        /// <summary>
        /// Shared by every caller, because all the members are static and no other assignment
        /// exists.
        /// </summary>
        static IDssLog log;

        /// <summary>
        /// The language runs this once, before the first Log member is used, so no call can reach a
        /// null logger unless GetFileLogger returns null.
        /// </summary>
        static Log()
        {
            log = LogManager.GetFileLogger(ComponentType.CAP);
        }

        internal static void Fatal(string className, string methodName, string message)
        {
            log.Fatal(className, methodName, message);
        }

        /// <summary>
        /// A call made with a message and an Exception binds here rather than to the params
        /// overload, because Exception is the more specific parameter type.
        /// </summary>
        internal static void Fatal(string className, string methodName, string message, System.Exception exception)
        {
            log.Fatal(className, methodName, message, exception);
        }

        /// <summary>
        /// Format and args are handed on as given; the text is expanded inside IDssLog, not here.
        /// </summary>
        internal static void Fatal(string className, string methodName, string format, params object[] args)
        {
            log.Fatal(className, methodName, format, args);
        }

        internal static void Error(string className, string methodName, string message)
        {
            log.Error(className, methodName, message);
        }

        internal static void Error(string className, string methodName, string message, System.Exception exception)
        {
            log.Error(className, methodName, message, exception);
        }

        internal static void Error(string className, string methodName, string format, params object[] args)
        {
            log.Error(className, methodName, format, args);
        }

        internal static void Warn(string className, string methodName, string message)
        {
            log.Warn(className, methodName, message);
        }

        internal static void Warn(string className, string methodName, string message, System.Exception exception)
        {
            log.Warn(className, methodName, message, exception);
        }

        internal static void Warn(string className, string methodName, string format, params object[] args)
        {
            log.Warn(className, methodName, format, args);
        }

        internal static void Info(string className, string methodName, string message)
        {
            log.Info(className, methodName, message);
        }

        internal static void Info(string className, string methodName, string message, System.Exception exception)
        {
            log.Info(className, methodName, message, exception);
        }

        internal static void Info(string className, string methodName, string format, params object[] args)
        {
            log.Info(className, methodName, format, args);
        }

        internal static void Debug(string className, string methodName, string message)
        {
            log.Debug(className, methodName, message);
        }

        internal static void Debug(string className, string methodName, string message, System.Exception exception)
        {
            log.Debug(className, methodName, message, exception);
        }

        internal static void Debug(string className, string methodName, string format, params object[] args)
        {
            log.Debug(className, methodName, format, args);
        }
    }
}
