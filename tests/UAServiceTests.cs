using System.IO;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 061_UAService, the licence-account service (bin/UAService.exe) run by mono-service: the
    /// modules' requests on its pipe, its reports to the licence manager (LM), which always refuses,
    /// the LM's queries, the diagnosis of the accounts, and its event log.
    /// </summary>
    public class UAServiceTests
    {
        [Fact]
        public void StartsUnderMonoServiceAndLogsItsStartAndStop()
        {
            UAServiceHost service = new UAServiceHost();
            Assert.True(File.Exists(UAServiceHost.LockFile));
            service.Dispose();

            Assert.False(File.Exists(UAServiceHost.LockFile));
            Assert.EndsWith("UAService Stop", service.EventLog);
        }
    }
}
