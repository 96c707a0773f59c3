using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSS.CommonGUILib;
using DSS.DictationLib;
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
        /// a second start of the program leaves at once and has the running one
        /// restore its window.
        /// </summary>
        [Fact]
        public void StartsOnceWithItsMenusTreeAndList()
        {
            MenuStrip menus = host.Field<MenuStrip>("menuStrip1");
            Assert.True(host.Invoke(() => menus.Visible && menus.Items.Count >= 8));
            DictationTreeView tree = host.WorkArea.DictationTreeObj;
            Assert.True(host.Invoke(() => tree.Tree.Nodes.Count > 0));
            Assert.True(host.Invoke(() => host.WorkArea.ContentsListsGridlines.Visible));

            host.Invoke(() => { host.Window.Hide(); return true; });
            using (Process second = Process.Start(new ProcessStartInfo("mono", "DictationModule.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
            }))
            {
                Assert.True(second.WaitForExit(60000));
                Assert.Equal(0, second.ExitCode);
            }
            host.WaitFor(() => host.Window.Visible, "the running window was not restored");
        }
    
        /// <summary>The rows of the contents list (the selected folder's dictations).</summary>
        private int Rows()
        {
            return host.Invoke(() => host.WorkArea.GetCurrentView().Rows.Count);
        }

        /// <summary>
        /// File menu: a dictation imported into the selected folder appears in its list; it is
        /// encrypted with the password typed and decrypted with it.
        /// </summary>
        [Fact]
        public void FileImportsEncryptsAndDecryptsADictation()
        {
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(source);
            string dictation = FileOperationTests.NewDss(source, "DM0001.DSS", "AUTH1");
            host.SelectFolder("Recording Tray");
            int before = Rows();
            host.AnswerFile(dictation);
            host.Click("importDictationMenuItem");
            host.WaitFor(() => host.WorkArea.GetCurrentView().Rows.Count == before + 1, "the imported dictation is not listed: " + string.Join(", ", host.Told));

            // Encrypt and decrypt: the selected dictation with the password typed in the dialogs.
            SelectRow(before);
            host.Answer<EncryptionPasswordDialog>(dialog => TypePasswords(dialog, "secret"));
            host.Click("encryptMenuItem");
            host.WaitFor(() => Selected().IsEncrypted, "the dictation is not encrypted: " + string.Join(", ", host.Told));
            host.Answer<DecryptDialog>(dialog => TypePasswords(dialog, "secret"));
            host.Click("decryptMenuItem");
            host.WaitFor(() => !Selected().IsEncrypted, "the dictation is not decrypted: " + string.Join(", ", host.Told));
        }

        /// <summary>
        /// View menu: the folder navigation, the property pane, the standard tool bar and the
        /// list's gridlines are hidden and shown again, each by its item.
        /// </summary>
        [Fact]
        public void ViewHidesAndShowsThePanesToolbarAndGridlines()
        {
            ToolStrip standard = host.Field<ToolStrip>("StandardToolbar");
            Func<string> state = () => host.Invoke(() => host.WorkArea.DisplayNavigationPane + " " + host.WorkArea.DisplayPropertyPane + " "
                + standard.Visible + " " + host.WorkArea.ContentsListsGridlines.GridLines);
            string shown = state();
            foreach (string item in new[] { "folderNavigationMenuItem", "propertyWindowMenuItem", "standardMenuItem", "gridlinesMenuItem" })
            {
                host.Click(item);
            }
            Assert.Equal(string.Join(" ", shown.Split(' ').Select(v => (!bool.Parse(v)).ToString())), state());
            foreach (string item in new[] { "folderNavigationMenuItem", "propertyWindowMenuItem", "standardMenuItem", "gridlinesMenuItem" })
            {
                host.Click(item);
            }
            Assert.Equal(shown, state());
        }

        /// <summary>
        /// Tools menu: the hotkeys are turned on and off in the user's keyboard settings; without a
        /// valid licence (no licence server answers here) the options stay closed.
        /// </summary>
        [Fact]
        public void ToolsTurnsTheHotkeysOnAndOffAndKeepsTheOptionsClosedUnlicensed()
        {
            Func<uint> hotkeys = () => host.Invoke(() =>
            {
                OptionManagement.CfgUsKeyboard keyboard;
                UtilDataManager.GetInstance().OptionManager.GetCfgUsKeyboard(out keyboard);
                return keyboard.uiHotKeyEnabled;
            });
            uint before = hotkeys();
            host.Click("hotkeyOnOffMenuItem");
            Assert.NotEqual(before, hotkeys());
            host.Click("hotkeyOnOffMenuItem");
            Assert.Equal(before, hotkeys());

            bool opened = false;
            host.Answer<DSS.GUIControlLib.OptionDialog.OptionBaseForm>(dialog =>
            {
                opened = true;
                dialog.Close();
            });
            host.Click("optionsMenuItem");
            System.Threading.Thread.Sleep(1000);
            Assert.False(opened);
        }

        /// <summary>
        /// Help menu: the log tool is started from the program's folder.
        /// </summary>
        [Fact]
        public void HelpLaunchesTheLogTool()
        {
            Func<int[]> logTools = () => Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(d => d.All(char.IsDigit))
                .Where(d => { try { return File.ReadAllText("/proc/" + d + "/cmdline").Contains("DORVETROLogTool.exe"); } catch (IOException) { return false; } })
                .Select(int.Parse).ToArray();
            int[] before = logTools();
            host.Click("launchLogToolMenuItem");
            int[] started = null;
            for (int i = 0; i < 100 && (started == null || started.Length == 0); i++)
            {
                System.Threading.Thread.Sleep(100);
                started = logTools().Except(before).ToArray();
            }
            Assert.NotEmpty(started);
            foreach (int id in started)
            {
                Process.GetProcessById(id).Kill();
            }
        }

        /// <summary>
        /// Device: a recorder that is connected appears in the recorders' tree and goes when it is
        /// disconnected.
        /// </summary>
        [Fact]
        public void DeviceConnectAndDisconnectUpdateTheTree()
        {
            TreeView devices = host.WorkArea.DeviceTreeObj.Tree;
            int before = host.Invoke(() => devices.Nodes.Count);
            string laidOut = Path.Combine(Path.GetTempPath(), "dm-recorder-" + Guid.NewGuid().ToString("N"));
            RecorderTests.LayOut(laidOut, "DS-9500", "SN0300");
            string plugged = Path.Combine(host.RecordersFolder, "SN0300");
            Directory.Move(laidOut, plugged);
            host.WaitFor(() => devices.Nodes.Count == before + 1, "the recorder is not in the tree: " + string.Join(", ", host.Told));
            Directory.Move(plugged, laidOut);
            host.WaitFor(() => devices.Nodes.Count == before, "the recorder is still in the tree");
        }

        /// <summary>Selects the row of the contents list, as the user clicks it.</summary>
        private void SelectRow(int index)
        {
            host.Invoke(() =>
            {
                GeneralDataGridView view = host.WorkArea.GetCurrentView();
                view.ClearSelection();
                view.CurrentCell = view.Rows[index].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                view.Rows[index].Selected = true;
                return true;
            });
        }

        /// <summary>The selected dictation as the list has it now.</summary>
        private DictationReference Selected()
        {
            return host.WorkArea.ContentsListsGridlines.SelectedDictations.Single();
        }

        private static void TypePasswords(Form dialog, string password)
        {
            foreach (TextBox box in dialog.Controls.OfType<TextBox>())
            {
                box.Text = password;
            }
            ((Button)dialog.AcceptButton).PerformClick();
        }
    }
}
