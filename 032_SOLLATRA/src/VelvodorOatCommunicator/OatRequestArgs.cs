/*
 * Holds the four request fields in a plain mutable class; it is the concrete IRequestArgs that
 * OATCommunicator casts to before sending.
 */
using SOLLATRA.VelvodorOatCommunicator.Interface;
using DraneNo;

namespace SOLLATRA.VelvodorOatCommunicator
{
    /// <summary>
    /// OAT通信リクエスト引数クラス
    /// </summary>
    public class OatRequestArgs : IRequestArgs
    {
        /// <summary>
        /// CmdFetch is only a starting value; every OATCommunicator operation overwrites it before
        /// sending.
        /// </summary>
        private ocRequestType requestType = ocRequestType.CmdFetch;
        private ocApplicationType appType = ocApplicationType.None;
        /// <summary>
        /// With these empty defaults, an instance whose fields are not filled in fails the
        /// FetchConfigFile and PushConfigFile validation with InvalidAccount, because the login ID
        /// is checked before the profile path.
        /// </summary>
        private string loginID = string.Empty;
        private string profileFilePath = string.Empty;

        /// <summary>
        /// リクエストタイプ
        /// </summary>
        public ocRequestType RequestType
        {
            get { return requestType; }
            set { requestType = value; }
        }

        /// <summary>
        /// アプリケーションタイプ
        /// </summary>
        public ocApplicationType ApplicationType
        {
            get { return appType; }
            set { appType = value; }
        }

        /// <summary>
        /// ログインID
        /// </summary>
        public string LoginID
        {
            get { return loginID; }
            set { loginID = value; }
        }

        /// <summary>
        /// プロファイルファイルパス
        /// </summary>
        public string ProfileFilePath
        {
            get { return profileFilePath; }
            set { profileFilePath = value; }
        }
    }
}
