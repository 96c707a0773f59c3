using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BririRa;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.GUIControlLib;
using OptionManagement;
using RichTextFormat;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 041's editor windows of BririRa (the transcription window and the text editor), opened on
    /// the UI thread of the program's engine (the shared FileOperationHost) as their host opens them:
    /// the voice recognition event operation holding the job's dictation and document first.
    /// </summary>
    [Collection("FileOperation")]
    public class BririRaTests
    {
        private readonly FileOperationHost host;

        public BririRaTests(FileOperationHost host)
        {
            this.host = host;
        }

        private static readonly MethodInfo MouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly MethodInfo KeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);

        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Makes the editor's voice recognition event operation on the UI thread, as the host makes
        /// one, gives it to the job, and ends there what it made: the operation (its device handlers,
        /// the job it holds, its player's operation) and the device button converter it started,
        /// when none was running.
        /// </summary>
        internal static void WithOperation(FileOperationHost host, Action<VoiceRecognitionEventOperation> job)
        {
            FieldInfo converter = typeof(DeviceButtonEventConverter).GetField("converterInstance", BindingFlags.NonPublic | BindingFlags.Static);
            bool started = host.Invoke(() => converter.GetValue(null) == null);
            VoiceRecognitionEventOperation operation = host.Invoke(() => new VoiceRecognitionEventOperation());
            try
            {
                job(operation);
            }
            finally
            {
                host.Invoke(() =>
                {
                    operation.PlayButtonEventOperation?.Dispose();
                    operation.Dispose();
                    // Its base's hold on the kit's settings events too (the operation's Dispose hides it).
                    ((EventOperation)operation).Dispose();
                    if (started)
                    {
                        ((DeviceButtonEventConverter)converter.GetValue(null)).Dispose();
                        converter.SetValue(null, null);
                    }
                    return 0;
                });
            }
        }

        /// <summary>
        /// The transcription window as the program opens it for a dictation and its recognised
        /// document (the words' audio places in position bookmarks, as 036 builds them from an IDX):
        /// a click in the text moves the play position to that word, play and stop run the window's
        /// player over the DirectShow stand-in, typed text keeps the words' places, and rewind winds
        /// back to the start.
        /// </summary>
        [Fact]
        public void TheTranscriptionWindowPlaysADictationFromTheClickedWordAndKeepsItAsTextIsTyped()
        {
            // A recorder with a speaker, laid out beside the watched recorders' folder and then
            // connected whole (the device controller reads a recorder as soon as it appears).
            string speaker = Path.Combine(this.host.RecordersFolder, "Speaker");
            string laidOut = Path.Combine(DictationModelTests.NewFolder(), "Speaker");
            this.host.Recorders();
            RecorderTests.LayOut(laidOut, "DS-9500", "SN0022");
            XDocument device = XDocument.Load(Path.Combine(laidOut, "device.xml"));
            device.Root.Element("Device").Add(new XElement("Speaker", "DS-9500 Speaker"));
            device.Save(Path.Combine(laidOut, "device.xml"));
            Directory.Move(laidOut, speaker);
            string folder = DictationModelTests.NewFolder();
            string path = DictationModelTests.NewDictation(folder, "DS0030.DS2", 13700 * 6 / 8);
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties item, true));
            var dictation = new DictationReference(item);
            // Six seconds: "Hello" is spoken from 0 to 2 s, "world" from 2 to 4 s.
            File.WriteAllText(Path.Combine(folder, "plain.rtf"), @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\pard Hello world.\par}");
            File.WriteAllText(Path.Combine(folder, "words.idx"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<IDX><body>\n"
                + "<WRD Id=\"1\" SRT=\"Hello\" Start=\"0.0\" End=\"2.0\"/>\n<WRD Id=\"2\" SRT=\"world\" Start=\"2.0\" End=\"4.0\"/>\n"
                + "<REF WRD_Id=\"1\">Hello</REF><SPC/><REF WRD_Id=\"2\">world</REF><NOSPEECH>.</NOSPEECH>\n</body></IDX>\n");
            string document = folder + "\\DS0030.rtf";
            Assert.Equal(RichTextFormat.ResultCode.Success, new RichTextDocumentBuilder().BuildRtfFromIDX(Path.Combine(folder, "plain.rtf"), Path.Combine(folder, "words.idx"), document, "position_{start}_{duration}"));
            // The keyboard settings give rewind a key (F7), as the keyboard settings page saves it.
            OptionManager options = UtilDataManager.GetInstance().OptionManager;
            options.GetCfgUsKeyboard(out CfgUsKeyboard keyboard);
            options.GetCfgUsKeyboard(out CfgUsKeyboard before);
            keyboard.cntCategory = new Hashtable { { "1", new ArrayList { new CfgUsKeyboardCommand { uiName = (uint)KeyboardCommand.Rewind, uiStorake = (uint)Keys.F7 } } } };
            Assert.Equal(Return.retSuccess, options.SetCfgUsKeyboard(keyboard));
            this.host.Invoke(() => { UtilDataManager.UpdateData(); return 0; });
            try
            {
                WithOperation(this.host, operation =>
                {
                    TCWMainWnd window = this.host.Invoke(() =>
                    {
                        operation.PlayButtonEventOperation = new PlayButtonEventOperation();
                        operation.WindowForm = VoiceRecognitionEventOperation.WindowFormType.TextCorrectionWindow;
                        operation.RTFFilePath = document;
                        operation.PlayDictationData = dictation;
                        Assert.True(operation.Initialize(false));
                        var opened = new TCWMainWnd(dictation, OptionManagement.ModuleType.TM) { VoiceRecognitionEventOperation = operation };
                        opened.Show();
                        return opened;
                    });
                    try
                    {
                        RichTextBox box = Field<RichTextBox>(window, "_orichTextBoxTCEditor");
                        TWDictationOperations player = Field<TWDictationOperations>(window, "_oTWDictationOperations");
                        ToolStripButton playStop = Field<ToolStripButton>(window, "tcwDictationTBBtnPlayStop");
                        Func<long> position = () => { player._oTCAudioControl.GetCurrentPosition(out long at); return at / 10000; };
                        Func<string, int> playFrom = word =>
                        {
                            this.host.Invoke(() =>
                            {
                                MouseDown.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                                box.Select(box.Text.IndexOf(word), 0);
                                playStop.PerformClick();
                                return 0;
                            });
                            Thread.Sleep(700);
                            Assert.Equal(PlayerState.Running, this.host.Invoke(() => player.GetCurrentState()));
                            long played = this.host.Invoke(position);
                            this.host.Invoke(() => { playStop.PerformClick(); return 0; });
                            Assert.Equal(PlayerState.Paused, this.host.Invoke(() => player.GetCurrentState()));
                            return (int)played;
                        };
                        Assert.Equal("Hello world.", this.host.Invoke(() => box.Text).Trim());

                        Assert.InRange(playFrom("world"), 2000, 5999);
                        // Stopped, the caret is on the word heard (less the automatic backspace).
                        Assert.Equal(6, this.host.Invoke(() => box.SelectionStart));
                        Assert.InRange(playFrom("Hello"), 1, 1999);

                        this.host.Invoke(() =>
                        {
                            box.Select(box.Text.IndexOf("world"), 0);
                            foreach (char typed in "big ")
                            {
                                KeyPress.Invoke(box, new object[] { new KeyPressEventArgs(typed) });
                                box.SelectedText = typed.ToString();
                            }
                            return 0;
                        });
                        Assert.Equal("Hello big world.", this.host.Invoke(() => box.Text).Trim());
                        Assert.InRange(playFrom("world"), 2000, 5999);

                        // Rewind from the menu winds back from the word to the start and stops there.
                        this.host.Invoke(() =>
                        {
                            box.Select(box.Text.IndexOf("world"), 0);
                            Field<ToolStripMenuItem>(window, "tcwDictationMIRewind").PerformClick();
                            return 0;
                        });
                        Assert.True(SpinWait.SpinUntil(() => !player._oTCAudioControl.IsSeeking(), 5000));
                        Assert.Equal(0, this.host.Invoke(position));
                    }
                    finally
                    {
                        // The host cancels the job: the window lets its player go and closes.
                        this.host.Invoke(() =>
                        {
                            window.CloseFromOperateDictationFile = true;
                            window.CancelFromOperateDictationFile = true;
                            window.Cancel();
                            return 0;
                        });
                    }
                    Assert.True(this.host.Invoke(() => window.IsDisposed));
                });
            }
            finally
            {
                options.SetCfgUsKeyboard(before);
                this.host.Invoke(() => { UtilDataManager.UpdateData(); return 0; });
                Directory.Delete(speaker, true);
            }
        }

        /// <summary>
        /// The transcription window's job finished through the window's file operations without an
        /// owner window (the finish's default): once the finish dialog is answered, the edited text
        /// is stored in the job's document.
        /// </summary>
        [Fact]
        public void FinishingTheTranscriptionJobWithoutAnOwnerWindowStoresTheEditedDocument()
        {
            string folder = DictationModelTests.NewFolder();
            string path = DictationModelTests.NewDictation(folder, "DS0031.DS2", 13700 * 6 / 8);
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties item, true));
            var dictation = new DictationReference(item);
            string document = folder + "\\DS0031.rtf";
            File.WriteAllText(document, @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\pard Hello world.\par}");
            this.host.Recorders();
            WithOperation(this.host, operation =>
            {
                TCWMainWnd window = this.host.Invoke(() =>
                {
                    operation.PlayButtonEventOperation = new PlayButtonEventOperation();
                    operation.WindowForm = VoiceRecognitionEventOperation.WindowFormType.TextCorrectionWindow;
                    operation.RTFFilePath = document;
                    operation.PlayDictationData = dictation;
                    Assert.True(operation.Initialize(false));
                    var opened = new TCWMainWnd(dictation, OptionManagement.ModuleType.TM) { VoiceRecognitionEventOperation = operation };
                    opened.Show();
                    return opened;
                });
                try
                {
                    this.host.Invoke(() =>
                    {
                        RichTextBox box = Field<RichTextBox>(window, "_orichTextBoxTCEditor");
                        box.Select(box.Text.IndexOf("world"), 0);
                        box.SelectedText = "big ";
                        return 0;
                    });
                    this.host.Answer<TCWFinishedDialog>(dialog => dialog.AcceptButton.PerformClick());
                    this.host.Invoke(() => window.FileOperations.Finished());
                }
                finally
                {
                    this.host.Invoke(() =>
                    {
                        window.CloseFromOperateDictationFile = true;
                        window.CancelFromOperateDictationFile = true;
                        window.Cancel();
                        return 0;
                    });
                }
            });
            var saved = new RichTextBox();
            saved.LoadFile(document);
            Assert.Equal("Hello big world.", saved.Text.Trim());
        }

        /// <summary>
        /// The text editor as the program opens it for a job's document: it edits a copy in the
        /// editors' temporary folder and saves it back to the document.
        /// </summary>
        [Fact]
        public void TheTextEditorOpensEditsAndSavesAnRtfDocument()
        {
            string document = DictationModelTests.NewFolder() + "\\Letter.rtf";
            File.WriteAllText(document, @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\pard Dear Sir.\par}");
            // The program's device controller runs before an editor opens (the editor's event
            // operation asks it for the recorders).
            this.host.Recorders();
            string opened = null;
            WithOperation(this.host, operation => opened = this.host.Invoke(() =>
            {
                operation.RTFFilePath = document;
                var editor = new TEWMainWnd(OptionManagement.ModuleType.TM) { VoiceRecognitionEventOperation = operation };
                try
                {
                    editor.Show();
                    RichTextBox box = Field<RichTextBox>(editor, "_orichTextBoxTCEditor");
                    string text = box.Text;
                    box.Select(box.Text.IndexOf("Sir"), 3);
                    box.SelectedText = "Madam";
                    Field<ToolStripMenuItem>(editor, "tcwFileMISave").PerformClick();
                    return text;
                }
                finally
                {
                    // The host closes the window (a user's close only asks the host).
                    editor.CloseFromOperateDictationFile = true;
                    editor.Close();
                    Assert.True(editor.IsDisposed);
                }
            }));
            Assert.Equal("Dear Sir.", opened.Trim());
            var saved = new RichTextBox();
            saved.LoadFile(document);
            Assert.Equal("Dear Madam.", saved.Text.Trim());
        }
    }
}
