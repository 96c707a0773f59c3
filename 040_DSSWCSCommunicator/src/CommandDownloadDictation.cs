/*
 * Wraps one DownloadDictation exchange. Callers fill the request through Destination, TargetFile
 * and the conversion and rename setters, and WCSCommunicatorMain stamps the sender onto it.
 * HttpCommunicator then sends GetRequestJsonString and passes the reply text back through
 * SetResponseJsonString. GetResult and GetDownloadGUID read the parsed reply; until a reply is
 * parsed they return 1000 and an empty string.
 */
using DSS.WCSCommunicator.JSONContract;

namespace DSS.WCSCommunicator
{
    /// <summary>
    /// 音声コマンド送信コマンド
    /// </summary>
    public class CommandDownloadDictation : IWCSCommand
    {
        private RequestDownloadDictationJson requestJson = new RequestDownloadDictationJson();
        private ResponseDownloadDictationJson responseJson = null;
        private string responseJsonString = string.Empty;
        /// <summary>
        /// Full local path of the file to upload; only its file name goes into the request.
        /// </summary>
        private string targetFile = null;

        /// <summary>
        /// 音声コマンド送信コマンドクラス
        /// </summary>
        public CommandDownloadDictation() { }

        internal void SetSender(string modelName, string serialNo)
        {
            requestJson.SetSender(modelName, serialNo);
        }

        public string GetRequestJsonString()
        {
            // The CRLF is appended after the serialized JSON and is sent as part of the body on
            // both send paths.
            return JSONCommand.SerializeJSONContract(requestJson) + "\r\n";
        }

        public void SetResponseJsonString(string response)
        {
            responseJsonString = response;
            // If the text does not deserialize, the exception leaves responseJson at its previous
            // value.
            responseJson = JSONCommand.DeserializeJSONContract<ResponseDownloadDictationJson>(response);
        }

        /// <summary>
        /// ダウンロード先のディレクトリパスを取得・設定します。
        /// </summary>
        public string Destination
        {
            internal get { return requestJson.downloadDictationParams.destination; }
            set { requestJson.downloadDictationParams.destination = value; }
        }

        /// <summary>
        /// WCSダウンロード対象ファイル名を取得・設定します。
        /// </summary>
        public string TargetFile
        {
            internal get { return targetFile; }
            set
            {
                targetFile = value;
                // Example: setting C:\work\a.dss keeps that full path for the upload and sends
                // filename "a.dss" in the request.
                requestJson.downloadDictationParams.filename = System.IO.Path.GetFileName(value);
            }
        }

        /// <summary>
        /// ダウンロードする音声コマンドの変換設定の設定。
        /// </summary>
        /// <param name="format">ファイルフォーマット</param>
        /// <param name="password">パスワード保護をかけるときパスワード。設定しないときはnull</param>
        public void SetConversionSetting(int format, string password)
        {
            requestJson.SetConversion(format, password);
        }

        /// <summary>
        /// ダウンロードする音声コマンドの名前変更設定を行う。
        /// </summary>
        /// <param name="element">名前に使用する要素の組み合わせ</param>
        /// <param name="separator">区切り記号</param>
        public void SetRenameSetting(int[] element, int separator)
        {
            requestJson.SetRename(element, separator);
        }

        /// <summary>
        /// WCSの実行結果を取得する。
        /// </summary>
        /// <returns>実行結果</returns>
        public int GetResult()
        {
            if (responseJson != null)
            {
                return responseJson.result.code;
            }

            // With no parsed reply, 1000 is nonzero, so ExecuteDownloadDictation treats the
            // download as failed.
            return 1000;
        }

        /// <summary>
        /// ダウンロードした音声コマンドのGUIDを取得する。
        /// </summary>
        /// <returns>GUID</returns>
        public string GetDownloadGUID()
        {
            if (responseJson != null)
            {
                return responseJson.methodreturn.guid;
            }

            return string.Empty;
        }
    }
}
