using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSS.App.DictationModule;
using DSS.GUIControlLib;
using DSS.WorkflowLib;
using Microsoft.Win32;
using OptionManagement;
using Xunit;

namespace Tests.Helpers
{
    /// <summary>
    /// The Dictation Module (025) as Program.Main starts it, in this process: standalone install (HKLM
    /// InstallMode 0) with the default settings of the install folder (tests/bin) on a new profile of the
    /// test's home, a speaker (RECORDERS_FOLDER), its single-instance mutex taken, then its MainWindow on a UI thread of its own, whose
    /// menu items the tests click. Message boxes the commands show are told (Told) and closed; the
    /// window closes as the user closes it, which ends its file operation engine, and the other parts'
    /// tests make their own.
    /// </summary>
    public sealed class DictationModuleHost : IDisposable
    {
        private readonly Thread thread;
        private readonly ExecuteAuthorize authorize;
        private readonly string recordersBefore;
        private readonly List<Func<Form, bool>> answers = new List<Func<Form, bool>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly object[] settingsHandlers = SettingsEvents.Select(e => e.GetValue(null)).ToArray();
        public MainWindow Window;

        /// <summary>The folder of the stand-in recorders (stubs/RecorderSdk) that are connected.</summary>
        public readonly string RecordersFolder = Path.Combine(Path.GetTempPath(), "dm-recorders-" + Guid.NewGuid().ToString("N"));

        /// <summary>"caption: text" of each message box the window showed (each closed with its default button).</summary>
        public readonly List<string> Told = new List<string>();

        public DictationModuleHost()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
            {
                key.SetValue("InstallMode", "0");
                key.SetValue("ConfigManagementMode", "0");
                key.SetValue("Language", "ENU");
            }
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install").SetValue("Path", AppDomain.CurrentDomain.BaseDirectory);
            string profileFolder = OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM");
            if (Directory.Exists(profileFolder))
            {
                Directory.Delete(profileFolder, true);
            }
            // The PC's speaker and microphone: a stand-in recorder that has only these (stubs/AudioProc); the
            // player counts the microphones when it starts.
            Directory.CreateDirectory(Path.Combine(this.RecordersFolder, "PC"));
            File.WriteAllText(Path.Combine(this.RecordersFolder, "PC", "device.xml"), "<Recorder><Device><Speaker>PC Speaker</Speaker><Microphone>PC Microphone</Microphone></Device></Recorder>");
            this.recordersBefore = Environment.GetEnvironmentVariable("RECORDERS_FOLDER");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", this.RecordersFolder);
            // The window's device controller is the process's one: one an earlier test left (over
            // its own recorders) is ended first, so the window's sees these.
            EndRecorders();
            this.authorize = ExecuteAuthorize.GetAuthorize("MINOZA-DICTATION");
            Assert.NotNull(this.authorize);
            var ready = new ManualResetEvent(false);
            this.thread = new Thread(() =>
            {
                Log.CreateInstance(DSS.DSSLogger.ComponentType.DictationModule);
                this.Window = new MainWindow(new ConnectionPlaybackControl());
                this.Window.Shown += (sender, e) => ready.Set();
                Application.Run(this.Window);
                // The window's controller only (made on this thread, also after it showed): a window slow to close
                // must not end the one of a test after it.
                if (Recorders.GetValue(null) is DSS.DeviceOperation.DeviceController controller && !MadeOn(controller).InvokeRequired)
                {
                    EndRecorders();
                }
            });
            this.thread.SetApartmentState(ApartmentState.STA);
            this.thread.IsBackground = true;
            this.thread.Start();
            // Windows are answered from a thread of their own while the window's runs: a command's dialog
            // (its progress window's thread) may hold the engine that the window's thread waits for.
            new Thread(() =>
            {
                while (!this.thread.Join(200))
                {
                    this.AnswerWindows();
                }
            }) { IsBackground = true }.Start();
            Assert.True(ready.WaitOne(60000), "the main window did not show");
        }

        /// <summary>A control or menu item of the window (its designer's field).</summary>
        public T Field<T>(string name)
        {
            return (T)typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Window);
        }

        /// <summary>The window's work area.</summary>
        public WorkArea WorkArea
        {
            get { return this.Field<WorkArea>("wkaDataField"); }
        }

        /// <summary>Clicks the menu item as the user does (its menu opened first, which sets the items' states).</summary>
        public void Click(string menuItem)
        {
            this.Click(this.Field<ToolStripMenuItem>(menuItem));
        }

        /// <summary>
        /// Clicks the menu item as the user does: its menus are opened from the menu bar down, which sets the
        /// items' states, and it is clicked only if it is then enabled (a disabled one fails the test).
        /// </summary>
        public void Click(ToolStripItem item)
        {
            string unavailable = this.Reach(item, true);
            Assert.True(unavailable == null, unavailable + " is disabled as the user sees it");
        }

        /// <summary>Whether the menu item is enabled as the user sees it when they open its menus.</summary>
        public bool Enabled(string menuItem)
        {
            return this.Reach(this.Field<ToolStripMenuItem>(menuItem), false) == null;
        }

        /// <summary>
        /// Opens the item's menus from the menu bar down and closes them again, clicking the item while they are
        /// open if it is enabled and asked to; gives the text of the first of them that is hidden or disabled.
        /// </summary>
        private string Reach(ToolStripItem item, bool click)
        {
            // The user waits while a command's progress window holds the window disabled.
            SpinWait.SpinUntil(() => this.Invoke(() => this.Window.Enabled), 30000);
            return this.Invoke(() =>
            {
                var menus = new List<ToolStripItem> { item };
                while (menus[0].OwnerItem is ToolStripMenuItem)
                {
                    menus.Insert(0, menus[0].OwnerItem);
                }
                var opened = new Stack<ToolStripMenuItem>();
                ToolStripItem unavailable = menus.FirstOrDefault(menu =>
                {
                    if (!menu.Available || !menu.Enabled)
                    {
                        return true;
                    }
                    if (menu != item)
                    {
                        opened.Push((ToolStripMenuItem)menu);
                        opened.Peek().ShowDropDown();
                    }
                    return false;
                });
                if (unavailable == null && click)
                {
                    // Clicked in its open menu, which the click closes before the item runs.
                    item.PerformClick();
                }
                while (opened.Count > 0)
                {
                    opened.Pop().HideDropDown();
                }
                return unavailable?.Text;
            });
        }

        /// <summary>
        /// Clicks a button of a play bar as the user does, on its thread: only one that shows, enabled and whole
        /// (as wide and high as its image, inside the bar); another fails the test.
        /// </summary>
        public static void ClickButton(ImageButton button)
        {
            Assert.True(button.Visible && button.Enabled && button.Width >= button.Image.Width && button.Height >= button.Image.Height,
                button.Name + " can't be clicked: " + button.Size + " showing " + button.Image.Size + (button.Visible ? "" : ", hidden") + (button.Enabled ? "" : ", disabled"));
            AssertInside(button);
            var click = new MouseEventArgs(MouseButtons.Left, 1, button.Width / 2, button.Height / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnClick", "OnMouseUp" })
            {
                typeof(ImageButton).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { handler == "OnClick" ? typeof(EventArgs) : typeof(MouseEventArgs) }, null).Invoke(button, new object[] { click });
            }
        }

        /// <summary>
        /// Presses the keys as the user does in the window: the control that has its focus (the window's active
        /// control) takes them, its command keys first (the menus' shortcuts), as the window gets them.
        /// </summary>
        public void Press(Keys keys)
        {
            this.Invoke(() =>
            {
                Control focused = this.Window;
                while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                {
                    focused = ((ContainerControl)focused).ActiveControl;
                }
                object[] key = { Message.Create(focused.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero), keys };
                BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;
                if (!(bool)typeof(Control).GetMethod("ProcessCmdKey", member).Invoke(focused, key))
                {
                    typeof(Control).GetMethod("OnKeyDown", member).Invoke(focused, new object[] { new KeyEventArgs(keys) });
                }
                return true;
            });
        }

        /// <summary>Clicks the middle of the cell of the list with the mouse on the display (xdotool), Ctrl held if asked, as the user does.</summary>
        public void ClickCell(GeneralDataGridView list, DataGridViewCell cell, bool control)
        {
            Point middle = this.Invoke(() =>
            {
                Rectangle shown = list.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
                return list.PointToScreen(new Point(shown.X + shown.Width / 2, shown.Y + shown.Height / 2));
            });
            string click = "mousemove " + middle.X + " " + middle.Y + " click 1";
            using (System.Diagnostics.Process xdotool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", control ? "keydown ctrl " + click + " keyup ctrl" : click) { UseShellExecute = false }))
            {
                xdotool.WaitForExit();
            }
        }

        /// <summary>Clicks a button of a bar (its Finished, Pending, Cancel) as the user does, on its thread: only one that shows, enabled and whole inside the bar.</summary>
        public static void ClickButton(Button button)
        {
            Assert.True(button.Visible && button.Enabled, button.Name + " can't be clicked: " + (button.Enabled ? "hidden" : "disabled"));
            AssertInside(button);
            button.PerformClick();
        }

        /// <summary>Fails the test unless the control lies whole inside each control that holds it (what lies outside is cut off).</summary>
        private static void AssertInside(Control control)
        {
            Rectangle shown = control.RectangleToScreen(control.ClientRectangle);
            for (Control holder = control.Parent; holder != null; holder = holder.Parent)
            {
                Rectangle inside = holder.RectangleToScreen(holder.ClientRectangle);
                Assert.True(inside.Contains(shown), control.Name + " lies outside " + holder.Name + ": " + shown + " in " + inside);
            }
        }

        /// <summary>Gives the next window of type T that a command opens to the answer, on the window's thread.</summary>
        public void Answer<T>(Action<T> answer) where T : Form
        {
            lock (this.answers)
            {
                this.answers.Add(form =>
                {
                    if (!(form is T))
                    {
                        return false;
                    }
                    form.BeginInvoke(new MethodInvoker(() => answer((T)form)));
                    return true;
                });
            }
        }

        /// <summary>Answers the next file dialog (Mono's form of it) with that file name, as typed and opened.</summary>
        public void AnswerFile(string fileName)
        {
            BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            lock (this.answers)
            {
                this.answers.Add(form =>
                {
                    object dialog = form.GetType().Name == "DialogForm" ? form.GetType().GetField("owner", field).GetValue(form) : null;
                    if (!(dialog is FileDialog))
                    {
                        return false;
                    }
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", field).GetValue(dialog)).Text = fileName;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", field).GetValue(dialog)).PerformClick();
                    }));
                    return true;
                });
            }
        }

        /// <summary>Selects the folder of the dictation tree by its name (at any level), as the user clicks it.</summary>
        public void SelectFolder(string name)
        {
            this.Invoke(() =>
            {
                TreeView tree = this.WorkArea.DictationTreeObj.Tree;
                TreeNode node = AllNodes(tree.Nodes).First(n => n.Text == name);
                ((DSSTreeView)tree).MouseSelectedNode = node;
                // selected afresh (the list may show a recorder's folder since)
                tree.SelectedNode = null;
                tree.SelectedNode = node;
                return true;
            });
        }

        /// <summary>The nodes of a tree, at every level.</summary>
        public static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));
        }

        public T Invoke<T>(Func<T> call)
        {
            return (T)this.Window.Invoke(call);
        }

        /// <summary>Waits (pumping nothing: the window's thread runs on) until the condition holds on the window's thread.</summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            for (int i = 0; i < 300; i++)
            {
                if (this.Invoke(condition))
                {
                    return;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException(what);
        }

        private void AnswerWindows()
        {
            // A window is answered once it has been shown for a tick, as a user takes a moment.
            Form[] open;
            try
            {
                open = Application.OpenForms.Cast<Form>().Where(f => f != this.Window && f.Visible && f.IsHandleCreated).ToArray();
            }
            catch (InvalidOperationException)
            {
                // A window of another thread opened or closed meanwhile: the next tick looks again.
                return;
            }
            Form[] shown = open.Where(this.seen.Contains).ToArray();
            this.seen.UnionWith(open);
            foreach (Form form in shown)
            {
                this.seen.Remove(form);
                Func<Form, bool> answer;
                lock (this.answers)
                {
                    answer = this.answers.FirstOrDefault(a => a(form));
                    this.answers.Remove(answer);
                }
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (answer == null && text != null)
                {
                    this.Told.Add(form.Text + ": " + text.GetValue(form));
                    form.BeginInvoke(new MethodInvoker(form.Close));
                }
            }
        }

        /// <summary>Closes the window as the user does and lets go of the module's mutex.</summary>
        public void Dispose()
        {
            // A window a command left open (a progress window of another thread whose close came while
            // a second one held it disabled: Mono closes no disabled window) is closed first, on its thread.
            for (int i = 0; i < 50; i++)
            {
                Form[] left;
                try
                {
                    left = Application.OpenForms.Cast<Form>().Where(f => f != this.Window).ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                if (left.Length == 0)
                {
                    break;
                }
                foreach (Form form in left)
                {
                    form.BeginInvoke(new MethodInvoker(() => { form.Enabled = true; form.Close(); }));
                }
                Thread.Sleep(100);
            }
            // The user closes it once it is enabled again: the last command's progress window (a thread of
            // its own) may still hold it disabled, and Mono ignores the close of a disabled window.
            SpinWait.SpinUntil(() => this.Invoke(() => this.Window.Enabled), 30000);
            this.Window.BeginInvoke(new MethodInvoker(this.Window.Close));
            Assert.True(this.thread.Join(60000), "the main window did not close");
            this.authorize.Dispose();
            // The window's close ended its engine (AppCoreModule.Dispose); its folder watchers go with
            // it, and then no engine is the process's.
            typeof(DSS.FileOperationLib.FileOperation).Assembly.GetType("DSS.FolderLib.FolderWatcherManager").GetMethod("ReleaseInstance").Invoke(null, null);
            typeof(DSS.FileOperationLib.FileOperation).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // AppCoreModule keeps the ended engine; the next test that asks it for one gets its own.
            typeof(DSS.GUIControlLib.AppCoreModule).GetField("fileOperation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", this.recordersBefore);
            // The window's menu operations stay on UtilDataManager's settings updates (the program ends with
            // the window) and would answer the next settings over the ended ones: the handlers go back as found.
            for (int i = 0; i < SettingsEvents.Length; i++)
            {
                SettingsEvents[i].SetValue(null, this.settingsHandlers[i]);
            }
        }

        /// <summary>
        /// Ends the process's device controller, if there is one: it hands the recorders' notices to the thread
        /// that made it, which may have ended, and watches the recorders' folder named then. Its recorders end
        /// on that thread: a thread that has ended can't, and Mono then waits for it forever (.NET gives up), so
        /// a controller whose thread does not answer is let go.
        /// </summary>
        public static void EndRecorders()
        {
            if (Recorders.GetValue(null) is DSS.DeviceOperation.DeviceController controller)
            {
                Control thread = MadeOn(controller);
                if (!thread.InvokeRequired)
                {
                    controller.Dispose();
                }
                else
                {
                    try
                    {
                        thread.BeginInvoke(new MethodInvoker(controller.Dispose)).AsyncWaitHandle.WaitOne(10000);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
            Recorders.SetValue(null, null);
        }

        /// <summary>The control of the thread that made the controller, which gets its recorders' notices.</summary>
        private static Control MadeOn(DSS.DeviceOperation.DeviceController controller)
        {
            return (Control)typeof(DSS.DeviceOperation.DeviceController).GetField("invokeControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
        }

        /// <summary>
        /// The window's process in a TCP/IP client session from here until disposed, as README starts one: the
        /// session's host (the Wtsapi32 stand-in) names the client machine (CLIENTNAME); the session's kind,
        /// which RemoteSession asks once, is asked again.
        /// </summary>
        public static IDisposable TcpIpClientSession()
        {
            return new ClientSession(Environment.GetEnvironmentVariable("CLIENTNAME"));
        }

        private sealed class ClientSession : IDisposable
        {
            private static readonly FieldInfo Kind = typeof(RemoteSession).GetField("session", BindingFlags.NonPublic | BindingFlags.Static);
            private readonly string before;

            public ClientSession(string before)
            {
                this.before = before;
                Environment.SetEnvironmentVariable("CLIENTNAME", "CLIENTPC");
                Kind.SetValue(null, null);
                Assert.Equal(RemoteMode.TcpIpClient, RemoteSession.Session);
            }

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("CLIENTNAME", this.before);
                Kind.SetValue(null, null);
            }
        }

        /// <summary>The fields of UtilDataManager's static events (the settings updated, the dictations moved).</summary>
        private static readonly FieldInfo[] SettingsEvents = typeof(UtilDataManager).GetEvents(BindingFlags.Public | BindingFlags.Static).Select(e => typeof(UtilDataManager).GetField(e.Name, BindingFlags.NonPublic | BindingFlags.Static)).ToArray();

        private static readonly FieldInfo Recorders = typeof(DSS.DeviceOperation.DeviceController).GetField("devControllerInstance", BindingFlags.NonPublic | BindingFlags.Static);
    }

    [CollectionDefinition("DictationModule")]
    public class DictationModuleCollection : ICollectionFixture<DictationModuleHost>
    {
    }
}
