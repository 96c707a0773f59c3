/*
 * Drives the account service as a separate process through UAServiceHost. Each test starts the
 * service, often with a licence manager of the test beside it. It sends XML requests over the
 * service's pipe with Request and checks the XML answer, the event log and the licence manager's
 * query port. Dispose on the host stops the service and removes its lock file, so every test wraps
 * the host in using. StartLicenseManager also returns a disposable, and the nesting means the
 * licence manager is disposed before the service. Log checks go through WaitForEventLog because
 * some entries are written after the answer has arrived.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using DSS.UpdateManagerLibrary;
using Microsoft.Win32;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 061_UAService, the licence-account service (bin/UAService.exe) run by mono-service: the
    /// modules' requests on its pipe, its reports to the licence manager (LM), which always refuses,
    /// the LM's queries, the diagnosis of the accounts, and its event log.
    /// </summary>
    public class UAServiceTests
    {
        [Fact]
        public void StartsUnderMonoServiceAndLogsItsStartAndStop()
        {
            // Constructing the host starts the service, and the lock file must exist while it
            // runs.
            UAServiceHost service = new UAServiceHost();
            Assert.True(File.Exists(UAServiceHost.LockFile));
            service.Dispose();

            // Once Dispose has stopped the service, the lock file must be gone.
            Assert.False(File.Exists(UAServiceHost.LockFile));
            // EndsWith, not Contains: the stop entry must be the last thing logged.
            Assert.EndsWith("UAService Stop", service.EventLog);
        }

        [Fact]
        public void LoginIsAnsweredWithTheRefusalOfTheLicenseManagerAndTheAccountIsKeptForItsQueries()
        {
            using (UAServiceHost service = new UAServiceHost())
            using (service.StartLicenseManager())
            {
                // The timer starts just before the request, so the bound below covers the whole
                // round trip, including the service's call to the licence manager.
                Stopwatch wait = Stopwatch.StartNew();
                string answer = UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_login", "alice", "DM"));

                // the LM's answer, not the one a login gets when none comes within 10 s
                Assert.True(wait.Elapsed < TimeSpan.FromSeconds(8));
                // Result 10 is what this test's licence manager gives. The acc element echoes the
                // name and module of the request.
                Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><ua_service revision=\"0001\"><response name=\"dssp_msg_login\"/>"
                    + "<data><acc><name>alice</name><module>DM</module></acc></data><result>10</result></ua_service>", answer);
                // The status report to the licence manager can land in the log after the answer,
                // so it is waited for rather than read at once.
                service.WaitForEventLog("<module>DM</module><status>01</status>");
                Assert.Contains("UAService Access Check", service.EventLog);
                Assert.Contains("GET_LM_STATE Received", service.EventLog);
                // The report carries the machine name, the loopback address and service.Port, so
                // the expected text is built from the same values.
                Assert.Contains("<acc><name>alice</name><pc>" + Environment.MachineName + "</pc><ip_address>127.0.0.1</ip_address><port>" + service.Port + "</port>",
                    service.EventLog);

                // The licence manager's query for a logged-in account returns its record with
                // status 01 and result 0.
                Assert.Contains("<response name=\"query_reg_account\"/><data><acc><name>alice</name>", service.QueryAccount("alice", "DM"));
                Assert.Contains("<module>DM</module><status>01</status></acc></data><result>0</result>", service.QueryAccount("alice", "DM"));
                // An unknown account, as carol, comes back with an empty name element and no
                // error.
                Assert.Contains("<acc><name></name>", service.QueryAccount("carol", "DM"));
                // A query that is not an account query is refused with HTTP 400. It surfaces here
                // as a WebException whose Response holds the status.
                WebException unreadable = Assert.Throws<WebException>(() => service.Query("<query/>"));
                Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)unreadable.Response).StatusCode);
            }
        }

        /// <summary>
        /// An account name with a character XML escapes (R&amp;D) reaches the licence manager and
        /// comes back in the answer as the module sent it.
        /// </summary>
        [Fact]
        public void LoginOfAnAccountWhoseNameHoldsAnAmpersandIsAnsweredInWellFormedXml()
        {
            using (UAServiceHost service = new UAServiceHost())
            using (service.StartLicenseManager())
            {
                XmlDocument answer = new XmlDocument();
                // The name is sent already escaped as R&amp;D. LoadXml throws if the answer holds
                // a bare ampersand, and InnerText unescapes the name to R&D.
                answer.LoadXml(UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_login", "R&amp;D", "DM")));
                Assert.Equal("R&D", answer.SelectSingleNode("/ua_service/data/acc/name").InnerText);
                Assert.Equal("10", answer.SelectSingleNode("/ua_service/result").InnerText);
            }
        }

        [Fact]
        public void LogoutOfAnUnknownAccountIsAnErrorAndARequestTheServiceDoesNotServeGetsNoAnswer()
        {
            using (UAServiceHost service = new UAServiceHost())
            using (service.StartLicenseManager())
            {
                // Logging out an account that never logged in still gets an answer, with result
                // 00. The failure shows only in the log, and no SEND_REG_ACCOUNT report is made.
                Assert.Contains("<name>bob</name><module>DM</module></acc></data><result>00</result>",
                    UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_logout", "bob", "DM")));
                service.WaitForEventLog("CannotDelAccount (1220)\nbob DM");
                Assert.DoesNotContain("SEND_REG_ACCOUNT", service.EventLog);

                // Called with false because this request gets no answer; the only trace is the log
                // entry waited for below.
                UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_get_info", "bob", "DM"), false);
                service.WaitForEventLog("Receive message error");
            }
        }

        [Fact]
        public void RegUpdateWritesTheLicenseManagerAddressThatTheNextLoginReaches()
        {
            using (UAServiceHost service = new UAServiceHost())
            {
                string login = UAServiceHost.AccountRequest("dssp_msg_login", "alice", "DM");
                // No licence manager is running yet, so this first login gets result 20.
                Assert.Contains("<result>20</result>", UAServiceHost.Request(login));

                // A fresh port the service cannot know yet, so reaching it later proves the
                // registered address is used.
                int port = LocalServer.FreePort();
                using (service.StartLicenseManager(port))
                {
                    // reg_lm echoes the address and port it was given and answers 00.
                    Assert.Contains("<response name=\"dssp_msg_reg_lm\"/><data><lm><address>127.0.0.1</address><port>" + port + "</port></lm></data><result>00</result>",
                        UAServiceHost.Request(UAServiceHost.LMRequest("dssp_msg_reg_lm", "127.0.0.1", port)));
                    // The address is stored under the service's key in HKLM. The port is an
                    // integer value, and UpdateTime is a parseable string from within the last
                    // minute.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UAServiceHost.UAServiceKey))
                    {
                        Assert.Equal("127.0.0.1", key.GetValue("ServerName"));
                        Assert.Equal(port, key.GetValue("ServerPort"));
                        Assert.InRange(DateTime.Parse((string)key.GetValue("UpdateTime")), DateTime.Now.AddMinutes(-1), DateTime.Now);
                    }

                    // The same login as before now reaches the licence manager on the new port and
                    // gets its refusal, 10.
                    Assert.Contains("<result>10</result>", UAServiceHost.Request(login));
                }
            }
        }

        [Fact]
        public void AccessCheckAsksTheLicenseManagerAtTheAddressGiven()
        {
            using (UAServiceHost service = new UAServiceHost())
            using (service.StartLicenseManager())
            {
                // chk_lm to the running licence manager's port answers 00. Sent to a free port
                // with nothing listening, it answers 20.
                Assert.Contains("<response name=\"dssp_msg_chk_lm\"/><data><lm><address>127.0.0.1</address><port>" + service.LMPort + "</port></lm></data><result>00</result>",
                    UAServiceHost.Request(UAServiceHost.LMRequest("dssp_msg_chk_lm", "127.0.0.1", service.LMPort)));
                Assert.Contains("<result>20</result>", UAServiceHost.Request(UAServiceHost.LMRequest("dssp_msg_chk_lm", "127.0.0.1", LocalServer.FreePort())));
            }
        }

        [Fact]
        public void AnAccessCheckWithoutAPortIsAnsweredAsNoAccessAndTheServiceGoesOnServing()
        {
            using (UAServiceHost service = new UAServiceHost())
            using (service.StartLicenseManager())
            {
                // LMRequest takes an int, so the port element is emptied afterwards by text
                // replacement.
                string noPort = UAServiceHost.LMRequest("dssp_msg_chk_lm", "127.0.0.1", 0).Replace("<port>0</port>", "<port></port>");
                Assert.Contains("<result>20</result>", UAServiceHost.Request(noPort));
                // This check succeeds, which shows the service kept serving after the malformed
                // request.
                Assert.Contains("<result>00</result>", UAServiceHost.Request(UAServiceHost.LMRequest("dssp_msg_chk_lm", "127.0.0.1", service.LMPort)));
            }
        }

        [Fact]
        public void ALogoutTheLicenseManagerCanNotBeToldIsReportedAndTriedAgainUntilItAnswers()
        {
            using (UAServiceHost service = new UAServiceHost())
            {
                using (service.StartLicenseManager())
                {
                    // The licence manager lives only for this login, so alice is registered and
                    // then the manager goes away.
                    Assert.Contains("<result>10</result>", UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_login", "alice", "DM")));
                }

                // The logout is still answered 00 at once even though the report cannot be
                // delivered.
                Assert.Contains("<result>00</result>", UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_logout", "alice", "DM")));
                service.WaitForEventLog("LM communication error (127.0.0.1:" + service.LMPort + ")", 2);
                // While the report is pending, alice stays registered.
                Assert.Contains("<name>alice</name>", service.QueryAccount("alice", "DM"));

                // A new licence manager comes up on the same LMPort, and the pending logout,
                // status 10 in the log, now gets through.
                using (service.StartLicenseManager())
                {
                    service.WaitForEventLog("<module>DM</module><status>10</status>");
                    // Polls every 100 ms for up to 50 rounds, about five seconds, until the query
                    // no longer names alice.
                    for (int i = 0; service.QueryAccount("alice", "DM").Contains("<name>alice</name>"); i++)
                    {
                        Assert.True(i < 50, "alice is still logged in");
                        Thread.Sleep(100);
                    }
                }
            }
        }

        [Fact]
        public void DiagnosisLogsOutTheAccountsWhoseModuleDoesNotAnswer()
        {
            using (UAServiceHost service = new UAServiceHost())
            using (service.StartLicenseManager())
            {
                string asked = null;
                // Plays bob's module on the pipe DM_bob: it reads one request and answers get_info
                // with result 01.
                Thread module = new Thread(() =>
                {
                    NamedPipeMethod pipe = new NamedPipeMethod();
                    pipe.CreatePipe("DM_bob");
                    pipe.ConnectOpen();
                    asked = pipe.Read();
                    pipe.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><ua_service revision=\"0001\"><response name=\"dssp_msg_get_info\"/>"
                        + "<data><acc><name>bob</name><module>DM</module></acc></data><result>01</result></ua_service>");
                    pipe.Close();
                }) { IsBackground = true };
                // Started before the logins so the pipe already exists when the service turns to
                // bob. alice has no pipe.
                module.Start();
                UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_login", "alice", "DM"));
                UAServiceHost.Request(UAServiceHost.AccountRequest("dssp_msg_login", "bob", "DM"));

                // Status 10 in the log marks alice being logged out, since no module answered for
                // her.
                service.WaitForEventLog("<module>DM</module><status>10</status>");
                Assert.True(module.Join(10000));
                // The request bob's module received must equal, character for character, the
                // get_info request built for bob.
                Assert.Equal(UAServiceHost.AccountRequest("dssp_msg_get_info", "bob", "DM"), asked);
                // alice is gone, while bob, whose module answered, is still registered.
                Assert.Contains("<acc><name></name>", service.QueryAccount("alice", "DM"));
                Assert.Contains("<acc><name>bob</name>", service.QueryAccount("bob", "DM"));
            }
        }
    }
}
