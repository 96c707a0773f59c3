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
    }
}
