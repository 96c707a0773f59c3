/*
 * Tests the utility library's job-number store and its file-name generators. The job-number test
 * works on the real shared store under the common application data folder, so it saves that file's
 * bytes first and, in the finally block, writes them back or deletes the file. Each name test
 * builds a fresh temp folder and places files there, so the generators must step past names that
 * are already taken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DSS;
using DSS.UtilityLib;
using Xunit;

namespace Tests
{
    /// <summary>009 UtilityLib: job numbers kept in DSSJobNo.Dat, and the names of sequential, split and joined files.</summary>
    public class UtilityLibTests
    {
        [Fact]
        public void JobNumbersAreWrittenReadAndTakenInTurn()
        {
            string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza/AudioCommon/DSSJobNo.Dat");
            byte[] saved = File.Exists(store) ? File.ReadAllBytes(store) : null;
            try
            {
                // Sets the last job number to 99999998 with serial 9999, near the top, so the
                // later calls show the wrap-around; a job number of 0 is expected to be refused.
                Assert.Equal(ResultCode.Success, JobNumber.UpdateLastNumber(99999998, 9999));
                Assert.Equal(ResultCode.ErrorInvalidArgument, JobNumber.UpdateLastNumber(0));
                Assert.Equal(ResultCode.Success, JobNumber.GetCurrentNumber(out int jobNo, out int serialNo));
                Assert.Equal((99999998, 9999), (jobNo, serialNo));
                // GetNextNumber is expected only to look ahead: it gives 99999999 with serial 1,
                // and GetNewNumber below hands out that same 99999999 again.
                JobNumber.GetNextNumber(out jobNo, out serialNo);
                Assert.Equal((99999999, 1), (jobNo, serialNo));

                // Taking two numbers gives 99999999 and then 1, so the count restarts at 1 after
                // the top value, and the serials of the batch run 1, 2; the stored current number
                // becomes 1.
                Assert.Equal(ResultCode.Success, JobNumber.GetNewNumber(out int[] jobNos, out int[] serialNos, 2));
                Assert.Equal(new[] { 99999999, 1 }, jobNos);
                Assert.Equal(new[] { 1, 2 }, serialNos);
                JobNumber.GetCurrentNumber(out jobNo);
                Assert.Equal(1, jobNo);
            }
            finally
            {
                if (saved != null) File.WriteAllBytes(store, saved); else File.Delete(store);
            }
        }

        [Fact]
        public void SequentialNameSkipsTakenAndExcludedNames()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string source = Path.Combine(dir, "memo.dss");
            File.WriteAllText(Path.Combine(dir, "memo_1.dss"), "");
            // memo_1.dss exists on disk and MEMO_2.DSS is excluded in other case, so the first
            // free name is memo_3.dss, which shows that exclusions match regardless of case.
            Assert.Equal(ResultCode.Success, FilenameGenerater.GetSequentialName(out string dest, source, new List<string> { Path.Combine(dir, "MEMO_2.DSS") }));
            Assert.Equal(Path.Combine(dir, "memo_3.dss"), dest);
            Assert.Equal("memo_7.dss", FilenameGenerater.CreateSequentialFormatName("memo.dss", 7));
        }

        [Fact]
        public void SplitNamesAreTheFirstTwoFreeLetters()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "memo_A.ds2"), "");
            // memo_A.ds2 is taken, so the two names get the next free letters, B and C, and use
            // the extension given rather than the source's.
            Assert.Equal(ResultCode.Success, FilenameGenerater.GetSplitName(out string[] names, Path.Combine(dir, "memo.dss"), "ds2"));
            Assert.Equal(new[] { Path.Combine(dir, "memo_B.ds2"), Path.Combine(dir, "memo_C.ds2") }, names);
        }

        [Fact]
        public void JoinNameIsNumberedOnceTaken()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string source = Path.Combine(dir, "memo.dss");
            // In an empty folder the joined name is the base name plus -C; once that file exists,
            // a 1 is appended.
            Assert.Equal(ResultCode.Success, FilenameGenerater.GetJoinName(out string dest, source));
            Assert.Equal(Path.Combine(dir, "memo-C.dss"), dest);
            File.WriteAllText(dest, "");
            FilenameGenerater.GetJoinName(out dest, source);
            Assert.Equal(Path.Combine(dir, "memo-C1.dss"), dest);
        }

        [Fact]
        public void APastedLongPortIsCutToFiveDigits()
        {
            Assert.Equal("12345", StringCheck.CheckPortString("12345678901234", 0).resultCheckStr);
        }
    }
}
