/*
 * Converts contract objects to and from UTF-8 JSON text with DataContractJsonSerializer, which
 * follows the DataMember names and the Order and EmitDefaultValue settings on the contract
 * classes.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;

namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// JSONの変換動作をサポートするクラス
    /// </summary>
    public static class JSONCommand
    {
        /// <summary>
        /// JSONのシリアライズ動作を行う関数
        /// </summary>
        /// <param name="contract">JSONコントラクト</param>
        /// <returns>指定されたコントラクトをシリアライズして取得した文字列</returns>
        public static string SerializeJSONContract(IJSONContract contract)
        {
            string jsonString = "";

            using (MemoryStream ms = new MemoryStream())
            {
                // The serializer is built for the runtime type, so a derived request such as
                // RequestDownloadDictationJson includes its params member; a null contract throws
                // at GetType.
                DataContractJsonSerializer dcjs = new DataContractJsonSerializer(contract.GetType());
                dcjs.WriteObject(ms, contract);
                ms.Position = 0;

                jsonString = Encoding.UTF8.GetString(ms.ToArray());
            }

            return jsonString;
        }

        /// <summary>
        /// JSONのデシリアライズを動作する関数
        /// </summary>
        /// <typeparam name="T">JSONコントラクトを継承しているクラス</typeparam>
        /// <param name="message">デシリアライズしたい文字列</param>
        /// <returns>指定されたコントラクトをデシリアライズして取得したコントラクトサブクラスのインスタンス</returns>
        public static T DeserializeJSONContract<T>(string message)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(message)))
            {
                DataContractJsonSerializer dcjs = new DataContractJsonSerializer(typeof(T));
                // Text that does not parse as the contract throws a SerializationException, which
                // is not caught here.
                return (T)dcjs.ReadObject(ms);
            }
        }
    }
}
