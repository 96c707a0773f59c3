using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using DSS.UpdateManagerLibrary;
using Microsoft.Win32;
using Xunit;

namespace Tests.Helpers
{
    /// <summary>
    /// Runs the licence-account service (bin/UAService.exe) under mono-service as README starts it,
    /// in the foreground, with Mono's event log in a folder of its own, the licence manager (LM) it
    /// reports to at 127.0.0.1:LMPort and its own LM-query port Port. Requests reach it as the
    /// modules send them: the XML of 041's ModuleXMLMethod over the pipe "UAService".
    /// </summary>
    public sealed class UAServiceHost : IDisposable
    {
        public const string UAServiceKey = @"SOFTWARE\Minoza\ODMSR6\UAService";

        public const string LockFile = "/tmp/UAService.exe.lock";

        readonly Process process;

        readonly string eventLogFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public int LMPort { get; } = LocalServer.FreePort();

        public int Port { get; } = LocalServer.FreePort();

        public UAServiceHost()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UAServiceKey))
            {
                key.SetValue("ServerName", "127.0.0.1");
                key.SetValue("ServerPort", LMPort);
                key.SetValue("IPAddress", "127.0.0.1");
                key.SetValue("Port", Port);
            }
            ProcessStartInfo info = new ProcessStartInfo("mono-service", "--no-daemon -d:" + WirelessDownloaderHost.RepoBin + " UAService.exe") { UseShellExecute = false };
            info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLogFolder;
            process = Process.Start(info);
            WaitForEventLog("UAService Start");
            WaitUntilStoppable(process);
        }

        /// <summary>
        /// Waits until mono-service catches the stop signal (SIGTERM), which it does only after the service's
        /// OnStart has returned: sent before, the signal ends it at once, its lock file left behind.
        /// </summary>
        public static void WaitUntilStoppable(Process service)
        {
            for (int i = 0; i < 300 && (Convert.ToUInt64(File.ReadLines("/proc/" + service.Id + "/status").First(l => l.StartsWith("SigCgt:")).Substring(7).Trim(), 16) & 0x4000) == 0; i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The LM stand-in (bin/LicenseManager.exe) on LMPort or the port given.
        /// </summary>
        public LocalServer StartLicenseManager(int port = 0)
        {
            return new LocalServer("mono", p => Path.Combine(WirelessDownloaderHost.RepoBin, "LicenseManager.exe") + " " + p, (port != 0) ? port : LMPort);
        }

        /// <summary>
        /// The service's event-log entries, oldest first.
        /// </summary>
        public string EventLog
        {
            get
            {
                string folder = Path.Combine(eventLogFolder, "Application");
                return !Directory.Exists(folder) ? "" : string.Join("\n", Directory.GetFiles(folder, "*.log")
                    .OrderBy(file => int.Parse(Path.GetFileNameWithoutExtension(file))).Select(file => File.ReadAllText(file).TrimEnd('\0')));
            }
        }

        public void WaitForEventLog(string text, int count = 1)
        {
            for (int i = 0; EventLog.Split(new[] { text }, StringSplitOptions.None).Length <= count; i++)
            {
                Assert.True(i < 300 && !process.HasExited, "not in the event log: " + text + "\n" + EventLog);
                Thread.Sleep(100);
            }
        }

        public static string AccountRequest(string name, string account, string module)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><ua_service revision=\"0001\"><request name=\"" + name + "\"/><data><acc><name>"
                + account + "</name><module>" + module + "</module></acc></data></ua_service>";
        }

        public static string LMRequest(string name, string address, int port)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><ua_service revision=\"0001\"><request name=\"" + name + "\"/><data><lm><address>"
                + address + "</address><port>" + port + "</port></lm></data></ua_service>";
        }

        /// <summary>
        /// Writes a request to the service's pipe and gives its answer (null: none); with answer
        /// false it does not wait for one.
        /// </summary>
        public static string Request(string request, bool answer = true)
        {
            NamedPipeMethod pipe = new NamedPipeMethod();
            for (int i = 0; !pipe.ConnectTo("UAService"); i++)
            {
                Assert.True(i < 100, "no pipe UAService");
                Thread.Sleep(100);
            }
            Assert.True(pipe.Write(request));
            string response = answer ? pipe.Read() : null;
            pipe.Close();
            return response;
        }

        /// <summary>
        /// Asks the service about an account as the LM does (query_reg_account) and gives the answer.
        /// </summary>
        public string Query(string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + Port + "/");
            request.Method = "POST";
            request.ServicePoint.Expect100Continue = false;
            request.KeepAlive = false;
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        public string QueryAccount(string account, string module)
        {
            return Query("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><dss_service revision=\"0001\"><request name=\"query_reg_account\"/><data><acc><name>"
                + account + "</name><module>" + module + "</module><status>01</status></acc></data></dss_service>");
        }

        /// <summary>
        /// Ends the service as mono-service is told to (SIGTERM) and waits until it has stopped.
        /// </summary>
        public void Dispose()
        {
            using (Process kill = Process.Start("kill", process.Id.ToString()))
            {
                kill.WaitForExit();
            }
            if (!process.WaitForExit(30000))
            {
                process.Kill();
            }
            process.Dispose();
        }
    }
}
