/*
 * Builds small DS2 dictations on disk, joins two of them with JoinControler, splits the result
 * with SplitControler, and reads each produced file back through FileOperationProcessor to check
 * its recording time and index marks. NewDictation writes a file of the size a given length needs,
 * sets its header and turns it into a DictationReference. Destination only names an output file.
 * Run starts a converter and requires it to report Complete right after Start returns. A second
 * test opens the join dialog on the FileOperationHost's thread and checks the output format it
 * picks by default.
 */
using System.Collections.Generic;
using System.IO;
using DSS;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.PlayerLib;
using Tests.Helpers;
using Xunit;
using AudioFormat = OptionManagement.AudioFormat;

namespace Tests
{
    /// <summary>
    /// 018's join and split of dictations (DSS.PlayerLib.JoinControler, SplitControler) over the audio
    /// engine stand-in, beside the running file-operation engine that gives the new dictations the
    /// managed information of their sources.
    /// </summary>
    [Collection("FileOperation")]
    public class JoinSplitTests
    {
        /// <summary>
        /// Fixture shared by the FileOperation collection, so these tests use the engine that
        /// collection starts and do not run in parallel with its other tests.
        /// </summary>
        private readonly FileOperationHost host;

        public JoinSplitTests(FileOperationHost host)
        {
            this.host = host;
        }

        /// <summary>A DS2 dictation (standard play, 13700 bit/s) of a length in ms (a multiple of 80 ms, whole bytes), as a recorder leaves it: the length in its header, with its index marks.</summary>
        private static DictationReference NewDictation(string folder, string name, int milliseconds, params int[] marks)
        {
            // The byte count is 13700 × ms / 8000: 2000 ms gives 3425 bytes and 80 ms gives 137,
            // so only multiples of 80 ms come out whole. The product is an int, so it passes
            // int.MaxValue for lengths above 156750 ms.
            string path = DictationModelTests.NewDictation(folder, name, 13700 * milliseconds / 8000);
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                // The length and marks are written into the header as a recorder would leave them;
                // nothing here derives them from the audio bytes.
                control.RecTimeLength = milliseconds;
                control.IndexMarks.Items = marks;
            }
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties item, true));
            return new DictationReference(item);
        }

        private static DictationReference Destination(string folder, string name)
        {
            // Only a folder and a file name: the converter is expected to create this file.
            return new DictationReference(new WorkItemProperties { FolderPath = folder, FileName = name });
        }

        private static void Run(ConverterBase converter)
        {
            // The status is read as soon as Start(true) returns and must already be Complete, so
            // the whole conversion has to finish within that call.
            Assert.Equal(ResultCode.SUCCESS, converter.Start(true));
            converter.GetStatus(out ConverterStatus status);
            Assert.Equal(ConverterStatus.Complete, status);
        }

        [Fact]
        public void JoinsTwoDictationsAndSplitsOne()
        {
            string folder = DictationModelTests.NewFolder();
            DictationReference first = NewDictation(folder, "DS0031.DS2", 2000, 500);
            DictationReference second = NewDictation(folder, "DS0032.DS2", 2400, 1000);

            JoinControler join = new JoinControler();
            // One null entry per source dictation, in step with the sources array.
            Assert.Equal(ResultCode.SUCCESS, join.Preparation(Destination(folder, "DS0033.DS2"), new[] { first, second }, new string[] { null, null }, AudioFormat.DS2_SP));
            Run(join);
            join.GetAssumedOutputDictations(out DictationReference[] joined);
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(joined[0].FilePath), out WorkItemProperties whole, false));
            // 2000 ms + 2400 ms = 4400 ms.
            Assert.Equal(4400, whole.RecordingTime);
            // The second's mark comes after the first dictation.
            Assert.Equal(new List<int> { 500, 3000 }, whole.IndexMark);

            SplitControler split = new SplitControler();
            // Split at 1600 ms: the head keeps 0 to 1600 and the tail the remaining 4400 − 1600 =
            // 2800 ms.
            Assert.Equal(ResultCode.SUCCESS, split.Preparation(Destination(folder, "DS0034.DS2"), Destination(folder, "DS0035.DS2"), new DictationReference(whole), null, 1600, AudioFormat.DS2_SP));
            Run(split);
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(Path.Combine(folder, "DS0034.DS2")), out WorkItemProperties head, false));
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(Path.Combine(folder, "DS0035.DS2")), out WorkItemProperties tail, false));
            Assert.Equal(1600, head.RecordingTime);
            Assert.Equal(2800, tail.RecordingTime);
            // The mark at 500 lies before the split point, so it stays in the head unchanged; the
            // mark at 3000 moves to the tail as 3000 − 1600 = 1400.
            Assert.Equal(new List<int> { 500 }, head.IndexMark);
            Assert.Equal(new List<int> { 1400 }, tail.IndexMark);
        }

        /// <summary>
        /// The join dialog, opened on two stereo WAV recordings at 44.1 kHz, picks a stereo WAV
        /// format for the joined file by default.
        /// </summary>
        [Fact]
        public void TheJoinDialogKeepsStereoRecordingsStereo()
        {
            string folder = DictationModelTests.NewFolder();
            // 44100 samples/s × 2 channels × 16 bits = 1411200 bit/s, the PCM rate these
            // properties describe.
            DssQualityDetail stereo = new DssQualityDetail { Channels = 2, SamplesPerSec = 44100, BitsPerSample = 16, BitsPerSec = 1411200 };
            var recordings = new List<DictationReference>();
            foreach (string name in new[] { "WA0001.WAV", "WA0002.WAV" })
            {
                // No WAV file is written: the dialog is given only these properties.
                recordings.Add(new DictationReference(new WorkItemProperties { FolderPath = folder, FileName = name, FileFormat = DssFileFormat.Wav, QualityDetail = stereo }));
            }
            var target = this.host.Folder(FolderType.FolderB);
            // The dialog is created, shown and disposed on the host's thread, and its AudioFormat
            // is read before it is disposed.
            AudioFormat chosen = this.host.Invoke(() =>
            {
                using (var dialog = new DSS.GUIControlLib.JoinFiles())
                {
                    dialog.SelectedFolder = target;
                    dialog.DictationListData = recordings;
                    dialog.Show();
                    return dialog.AudioFormat;
                }
            });
            Assert.Equal(AudioFormat.WAV_8LIN_STE, chosen);
        }
    }
}
