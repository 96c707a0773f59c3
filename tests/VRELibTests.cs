using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DSS;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using RichTextFormat;
using Tests.Helpers;
using VRELib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 041's speech recognition side (VRELib) over the speech engine stand-in (stubs/SpeechEngine),
    /// next to the program's engine (the shared FileOperationHost), which the main window's kit
    /// (VREditorManager) tells when the recognition manager is cleaned up.
    /// </summary>
    [Collection("FileOperation")]
    public class VRELibTests
    {
        private readonly FileOperationHost host;

        public VRELibTests(FileOperationHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The recognition manager as the editor and the main window use it: it starts the engine,
        /// opens a speaker of the speaker directory (not one it lacks), and its clean-up closes the
        /// speaker, lets the engine go and raises the clean-up event that the main window and
        /// background recognition wait for.
        /// </summary>
        [Fact]
        public void TheRecognitionManagerOpensASpeakerAndRaisesItsCleanUpEventOnceTheEngineIsReleased()
        {
            var manager = new VRManager();
            Assert.Equal(1, manager.LoadSpeechEngine());
            string speaker = Path.Combine(manager.GetSpeakerDirectory(), "Author " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(speaker, "General"));
            try
            {
                Assert.Equal(0, manager.InitializeSpeechEngine(Path.GetFileName(speaker) + "X", "General", 0));
                Assert.Equal(1, manager.InitializeSpeechEngine(Path.GetFileName(speaker), "General", 0));
                manager.OldDnsProfileName = Path.GetFileName(speaker);
                manager.OldDnsVocabulary = "General";
                Assert.True(manager.ValidatePreviousUserProperties(Path.GetFileName(speaker), "General", 0));

                bool released = false;
                manager.DNSCleanUpFinishedEvent += (sender, e) => released = !((VRManager)sender).ValidatePreviousUserProperties(Path.GetFileName(speaker), "General", 0);
                int finished = 0;
                manager.DNSCleanUpFinishedEvent += (sender, e) => finished++;
                VREditorManager.VRManager = manager;
                VREditorManager.SubscribeToCleanUpEventForBackgrondVR();
                this.host.Invoke(() => { manager.CleanUp(); return 0; });
                Assert.Equal(1, finished);
                Assert.True(released);
                Assert.False(manager.OpenSpeaker());
            }
            finally
            {
                VREditorManager.VRManager = null;
                Directory.Delete(speaker, true);
            }
        }

        /// <summary>
        /// The speech recognition editor as the program opens it for a dictation of the recording
        /// tray and its recognised document (built from its IDX): the job's author is mapped to a
        /// speaker of the speaker directory, and the editor, once shown, has the engine hold that
        /// speaker and shows the document; typed text is kept when the job is saved as pending,
        /// which writes the document back and closes the editor.
        /// </summary>
        [Fact]
        public void TheRecognitionEditorOpensARecognisedDocumentWithItsAuthorsSpeakerAndSavesItPending()
        {
            this.host.Recorders();
            var probe = new VRManager();
            probe.LoadSpeechEngine();
            string speaker = Path.Combine(probe.GetSpeakerDirectory(), "Author " + Guid.NewGuid().ToString("N"));
            probe.ReleaseDNSEngineControl();
            VRManager engine = null;
            Directory.CreateDirectory(Path.Combine(speaker, "General"));
            OptionManagement.CfgWfVRDragonDM dragon;
            this.host.Options.GetCfgWfVRDragonDM(out dragon);
            var rules = new OptionManagement.ProfileMapListWithDefault();
            rules.Add(new OptionManagement.CfgWfVRUserMapRule { strAuthorID = "AUTHOR", strDnsProfile = Path.GetFileName(speaker), strVocabulary = "General" });
            dragon.cntMappingList = rules;
            this.host.Options.SetCfgWfVRDragonDM(dragon);
            FolderReference tray = this.host.Folder(FolderType.RecordingTray);
            string recorded = DictationModelTests.NewDictation(DictationModelTests.NewFolder(), "DS0041.DS2", 13700 * 6 / 8);
            string folder = DictationModelTests.NewFolder();
            File.WriteAllText(Path.Combine(folder, "plain.rtf"), @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\pard Hello world.\par}");
            File.WriteAllText(Path.Combine(folder, "words.idx"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<IDX><body>\n"
                + "<WRD Id=\"1\" SRT=\"Hello\" Start=\"0.0\" End=\"2.0\"/>\n<WRD Id=\"2\" SRT=\"world\" Start=\"2.0\" End=\"4.0\"/>\n"
                + "<REF WRD_Id=\"1\">Hello</REF><SPC/><REF WRD_Id=\"2\">world</REF><NOSPEECH>.</NOSPEECH>\n</body></IDX>\n");
            string document = Path.Combine(folder, "DS0041.rtf");
            Assert.Equal(RichTextFormat.ResultCode.Success, new RichTextDocumentBuilder().BuildRtfFromIDX(Path.Combine(folder, "plain.rtf"), Path.Combine(folder, "words.idx"), document, "position_{start}_{duration}"));
            try
            {
                DictationReference dictation = null;
                Assert.Equal(DSS.ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ImportFile(new System.Collections.Generic.List<string> { recorded }, tray, false, out spec)).ResultCode);
                dictation = this.host.Dictations(tray).Single(d => d.FileName == "DS0041.DS2");
                BririRaTests.WithOperation(this.host, operation =>
                {
                    VREMainWnd window = this.host.Invoke(() =>
                    {
                        operation.PlayButtonEventOperation = new PlayButtonEventOperation();
                        operation.WindowForm = VoiceRecognitionEventOperation.WindowFormType.VoiceRecognitionEditor;
                        operation.RTFFilePath = document;
                        operation.PlayDictationData = dictation;
                        Assert.True(operation.Initialize(false));
                        var opened = new VREMainWnd { VoiceRecognitionEventOperation = operation };
                        Assert.Equal(1, opened.InitializeVREditor());
                        opened.Show();
                        return opened;
                    });
                    Assert.True(SpinWait.SpinUntil(() => this.host.Invoke(() => BririRaTests.Field<bool>(window, "_bWindowInitialized")), 10000));
                    engine = this.host.Invoke(() => window.vrManager);
                    RichTextBox box = BririRaTests.Field<RichTextBox>(window, "_orichTextBoxVREditor");
                    Assert.Equal("Hello world.", this.host.Invoke(() => box.Text).Trim());
                    Assert.True(this.host.Invoke(() => engine.ValidatePreviousUserProperties(Path.GetFileName(speaker), "General", 0)));
                    Assert.Equal(DictationStatus.Editing, this.host.Dictations(tray).Single(d => d.FileName == "DS0041.DS2").DictationStatus);
                    this.host.Invoke(() =>
                    {
                        box.Select(box.Text.IndexOf("world"), 0);
                        box.SelectedText = "big ";
                        // Hidden first: under load Mono's X11 driver can wait for ever on a scroll's
                        // expose event while the shown editor's tool strips are disposed.
                        window.Hide();
                        BririRaTests.Field<ToolStripButton>(window, "vreFileTBBtnPending").PerformClick();
                        return 0;
                    });
                    Assert.True(this.host.Invoke(() => window.IsDisposed));
                });
                var saved = new RichTextBox();
                saved.LoadFile(document);
                Assert.Equal("Hello big world.", saved.Text.Trim());
                Assert.Equal(DictationStatus.Hold, this.host.Dictations(tray).Single(d => d.FileName == "DS0041.DS2").DictationStatus);
            }
            finally
            {
                this.host.Invoke(() => { engine?.Dispose(); return 0; });
                Directory.Delete(speaker, true);
            }
        }
    }
}
