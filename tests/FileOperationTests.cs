/*
 * Drives the file-operation engine through a shared FileOperationHost. Each test builds DSS or WAV
 * files in its own temporary source folder, imports them into one of the profile's folders, and
 * runs a command. It then checks the result by reading back the folder listing, the dictation's
 * .xml manage file or its DSS header. Commands that return a result object go through host.Run,
 * and those that return a ResultCode at once go through host.Invoke. Dialogs a command will raise
 * are queued with host.Answer or AnswerMessage before the command starts. The host and its folders
 * outlive a single test, so tests use distinct file names and mostly distinct folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DSS;
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FolderLib;
using OptionManagement;
using Tests.Helpers;
using Xunit;
using AudioFormat = OptionManagement.AudioFormat;
using FolderType = DSS.FileOperationLib.FolderType;

namespace Tests
{
    /// <summary>
    /// The file-operation engine (018 FileOperationLib) through FileOperation, as the dictation
    /// module drives it: folders and options from 017's default settings in the test's home, the
    /// commands started on the UI thread, their dialogs answered as the user would.
    /// </summary>
    [Collection("FileOperation")]
    public class FileOperationTests
    {
        /// <summary>
        /// Supplied by xUnit through the constructor; it holds the engine, the option manager, the
        /// folder lookup and the queue of dialog answers that every helper below goes through.
        /// </summary>
        private readonly FileOperationHost host;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own randomly named
        /// source directory for the files it creates before importing them.
        /// </summary>
        private readonly string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public FileOperationTests(FileOperationHost host)
        {
            this.host = host;
            // Created up front because NewDss and NewWav write straight into it without creating
            // folders.
            Directory.CreateDirectory(this.source);
        }

        /// <summary>A dictation as a recorder leaves it: audio bytes with a DSS header of an author, recording finished.</summary>
        internal static string NewDss(string folder, string name, string author)
        {
            // The file is written before the header control opens it, so the header is laid over
            // an existing file of audio bytes.
            string path = Path.Combine(folder, name);
            // 1600 zero bytes serve as the audio; the join test later relies on this exact size to
            // work out the header length.
            File.WriteAllBytes(path, new byte[1600]);
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                // A new header is written before any field is set; the author and status set next
                // go into that header.
                control.DSSNewHeader(null);
                control.AuthorID = author;
                control.StatusWord = DssStatusWord.Finished;
            }
            // The using block has ended here, so the header control is disposed before callers
            // open the file again.
            return path;
        }

        private string NewDss(string name)
        {
            // Every dictation made here has author AUTH1, which later assertions compare against
            // after copies, conversions, decryption and failed edits.
            return NewDss(this.source, name, "AUTH1");
        }

        /// <summary>A PCM WAV file of silence: 8 kHz, 16 bit, mono.</summary>
        internal static string NewWav(string folder, string name, int seconds)
        {
            string path = Path.Combine(folder, name);
            // Data size is sample rate × bytes per sample × seconds; for the 2-second file used
            // below that is 8000 × 2 × 2 = 32000 bytes.
            int bytes = 8000 * 2 * seconds;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                // The RIFF size counts everything after these first 8 bytes: 4 for "WAVE", 24 for
                // the fmt chunk, 8 for the data chunk header, plus the data, so 36 + 32000 = 32036
                // for two seconds.
                w.Write(36 + bytes);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // Size of the PCM fmt chunk body that follows.
                w.Write(16);
                // Audio format 1 (PCM), then 1 channel.
                w.Write((short)1);
                w.Write((short)1);
                w.Write(8000);
                // Byte rate and block align follow from mono 16-bit: 8000 × 2 = 16000 bytes a
                // second, 2 bytes a frame.
                w.Write(16000);
                w.Write((short)2);
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(bytes);
                // All-zero samples, so the file is silence of exactly the stated length.
                w.Write(new byte[bytes]);
            }
            return path;
        }

        private FolderReference Folder(FolderType type)
        {
            return this.host.Folder(type);
        }

        /// <summary>
        /// A null filter lists every dictation in the folder; a list view narrows the listing to
        /// what that view would show.
        /// </summary>
        private List<DictationReference> Dictations(FolderReference folder, UsrWcMainWindowListView filter = null)
        {
            return this.host.Dictations(folder, filter);
        }

        private DictationReference Dictation(FolderType type, string name)
        {
            // Single throws when the name is absent or appears twice, so each assertion built on
            // it also checks that exactly one dictation carries that name.
            return Dictations(Folder(type)).Single(d => d.FileName == name);
        }

        /// <summary>
        /// The third argument is false here, so the source file is left in place; the name-clash
        /// test passes true to import with the original deleted.
        /// </summary>
        private DictationReference Import(string file, FolderType type)
        {
            FolderReference folder = Folder(type);
            // The import must succeed, or the test stops here before the lookup below.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ImportFile(new List<string> { file }, folder, false, out spec)).ResultCode);
            return Dictation(type, Path.GetFileName(file));
        }

        /// <summary>The kinds of the history entries in a dictation's manage file.</summary>
        private static EditJobHistory.JobKind[] History(DictationReference dictation)
        {
            // The manage file sits beside the audio file as its path plus ".xml"; entries come
            // back in document order, which the exact-sequence assertions below depend on, and
            // Enum.Parse throws on a Kind name the enum lacks.
            return XDocument.Load(dictation.FilePath + ".xml").Descendants("History")
                .Select(h => (EditJobHistory.JobKind)Enum.Parse(typeof(EditJobHistory.JobKind), h.Element("Kind").Value)).ToArray();
        }

        private static string ManageValue(DictationReference dictation, string element)
        {
            // Only a direct child of the root is read; a missing element makes Element return null
            // and the Value access throw.
            return XDocument.Load(dictation.FilePath + ".xml").Root.Element(element).Value;
        }

        private static void TypePasswords(Form dialog, string password)
        {
            // Only the dialog's top-level text boxes are filled, all with the same text, so a
            // password box and its confirmation get matching values.
            foreach (TextBox box in dialog.Controls.OfType<TextBox>())
            {
                box.Text = password;
            }
            ((Button)dialog.AcceptButton).PerformClick();
        }

        [Fact]
        public void RegistersTheFoldersOfTheProfileAndANewSubfolder()
        {
            List<FolderReference> folders = null;
            // The whole folder tree comes back as one root whose subfolders are the trays.
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.GetAllFolders(out folders)));
            List<FolderReference> trays = Assert.Single(folders).SubFolders;
            // Folders A-G are in the download tray of the dictation tray.
            FolderReference downloadTray = trays.Single(f => f.FolderType == FolderType.DictationTray).SubFolders.Single(f => f.FolderType == FolderType.DownloadTray);
            FolderReference folderA = downloadTray.SubFolders.Single(f => f.FolderType == FolderType.FolderA);
            // Folder A of the default settings lives under the user's Documents folder, in
            // Dictation\FolderA.
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Dictation", "FolderA"), folderA.TargetPath.PathIs);
            Assert.True(Directory.Exists(folderA.TargetPath.PathIs));
            Assert.Contains(trays, f => f.FolderType == FolderType.DocumentTray);

            CommandSpecification spec = null;
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.NewFolder(folderA, "Letters", "", out spec)));
            string letters = Path.Combine(folderA.TargetPath.PathIs, "Letters");
            Assert.True(Directory.Exists(letters));
            // The tree is read again after NewFolder, so the walk below sees the new subfolder.
            this.host.Invoke(() => this.host.Engine.GetAllFolders(out folders));
            // Folder A is expected to have exactly one subfolder, so no other test may create a
            // subfolder there.
            FolderReference sub = Assert.Single(folders[0].SubFolders.Single(f => f.FolderType == FolderType.DictationTray).SubFolders.Single(f => f.FolderType == FolderType.DownloadTray).SubFolders.Single(f => f.FolderType == FolderType.FolderA).SubFolders);
            Assert.Equal(FolderType.SubFolder, sub.FolderType);
            Assert.Equal(letters, sub.TargetPath.PathIs);
            // The subfolder is kept in the option profile, under Folder A, with a folder type of its own.
            System.Collections.ArrayList profile;
            // Besides the folder tree, the option profile's folder list also has to contain the
            // new folder.
            Assert.Equal(Return.retSuccess, this.host.Options.GetCfgFdFolderList(out profile));
            CfgFdFolder kept = profile.Cast<CfgFdFolder>().Single(f => f.strName == "Letters");
            Assert.Equal(3u, kept.uiParent);
            Assert.True(kept.uiType >= 20000);
        }

        [Fact]
        public void ImportsADssAndAWavFileIntoAFolder()
        {
            // The DSS file is imported into Folder B; the WAV file of 2 seconds (32044 bytes on
            // disk) goes to the same folder.
            DictationReference dss = Import(NewDss("import.dss"), FolderType.FolderB);
            DictationReference wav = Import(NewWav(this.source, "speech.wav", 2), FolderType.FolderB);

            // The author and finished status come from the header NewDss wrote, read back through
            // the imported dictation's reference.
            Assert.Equal("AUTH1", dss.AuthorID);
            Assert.Equal(DictationStatus.Finished, dss.DictationStatus);
            Assert.Contains(EditJobHistory.JobKind.ImportDictation, History(dss));
            // A WAV file has no DSS header, yet it still gets a manage file after import.
            Assert.True(File.Exists(wav.FilePath + ".xml"));
            // The originals stay where they were; a copy of each is kept in the backup folder.
            Assert.True(File.Exists(Path.Combine(this.source, "import.dss")));
            // The backup copy keeps the source's file name.
            Assert.True(File.Exists(Path.Combine(Folder(FolderType.Backup).TargetPath.PathIs, "import.dss")));
        }

        [Fact]
        public void CopiesMovesAndDeletesDictations()
        {
            DictationReference dictation = Import(NewDss("copy.dss"), FolderType.FolderC);

            // Paste with EFFECT_COPY, run with the PasteFile command kind passed to Run as well.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.PasteFile(Folder(FolderType.FolderD), new List<string> { dictation.FilePath }, CopyEffect.EFFECT_COPY, out spec), AsyncCommand.PasteFile).ResultCode);
            Assert.Equal("AUTH1", Dictation(FolderType.FolderD, "copy.dss").AuthorID);
            // The original in Folder C must still exist after a copy.
            Assert.True(File.Exists(dictation.FilePath));

            // The same source is pasted again, now with EFFECT_MOVE, into Folder E;
            // dictation.FilePath still points at the Folder C location.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.PasteFile(Folder(FolderType.FolderE), new List<string> { dictation.FilePath }, CopyEffect.EFFECT_MOVE, out spec), AsyncCommand.PasteFile).ResultCode);
            DictationReference moved = Dictation(FolderType.FolderE, "copy.dss");
            Assert.DoesNotContain(Dictations(Folder(FolderType.FolderC)), d => d.FileName == "copy.dss");
            Assert.False(File.Exists(dictation.FilePath));
            // The manage file moves with the dictation to its new place.
            Assert.True(File.Exists(moved.FilePath + ".xml"));

            // Deleting moves the dictation into the recycle box (the default delete option).
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.DeleteDictation(Folder(FolderType.FolderE), new List<DictationReference> { moved }, false, out spec)).ResultCode);
            Assert.DoesNotContain(Dictations(Folder(FolderType.FolderE)), d => d.FileName == "copy.dss");
            Assert.False(File.Exists(moved.FilePath));
            DictationReference recycled = Dictation(FolderType.RecycleBox, "copy.dss");
            // The recycle box copy records the move to the recycler in its history.
            Assert.Contains(EditJobHistory.JobKind.AtMoveToRecycler_EmptyAdditionalValue, History(recycled));
        }

        [Fact]
        public void ChangesTheStatusAndEditsTheJobDataWithHistory()
        {
            DictationReference dictation = Import(NewDss("status.dss"), FolderType.FolderC);
            CommandSpecification spec = null;
            // Process and status are changed together in one call, and the change is checked on a
            // freshly listed reference rather than on the one passed in.
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.ChangeDictationProcessStatus(dictation, DictationProcess.Waiting, DictationStatus.Edited, out spec)));
            DictationReference changed = Dictation(FolderType.FolderC, "status.dss");
            Assert.Equal(DictationProcess.Waiting, changed.DictationProcess);
            Assert.Equal(DictationStatus.Edited, changed.DictationStatus);
            Assert.Contains(EditJobHistory.JobKind.ProcessStatusWasChanged, History(changed));

            // The job data dialog edits the dictation's reference, which EditDictation then writes.
            DictationReference edited = Import(NewDss("jobdata.dss"), FolderType.FolderC);
            edited.AuthorID = "AUTH2";
            edited.WorkTypeID = "LETTER";
            edited.Notes = "call back";
            // The edited reference itself is what EditDictation writes; the two booleans are
            // passed as the job data dialog path uses them here.
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.EditDictation(edited, out spec, false, true)));
            DictationReference read = Dictation(FolderType.FolderC, "jobdata.dss");
            Assert.Equal(new[] { "AUTH2", "LETTER", "call back" }, new[] { read.AuthorID, read.WorkTypeID, read.Notes });
            // The work type is checked both in the listing and in the manage file XML, and the
            // author in the DSS header below, so each store is covered.
            Assert.Equal("LETTER", ManageValue(read, "WorkTypeID"));
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(read.FilePath, false))
            {
                Assert.Equal("AUTH2", header.AuthorID);
            }
            // The expected history is exact and ordered: import, then one entry each for author,
            // work type and notes, so any extra or reordered entry fails.
            Assert.Equal(new[] { EditJobHistory.JobKind.ImportDictation, EditJobHistory.JobKind.Author, EditJobHistory.JobKind.WorkType, EditJobHistory.JobKind.Note }, History(read));
        }

        [Fact]
        public void EncryptsAndDecryptsADictationRefusingAWrongPassword()
        {
            DictationReference dictation = Import(NewDss("secret.dss"), FolderType.FolderE);
            // The answer is queued before the command runs; it fills the password fields with
            // "secret" and confirms.
            this.host.Answer<EncryptionPasswordDialog>(dialog => TypePasswords(dialog, "secret"));
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.DoEncryptFile(Folder(FolderType.FolderE), new List<DictationReference> { dictation }, out spec)).ResultCode);
            DictationReference encrypted = Dictation(FolderType.FolderE, "secret.dss");
            // Encryption shows both in the listing and as the header's encryption status.
            Assert.True(encrypted.IsEncrypted);
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(encrypted.FilePath, false))
            {
                Assert.Equal(DssEncryptStatus.Encrypted, header.EncryptionStatus);
            }

            // A wrong password is refused with a warning and asked for again.
            int told = this.host.Told.Count;
            // Two answers are queued in order: the first dialog gets the wrong password, the
            // second, shown after the warning, the right one.
            this.host.Answer<DecryptDialog>(dialog => TypePasswords(dialog, "wrong"));
            this.host.Answer<DecryptDialog>(dialog => TypePasswords(dialog, "secret"));
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.DoDecryptFile(Folder(FolderType.FolderE), new List<DictationReference> { encrypted }, out spec)).ResultCode);
            // Exactly one message was shown during decryption: the refusal of the wrong password.
            Assert.Equal(told + 1, this.host.Told.Count);
            Assert.False(Dictation(FolderType.FolderE, "secret.dss").IsEncrypted);
            // The decrypted file keeps its path, so the header is reopened at the same place and
            // must still carry the original author.
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(encrypted.FilePath, false))
            {
                Assert.Equal(DssEncryptStatus.NotEncrypted, header.EncryptionStatus);
                Assert.Equal("AUTH1", header.AuthorID);
            }
        }

        [Fact]
        public void ConvertsADictationToWav()
        {
            FolderReference folder = Folder(FolderType.FolderF);
            DictationReference dictation = Import(NewDss("convert.dss"), FolderType.FolderF);
            // Converted into the same folder's own path, as WAV; the source is not asked to be
            // deleted.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ConvertDictation(folder, folder.TargetPath.PathIs, new List<DictationReference> { dictation }, AudioFormat.WAV, false, DeleteKinds.Moveitem, out spec)).ResultCode);

            // The result takes the source's base name with a .wav extension and carries the
            // source's author into its manage data.
            DictationReference wav = Dictation(FolderType.FolderF, "convert.wav");
            Assert.Equal("AUTH1", wav.AuthorID);
            byte[] riff = File.ReadAllBytes(wav.FilePath);
            // A RIFF WAVE file starts with "RIFF" at byte 0 and "WAVE" at byte 8, with the chunk
            // size in between.
            Assert.Equal("RIFFWAVE", Encoding.ASCII.GetString(riff, 0, 4) + Encoding.ASCII.GetString(riff, 8, 4));
            // The source DSS file is kept beside the conversion.
            Assert.True(File.Exists(dictation.FilePath));
        }

        /// <summary>The conversion of a dictation whose author was edited keeps that edit in its history.</summary>
        [Fact]
        public void AConversionKeepsTheEditHistoryOfItsSource()
        {
            FolderReference folder = Folder(FolderType.FolderF);
            DictationReference edited = Import(NewDss("history.dss"), FolderType.FolderF);
            edited.AuthorID = "AUTH2";
            CommandSpecification spec = null;
            // The author edit gives the source an Author history entry after its ImportDictation
            // entry before conversion.
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.EditDictation(edited, out spec, false, true)));
            DictationReference source = Dictation(FolderType.FolderF, "history.dss");
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification converted) => this.host.Engine.ConvertDictation(folder, folder.TargetPath.PathIs, new List<DictationReference> { source }, AudioFormat.WAV, false, DeleteKinds.Moveitem, out converted)).ResultCode);

            // The converted file's history must equal the source's entry for entry, in the same
            // order.
            Assert.Equal(History(source), History(Dictation(FolderType.FolderF, "history.wav")));
        }

        [Fact]
        public void SplitsADictationAndJoinsTwo()
        {
            FolderReference folder = Folder(FolderType.FolderF);
            DictationReference whole = Import(NewDss("whole.dss"), FolderType.FolderF);
            // The part names are taken from the queue in order, so the first part is part1.dss and
            // the second part2.dss.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.SplitDictation(folder, whole, new Queue<string>(new[] { "part1.dss", "part2.dss" }), 400, AudioFormat.DSS, out spec)).ResultCode);
            long part1 = new FileInfo(Dictation(FolderType.FolderF, "part1.dss").FilePath).Length;
            long part2 = new FileInfo(Dictation(FolderType.FolderF, "part2.dss").FilePath).Length;
            // The first part is expected to be shorter than the second, and the split leaves the
            // whole dictation in place.
            Assert.True(part1 < part2);
            Assert.True(File.Exists(whole.FilePath));

            List<DictationReference> two = new List<DictationReference> { Import(NewDss("first.dss"), FolderType.FolderF), Import(NewDss("second.dss"), FolderType.FolderF) };
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.JoinDictation(folder, two, "joined.dss", AudioFormat.DSS, out spec)).ResultCode);
            DictationReference joined = Dictation(FolderType.FolderF, "joined.dss");
            // The audio of both (1600 bytes each, taken in whole frames), after one header.
            long header = new FileInfo(two[0].FilePath).Length - 1600;
            Assert.InRange(new FileInfo(joined.FilePath).Length - header, 3190, 3200);
        }

        /// <summary>A join of two DS2 dictations in DSS Pro (DS2 standard play), as the join dialog offers it, is a DS2 file.</summary>
        [Fact]
        public void AJoinOfTwoDs2DictationsIsADs2File()
        {
            FolderReference folder = Folder(FolderType.FolderF);
            // NewDss writes a DSS header into files named .ds2; the join is asked for in DS2
            // standard play.
            List<DictationReference> two = new List<DictationReference> { Import(NewDss("pro1.ds2"), FolderType.FolderF), Import(NewDss("pro2.ds2"), FolderType.FolderF) };
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.JoinDictation(folder, two, "pro.ds2", AudioFormat.DS2_STYPE1, out spec)).ResultCode);

            // Only the presence of the joined file in the listing is checked.
            Assert.Contains(Dictations(folder), d => d.FileName == "pro.ds2");
        }

        [Fact]
        public void TheResultsOfASplitAJoinAndAConversionCanBeDeletedAndTheirStatusChanged()
        {
            // Folder G is also used by the export and lock tests, so the names here are chosen not
            // to meet theirs.
            FolderReference folder = Folder(FolderType.FolderG);
            DictationReference whole = Import(NewDss("cut.dss"), FolderType.FolderG);
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.SplitDictation(folder, whole, new Queue<string>(new[] { "cut1.dss", "cut2.dss" }), 400, AudioFormat.DSS, out spec)).ResultCode);
            List<DictationReference> two = new List<DictationReference> { Import(NewDss("glue1.dss"), FolderType.FolderG), Import(NewDss("glue2.dss"), FolderType.FolderG) };
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.JoinDictation(folder, two, "glued.dss", AudioFormat.DSS, out spec)).ResultCode);
            // Only glue1.dss is converted, which gives glue1.wav, the third of the results deleted
            // below.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ConvertDictation(folder, folder.TargetPath.PathIs, new List<DictationReference> { two[0] }, AudioFormat.WAV, false, DeleteKinds.Moveitem, out spec)).ResultCode);

            // They are finished recordings, which the dictation module's command table lets be deleted.
            string[] results = { "cut1.dss", "glued.dss", "glue1.wav" };
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.DeleteDictation(folder, results.Select(name => Dictation(FolderType.FolderG, name)).ToList(), false, out spec)).ResultCode);
            // None of the three names may remain in Folder G after the delete.
            Assert.Empty(Dictations(folder).Select(d => d.FileName).Intersect(results));
            // Intersect yields distinct names, so a count of 3 means each of the three results is
            // in the recycle box at least once.
            Assert.Equal(3, Dictations(Folder(FolderType.RecycleBox)).Select(d => d.FileName).Intersect(results).Count());

            // Any process and status of the enums may be set.
            CommandSpecification changed = null;
            // Setting Transcription with Finished must succeed on a split result as it would on
            // any dictation.
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.ChangeDictationProcessStatus(Dictation(FolderType.FolderG, "cut2.dss"), DictationProcess.Transcription, DictationStatus.Finished, out changed)));
            Assert.Equal(DictationProcess.Transcription, Dictation(FolderType.FolderG, "cut2.dss").DictationProcess);
        }

        [Fact]
        public void ExportsADictationToAFolder()
        {
            DictationReference dictation = Import(NewDss("export.dss"), FolderType.FolderG);
            string target = Path.Combine(this.source, "exported");
            Directory.CreateDirectory(target);
            // Exported from Folder G to a plain directory outside the profile's folders.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ExportFile(Folder(FolderType.FolderG), new List<DictationReference> { dictation }, target, false, DeleteKinds.Moveitem, out spec)).ResultCode);
            // An export is always saved as WAV.
            Assert.Equal(new[] { "export.wav" }, Directory.GetFiles(target).Select(Path.GetFileName).Where(f => !f.EndsWith(".xml")).ToArray());
            // The export leaves the dictation in Folder G in place.
            Assert.True(File.Exists(dictation.FilePath));
        }

        [Fact]
        public void AnImportSkippedAtANameClashKeepsItsOriginal()
        {
            // A dictation named clash.dss is imported into Folder A first, so the second import
            // below meets the same name.
            Import(NewDss("clash.dss"), FolderType.FolderA);
            string other = Path.Combine(this.source, "other");
            Directory.CreateDirectory(other);
            // A second file of the same name with a different author and, below, a different
            // recording end time, so it is not the same dictation.
            string original = NewDss(other, "clash.dss", "AUTH2");
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(original, false))
            {
                control.RecEndDateTime = new DateTime(2001, 2, 3, 4, 5, 6);
            }

            // Imported with its original deleted, but the user skips it at the name clash.
            bool asked = false;
            // Clicking the dialog's Cancel button is the user's skip at the rename-or-overwrite
            // prompt; the flag records that the prompt appeared.
            this.host.Answer<PromptFileRenameOverwite>(dialog => { asked = true; ((Button)dialog.CancelButton).PerformClick(); });
            // Imported with true, asking for the original to be deleted; the result code is not
            // checked, only the effects.
            this.host.Run((out CommandSpecification spec) => this.host.Engine.ImportFile(new List<string> { original }, Folder(FolderType.FolderA), true, out spec));
            Assert.True(asked);
            // The skipped import must leave its original file on disk.
            Assert.True(File.Exists(original));
        }

        [Fact]
        public void ExportingADictationKeepsItsManageFile()
        {
            DictationReference dictation = Import(NewDss("kept.dss"), FolderType.FolderG);
            string target = Path.Combine(this.source, "kept");
            Directory.CreateDirectory(target);
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ExportFile(Folder(FolderType.FolderG), new List<DictationReference> { dictation }, target, false, DeleteKinds.Moveitem, out spec)).ResultCode);
            // An export is a copy: the dictation keeps its manage file.
            Assert.True(File.Exists(dictation.FilePath + ".xml"));
            // The exported WAV gets a manage file of its own named after it.
            Assert.True(File.Exists(Path.Combine(target, "kept.wav.xml")));
        }

        [Fact]
        public void ACopyFromAFileHeldOpenElsewhereKeepsTheFileItWouldReplace()
        {
            string from = Path.Combine(this.source, "held.dss");
            string to = Path.Combine(this.source, "replaced.dss");
            File.WriteAllBytes(from, new byte[16]);
            File.WriteAllBytes(to, new byte[] { 1, 2, 3 });
            // FileShare.None holds the source exclusively, so the copy cannot open it while this
            // stream is open.
            using (new FileStream(from, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // The copy has to report something other than FileOpsOk.
                Assert.NotEqual(ResultCode.FileOpsOk, FileCopyWithProgress.Copy(to, from, null));
            }
            // The file at the other path must still hold its three original bytes.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(to));
        }

        [Fact]
        public void FiltersAFolderByStatus()
        {
            Import(NewDss("finished.dss"), FolderType.FolderD);
            string pendingFile = NewDss("pending.dss");
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(pendingFile, false))
            {
                // The second file is marked pending in its header before import, so the two
                // dictations differ only in status.
                control.StatusWord = DssStatusWord.Pending;
            }
            Import(pendingFile, FolderType.FolderD);

            // The list view's settings (options' list view information) with its process/status
            // column filtered to finished recordings.
            XmlDocument settings = new XmlDocument();
            // The process_status column filter is enabled with kind "selected" and the list
            // "Recording,Finished", so a pending dictation falls outside it.
            settings.LoadXml("<classification kind='DownloadTray'><sort_info><target/><order>0</order></sort_info><items>"
                + "<process_status enabled='1' order='0' width='80'><filter enabled='1'><kind>selected</kind><specify>Recording,Finished</specify></filter></process_status>"
                + "</items></classification>");
            UsrWcMainWindowListView view = new UsrWcMainWindowListView(settings.DocumentElement);
            string[] shown = Dictations(Folder(FolderType.FolderD), view).Select(d => d.FileName).ToArray();
            Assert.Contains("finished.dss", shown);
            Assert.DoesNotContain("pending.dss", shown);
            // Without the view, the pending dictation is still listed, so the filter and not the
            // import removed it from the filtered listing.
            Assert.Contains(Dictations(Folder(FolderType.FolderD)), d => d.FileName == "pending.dss");
        }

        [Fact]
        public void ACommandOnALockedDictationReportsItsErrorCode()
        {
            string file = NewDss("locked.dss");
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(file, false))
            {
                // The lock is set in the header before import, so the imported dictation starts
                // out locked.
                control.AttributeFlag = DssAttributeFlag.Lock;
            }
            DictationReference locked = Import(file, FolderType.FolderG);
            Assert.True(locked.IsLocked);

            CommandSpecification spec = null;
            // A locked dictation gives different codes for an author change and for a status
            // change; each is checked separately.
            Assert.Equal(ResultCode.CannotChangeForFileLockWarning, this.host.Invoke(() => this.host.Engine.ChangeDictationAuthorID(locked, "AUTH2", out spec)));
            Assert.Equal(ResultCode.CANNOT_OPERATE_LOCKED_DICT, this.host.Invoke(() => this.host.Engine.ChangeDictationProcessStatus(locked, DictationProcess.Waiting, DictationStatus.Edited, out spec)));
            // Neither refused change may reach the dictation; its author is still the one NewDss
            // wrote.
            Assert.Equal("AUTH1", Dictation(FolderType.FolderG, "locked.dss").AuthorID);

            // Deleting it asks first; No keeps it.
            this.host.AnswerMessage("No");
            this.host.Run((out CommandSpecification delete) => this.host.Engine.DeleteDictation(Folder(FolderType.FolderG), new List<DictationReference> { locked }, false, out delete));
            // The locked file must still exist after the answer.
            Assert.True(File.Exists(locked.FilePath));
        }

        /// <summary>An author, work type or notes change whose header write fails (a value longer than the header holds) is reported as failed.</summary>
        [Fact]
        public void AJobDataChangeWhoseHeaderWriteFailsIsReportedAsFailed()
        {
            DictationReference dictation = Import(NewDss("toolong.dss"), FolderType.FolderB);
            CommandSpecification spec = null;
            // The flag is static and seen by every header control, so it is reset in finally even
            // if an assertion fails.
            DssHeaderControl.EnableThrowException = true;
            try
            {
                // The author and work type values are 17 characters each and the notes 101
                // characters.
                Assert.NotEqual(ResultCode.Success, this.host.Invoke(() => this.host.Engine.ChangeDictationAuthorID(dictation, "AUTHOR-WITH-17-CH", out spec)));
                Assert.NotEqual(ResultCode.Success, this.host.Invoke(() => this.host.Engine.ChangeDictationWorkTypeID(dictation, "WORKTYPE-17-CHARS", out spec)));
                Assert.NotEqual(ResultCode.Success, this.host.Invoke(() => this.host.Engine.ChangeDictationNotes(dictation, new string('n', 101), out spec)));
            }
            finally
            {
                DssHeaderControl.EnableThrowException = false;
            }
            // The refused change leaves the author the dictation had before.
            Assert.Equal("AUTH1", Dictation(FolderType.FolderB, "toolong.dss").AuthorID);
        }

        /// <summary>Changing the speech recognition flag, and converting option items of a remote-protocol file, close the header they open: the header library then hands out the same handle again.</summary>
        [Fact]
        public void ChangingTheRecognitionFlagAndConvertingOptionItemsCloseTheHeaderTheyOpen()
        {
            DictationReference dictation = Import(NewDss("recognition.dss"), FolderType.FolderE);
            CommandSpecification spec = null;
            // Pending finalizers run before the baseline is taken, so the handle the library hands
            // out is not shifted by objects left from earlier code.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            uint free, handle;
            // Opening and at once closing the file gives the handle value the library hands out
            // when nothing else holds one; a command that closes its header afterwards leaves that
            // same value free.
            DssFormatWrapper.DssOpenFileW(out free, dictation.FilePath);
            DssFormatWrapper.DssCloseFile(free);

            // Called with true to set the flag, then the handle is taken again and compared.
            Assert.Equal(ResultCode.Success, this.host.Invoke(() => this.host.Engine.ChangeDictationVoiceRecognition(dictation, true, out spec)));
            DssFormatWrapper.DssOpenFileW(out handle, dictation.FilePath);
            DssFormatWrapper.DssCloseFile(handle);
            // A different handle here would mean the command still holds the one it opened.
            Assert.Equal(free, handle);

            // The work item is marked as a remote-protocol dictation file with an empty queue of
            // option items.
            WorkItemProperties remote = new WorkItemProperties(dictation) { FileFormat = DssFileFormat.WumProtocolDictationFile, OptionItemData = new Queue<DssOptionItem>() };
            DssOptionalInfo info = new DssOptionalInfo();
            // Called on the processor directly, not through Invoke; the handle check below is the
            // same as for the recognition flag.
            this.host.Engine.Processor.UpdateDictationOptionItem(remote, true, ref info, false, null);
            DssFormatWrapper.DssOpenFileW(out handle, dictation.FilePath);
            DssFormatWrapper.DssCloseFile(handle);
            Assert.Equal(free, handle);
        }

        [Fact]
        public void ARenameOutsideThatOnlyChangesTheCaseOfADictationRenamesItInItsRecord()
        {
            string file = NewDss("casing.dss");
            WorkItemProperties item;
            // The true argument has the dictation's record made for the file before it is renamed.
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(file), out item, true));
            string renamed = Path.Combine(this.source, "CASING.dss");
            // The rename happens outside the engine and only changes the case of the name.
            File.Move(file, renamed);
            // The processor is told of the rename with the old and new paths, as a folder watcher
            // would report them.
            Assert.Equal(ResultCode.Success, this.host.Engine.Processor.RenamedFileFromFolderWatcher(file, renamed));
            // The record is loaded from the manage file of the renamed path, and its stored file
            // name must now have the new case.
            DSS.DictationXMLLib.DictationXML record = new DSS.DictationXMLLib.DictationXML(renamed);
            Assert.True(record.LoadFromManageFile());
            Assert.Equal("CASING.dss", record.FileName);
        }

        [Fact]
        public void ACopiedFolderKeepsItsEncryptionFormatAndSpeechRecognition()
        {
            FolderReference folder = new FolderReference(FolderType.CustomFolder);
            folder.EncryptionFormat = new DSS.FileOperationLib.FolderAttributes.EncryptionFormat { EncryptionFormatIs = EncryptionFormatType.AES256 };
            folder.BackgroundSR = new DSS.FileOperationLib.FolderAttributes.BackgroundSR { AutoEnqueue = true, TargetFile = 2 };

            // The copy constructor is checked for the encryption format and both background speech
            // recognition values.
            FolderReference copy = new FolderReference(folder);
            Assert.Equal(EncryptionFormatType.AES256, copy.EncryptionFormat.EncryptionFormatIs);
            Assert.True(copy.BackgroundSR.AutoEnqueue);
            Assert.Equal(2u, copy.BackgroundSR.TargetFile);
        }
    }
}
