using DraneNo;

namespace SOLLATRA.VelvodorOatCommunicator.Interface
{
    /// <summary>
    /// OAT通信接続インターフェイス
    /// </summary>
    public interface IConnector
    {
        /// <summary>
        /// OAT通信リクエスト
        /// </summary>
        /// <param name="request">引数要求</param>
        /// <returns></returns>
        IpcResponse SendRequest(IRequestArgs request);
    }
}
