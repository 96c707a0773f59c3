using System.Runtime.Serialization;

namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// DownloadDictationレスポンスパラメータ
    /// </summary>
    [DataContract]
    public class ResponseDownloadDictationJson : ResponseBaseJson
    {
        /// <summary>
        /// Gets or sets DownloadDictationの結果の詳細。
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        internal MethodReturn methodreturn { get; set; }

        /// <summary>
        /// DownloadDictationの結果の詳細クラス
        /// </summary>
        [DataContract]
        public class MethodReturn : AbstractParams
        {
            /// <summary>
            /// Gets or sets ファイルのGUID。
            /// </summary>
            [DataMember]
            public string guid { get; set; }
        }
    }
}
