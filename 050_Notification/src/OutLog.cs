/*
 * Static front over an IDssLog file logger for the Notification component. Every logging method
 * and the Log property call Init first, which requests the logger only while the field is still
 * null. A failed request is therefore retried on the next call, and messages are dropped silently
 * until a logger exists. Each entry is tagged with the declaring type's name and the method's name
 * taken from the MethodBase argument. The Fatal overloads write through the logger's Error calls.
 */
using System;
using System.Reflection;
using DSS.DSSLogger;

namespace Notification
{
    /// <summary>
    /// ログを出力するクラス
    /// </summary>
    class OutLog
    {
        #region メンバ変数

        //ログ出力クラス
        private static IDssLog logging;

        #endregion


        #region Constructor／Destructor

        /// <summary>
        /// private constructor
        /// </summary>
        private OutLog()
        {
        }

        #endregion


        #region 実装

        //デバッグログ
        internal static void Debug(MethodBase method, string message)
        {
            // The method argument must not be null and must have a DeclaringType, because both
            // names are dereferenced. MethodInfo.GetCurrentMethod(), as used in
            // NotificationCommon, supplies both.
            Init();

            // If no logger could be obtained, the message is discarded without any error.
            if (logging != null)
            {
                logging.Debug(method.DeclaringType.Name, method.Name, message);
            }
        }

        //デバッグログ
        internal static void Debug(MethodBase method, string message, Exception exception)
        {
            // The exception is handed on so the logger can record it with the message.
            Init();

            if (logging != null)
            {
                logging.Debug(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        //デバッグログ
        internal static void Debug(MethodBase method, string format, params object[] args)
        {
            // Format and args go unchanged to the logger's matching overload. A call such as
            // Debug(m, "text", ex) binds to the Exception overload above, not to this one.
            Init();

            if (logging != null)
            {
                logging.Debug(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        //情報ログ
        internal static void Info(MethodBase method, string message)
        {
            // Same pattern at information level: initialize, then forward only when a logger
            // exists.
            Init();

            if (logging != null)
            {
                logging.Info(method.DeclaringType.Name, method.Name, message);
            }
        }

        //情報ログ
        internal static void Info(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Info(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        //情報ログ
        internal static void Info(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Info(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        //警告ログ
        internal static void Warn(MethodBase method, string message)
        {
            // Warning level, with the same null guard as the other levels.
            Init();

            if (logging != null)
            {
                logging.Warn(method.DeclaringType.Name, method.Name, message);
            }
        }

        //警告ログ
        internal static void Warn(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Warn(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        //警告ログ
        internal static void Warn(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Warn(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        //エラーログ
        internal static void Error(MethodBase method, string message)
        {
            // Error level. The Fatal overloads below also end up here in the logger.
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, message);
            }
        }

        //エラーログ
        internal static void Error(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        //エラーログ
        internal static void Error(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        //致命的なエラーログ
        internal static void Fatal(MethodBase method, string message)
        {
            Init();

            if (logging != null)
            {
                // Fatal has no separate level here, so fatal entries are written as errors.
                logging.Error(method.DeclaringType.Name, method.Name, message);
            }
        }

        //致命的なエラーログ
        internal static void Fatal(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                // The exception is forwarded through the Error overload that takes one, keeping
                // its details in the entry.
                logging.Error(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        //致命的なエラーログ
        internal static void Fatal(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                // Format arguments pass through to Error, as in the other format overloads.
                logging.Error(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        #endregion


        #region プロパティ

        /// <summary>
        /// ログ出力クラス
        /// </summary>
        internal static IDssLog Log
        {
            get
            {
                // Running Init here lets callers get the logger before any message has been
                // written. The result can still be null.
                Init();

                return logging;
            }
        }

        #endregion


        #region プライベートメソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        private static void Init()
        {
            //エラーの場合はログを出力できないケースがあるので、エラーケースを想定してnull値かどうかチェックする。
            if (logging == null)
            {
                // This is the only assignment to logging. Once it is non-null, the same logger is
                // reused by every later call.
                logging = LogManager.GetFileLogger(ComponentType.Notification);
            }
        }
        #endregion
    }
}
