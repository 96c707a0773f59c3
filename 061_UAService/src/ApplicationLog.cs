/*
 * Writes service messages to the Windows Application event log under the source name UAService.
 * Every public method builds a text and a severity and hands them to LogWrite, which prefixes the
 * source name and swallows any exception, so logging never makes a caller fail. The entries cover
 * service start and stop, generic errors and information, and the messages exchanged with the
 * license module.
 */
using System;
using System.Diagnostics;

namespace UAService
{
    static class ApplicationLog
    {
        // アプリケーションログの設定
        // ログの種類
        private const string _cLOG_TYPE = "Application";
        // アプリケーションの名称
        private const string _cAPP_NAME = "UAService";

        /// <summary>
        /// アプリケーションログにログを格納するメソッド
        /// </summary>
        /// <param name="strComment">ログに記載する文字列</param>
        /// <param name="IconTypeEnum">ログレベル</param>
        private static void LogWrite(string strComment, EventLogEntryType IconTypeEnum)
        {
            // A new EventLog object is made for each entry and disposed at the end, so nothing is
            // held between calls.
            EventLog logWatcher = new EventLog();
            // Both catch clauses discard the error, so any failure in setting the log or source,
            // or in writing, loses the entry without notice.
            try
            {               
                // ログの指定
                logWatcher.Log = _cLOG_TYPE;

                // ログの発行元指定
                logWatcher.Source = _cAPP_NAME;

                // ログの書き込み依頼
                logWatcher.WriteEntry(_cAPP_NAME + " " + strComment, IconTypeEnum);
            }
            catch (System.ComponentModel.Win32Exception) { }
            catch (Exception) { }

            // Dispose runs after the try block and is always reached, because catching Exception
            // stops every exception from the block escaping.
            logWatcher.Dispose();
        }

        /// <summary>
        /// サービス起動時に呼ばれるメソッド
        /// サービス起動ログを記載する
        /// </summary>
        public static void AppStart()
        {
            LogWrite("Start", EventLogEntryType.Information);
        }
        /// <summary>
        /// サービス停止時に呼ばれるメソッド
        /// サービス停止ログを記載する
        /// </summary>
        public static void AppStop()
        {
            LogWrite("Stop", EventLogEntryType.Information);
        }
        /// <summary>
        /// エラーログ出力
        /// テキストはプレフィックスにError:を付けて記載される
        /// </summary>
        /// <param name="strFuncName">関数名</param>
        /// <param name="strContents">エラー情報</param>
        public static void Error(string strFuncName, string strContents)
        {
            // E.g. Error("Init", "bad port") writes "UAService Error:Init", then a blank line,
            // then "bad port", at Error level.
            LogWrite(string.Format("Error:{0}\n\n{1}", strFuncName, strContents), EventLogEntryType.Error);
        }
        /// <summary>
        /// Informationログ出力
        /// テキストはプレフィックスにInformation:を付けて記載される
        /// </summary>
        /// <param name="strFuncName">関数名</param>
        /// <param name="strContents">Information情報</param>
        public static void Info(string strFuncName, string strContents)
        {
            // Same layout as Error, but with the Information prefix and at Information level.
            LogWrite(string.Format("Information:{0}\n\n{1}", strFuncName, strContents), EventLogEntryType.Information);
        }
        //-------------------------------------------------
        // ライセンスモジュールとの交信ログ用メソッド
        //-------------------------------------------------
        /// <summary> SEND_REG_ACCOUNTログ出力 </summary>
        public static void SendRegLog(string strContents)
        {
            LogWrite(string.Format("SEND_REG_ACCOUNT Sended\n\n{0}", strContents), EventLogEntryType.Information);
        }
        /// <summary> Bad XMLログ出力 </summary>
        public static void BadResultReceive(string strContents)
        {
            // This one is logged at Error level, unlike the other traffic messages, which are
            // Information.
            LogWrite(string.Format("Bad result received\n\n{0}", strContents), EventLogEntryType.Error);
        }
        /// <summary> GET_LM_STATEログ出力(送信) </summary>
        public static void SendGetLmStateLog(string strContents)
        {
            LogWrite(string.Format("GET_LM_STATE Sended\n\n{0}", strContents), EventLogEntryType.Information);
        }
        /// <summary> GET_LM_STATEログ出力(受信) </summary>
        public static void RecvGetLmStateLog(string strContents)
        {
            LogWrite(string.Format("GET_LM_STATE Received\n\n{0}", strContents), EventLogEntryType.Information);
        }
        /// <summary> GET_LM_STATEログ出力(アクセスチェック) </summary>
        public static void AccessCheck()
        {
            // Carries no details, only the fixed text.
            LogWrite("Access Check", EventLogEntryType.Information);
        }
    }
}
