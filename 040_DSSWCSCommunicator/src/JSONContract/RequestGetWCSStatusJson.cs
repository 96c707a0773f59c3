/*
 * Builds the GetWCSStatus request, which sends only the base fields: RPC version, sender, method
 * name and a generated id.
 */
using System.Runtime.Serialization;

namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// GetWCSStatusメソッドのリクエストパラメータ
    /// </summary>
    [DataContract]
    public class RequestGetWCSStatusJson : RequestBaseJson
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public RequestGetWCSStatusJson()
        {
            method = "GetWCSStatus";
            id = IDGenerator.Generate(method);
        }
    }
}
