/*
 * Starts the notifier executable under mono as a separate process and judges it only from outside.
 * It reads the GUID arrays the notifier serializes into .dat files in the profile folder, and
 * counts the top-level windows xdotool finds by exact caption. The constructor builds a fake
 * install folder, sets registry values and writes a fresh profile with notification on, resolving
 * Folder A and Folder B through OptionManager. Tests place dictations, start the notifier and wait
 * for its first check, seen as a changed .dat write time. They end it by a second run with /exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Xml;
using DSS;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib;
using DSS.UtilityLib;
using Microsoft.Win32;
using OptionManagement;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 050_Notification (bin/Notification.exe) started as a process on a new profile of 017's default
    /// settings with the notification options of both modules on (check every minute, pop-ups, also
    /// while the module does not run): the transcription side watches its Folder A, the dictation side
    /// a custom folder; both modules are installed (their programs in the install folder).
    /// </summary>
    public class NotificationTests : IDisposable
    {
        /// <summary>
        /// These are the exact pop-up captions. Windows anchors them with ^ and $, so any change to
        /// a caption's text means no window is found.
        /// </summary>
        const string NewDictations = "New dictations have arrived.";
        const string TranscriptionFinished = "The transcription of your dictations is finished.";
        const string RecognitionFinished = "Speech recognition of dictations is finished.";

        /// <summary>
        /// The executable comes from the repository bin folder that WirelessDownloaderHost exposes,
        /// the same folder the default XML files are copied from.
        /// </summary>
        static readonly string Exe = Path.Combine(WirelessDownloaderHost.RepoBin, "Notification.exe");
        /// <summary>
        /// The constructor deletes this folder, and EditProfile later loads Profile from it, so
        /// OptionManager.Initialize has to create the profile anew from the copied defaults.
        /// </summary>
        static readonly string ProfileFolder = OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM");
        static readonly string Profile = Path.Combine(ProfileFolder, Environment.UserName + ".xml");
        /// <summary>
        /// These XPath prefixes point into the profile: TM at the transcription side's settings and
        /// DM at the author side's.
        /// </summary>
        const string TM = "/Profile/TranscriptionInformation/";
        const string DM = "/Profile/AuthorInformation/";

        readonly string install = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string folderA;
        readonly string folderB;
        readonly string custom;
        /// <summary>
        /// The notifier under test is kept here so that Dispose can kill it when a test fails
        /// before calling Exit.
        /// </summary>
        Process running;

        public NotificationTests()
        {
            // The copied default XML files and two empty module executables make the temp folder
            // pass for an installation; the executables are only present, never run.
            Directory.CreateDirectory(install);
            foreach (string file in new[] { "DefaultConfig.xml", "DefaultPreference.xml", "DefaultDevice.xml" })
            {
                File.Copy(Path.Combine(WirelessDownloaderHost.RepoBin, file), Path.Combine(install, file));
            }
            File.WriteAllText(Path.Combine(install, "TranscriptionModule.exe"), "");
            File.WriteAllText(Path.Combine(install, "DictationModule.exe"), "");
            // These HKLM values describe the installation, and each module's Install Path points
            // at the temp folder. SetValue writes them through a key that is closed right away.
            SetValue(@"SOFTWARE\Minoza\ODMSR8\Install", "InstallMode", "0");
            SetValue(@"SOFTWARE\Minoza\ODMSR8\Install", "ConfigManagementMode", "0");
            SetValue(@"SOFTWARE\Minoza\ODMSR8\Install", "Language", "ENU");
            foreach (string module in new[] { "Dictation Module", "Transcription Module" })
            {
                SetValue(@"SOFTWARE\Minoza\ODMSR8\" + module + @"\Install", "Path", install);
            }
            // The option check runs every 50 seconds, so a profile edit made while the notifier
            // runs is read before the next once-a-minute dictation check.
            SetValue(@"SOFTWARE\Minoza\ODMSR8\Notification", "OptionCheckIntervalSec", 50);
            SetValue(@"SOFTWARE\Microsoft\Windows\CurrentVersion", "MediaPathUnexpanded", Path.Combine(Path.GetTempPath(), "Media"));
            if (Directory.Exists(ProfileFolder))
            {
                Directory.Delete(ProfileFolder, true);
            }

            OptionManager options = new OptionManager();
            // Initializing for the transcription module yields the profile. Alias2Dir then turns
            // the personal-folder aliases of Folder A and Folder B into real paths.
            Assert.Equal(Return.retSuccess, options.Initialize(OptionManagement.ModuleType.typeTM, false));
            Assert.True(options.Alias2Dir(@"[PersonalFolder]\Transcription\FolderA", out folderA));
            Assert.True(options.Alias2Dir(@"[PersonalFolder]\Transcription\FolderB", out folderB));
            options.Terminate();
            custom = Path.Combine(install, "Custom");
            // Each folder is deleted and created again, so dictations left by an earlier run
            // cannot be notified.
            foreach (string folder in new[] { folderA, folderB, custom })
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                Directory.CreateDirectory(folder);
            }

            // Turns on notification in both modules' workflow settings and the notification action
            // of transcription folder type 103. It also adds an author folder cloned from folder
            // type 3, with type 1000, name Custom and the custom path.
            EditProfile(profile =>
            {
                foreach (string item in new[] { "NotifyNewDictation", "Interval", "DialogNotification", "Closing", "DisplayItems/FileName" })
                {
                    profile.SelectSingleNode(TM + "Workflow/Notification/Notification/" + item).InnerText = "1";
                }
                foreach (string item in new[] { "Enabled", "Interval", "Pop-up", "Background", "DisplayItems/FileName" })
                {
                    profile.SelectSingleNode(DM + "Workflow/Notification/Notification/" + item).InnerText = "1";
                }
                profile.SelectSingleNode(TM + "FolderDesign/FolderList/Folder[@type='103']/Actions/Notifiacation").InnerText = "1";
                // CloneNode(true) copies the whole subtree, so the new folder keeps every setting
                // of its source and only the three edited values differ.
                XmlElement folder = (XmlElement)profile.SelectSingleNode(DM + "FolderDesign/FolderList/Folder[@type='3']").CloneNode(true);
                folder.SetAttribute("type", "1000");
                folder.SelectSingleNode("Attribultes/Name").InnerText = "Custom";
                folder.SelectSingleNode("Attribultes/Path").InnerText = custom;
                profile.SelectSingleNode(DM + "FolderDesign/FolderList").AppendChild(folder);
            });
        }

        public void Dispose()
        {
            // A test that failed between Start and Exit leaves the notifier running; killing it
            // and waiting for it to exit stops it from reaching into the next test.
            if (running != null && !running.HasExited)
            {
                running.Kill();
                running.WaitForExit();
            }
            Directory.Delete(install, true);
            // the modules are no longer installed: other programs take the install folder from these keys
            foreach (string key in new[] { @"Dictation Module\Install", @"Transcription Module\Install", "Notification" })
            {
                // Passing false to DeleteSubKeyTree means a key that is already missing raises no
                // exception.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\ODMSR8\" + key, false);
            }
        }

        /// <summary>An HKLM value, written to the registry's files (where the notifier reads it) as the key is closed.</summary>
        static void SetValue(string key, string name, object value)
        {
            using (RegistryKey opened = Registry.LocalMachine.CreateSubKey(key))
            {
                opened.SetValue(name, value);
            }
        }

        /// <summary>
        /// Loads the profile, lets the caller change it and saves it back. A running notifier sees
        /// such an edit only at its next option check.
        /// </summary>
        static void EditProfile(Action<XmlDocument> edit)
        {
            XmlDocument profile = new XmlDocument();
            profile.Load(Profile);
            edit(profile);
            profile.Save(Profile);
        }

        /// <summary>A dictation (audio and its manage file) of the author at that step of its work.</summary>
        static Guid PutDictation(string folder, string name, DictationProcess process, DictationStatus status, string author = "AUTHOR")
        {
            // NewDictation writes the audio file. MakeNewDictationProperty then creates its manage
            // file and gives the GUID that the .dat assertions compare against.
            string path = DictationModelTests.NewDictation(folder, name);
            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties item, true));
            SetStatus(path, process, status, author);
            return item.GUID;
        }

        static void SetStatus(string path, DictationProcess process, DictationStatus status, string author = "AUTHOR")
        {
            // The lock is taken before loading and released only after Save, so the whole read,
            // change and write happens under it.
            DictationXML xml = new DictationXML(path);
            xml.Lock();
            Assert.True(xml.LoadFromManageFile(out _));
            xml.AuthorID = author;
            xml.DictationProcess = process;
            xml.DictationStatus = status;
            Assert.True(xml.Save());
            xml.Unlock();
        }

        static Process Start(string arguments = "")
        {
            // The path is quoted so that a path with spaces stays one argument to mono, and
            // arguments such as /exit follow it. With UseShellExecute false the process is started
            // directly and can be waited on.
            return Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" " + arguments) { UseShellExecute = false });
        }

        /// <summary>The GUIDs a .dat file keeps as notified.</summary>
        static Guid[] Notified(string dataFile)
        {
            // A missing file means nothing has been notified yet and gives an empty array.
            string path = Path.Combine(ProfileFolder, dataFile);
            if (!File.Exists(path))
            {
                return new Guid[0];
            }
            // Sharing ReadWrite lets the notifier keep writing. A SerializationException is taken
            // as a half-written file and retried every 100 ms. From the twentieth attempt the
            // filter no longer matches and the exception reaches the test, after about two seconds
            // of retries.
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        return (Guid[])new BinaryFormatter().Deserialize(stream);
                    }
                }
                catch (SerializationException) when (attempt < 20)
                {
                    // being written
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// For a missing file, File.GetLastWriteTimeUtc returns a fixed early time instead of
        /// throwing, so the notifier's first write still counts as a change.
        /// </summary>
        static DateTime Written(string dataFile)
        {
            return File.GetLastWriteTimeUtc(Path.Combine(ProfileFolder, dataFile));
        }

        static string[] XDoTool(string arguments)
        {
            // Output is read to the end before WaitForExit, so a full pipe cannot leave xdotool
            // blocked.
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Each output line is one result, such as one window id from search. Empty lines
                // are dropped, so no output gives an empty array.
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>How many windows of that caption are on the display (not the controls in them, which bear their texts too).</summary>
        static int Windows(string caption)
        {
            // --maxdepth 1 limits the search to top-level windows, and the anchors require the
            // whole name to equal the caption.
            return XDoTool("search --maxdepth 1 --name \"^" + caption + "$\"").Length;
        }

        void StartAndWaitForFirstCheck(string dataFile)
        {
            // The write time is taken before starting, so the wait ends on the notifier's own
            // first write. Another half second passes before the caller looks at windows.
            DateTime before = Written(dataFile);
            running = Start();
            Assert.True(UpdateManagerHost.WaitFor(() => Written(dataFile) != before, 40), "no check of " + dataFile);
            Thread.Sleep(500);
        }

        void StartAndWaitForExitReceiver()
        {
            running = Start();
            // A window captioned DSSNotification_R5 is what the tests take as the notifier being
            // up and able to receive /exit.
            Assert.True(UpdateManagerHost.WaitFor(() => Windows("DSSNotification_R5") > 0, 30), "the notifier is not there");
        }

        void Exit()
        {
            // A second run with /exit ends the running notifier, and both processes must end
            // within 30 seconds each.
            using (Process exit = Start("/exit"))
            {
                Assert.True(exit.WaitForExit(30000));
            }
            Assert.True(running.WaitForExit(30000), "the running notifier did not end");
        }

        [Fact]
        public void ANewDictationInAWatchedFolderRaisesOnePopUpAndIsNotNotifiedAgainAfterARestart()
        {
            // A dictation in Folder A that has finished the Recording step is what raises the
            // new-dictation pop-up.
            Guid dictation = PutDictation(folderA, "DS0001.DS2", DictationProcess.Recording, DictationStatus.Finished);

            StartAndWaitForFirstCheck("Notification.dat");
            Assert.True(UpdateManagerHost.WaitFor(() => Windows(NewDictations) > 0, 10), "no pop-up");
            // The count is taken again a second later to make sure the single dictation raised
            // only one pop-up.
            Thread.Sleep(1000);
            Assert.Equal(1, Windows(NewDictations));
            Assert.Equal(new[] { dictation }, Notified("Notification.dat"));
            Exit();

            // The second run reads the same Notification.dat, so the GUID already there raises no
            // pop-up; the two-second wait gives such a pop-up time to appear.
            StartAndWaitForFirstCheck("Notification.dat");
            Thread.Sleep(2000);
            Assert.Equal(0, Windows(NewDictations));
            Assert.Equal(new[] { dictation }, Notified("Notification.dat"));
            Exit();
        }

        [Fact]
        public void ADictationWhoseTranscriptionBecomesFinishedRaisesTheAuthorsPopUp()
        {
            // The author ID comes from the current user name through the application's own check,
            // so DS0002 belongs to the running user. DS0003 is finished but has another author, so
            // it must never be notified.
            string author = StringCheck.CheckVer3AuthorIDString(AppEnvironment.GetUserName(), 0).resultCheckStr;
            Guid dictation = PutDictation(custom, "DS0002.DS2", DictationProcess.Transcription, DictationStatus.Inprogress, author);
            PutDictation(custom, "DS0003.DS2", DictationProcess.Transcription, DictationStatus.Finished, "OTHER");

            StartAndWaitForFirstCheck("NotificationAuthor.dat");
            // At the first check the user's own dictation is still in progress, so nothing is
            // recorded and no pop-up shows.
            Assert.Empty(Notified("NotificationAuthor.dat"));
            Assert.Equal(0, Windows(TranscriptionFinished));

            // Only this on-disk status change, made while the notifier runs, can raise the pop-up.
            // The wait of 90 leaves room for the next once-a-minute check.
            SetStatus(Path.Combine(custom, "DS0002.DS2"), DictationProcess.Transcription, DictationStatus.Finished, author);
            Assert.True(UpdateManagerHost.WaitFor(() => Windows(TranscriptionFinished) > 0, 90), "no pop-up");
            Assert.Equal(new[] { dictation }, Notified("NotificationAuthor.dat"));
            Exit();
        }

        [Fact]
        public void AFinishedRecognitionRaisesTheRecognitionPopUp()
        {
            // Only the finished recognition may appear in NotificationSR.dat; the one in progress
            // in the same folder must be left out.
            Guid dictation = PutDictation(folderA, "DS0004.DS2", DictationProcess.VoiceRecognition, DictationStatus.Finished);
            PutDictation(folderA, "DS0005.DS2", DictationProcess.VoiceRecognition, DictationStatus.Inprogress);

            StartAndWaitForFirstCheck("NotificationSR.dat");
            Assert.True(UpdateManagerHost.WaitFor(() => Windows(RecognitionFinished) > 0, 10), "no pop-up");
            Assert.Equal(new[] { dictation }, Notified("NotificationSR.dat"));
            Exit();
        }

        [Fact]
        public void OptionsChangedOnDiskArePickedUpAtTheNextOptionCheck()
        {
            // Folder B is not watched at first, so the first check must notify nothing.
            Guid inB = PutDictation(folderB, "DS0007.DS2", DictationProcess.Recording, DictationStatus.Finished);

            StartAndWaitForFirstCheck("Notification.dat");
            Assert.Empty(Notified("Notification.dat"));
            // The profile on disk is edited while the notifier runs, turning on the notification
            // action of folder type 104.
            EditProfile(profile => profile.SelectSingleNode(TM + "FolderDesign/FolderList/Folder[@type='104']/Actions/Notifiacation").InnerText = "1");

            // the option check after 50 s watches Folder B, the check after a minute finds it
            Assert.True(UpdateManagerHost.WaitFor(() => Windows(NewDictations) > 0, 90), "Folder B is not watched");
            Assert.Equal(new[] { inB }, Notified("Notification.dat"));
            Exit();
        }

        [Fact]
        public void APopUpStandsAtTheBottomRightOfTheScreenAndClosesAfterItsTime()
        {
            EditProfile(profile =>
            {
                // AutoClosing with a ClosingTime of 3 makes the pop-up close by itself, which the
                // last wait of 10 checks.
                profile.SelectSingleNode(TM + "Workflow/Notification/Notification/DisplayItems/AutoClosing").InnerText = "1";
                profile.SelectSingleNode(TM + "Workflow/Notification/Notification/DisplayItems/ClosingTime").InnerText = "3";
            });
            PutDictation(folderA, "DS0008.DS2", DictationProcess.Recording, DictationStatus.Finished);

            StartAndWaitForFirstCheck("Notification.dat");
            Assert.True(UpdateManagerHost.WaitFor(() => Windows(NewDictations) > 0, 10), "no pop-up");
            // getdisplaygeometry prints the width and height separated by a space.
            // getwindowgeometry --shell prints KEY=value lines, which value parses by key.
            string[] screen = XDoTool("getdisplaygeometry")[0].Split(' ');
            string[] window = XDoTool("search --maxdepth 1 --name \"^" + NewDictations + "$\" getwindowgeometry --shell");
            Func<string, int> value = name => int.Parse(window.Single(line => line.StartsWith(name + "=")).Substring(name.Length + 1));
            // Right and bottom edges that equal the screen size put the window flush in the
            // bottom-right corner; for example, a 300 by 100 pop-up on a 1920 by 1080 screen must
            // sit at X 1620 and Y 980.
            Assert.Equal(int.Parse(screen[0]), value("X") + value("WIDTH"));
            Assert.Equal(int.Parse(screen[1]), value("Y") + value("HEIGHT"));

            Assert.True(UpdateManagerHost.WaitFor(() => Windows(NewDictations) == 0, 10), "the pop-up stays");
            // The notifier must keep running after its pop-up has closed.
            Assert.False(running.HasExited);
            Exit();
        }

        [Fact]
        public void ASecondStartEndsAtOnce()
        {
            StartAndWaitForExitReceiver();
            // A second start without arguments must end by itself within 15 seconds. The first
            // notifier keeps running with exactly one receiver window.
            using (Process second = Start())
            {
                Assert.True(second.WaitForExit(15000));
            }
            Assert.False(running.HasExited);
            Assert.Equal(1, Windows("DSSNotification_R5"));
        }

        [Fact]
        public void ExitEndsTheRunningNotifier()
        {
            // Exit itself asserts that the running notifier ends within 30 seconds of the /exit
            // run.
            StartAndWaitForExitReceiver();
            Exit();
        }
    }
}
