/*
 * Owns the HttpListener that serves HTTPS on a given port under the /WCS/ path, with the +
 * wildcard matching any host name. StartServer creates and starts the listener and arms the first
 * asynchronous accept. Each accept callback arms the next one and passes the context to
 * ContextOperator, or to its cancel path while StopServer is running. StopServer raises the
 * Canceled flag, waits for running requests through ThreadManager, disposes ThreadManager and then
 * stops the listener.
 */
using System;
using System.Net;
using System.Reflection;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Communication
{
    /// <summary>
    /// HTTPサーバー制御クラス
    /// </summary>
    internal class HttpServerMain : IDisposable
    {
        /// <summary>
        /// HTTPサーバーインスタンス
        /// </summary>
        private HttpListener HttpListenerInstance;

        /// <summary>
        /// ベースURI
        /// </summary>
        private const string BaseURI = @"https://+:{0}/WCS/";

        /// <summary>
        /// 停止処理中状態
        /// </summary>
        bool Canceled;

        #region  サーバー処理i

        /// <summary>
        /// サーバー開始処理
        /// </summary>
        /// <param name="portNo">ポート番号</param>
        /// <returns>true:成功、false:失敗</returns>
        internal bool StartServer(uint portNo)
        {
            bool ret = false;

            try
            {
                ///HTTPサーバーが無ければ生成
                if (HttpListenerInstance == null)
                {
                    // The listener is created once and reused; Dispose sets it back to null so
                    // that a later start builds a fresh one.
                    HttpListenerInstance = new HttpListener();
                }

                ///既に開始済みの場合は正常終了（何もしない）
                if (HttpListenerInstance.IsListening)
                {
                    // A second start while already listening returns true without adding the
                    // prefix again or creating ThreadManager.
                    ret = true;
                    return ret;
                }

                ///ベースURI生成
                string uri = string.Format(BaseURI, portNo);

                ///プレフィックス追加
                HttpListenerInstance.Prefixes.Add(uri);

                ///HTTPサーバー開始
                HttpListenerInstance.Start();

                ///リクエスト受信開始
                HttpListenerInstance.BeginGetContext(OnReceiveRequest, HttpListenerInstance);

                /** 戻り値に成功を設定 **/
                ret = true;

                // ThreadManager is created only after the listener has started and the first
                // accept is armed. If any earlier step throws, creation is skipped and false is
                // returned.
                ThreadManager.Instance.Create();
                Logger.LogInfo(MethodBase.GetCurrentMethod(), "HTTP server start.");
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems, ex);
            }

            return ret;
        }

        /// <summary>
        /// サーバー停止処理
        /// </summary>
        /// <param name="timeout">タイムアウト値（msec)</param>
        /// <returns>true:成功、false:失敗</returns>
        internal bool StopServer(uint timeout)
        {
            /** 処理中にタスクキャンセルフラグ oFF~ON **/

            /** HTTP Server が作成されていない or 停止中の場合は何もせず終了 **/
            if (HttpListenerInstance == null || !HttpListenerInstance.IsListening)
            {
                // Having nothing to stop counts as success, and ThreadManager is left untouched.
                return true;
            }

            ///終了フラグ設定
            Canceled = true;

            ///実行中のリクエストが消える まで待つ
            ThreadManager.Instance.WaitExecutingRequest(timeout);

            ///インスタンスを破棄
            ThreadManager.Instance.Dispose();

            // ThreadManager is disposed as soon as the wait returns and before the listener stops.
            // The Canceled flag is cleared at the end whatever Stop did.
            bool ret = false;

            try
            {
                ///HTTPサーバーを静止
                HttpListenerInstance.Stop();

                ret = true;

                Logger.LogInfo(MethodBase.GetCurrentMethod(), "HTTP server stop.");
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems, ex);
            }

            /** 処理中にタスクキャンセルフラグ ON~OFF **/
            Canceled = false;

            return ret;
        }

        #endregion

        #region  クライアント接続処理

        /// <summary>
        /// クライアント接続処理関数
        /// </summary>
        /// <param name="asyncResult">非同期用</param>
        private void OnReceiveRequest(IAsyncResult asyncResult) 
        {
            ///受信用HTTPサーバーインスタンス取得
            HttpListener hListener = asyncResult.AsyncState as HttpListener;

            /** 戻り値正常の場合のみ処理を継続する **/
            if (hListener == null || !(hListener.IsListening))
            {
                // A stopped or missing listener ends the callback here, without calling
                // EndGetContext.
                return;
            }
            
            // The next accept is armed right after EndGetContext and before this request is
            // dispatched, so new connections are taken while this one is handed off. An exception
            // from either call is only logged.
            try
            {
                //リクエストを受け取ったときの処理
                var contextWork = hListener.EndGetContext(asyncResult);

                ///クライアントから送られてくる次の接続要求を受け付けるように再び設定する
                hListener.BeginGetContext(OnReceiveRequest, hListener);

                /// Request からの ContextのStatus変更
                if (!Canceled)
                {
                    // While StopServer is waiting, new contexts go to the cancel path instead of
                    // being processed.
                    ContextOperator.Instance.OperateContext(contextWork);
                }
                else
                {
                    ContextOperator.Instance.CancelContext(contextWork);
                    Logger.LogError(MethodBase.GetCurrentMethod(), "Receive request during service stop processing.");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems, ex);
            }
        }
        #endregion

        #region  IDisposable メンバー

        /// <summary>
        /// 破棄処理
        /// </summary>
        public void Dispose()
        {
            ///HTTPサーバーのメモリ開放
            if (HttpListenerInstance != null)
            {
                // Stop is skipped when the listener is not listening; Close runs in both cases,
                // and then the field is cleared.
                if (HttpListenerInstance.IsListening)
                {
                    /// ※このHttpListenerが要求を待っている場合は、要求
                    ///   終了時に要求を受け取らずにリスナーを終了する。
                    HttpListenerInstance.Stop();
                }
                HttpListenerInstance.Close();
                HttpListenerInstance = null;
            }
        }
#endregion
    }
}
