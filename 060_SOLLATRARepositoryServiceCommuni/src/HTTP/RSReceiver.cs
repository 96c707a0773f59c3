using System.Linq;
using System.IO;
using System.Net;

namespace SOLLATRA.RepositoryServiceCommunicator.HTTP
{
    /// <summary>
    /// class of HTTP response from server
    /// </summary>
    class RSReceiver
    {
        private HttpWebResponse response;
        private RSSender sender;

        /// <summary>
        /// constructor with sender object
        /// </summary>
        /// <param name="s">sender object</param>
        internal RSReceiver(RSSender s)
        {
            sender = s;
        }

        /// <summary>
        /// wait and receive response from server and return with http status code, command result message
        /// </summary>
        /// <returns>CommandResonse object</returns>
        internal CommandResponse ReceiveResponse()
        {
            // Stays null when the status is not 200 OK, and that null is what gets returned.
            CommandResponse commandResult = null;
            response = sender.GetWebResponse();
            if (response.StatusCode == HttpStatusCode.OK) {
                Stream receiveStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(receiveStream);
                string strResult = reader.ReadToEnd();
                // The reader and stream are closed before parsing, and the response is closed on
                // every path below.
                reader.Close();
                receiveStream.Close();
                commandResult = new CommandResponse(strResult);
            }
            response.Close();
            return commandResult;
        }
    }
}
