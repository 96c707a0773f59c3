/*
 * Static wrapper around the DSS file logger that tags each message with the calling method's
 * declaring type and name and prefixes it with the current managed thread id. Initialize must run
 * first: until it assigns the logger, and again after Terminate clears it, every Info, Warn and
 * Error call returns without output. StartLogSettingChangedMonitoring needs an initialized logger
 * and registers OnLogSettingChanged. A logging on/off change then updates OutputsLog and runs the
 * callbacks collected by AddLogSettingChangedCallback.
 */
using System;
using System.Reflection;
using DSS.DSSLogger;
using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
    // NomalMode, HighErrorMode, NotOutputのレベルを除く
    public class DebugLogWritter
    {
        #region フィールド

        /// <summary>
        /// ロガー
        /// </summary>
        private static IDssLog logger = null;

        /// <summary>
        /// Mirror of the logger's enable flag. Initialize sets it and each setting change updates
        /// it, and it is read through OutputsLog.
        /// </summary>
        private static bool outputsLog = false;

        /// <summary>
        /// Multicast delegate that appends each registration, so an action added twice runs twice
        /// per change.
        /// </summary>
        private static Action logSettingChangedCallback = null;

        #endregion

        #region プロパティ

        public static bool OutputsLog
        {
            get { return outputsLog; }
        }

        #endregion

        #region 初期化・終了処理

        /// <summary>
        /// ロガーを初期化する
        /// </summary>
        public static void Initialize()
        {
            // The logger is assigned before the Info call below; otherwise that message would hit
            // the null guard and be dropped.
            logger = LogManager.GetFileLogger(ComponentType.FileDownloader);

            Info(MethodBase.GetCurrentMethod(), "Initializing Debug Log");

            outputsLog = logger.IsEnableLogging;
        }

        /// <summary>
        /// ロガー設定変更の監視を開始する
        /// </summary>
        public static void StartLogSettingChangedMonitoring()
        {
            // logger is used here without a null check, so calling this before Initialize throws a
            // NullReferenceException.
            global::LoggingSettingChangeReceiver receiver =
                new global::LoggingSettingChangeReceiver(OnLogSettingChanged);
            logger.AddSettingChangeReceiver(receiver);
        }


        /// <summary>
        /// ロガーを終了する
        /// </summary>
        public static void Terminate()
        {
            // Logged before the logger is cleared so that the termination message is still
            // written; after this, all output calls become no-ops.
            Info(MethodBase.GetCurrentMethod(), "Terminate Debug Log");

            logger = null;
            LogManager.ReleaseLogger();
        }

        #endregion

        #region コールバック登録

        /// <summary>
        /// Debug Log出力設定が変更されたときのコールバックを登録する
        /// </summary>
        public static void AddLogSettingChangedCallback(Action action)
        {
            // Combining onto a null delegate simply yields the action, so no initial subscriber is
            // needed.
            logSettingChangedCallback += action;
        }

        /// <summary>
        /// コールバックを実行する
        /// </summary>
        private static void ExecuteLogSettingChangedCallback()
        {
            try
            {
                // With no registered callback, the new state is only stored in outputsLog and a
                // warning records that nobody was notified.
                if (logSettingChangedCallback == null)
                {
                    Warn(MethodInfo.GetCurrentMethod(), "this.logSettingChangedCallback = null");
                    return;
                }
                // Invokes the appended actions in order. An exception from one stops the rest of
                // the chain and is logged as an error instead of propagating back into the
                // logger's notification.
                logSettingChangedCallback();
                
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
            }
        }

        #endregion

        #region 出力

        /// <summary>
        /// スレッドID文字列を取得する
        /// </summary>
        /// <returns>スレッド情報文字列</returns>
        private static string GetThreadString()
        {
            string id = System.Threading.Thread.CurrentThread.ManagedThreadId.ToString();
            // Example: managed thread 7 gives Thread[7] followed by a tab. It contains no braces,
            // so prepending it to a format string leaves the caller's placeholders intact.
            string msg = string.Format("Thread[{0}]\t", id);
            return msg;
        }

        /// <summary>
        /// Receiver for logger setting changes: it logs the new state, stores it in outputsLog,
        /// then notifies callbacks. Callbacks that read OutputsLog therefore already see the new
        /// value.
        /// </summary>
        private static void OnLogSettingChanged(bool enables)
        {
            Info(MethodInfo.GetCurrentMethod(), "Outputs Debug Log = " + enables.ToString());

            outputsLog = enables;

            ExecuteLogSettingChangedCallback();
        }


        /// <summary>
        /// INFOログを出力する
        /// </summary>
        public static void Info(MethodBase method, string message)
        {
            // Null guard shared by all output methods: calls made before Initialize or after
            // Terminate are silently ignored.
            if (logger == null)
            {
                return;
            }

            logger.Info(
                method.DeclaringType.ToString(),
                method.Name,
                GetThreadString() + message);
        }

        /// <summary>
        /// INFOログを出力する
        /// </summary>
        public static void Info(MethodBase method, string format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            // The thread prefix is joined to the format string, and the logger applies args to the
            // combined text.
            logger.Info(
                method.DeclaringType.ToString(),
                method.Name,
                GetThreadString() + format,
                args);
        }

        /// <summary>
        /// Errorログを出力する
        /// </summary>
        public static void Error(MethodBase method, string message, Exception ex = null)
        {
            if (logger == null)
            {
                return;
            }

            // Chooses the logger overload with or without the exception so that a missing
            // exception is not passed on as null.
            if (ex == null)
            {
                logger.Error(
                    method.DeclaringType.ToString(),
                    method.Name,
                    GetThreadString() + message);
            }
            else
            {
                logger.Error(
                    method.DeclaringType.ToString(),
                    method.Name,
                    GetThreadString() + message,
                    ex);
            }
        }

        /// <summary>
        /// Errorログを出力する
        /// </summary>
        public static void Error(MethodBase method, string format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }
            logger.Error(
                method.DeclaringType.ToString(),
                method.Name,
                GetThreadString() + format,
                args);
        }

        /// <summary>
        /// Warningログを出力する
        /// </summary>
        public static void Warn(MethodBase method, string message, Exception ex = null)
        {
            if (logger == null)
            {
                return;
            }

            if (ex == null)
            {
                logger.Warn(
                    method.DeclaringType.ToString(),
                    method.Name,
                    GetThreadString() + message);
            }
            else
            {
                logger.Warn(
                    method.DeclaringType.ToString(),
                    method.Name,
                    GetThreadString() + message,
                    ex);
            }
        }

        /// <summary>
        /// Warningログを出力する
        /// </summary>
        public static void Warn(MethodBase method, string format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            logger.Warn(
                method.DeclaringType.ToString(),
                method.Name,
                GetThreadString() + format,
                args);
        }
        #endregion
    }
}
