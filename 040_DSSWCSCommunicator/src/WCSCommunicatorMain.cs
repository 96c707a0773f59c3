/*
 * Runs WCS commands for callers. Each Execute method stamps the configured sender onto the command
 * and sends it through a new HttpCommunicator for the stored address and port. It then turns the
 * server's reply code into a WCSResult. Transport failures pass through unchanged, and a
 * successful exchange still fails when the reply reports a nonzero status or result.
 */
using DSS.WCSCommunicator.HTTP;
using DSS.WCSCommunicator.JSONContract;
using DSS.DSSLogger;

namespace DSS.WCSCommunicator
{
    /// <summary>
    /// WCSとの通信を行うクラス
    /// </summary>
    public class WCSCommunicatorMain
    {
        private string address;
        private int port;
        private IDssLog logger = LogManager.GetFileLogger(ComponentType.Jcs);
        /// <summary>
        /// Sender values used in every request until SetSender replaces them.
        /// </summary>
        private string modelName = "DS-9500";
        private string serialNo = "000000000";

        /// <summary>
        /// WCS Communicatorを初期化する。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <param name="port">ポート番号</param>
        public WCSCommunicatorMain(string address, int port)
        {
            this.address = address;
            this.port = port;
        }

        /// <summary>
        /// ロガーの設定。
        /// </summary>
        /// <param name="logger">ロガー</param>
        public void SetLogger(IDssLog logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// senderの設定。
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <param name="serialNo">シリアルナンバー</param>
        public void SetSender(string modelName, string serialNo)
        {
            this.modelName = modelName;
            this.serialNo = serialNo;
        }

        /// <summary>
        /// WCSの状態を取得要求する。
        /// </summary>
        /// <param name="command">各コマンド</param>
        /// <returns>結果</returns>
        public WCSResult ExecuteGetWCSStatus(CommandGetWCSStatus command)
        {
            WCSResult result = WCSResult.ERROR_CONNECTION;
            // command must not be null, because SetSender is called on it before any check.
            command.SetSender(modelName, serialNo);
            HttpCommunicator httpCom = new HttpCommunicator(address, port);
            result = httpCom.Communicate(command);

            if (WCSErrorCheck.SUCCEEDED(result))
            {
                // Only status 0 counts as ready; any other value, including 1000 for a reply
                // without methodreturn, becomes ERROR_CONNECTION.
                if (command.GetWCSStatus() == 0)
                {
                    result = WCSResult.SUCCESS; // Success
                }
                else
                {
                    result = WCSResult.ERROR_CONNECTION; // WCS not ready
                }
            }

            return result;
        }


        /// <summary>
        /// 音声コマンドダウンロード要求。
        /// </summary>
        /// <param name="command">DownloadDictationコマンド</param>
        /// <param name="guid">ダウンロードしたコマンドのGUID</param>
        /// <returns>実行結果</returns>
        public WCSResult ExecuteDownloadDictation(CommandDownloadDictation command, out string guid)
        {
            // guid stays empty on every failure path.
            guid = string.Empty;
            WCSResult result = WCSResult.ERROR_CONNECTION;
            command.SetSender(modelName, serialNo);
            HttpCommunicator httpCom = new HttpCommunicator(address, port);
            // An empty TargetFile sends the JSON alone; a path that does not exist returns
            // ERROR_NOFILE.
            result = httpCom.CommunicateWithAttached(command, command.TargetFile);

            if (WCSErrorCheck.SUCCEEDED(result))
            {
                // Only result code 0 yields the GUID; any other code becomes ERROR_INTERNAL.
                if (command.GetResult() == 0)
                {
                    guid = command.GetDownloadGUID();
                }
                else
                {
                    result = WCSResult.ERROR_INTERNAL;
                }
            }

            return result;
        }
    }
}
