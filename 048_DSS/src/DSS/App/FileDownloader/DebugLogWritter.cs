/*
 * Wraps one process-wide file logger behind static Info, Warn, Error and Debug helpers. Each entry
 * is tagged with the calling method's declaring type and name, and its message is prefixed with
 * the current thread ID. Initialize must run before any output is written, and until then, and
 * again after Terminate, every output call returns without logging. Once monitoring has started,
 * the logger's setting-change notifications update OutputsLog and then run the callbacks
 * registered through AddLogSettingChangedCallback.
 */
using System;
using System.Reflection;
using System.Threading;

using DSS.DSSLogger;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// アプリケーションのロギングを行う。
    /// </summary>
    public class DebugLogWritter
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static IDssLog logger = null;

        /// <summary>
        /// ロギング出力の有無を格納する
        /// </summary>
        private static Boolean outputsLog = false;

        /// <summary>
        /// コンソールログ ロギングの有無を表す
        /// </summary>
        public static Boolean OutputsLog
        {
            // Set from the logger in Initialize and again on each setting change. The output
            // methods in this class never read it, so any decision to skip logging is left to
            // callers.
            get { return outputsLog; }
        }

        /// <summary>
        /// ログ設定変更時に実行するコールバックメソッドデリゲート
        /// </summary>
        private static Action logSettingChangedCallback;

        /// <summary>
        /// ロガーを初期化する。
        /// </summary>
        public static void Initialize()
        {
            // The entry below is written before outputsLog is read, because Info checks only that
            // a logger exists, not whether logging is enabled.
            logger = LogManager.GetFileLogger(ComponentType.FileDownloader);
            Info(MethodBase.GetCurrentMethod(), "Initializing Debug Log");

            outputsLog = logger.IsEnableLogging;
        }

        /// <summary>
        /// ロギング設定の変更監視を開始する。
        /// </summary>
        public static void StartLogSettingChangedMonitoring()
        {
            // Initialize must have run first, because the receiver is attached to the logger
            // instance.
            LoggingSettingChangeReceiver receiver = new LoggingSettingChangeReceiver(OnLogSettingChanged);
            logger.AddSettingChangeReceiver(receiver);
        }

        /// <summary>
        /// ロガーを終了する。
        /// </summary>
        public static void Terminate()
        {
            // This entry is written before the logger is cleared. After that, every output call
            // does nothing until Initialize runs again.
            Info(MethodBase.GetCurrentMethod(), "Terminate Debug Log");
            logger = null;
            LogManager.ReleaseLogger();
        }

        /// <summary>
        /// ログ設定変更時に実行するコールバックメソッドを登録する。
        /// </summary>
        /// <param name="action">対象アクション</param>
        public static void AddLogSettingChangedCallback(Action action)
        {
            // Delegates are combined, so each registration adds another invocation, and
            // registering the same action twice runs it twice.
            logSettingChangedCallback += action;
        }

        /// <summary>
        /// ログ設定変更時に実行するコールバックメソッドを実行する
        /// </summary>
        private static void ExecuteLogSettingChangedCallback()
        {
            // An exception from any callback is logged and not rethrown. It stops the rest of the
            // multicast chain but never reaches the logger's notification.
            try
            {
                // 未初期化の場合は何もしない
                if (logSettingChangedCallback == null)
                {
                    // The Exception cast selects the Warn overload that takes an Exception. A bare
                    // null would match that overload and the params object[] overload equally,
                    // which is ambiguous.
                    Warn(MethodBase.GetCurrentMethod(), "this.logSettingChangedCallback = null", (Exception)null);
                    return;
                }

                logSettingChangedCallback.Invoke();
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// スレッド番号の文字列を取得する。
        /// </summary>
        /// <returns>スレッド番号の文字列</returns>
        private static String GetThreadString()
        {
            String threadId = Thread.CurrentThread.ManagedThreadId.ToString();
            // For example, managed thread 7 yields Thread[7] followed by a tab.
            return String.Format("Thread[{0}]\t", threadId);
        }

        /// <summary>
        /// ロギング設定を変更したときの処理
        /// </summary>
        /// <param name="enables">ロギングの有無</param>
        private static void OnLogSettingChanged(Boolean enables)
        {
            // ロギング設定を更新する
            Info(MethodBase.GetCurrentMethod(), "Outputs Debug Log = " + enables);
            // The flag is updated before the callbacks run, so callbacks that read OutputsLog see
            // the new value.
            outputsLog = enables;

            ExecuteLogSettingChangedCallback();
        }

        #region 出力メソッド

        /// <summary>
        /// 情報ログを出力する。
        /// </summary>
        /// <param name="method">発生したメソッド名</param>
        /// <param name="message">情報メッセージ</param>
        public static void Info(MethodBase method, String message)
        {
            if (logger == null)
            {
                return;
            }

            // method must be non-null and have a declaring type. The thread prefix goes in front
            // of the message text.
            logger.Info(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
        }

        /// <summary>
        /// 情報ログを出力する。
        /// </summary>
        /// <param name="method">発生したメソッド名</param>
        /// <param name="format">情報メッセージの加工形式</param>
        /// <param name="args">情報メッセージに渡す可変引数</param>
        public static void Info(MethodBase method, String format, params object[] args)
        {
            if (logger == null)
            {
                return;
            }

            // The prefix is joined to the format string itself. It contains no braces, so the
            // placeholders in format still match args.
            logger.Info(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }

        /// <summary>
        /// エラーログを出力する。
        /// </summary>
        /// <param name="method">発生したメソッド名</param>
        /// <param name="message">エラーメッセージ</param>
        public static void Error(MethodBase method, String message, Exception ex = null)
        {
            // This overload is chosen only for an Exception-typed third argument or a null cast to
            // Exception. A string third argument resolves to the params object[] overload below.
            if (logger == null) return;
            if (ex == null)
            {
                logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
            }
            else
            {
                logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + message, ex);
            }
        }

        /// <summary>
        /// エラーログを出力する。
        /// </summary>
        /// <param name="method">発生したメソッド名</param>
        /// <param name="format">エラーメッセージの加工形式</param>
        /// <param name="args">エラーメッセージに渡す可変引数</param>
        public static void Error(MethodBase method, String format, params object[] args)
        {
            if (logger == null) return;
            logger.Error(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }

        /// <summary>
        /// 警告ログを出力する。
        /// </summary>
        /// <param name="method">発生したメソッド名</param>
        /// <param name="message">警告メッセージ</param>
        public static void Warn(MethodBase method, String message, Exception ex = null)
        {
            if (logger == null) return;
            if (ex == null)
            {
                logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
            }
            else
            {
                logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + message, ex);
            }
        }

        /// <summary>
        /// 警告ログを出力する。
        /// </summary>
        /// <param name="method">発生したメソッド名</param>
        /// <param name="format">警告メッセージの加工形式</param>
        /// <param name="args">警告メッセージに渡す可変引数</param>
        public static void Warn(MethodBase method, String format, params object[] args)
        {
            if (logger == null) return;
            logger.Warn(method.DeclaringType.ToString(), method.Name, GetThreadString() + format, args);
        }

        /// <summary>
        /// デバッグログを出力する
        /// </summary>
        /// <param name="method">発生したメソッド名</param>
        /// <param name="message">デバッグメッセージ</param>
        public static void Debug(MethodBase method, String message)
        {
            if (logger == null)
            {
                return;
            }

            logger.Debug(method.DeclaringType.ToString(), method.Name, GetThreadString() + message);
        }

        #endregion
    }
}
