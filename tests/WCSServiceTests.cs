using System.IO;
using DSS.WCSCommunicator;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The wireless communication service (bin/WCSService.exe, the WCS core as ModuleType.WCS) run
    /// by mono-service: it answers on its configured port until it is ended.
    /// </summary>
    public class WCSServiceTests
    {
        [Fact]
        public void StartsUnderMonoServiceAndAnswersGetWCSStatusOnItsPortUntilEnded()
        {
            int port;
            WCSResult whileRunning;
            using (WCSServiceHost service = new WCSServiceHost())
            {
                port = service.Port;
                whileRunning = WCSServiceHost.GetWCSStatus(port);
                Assert.True(File.Exists(WCSServiceHost.LockFile));
            }

            Assert.Equal(WCSResult.SUCCESS, whileRunning);
            Assert.Equal(WCSResult.ERROR_CONNECTION, WCSServiceHost.GetWCSStatus(port));
            Assert.False(File.Exists(WCSServiceHost.LockFile));
        }
    }
}
