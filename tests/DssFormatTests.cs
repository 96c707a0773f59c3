using System;
using System.IO;
using DSS.DssFormat;
using Xunit;

namespace Tests
{
    /// <summary>009 DssHeaderControl, 013 DssCrypt and 018 DssFormatHiddenWrapper on dictation files, through the DssOperator stand-in.</summary>
    public class DssFormatTests
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>DssHeaderFinalize is left to the end of a program: it releases the logger of the whole process.</summary>
        public DssFormatTests()
        {
            Directory.CreateDirectory(dir);
            Assert.Equal(DssHeaderResult.Success, DssHeaderControl.DssHeaderInitialize());
        }

        /// <summary>A recorded dictation: audio bytes with a new header.</summary>
        string NewDictation(string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, new byte[] { 10, 20, 30, 40, 50, 60 });
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                control.DSSNewHeader(null);
                Assert.Equal(DssHeaderResult.Success, control.LastError);
            }
            return path;
        }

        [Fact]
        public void NewDictationGetsAHeader()
        {
            string path = Path.Combine(dir, "new.dss");
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                Assert.False(control.HasHeader);
                Assert.Equal("", control.AuthorID);
                Assert.Equal(DssHeaderResult.ErrorNoHeader, control.LastError);

                control.DSSNewHeader(null);
                Assert.True(control.HasHeader);
            }
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                Assert.Equal(DssFileFormat.DssPro, control.FileFormat);
                Assert.Equal(DssObjectWord.Dictation, control.ObjectWord);
                Assert.Equal((int)DssPriorityLevel.Default, control.PriorityLevel);
                Assert.Equal(DateTime.Now.Date, control.RecStartDateTime.Date);
                Assert.Empty(control.IndexMarks.Items);
                Assert.Equal(DssEncryptStatus.NotEncrypted, control.EncryptionStatus);
            }
        }

        [Fact]
        public void EveryHeaderFieldIsReadBack()
        {
            string path = NewDictation("fields.dss");
            DateTime end = new DateTime(2024, 5, 6, 7, 8, 9);
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                control.GetHeaderInfo(out DssHeaderInfo info);
                info.AuthorID = "AUTHOR";
                info.TypistID = "TYPIST";
                info.JobNumber = 1234;
                info.ProcessWord = DssProcessWord.Transcription;
                info.StatusWord = DssStatusWord.Finished;
                info.PriorityLevel = 2;
                info.RecEndDateTime = end;
                info.RecTimeLength = 65000;
                info.IndexMarks = new[] { 100, 2000 };
                info.AttributeFlag = DssAttributeFlag.ReadOnly;
                Assert.Equal(DssHeaderResult.Success, control.SetHeaderInfo(info));
                Assert.Equal(DssHeaderResult.Success, control.SetOptionalHeaderInfo(new DssOptionalInfo
                {
                    WorkTypeID = "LETTER", DssStatus = DssStatus.Send, PriorityStatus = DssPriorityStatus.High, PlaybackPosition = 1500,
                    Notes = "urgent", OptionItems = new[] { new DssOptionItem("Dept", "Cardiology") }, VerbalComments = new[] { new DssVerbalComment(300, 900) },
                }));
            }
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                Assert.Equal(DssHeaderResult.Success, control.GetHeaderInfo(out DssHeaderInfo info));
                Assert.Equal(DssLicenseID.Minoza, info.LicenseID);
                Assert.Equal(("AUTHOR", "TYPIST", 1234, DssObjectWord.Dictation, DssProcessWord.Transcription, DssStatusWord.Finished, 2),
                    (info.AuthorID, info.TypistID, info.JobNumber, info.ObjectWord, info.ProcessWord, info.StatusWord, info.PriorityLevel));
                Assert.Equal(end, info.RecEndDateTime);
                Assert.Equal(control.RecStartDateTime, info.RecStartDateTime);
                Assert.Equal(65000, info.RecTimeLength);
                Assert.Equal(new[] { 100, 2000 }, info.IndexMarks);
                Assert.Equal(DssAttributeFlag.ReadOnly, info.AttributeFlag);

                Assert.Equal(DssHeaderResult.Success, control.GetOptionalHeaderInfo(out DssOptionalInfo optional));
                Assert.Equal(("LETTER", DssQuality.SP, DssStatus.Send, DssPriorityStatus.High, 1500, "urgent"),
                    (optional.WorkTypeID, optional.Quality, optional.DssStatus, optional.PriorityStatus, optional.PlaybackPosition, optional.Notes));
                Assert.Equal(("Dept", "Cardiology"), (optional.OptionItems[0].Name, optional.OptionItems[0].Id));
                Assert.Equal(new[] { new DssVerbalComment(300, 900) }, optional.VerbalComments);
                Assert.Equal(DssQuality.SP, control.QualityDetail.Quality);
                Assert.Equal(DssAutoVoiceRecognition.Disable, control.AutoVoiceRecognition);
            }
        }

        [Fact]
        public void AuthorWorkTypePriorityAndNotesAreChanged()
        {
            string path = NewDictation("change.dss");
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                control.AuthorID = "SMITH";
                control.WorkTypeID = "REPORT";
                control.PriorityLevel = 15;
                control.Notes = "please call back";
                control.PriorityLevel = 16;
                Assert.Equal(DssHeaderResult.ErrorHeaderParam, control.LastError);
                control.AuthorID = "A NAME LONGER THAN 16";
                Assert.Equal(DssHeaderResult.ErrorHeaderParam, control.LastError);
            }
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                Assert.Equal(("SMITH", "REPORT", 15, "please call back"), (control.AuthorID, control.WorkTypeID, control.PriorityLevel, control.Notes));
            }
        }

        [Fact]
        public void IndexMarksAndVerbalCommentsAreWrittenAndRead()
        {
            string path = NewDictation("marks.dss");
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                control.IndexMarks.Items = new[] { 1000, 5000 };
                Assert.Equal(DssHeaderResult.Success, control.IndexMarks.Insert(3000));
                Assert.Equal(DssHeaderResult.ErrorNotInserted, control.IndexMarks.Insert(3000));
                Assert.Equal(DssHeaderResult.Success, control.IndexMarks.Delete(1000));
                Assert.Equal(DssHeaderResult.ErrorNotDeleted, control.IndexMarks.Delete(1000));

                control.VerbalComments.Items = new[] { new DssVerbalComment(4000, 6000) };
                Assert.Equal(DssHeaderResult.Success, control.VerbalComments.Insert(new DssVerbalComment(1000, 2000)));
                Assert.Equal(DssHeaderResult.ErrorNotInserted, control.VerbalComments.Insert(new DssVerbalComment(1500, 4500)));
                Assert.Equal(DssHeaderResult.Success, control.VerbalComments.Insert(new DssVerbalComment(7000, 8000)));
                Assert.Equal(DssHeaderResult.Success, control.VerbalComments.Delete(5000));
            }
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                Assert.Equal(32, control.IndexMarks.Capacity);
                Assert.Equal(new[] { 3000, 5000 }, control.IndexMarks.Items);
                Assert.Equal(new[] { new DssVerbalComment(1000, 2000), new DssVerbalComment(7000, 8000) }, control.VerbalComments.Items);
            }
        }

        [Fact]
        public void EncryptedDictationOpensOnlyWithItsPassword()
        {
            string path = NewDictation("plain.dss"), encrypted = Path.Combine(dir, "plain.$dss"), decrypted = Path.Combine(dir, "decrypted.dss");
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                control.AuthorID = "SMITH";
            }
            Assert.Equal(DssHeaderResult.Success, DssCrypt.EncryptFile(encrypted, path, "secret", null, 0));
            Assert.NotEqual(File.ReadAllBytes(path), File.ReadAllBytes(encrypted));
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(encrypted, false))
            {
                Assert.Equal(DssEncryptStatus.Encrypt, control.EncryptionStatus);
                Assert.Equal("SMITH", control.AuthorID);
            }
            Assert.Equal(DssHeaderResult.ErrorEncrypted, DssCrypt.EncryptFile(decrypted, encrypted, "secret", null, 0));

            Assert.Equal(DssHeaderResult.ErrorInvalidPassword, DssCrypt.DecryptFile(decrypted, encrypted, "guess", null, 0));
            Assert.False(File.Exists(decrypted));
            int progress = 0;
            Assert.Equal(DssHeaderResult.Success, DssCrypt.DecryptFile(decrypted, encrypted, "secret", (p, param) => { progress = p + param; return 1; }, 5));
            Assert.Equal(105, progress);
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(decrypted));
            Assert.Equal(DssHeaderResult.ErrorDecrypt, DssCrypt.DecryptFile(encrypted, decrypted, "secret", null, 0));
        }

        [Fact]
        public void MissingFileAndOtherFilesAreRefused()
        {
            string missing = Path.Combine(dir, "missing.dss"), other = Path.Combine(dir, "other.wav");
            File.WriteAllText(other, "RIFF");
            Assert.Null(DssHeaderControl.GetHeaderControl(missing, false));
            Assert.Equal(DssHeaderResult.ErrorFileNotFound, DssCrypt.EncryptFile(other + ".enc", missing, "secret", null, 0));
            Assert.Equal(DssHeaderResult.ErrorNoHeader, DssCrypt.EncryptFile(other + ".enc", other, "secret", null, 0));
            DssHeaderControl.EnableThrowException = true;
            try
            {
                Assert.Equal(DssHeaderResult.ErrorFileNotFound, Assert.Throws<DssHeaderException>(() => DssHeaderControl.GetHeaderControl(missing, false)).HeaderResult);
                using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(other, false))
                {
                    Assert.Equal(DssHeaderResult.ErrorNoHeader, Assert.Throws<DssHeaderException>(() => control.JobNumber).HeaderResult);
                }
            }
            finally
            {
                DssHeaderControl.EnableThrowException = false;
            }
        }

        [Fact]
        public void HiddenWrapperSetsTheRecordingStartTime()
        {
            string path = NewDictation("start.dss");
            DssFormatHiddenWrapper.DSSTIME time = new DssFormatHiddenWrapper.DSSTIME { Year = 2023, Month = 11, Day = 12, Hour = 13, Minute = 14, Second = 15 };
            foreach (bool isVpnMode in new[] { false, true })
            {
                Assert.Equal(DssHeaderResult.Success, DssFormatHiddenWrapper.OpenFileW(out uint handle, path, isVpnMode));
                Assert.Equal(DssHeaderResult.Success, DssFormatHiddenWrapper.SetRecStartDateTime(handle, ref time, isVpnMode));
                Assert.Equal(DssHeaderResult.Success, DssFormatHiddenWrapper.CloseFile(handle, isVpnMode));
                using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, isVpnMode))
                {
                    Assert.Equal(new DateTime(time.Year, 11, 12, 13, 14, 15), control.RecStartDateTime);
                }
                time.Year++;
            }
        }
    }
}
