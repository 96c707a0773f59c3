/*
 * JSON helpers built on DataContractJsonSerializer, plus the shared request and response envelope
 * contracts. Requests carry a protocol version, sender, method and id. Responses echo the version
 * and id and add a result code and processing time. ToReadable re-indents compact JSON text for
 * display by scanning characters, without parsing it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Minoza.Audio.WCSCore.Plugin
{
    public static class JSONCommand
    {
        /// <summary>
        /// Serializes using the runtime type, so members of derived contracts are written, and
        /// decodes the bytes as UTF-8.
        /// </summary>
        public static string SerializeJSONContract(IJSONContract contract)
        {
            string result = "";

            using (MemoryStream stream = new MemoryStream())
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(contract.GetType());
                serializer.WriteObject(stream, contract);
                stream.Position = 0;
                result = Encoding.UTF8.GetString(stream.ToArray());
            }

            return result;
        }

        /// <summary>
        /// Malformed JSON surfaces as the serializer's exception to the caller.
        /// </summary>
        public static T DeserializeJSONContract<T>(string message)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(message)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Convert to easy-to-read JSON
        /// </summary>
        /// <remarks>https://atmarkit.itmedia.co.jp/ait/articles/1710/11/news011.html</remarks>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string ToReadable(string json)
        {
            // 文字列が空ならやらない。
            if (string.IsNullOrWhiteSpace(json))
            {
                return json;
            }

            // シグネチャ開始位置
            int index = 0;

            // 深さ
            int depth = 0;

            // 「"」の数(対象文字目が「\"」であった時はカウントしない)
            int quot = 0;

            // 整形後の文字数推定値
            int offset = -1;

            // 整形後文字列を連結するStringBuilder
            var stringBuilder = new StringBuilder();

            // １つ前に確定した文字の次の文字が開始位置＝初期値0
            int startIndex = 0;

            // Worked example: {"a":1,"b":[2]} becomes the lines {, "a":1, and "b":[ indented 4
            // spaces, then 2 indented 8, then ] indented 4, then }. A break comes after { or [,
            // after a comma followed by a quote, and just before } or ]. Each depth level adds
            // four spaces.
            do
            {
                // インデックスが0以上(１つ前の文字が存在する)かつ、
                // 対象文字目が「"」であり、かつ１つ前の文字が「\」ではないときは「"」の数「quot」をインクリメントする。
                // （＝対象文字目が「\"」であった時はカウントしない。）
                if (index > 0 && json[index] == '\"' && json[index - 1] != '\\')
                {
                    quot++;
                }

                // 「"」の数「quot」が偶数で計算
                if (quot % 2 == 0)
                {
                    // '{', '['のとき深さ「depth」をインクリメント。offsetは1
                    if (json[index] == '{' || json[index] == '[')
                    {
                        depth++;

                        // '{'や'['のあとは改行するので、整形後の文字列の本数は＋1
                        offset = 1;
                    }

                    // '}', ']'のとき深さ「depth」をデクリメント。offsetは0
                    else if (json[index] == '}' || json[index] == ']')
                    {
                        depth--;

                        // '}'や']'は次のインデックスを考慮して整形された後の文字列の本数は＋0
                        offset = 0;
                    }

                    // ','の次が'\"'のときNewLine。offsetは1
                    else if (json.Length > index + 1 && json[index] == ',' && json[index + 1] == '"')
                    {
                        // ','のあとは改行するので、整形されたあとの文字列の本数は＋1
                        offset = 1;
                    }

                    // offset　が0以上の時、改行する。
                    if (offset >= 0)
                    {
                        // Emits everything from startIndex up to the break point. An offset of 1
                        // keeps the opening bracket or comma on this line; an offset of 0 leaves
                        // the closing bracket for the next line.
                        stringBuilder.AppendLine(json.Substring(startIndex, index + offset - startIndex));
                        // The indent is written right after the newline, so it prefixes whatever
                        // text comes next. Before a closing bracket, depth has already been
                        // reduced, so the bracket lines up with its parent.
                        stringBuilder.Append(new string(' ', depth * 4));
                        startIndex = index + offset;

                        // offsetを-1に戻す
                        offset = -1;
                    }
                }

                // 次のインデックスへ
                index++;
            }
            while (json.Length > index);

            // 残りの文字列を連結する。
            stringBuilder.Append(json.Substring(startIndex));

            return stringBuilder.ToString();
        }
    }

    [DataContractAttribute]
    public class RequestBasicInfo : IJSONContract
    {
        /// <summary>
        /// These defaults apply when a request is built in code. DataContractJsonSerializer does
        /// not run constructors, so a deserialized request holds only what the JSON contained.
        /// </summary>
        public RequestBasicInfo()
        {
            olywcsrpc = "1.0";
            sender = new Sender();
        }

        [DataMember(Order = 0)]
        public string olywcsrpc { get; private set; } = null;

        [DataMember(Order = 1)]
        public Sender sender { get; private set; } = null;

        /// <summary>
        /// Settable by derived contracts, unlike the other envelope members.
        /// </summary>
        [DataMember(Order = 2)]
        public string method { get; protected set; } = null;

        [DataMember(Order = 99)]
        public string id { get; private set; } = null;

        public void Set(string pId)
        {
            id = pId;
        }

        public void SetSender(string pModelname, string pSerialno)
        {
            sender.modelname = pModelname;
            sender.serialno = pSerialno;
        }

        private string OlywcsrpcVersion
        {
            get
            {
                // 上限値
                return "1.0";
            }
        }

        /// <summary>
        /// Versions are compared as numbers parsed with en-US rules: "0.9" and "1.0" pass, while
        /// "1.1" fails with ErrorInvalidCommandVersion. A request that passes the version check
        /// still needs a non-empty id.
        /// </summary>
        public virtual bool IsValid(ref Common.CommandResult result)
        {
            // バージョンをdoubleに変換して上限値を超えていた場合はNG。
            if (double.Parse(olywcsrpc, System.Globalization.CultureInfo.GetCultureInfo("en-US")) > double.Parse(OlywcsrpcVersion, System.Globalization.CultureInfo.GetCultureInfo("en-US"))) 
            {
                WCSLogger.Logger.LogError(System.Reflection.MethodInfo.GetCurrentMethod(), "Invalid command. olywcsrpc={0}", olywcsrpc);
                result = Common.CommandResult.ErrorInvalidCommandVersion;
                return false;
            }

            if (string.IsNullOrEmpty(id))
            {
                WCSLogger.Logger.LogError(System.Reflection.MethodInfo.GetCurrentMethod(), "Invalid command. id=\"\"");
                result = Common.CommandResult.ErrorInvalidRequestBody;
                return false;
            }

            return true;
        }

        [DataContract]
        public class Sender
        {
            [DataMember(Order = 0)]
            public string modelname { get; set; } = null;

            /// <summary>
            /// EmitDefaultValue false leaves serialno out of the JSON when it is null.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string serialno { get; set; } = null;
        }
    }

    [DataContractAttribute]
    public class ResponseBasicInfo : IJSONContract
    {
        public ResponseBasicInfo()
        {
            olywcsrpc = "1.0";
            result = new ResultParams();
        }

        [DataMember(Order = 0)]
        public string olywcsrpc { get; private set; } = null;

        /// <summary>
        /// Serialized even though it is not public, because DataMember marks it. It can be changed
        /// only through Set.
        /// </summary>
        [DataMember(Order = 1)]
        ResultParams result { get; set; } = null;

        [DataMember(Order = 99)]
        public string id { get; private set; } = null;

        /// <summary>
        /// GetResponseBody calls this with the request's version and id, the numeric Result and the
        /// processing time.
        /// </summary>
        public void Set(string pOlywcsrpc, string pId, int pCode, string pProcessingdatetime)
        {
            olywcsrpc = pOlywcsrpc;
            id = pId;
            result.code = pCode;
            result.processingdatetime = pProcessingdatetime;
        }

        [DataContract]
        public class ResultParams
        {
            [DataMember(Order = 0)]
            public string processingdatetime { get; set; } = null;

            [DataMember(Order = 1)]
            public int code { get; set; }
        }
    }

    [DataContract]
    public abstract class AbstractParams
    {
        [DataMember]
        public string version { get; protected set; } = null;

        public void SetParamVersion(string pVersion)
        {
            version = pVersion;
        }
    }
}
