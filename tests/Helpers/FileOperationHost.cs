using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DSS;
using DSS.FileOperationLib;
using Microsoft.Win32;
using OptionManagement;
using Xunit;

namespace Tests.Helpers
{
    /// <summary>
    /// The file-operation engine (018 FileOperationLib) as the dictation module starts it: 017's
    /// option manager on a new profile of the test's home folder (its default settings in the install
    /// folder, tests/bin) held by 041's UtilDataManager, then the engine through 041's AppCoreModule,
    /// on a UI thread that pumps messages, where the
    /// engine raises its events. The engine is the process's one: the test classes that drive it share
    /// this fixture (collection "FileOperation"), and it is ended when they are done, so that the
    /// other parts' tests run without it.
    /// </summary>
    public sealed class FileOperationHost : IDisposable
    {
        private Control ui;
        private DSS.DeviceOperation.DeviceController recorders;

        /// <summary>The folder of the stand-in recorders (stubs/RecorderSdk) that are connected while the engine runs.</summary>
        public readonly string RecordersFolder = Path.Combine(Path.GetTempPath(), "fo-recorders-" + Guid.NewGuid().ToString("N"));
        public FileOperation Engine;
        public OptionManager Options;
        private readonly BlockingCollection<AsyncCommandCompletedEventArgs> completed = new BlockingCollection<AsyncCommandCompletedEventArgs>();
        private readonly List<Func<Form, bool>> answers = new List<Func<Form, bool>>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly HashSet<Form> seen = new HashSet<Form>();

        /// <summary>"caption: text" of each message box the engine showed (each is closed with its default button).</summary>
        public readonly List<string> Told = new List<string>();

        public FileOperationHost()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
            {
                key.SetValue("InstallMode", "0");
                key.SetValue("ConfigManagementMode", "0");
                key.SetValue("Language", "ENU");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install"))
            {
                key.SetValue("Path", AppDomain.CurrentDomain.BaseDirectory);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion"))
            {
                key.SetValue("MediaPathUnexpanded", Path.Combine(Path.GetTempPath(), "Media"));
            }
            string profileFolder = OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM");
            if (Directory.Exists(profileFolder))
            {
                Directory.Delete(profileFolder, true);
            }
            DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
            var ready = new ManualResetEvent(false);
            ResultCode result = ResultCode.SUCCESS;
            var thread = new Thread(() =>
            {
                this.ui = new Control();
                this.ui.CreateControl();
                // As the dictation module joins its main-window kit (041): the kit's settings first,
                // then the engine through AppCoreModule (the editors' event operations ask both).
                DSS.GUIControlLib.UtilDataManager.CreateInstance(OptionManagement.ModuleType.typeDM);
                this.Options = DSS.GUIControlLib.UtilDataManager.GetInstance().OptionManager;
                this.Engine = DSS.GUIControlLib.AppCoreModule.GetFileOperation();
                result = this.Engine != null ? ResultCode.SUCCESS : ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
                if (this.Engine != null)
                {
                    this.Engine.AsyncCommandConmpleted += (sender, e) => this.completed.Add(e);
                }
                // The windows the commands open are looked for from this thread's message loop.
                System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 200 };
                answering.Tick += (sender, e) => this.AnswerWindows();
                answering.Start();
                ready.Set();
                MessageLoop.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            Assert.Equal(ResultCode.SUCCESS, result);
        }

        /// <summary>
        /// Gives the next window of type T that a command opens (on whatever thread) to the answer,
        /// on the window's thread, as the user would fill it in and close it.
        /// </summary>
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

        /// <summary>Answers the next message box with its button of that text ("Yes", "No" ...).</summary>
        public void AnswerMessage(string button)
        {
            lock (this.answers)
            {
                this.answers.Add(form =>
                {
                    if (form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) == null)
                    {
                        return false;
                    }
                    form.BeginInvoke(new MethodInvoker(() => form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick()));
                    return true;
                });
            }
        }

        /// <summary>
        /// Ends the engine as the program does on closing (the device controller, its processor, the
        /// window that carries its events and the watchers of its folders), but leaves the DSS header library, which the
        /// other parts' tests go on using, to the end of the process; then no engine is the process's.
        /// </summary>
        public void Dispose()
        {
            this.ui.Invoke(new MethodInvoker(() =>
            {
                if (this.recorders != null)
                {
                    this.recorders.Dispose();
                }
                End(this.Engine);
                typeof(DSS.GUIControlLib.AppCoreModule).GetField("fileOperation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                DSS.GUIControlLib.UtilDataManager.DestoryInstance();
                Application.ExitThread();
            }));
        }

        /// <summary>Ends an engine so (on the thread that made it), the DSS header library left running.</summary>
        public static void End(FileOperation engine)
        {
            object processor = typeof(FileOperation).GetProperty("Processor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
            processor.GetType().GetMethod("Terminate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(processor, null);
            ((Control)typeof(FileOperation).GetField("invokeControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine)).Dispose();
            typeof(FileOperation).Assembly.GetType("DSS.FolderLib.FolderWatcherManager").GetMethod("ReleaseInstance").Invoke(null, null);
            typeof(FileOperation).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private void AnswerWindows()
        {
            // A window is answered once it has been shown for a tick, as a user takes a moment.
            Form[] open;
            try
            {
                open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.IsHandleCreated && !this.answered.Contains(f)).ToArray();
            }
            catch (InvalidOperationException)
            {
                // A window of another thread opened or closed meanwhile: the next tick looks again.
                return;
            }
            Form[] shown = open.Where(this.seen.Contains).ToArray();
            this.seen.UnionWith(open);
            lock (this.answers)
            {
                foreach (Form form in shown)
                {
                    Func<Form, bool> answer = this.answers.FirstOrDefault(a => a(form));
                    if (answer != null)
                    {
                        this.answers.Remove(answer);
                        this.answered.Add(form);
                    }
                    else
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                        {
                            this.answered.Add(form);
                            this.Told.Add(form.Text + ": " + text.GetValue(form));
                            form.BeginInvoke(new MethodInvoker(form.Close));
                        }
                    }
                }
            }
        }

        /// <summary>Runs the call on the UI thread, as the program's windows call the engine.</summary>
        public T Invoke<T>(Func<T> call)
        {
            return (T)this.ui.Invoke(call);
        }

        /// <summary>
        /// The device controller as the dictation module starts it on its UI thread, over the
        /// stand-in recorders laid out in RecordersFolder.
        /// </summary>
        public DSS.DeviceOperation.DeviceController Recorders()
        {
            if (this.recorders == null)
            {
                Directory.CreateDirectory(this.RecordersFolder);
                Environment.SetEnvironmentVariable("RECORDERS_FOLDER", this.RecordersFolder);
                // A controller made before (a player or an editor's event operation asks for one) is ended: the
                // host's own is made on its thread for this folder.
                DictationModuleHost.EndRecorders();
                this.recorders = this.Invoke(() => DSS.DeviceOperation.DeviceController.GetInstance());
            }
            return this.recorders;
        }

        /// <summary>The folder of that type, as the folder tree shows it.</summary>
        public DSS.FolderLib.FolderReference Folder(DSS.FileOperationLib.FolderType type)
        {
            DSS.FolderLib.FolderReference folder = null;
            Assert.Equal(ResultCode.SUCCESS, this.Invoke(() => this.Engine.GetFolder(out folder, type)));
            return folder;
        }

        /// <summary>The dictations a folder's list shows, through the list view's filter setting.</summary>
        public List<DSS.DictationLib.DictationReference> Dictations(DSS.FolderLib.FolderReference folder, UsrWcMainWindowListView filter = null)
        {
            List<DSS.DictationLib.DictationReference> dictations = null;
            Assert.Equal(ResultCode.SUCCESS, this.Invoke(() => this.Engine.GetAllDictations(folder, filter, out dictations)));
            return dictations;
        }

        public delegate ResultCode Command(out CommandSpecification spec);

        /// <summary>
        /// Starts an asynchronous command on the UI thread and waits for the engine to report its end;
        /// gives the end's event (a command that ends at once gives its result alone).
        /// </summary>
        public AsyncCommandCompletedEventArgs Run(Command command, AsyncCommand kind = AsyncCommand.Unknown)
        {
            AsyncCommandCompletedEventArgs e;
            while (this.completed.TryTake(out e))
            {
            }
            CommandSpecification spec = null;
            Assert.Equal(ResultCode.SUCCESS, this.Invoke(() => command(out spec)));
            if (spec != null)
            {
                Assert.False(spec.IsSyncMethod);
                kind = spec.CommandName;
            }
            while (this.completed.TryTake(out e, 60000))
            {
                if (e.CommandKind == kind)
                {
                    // The command leaves the engine's working list after it reported its end.
                    Assert.True(SpinWait.SpinUntil(() => this.Engine.IsEndProcess(), 30000));
                    return e;
                }
            }
            throw new TimeoutException(kind + " did not end");
        }
    
    }

    [CollectionDefinition("FileOperation")]
    public class FileOperationCollection : ICollectionFixture<FileOperationHost>
    {
    }
}
