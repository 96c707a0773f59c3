using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using DSS.UpdateManagerLibrary;
using Microsoft.Win32;
using Xunit;

namespace Tests.Helpers
{
    /// <summary>
    /// What the update manager (010) needs around it: the registry of the product it serves (its
    /// install path is bin, where the description style sheet lies; individual settings), no modules
    /// left from before, the update manager processes of this session (the home folder) found and
    /// ended, the windows of its screens found and clicked (xdotool), an installer to serve.
    /// </summary>
    public static class UpdateManagerHost
    {
        public static string Bin
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string Exe
        {
            get { return Path.Combine(Bin, "UpdateManager.exe"); }
        }

        public static string FirmwareFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Minoza", "UpdateManager"); }
        }

        public static void Prepare()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
            {
                key.SetValue("ConfigManagementMode", 0);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install"))
            {
                key.SetValue("Path", Bin);
            }
            Clean();
        }

        public static void Clean()
        {
            foreach (string dir in new[] { UpdateManagerCommon.SoftwareUpdataBasePath, FirmwareFolder })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>A client of the update manager, which starts it (-t selfClose) when it is not there.</summary>
        public static UpdateManagerWrapper Client(int selfClose = 30000)
        {
            UpdateManagerWrapper wrapper = new UpdateManagerWrapper();
            Assert.True(wrapper.Initialize(Exe, "100", selfClose), "no update manager to talk to");
            return wrapper;
        }

        /// <summary>The update manager processes of this session.</summary>
        public static List<int> Processes()
        {
            var found = new List<int>();
            string home = "HOME=" + Environment.GetEnvironmentVariable("HOME");
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (int.TryParse(Path.GetFileName(dir), out pid) && pid != Process.GetCurrentProcess().Id)
                {
                    try
                    {
                        if (File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("UpdateManager.exe")
                            && File.ReadAllText(Path.Combine(dir, "environ")).Split('\0').Contains(home))
                        {
                            found.Add(pid);
                        }
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
            return found;
        }

        /// <summary>Asks the update manager to end through its ExitReceiver, as another program does.</summary>
        public static bool RequestExit()
        {
            Type receiver = typeof(UpdateManager.HiddenForm).Assembly.GetType("UpdateManager.ExitReceiver");
            return (bool)receiver.GetMethod("RequestExit", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        /// <summary>Ends what is left of the session's update managers.</summary>
        public static void EndAll()
        {
            if (Processes().Count > 0)
            {
                RequestExit();
                WaitFor(() => Processes().Count == 0, 10);
            }
            foreach (int pid in Processes())
            {
                Process.GetProcessById(pid).Kill();
            }
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (Holds(condition))
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return condition();
        }

        /// <summary>A file the manager's process is still writing (the recorder's device file) is read again at the next look.</summary>
        static bool Holds(Func<bool> condition)
        {
            try
            {
                return condition();
            }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException)
            {
                return false;
            }
        }

        static string XDoTool(string arguments)
        {
            return Run("xdotool", arguments);
        }

        static string Run(string program, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// Whether a window (or control) of that text is on the display: mapped, since a closed window
        /// can stay behind unmapped with its buttons' names (the test process keeps a DORVETRO
        /// Express message box so), and a click on where it would be lands on what is shown there.
        /// </summary>
        public static bool Shown(string text)
        {
            return XDoTool("search --onlyvisible --name \"^" + text + "$\"").Length > 0;
        }

        /// <summary>
        /// Clicks the button of that text in the window that shows the other text, once it is shown:
        /// the other tests' boxes on the display (an OK, a Yes) are left alone.
        /// </summary>
        public static void Click(string text, string window)
        {
            string button = null;
            Assert.True(WaitFor(() => (button = Within(window, text)) != null, 30), text + " is not shown in the window of " + window);
            XDoTool("mousemove --window " + button + " 5 5 click 1");
        }

        /// <summary>The control of that text in a top-level window (xwininfo's tree of the display) that also shows the other text.</summary>
        static string Within(string window, string text)
        {
            var tops = new List<List<Match>>();
            foreach (string line in Run("xwininfo", "-root -tree").Split('\n'))
            {
                Match m = Regex.Match(line, "^( +)(0x[0-9a-f]+) (?:\"(.*)\"|\\(has no name\\)): \\(");
                if (m.Success)
                {
                    if (tops.Count == 0 || m.Groups[1].Length <= tops[0][0].Groups[1].Length)
                    {
                        tops.Add(new List<Match>());
                    }
                    tops[tops.Count - 1].Add(m);
                }
            }
            return tops.Where(top => top.Any(m => m.Groups[3].Value == window))
                .SelectMany(top => top).Where(m => m.Groups[3].Value == text).Select(m => m.Groups[2].Value).FirstOrDefault();
        }

        /// <summary>A program that writes the arguments it was started with (one a line) to a file.</summary>
        public static byte[] Installer(string argumentsFile)
        {
            string exe = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe");
            CompilerResults result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
                "class Setup { static void Main(string[] args) { System.IO.File.WriteAllLines(@\"" + argumentsFile + "\", args); } }");
            Assert.Empty(result.Errors);
            byte[] bytes = File.ReadAllBytes(exe);
            File.Delete(exe);
            return bytes;
        }

        public static string Md5(byte[] content)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(content)).Replace("-", "");
            }
        }

        /// <summary>
        /// An update-info file of one package with one module (root software_update: the files lie
        /// under the package's base URL; firmware_update: under the module's site for each region).
        /// </summary>
        public static string UpdateInfo(string root, string url, string package, string module, string version, string fileName, byte[] file, string description)
        {
            string sites = root == "firmware_update" ? "<site region=\"U\">" + url + "</site><site region=\"E\">" + url + "</site><site region=\"G\">" + url + "</site>" : "";
            return "<" + root + "><package name=\"" + package + "\" base_url=\"" + url + "\"><module name=\"" + module + "\" version=\"" + version + "\" type=\"exe\">"
                + sites + "<regtime>20240101T120000</regtime><description>" + description + "</description><filename>" + fileName + "</filename>"
                + "<filesize>" + file.Length + "</filesize><extname></extname><hash>" + Md5(file) + "</hash></module></package></" + root + ">";
        }
    }
}
