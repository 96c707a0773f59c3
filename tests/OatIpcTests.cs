/*
 * Sends requests from this domain to an IPC server running in a second application domain and
 * checks what comes back. A Server proxy is created in that domain and its Start attaches handlers
 * that log every request to a shared list. The request handler answers success only for
 * profile-get requests, and the license handler always answers trial OK. The test then sends
 * requests through an OATCommunicator over an IpcConnector, and reads the server's log across the
 * domain boundary after the connector is disposed. Start must run before the first request is
 * sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DraneNo;
using SOLLATRA.VelvodorOatCommunicator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 043 ElroTia + 032: a request of the client (OATCommunicator over IpcConnector) reaches the
    /// IPC server (VelvodorOatCommunicator) of this session, and its response comes back.
    /// </summary>
    public class OatIpcTests
    {
        /// <summary>
        /// The server side, in an application domain of its own: Mono names every IPC channel
        /// "unix", so a process registers either the server's channel or the client's.
        /// </summary>
        public class Server : MarshalByRefObject
        {
            /// <summary>
            /// Filled by both handlers in arrival order. Each entry joins the request type, the
            /// login ID and, for profile requests, the profile path with single spaces, and the
            /// test compares these strings exactly.
            /// </summary>
            readonly List<string> seen = new List<string>();

            public void Start()
            {
                var server = new ElroTia.VelvodorOatCommunicator();
                server.OnRequestNotify += e =>
                {
                    seen.Add(e.RequestType + " " + e.LoginID + " " + e.ProfileFilePath);
                    // Any request type other than profile get gets E_OC_FILE_SAVE, which is how
                    // the push of the config file below comes back as a file-save error.
                    return e.RequestType == ElroTia.ocRequestType.OC_REQUEST_TYPE_PROFILE_GET
                        ? ElroTia.ocResultCode.S_OC_SUCCESS : ElroTia.ocResultCode.E_OC_FILE_SAVE;
                };
                server.OnLicenseRequestNotify += (ElroTia.LicenseRequestEventArgs e, out ElroTia.ocLicenseManagementResultCode license) =>
                {
                    seen.Add(e.LicenseRequestType + " " + e.LoginID);
                    license = ElroTia.ocLicenseManagementResultCode.OC_LICENSE_RESULT_TRIAL_OK;
                    return ElroTia.ocResultCode.S_OC_SUCCESS;
                };
            }

            public string[] Seen()
            {
                return seen.ToArray();
            }
        }

        [Fact]
        public void RequestsReachTheServerAndTheirResultsComeBack()
        {
            AppDomain domain = AppDomain.CreateDomain("OatServer", null, AppDomain.CurrentDomain.SetupInformation);
            // Server derives from MarshalByRefObject, so the unwrapped object is a proxy: Start
            // and Seen run inside the OatServer domain, and Seen's array is returned across the
            // boundary.
            var server = (Server)domain.CreateInstanceAndUnwrap(typeof(Server).Assembly.FullName, typeof(Server).FullName);
            server.Start();

            string profile = Path.GetTempFileName();
            using (var connector = new IpcConnector(10000))
            {
                var client = new OATCommunicator(connector);
                Assert.Equal(ocResultCode.OK, client.FetchConfigFile(new OatRequestArgs { LoginID = "author1", ProfileFilePath = profile }));
                Assert.Equal(ocResultCode.E_OC_FILE_SAVE, client.PushConfigFile(new OatRequestArgs { LoginID = "author1", ProfileFilePath = profile }));
                IpcResponse started = client.SendStart(new OatRequestArgs { LoginID = "author2" });
                Assert.Equal(ocResultCode.OK, started.ResultCode);
                Assert.Equal(ocLicenseManagementResultCode.OC_LICENSE_RESULT_TRIAL_OK, started.LicenseResult);

                // Refused before anything is sent.
                Assert.Equal(ocResultCode.InvalidAccount, client.FetchConfigFile(new OatRequestArgs { ProfileFilePath = profile }));
                // Neither refused request reaches the server, so the expected log below holds
                // exactly three entries.
                Assert.Equal(ocResultCode.InvalidProfile, client.FetchConfigFile(new OatRequestArgs { LoginID = "author1", ProfileFilePath = profile + ".missing" }));
            }

            Assert.Equal(new[]
            {
                "OC_REQUEST_TYPE_PROFILE_GET author1 " + profile,
                "OC_REQUEST_TYPE_PROFILE_SAVE author1 " + profile,
                "OC_REQUEST_TYPE_LICENSE_START author2",
            }, server.Seen());
            AppDomain.Unload(domain);
        }
    }
}
