/*
 * Gathers fixed log texts and the logging entry points. ErrorMessage holds error texts, one with a
 * {0} slot for the format overloads, and Countermeasure holds matching advice texts. ErrorReport
 * logs one error with extra details carried in its Info object. Logger offers static methods per
 * level, each with plain-text, format-and-arguments and exception variants. Each method asks
 * LogManager for a file logger chosen by the module type in the settings and then writes; any
 * exception from the write is caught and dropped, so a failed log call does not reach the caller.
 */
using System;
using System.Reflection;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSLogger;

namespace Minoza.Audio.WCSCore.WCSLogger
{
    /// <summary>
    /// エラーメッセージ(ログ出力用)
    /// </summary>
    public class ErrorMessage
    {
        /// <summary>
        /// サーバー内部でエラー発生
        /// </summary>
        public const string UnexpectedProblems = "An unexpected error occurred.";
        /// <summary>
        /// 対応していない機能を使用
        /// </summary>
        public const string NotSupportFunctionWCS = "The function is not supported in this version of Wireless Communication Service.";
        /// <summary>
        /// 対応していない機能を使用
        /// </summary>
        public const string NotSupportFunctionWD = "The function is not supported in this version of Wireless Downloader.";
        /// <summary>
        /// 対応していない拡張子を使用
        /// </summary>
        public const string NotSupportExtension = "This file extension is not supported.";
        /// <summary>
        /// ディクテーションファイル(.dst)に対応していない形式である
        /// </summary>
        public const string NotSupportDictation = "This dictation file is not supported.";
        /// <summary>
        /// ディクテーションファイル(.dst)が不正である
        /// </summary>
        public const string InvalidDictation = "This file is not valid.";
        /// <summary>
        /// ダウンロード先のフォルダが見つからない
        /// </summary>
        public const string NotFindDownloadFolder = "The destination folder cannot be found.";
        /// <summary>
        /// WCS停止中 or サービス停止要求による処理中断
        /// </summary>
        public const string ServiceStopWCS = "Wireless Communication Service stopped while processing the file.";
        /// <summary>
        /// WD停止中 or サービス停止要求による処理中断
        /// </summary>
        public const string ServiceStopWD = "Wireless Downloader stopped while processing the file.";
        /// <summary>
        /// WAVEへのコンバート に失敗
        /// </summary>
        public const string ConvertFailed = "Failed to convert to WAVE format.";
        /// <summary>
        /// ファイル/フォルダが存在しない 
        /// </summary>
        public const string NotExist = "The file or directory doesn't exist.";
        /// <summary>
        /// DSSファイルのヘッダが無くファイルが壊れている
        /// </summary>
        public const string InjusticeFileHeader = "A DSS file which does not have DSS header was specified.";
        /// <summary>
        /// ファイルの開くのに失敗した
        /// </summary>
        public const string OpenFailed = "Failed to open the file. For example, when user specified not existing file or a file without access rights.";
        /// <summary>
        /// ファイルの読み込みに失敗した
        /// </summary>
        public const string ReadFailed = "Failed to read the file.";
        /// <summary>
        /// ファイルの書き込みに失敗した
        /// </summary>
        public const string WriteFailed = "Failed to write the file.";
        /// <summary>
        /// 操作に失敗した
        /// </summary>
        public const string NotOperate = "This operation cannot be performed on the specified file. For example, when decryption is attempted on a non encrypted file.";
        /// <summary>
        /// パスワードが不正
        /// </summary>
        public const string InvalidPassword = "Password is invalid";
        /// <summary>
        /// ライセンスキー が不正
        /// </summary>
        public const string InvalidLicense = "License ID is invalid";
        /// <summary>
        /// Minoza社以外で作成したファイルであること 
        /// </summary>
        public const string CannotWork = "This function cannot work with a DSS file recorded by other than Minoza recorder.";
        /// <summary>
        /// SCPへの接続に失敗した
        /// </summary>
        public const string SCPConnectionError = "Failed to connect to SCP Server.({0})";
    }

    /// <summary>
    /// エラーの対処法(ログ出力用)
    /// </summary>
    public class Countermeasure
    {
        /// <summary>
        /// ログの確認を促す
        /// </summary>
        public const string CheckLog = "Check the application log for more information.";
        /// <summary>
        /// WCSのアップデートを促す
        /// </summary>
        public const string UpdateWCS = "Upgrade to the latest version of Wireless Communication Service.";
        /// <summary>
        /// WDのアップデートを促す
        /// </summary> 
        public const string UpdateWD = "Upgrade to the latest version of Wireless Downloader.";
        /// <summary>
        /// WCSを再起動し、再試行を促す
        /// </summary>
        public const string TryAgainWCS = "Please start Wireless Communication Service and try again.";
        /// <summary>
        /// WDを再起動し、再試行を促す
        /// </summary>        
        public const string TryAgainWD = "Please start Wireless Downloader and try again.";
        /// <summary>
        /// ダウンロートフォルダに、WCSのアカウントACLLが付いているか 
        /// </summary>
        public const string CheckAccessFolder = "Confirm that the account used to run this service has access to the destination folder.";
        /// <summary>
        /// フォルダの存在の確認を促す
        /// </summary>
        public const string CheckExist = "Ensure that the folder exists.";
        /// <summary>
        /// ファイルの存在の確認とアクセス権の確認を促す
        /// </summary>
        public const string CheckExistAccess = "Ensure the file exists and the user has appropriate permissions to access the specified file.";
        /// <summary>
        /// ファイルのアクセス権の確認を促す
        /// </summary>
        public const string CheckAccess = "Ensure the user has appropriate permissions to access the specified file.";
        /// <summary>
        /// DSSファイルに正しいパスワードを入力させることを促す 
        /// </summary>
        public const string EnterCorrentPassword = "Please enter the correct password.";
        /// <summary>
        /// ライセンスキーの確認を促す
        /// </summary>
        public const string CheckLicenseKey = "Integrator needs to confirm the license key is correct.";
        /// <summary>
        /// SCPの設定の確認を促す
        /// </summary>
        public const string CheckSCPAddress = "Please confirm whether the server address are correct.";
    }

    /// <summary>
    /// エラーレポートクラス
    /// </summary>
    public class ErrorReport
    {
        /// <summary>
        /// The same object is passed to LogManager when the logger is fetched, and its Message is
        /// the text that gets written.
        /// </summary>
        public ErrorReportInformation Info;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorReport()
        {
            // Info is not null after construction, but it is a public field that a caller may
            // replace.
            Info = new ErrorReportInformation();
        }

        /// <summary>
        /// LogerへのError出力
        /// </summary>
        /// <param name="method">メソッド名</param>
        public void Error(MethodBase method)
        {
            // Unlike Logger, this fetches the logger with Info as well. Only the write is inside
            // the try, so a failure in GetFileLogger itself still propagates.
            var fileLogger = LogManager.GetFileLogger(GetComponentType(), Info);
            try
            {
                fileLogger.Error(method, Info.Message);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// LogerへのError出力
        /// </summary>
        /// <param name="method">メソッド名</param>
        /// <param name="ex">例外エラー</param>
        public void Error(MethodBase method, Exception ex)
        {
            // This matches the plain variant, but also passes the exception on to the logger.
            var fileLogger = LogManager.GetFileLogger(GetComponentType(), Info);
            try
            {
                // The report's Message is the text written; if fileLogger is null, the resulting
                // NullReferenceException is swallowed here too.
                fileLogger.Error(method, Info.Message, ex);
            }
            catch (Exception exception)
            {
            }
        }
        /// <summary>
        /// ログ種類取得
        /// </summary>
        /// <returns>ログ種類</returns>
        private static ComponentType GetComponentType()
        {
            ComponentType componentType;
            // Only the service module type maps to the service component; every other module type
            // is logged as the downloader component.
            if (SettingsManager.Instance.ModuleType == ModuleType.WIRELESS_COMMUNICATION_SERVICE)
            {
                componentType = ComponentType.WIRELESS_COMMUNICATION_SERVICE;
            }
            else
            {
                componentType = ComponentType.WIRELESS_COMMISSION_DOWNLOADER;
            }

            return componentType;
        }
    }

    /// <summary>
    /// ロガー出力処理用定義クラス
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Loggerへのメソッド開始等のデバッグ用処理出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message"出力する文言></param>
        #region デバッグログ出力
        public static void LogDebug(MethodBase method, string message)
        {
            // The component is looked up from the settings on every call, so a change of module
            // type takes effect with the next log line.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());
            try
            {
                // Debug passes the declaring type's name and the method name as separate strings
                // instead of the MethodBase. If DeclaringType is null, the NullReferenceException
                // is caught below and nothing is written.
                fileLogger.Debug(method.DeclaringType.Name, method.Name, message);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへのメソッド開始等のデバッグ用処理出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="format">フォーマット</param>
        /// <param name="args">引数引数</param>
        public static void LogDebug(MethodBase method, string format, params object[] args)
        {
            // format and args are forwarded unchanged, and any formatting is left to the file
            // logger.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());
            try
            {
                fileLogger.Debug(method.DeclaringType.Name, method.Name, format, args);
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        /// <summary>
        /// Loggerへのメソッド開始等のInfomation出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message"出力する文言></param>
        #region Info
        public static void LogInfo(MethodBase method, string message)
        {
            // Info, Warn and Error pass the MethodBase itself to the logger, unlike Debug and
            // Fatal.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                fileLogger.Info(method, message);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへのメソッド開始等のInfomation出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="format">フォーマット</param>
        /// <param name="args">引数引数</param>
        public static void LogInfo(MethodBase method, string format, params object[] args)
        {
            // The params array lets a caller pass any number of values, including none.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                fileLogger.Info(method, format, args);
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        /// <summary>
        /// Loggerへの予測されるエラーの出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message"出力する文言></param>
        #region 予測されるエラーのLogger出力
        public static void LogWarn(MethodBase method, string message)
        {
            // This level is for foreseen problems, as opposed to LogError, which the communication
            // code uses with ErrorMessage.UnexpectedProblems.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());
            try
            {
                fileLogger.Warn(method, message);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへの予測されるエラーの出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="format">フォーマット</param>
        /// <param name="args">引数引数</param>
        public static void LogWarn(MethodBase method, string format, params object[] args)
        {
            var fileLogger = LogManager.GetFileLogger(GetComponentType());
            try
            {
                fileLogger.Warn(method, format, args);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへの予測されるエラーの出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="ex">指定例外</param>
        public static void LogWarn(MethodBase method, Exception ex)
        {
            // An exception without text is logged with an empty message.
            LogWarn(method, "", ex);
        }

        /// <summary>
        /// Loggerへの予測されるエラーの出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message">出力する文言</param>
        /// <param name="ex">指定例外</param>
        public static void LogWarn(MethodBase method, string message, Exception ex)
        {
            // A call with a message and an Exception binds here rather than to the params
            // overload, because C# prefers an exact non-params match; the exception goes to the
            // logger as its own argument.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());
            try
            {
                fileLogger.Warn(method, message, ex);
            }
            catch (Exception exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Loggerへのエラーの出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message"出力する文言></param>
        #region Loggerへのエラーの出力
        public static void LogError(MethodBase method, string message)
        {
            // The communication code uses this overload, for example with
            // ErrorMessage.UnexpectedProblems or with the fixed text about a request received
            // during stop processing.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                fileLogger.Error(method, message);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへのメソッド開始等のエラー出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="format">フォーマット</param>
        /// <param name="args">引数引数</param>
        public static void LogError(MethodBase method, string format, params object[] args)
        {
            // A call with only a method and a message binds to the two-argument overload above,
            // not to this one with an empty args array, because the non-params form is preferred.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                fileLogger.Error(method, format, args);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへのメソッド開始等の出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message">出力する文言</param>
        /// <param name="ex">指定例外</param>
        public static void LogError(MethodBase method, string message, Exception ex)
        {
            // The listener, parser and command code use this overload with
            // ErrorMessage.UnexpectedProblems and the caught exception.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                fileLogger.Error(method, message, ex);
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Loggerへの出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="ex">指定例外</param>
        public static void LogError(MethodBase method, Exception ex)
        {
            // An empty message is passed so the three-argument overload handles the exception.
            LogError(method, "", ex);
        }

        #endregion

        /// <summary>
        /// Loggerへの致命的なエラー（その後の処理続行不可）の出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message"出力する文言></param>
        #region Loggerへのメソッド開始等のFatal出力
        public static void LogFatal(MethodBase method, string message)
        {
            // Like Debug, this level splits the method into its type name and method name before
            // writing.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                fileLogger.Fatal(method.DeclaringType.Name, method.Name, message);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへのメソッド開始等のFatal出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="format">フォーマット</param>
        /// <param name="args">引数引数</param>
        public static void LogFatal(MethodBase method, string format, params object[] args)
        {
            // This format variant of the Fatal call forwards format and args unchanged.
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                fileLogger.Fatal(method.DeclaringType.Name, method.Name, format, args);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loggerへのメソッド開始等のFatal出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="message">出力する文言</param>
        /// <param name="ex">指定例外</param>
        public static void LogFatal(MethodBase method, string message, Exception ex)
        {
            var fileLogger = LogManager.GetFileLogger(GetComponentType());

            try
            {
                // The exception is passed last, after the two name strings and the message.
                fileLogger.Fatal(method.DeclaringType.Name, method.Name, message, ex);
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Loggerへのメソッド開始等のFatal出力
        /// </summary>
        /// <param name="method">メソッド情報</param>
        /// <param name="ex">指定例外</param>
        public static void LogFatal(MethodBase method, Exception ex)
        {
            // This is the exception-only variant; the text passed on is empty.
            LogFatal(method, "", ex);
        }

        #endregion

        /// <summary>
        /// 指定ログ種類取得
        /// </summary>
        /// <returns></returns>
        private static ComponentType GetComponentType()
        {
            ComponentType componentType;
            // This is the same mapping as ErrorReport's private copy: the service module type
            // gives the service component, and anything else gives the downloader component.
            if (SettingsManager.Instance.ModuleType == ModuleType.WIRELESS_COMMUNICATION_SERVICE)
            {
                componentType = ComponentType.WIRELESS_COMMUNICATION_SERVICE;
            }
            else
            {
                componentType = ComponentType.WIRELESS_COMMISSION_DOWNLOADER;
            }

            return componentType;
        }
    }
}
