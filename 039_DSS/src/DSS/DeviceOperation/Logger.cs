/*
 * Static logging helpers that write every entry to two file loggers, one for the Dll component and
 * one for the Service component, so the same message appears in both logs. Each level has a
 * message form, a format-with-arguments form and exception forms; the exception-only forms forward
 * to the message-plus-exception form with an empty message. Exceptions thrown while writing are
 * swallowed, so a logging failure cannot interrupt a caller's catch block, but fetching the
 * loggers happens before the try and is not covered.
 */
using System;
using System.Reflection;
using DSS.DSSLogger;

namespace DSS.DeviceOperation
{
    internal class Logger
    {
        /// <summary>
        /// インフォメーションログを出力する。
        /// </summary>
        /// <param name="method"></param>
        /// <param name="message"></param>
        internal static void LogInfo(MethodBase method, string message)
        {
            // The loggers are fetched on every call, not cached in the class.
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                // Both writes sit in one try, so if the Dll write throws, the Service write is
                // skipped.
                logger.Info(method, message);
                loggerOpc.Info(method, message);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// インフォメーションログを出力する。
        /// </summary>
        /// <param name="method"></param>
        /// <param name="format"></param>
        /// <param name="args"></param>
        internal static void LogInfo(MethodBase method, string format, params object[] args)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                logger.Info(method, format, args);
                loggerOpc.Info(method, format, args);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// ワーニングログを出力する。
        /// </summary>
        /// <param name="method"></param>
        /// <param name="message"></param>
        internal static void LogWarn(MethodBase method, string message)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                logger.Warn(method, message);
                loggerOpc.Warn(method, message);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// ワーニングログを出力する。
        /// </summary>
        /// <param name="method"></param>
        /// <param name="format"></param>
        /// <param name="args"></param>
        internal static void LogWarn(MethodBase method, string format, params object[] args)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                    // This overload writes the Service log first, the reverse of the others, so a
                    // failure there skips the Dll write.
                    loggerOpc.Warn(method, format, args);
                logger.Warn(method, format, args);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// ワーニングログを出力する。
        /// </summary>
        /// <param name="method"></param>
        /// <param name="ex"></param>
        internal static void LogWarn(MethodBase method, Exception ex)
        {
            // Overload resolution picks the message-plus-exception form over the params form,
            // because an exact match beats an expanded params call.
            LogWarn(method, string.Empty, ex);
        }

        internal static void LogWarn(MethodBase method, string message, Exception ex)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                logger.Warn(method, message, ex);
                loggerOpc.Warn(method, message, ex);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// エラーログを出力する。
        /// </summary>
        /// <param name="method"></param>
        /// <param name="message"></param>
        internal static void LogError(MethodBase method, string message)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                logger.Error(method, message);
                loggerOpc.Error(method, message);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// エラーログを出力する
        /// </summary>
        /// <param name="method"></param>
        /// <param name="format"></param>
        /// <param name="args"></param>
        internal static void LogError(MethodBase method, string format, params object[] args)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                logger.Error(method, format, args);
                loggerOpc.Error(method, format, args);
            }
            catch (Exception)
            {

            }
        }

        internal static void LogError(MethodBase method, string message, Exception ex)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                logger.Error(method, message, ex);
                loggerOpc.Error(method, message, ex);
            }
            catch (Exception)
            {

            }
        }
        internal static void LogError(MethodBase method, Exception ex)
        {
            // Resolves to the message-plus-exception overload with an empty message, as in
            // LogWarn.
            LogError(method, string.Empty, ex);
        }

        /// <summary>
        /// デバッグログを出力する。
        /// </summary>
        /// <param name="method"></param>
        /// <param name="message"></param>
        internal static void LogDebug(MethodBase method, string message)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                // Debug entries take the declaring type name and method name instead of the
                // MethodBase; a method without a declaring type throws here, and the catch
                // swallows it.
                logger.Debug(method.DeclaringType.Name, method.Name, message);
                loggerOpc.Debug(method.DeclaringType.Name, method.Name, message);
            }
            catch (Exception)
            {

            }
        }

        internal static void LogDebug(MethodBase method, string format, params object[] args)
        {
            IDssLog logger = LogManager.GetFileLogger(ComponentType.Dll);
            IDssLog loggerOpc = LogManager.GetFileLogger(ComponentType.Service);
            try
            {
                logger.Debug(method.DeclaringType.Name, method.Name, format, args);
                loggerOpc.Debug(method.DeclaringType.Name, method.Name, format, args);
            }
            catch (Exception)
            {

            }
        }
    }
}
