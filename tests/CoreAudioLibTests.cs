using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CoreAudioLib;
using CSCore;
using CoreAudioLib.Internal;
using DSS;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using DSS.PlayerLib;
using Tests.Helpers;
using Xunit;
using AudioFormat = OptionManagement.AudioFormat;
using FolderType = DSS.FileOperationLib.FolderType;

namespace Tests
{
    /// <summary>
    /// 027's conference recorder (CoreRecControl) on the dictation module's UI thread, where the
    /// file-operation engine runs that imports its recordings: the microphone and the speaker are
    /// those of a connected stand-in recorder (stubs/AudioProc), captured through the CSCore
    /// stand-in (silence at each endpoint's format, in real time).
    /// </summary>
    [Collection("FileOperation")]
    public class CoreAudioLibTests
    {
        private readonly FileOperationHost host;

        public CoreAudioLibTests(FileOperationHost host)
        {
            this.host = host;
            Connect(host.RecordersFolder);
        }

        /// <summary>A recorder with a microphone and a speaker (the PC's audio endpoints) connected in the recorders' folder.</summary>
        internal static void Connect(string recorders)
        {
            string recorder = Path.Combine(recorders, "DS9500");
            if (!Directory.Exists(recorder))
            {
                // Laid out beside the recorders' folder and then moved in whole: a device controller watching the
                // folder reads a recorder as soon as it appears (a device file still being written it cannot read).
                string laidOut = recorders + "-DS9500";
                RecorderTests.LayOut(laidOut, "DS-9500", "SN0009");
                XDocument device = XDocument.Load(Path.Combine(laidOut, "device.xml"));
                device.Root.Element("Device").Add(new XElement("Microphone", "DS-9500 Microphone"), new XElement("Speaker", "DS-9500 Speaker"));
                device.Save(Path.Combine(laidOut, "device.xml"));
                Directory.CreateDirectory(recorders);
                Directory.Move(laidOut, recorder);
            }
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
        }

        /// <summary>A recorder on the UI thread, set to record the recorder's speaker and microphone into a folder.</summary>
        private CoreRecControl NewRecording(FolderReference folder, string name, AudioFormat format)
        {
            return this.host.Invoke(() =>
            {
                var control = new CoreRecControl();
                Assert.Equal(ResultCode.SUCCESS, control.Initialize());
                ResultCode result;
                CoreAudioDeviceInfo speaker = control.GetSpeakerDeviceList(out result).Single();
                Assert.Equal(ResultCode.SUCCESS, result);
                CoreAudioDeviceInfo mic = control.GetMicDeviceList(out result).Single();
                Assert.Equal(ResultCode.SUCCESS, result);
                Assert.Equal(new[] { "DS-9500 Speaker", "DS-9500 Microphone" }, new[] { speaker.Name, mic.Name });
                Assert.Equal(ResultCode.SUCCESS, control.SetRecordInfo(folder, name, format, speaker, mic, new JobData()));
                return control;
            });
        }

        /// <summary>Records for a while; gives the time between the start's return and the stop.</summary>
        private int Record(CoreRecControl control, int milliseconds)
        {
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Start()));
            var clock = Stopwatch.StartNew();
            Thread.Sleep(milliseconds);
            ResultCode meter = ResultCode.Error;
            CoreAudioMeterInfo levels = this.host.Invoke(() => control.GetLevelMeterInfo(out meter));
            Assert.Equal(ResultCode.SUCCESS, meter);
            Assert.Equal(new[] { 0, 0 }, new[] { levels.Left, levels.Right });
            long elapsed = clock.ElapsedMilliseconds;
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Stop()));
            return (int)elapsed;
        }

        private DictationReference Imported(FolderReference folder, string fileName)
        {
            return this.host.Dictations(folder).Single(d => string.Equals(d.FileName, fileName, StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void RecordsTheRecordersSpeakerAndMicrophoneIntoADssDictationOfTheTimeRecorded()
        {
            FolderReference folder = this.host.Folder(FolderType.FolderA);
            CoreRecControl control = this.NewRecording(folder, "CONF0001", AudioFormat.DORVETRO_Quality);
            int recorded = this.Record(control, 1500);
            Assert.InRange(control.GetTotalPlayTimeMilliseconds(), recorded - 300, recorded + 300);
            ResultCode meter = ResultCode.SUCCESS;
            this.host.Invoke(() => control.GetLevelMeterInfo(out meter));
            Assert.Equal(ResultCode.UNKNOWN_ERROR, meter);

            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finish()));
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finalize()));
            Assert.InRange(this.Imported(folder, "CONF0001.DSS").RecordingTime, recorded - 300, recorded + 300);
        }

        [Fact]
        public void RestoreImportsARecordingThatWasStoppedButNotFinished()
        {
            FolderReference folder = this.host.Folder(FolderType.FolderB);
            CoreRecControl control = this.NewRecording(folder, "CONF0002", AudioFormat.Wave_22kHz_16bit_Monaural);
            int recorded = this.Record(control, 1000);

            // The module ended here: its temporary files and the recovery file stay for the next start.
            ResultCode result = ResultCode.Error;
            List<string> restored = this.host.Invoke(() => CoreRecControl.Restore(out result));
            Assert.Equal(ResultCode.SUCCESS, result);
            string path = Path.Combine(folder.TargetPath.PathIs, "CONF0002.WAV");
            Assert.Contains(path, restored, StringComparer.OrdinalIgnoreCase);
            using (var wav = new CSCore.Codecs.WAV.WaveFileReader(this.Imported(folder, "CONF0002.WAV").FilePath))
            {
                Assert.Equal(22050, wav.WaveFormat.SampleRate);
                Assert.InRange(wav.GetLength().TotalMilliseconds, recorded - 300, recorded + 300);
            }
            Assert.Empty(this.host.Invoke(() => CoreRecControl.Restore(out result)));
        }

        [Fact]
        public void TheRecordingLimitStopsTheRecordingWithItsEvent()
        {
            FolderReference folder = this.host.Folder(FolderType.FolderC);
            CoreRecControl control = this.NewRecording(folder, "CONF0003", AudioFormat.Wave_8kHz_16bit_Monaural);
            var stopped = new List<RecStoppedEventArgs>();
            this.host.Invoke(() => { control.StoppedEvent += (s, e) => stopped.Add(e); return 0; });
            // A recording of nearly the WAV file's largest size so far.
            var thread = (RecordingThread)typeof(CoreRecControl).GetField("_recordThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
            thread.ConferenceRecInfo.TotalWriteBytes = 2000000000L - 8000;

            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Start()));
            Assert.True(SpinWait.SpinUntil(() => this.host.Invoke(() => stopped.Count) > 0, 5000));
            Assert.True(stopped[0].IsError);
            this.host.Invoke(() => control.Stop());
            Assert.True(control.IsRecordingLimit());
            Assert.Equal(ResultCode.CoreAudioLibStartRecordingLimit, this.host.Invoke(() => control.Start()));
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finish()));
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finalize()));
        }

        [Fact]
        public void TheFortyEightKilohertzWaveFormatRecordsAtFortyEightKilohertz()
        {
            FolderReference folder = this.host.Folder(FolderType.FolderE);
            CoreRecControl control = this.NewRecording(folder, "CONF0005", AudioFormat.Wave_48kHz_16bit_Monaural);
            this.Record(control, 500);
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finish()));
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finalize()));
            using (var wav = new CSCore.Codecs.WAV.WaveFileReader(this.Imported(folder, "CONF0005.WAV").FilePath))
            {
                Assert.Equal(48000, wav.WaveFormat.SampleRate);
            }
        }

        [Fact]
        public void FinishWhileRecordingStopsTheRecordingAndImportsIt()
        {
            FolderReference folder = this.host.Folder(FolderType.FolderD);
            CoreRecControl control = this.NewRecording(folder, "CONF0004", AudioFormat.Wave_22kHz_16bit_Monaural);
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Start()));
            var clock = Stopwatch.StartNew();
            Thread.Sleep(1000);
            long recorded = clock.ElapsedMilliseconds;

            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finish()));
            long finished = clock.ElapsedMilliseconds;
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finalize()));
            using (var wav = new CSCore.Codecs.WAV.WaveFileReader(this.Imported(folder, "CONF0004.WAV").FilePath))
            {
                Assert.InRange(wav.GetLength().TotalMilliseconds, recorded - 300, finished + 300);
            }
        }
    }

    /// <summary>
    /// The dictation module's File > Start video-conference recording (041's FileEventOperation), clicked
    /// in its main window in a TCP/IP client session (the item is enabled only there): the conference
    /// recording window records a connected recorder's speaker and microphone until it is stopped, and
    /// the recording is imported into the selected folder.
    /// </summary>
    [Collection("DictationModule")]
    public class VideoConferenceRecordingTests : IDisposable
    {
        private readonly DictationModuleHost host;
        private readonly string recorders = Path.Combine(Path.GetTempPath(), "vcr-recorders-" + Guid.NewGuid().ToString("N"));

        private readonly IDisposable session = DictationModuleHost.TcpIpClientSession();

        public VideoConferenceRecordingTests(DictationModuleHost host)
        {
            this.host = host;
            CoreAudioLibTests.Connect(this.recorders);
        }

        /// <summary>The window's recorders' folder is named again; the one of the test goes; the session is the console again.</summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", this.host.RecordersFolder);
            Directory.Delete(this.recorders, true);
            this.session.Dispose();
        }

        [Fact]
        public void FileStartVideoConferenceRecordingImportsTheRecordingIntoTheSelectedFolder()
        {
            this.host.SelectFolder("Recording Tray");
            FolderReference folder = this.host.Invoke(() => this.host.WorkArea.ContentsListsGridlines.Folder);
            List<string> listed = this.Dictations(folder).Select(d => d.FilePath).ToList();
            var clock = new Stopwatch();
            long recorded = 0, stopped = 0;
            this.host.Answer<VideoConferenceRecordingWindow>(window =>
            {
                window.Controls.OfType<Button>().Single(b => b.Text == "Record").PerformClick();
                clock.Start();
                var stop = new System.Windows.Forms.Timer { Interval = 1500 };
                stop.Tick += (sender, e) =>
                {
                    stop.Dispose();
                    recorded = clock.ElapsedMilliseconds;
                    window.Controls.OfType<Button>().Single(b => b.Text == "Stop").PerformClick();
                    stopped = clock.ElapsedMilliseconds;
                };
                stop.Start();
            });
            DictationReference recording = this.Open(folder).Single(d => !listed.Contains(d.FilePath));
            Assert.Equal(".dss", Path.GetExtension(recording.FileName).ToLower());
            // The capture ends while Stop runs, which a loaded machine may take a while over.
            Assert.InRange(recording.RecordingTime, recorded - 300, stopped + 300);
        }

        [Fact]
        public void TheWindowRestoresARecordingThatWasInterrupted()
        {
            this.host.SelectFolder("Recording Tray");
            FolderReference folder = this.host.Invoke(() => this.host.WorkArea.ContentsListsGridlines.Folder);
            // A recording stopped but not finished when the module ended: its temporary files and the recovery file stay.
            CoreRecControl control = this.host.Invoke(() =>
            {
                var interrupted = new CoreRecControl();
                ResultCode result;
                Assert.Equal(ResultCode.SUCCESS, interrupted.Initialize());
                Assert.Equal(ResultCode.SUCCESS, interrupted.SetRecordInfo(folder, "CONF0009", AudioFormat.DORVETRO_Quality,
                    interrupted.GetSpeakerDeviceList(out result).Single(), interrupted.GetMicDeviceList(out result).Single(), new JobData()));
                Assert.Equal(ResultCode.SUCCESS, interrupted.Start());
                return interrupted;
            });
            var thread = (RecordingThread)typeof(CoreRecControl).GetField("_recordThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
            Thread.Sleep(1000);
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Stop()));
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => control.Finalize()));

            this.host.Answer<VideoConferenceRecordingWindow>(window => window.Close());
            Assert.Contains(this.Open(folder), d => string.Equals(d.FileName, "CONF0009.DSS", StringComparison.OrdinalIgnoreCase));
            // Its temporary files are gone.
            Assert.False(Directory.Exists(thread.ConferenceRecInfo.TempFolderPath));
        }

        /// <summary>
        /// Clicks the menu item (it returns when the window has closed) and waits for the folder's list to
        /// show one more dictation and the import's command to end; gives the folder's dictations.
        /// </summary>
        private List<DictationReference> Open(FolderReference folder)
        {
            int before = this.host.Invoke(() => this.host.WorkArea.GetCurrentView().Rows.Count), told = this.host.Told.Count;
            this.host.Click("startVideoConferenceRecordingToolStripMenuItem");
            this.host.WaitFor(() => this.host.WorkArea.GetCurrentView().Rows.Count == before + 1 && AppCoreModule.GetFileOperation().IsEndProcess(), "no dictation is added");
            Assert.Empty(this.host.Told.Skip(told));
            return this.Dictations(folder);
        }

        private List<DictationReference> Dictations(FolderReference folder)
        {
            List<DictationReference> dictations = null;
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => AppCoreModule.GetFileOperation().GetAllDictations(folder, null, out dictations)));
            return dictations;
        }
    }
}
