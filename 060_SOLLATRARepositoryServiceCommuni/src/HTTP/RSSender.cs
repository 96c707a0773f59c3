using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using SOLLATRA.RepositoryServiceCommunicator.Command;
using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.RepositoryServiceCommunicator.HTTP
{
    /// <summary>
    /// class of HTTP request sending process with Command and Server Information
    /// </summary>
    class RSSender
    {
        private HttpWebRequest request;
        private string rsAddress;
        private int rsPort;

        internal RSSender(string address, int port)
        {
            rsAddress = address;
            rsPort = port;
        }

        /// <summary>
        /// make http request for sending command to RS server
        /// </summary>
        /// <param name="command">IRSCommand object as command entity</param>
        internal RSResult SendRequest(IRSCommand command)
        {
            // request uri string
            string strUri = BuildUri();

            // create request object
            request = (HttpWebRequest)WebRequest.Create(strUri);
            request.Method = "POST";
            request.ContentType = "text/xml";
            // Each command uses a fresh, non-persistent connection.
            request.KeepAlive = false;  // Persistent Connection Variable Should Be False

            // create stream as request string
            string strXml = command.BuildCommandEntityBody();
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] buffer = encoding.GetBytes(strXml);
            // ContentLength must be set before GetRequestStream is called, and it counts UTF-8
            // bytes rather than characters.
            request.ContentLength = buffer.Length;
            // The timeout is in milliseconds and covers both GetRequestStream and GetResponse.
            request.Timeout = 5000; // 5 seconds for Timeout

            Stream newStream = request.GetRequestStream();
            newStream.Write(buffer, 0, buffer.Length);
            newStream.Close();

            // Success here only means the body was written; the server's answer is read later
            // through GetWebResponse.
            return RSResult.Success;
        }

        /// <summary>
        /// build a uri using rs server address, port.
        /// </summary>
        /// <returns>string format of uri</returns>
        private string BuildUri()
        {
            return string.Format("http://{0}:{1}/RepositoryService/", rsAddress, rsPort);
        }

        /// <summary>
        /// get response object from http request( http status code, message body )
        /// </summary>
        /// <returns>HttpWebResponse object</returns>
        internal HttpWebResponse GetWebResponse()
        {
            // Must be called after SendRequest, because request is assigned there.
            return (HttpWebResponse)request.GetResponse();
        }
    }
}
