/*
 * Routes debug logging for the DssOperator component through one static file logger and tracks
 * whether that logger has logging enabled. Initialize must run first: until it sets the logger,
 * every Info, Warn and Error call returns without logging, and StartLogSettingChangedMonitoring
 * uses the logger directly. When the log setting changes, OnLogSettingChanged updates OutputsLog
 * and then runs the registered callbacks. Terminate writes its own message, then clears and
 * releases the logger, after which the log methods do nothing again.
 */
using System;
using System.Threading;
using Microsoft.Win32;
using DSS;
using DSS.DssFormat;
using DSS.DssFormat.Log;
using Logger = DSS.DSSLogger;

namespace DSS.DssFormat.Log
{
    public class DebugLogWritter
    {
        private static Logger.IDssLog logger;
        /// <summary>
        /// Copied from IsEnableLogging in Initialize and replaced on each setting change; the log
        /// methods here check only for a null logger, not this flag.
        /// </summary>
        private static Boolean outputsLog = false;
        /// <summary>
        /// A multicast delegate: each AddLogSettingChangedCallback adds a handler, and adding the
        /// same handler twice makes it run twice.
        /// </summary>
        private static Action logSettingChangedCallback;

        public static Boolean OutputsLog
        {
            get { return outputsLog; }
        }

        public static void Initialize()
        {
            logger = Logger.LogManager.GetFileLogger(Logger.ComponentType.DssOperator);

            // This runs after the logger is assigned; before that point, Info would return without
            // logging.
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Initializing Debug Log");
            DebugLogWritter.outputsLog = logger.IsEnableLogging;
        }

        public static void StartLogSettingChangedMonitoring()
        {
            LoggingSettingChangeReceiver receiver = new LoggingSettingChangeReceiver(OnLogSettingChanged);

            logger.AddSettingChangeReceiver(receiver);
        }

        public static void Terminate()
        {
            // Logged before the logger is cleared, because after the next line this message would
            // be dropped.
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Terminate Debug Log");

            DebugLogWritter.logger = null;
            Logger.LogManager.ReleaseLogger();
        }

        public static void AddLogSettingChangedCallback(Action action)
        {
            DebugLogWritter.logSettingChangedCallback += action;
        }

        private static void ExecuteLogSettingChangedCallback()
        {
            try
            {
                if (DebugLogWritter.logSettingChangedCallback == null)
                {
                    DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "this.logSettingChangedCallback = null");
                    return;
                }

                // The handlers run in the order they were added. An exception in one of them stops
                // the rest and is logged below as an Error instead of reaching the caller that
                // reported the setting change.
                DebugLogWritter.logSettingChangedCallback();
            }
            catch (System.Exception ex)
            {
                DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        private static String GetThreadString()
        {
            String threadID = System.Threading.Thread.CurrentThread.ManagedThreadId.ToString();

            // Example: managed thread 5 gives Thread[5] followed by a tab, which is placed in
            // front of every message.
            return String.Format("Thread[{0}]\t", threadID);
        }

        private static void OnLogSettingChanged(Boolean enables)
        {
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Outputs Debug Log = " + enables.ToString());
            // Stored before the callbacks run, so a callback that reads OutputsLog sees the new
            // value.
            DebugLogWritter.outputsLog = enables;

            ExecuteLogSettingChangedCallback();
        }

        public static void Info(System.Reflection.MethodBase method, String message)
        {
            if (logger == null)
            {
                return;
            }

            // The class name and method name come from the MethodBase the caller passes, as this
            // class's own calls do with GetCurrentMethod().
            logger.Info(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
        }

        public static void Info(System.Reflection.MethodBase method, String format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            // The thread prefix contains no braces, so putting it in front of format leaves the
            // placeholder numbering for args unchanged.
            logger.Info(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }

        public static void Error(System.Reflection.MethodBase method, String message, System.Exception ex = null)
        {
            if (logger == null)
            {
                return;
            }

            if (ex != null)
            {
                logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + message, ex);
            }
            else
            {
                logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
            }
        }

        public static void Error(System.Reflection.MethodBase method, String format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }

        public static void Warn(System.Reflection.MethodBase method, String message, System.Exception ex = null)
        {
            if (logger == null)
            {
                return;
            }

            if (ex != null)
            {
                logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + message, ex);
            }
            else
            {
                logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
            }
        }

        public static void Warn(System.Reflection.MethodBase method, String format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }
    }
}
