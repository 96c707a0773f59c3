using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SCPClient
{
    /// <summary>
    /// Connection to the administration server's client API: each call is a form POST to
    /// the API path under the server's base address, answered with a JSON object. Login
    /// (/user/login) takes the client's login and password for a user; the token it answers
    /// goes with each later call.
    /// </summary>
    public class ApiConnection
    {
        private readonly string apiBaseUri;

        /// <summary>The user the calls are made for.</summary>
        public string Username { get; set; }

        /// <summary>True from a login the server took while the server answers.</summary>
        public bool Connected { get; private set; }

        /// <summary>The version of the server's API, as the login answers it.</summary>
        public Version ApiLevel { get; private set; }

        private string token;

        public ApiConnection(string serverBaseUri, string apiPath)
        {
            this.apiBaseUri = serverBaseUri.TrimEnd('/') + apiPath;
        }

        /// <summary>
        /// Logs the user in with the client's login and password. False when the server refuses
        /// them; a server that does not answer throws WebException.
        /// </summary>
        public bool Login(string user, string login, string password, int timeout)
        {
            JObject answer = this.Call("/user/login", new NameValueCollection
            {
                { "username", user },
                { "login", login },
                { "password", password }
            }, timeout);
            if (answer["success"].Type != JTokenType.Boolean || !(bool)answer["success"])
            {
                return false;
            }
            this.token = (string)answer["data"]["token"];
            this.ApiLevel = new Version((string)answer["data"]["api_version"]);
            this.Username = user;
            this.Connected = true;
            return true;
        }

        /// <summary>Posts the values to the API path and returns the server's JSON answer.</summary>
        public JObject Call(string path, NameValueCollection values, int timeout)
        {
            using (TimedWebClient client = new TimedWebClient(timeout))
            {
                try
                {
                    if (this.token != null)
                    {
                        values = new NameValueCollection(values) { { "token", this.token } };
                    }
                    byte[] answer = client.UploadValues(this.apiBaseUri + path, "POST", values);
                    this.Connected = this.token != null;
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
