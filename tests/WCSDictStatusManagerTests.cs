/*
 * Takes one dictation through the manager's life cycle in a fresh folder: register it, look it up
 * by file name, change its status, query it by GUID, then unregister it. After registering and
 * after unregistering, the JSON file is read from disk, so the manager must write it at once.
 */
using System;
using System.IO;
using Minoza.Audio.WCSDictStatusManager;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 034_MinozaAudioWCSDictStatusManager: the status of the dictations in a folder, kept in the
    /// folder's _WCSDictStatus.json.
    /// </summary>
    public class WCSDictStatusManagerTests
    {
        [Fact]
        public void RegistersQueriesChangesAndUnregistersADictation()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string guid = Guid.NewGuid().ToString();
            WCSDictationStatusManager manager = new WCSDictationStatusManager(folder, false);

            Assert.True(manager.RegisterDictStatus(new WCSDictStatus { GUID = guid, FileName = "DS0001.dss", DictationProcess = WCSDictationProcess.Transcription, DictationStatus = WCSDictationStatus.Pending }));
            Assert.Contains(guid, File.ReadAllText(Path.Combine(folder, "_WCSDictStatus.json")));
            Assert.Equal(guid, manager.GetGUID("DS0001.dss"));

            // The status is changed by file name and then seen through a query by GUID, so both
            // keys lead to the same entry.
            Assert.True(manager.ChangeProcessStatus("DS0001.dss", WCSDictationProcess.Transcription, WCSDictationStatus.Finished));
            Assert.True(manager.QueryDictStatus(new[] { guid }, out WCSDictStatus[] statuses));
            Assert.Equal(WCSDictationStatus.Finished, statuses[0].DictationStatus);
            Assert.Equal("DS0001.dss", statuses[0].FileName);

            Assert.True(manager.UnregisterDictStatus(new[] { guid }));
            Assert.DoesNotContain(guid, File.ReadAllText(Path.Combine(folder, "_WCSDictStatus.json")));
            // A query for an unregistered GUID still returns an entry, with status Unknown, and
            // GetGUID for a removed file returns an empty string rather than null.
            manager.QueryDictStatus(new[] { guid }, out statuses);
            Assert.Equal(WCSDictationStatus.Unknown, statuses[0].DictationStatus);
            Assert.Equal(string.Empty, manager.GetGUID("DS0001.dss"));
        }
    }
}
