using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using DSS;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using Tests.Helpers;
using Xunit;
using FolderType = DSS.FileOperationLib.FolderType;

namespace Tests
{
    /// <summary>
    /// 018's folder watching (DSS.FolderLib.FolderWatcherManager) in the running file-operation
    /// engine: a dictation put into a watched folder by another program is taken into its folder
    /// and told to the dictation module.
    /// </summary>
    [Collection("FileOperation")]
    public class FolderWatcherTests
    {
        private readonly FileOperationHost host;

        public FolderWatcherTests(FileOperationHost host)
        {
            this.host = host;
        }

        [Fact]
        public void AWatchedFolderSeesANewDictation()
        {
            FolderReference folderA = null;
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.GetFolder(out folderA, FolderType.FolderA)));
            var added = new BlockingCollection<DictationReference>();
            ItemStatusChangedEventHandler handler = (sender, e) =>
            {
                foreach (DictationReference dictation in e.DictationList ?? Enumerable.Empty<DictationReference>())
                {
                    added.Add(dictation);
                }
            };
            this.host.Invoke(() => { this.host.Engine.ItemAdded += handler; return 0; });
            try
            {
                string path = DictationModelTests.NewDictation(Path.GetTempPath(), Path.GetRandomFileName() + ".DS2");
                string watched = Path.Combine(folderA.TargetPath.PathIs, Path.GetFileName(path));
                File.Move(path, watched);

                // The engine's watch thread takes its folders up soon after the start; a file
                // that came before is seen when it changes, so it is touched until it is seen.
                DictationReference seen = null;
                DateTime end = DateTime.Now.AddSeconds(20);
                while ((seen == null || seen.FileName != Path.GetFileName(watched)) && DateTime.Now < end)
                {
                    if (!added.TryTake(out seen, 1000))
                    {
                        File.SetLastWriteTime(watched, DateTime.Now);
                    }
                }
                Assert.NotNull(seen);
                Assert.Equal(Path.GetFileName(watched), seen.FileName);
                Assert.Equal("AUTHOR", seen.AuthorID);
                Assert.True(new DSS.DictationXMLLib.DictationXML(watched).IsExist());
            }
            finally
            {
                this.host.Invoke(() => { this.host.Engine.ItemAdded -= handler; return 0; });
            }
        }
    }
}
