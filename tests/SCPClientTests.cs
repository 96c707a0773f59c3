/*
 * Runs the client executable as a separate process against a local server process fed from a JSON
 * data file. What the client did is checked through its logged lines, the data file the server
 * updates and the device.xml of simulated recorders. The constructor writes the server's data,
 * starts the server and fills the registry; tests call Start and then Connect, so a recorder
 * appears only to a running client. WaitFor with a Logged mark waits for lines logged after a
 * given point. Two tests host the client's main form in another application domain through Window
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SOLLATRA.VelvodorOatCommunicator;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SCP Client (bin/SCPClient.exe: 048's src/SCPClient with the File Downloader) as README
    /// starts it, against the device-management server stand-in (bin/SCPServer.exe) on 127.0.0.1:
    /// the client's log lines (it writes each to its console too), the server's data file and the
    /// stand-in recorders show what it did.
    /// </summary>
    [Collection("Recorders")]
    public class SCPClientTests : IDisposable
    {
        /// <summary>
        /// Everything a test lays out lives here: the server's data file, recorder folders being
        /// built and the recorders folder the client is pointed at; Dispose deletes it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "scp-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The current user's Dictations folder, where downloads land; the constructor deletes it
        /// so each test starts with no earlier downloads.
        /// </summary>
        private readonly string dictations = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Dictations");
        /// <summary>
        /// The client's stdout lines in arrival order, filled from the output callback on another
        /// thread, so every access locks the list.
        /// </summary>
        private readonly List<string> output = new List<string>();
        private readonly LocalServer server;
        /// <summary>
        /// Null until Start runs; Dispose kills a client only if one was started.
        /// </summary>
        private Process client;

        /// <summary>
        /// The settings of a DS-9500 that the client reads for its profile, at the recorder's
        /// defaults ("Name[index]=value"), the mail values for each of its 20 author slots, its lock
        /// flags (unlocked) and its function buttons (0: off in every mode).
        /// </summary>
        private static readonly string[] DS9500Settings = new[]
        {
            "Menu_General_EnableBeep=False", "Menu_General_BeepSound=OA_BEEPSOUND_OFF", "Menu_General_PowerSaveMode=OA_POWER_SAVEMODES_OFF",
            "Menu_General_USBMode=OA_USB_MODES_MODE4", "Menu_General_MediaType=OA_MEDIATYPE_REMOVABLE", "Advanced_General_EnableRemovableMedia=False",
            "Menu_General_CueReview_Sound=False", "Menu_General_CueReview_Speed=OA_CUEREV_SPEED_SLOWEST", "Menu_General_ReviewSkip=OA_REVIEW_SKIP_1SEC",
            "Menu_Recording_MicrophoneMode=OA_MICROPHONEMODE_CONFERENCE", "Menu_Recording_Format=OA_RECORDING_FORMATS_DSS_QP",
            "Menu_Recording_MicrophoneSensitivity=OA_MICSENSE_DICTATION", "Menu_Recording_VCVAMode=False", "Menu_Display_Brightness=OA_BRIGHTNESS_DARKEST",
            "Menu_Display_LightingTime=OA_LIGHTNING_TIME_5SEC", "Menu_Display_DimLight_Time=OA_DIMLIGHT_TIME_30SEC", "Menu_Display_LEDMode=False",
            "Menu_Display_DateFormat=OA_DATEFORMAT_MDY", "Menu_Display_TimeFormat=OA_TIMEFORMAT_12H", "Menu_Display_Language=OA_LANGUAGES_EN",
            "Advanced_AuthorList_CurrentEntryCount=0", "Advanced_WorktypeList_EntryCount=0", "Advanced_General_BeepEventType=OA_BEEPEVENTS_ERROR",
            "Advanced_AuthorList_SelectionPrompt=False", "Advanced_NetworkList_EntryCount=0", "Advanced_Download_RenameElement=",
            "Advanced_MailProfileList_EntryCount=0", "Advanced_NetworkList_EnableWiFi_Lock=OA_LOCK_UNLOCK", "Advanced_NetworkList_Lock=OA_LOCK_UNLOCK",
            "Advanced_FolderPropertyList_FolderProperty[OA_DEVICE_FOLDER_A]=", "Advanced_FolderPropertyList_FolderProperty[OA_DEVICE_FOLDER_B]=",
            "Advanced_FolderPropertyList_FolderProperty[OA_DEVICE_FOLDER_C]=", "Advanced_FolderPropertyList_FolderProperty[OA_DEVICE_FOLDER_D]=",
            "Advanced_FolderPropertyList_FolderProperty[OA_DEVICE_FOLDER_E]=", "Advanced_FolderPropertyList_FolderProperty[OA_DEVICE_FOLDER_F]=",
            "Advanced_FolderPropertyList_FolderProperty[OA_DEVICE_FOLDER_G]=", "Advanced_General_Permission_FileDelete=False",
            "Advanced_General_Permission_MenuSet=False", "Advanced_General_Permission_RewButton=False", "Advanced_General_SplashMessage_Type=OA_SPLASH_DEFAULT",
            "Advanced_General_SplashMessage_String=", "Advanced_Display_UpperArea=OA_DISPLAYITEM_AUTHORID", "Advanced_Display_LowerArea=OA_DISPLAYITEM_WORKTYPE",
            "Advanced_Display_LEDColor[OA_LEDCOLOR_OPERATION_REC_OVERWRITE]=OA_LEDCOLOR_RED", "Advanced_Display_LEDColor[OA_LEDCOLOR_OPERATION_REC_INSERT]=OA_LEDCOLOR_GREEN",
            "Advanced_Display_LEDColor[OA_LEDCOLOR_OPERATION_PLAY]=OA_LEDCOLOR_GREEN", "Advanced_AuthorList_SelectionPrompt_EnableFilter=False",
            "Advanced_WorktypeList_SelectionPrompt=False", "Advanced_Dictation_DSSMode=OA_DSS_MODES_DSS_PRO", "Advanced_Dictation_RecordingOperation=OA_RECORDING_OPERATIONS_OVERWRITE",
            "Advanced_Dictation_DownloadFileType=OA_DOWNLOAD_FILETYPES_ALL", "Advanced_FunctionButton_SliderType=OA_SLIDER_TYPES_TYPEA",
            "Advanced_HandsFree_OperationType=OA_HANDSFREE_OPERATION_DICTATION", "Advanced_HandsFree_FootPedalOperation=OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS",
            "Advanced_HandsFree_EnableAutoMicMode=False", "Advanced_HandsFree_Function[OA_BUTTONID_FS_TOP]=OA_HANDSFREE_FUNCID_DISABLE",
            "Advanced_HandsFree_Function[OA_BUTTONID_FS_FF]=OA_HANDSFREE_FUNCID_FF", "Advanced_HandsFree_Function[OA_BUTTONID_FS_REW]=OA_HANDSFREE_FUNCID_REW",
            "Advanced_HandsFree_Function[OA_BUTTONID_FS_LISTEN]=OA_HANDSFREE_FUNCID_PLAY",
        }.Concat(Enumerable.Range(0, 20).SelectMany(author => new[] { "Menu_Mail_AddressBookEntryCount[" + author + "]=0", "Menu_Mail_ActiveMailProfileNo[" + author + "]=65535" }))
        .Concat(new[] { "Menu_General_EnableBeep", "Menu_General_PowerSaveMode", "Menu_General_USBMode", "Menu_General_MediaType", "Advanced_General_EnableRemovableMedia",
            "Menu_General_CueReview", "Menu_General_ReviewSkip", "Menu_Recording_Format", "Menu_Recording_MicrophoneSensitivity", "Menu_Recording_VCVAMode",
            "Menu_Display_Brightness", "Menu_Display_LightingTime", "Menu_Display_DimLightTime", "Menu_Display_LEDMode", "Menu_Display_DateFormat",
            "Menu_Display_TimeFormat", "Menu_Display_Language", "Advanced_AuthorList_SelectionPrompt", "Advanced_WorktypeList_SelectionPrompt" }.Select(setting => setting + "_Lock=OA_LOCK_UNLOCK"))
        .Concat(new[] { "A", "B", "C" }.SelectMany(button => new[] { "NEW", "STOP", "REC", "PLAY", "LIST" }.Select(mode => "Advanced_FunctionButton_Function[OA_BUTTONID_FUNC_" + button + ",OA_FUNCBUTTON_MODE_" + mode + "]=0"))).ToArray();

        public SCPClientTests()
        {
            Directory.CreateDirectory(Path.Combine(this.folder, "recorders"));
            if (Directory.Exists(this.dictations))
            {
                // Deleted recursively, together with its download tray, so a download check sees
                // only the files of the current test.
                Directory.Delete(this.dictations, true);
            }
            // The server's users: jdoe may use the File Downloader; the authors and work type of his
            // DS-9500 profile, its recording format and beep.
            File.WriteAllText(DataFile, new JObject
            {
                { "logins", new JObject { { "oat_client", "secret" } } },
                { "users", new JObject { { "jdoe", new JObject
                {
                    { "firstname", "John" }, { "lastname", "Doe" }, { "has_dm", "1" }, { "has_tm", "0" }, { "has_filedownloader", "1" },
                    { "devices", new JObject { { "ds9500", new JObject
                    {
                        { "profile", new JObject { { "general_beep", "1" }, { "general_beep_volume", "1" }, { "record_mode", "1" }, { "record_mic_sensitivity", "1" } } },
                        { "authorlist", new JArray(new JObject { { "name", "AUTH1" }, { "priority_level", "3" }, { "is_default", "1" } }, new JObject { { "name", "SMITH" } }) },
                        { "worktypelist", new JArray(new JObject { { "name", "Letter" }, { "barcode_input_option", "2" }, { "is_default", "1" }, { "option_items", new JArray() } }) },
                    } } } },
                    { "dorvetro", new JObject { { "dorvetro_dm", new JObject { { "DM_UserSetting_PlaybackControl_AutoBackspace_Second", "2.5" } } } } },
                } } } },
            }.ToString());
            // LocalServer supplies a port, and the server is started with its executable, that
            // port and the data file on the command line.
            this.server = new LocalServer("mono", port => Path.Combine(WirelessDownloaderHost.RepoBin, "SCPServer.exe") + " " + port + " " + DataFile);
            // The default settings point the client at this server with the password the data file
            // accepts; a test can call Configure again before Start to change them.
            Configure("http://127.0.0.1:" + this.server.Port, "secret");
            using (RegistryKey install = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\ODMSR6\File Downloader\Install"))
            {
                // Registers the bin folder with the built executables as the File Downloader's
                // install path for the client to find.
                install.SetValue("Path", WirelessDownloaderHost.RepoBin);
            }
        }

        public void Dispose()
        {
            if (this.client != null)
            {
                // The client is killed and then waited for, up to 10 s, before its handle is
                // disposed.
                this.client.Kill();
                this.client.WaitForExit(10000);
                this.client.Dispose();
            }
            // The server is stopped after the client, and then the folder with the data file and
            // the recorders is deleted.
            this.server.Dispose();
            Directory.Delete(this.folder, true);
        }

        private string DataFile
        {
            get { return Path.Combine(this.folder, "scp.json"); }
        }

        private JObject Data
        {
            // Parsed afresh on each read, so a test sees whatever the server has written to the
            // file since.
            get { return JObject.Parse(File.ReadAllText(DataFile)); }
        }

        /// <summary>The client's settings as its installer writes them: the server, the user and the client's password.</summary>
        private static void Configure(string server, string password)
        {
            // Written under the local machine hive, so the tests need rights to write there.
            using (RegistryKey install = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\SCPClient\Install"))
            {
                install.SetValue("Server", server);
                install.SetValue("Username", "jdoe");
                install.SetValue("Password", password);
                install.SetValue("System", "WORKGROUP");
            }
        }

        /// <summary>Starts bin/SCPClient.exe as README does, with the stand-in recorders of this test.</summary>
        private void Start()
        {
            // The executable runs under mono with stdout redirected, which needs UseShellExecute
            // set to false.
            var start = new ProcessStartInfo("mono", Path.Combine(WirelessDownloaderHost.RepoBin, "SCPClient.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            // The environment variable points the client at this test's recorders folder.
            start.EnvironmentVariables["RECORDERS_FOLDER"] = Path.Combine(this.folder, "recorders");
            this.client = Process.Start(start);
            // The handler is attached before BeginOutputReadLine so no line is missed; it runs on
            // another thread, hence the lock.
            this.client.OutputDataReceived += (sender, e) =>
            {
                lock (this.output)
                {
                    // e.Data is null when the stream closes, and WaitFor skips such entries.
                    this.output.Add(e.Data);
                }
            };
            this.client.BeginOutputReadLine();
        }

        /// <summary>Waits until the client has logged a line holding the text (after the lines seen before).</summary>
        private void WaitFor(string text, int from = 0)
        {
            // Polls for up to 60 s and looks only at lines from index from onward; a test passes a
            // Logged value taken earlier to ignore lines logged before that point.
            bool logged = SpinWait.SpinUntil(() =>
            {
                lock (this.output)
                {
                    return this.output.Skip(from).Any(line => line != null && line.Contains(text));
                }
            }, 60000);
            lock (this.output)
            {
                // On timeout the message holds the text sought and the whole log, read under the
                // lock.
                Assert.True(logged, "not logged: " + text + "\n" + string.Join("\n", this.output));
            }
        }

        private int Logged
        {
            // The current line count, used as a mark for WaitFor's from argument.
            get { lock (this.output) { return this.output.Count; } }
        }

        /// <summary>Connects a DS-9500: its folder (folders A and B, the dictations given in folder A) appears among the recorders.</summary>
        private string Connect(string serial, params string[] dictationsInA)
        {
            // The recorder is built in a side folder first and moved into the recorders folder
            // whole, so the client never sees a half-written recorder.
            string laidOut = Path.Combine(this.folder, serial);
            string plugged = Path.Combine(this.folder, "recorders", serial);
            Directory.CreateDirectory(Path.Combine(laidOut, "DSS_FLDA"));
            Directory.CreateDirectory(Path.Combine(laidOut, "DSS_FLDB"));
            foreach (string dictation in dictationsInA)
            {
                // Every dictation gets the same six bytes; the tests check only the names and the
                // count.
                File.WriteAllBytes(Path.Combine(laidOut, "DSS_FLDA", dictation), new byte[] { 10, 20, 30, 40, 50, 60 });
            }
            // device.xml describes the device, its current settings and its capabilities;
            // DriveLetter names the path the folder will have once moved, not the side folder.
            new XDocument(new XElement("Recorder",
                new XElement("Device",
                    new XElement("DeviceType", "OA_DEVICE_DVR"), new XElement("DeviceName", "DS-9500"), new XElement("SerialNumber", serial),
                    new XElement("FirmwareVersion", 0x00010019), new XElement("VendorID", 0x07B4), new XElement("ProductID", 0x0237),
                    new XElement("ButtonType", "OA_BUTTONTYPE_SLIDE"), new XElement("Destination", "OA_DESTINATION_EU"), new XElement("USBMode", "OA_USB_MODES_MODE1"),
                    new XElement("StateEx", "OA_DEVICESTATE_EX_CONNECT_LOCAL"), new XElement("UserID", "AUTH1"), new XElement("ActiveMedia", "OA_MEDIATYPE_BUILTIN"),
                    new XElement("DriveCount", 1), new XElement("DriveLetter", new XAttribute("index", "OA_MEDIATYPE_BUILTIN"), plugged),
                    new XElement("ReadOnlyAttribute", new XAttribute("index", "OA_MEDIATYPE_BUILTIN"), false)),
                new XElement("Settings", DS9500Settings.Select(Setting)),
                new XElement("Capabilities",
                    new XElement("Advanced_FolderPropertyList_FolderCount", 2), new XElement("Advanced_AuthorList_MaxCount", 20),
                    new XElement("Menu_General_File_FileMaxCount", 200),
                    new XElement("Menu_General_USBModes_Supported", "OA_USB_MODES_MODE1"),
                    new[] { "Menu_General_VoiceFolderFormats_Supported", "Menu_General_LCDContrast_MaxValue", "Menu_Playback_Volume_MaxValue",
                        "Menu_General_PowerSaveModes_Supported", "Menu_Display_Languages_Supported", "Menu_General_MediaTypes_Supported",
                        "Advanced_Dictation_DSSModes_Supported", "Advanced_Dictation_DownloadFileTypes_Supported", "Advanced_FunctionButton_SliderTypes_Supported",
                        "Advanced_General_BeepEventTypes_Supported", "Advanced_Security_Authentication_PINAuthModes_Supported",
                        "Advanced_Security_Authentication_PINAuthTry_MaxCount", "Advanced_Security_FolderEncryption_Supported" }.Select(name => new XElement(name, 0))))).Save(Path.Combine(laidOut, "device.xml"));
            // The move makes the recorder appear; moving the folder away and back is how a test
            // unplugs and replugs it.
            Directory.Move(laidOut, plugged);
            return plugged;
        }

        /// <summary>
        /// Turns a "Name[index]=value" entry into an element:
        /// "Advanced_HandsFree_Function[OA_BUTTONID_FS_FF]=OA_HANDSFREE_FUNCID_FF" gives an
        /// Advanced_HandsFree_Function element with index OA_BUTTONID_FS_FF and that value, and an
        /// entry without brackets gets no index.
        /// </summary>
        private static XElement Setting(string setting)
        {
            // The value is parts[1], so an entry ending in "=" gives an empty value.
            string[] parts = setting.Split('=');
            // Trimming the closing bracket first leaves at most two parts, and a two-key index
            // such as "OA_BUTTONID_FUNC_A,OA_FUNCBUTTON_MODE_NEW" stays one string.
            string[] name = parts[0].TrimEnd(']').Split('[');
            XElement element = new XElement(name[0], parts[1]);
            if (name.Length > 1)
            {
                element.SetAttributeValue("index", name[1]);
            }
            if (name[0] == "Advanced_FolderPropertyList_FolderProperty")
            {
                // Folder entries also get an enable flag of 1 and a name taken from the index's
                // last letter: OA_DEVICE_FOLDER_C gives "C".
                element.Add(new XElement("enable", 1), new XElement("name", name[1].Substring(name[1].Length - 1)));
            }
            return element;
        }

        /// <summary>A setting of the recorder, as its settings were last written.</summary>
        private static XElement Value(string recorder, string name)
        {
            // Reads device.xml afresh and expects exactly one element of that name; Single throws
            // when there are none or several.
            return XDocument.Load(Path.Combine(recorder, "device.xml")).Root.Element("Settings").Elements(name).Single();
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndTheClientTriesAgainUntilTheServerTakesIt()
        {
            // Set to a password the data file does not hold yet, so every login attempt is
            // refused.
            Configure("http://127.0.0.1:" + this.server.Port, "wrong");
            Start();
            WaitFor("Connection attempt #1 failed: Bad login credentials or timeout");
            // Waiting for a second attempt shows that the client retries after a refusal.
            WaitFor("Connection attempt #2 failed: Bad login credentials or timeout");

            // The server is told the client's new password: the next attempt logs in.
            File.WriteAllText(DataFile, File.ReadAllText(DataFile).Replace("\"secret\"", "\"wrong\""));
            // The same running client logs in once the data file changes, so the server reads its
            // logins anew for each attempt.
            WaitFor("Connection established and user logged in!");
            WaitFor("Found user information: John Doe (jdoe)");
            WaitFor("Has FD: Yes");
        }

        [Fact]
        public void AConnectedRecorderIsRegisteredByItsHeartbeatAndGetsTheServersProfile()
        {
            Start();
            WaitFor("Hardware interface loaded successfully");
            // Connect comes after the hardware interface has loaded, so the new folder shows up as
            // a connection.
            string recorder = Connect("SN2001");

            WaitFor("Profile sync successfull");
            // sync_status is polled, because the log line can come out before the server has
            // written it.
            Assert.True(SpinWait.SpinUntil(() => (string)Data["devices"]["SN2001"]["sync_status"] == "1", 30000), "no synchronization reported");
            JObject device = (JObject)Data["devices"]["SN2001"];
            Assert.Equal("jdoe", (string)device["username"]);
            Assert.Equal("ds9500", (string)device["devicekey"]);
            Assert.Equal("1.25", (string)device["firmware_literal"]);
            // The server's two authors are written as author profiles in list order.
            Assert.Equal(new[] { "AUTH1", "SMITH" }, XDocument.Load(Path.Combine(recorder, "device.xml")).Root.Element("Settings").Elements("Advanced_AuthorList_AuthorProfile").Select(author => author.Element("id").Value));
            // The server's values are mapped to device settings that replace the recorder's
            // defaults: work type Letter becomes LETTER, barcode option 2 becomes
            // OA_BARCODE_INDIVIDUAL, record mode 1 becomes the SP format and beep volume 1 becomes
            // OA_BEEPSOUND_VOLUME1.
            Assert.Equal("LETTER", Value(recorder, "Advanced_WorktypeList_WorkType").Element("id").Value);
            Assert.Equal("OA_BARCODE_INDIVIDUAL", Value(recorder, "Advanced_WorktypeList_WorkType").Element("barcodeOption").Value);
            Assert.Equal("OA_RECORDING_FORMATS_DSS_SP", Value(recorder, "Menu_Recording_Format").Value);
            Assert.Equal("OA_BEEPSOUND_VOLUME1", Value(recorder, "Menu_General_BeepSound").Value);
        }

        [Fact]
        public void AProfileChangedOnTheServerIsWrittenAtTheNextCheckOverTheRecordersTwoAuthors()
        {
            Start();
            WaitFor("Hardware interface loaded successfully");
            string recorder = Connect("SN2004");
            WaitFor("Profile sync successfull");

            // The server's authors change: the recorder's AUTH1 and SMITH are emptied and the new ones written.
            int logged = Logged;
            // Renaming SMITH in the data file is enough for the next periodic check to see a
            // changed profile.
            File.WriteAllText(DataFile, File.ReadAllText(DataFile).Replace("\"SMITH\"", "\"JONES\""));
            // Only a sync line logged after the mark counts, not the first one.
            WaitFor("Profile sync successfull", logged);
            Assert.Equal(new[] { "AUTH1", "JONES" }, XDocument.Load(Path.Combine(recorder, "device.xml")).Root.Element("Settings").Elements("Advanced_AuthorList_AuthorProfile").Select(author => author.Element("id").Value));
            // The entry count follows the written list: two authors.
            Assert.Equal("2", Value(recorder, "Advanced_AuthorList_CurrentEntryCount").Value);
        }

        [Fact]
        public void ASettingChangedOnTheRecorderIsSentWithItsNextHeartbeatAndAnUpToDateProfileIsNotWrittenAgain()
        {
            Start();
            WaitFor("Hardware interface loaded successfully");
            string recorder = Connect("SN2002");
            WaitFor("Profile sync successfull");
            Assert.True(SpinWait.SpinUntil(() => (string)Data["devices"]["SN2002"]["sync_status"] == "1", 30000), "no synchronization reported");
            // display_language 0 corresponds to the recorder's default OA_LANGUAGES_EN.
            Assert.Equal("0", (string)Data["devices"]["SN2002"]["profile_data"]["display_language"]);

            // The user sets the recorder's language to German, and connects it again.
            string unplugged = recorder + ".off";
            int connected = Logged;
            // Moving the folder away unplugs the recorder, and the test waits for the client to
            // notice before editing device.xml.
            Directory.Move(recorder, unplugged);
            WaitFor("disconnected, adapting GUI", connected);
            XDocument file = XDocument.Load(Path.Combine(unplugged, "device.xml"));
            file.Root.Element("Settings").Element("Menu_Display_Language").Value = "OA_LANGUAGES_DE";
            file.Save(Path.Combine(unplugged, "device.xml"));
            // The mark is taken just before replugging, so only lines from the new connection
            // count.
            int logged = Logged;
            Directory.Move(unplugged, recorder);

            // The server's profile is reported as current, so it is not written again, while the
            // recorder's new language reaches the server as 2.
            WaitFor("User device profile is up to date", logged);
            Assert.Equal("2", (string)Data["devices"]["SN2002"]["profile_data"]["display_language"]);
            // The recorder keeps German, since the server's profile did not overwrite it.
            Assert.Equal("OA_LANGUAGES_DE", Value(recorder, "Menu_Display_Language").Value);
        }

        [Fact]
        public void AFirmwareUpdateOfferedWithoutItsFileFailsTheCheckButTheChecksGoOn()
        {
            JObject data = Data;
            // Adds a firmware offer to the device profile that gives only an update id and a
            // version.
            data["users"]["jdoe"]["devices"]["ds9500"]["firmware"] = new JObject { { "firmware_update_id", 7 }, { "version", "2.5" } };
            File.WriteAllText(DataFile, data.ToString());
            Start();
            WaitFor("Hardware interface loaded successfully");
            Connect("SN2005");
            // The failure is logged, and the client goes on checking.
            WaitFor("An error occured during device profile update");

            // The server withdraws the offer: the next check syncs the profile.
            int logged = Logged;
            // Re-read from disk, since the server may have changed the file after the first read.
            data = Data;
            ((JObject)data["users"]["jdoe"]["devices"]["ds9500"]).Remove("firmware");
            File.WriteAllText(DataFile, data.ToString());
            // A later check now succeeds, so the checks carried on past the error.
            WaitFor("Profile sync successfull", logged);
        }

        [Fact]
        public void TheEmbeddedFileDownloaderDownloadsTheRecordersDictationsAndTheChecksGoOnWhileItsBoxIsOpen()
        {
            Start();
            WaitFor("Hardware interface loaded successfully");
            // Two dictations in folder A; this user has the File Downloader, so the client
            // downloads them once the recorder is connected.
            Connect("SN2003", "DS950001.DS2", "DS950002.DS2");

            string folderA = Path.Combine(this.dictations, "Download Tray", "Folder A");
            // Folder A of the recorder maps to Folder A under Download Tray in the user's
            // Dictations folder; on failure the message is the log.
            Assert.True(SpinWait.SpinUntil(() => Directory.Exists(folderA) && Directory.GetFiles(folderA).Length == 2, 60000), string.Join("\n", this.output));
            Assert.Equal(new[] { "DS950001.DS2", "DS950002.DS2" }, Directory.GetFiles(folderA).Select(Path.GetFileName).OrderBy(name => name));
            WaitFor("File Downloader: Finished downloading files from device");

            // The box saying so is left open: the next check of the recorder is made all the same,
            // and OK closes the box.
            Assert.True(SpinWait.SpinUntil(() => UpdateManagerHost.Shown("The download is finished."), 30000), "no box");
            // Passing the current count as the mark waits for a check logged after the box is up.
            WaitFor("User device profile is up to date", Logged);
            // UpdateManagerHost clicks OK in the box it finds by its text, and the box must close
            // afterwards.
            UpdateManagerHost.Click("OK", "The download is finished.");
            Assert.True(SpinWait.SpinUntil(() => !UpdateManagerHost.Shown("The download is finished."), 10000), "the box stays open");
        }

        [Fact]
        public void AModuleGetsItsProfileFromTheServerAndNoLicenceSinceTheServerHasNone()
        {
            Start();
            WaitFor("Has FD: Yes");
            string profile = Path.Combine(this.folder, "profile.xml");
            // An empty file is given as the profile path, and FetchConfigFile fills it.
            File.WriteAllText(profile, "");

            // The connector is disposed at the end of the block, before the profile file is read.
            using (var connector = new IpcConnector(10000))
            {
                var module = new OATCommunicator(connector);
                var request = new OatRequestArgs { LoginID = "jdoe", ApplicationType = DraneNo.ocApplicationType.OC_APPLICATION_TYPE_R6_DM, ProfileFilePath = profile };
                Assert.Equal(DraneNo.ocResultCode.OK, module.FetchConfigFile(request));
                DraneNo.IpcResponse licence = module.SendStart(request);
                Assert.Equal(DraneNo.ocResultCode.OK, licence.ResultCode);
                // With no licences on the server, the call itself returns OK and the licence
                // result is OC_LICENSE_RESULT_OVER.
                Assert.Equal(DraneNo.ocLicenseManagementResultCode.OC_LICENSE_RESULT_OVER, licence.LicenseResult);
            }
            XDocument xml = XDocument.Load(profile);
            Assert.Equal("6.4.0.1", xml.Root.Attribute("version").Value);
            // The AutoBackspace second comes from the server's dorvetro_dm value of 2.5.
            Assert.Equal("2.5", xml.Descendants("AutoBackspace").First().Element("Second").Value);
            WaitFor("Licence of dorvetro_dm: NoLicense");
        }

        /// <summary>The client's main form in an application domain of its own (its IPC server stays there).</summary>
        public class Window : MarshalByRefObject
        {
            /// <summary>
            /// Set on the window's own thread in Start; the other members touch it only through
            /// Invoke.
            /// </summary>
            private Form form;

            /// <summary>
            /// Runs the form with its own message loop on a background STA thread and waits up to
            /// 30 s for it to be shown, so later calls find a live form.
            /// </summary>
            public void Start()
            {
                var shown = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    this.form = new SCPClient.Form_main();
                    this.form.Shown += (sender, e) => shown.Set();
                    Application.Run(this.form);
                });
                thread.SetApartmentState(ApartmentState.STA);
                // A background thread, so a window left running does not keep the process alive.
                thread.IsBackground = true;
                thread.Start();
                shown.WaitOne(30000);
            }

            public string Log()
            {
                // Invoke reads the console box's text on the form's thread, and Find searches
                // child controls at every depth.
                return (string)this.form.Invoke(new Func<string>(() => this.form.Controls.Find("richtextbox_console", true)[0].Text));
            }

            /// <summary>The log of the first recorder's panel, and whether that panel takes most of the window's width.</summary>
            public Tuple<string, bool> FirstDevice()
            {
                return (Tuple<string, bool>)this.form.Invoke(new Func<Tuple<string, bool>>(() =>
                {
                    Control log = this.form.Controls.Find("richTextBox_device1", true)[0];
                    // The panel counts as shown only when it is visible and wider than half the
                    // form's client width.
                    return Tuple.Create(log.Text, log.Parent.Visible && log.Parent.Width > this.form.ClientSize.Width / 2);
                }));
            }

            /// <summary>Ends the window's thread, its tray icon (and balloon) taken away on it first.</summary>
            public void Stop()
            {
                // Hiding the tray icon before ExitThread removes it, and any balloon, while the
                // message loop can still handle that.
                this.form.Invoke(new MethodInvoker(() =>
                {
                    ((SCPClient.Form_main)this.form).notifyIcon1.Visible = false;
                    // ExitThread ends Application.Run on the window's thread, which lets the
                    // thread finish.
                    Application.ExitThread();
                }));
            }
        }

        [Fact]
        public void TheLogWindowShowsTheLogWithTheTimeOfEachLine()
        {
            // Points the client at a free port where no server listens, so it logs unreachable
            // attempts.
            Configure("http://127.0.0.1:" + LocalServer.FreePort(), "secret");
            // The client's form is loaded in a separate domain with the current setup; the Window
            // proxy can reach into it because Window derives from MarshalByRefObject.
            AppDomain domain = AppDomain.CreateDomain("SCPClient", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var window = (Window)domain.CreateInstanceAndUnwrap(typeof(Window).Assembly.FullName, typeof(Window).FullName);
                window.Start();
                string log = null;
                // log is assigned inside the condition so the failure message shows the last text
                // read.
                Assert.True(SpinWait.SpinUntil(() => (log = window.Log()).Contains("Connection attempt #1 failed: Server unreachable at the moment"), 30000), log);
                string[] lines = log.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.EndsWith(" - Starting SCP Client application...", lines[0]);
                Assert.Contains(lines, line => line.EndsWith(" - Trying to establish connection with OAC Server..."));
                // Every line starts with a time of day as hh:mm:ss and has " - " before its text.
                Assert.All(lines, line => Assert.Matches(@"^\d\d:\d\d:\d\d.* - ", line));
                // The window is stopped before the domain is unloaded, so the form's thread ends
                // on its own.
                window.Stop();
            }
            finally
            {
                // Unloading in finally removes the client's form and its IPC server even when an
                // assert fails.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void ARecordersLogIsShownInThePanelOfItsChannel()
        {
            // The user has no File Downloader: the window only serves the recorder.
            File.WriteAllText(DataFile, File.ReadAllText(DataFile).Replace("\"has_filedownloader\": \"1\"", "\"has_filedownloader\": \"0\""));
            // The form runs in this process, so the variable is set for the whole process, and the
            // finally clears it.
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", Path.Combine(this.folder, "recorders"));
            AppDomain domain = AppDomain.CreateDomain("SCPClient", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var window = (Window)domain.CreateInstanceAndUnwrap(typeof(Window).Assembly.FullName, typeof(Window).FullName);
                window.Start();
                Assert.True(SpinWait.SpinUntil(() => window.Log().Contains("Hardware interface loaded successfully"), 30000), window.Log());
                Connect("SN2006");

                // Waits up to 60 s for any device in the data file to report sync_status 1.
                bool synchronized = SpinWait.SpinUntil(() => File.ReadAllText(DataFile).Contains("\"sync_status\": \"1\""), 60000);
                // The panel state is read before Stop, and the asserts come after Stop, so the
                // window is closed whatever they find.
                Tuple<string, bool> device = window.FirstDevice();
                window.Stop();
                Assert.True(synchronized, "no synchronization reported");
                Assert.Contains("Profile sync successfull", device.Item1);
                // The panel must be visible and wider than half the window.
                Assert.True(device.Item2, "the recorder's panel is hidden");
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("RECORDERS_FOLDER", null);
            }
        }
    }
}
