using System;
using System.Collections.Generic;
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
    /// 058 DORVETRO Express (bin/DORVETROExpress.exe): its result is its exit code. From its start it
    /// checks its licence through the trial licence library, whose stand-in refuses every key; the jobs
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

            /// <summary>Main: what it told the user, and its exit code.</summary>
            public string[] Start()
            {
                List<string> shown = MessageBoxes.Run(() => MessageBoxes.RunMain(Program));
                shown.Add("exit code " + Environment.ExitCode);
                return shown.ToArray();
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
            /// Main's run of its window in play-only mode for the file: the play bar's position each
            /// half second until the dictation has played to its end, then the window is closed; last
            /// the exit code.
            /// </summary>
            public List<string> PlayOnly(string file)
            {
                var seen = new List<string>();
                var thread = new System.Threading.Thread(() =>
                {
                    Parameters(ExpressMode.STARTUP_MODE_PLAY_ONLY, "", "", "");
                    UtilDataManager.CreateInstance(OptionManagement.ModuleType.typeTM, true);
                    DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
                    MainWindow window = new MainWindow();
                    seen.Add("initialized " + window.Initialize(file, MainWindow.enumExecMode.PlaybackOnlyMode));
                    var timer = new Timer { Interval = 500 };
                    timer.Tick += (sender, e) =>
                    {
                        PlaybackControlWindow player = null;
                        foreach (Form form in Application.OpenForms)
                        {
                            player = (form as PlaybackControlWindow) ?? player;
                        }
                        if (player != null)
                        {
                            seen.Add(player.PlayButtonEventOperation.State + " " + player.ButtonPanel.PlayPosition);
                            if (player.PlayButtonEventOperation.State == DSS.PlayerLib.PlayerState.STOP || seen.Count > 60)
                            {
                                player.Close();
                            }
                        }
                    };
                    timer.Start();
                    window.Visible = false;
                    Application.Run(window);
                    timer.Stop();
                    seen.Add("exit code " + Environment.ExitCode);
                });
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                thread.Join();
                return seen;
            }
        }

        [Fact]
        public void StartEndsNotLicensedWithItsMessage()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\ODMSR7", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\DORVETROExpress2", false);

            string[] shown = Run.In(run => run.Start());

            Assert.Equal(new[] { "DORVETRO Express: DORVETRO Express is not licensed on this computer.", "exit code " + (int)EXITCODE.EXITCODE_NOT_LICENSED }, shown);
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
        /// Play only: the transcription module's settings (its install folder holds the defaults), the
        /// PC's speaker that of a connected recorder (stubs/AudioProc).
        /// </summary>
        [Fact]
        public void PlayOnlyPlaysTheFileToItsEndAndEndsWell()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "PC"));
            File.WriteAllText(Path.Combine(root, "PC", "device.xml"), "<Recorder><Device><Speaker>PC Speaker</Speaker></Device></Recorder>");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", root);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
            {
                key.SetValue("InstallMode", "0");
                key.SetValue("ConfigManagementMode", "0");
                key.SetValue("Language", "ENU");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install"))
            {
                key.SetValue("Path", AppDomain.CurrentDomain.BaseDirectory);
            }
            string file = Path.Combine(root, "DS0010.DS2");
            File.WriteAllBytes(file, new byte[6850]);
            DSS.DssFormat.DssHeaderControl.DssHeaderInitialize();
            using (var header = DSS.DssFormat.DssHeaderControl.GetHeaderControl(file, false))
            {
                header.DSSNewHeader(null);
            }
            try
            {
                List<string> seen = Run.In(run => run.PlayOnly(file));

                Assert.Equal("initialized 0", seen[0]);
                Assert.Contains(seen, line => line.StartsWith("Play ") && line != "Play 0");
                Assert.Contains("STOP 4000", seen);
                Assert.Equal("exit code 0", seen[seen.Count - 1]);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\ODMSR8", false);
                Environment.SetEnvironmentVariable("RECORDERS_FOLDER", null);
            }
        }
    }
}
