/*
 * Tests two workflow behaviours: a second authorisation for the same client name comes back null
 * while the first is held and succeeds once it is disposed, and a file name composed without an
 * option manager ends with the current recording number.
 */
using System;
using DSS;
using DSS.DssFormat;
using DSS.UtilityLib;
using DSS.WorkflowLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 018's workflow library (DSS.WorkflowLib): the single-instance mutex of a program's function,
    /// and the file name of a new recording.
    /// </summary>
    public class WorkflowTests
    {
        [Fact]
        public void TheSingleInstanceMutexRefusesASecondHolderUntilTheFirstLetsGo()
        {
            ExecuteAuthorize first = ExecuteAuthorize.GetAuthorize(ExecuteAuthorize.SCPClientName);
            Assert.NotNull(first);
            Assert.Null(ExecuteAuthorize.GetAuthorize(ExecuteAuthorize.SCPClientName));

            // Disposing the first holder frees the name, and the using block releases the second
            // holder too.
            first.Dispose();
            using (ExecuteAuthorize again = ExecuteAuthorize.GetAuthorize(ExecuteAuthorize.SCPClientName))
            {
                Assert.NotNull(again);
            }
        }

        [Fact]
        public void WithoutAnOptionManagerANewRecordingIsNamedByTheUserAndTheRecordingNumber()
        {
            Assert.Equal(ResultCode.Success, RecordingNumber.GetCurrentNumber(out int number));
            string name = new ComposeFileName(null).GetFileName(null, null, DssPriorityStatus.Normal, DateTime.Now, DateTime.Now, false);
            // The number is padded to four digits, so number 7 must appear as "0007".
            Assert.EndsWith(string.Format("{0:0000}", number), name);
        }
    }
}
