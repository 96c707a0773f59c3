/*
 * Sends log messages to one shared file logger of the VR component type, picking the log level
 * from a LogType value. Each Output overload first gets the logger through GetInstance, which
 * creates it on the first call and then reuses it. The logger and a start tick count are static,
 * so every caller shares them. The MethodBase overloads turn a method into class and method names
 * and forward to the string-based overloads.
 */
using System.Reflection;
using DSS.DSSLogger;
using DSS.UtilityLib;

namespace DSS.FileOperationLib.Log {
    internal class VRLog {
         public enum LogType {
            Debug,
            Error,
            Fatal,
            Info,
            Warn
        }

        /// <summary>
        /// Milliseconds from Environment.TickCount, set only when the logger is created; it stays 0
        /// until the first GetInstance call.
        /// </summary>
        private static int startTime;

         private static IDssLog dssLog;

        /// <summary>
        /// Returns the cached logger if one exists; otherwise creates it and resets startTime, so
        /// the timing baseline is the moment of first use.
        /// </summary>
        private static IDssLog GetInstance() {
            if (dssLog != null) {
                return dssLog;
            }
            dssLog = LogManager.GetFileLogger(DSSLogger.ComponentType.VR);
            startTime = System.Environment.TickCount;
            return dssLog;
        }

        public static void OutputTime(string messege) {
            // Elapsed time since the logger was created, for example startTime 1000 and TickCount
            // 4500 give "Time:,3500," followed by the message.
            string sLogMessage = string.Format("Time:,{0},{1}", System.Environment.TickCount - startTime, messege);
        }

        public static void Output(LogType enumType, string className, string methodName, string message) {
            // If GetFileLogger returns null, the message is dropped without error, and a later
            // call tries to create the logger again.
            dssLog = GetInstance();
            if (dssLog == null) {
                return;
            }

            switch (enumType) {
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
                // A LogType value outside the five named members, such as (LogType)7, writes
                // nothing.
                default:
                    break;
            }
        }

        public static void Output(LogType enumType, string className, string methodName, string message, System.Exception exception) {
            dssLog = GetInstance();
            if (dssLog == null) {
                return;
            }

            switch (enumType) {
                case LogType.Debug:
                    dssLog.Debug(className, methodName, message, exception);
                    break;
                case LogType.Error:
                    dssLog.Error(className, methodName, message, exception);
                    break;
                case LogType.Fatal:
                    dssLog.Fatal(className, methodName, message, exception);
                    break;
                case LogType.Info:
                    dssLog.Info(className, methodName, message, exception);
                    break;
                case LogType.Warn:
                    dssLog.Warn(className, methodName, message, exception);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The format and args go to the logger unformatted, so it does the formatting.
        /// </summary>
        public static void Output(LogType enumType, string className, string methodName, string format, params object[] args) {
            dssLog = GetInstance();
            if (dssLog == null) {
                return;
            }

            switch (enumType) {
                case LogType.Debug:
                    dssLog.Debug(className, methodName, format, args);
                    break;
                case LogType.Error:
                    dssLog.Error(className, methodName, format, args);
                    break;
                case LogType.Fatal:
                    dssLog.Fatal(className, methodName, format, args);
                    break;
                case LogType.Info:
                    dssLog.Info(className, methodName, format, args);
                    break;
                case LogType.Warn:
                    dssLog.Warn(className, methodName, format, args);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Uses DeclaringType.Name, which is the class name without its namespace, so two classes
        /// with the same name in different namespaces log the same class name.
        /// </summary>
        public static void Output(LogType enumType, MethodBase method, string message) {
            Output(enumType, method.DeclaringType.Name, method.Name, message);
        }

        public static void Output(LogType enumType, MethodBase method, string message, System.Exception exception) {
            Output(enumType, method.DeclaringType.Name, method.Name, message, exception);
        }

        public static void Output(LogType enumType, MethodBase method, string format, params object[] args) {
            Output(enumType, method.DeclaringType.Name, method.Name, format, args);
        }
    }
}
