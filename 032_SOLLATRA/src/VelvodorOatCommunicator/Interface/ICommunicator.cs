using DraneNo;

namespace SOLLATRA.VelvodorOatCommunicator.Interface
{
    /// <summary>
    /// OAT通信コミュニケーター関連処理インターフェイス
    /// </summary>
    public interface ICommunicator
    {
        /// <summary>
        /// 設定情報取得
        /// </summary>
        /// <param name="request">リクエスト引数</param>
        /// <returns>ユーザーアプリケーション戻り値</returns>
        ocResultCode FetchConfigFile(IRequestArgs request);

        /// <summary>
        /// 設定情報送信
        /// </summary>
        /// <param name="request">リクエスト引数</param>
        /// <returns>ユーザーアプリケーション戻り値</returns>
        ocResultCode PushConfigFile(IRequestArgs request);

        /// <summary>
        /// 動作開始
        /// </summary>
        /// <param name="request">リクエスト引数</param>
        /// <returns>ユーザーアプリケーション戻り値</returns>
        IpcResponse SendStart(IRequestArgs request);

        /// <summary>
        /// 動作終了
        /// </summary>
        /// <param name="request">リクエスト引数</param>
        /// <returns>ユーザーアプリケーション戻り値</returns>
        IpcResponse SendStop(IRequestArgs request);
    }
}
