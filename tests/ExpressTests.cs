using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DSS;
using DSS.App.DORVETROExpress;
using DSS.GUIControlLib;
using Microsoft.Win32;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 058 DORVETRO Express (bin/DORVETROExpress/DORVETROExpress.exe): its result is its exit code. From
    /// its start it checks its licence through the trial licence library, whose stand-in refuses every key; the jobs
    /// behind that check run from there: Main's check of the command line and its window. Each run is
    /// in an application domain of its own, as the program is a process of its own (its end closes the
    /// process's logging; its parameters and settings are static).
    /// </summary>
    [Collection("Registry")]
    public class ExpressTests
    {
        /// <summary>The program in an application domain of its own.</summary>
        public class Run : MarshalByRefObject
        {
            const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            static readonly Type Program = typeof(MainWindow).Assembly.GetType("DSS.App.DORVETROExpress.Program");

            public static T In<T>(Func<Run, T> call)
            {
                AppDomain domain = AppDomain.CreateDomain("Express", null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    return call((Run)domain.CreateInstanceAndUnwrap(typeof(Run).Assembly.FullName, typeof(Run).FullName));
                }
                finally
                {
                    Environment.ExitCode = 0;
                    AppDomain.Unload(domain);
                }
            }

            /// <summary>The command line as ExpressParams has read it (the parameters the run names).</summary>
            void Parameters(ExpressMode mode, string folder, string name, string password)
            {
                object parameters = Activator.CreateInstance(typeof(ExpressParams), true);
                typeof(ExpressParams).GetField("mode", Any).SetValue(parameters, mode);
                typeof(ExpressParams).GetField("targetFolder", Any).SetValue(parameters, folder);
                typeof(ExpressParams).GetField("fileName", Any).SetValue(parameters, name);
                typeof(ExpressParams).GetField("password", Any).SetValue(parameters, password);
                typeof(ExpressParams).GetField("_onlyOneInstance", Any).SetValue(null, parameters);
            }

            /// <summary>
            /// Main's checks behind the licence check, for a run in record or transcription mode: the
            /// parameters' code, else the code of a target file that isn't there, else 0.
            /// </summary>
            public int Check(ExpressMode mode, string folder, string name, string password)
            {
                Parameters(mode, folder, name, password);
                UtilDataManager.CreateInstance(OptionManagement.ModuleType.typeDM, true);
                Program.GetField("execMode", Any).SetValue(null, mode == ExpressMode.STARTUP_MODE_RECORD ? MainWindow.enumExecMode.RecordingMode : MainWindow.enumExecMode.TranscriptionMode);
                int code = (int)Program.GetMethod("CheckParameter", Any).Invoke(null, null);
                string filePath = (string)Program.GetField("filePath", Any).GetValue(null);
                if (code == 0 && mode == ExpressMode.STARTUP_MODE_TRANSCRIPTION && !(bool)Program.GetMethod("IsFileExist", Any).Invoke(null, new object[] { filePath }))
                {
                    code = (int)EXITCODE.EXITCODE_TARGET_FILE_NOT_FOUND;
                }
                return code;
            }

            /// <summary>
            /// Main's run of its window for the file in the mode, with the run's parameters: each half
            /// second the window's play operation gets a step (its state and position noted before),
            /// until the step closes the window; last the exit code.
            /// </summary>
            List<string> Window(ExpressMode mode, string folder, string name, string file, Func<PlayButtonEventOperation, int, bool> step)
            {
                var seen = new List<string>();
                var thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        Parameters(mode, folder, name, "");
                        UtilDataManager.CreateInstance(mode == ExpressMode.STARTUP_MODE_RECORD ? OptionManagement.ModuleType.typeDM : OptionManagement.ModuleType.typeTM, true);
                        DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
                        MainWindow.enumExecMode execMode = mode == ExpressMode.STARTUP_MODE_RECORD ? MainWindow.enumExecMode.RecordingMode : MainWindow.enumExecMode.PlaybackOnlyMode;
                        Program.GetField("execMode", Any).SetValue(null, execMode);
                        Program.GetField("filePath", Any).SetValue(null, file);
                        seen.Add("checked " + Program.GetMethod("CheckParameter", Any).Invoke(null, null));
                        MainWindow window = new MainWindow();
                        seen.Add("initialized " + window.Initialize((string)Program.GetField("filePath", Any).GetValue(null), execMode));
                        int tick = 0;
                        var timer = new Timer { Interval = 500 };
                        timer.Tick += (sender, e) =>
                        {
                            Form bar = null;
                            foreach (Form form in Application.OpenForms)
                            {
                                bar = (form is PlaybackControlWindow || form is TranscribeBar) ? form : bar;
                            }
                            if (bar != null)
                            {
                                PlayButtonEventOperation operation = (bar as PlaybackControlWindow)?.PlayButtonEventOperation ?? ((TranscribeBar)bar).PlayButtonEventOperation;
                                // The player's state by its value (the player names a state more than one way)
                                string state = operation.State == DSS.PlayerLib.PlayerState.Play ? "playing" : operation.State == DSS.PlayerLib.PlayerState.Record ? "recording" : operation.State == DSS.PlayerLib.PlayerState.STOP ? "stopped" : "waiting";
                                seen.Add(state + " " + operation.ButtonInterface.PlayPosition);
                                if (step(operation, ++tick) || tick > 60)
                                {
                                    bar.Close();
                                }
                            }
                        };
                        timer.Start();
                        window.Visible = false;
                        Application.Run(window);
                        timer.Stop();
                        seen.Add("exit code " + Environment.ExitCode);
                    }
                    catch (Exception ex)
                    {
                        seen.Add(ex.ToString());
                    }
                });
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                thread.Join();
                return seen;
            }

            /// <summary>Play only: the window plays the file; it is closed once stopped at the end.</summary>
            public List<string> PlayOnly(string file)
            {
                return Window(ExpressMode.STARTUP_MODE_PLAY_ONLY, "", "", file, (operation, tick) => operation.State == DSS.PlayerLib.PlayerState.STOP);
            }

            /// <summary>
            /// Record: the recording bar records at its record button, stops at it two seconds later and is
            /// closed.
            /// </summary>
            public List<string> Record(string folder, string name)
            {
                int recorded = 0;
                return Window(ExpressMode.STARTUP_MODE_RECORD, folder, name, "", (operation, tick) =>
                {
                    ImageButton record = (ImageButton)typeof(ControlPanel).GetField("recordButton", Any).GetValue(operation.ButtonInterface);
                    if (operation.State == DSS.PlayerLib.PlayerState.STOP && recorded == 0)
                    {
                        DictationModuleHost.ClickButton(record);
                    }
                    else if (operation.State == DSS.PlayerLib.PlayerState.Record && ++recorded == 4)
                    {
                        DictationModuleHost.ClickButton(record);
                    }
                    return operation.State == DSS.PlayerLib.PlayerState.STOP && recorded >= 4;
                });
            }
        }

        /// <summary>
        /// A start without licence, as a process from its own folder (bin/DORVETROExpress), whose texts
        /// (007 reads them beside the program) title its box with its name (4562, which the dictation
        /// module reads as a mark folder's name); the box's OK ends it with the code. On the
        /// transcription module's settings made anew, as the end of Main writes the main window's
        /// settings back (another test's settings file need not hold them).
        /// </summary>
        [Fact]
        public void StartEndsNotLicensedWithItsMessage()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\ODMSR7", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\DORVETROExpress2", false);

            int code = Installed("Transcription Module", () =>
            {
                string exe = Path.Combine(WirelessDownloaderHost.RepoBin, "DORVETROExpress", "DORVETROExpress.exe");
                using (Process express = Process.Start(new ProcessStartInfo("mono", exe + " /mode=rec /target_folder=/tmp /file_name=DS0001.DS2") { UseShellExecute = false }))
                {
                    UpdateManagerHost.Click("OK", "DORVETRO Express");
                    Assert.True(express.WaitForExit(30000), "Express did not end");
                    return express.ExitCode;
                }
            });

            Assert.Equal((int)EXITCODE.EXITCODE_NOT_LICENSED, code);
        }

        [Fact]
        public void BadCommandLineEndsWithItsParameterCode()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);

            Assert.Equal((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_4, Run.In(run => run.Check(ExpressMode.STARTUP_MODE_RECORD, folder, "DS0001.mp4", "")));
            Assert.Equal((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_3, Run.In(run => run.Check(ExpressMode.STARTUP_MODE_RECORD, folder, "DS0001.$dss", "")));
            Assert.Equal((int)EXITCODE.EXITCODE_INVALID_COMMANDLINE_PARAMETER_5, Run.In(run => run.Check(ExpressMode.STARTUP_MODE_RECORD, folder, "DS|0001.DS2", "")));
            Assert.Equal((int)EXITCODE.EXITCODE_TARGET_FILE_NOT_FOUND, Run.In(run => run.Check(ExpressMode.STARTUP_MODE_TRANSCRIPTION, folder, "DS0001.DS2", "")));
            Assert.Equal(0, Run.In(run => run.Check(ExpressMode.STARTUP_MODE_RECORD, folder, "DS0001.DS2", "")));
        }

        /// <summary>
        /// Record: the dictation module's settings (its install folder holds the defaults), the PC's
        /// microphone and speaker those of a connected recorder (stubs/AudioProc); the target folder is
        /// the module's Recording Tray.
        /// </summary>
        [Fact]
        public void RecordRecordsANewDictationIntoTheTargetFolderAndEndsWell()
        {
            string root = Recorder("<Speaker>PC Speaker</Speaker><Microphone>PC Microphone</Microphone>");
            string tray = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Dictation", "RecordingTray");
            string name = "EX" + DateTime.Now.Ticks + ".DS2";
            Directory.CreateDirectory(tray);
            try
            {
                List<string> seen = Installed("Dictation Module", () => Run.In(run => run.Record(tray, name)));

                Assert.Equal(new[] { "checked 0", "initialized 0" }, seen.GetRange(0, 2));
                Assert.Contains(seen, line => line.StartsWith("recording ") && line != "recording 0");
                Assert.Equal("exit code 0", seen[seen.Count - 1]);
                Assert.True(new FileInfo(Path.Combine(tray, name)).Length > 0);
            }
            finally
            {
                File.Delete(Path.Combine(tray, name));
                File.Delete(Path.Combine(tray, name + ".xml"));
                Disconnect(root);
            }
        }

        /// <summary>
        /// Runs with the module installed standalone in this folder (which holds the default
        /// settings), on new user settings, then puts the settings and the registry back as they were: the values set are restored and the keys
        /// made are deleted (Mono's registry keeps a process's handlers of a key that another deletes).
        /// </summary>
        internal static T Installed<T>(string module, Func<T> run)
        {
            string[] keys = { @"SOFTWARE\Minoza\ODMSR8", @"SOFTWARE\Minoza\ODMSR8\Install", @"SOFTWARE\Minoza\ODMSR8\" + module, @"SOFTWARE\Minoza\ODMSR8\" + module + @"\Install" };
            string[][] values =
            {
                new[] { keys[1], "InstallMode", "0" },
                new[] { keys[1], "ConfigManagementMode", "0" },
                new[] { keys[1], "Language", "ENU" },
                new[] { keys[3], "Path", AppDomain.CurrentDomain.BaseDirectory },
            };
            var existed = new bool[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keys[i]))
                {
                    existed[i] = key != null;
                }
            }
            var before = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(values[i][0]))
                {
                    before[i] = key.GetValue(values[i][1]);
                    key.SetValue(values[i][1], values[i][2]);
                    key.Flush();
                }
            }
            // The program makes the user's settings anew from the defaults (other tests leave settings
            // files of their own there).
            string profiles = OptionManagement.OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM").TrimEnd('/', '\\');
            if (Directory.Exists(profiles))
            {
                Directory.Move(profiles, profiles + ".aside");
            }
            try
            {
                return run();
            }
            finally
            {
                if (Directory.Exists(profiles))
                {
                    Directory.Delete(profiles, true);
                }
                if (Directory.Exists(profiles + ".aside"))
                {
                    Directory.Move(profiles + ".aside", profiles);
                }
                for (int i = 0; i < values.Length; i++)
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(values[i][0]))
                    {
                        if (before[i] == null)
                        {
                            key.DeleteValue(values[i][1], false);
                        }
                        else
                        {
                            key.SetValue(values[i][1], before[i]);
                        }
                    }
                }
                for (int i = keys.Length - 1; i >= 0; i--)
                {
                    if (!existed[i])
                    {
                        Registry.LocalMachine.DeleteSubKeyTree(keys[i], false);
                    }
                }
            }
        }

        /// <summary>A connected recorder whose device section holds the given devices (stubs/AudioProc).</summary>
        static string Recorder(string devices)
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "PC"));
            File.WriteAllText(Path.Combine(root, "PC", "device.xml"), "<Recorder><Device>" + devices + "</Device></Recorder>");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", root);
            return root;
        }

        static void Disconnect(string recorders)
        {
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", null);
            Directory.Delete(recorders, true);
        }

        /// <summary>
        /// Play only: the transcription module's settings (its install folder holds the defaults), the
        /// PC's speaker that of a connected recorder (stubs/AudioProc).
        /// </summary>
        [Fact]
        public void PlayOnlyPlaysTheFileToItsEndAndEndsWell()
        {
            string root = Recorder("<Speaker>PC Speaker</Speaker>");
            string file = Path.Combine(root, "DS0010.DS2");
            File.WriteAllBytes(file, new byte[6850]);
            DSS.DssFormat.DssHeaderControl.DssHeaderInitialize();
            using (var header = DSS.DssFormat.DssHeaderControl.GetHeaderControl(file, false))
            {
                header.DSSNewHeader(null);
            }
            try
            {
                List<string> seen = Installed("Transcription Module", () => Run.In(run => run.PlayOnly(file)));

                Assert.Equal("initialized 0", seen[1]);
                Assert.Contains(seen, line => line.StartsWith("playing ") && line != "playing 0");
                Assert.Contains("stopped 4000", seen);
                Assert.Equal("exit code 0", seen[seen.Count - 1]);
            }
            finally
            {
                Disconnect(root);
            }
        }
    }
}
