// Stand-in for the device-management (SCP) server client library, which can't be had here. It
// talks plain HTTP(S) to the server named in the settings: Initialize asks GET /scp/ (200 = the
// server is there), and the firmware command (SCPCommandFirmwareUpdate) asks for the device's
// firmware and reports the update back.
using System;
using System.Net;

namespace Minoza.Audio.SCPCommunicator
{
    public class SCPCommunicator
    {
        private static readonly SCPCommunicator SingleInstance = new SCPCommunicator();

        private SCPServerInfo serverInfo;

        private SCPCommunicator()
        {
        }

        public static SCPCommunicator Instance()
        {
            return SingleInstance;
        }

        public bool IsInitialized { get; private set; }

        public SCPResult Initialize(SCPServerInfo info)
        {
            serverInfo = info;
            SCPResult result = Send("GET", "scp/", null, out HttpWebResponse response);
            if (response != null)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    result = SCPResult.SCP_CONNECT_ERROR;
                }
                response.Close();
            }

            IsInitialized = result == SCPResult.SUCCEED;
            return result;
        }

        public SCPCommandFirmwareUpdate GetUpdateFirmwareCommand(SCPDeviceInfo deviceInfo)
        {
            return new SCPCommandFirmwareUpdate(this, deviceInfo);
        }

        public void Terminate()
        {
            IsInitialized = false;
            serverInfo = null;
        }

        /// <summary>
        /// Sends one request; a form body is sent as application/x-www-form-urlencoded. The result
        /// is SCP_CONNECT_ERROR when no answer came; any answer, error statuses too, is handed back.
        /// </summary>
        internal SCPResult Send(string method, string path, string form, out HttpWebResponse response)
        {
            response = null;
            if (serverInfo == null || string.IsNullOrEmpty(serverInfo.Address))
            {
                return SCPResult.SCP_CONNECT_ERROR;
            }

            try
            {
                UriBuilder uri = new UriBuilder(serverInfo.Https ? "https" : "http", serverInfo.Address, serverInfo.Port, path);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri.Uri);
                request.Method = method;
                request.Timeout = 60000;
                if (serverInfo.MaxConnections > 0)
                {
                    request.ServicePoint.ConnectionLimit = serverInfo.MaxConnections;
                }
                if (!string.IsNullOrEmpty(serverInfo.UserName))
                {
                    request.Credentials = new NetworkCredential(serverInfo.UserName, serverInfo.Password);
                }
                if (form != null)
                {
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(form);
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = body.Length;
                    using (System.IO.Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }

                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e) when (e.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)e.Response;
                }
                return SCPResult.SUCCEED;
            }
            catch (Exception)
            {
                return SCPResult.SCP_CONNECT_ERROR;
            }
        }
    }
}
