using System.Runtime.Serialization;

namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// GetWCSStatusメソッドのレスポンスパラメータ
    /// </summary>
    [DataContract]
    public class ResponseGetWCSStatusJson : ResponseBaseJson
    {
        /// <summary>
        /// Gets or sets GetWCSStatusの結果の詳細。
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public MethodReturn methodreturn { get; internal set; }

        /// <summary>
        /// GetWCSStatusの結果の詳細クラス
        /// </summary>
        [DataContract]
        public class MethodReturn : AbstractParams
        {
            /// <summary>
            /// Gets or sets WCSの状態。
            /// </summary>
            [DataMember]
            public int wcsstatus { get; set; }
        }
    }
}
