using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DSS.WCSCommunicator;
using Microsoft.Win32;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Xunit;

namespace Tests.Helpers
{
    /// <summary>
    /// Runs Wireless Downloader (029) as it starts itself, with the WCS core it hosts listening on a
    /// test port over HTTPS, and its command plug-ins found in bin/plugins through the install path
    /// in the registry. It exits through its ExitReceiver window, as another program tells it to.
    /// </summary>
    public static class WirelessDownloaderHost
    {
        public const int Port = 18443;

        public const string WDKey = @"Software\Minoza\ODMSR8\WirelessDownloader";

        static bool certificateMade;

        public static string RepoBin
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin")); }
        }

        public static Type ProgramType
        {
            get { return typeof(Minoza.Audio.WD.WDMain).Assembly.GetType("Minoza.Audio.WD.Program"); }
        }

        /// <summary>
        /// The registry Wireless Downloader reads (port, install path, individual configuration)
        /// and the port's HTTPS certificate.
        /// </summary>
        public static void Prepare()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(WDKey))
            {
                key.SetValue("Port", Port);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(WDKey + @"\Install"))
            {
                key.SetValue("Path", RepoBin);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\ODMSR8\Install"))
            {
                key.SetValue("ConfigManagementMode", 0);
            }
            if (!certificateMade)
            {
                string script = Path.GetFullPath(Path.Combine(RepoBin, "..", "build", "WirelessDownloader", "https-cert.sh"));
                using (Process p = Process.Start(new ProcessStartInfo("bash", script + " " + Port) { UseShellExecute = false }))
                {
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                }
                certificateMade = true;
            }
        }

        /// <summary>
        /// Writes Wireless Downloader's Settings.json (through the core's SettingsFile) before a start.
        /// </summary>
        public static void WriteSettings(bool backup, string backupPath, bool autoPurge, int autoPurgeDays)
        {
            SettingsFile settings = new SettingsFile(ModuleType.WD);
            settings.EnableBackup = backup;
            settings.BackupMode = BackupMode.Day;
            settings.BackupPath = backupPath;
            settings.EnableAutoPurge = autoPurge;
            settings.AutoPurgeDays = autoPurgeDays;
            settings.WriteSettingsFile();
        }

        public static WCSResult GetWCSStatus()
        {
            return new WCSCommunicatorMain("localhost", Port).ExecuteGetWCSStatus(new CommandGetWCSStatus());
        }

        /// <summary>
        /// Starts Wireless Downloader's Main in an application domain of its own (a fresh WinForms
        /// and WCS core, as in a process of its own), waits until the core answers, runs the action,
        /// then sends the exit message and waits for Main to return.
        /// </summary>
        public static void Run(Action whileRunning)
        {
            Prepare();
            AppDomain domain = AppDomain.CreateDomain("WirelessDownloader", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Launcher program = (Launcher)domain.CreateInstanceAndUnwrap(typeof(Launcher).Assembly.FullName, typeof(Launcher).FullName);
                program.Start();
                bool exited = false;
                try
                {
                    for (int i = 0; GetWCSStatus() != WCSResult.SUCCESS; i++)
                    {
                        Assert.True(i < 60 && !program.WaitForExit(0), "Wireless Downloader does not answer");
                        Thread.Sleep(500);
                    }
                    whileRunning();
                }
                finally
                {
                    program.SendExitMessage();
                    exited = program.WaitForExit(30000);
                }
                Assert.True(exited, "Wireless Downloader did not exit");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs a test's code in an application domain of its own, where Wireless Downloader's
        /// WinForms and core state are fresh and stay; what the code leaves in the domain's data
        /// under "result" is handed back.
        /// </summary>
        public static object InOwnDomain(CrossAppDomainDelegate test)
        {
            Prepare();
            AppDomain domain = AppDomain.CreateDomain("WirelessDownloader", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(test);
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs Main on an STA thread of its application domain and posts it the exit message.
        /// </summary>
        public class Launcher : MarshalByRefObject
        {
            Thread main;

            public void Start()
            {
                main = new Thread(() => MessageBoxes.RunMain(ProgramType));
                main.SetApartmentState(ApartmentState.STA);
                main.Start();
            }

            public bool WaitForExit(int milliseconds)
            {
                return main.Join(milliseconds);
            }

            /// <summary>
            /// Posts WM 0x0411 to the ExitReceiver window of the program.
            /// </summary>
            public void SendExitMessage()
            {
                Assembly forms = typeof(Form).Assembly;
                Type hwnd = forms.GetType("System.Windows.Forms.Hwnd");
                Hashtable windows = (Hashtable)hwnd.GetField("windows", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                IntPtr receiver = IntPtr.Zero;
                lock (windows)
                {
                    foreach (object window in windows.Values)
                    {
                        IntPtr handle = (IntPtr)hwnd.GetProperty("Handle").GetValue(window);
                        NativeWindow native = NativeWindow.FromHandle(handle);
                        if (native != null && native.GetType().Name == "ExitReceiver")
                        {
                            receiver = handle;
                        }
                    }
                }
                Type msg = forms.GetType("System.Windows.Forms.Msg");
                MethodInfo post = forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public,
                    null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
                post.Invoke(null, new object[] { receiver, Enum.ToObject(msg, 0x0411), IntPtr.Zero, IntPtr.Zero });
            }
        }

        /// <summary>
        /// Posts a JSON request to the core as it comes over the wire; gives the HTTP status and
        /// the body.
        /// </summary>
        public static string Post(string json, out HttpStatusCode status, out string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://localhost:" + Port + "/WCS");
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes(json);
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("ISO-8859-1")))
            {
                status = response.StatusCode;
                contentType = response.ContentType;
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A request as a recorder sends it.
        /// </summary>
        public static string Request(string method, string paramsJson)
        {
            return "{\"olywcsrpc\":\"1.0\",\"sender\":{\"modelname\":\"DS-A700\",\"serialno\":\"000123\"},\"method\":\"" + method
                + "\",\"params\":" + paramsJson + ",\"id\":\"test-1\"}";
        }
    }
}
