/*
 * Drives the core through the WirelessDownloaderHost helper: once with HTTP requests, and once
 * with only a start and a stop. Both test classes in the WirelessDownloader collection use that
 * host. xUnit runs the tests of a collection one at a time, so they never start it concurrently.
 */
using System;
using System.IO;
using System.Net;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 044_MinozaAudioWCSCore, as Wireless Downloader hosts it: requests it can't serve, and the
    /// auto purge of the backup folders at start.
    /// </summary>
    [Collection("WirelessDownloader")]
    public class WCSCoreTests
    {
        [Fact]
        public void UnknownMethodIsAnsweredUnsupportedAndABadRequestGets400()
        {
            string unsupported = null;
            HttpStatusCode unsupportedStatus = 0, badStatus = 0;

            WirelessDownloaderHost.Run(() =>
            {
                // An unknown method still gets HTTP 200; the error, code 1003, is carried in the
                // body together with the request's id.
                unsupported = WirelessDownloaderHost.Post(WirelessDownloaderHost.Request("NoSuchMethod", "{\"version\":\"1.0\"}"), out unsupportedStatus, out string type);
                // A body that is not JSON is refused at the HTTP level with status 400.
                WirelessDownloaderHost.Post("this is not JSON", out badStatus, out type);
            });

            Assert.Equal(HttpStatusCode.OK, unsupportedStatus);
            Assert.Contains("\"code\":1003", unsupported);
            Assert.Contains("\"id\":\"test-1\"", unsupported);
            Assert.Equal(HttpStatusCode.BadRequest, badStatus);
        }

        [Fact]
        public void AutoPurgeDeletesTheBackupDayFoldersOlderThanTheSetting()
        {
            string backup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // One day folder is 40 days old and one is 2 days old, so with 30 days written as the
            // purge age only the first is past it.
            DateTime old = DateTime.Today.AddDays(-40), kept = DateTime.Today.AddDays(-2);
            string oldFolder = Path.Combine(backup, old.ToString("yyyy"), old.ToString("MM"), old.ToString("dd"), "000123");
            string keptFolder = Path.Combine(backup, kept.ToString("yyyy"), kept.ToString("MM"), kept.ToString("dd"), "000123");
            Directory.CreateDirectory(oldFolder);
            Directory.CreateDirectory(keptFolder);
            File.WriteAllText(Path.Combine(oldFolder, "old.dss"), "old");
            File.WriteAllText(Path.Combine(keptFolder, "kept.dss"), "kept");
            WirelessDownloaderHost.WriteSettings(true, backup, true, 30);

            // The empty action only starts and stops the host, which shows the purge runs at start
            // without any request.
            WirelessDownloaderHost.Run(() => { });

            // The whole dd folder of the old day must be gone, not only its 000123 subfolder.
            Assert.False(Directory.Exists(Path.Combine(backup, old.ToString("yyyy"), old.ToString("MM"), old.ToString("dd"))));
            Assert.True(File.Exists(Path.Combine(keptFolder, "kept.dss")));
        }
    }
}
