using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using DSS;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using DSS.PlayerLib;
using Tests.Helpers;
using Xunit;
using FolderType = DSS.FileOperationLib.FolderType;

namespace Tests
{
    /// <summary>
    /// 041's main-window kit as the dictation module joins it: UtilDataManager over 017's default
    /// settings of the test's home, the event operations over the engine (018's FileOperation) on
    /// its UI thread: playback, download from a recorder, hotkeys, the licence check.
    /// </summary>
    [Collection("FileOperation")]
    public class GUIKitPlayDeviceTests
    {
        private readonly FileOperationHost host;
        private readonly string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public GUIKitPlayDeviceTests(FileOperationHost host)
        {
            this.host = host;
            Directory.CreateDirectory(this.source);
            Kit(host);
        }

        /// <summary>
        /// The kit as the module starts it: UtilDataManager on the option profile, and the engine the
        /// module's AppCoreModule hands the event operations (the process's one, the host's).
        /// </summary>
        internal static void Kit(FileOperationHost host)
        {
            host.Recorders();
            UtilDataManager.CreateInstance(OptionManagement.ModuleType.DM);
            typeof(AppCoreModule).GetField("fileOperation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, host.Engine);
        }

        /// <summary>A DS2 dictation of four seconds (SP: 13700 bit/s) imported into a folder.</summary>
        private DictationReference Import(string name, FolderType type)
        {
            string file = DictationModelTests.NewDictation(this.source, name, 13700 * 4 / 8);
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(file, false))
            {
                header.RecTimeLength = 4000;
            }
            FolderReference folder = this.host.Folder(type);
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ImportFile(new List<string> { file }, folder, false, out spec)).ResultCode);
            return this.host.Dictations(folder).Single(d => d.FileName == name);
        }

        /// <summary>A recorder whose microphone and speaker are the PC's (stubs/AudioProc): the player plays only with a speaker.</summary>
        private void ConnectSpeaker()
        {
            string recorder = Path.Combine(this.host.RecordersFolder, "SPK0001");
            if (Directory.Exists(recorder))
            {
                return;
            }
            string laidOut = Path.Combine(Path.GetTempPath(), "kit-recorder-" + Guid.NewGuid().ToString("N"));
            RecorderTests.LayOut(laidOut, "DS-9500", "SPK0001");
            XDocument device = XDocument.Load(Path.Combine(laidOut, "device.xml"));
            device.Root.Element("Device").Add(new XElement("Microphone", "DS-9500 Microphone"), new XElement("Speaker", "DS-9500 Speaker"));
            device.Save(Path.Combine(laidOut, "device.xml"));
            Directory.Move(laidOut, recorder);
        }

        [Fact]
        public void PlaysADictationOfAFolderStopsMarksItAndTurnsVolumeAndSpeed()
        {
            ConnectSpeaker();
            DictationReference dictation = Import("PLAY0001.DS2", FolderType.FolderA);
            FolderReference folderA = this.host.Folder(FolderType.FolderA);
            // The main window's play operation opens the dictation selected in the list, over the control panel.
            PlayEventOperation play = this.host.Invoke(() =>
            {
                PlayEventOperation operation = new PlayEventOperation();
                // A button's press ends the intro scan (the main window's work area joins them so).
                operation.introStop += operation.IntroScanEnd;
                operation.PlayButtonEventOperation.ButtonInterface = new ControlPanel();
                operation.Folder = folderA;
                operation.Dictation = dictation;
                operation.OpenDictation();
                return operation;
            });
            PlayButtonEventOperation player = play.PlayButtonEventOperation;
            Assert.Equal(4000, this.host.Invoke(() => player.Duration));

            this.host.Invoke(() => { player.PlayStop(); return 0; });
            Assert.True(SpinWait.SpinUntil(() => this.host.Invoke(() => player.State) == PlayerState.Play, 10000));
            Thread.Sleep(1000);
            int played = this.host.Invoke(() => { int position = player.Position; player.PlayStop(); return position; });
            Assert.Equal(PlayerState.Stop, this.host.Invoke(() => player.State));
            // It stops half a second back (the default automatic backspace).
            int stopped = this.host.Invoke(() => player.Position);
            Assert.InRange(stopped, played - 500, played - 400);

            // An index mark where it stopped, found again from the start.
            this.host.Invoke(() => { player.InsertIndexMark(); return 0; });
            Assert.Equal(new[] { stopped }, this.host.Invoke(() => player.IndexMarks));
            this.host.Invoke(() => { player.JumpToTop(); return 0; });
            Assert.Equal(0, this.host.Invoke(() => player.Position));
            this.host.Invoke(() => { player.NextIndexMark(); return 0; });
            Assert.Equal(stopped, this.host.Invoke(() => player.Position));

            // Volume and speed turned up on the panel reach the player and the user's settings.
            int volume = this.host.Invoke(() => player.VolumeInitValue);
            double speed = this.host.Invoke(() => player.SpeedInitValue);
            this.host.Invoke(() => { player.VolumeUp(); player.SpeedUp(); return 0; });
            Assert.True(this.host.Invoke(() => player.VolumeInitValue) > volume);
            Assert.True(this.host.Invoke(() => player.SpeedInitValue) > speed);
            Assert.Equal((uint)this.host.Invoke(() => player.VolumeInitValue), UtilDataManager.GetInstance().UserOtherSettings.uiVolume);
            this.host.Invoke(() => { play.Dispose(); return 0; });
        }
    }
}
