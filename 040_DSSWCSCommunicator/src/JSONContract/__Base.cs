using System.Runtime.Serialization;

namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// JSONのリクエスト基底クラス
    /// </summary>
    [DataContract]
    public class RequestBaseJson : IJSONContract
    {
        #region フィールド

        /// <summary>
        /// Gets RPCバージョン。
        /// </summary>
        [DataMember(Order = 0)]
        public string olywcsrpc { get; private set; }

        /// <summary>
        /// Gets 送信元アプリケーション情報。
        /// </summary>
        [DataMember(Order = 1)]
        public Sender sender { get; private set; }

        /// <summary>
        /// Gets メソッド名。
        /// </summary>
        [DataMember(Order = 2)]
        public string method { get; protected set; }

        /// <summary>
        /// Gets ID。
        /// </summary>
        [DataMember(Order = 99)]
        public string id { get; protected set; }

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// 初期化。
        /// </summary>
        public RequestBaseJson()
        {
            // The protocol version is fixed here and the setter is private, so every request sends
            // "1.0".
            olywcsrpc = "1.0";
            sender = new Sender();
        }

        #endregion コンストラクタ
        
        /// <summary>
        /// senderのセット。
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <param name="serialNo">シリアルナンバー</param>
        public void SetSender(string modelName, string serialNo)
        {
            sender.modelname = modelName;
            sender.serialno = serialNo;
        }

        /// <summary>
        /// 送信元アプリケーション情報クラス
        /// </summary>
        [DataContract]
        public class Sender
        {
            /// <summary>
            /// Gets or sets モデル名。
            /// </summary>
            [DataMember(Order = 0)]
            public string modelname { get; set; }

            /// <summary>
            /// Gets or sets シリアルナンバー。
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string serialno { get; set; }
        }
    }

    /// <summary>
    /// JSONのレスポンス基底クラス
    /// </summary>
    [DataContract]
    public class ResponseBaseJson : IJSONContract
    {
        #region フィールド

        /// <summary>
        /// Gets RPCバージョン。
        /// </summary>
        [DataMember(Order = 0)]
        public string olywcsrpc { get; private set; }

        /// <summary>
        /// Gets WCSの実行結果情報。
        /// </summary>
        [DataMember(Order = 1)]
        public ResultParams result { get; private set; }

        /// <summary>
        /// Gets ID。
        /// </summary>
        [DataMember(Order = 99)]
        public string id { get; private set; }

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// 初期化。
        /// </summary>
        public ResponseBaseJson()
        {
            olywcsrpc = "1.0";
            // This default is replaced when the response is parsed; if the JSON has no result
            // member, the serializer assigns null.
            result = new ResultParams();
        }

        #endregion コンストラクタ

        #region method

        /// <summary>
        /// WCSの実行結果情報クラス
        /// </summary>
        [DataContract]
        public class ResultParams
        {
            /// <summary>
            /// Gets or sets WCSが処理を中断した日時。
            /// </summary>
            [DataMember(Order = 0)]
            public string processingdatetime { get; set; }

            /// <summary>
            /// Gets or sets 実行結果。
            /// </summary>
            [DataMember(Order = 1)]
            public int code { get; set; }
        }

        #endregion method
    }

    /// <summary>
    /// JSONのメソッド引数部基底抽象クラス
    /// </summary>
    [DataContract]
    public abstract class AbstractParams
    {
        /// <summary>
        /// Gets or sets メソッドのバージョン。
        /// </summary>
        [DataMember]
        public string version { get; protected set; }

        /// <summary>
        /// バージョン番号を設定。
        /// </summary>
        /// <param name="pVersion">バージョン番号</param>
        public void SetParamVersion(string pVersion)
        {
            version = pVersion;
        }
    }
}
