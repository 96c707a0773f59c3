/*
 * Runs RSCommunicator against HTTP servers hosted inside the test. Server takes a free loopback
 * port and listens under /RepositoryService/ on it. A background thread serves each request: it
 * parses the XML body, records the command attribute and writes back the handler's reply. The
 * tests check each call's RSResult and the exact sequence of commands each server received,
 * including a redirect from one server to another and a closed port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using SOLLATRA.RepositoryServiceCommunicator;
using Xunit;

namespace Tests
{
    /// <summary>060: RSCommunicator sends its XML commands to a repository server on this machine.</summary>
    public class RSCommunicatorTests
    {
        /// <summary>
        /// A repository server for the test: it keeps the profiles written to it and answers each
        /// command through the given handler.
        /// </summary>
        sealed class Server : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly int Port;
            /// <summary>
            /// Commands are kept in the order they arrive. They are added on the listener thread
            /// under a lock.
            /// </summary>
            public readonly List<string> Commands = new List<string>();

            public Server(Func<string, XmlDocument, string> answer)
            {
                // Binding port 0 lets the system pick a free port. The probe is stopped so that
                // HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add("http://localhost:" + Port + "/RepositoryService/");
                listener.Start();
                // A background thread does not keep the test process alive after the tests end.
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context;
                        // GetContext throws once Dispose closes the listener, and the thread then
                        // returns.
                        try { context = listener.GetContext(); } catch (Exception) { return; }
                        var request = new XmlDocument();
                        using (var reader = new StreamReader(context.Request.InputStream))
                        {
                            request.LoadXml(reader.ReadToEnd());
                        }
                        string command = request.SelectSingleNode("repo_service/request/@command").Value;
                        lock (Commands) Commands.Add(command);
                        byte[] body = Encoding.UTF8.GetBytes(answer(command, request));
                        context.Response.ContentType = "text/xml";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Builds a reply document. For example, Response("get_rs_state", 0) yields a result of
            /// 0 and an empty data element. In these tests a result of 0 gives Success and any
            /// other value gives Error.
            /// </summary>
            public static string Response(string command, int result, string data = "")
            {
                return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><repo_service><response command=\"" + command +
                    "\" version=\"1\"/><result>" + result + "</result><data>" + data + "</data></repo_service>";
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        [Fact]
        public void ProfileIsWrittenToTheServerAndReadBack()
        {
            // Keeps the profiles written to the server, keyed by the target name.
            var profiles = new Dictionary<string, string>();
            using (var server = new Server((command, request) =>
            {
                // The ?. operator leaves target null for commands that carry no target, such as
                // get_rs_state.
                string target = request.SelectSingleNode("repo_service/data/target")?.InnerText;
                switch (command)
                {
                    case "get_rs_state":
                        return Server.Response(command, 0);
                    case "write_user_profile":
                        profiles[target] = request.SelectSingleNode("repo_service/data/profile").InnerText;
                        return Server.Response(command, 0);
                    case "read_user_profile":
                        // A profile the server never received is answered with 404.
                        return profiles.ContainsKey(target)
                            ? Server.Response(command, 0, "<profile>" + profiles[target] + "</profile><lockid>L1</lockid>")
                            : Server.Response(command, 404);
                    default:
                        // Any other command, such as set_updater_repository, gets result 1.
                        return Server.Response(command, 1);
                }
            }))
            {
                var rs = new RSCommunicator("localhost", server.Port);
                Assert.Equal(RSResult.Success, rs.CheckServiceState());

                string local = Path.GetTempFileName(), downloaded = Path.GetTempFileName();
                File.WriteAllText(local, "<Profile version=\"7.0.0.0\"><Name>Author1</Name></Profile>");
                Assert.Equal(RSResult.Success, rs.WriteUserProfile("Author1", local, null));
                // The communicator sends the file's bytes as Base64, and the server stores that
                // text unchanged.
                Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(local)), profiles["Author1"]);

                // The reply carries the profile and a lock id. The downloaded file must equal the
                // local file, so the profile is decoded on the way back.
                Assert.Equal(RSResult.Success, rs.ReadUserProfile("Author1", downloaded));
                Assert.Equal(File.ReadAllText(local), File.ReadAllText(downloaded));

                Assert.Equal(RSResult.Error, rs.SetUpdaterFullPath(@"\\server\updater"));
                // Each call sends exactly one command, in the order the calls were made.
                Assert.Equal(new[] { "get_rs_state", "write_user_profile", "read_user_profile", "set_updater_repository" }, server.Commands);
            }
        }

        [Fact]
        public void ReadingAProfileTheServerDoesNotHoldIsAnError()
        {
            // Every command succeeds except read_user_profile, which answers 404.
            using (var server = new Server((command, request) => Server.Response(command, command == "read_user_profile" ? 404 : 0)))
            {
                string downloaded = Path.GetTempFileName();
                Assert.Equal(RSResult.Error, new RSCommunicator("localhost", server.Port).ReadUserProfile("Author2", downloaded));
                // Reading a profile sends only read_user_profile, with no state check before it.
                Assert.Equal(new[] { "read_user_profile" }, server.Commands);
            }
        }

        [Fact]
        public void RedirectedCommandGoesToTheNewServerAndAnUnreachableServerIsAnError()
        {
            using (var target = new Server((command, request) => Server.Response(command, 0)))
            using (var redirecting = new Server((command, request) =>
                Server.Response("redirect_rs", 0, "<address>localhost</address><port>" + target.Port + "</port>")))
            {
                // After the redirect, the same get_rs_state is sent to the target server, so each
                // server receives it once.
                Assert.Equal(RSResult.Success, new RSCommunicator("localhost", redirecting.Port).CheckServiceState());
                Assert.Equal(new[] { "get_rs_state" }, redirecting.Commands);
                Assert.Equal(new[] { "get_rs_state" }, target.Commands);

                // The port is saved before the listener closes. A connection to the closed port
                // returns Error instead of throwing.
                int closed = target.Port;
                target.Dispose();
                Assert.Equal(RSResult.Error, new RSCommunicator("localhost", closed).CheckServiceState());
            }
        }
    }
}
