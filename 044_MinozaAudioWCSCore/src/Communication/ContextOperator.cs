/*
 * Hands each accepted HTTP context to its own WCSCommunicationHandler and runs that handler on a
 * thread-pool task, so the listener callback returns without waiting for the request to finish.
 * The one shared instance holds no state of its own; per-request state lives in the handler. The
 * handler is registered with ThreadManager under the task id before it is initialised, and it is
 * queued for post-processing once its work ends. Contexts that arrive while the server is stopping
 * go to the handler's static cancel path instead.
 */
using System.Net;
using System.Threading.Tasks;

namespace Minoza.Audio.WCSCore.Communication
{
    /// <summary>
    /// コンテキスト処理クラス
    /// </summary>
    internal class ContextOperator
    {
        /// <summary>
        /// コンテキスト処理クラス　シングルトンインスタンス
        /// </summary>
        private static readonly ContextOperator SingleInstance = new ContextOperator();

        /// <summary>
        /// コンテキスト処理クラス　シングルトンインスタンス
        /// </summary>
        internal static ContextOperator Instance
        {
            get { return SingleInstance;  }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ContextOperator()
        {
        }

        /// <summary>
        /// コンテキスト処理を開始する
        /// </summary>
        /// <param name="context">HTTPコンテキスト</param>
        internal void OperateContext(HttpListenerContext context)
        {
            // A new handler is made for every request, and the started task is stored on that
            // handler.
            WCSCommunicationHandler instance = new WCSCommunicationHandler();
            instance.taskInstance = ExecuteRequestAsync(context, instance);
        }

        /// <summary>
        /// コンテキスト処理を開始する(非同期処理)
        /// </summary>
        /// <param name="context">HTTPコンテキスト</param>
        /// <param name="request">リクエスト</param>
        /// <returns></returns>
        private async Task ExecuteRequestAsync(HttpListenerContext context, WCSCommunicationHandler request)
        {
            // Task.CurrentId is read inside the Task.Run delegate, so the id is that of the pool
            // task doing the work. The method returns to OperateContext at this await.
            await Task.Run(() =>
            {
                ///スレッド取得
                var taskID = Task.CurrentId.Value;
                ///スレッドマネージャーにスレッドを登録
                ThreadManager.Instance.AddThread(taskID, request);
                ///初期化
                if (request.Initialize(context))
                {
                    ///処理実行
                    request.ExecuteCommand(taskID);
                }
                ///後処理をリストへ登録
                ThreadManager.Instance.AddPostprocessQueue(taskID);
                
            });
        }

        /// <summary>
        /// コンテキストをキャンセルする
        /// </summary>
        /// <param name="context">HTTPコンテキスト</param>
        internal void CancelContext(HttpListenerContext context)
        {
            // This is used for contexts received while the server stops; no handler instance or
            // task is created for them.
            WCSCommunicationHandler.CancelContext(context);
        }
    }
}
