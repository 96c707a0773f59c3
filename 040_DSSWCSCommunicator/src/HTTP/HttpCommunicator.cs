/*
 * Posts one command to the WCS endpoint over HTTPS and collects the reply. Communicate and
 * CommunicateWithAttached run the same sequence. SendRequest builds and writes the request and
 * keeps it in the request field, ReceiveResponse waits on it and stores the response field, and
 * GetResponseJSON reads that response's body for the command. The steps must run in that order
 * because each one reads the field set by the step before. The body is plain JSON with a 60 second
 * timeout, or multipart with the file attached and a 180 second timeout.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace DSS.WCSCommunicator.HTTP
{
    internal class HttpCommunicator
    {
        private string address;
        private int port;
        private HttpWebRequest request = null;
        private HttpWebResponse response = null;

        internal HttpCommunicator(string address, int port)
        {
            this.address = address;
            this.port = port;
        }

        private string BuildUri()
        {
            return string.Format("https://{0}:{1}/WCS", address, port);
        }

        internal WCSResult Communicate(IWCSCommand command)
        {
            // A null command yields ERROR_INTERNAL without any network traffic.
            if (command == null)
            {
                return WCSResult.ERROR_INTERNAL;
            }

            string jsonData = command.GetRequestJsonString();
            WCSResult result = SendRequest(jsonData, 60000);

            if (WCSErrorCheck.SUCCEEDED(result))
            {
                // The response is read only after the send succeeded, and the reply text reaches
                // the command only when the status was 200.
                result = ReceiveResponse();

                if (WCSErrorCheck.SUCCEEDED(result))
                {
                    command.SetResponseJsonString(GetResponseJSON());
                }
            }

            return result;
        }

        /// <summary>
        /// 指定したファイルを添付ファイルとして通信する。
        /// </summary>
        /// <param name="command">JSONのリクエストデータ</param>
        /// <param name="attachedFileName">添付ファイルパス</param>
        /// <returns>成功or失敗</returns>
        internal WCSResult CommunicateWithAttached(IWCSCommand command, string attachedFileName)
        {
            if (command == null)
            {
                return WCSResult.ERROR_INTERNAL;
            }

            // With no attachment path this falls back to the plain JSON post, so callers may pass
            // an empty TargetFile.
            if (string.IsNullOrEmpty(attachedFileName))
            {
                return Communicate(command);
            }

            // A path that does not exist is reported as ERROR_NOFILE before any connection is
            // opened.
            if (!File.Exists(attachedFileName))
            {
                return WCSResult.ERROR_NOFILE;
            }

            string jsonData = command.GetRequestJsonString();
            WCSResult result = SendRequest(jsonData, attachedFileName, 180000);

            if (WCSErrorCheck.SUCCEEDED(result))
            {
                result = ReceiveResponse();

                if (WCSErrorCheck.SUCCEEDED(result))
                {
                    command.SetResponseJsonString(GetResponseJSON());
                }
            }

            return result;
        }

        internal WCSResult SendRequest(string jsonData, string attachedFileName, int timeout = 180000)
        {
            try
            {
                // Environment.TickCount makes the boundary vary per call, e.g. wcsboundary12345.
                string boundary = "wcsboundary" + Environment.TickCount.ToString();
                request = (HttpWebRequest)WebRequest.Create(BuildUri());
                request.Method = "POST";
                // Keep-alive is off and write buffering is disabled, so the file is streamed to
                // the socket instead of being held in memory; that requires ContentLength to be
                // set before GetRequestStream.
                request.KeepAlive = false;
                request.AllowWriteStreamBuffering = false;
                request.AllowReadStreamBuffering = false;
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Timeout = timeout;

                // First part, named wcs-request, carrying the JSON command.
                string jsonContentPartHeader =
                    "--" + boundary + "\r\n" +
                    "Content-Disposition: form-data; name=\"wcs-request\"\r\n" +
                    "Content-Type: application/json; charset=utf-8\r\n" +
                    "\r\n" +
                    jsonData + "\r\n";

                string fileName = Path.GetFileName(attachedFileName);
                // Header of the part named wcs-data; the filename attribute carries only the file
                // name, without its folder.
                string fileContentPartHeader =
                    "--" + boundary + "\r\n" +
                    "Content-Disposition: form-data; name=\"wcs-data\"; filename=\"" + fileName + "\"\r\n" +
                    "Content-Type: application/octet-stream\r\n" +
                    "Content-Transfer-Encoding: binary\r\n" +
                    "\r\n";

                using (FileStream fileStream = new FileStream(attachedFileName, FileMode.Open, FileAccess.Read))
                {
                    Encoding encoding = Encoding.UTF8;
                    byte[] jsonContentPartHeaderData = encoding.GetBytes(jsonContentPartHeader + fileContentPartHeader);
                    // The trailer ends the file bytes with CRLF and closes the body with the final
                    // --boundary-- line.
                    string trailer = (fileStream == null ? "" : "\r\n") + "--" + boundary + "--\r\n";
                    byte[] trailerData = encoding.GetBytes(trailer);

                    // The length is an exact byte count: both UTF-8 headers plus the trailer plus
                    // the file size. Example: 300 header bytes, 40 trailer bytes and a 10000 byte
                    // file give 10340.
                    request.ContentLength = jsonContentPartHeaderData.Length + trailerData.Length + (fileStream == null ? 0 : fileStream.Length);

                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(jsonContentPartHeaderData, 0, jsonContentPartHeaderData.Length);

                        // Copies the file in 4 KB chunks until Read returns 0 at end of file.
                        byte[] buffer = new byte[1024 * 4];
                        int bytesRead = 0;
                        while (true)
                        {
                            bytesRead = fileStream.Read(buffer, 0, buffer.Length);
                            if (bytesRead == 0) break;

                            requestStream.Write(buffer, 0, bytesRead);
                        }

                        requestStream.Write(trailerData, 0, trailerData.Length);
                    }
                }

                // SUCCESS only means the body was written; the server status is checked later in
                // ReceiveResponse.
                return WCSResult.SUCCESS;
            }
            catch (Exception)
            {
                // Any exception while opening the file, connecting or writing is reported as
                // ERROR_CONNECTION.
                return WCSResult.ERROR_CONNECTION;
            }
        }

        internal WCSResult SendRequest(string jsonData, int timeout = 60000)
        {
            try
            {
                request = (HttpWebRequest)WebRequest.Create(BuildUri());
                request.Method = "POST";
                request.KeepAlive = false;
                request.AllowWriteStreamBuffering = false;
                request.AllowReadStreamBuffering = false;
                request.ContentType = "application/json; charset=utf-8";
                request.Timeout = timeout;

                byte[] postDataBytes = Encoding.UTF8.GetBytes(jsonData);
                // The length is the UTF-8 byte count, which is larger than the string length for
                // non-ASCII text.
                request.ContentLength = postDataBytes.Length;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(postDataBytes, 0, postDataBytes.Length);
                }

                return WCSResult.SUCCESS;
            }
            catch (Exception)
            {
                return WCSResult.ERROR_CONNECTION;
            }
        }

        internal WCSResult ReceiveResponse()
        {
            // Without a prior SendRequest there is no request to wait on.
            if (request == null)
            {
                return WCSResult.ERROR_INTERNAL;
            }

            try
            {
                // GetResponse throws a WebException for error statuses such as 404 or 500, and the
                // catch turns it into ERROR_CONNECTION; other success codes such as 204 also fail
                // here.
                response = (HttpWebResponse)request.GetResponse();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return WCSResult.SUCCESS;
                }
                else
                {
                    return WCSResult.ERROR_CONNECTION;
                }
            }
            catch(Exception)
            {
                return WCSResult.ERROR_CONNECTION;
            }
        }

        internal string GetResponseJSON()
        {
            // Empty when no response was stored, for example when GetResponse threw on a fresh
            // instance.
            if (response == null)
            {
                return string.Empty;
            }

            string responseData = string.Empty;
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream))
            {
                responseData = reader.ReadToEnd();
            }
            
            return responseData;
        }
    }
}
