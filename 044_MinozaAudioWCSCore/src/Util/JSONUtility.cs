/*
 * Converts objects to and from JSON text with DataContractJsonSerializer. Both directions go
 * through an in-memory stream and UTF-8, so strings produced by SerializeJSON can be read back by
 * DeserializeJSON.
 */
namespace Minoza.Audio.WCSCore.Util
{
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.Serialization.Json;
    using System.Text;

    /// <summary>
    /// JSON関係のユーティリティメソッドを提供する
    /// </summary>
    static public class JSONUtility
    {
        /// <summary>
        /// JSON形式にシリアライズし、文字列にして返す。
        /// </summary>
        /// <param name="obj">対象オブジェクト</param>
        /// <returns>指定したオブジェクトをJSON形式に変換した文字列</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        static public string SerializeJSON(object obj)
        {
            string jsonData = "";

            using (MemoryStream ms = new MemoryStream())
            {
                // The serializer is built from the runtime type, so a derived object is written
                // with its own contract; a null argument throws here.
                DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType());

                ser.WriteObject(ms, obj);

                ms.Position = 0;

                jsonData = Encoding.UTF8.GetString(ms.ToArray());
            }

            return jsonData;
        }

        /// <summary>
        /// JSON形式の文字列を指定のオブジェクトにデシリアライズする
        /// </summary>
        /// <typeparam name="T">デシリアライズするオブジェクトの型</typeparam>
        /// <param name="jsonData">JSON形式の文字列</param>
        /// <returns>デシリアライズによって生成したオブジェクト</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        static public T DeserializeJSON<T>(string jsonData)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonData)))
            {
                // Reading uses the requested type T. Malformed JSON or a mismatched contract makes
                // ReadObject throw, and nothing here catches it.
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));

                return (T)ser.ReadObject(ms);
            }
        }
    }
}
