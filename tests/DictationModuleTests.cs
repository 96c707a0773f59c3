using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSS.FolderLib;
using DSS.GUIControlLib;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 025_DSSAppDictationModule, bin/DictationModule.exe: the main window as the program starts it, its
    /// work area (041's WorkArea: the dictation tree, the contents list, the property pane) and the jobs
    /// of its menus, each run by clicking the window's own menu item.
    /// </summary>
    [Collection("DictationModule")]
    public class DictationModuleTests
    {
        private readonly DictationModuleHost host;

        public DictationModuleTests(DictationModuleHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The window opens with its menus, the tree of the engine's folders and the contents list;
        /// a second start of the program leaves at once.
        /// </summary>
        [Fact]
        public void StartsOnceWithItsMenusTreeAndList()
        {
            MenuStrip menus = host.Field<MenuStrip>("menuStrip1");
            Assert.True(host.Invoke(() => menus.Visible && menus.Items.Count >= 8));
            DictationTreeView tree = host.WorkArea.DictationTreeObj;
            Assert.True(host.Invoke(() => tree.Tree.Nodes.Count > 0));
            Assert.True(host.Invoke(() => host.WorkArea.ContentsListsGridlines.Visible));

            using (Process second = Process.Start(new ProcessStartInfo("mono", "DictationModule.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
            }))
            {
                Assert.True(second.WaitForExit(60000));
                Assert.Equal(0, second.ExitCode);
            }
            Assert.True(host.Invoke(() => host.Window.Visible));
        }
    
        /// <summary>The rows of the contents list (the selected folder's dictations).</summary>
        private int Rows()
        {
            return host.Invoke(() => host.WorkArea.GetCurrentView().Rows.Count);
        }

        /// <summary>
        /// File menu: a dictation imported into the selected folder appears in its list.
        /// </summary>
        [Fact]
        public void FileImportsADictation()
        {
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(source);
            string dictation = FileOperationTests.NewDss(source, "DM0001.DSS", "AUTH1");
            host.SelectFolder("Recording Tray");
            int before = Rows();
            host.AnswerFile(dictation);
            host.Click("importDictationMenuItem");
            host.WaitFor(() => host.WorkArea.GetCurrentView().Rows.Count == before + 1, "the imported dictation is not listed: " + string.Join(", ", host.Told));
        }
    }
}
