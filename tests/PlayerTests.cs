using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DSS;
using DeviceController = DSS.DeviceOperation.DeviceController;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.PlayerLib;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 018's player (DSS.PlayerLib.Player) over the audio engine stand-in (stubs/AudioEngine), on a
    /// window thread that pumps messages as the program's does: its timers and the engine's
    /// notifications run there.
    /// </summary>
    [Collection("Recorders")]
    public class PlayerTests : IDisposable
    {
        private readonly string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The PC's microphone and speaker are those of a connected recorder (stubs/AudioProc): the
        /// player plays and records only with one of each.
        /// </summary>
        public PlayerTests()
        {
            string recorder = Path.Combine(this.recorders, "DS9500");
            RecorderTests.LayOut(recorder, "DS-9500", "SN0009");
            XDocument device = XDocument.Load(Path.Combine(recorder, "device.xml"));
            device.Root.Element("Device").Add(new XElement("Microphone", "DS-9500 Microphone"), new XElement("Speaker", "DS-9500 Speaker"));
            device.Save(Path.Combine(recorder, "device.xml"));
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", this.recorders);
        }

        public void Dispose()
        {
            Directory.Delete(this.recorders, true);
        }

        private static readonly List<Player> players = new List<Player>();

        private sealed class Host : IDisposable
        {
            private Control ui;
            private readonly Thread thread;

            public Host()
            {
                var ready = new ManualResetEvent(false);
                this.thread = new Thread(() =>
                {
                    this.ui = new Control();
                    this.ui.CreateControl();
                    ready.Set();
                    MessageLoop.Run();
                });
                this.thread.SetApartmentState(ApartmentState.STA);
                this.thread.IsBackground = true;
                this.thread.Start();
                ready.WaitOne();
            }

            /// <summary>
            /// A new player on the window thread. Players live to the end of the process, as the
            /// program's do: disposing one finalizes the process's DSS header library.
            /// </summary>
            public Player NewPlayer()
            {
                Player player = this.Invoke(() => new Player());
                players.Add(player);
                return player;
            }

            public T Invoke<T>(Func<T> call)
            {
                return (T)this.ui.Invoke(call);
            }

            /// <summary>Opens a dictation and waits for the end of its opening (an open soon after another is put off by the player's open timer).</summary>
            public ResultCode Open(Player player, DictationReference dictation, OpenMode mode)
            {
                ResultCode result = this.Invoke(() => player.OpenDictation(dictation, null, mode, true));
                for (int i = 0; i < 100 && this.Invoke(() => player.State) == PlayerState.Loading; i++)
                {
                    Thread.Sleep(50);
                }
                return result;
            }

            /// <summary>The recorders' controller, which the player starts for its microphone, ends with the thread that made it.</summary>
            public void Dispose()
            {
                this.ui.Invoke(new MethodInvoker(() =>
                {
                    DeviceController.GetNowInstance()?.Dispose();
                    Application.ExitThread();
                }));
            }
        }

        /// <summary>A dictation of four seconds (DS2 SP: 13700 bit/s) and its work item.</summary>
        private static DictationReference NewDictation(out string path)
        {
            path = DictationModelTests.NewDictation(DictationModelTests.NewFolder(), "DS0010.DS2", 13700 * 4 / 8);
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties item, true));
            return new DictationReference(item);
        }

        [Fact]
        public void PlaysRecordsByInsertAndOverwriteMarksAndSavesADictation()
        {
            DictationReference dictation = NewDictation(out string path);
            var states = new List<PlayerState>();
            using (Host host = new Host())
            {
                Player player = host.NewPlayer();
                host.Invoke(() => { player.UpdateState += (s, e) => states.Add(e.State); return 0; });
                Assert.Equal(ResultCode.Success, host.Open(player, dictation, OpenMode.Edit));
                Assert.Equal(4000, host.Invoke(() => player.Duration));

                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Play()));
                Thread.Sleep(600);
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Stop()));
                int played = host.Invoke(() => player.Position);
                Assert.InRange(played, 400, 3500);
                Assert.Contains(PlayerState.Play, states);
                Assert.Equal(PlayerState.Stop, states[states.Count - 1]);

                // Recording at the position inserts, so the dictation grows by what was recorded.
                host.Invoke(() => player.InsertRecording = true);
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Rec()));
                Thread.Sleep(500);
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Stop()));
                Assert.Contains(PlayerState.Rec, states);
                int inserted = host.Invoke(() => player.Duration);
                Assert.InRange(inserted, 4400, 6000);

                // Overwriting from the start keeps the length.
                host.Invoke(() => player.InsertRecording = false);
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.MoveTopPosition()));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Rec()));
                Thread.Sleep(300);
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Stop()));
                Assert.Equal(inserted, host.Invoke(() => player.Duration));

                // Index marks set, then jumped to from the start.
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.AddIndexMark(1000)));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.AddIndexMark(3000)));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.MoveTopPosition()));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.MoveNextIndexMark()));
                Assert.Equal(1000, host.Invoke(() => player.Position));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.MoveNextIndexMark()));
                Assert.Equal(3000, host.Invoke(() => player.Position));

                Assert.Equal(ResultCode.Success, host.Invoke(() => player.SaveDictation()));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.CloseDictation()));

                // Opened again, it has the new length.
                Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties saved, true));
                Assert.Equal(inserted, saved.RecordingTime);
                Assert.Equal(ResultCode.Success, host.Open(player, new DictationReference(saved), OpenMode.Play));
                Assert.Equal(inserted, host.Invoke(() => player.Duration));
            }
        }

        [Fact]
        public void RecordsANewDictationInAFolderAtItsDefaultFormatWithItsIndexMarks()
        {
            FolderReference folder = new FolderReference(DictationModelTests.NewFolder(), FolderType.FolderA);
            using (Host host = new Host())
            {
                Player player = host.NewPlayer();
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.NewDictation(folder, "DS0020")));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Rec()));
                Thread.Sleep(600);
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.Stop()));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.AddIndexMark(200)));
                Assert.Equal(ResultCode.Success, host.Invoke(() => player.SaveDictation()));
                int recorded = host.Invoke(() => player.Duration);
                string path = host.Invoke(() => player.FilePath);

                Assert.Equal(Path.Combine(folder.TargetPath.PathIs, "DS0020.ds2"), path);
                Assert.InRange(recorded, 500, 3000);
                Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties saved, true));
                Assert.Equal(recorded, saved.RecordingTime);
                Assert.Equal(new List<int> { 200 }, saved.IndexMark);
            }
        }

        /// <summary>
        /// PlaybackControl (023) from its start with a dictation (-O), as the transcription module: the Close of its
        /// window's play bar, clicked on the display, closes the window and ends the program.
        /// </summary>
        [Fact]
        public void PlaybackControlEndsAtTheCloseOfItsWindow()
        {
            NewDictation(out string path);

            int code = ExpressTests.Installed("Transcription Module", () =>
            {
                string exe = Path.Combine(WirelessDownloaderHost.RepoBin, "PlaybackControl.exe");
                using (Process program = Process.Start(new ProcessStartInfo("mono", exe + " -O \"" + path.Replace('/', '\\') + "\"") { UseShellExecute = false }))
                {
                    UpdateManagerHost.Click("&Close", Path.GetFileName(path));
                    Assert.True(program.WaitForExit(30000), "PlaybackControl did not end");
                    return program.ExitCode;
                }
            });

            Assert.Equal(0, code);
        }
    }
}
