/*
 * Wraps one GetWCSStatus exchange: HttpCommunicator returns the reply text through
 * SetResponseJsonString, and GetWCSStatus reads the parsed status.
 */
using DSS.WCSCommunicator.JSONContract;

namespace DSS.WCSCommunicator
{
    /// <summary>
    /// 各コマンド
    /// </summary>
    public class CommandGetWCSStatus : IWCSCommand
    {
        private RequestGetWCSStatusJson requestJson = new RequestGetWCSStatusJson();
        private ResponseGetWCSStatusJson responseJson = null;
        private string responseJsonString = string.Empty;

        /// <summary>
        /// 各コマンドクラス
        /// </summary>
        public CommandGetWCSStatus() { }

        internal void SetSender(string modelName, string serialNo)
        {
            requestJson.SetSender(modelName, serialNo);
        }

        public string GetRequestJsonString()
        {
            return JSONCommand.SerializeJSONContract(requestJson) + "\r\n";
        }

        public void SetResponseJsonString(string response)
        {
            responseJsonString = response;
            responseJson = JSONCommand.DeserializeJSONContract<ResponseGetWCSStatusJson>(response);
        }

        /// <summary>
        /// WCSの状態を取得する。
        /// </summary>
        /// <returns>WCSの状態</returns>
        public int GetWCSStatus()
        {
            // Both the reply and its methodreturn part must be present; otherwise 1000 is
            // returned, which ExecuteGetWCSStatus treats as not ready because it is not 0.
            if (responseJson != null && responseJson.methodreturn != null)
            {
                return responseJson.methodreturn.wcsstatus;
            }

            return 1000;
        }
    }
}
