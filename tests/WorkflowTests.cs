/*
 * Checks that GetAuthorize grants one holder per name and grants again after disposal.
 */
using DSS.WorkflowLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 018's workflow library (DSS.WorkflowLib): the single-instance mutex of a program's function.
    /// </summary>
    public class WorkflowTests
    {
        [Fact]
        public void TheSingleInstanceMutexRefusesASecondHolderUntilTheFirstLetsGo()
        {
            ExecuteAuthorize first = ExecuteAuthorize.GetAuthorize(ExecuteAuthorize.SCPClientName);
            Assert.NotNull(first);
            // While first is held, the same name must yield null.
            Assert.Null(ExecuteAuthorize.GetAuthorize(ExecuteAuthorize.SCPClientName));

            // Disposing first frees the name; the using block later releases again.
            first.Dispose();
            using (ExecuteAuthorize again = ExecuteAuthorize.GetAuthorize(ExecuteAuthorize.SCPClientName))
            {
                Assert.NotNull(again);
            }
        }
    }
}
