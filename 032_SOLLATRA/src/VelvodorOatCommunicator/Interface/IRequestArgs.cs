using DraneNo;

namespace SOLLATRA.VelvodorOatCommunicator.Interface
{
    /// <summary>
    /// OAT通信リクエスト引数インターフェイス
    /// </summary>
    public interface IRequestArgs
    {
        /// <summary>
        /// リクエスト種別
        /// </summary>
        ocRequestType RequestType { get; set; }

        /// <summary>
        /// アプリケーションタイプ
        /// </summary>
        ocApplicationType ApplicationType { get; set; }

        /// <summary>
        /// ログインID
        /// </summary>
        string LoginID { get; set; }

        /// <summary>
        /// プロファイルファイルパス
        /// </summary>
        string ProfileFilePath { get; set; }
    }
}
