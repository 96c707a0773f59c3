using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SCPClient
{
    /// <summary>
    /// Connection to the administration server's client API: each call is a form POST to
    /// the API path under the server's base address, answered with a JSON object.
    /// </summary>
    public class ApiConnection
    {
        private readonly string apiBaseUri;

        /// <summary>The user the calls are made for.</summary>
        public string Username { get; set; }

        /// <summary>True while the server answers.</summary>
        public bool Connected { get; private set; }

        public ApiConnection(string serverBaseUri, string apiPath)
        {
            this.apiBaseUri = serverBaseUri.TrimEnd('/') + apiPath;
            this.Connected = !String.IsNullOrEmpty(serverBaseUri);
        }

        /// <summary>Posts the values to the API path and returns the server's JSON answer.</summary>
        public JObject Call(string path, NameValueCollection values, int timeout)
        {
            using (TimedWebClient client = new TimedWebClient(timeout))
            {
                try
                {
                    byte[] answer = client.UploadValues(this.apiBaseUri + path, "POST", values);
                    this.Connected = true;
                    return JObject.Parse(Encoding.UTF8.GetString(answer));
                }
                catch (WebException)
                {
                    this.Connected = false;
                    throw;
                }
            }
        }

        private class TimedWebClient : WebClient
        {
            private readonly int timeout;

            public TimedWebClient(int timeout)
            {
                this.timeout = timeout;
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                request.Timeout = this.timeout;
                return request;
            }
        }
    }
}
