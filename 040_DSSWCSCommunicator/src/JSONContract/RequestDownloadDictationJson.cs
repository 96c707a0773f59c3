/*
 * Defines the DownloadDictation request body. The constructor fills the method name, a fresh id,
 * params version 1.0 and statusmanagement 1. Set overwrites the four basic params, while
 * SetConversion and SetRename create their sub-objects on first use. Members left null, and
 * statusmanagement when it is 0, are dropped from the JSON by EmitDefaultValue = false. As a
 * result, the conversion and rename blocks appear only after their setter has been called.
 */
using System.Runtime.Serialization;

namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// DownloadDictationメソッドのリクエストパラメータ
    /// </summary>
    [DataContract]
    public class RequestDownloadDictationJson : RequestBaseJson
    {
        /// <summary>
        /// Gets DownloadDictationメソッドの引数。
        /// </summary>
        [DataMember(Name = "params")]
        public DownloadDictationParams downloadDictationParams { get; private set; }

        /// <summary>
        /// 初期化
        /// </summary>
        public RequestDownloadDictationJson()
        {
            method = "DownloadDictation";
            // The id is taken once at construction, so a request object reused for several sends
            // keeps the same id.
            id = IDGenerator.Generate(method);
            
            // params starts with no conversion or rename block.
            downloadDictationParams = new DownloadDictationParams();
            downloadDictationParams.SetParamVersion("1.0");
            // Default of 1 set here; Set or direct assignment can change it, and a value of 0
            // would be omitted from the JSON.
            downloadDictationParams.statusmanagement = 1;
        }

        /// <summary>
        /// メソッドの引数部プロパティをセットする。
        /// </summary>
        /// <param name="version">バージョン</param>
        /// <param name="pDestination">WCS上の格納先ディレクトリパス</param>
        /// <param name="pFilename">WCS上の格納ファイル名</param>
        /// <param name="pStatusmanagement">BasicDictation側の処理完了後のファイルの移動先</param>
        public void Set(string version, string pDestination, string pFilename, int pStatusmanagement)
        {
            // Replaces all four values, including any filename already derived from TargetFile.
            downloadDictationParams.SetParamVersion(version);
            downloadDictationParams.destination = pDestination;
            downloadDictationParams.filename = pFilename;
            downloadDictationParams.statusmanagement = pStatusmanagement;
        }

        /// <summary>
        /// DownloadDictationの変換設定をセットする。
        /// </summary>
        /// <param name="pFormat">出力フォーマット</param>
        /// <param name="pPassword">パスワード</param>
        public void SetConversion(int pFormat, string pPassword)
        {
            // Created only on the first call; later calls reuse the object and overwrite format
            // and password.
            if (downloadDictationParams.conversion == null)
            {
                downloadDictationParams.conversion = new DownloadDictationParamsConversion();
            }
            downloadDictationParams.conversion.format = pFormat;
            // A null password leaves the password key out of the JSON.
            downloadDictationParams.conversion.password = pPassword;
        }

        /// <summary>
        /// DownloadDictationの名前変更設定をセットする。
        /// </summary>
        /// <param name="pElement">名前に使用する要素の組み合わせ</param>
        /// <param name="pSeparator">区切り記号</param>
        public void SetRename(int[] pElement, int pSeparator)
        {
            // Same lazy creation as conversion, so repeated calls overwrite element and separator.
            if (downloadDictationParams.rename == null)
            {
                downloadDictationParams.rename = new DownloadDictationParamsRename();
            }
            // The array is stored by reference, so later changes to the caller's array show up in
            // the request.
            downloadDictationParams.rename.element = pElement;
            downloadDictationParams.rename.separator = pSeparator;
        }

        /// <summary>
        /// メソッドの引数部クラス
        /// </summary>
        [DataContract]
        public class DownloadDictationParamsConversion
        {
            /// <summary>
            /// Gets or sets 出力フォーマット
            /// </summary>
            [DataMember(Order = 0)]
            public int format { get; set; }

            /// <summary>
            /// Gets or sets パスワード
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string password { get; set; }
        }

        /// <summary>
        /// メソッドの引数部クラス
        /// </summary>
        [DataContract]
        public class DownloadDictationParamsRename
        {
            /// <summary>
            /// Gets or sets 名前の要素
            /// </summary>
            [DataMember(Order = 0)]
            public int[] element { get; set; }

            /// <summary>
            /// Gets or sets 区切り記号
            /// </summary>
            [DataMember(Order = 1)]
            public int separator { get; set; }
        }

        /// <summary>
        /// メソッドの引数部クラス
        /// </summary>
        [DataContract]
        public class DownloadDictationParams : AbstractParams
        {
            /// <summary>
            /// Gets or sets WCS上の格納先ディレクトリパス
            /// </summary>
            [DataMember(Order = 0)]
            public string destination { get; set; }

            /// <summary>
            /// Gets or sets WCS上の格納ファイル名
            /// </summary>
            [DataMember(Order = 1)]
            public string filename { get; set; }

            /// <summary>
            /// 変換設定
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 2)]
            public DownloadDictationParamsConversion conversion { get; set; }

            /// <summary>
            /// 名前変更設定
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 3)]
            public DownloadDictationParamsRename rename { get; set; }

            /// <summary>
            /// Gets or sets BasicDictation側の処理完了後のファイルの移動先
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 4)]
            public int statusmanagement { get; set; }

            /// <summary>
            /// DataContract deserialization does not run constructors, so this hook sets
            /// statusmanagement to 1 before the members are read. A payload without that key then
            /// yields 1, matching the constructor default, instead of 0.
            /// </summary>
            [OnDeserializing]
            private void OnDeserializingObject(StreamingContext sc)
            {
                statusmanagement = 1;
            }
        }
    }
}
