/*
 * Forwards static logging calls to one file logger for the SCPClient component, so callers log
 * without holding a logger instance. Each level, Fatal, Error, Warn, Info and Debug, has three
 * forms: a plain message, a message with an exception, and a format string with arguments. Every
 * form passes the class and method names through unchanged, and none of them filters or rewrites
 * anything.
 */
using System;

namespace SCPClient
{
    /// <summary>
    /// DSSLogのラッパー
    /// </summary>
    internal class DssLogWrapper
    {
        /// <summary>
        /// Shared by every method; assigned once in the static constructor and never replaced
        /// afterwards.
        /// </summary>
        private static DSS.DSSLogger.IDssLog log;

        /// <summary>
        /// Runs before the first use of any member of this class, so the logger exists before any
        /// call. If GetFileLogger throws, the type fails to initialize with a
        /// TypeInitializationException, and every later call fails too.
        /// </summary>
        static DssLogWrapper()
        {
            log = DSS.DSSLogger.LogManager.GetFileLogger(DSS.DSSLogger.ComponentType.SCPClient);
        }

        internal static void Fatal(string className, string methodName, string message)
        {
            log.Fatal(className, methodName, message);
        }

        internal static void Fatal(string className, string methodName, string message, Exception exception)
        {
            log.Fatal(className, methodName, message, exception);
        }

        /// <summary>
        /// The format string and its arguments go to the logger as they are; any formatting happens
        /// inside IDssLog, not here.
        /// </summary>
        internal static void Fatal(string className, string methodName, string format, params object[] args)
        {
            log.Fatal(className, methodName, format, args);
        }

        internal static void Error(string className, string methodName, string message)
        {
            log.Error(className, methodName, message);
        }

        internal static void Error(string className, string methodName, string message, Exception exception)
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

        internal static void Warn(string className, string methodName, string message, Exception exception)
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

        internal static void Info(string className, string methodName, string message, Exception exception)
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

        internal static void Debug(string className, string methodName, string message, Exception exception)
        {
            log.Debug(className, methodName, message, exception);
        }

        /// <summary>
        /// Like the other format overloads, this builds no message text itself and leaves
        /// formatting to the logger.
        /// </summary>
        internal static void Debug(string className, string methodName, string format, params object[] args)
        {
            log.Debug(className, methodName, format, args);
        }
    }
}
