/*
 * Runs a tray application's main window. On load it reads its settings from the registry, then
 * either starts the file downloader at once (standalone) or logs in to the API server, retrying
 * every five seconds until it succeeds, and sets up device handling after login. Messages from the
 * shared Log class are written to the console box or to one of four per-device boxes, chosen by
 * the component name that each DeviceChannel carries. Devices claim and release those four slots
 * through AcquireDeviceChannel and ReleaseDeviceChannel, which resize the layout to match. Closing
 * the window only hides it unless canClose has been set, so the process stays in the tray.
 */
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SCPClient.Modules;
using SCPClient.Util;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Timers;
using System.Windows.Forms;

namespace SCPClient
{
    public partial class Form_main : Form
    {
        /// <summary>
        /// Decides in Form1_FormClosing whether a close really ends the form. It is set by the
        /// dummy form closing, by the close menu item, or by a system-initiated close reason. While
        /// it is false, closing only hides the window.
        /// </summary>
        private bool canClose;
        /// <summary>
        /// Closing this form sets canClose and exits the whole application.
        /// </summary>
        private Form dummyForm;

        /// <summary>
        /// Only assigned when not standalone, so it stays null in standalone mode and is passed on
        /// as null there.
        /// </summary>
        public ApiConnection apiCon;
        private HardwareManager.HardwareManagerWeb hardwareManager;
        private DORVETROManager dorvetroManager;
        /// <summary>
        /// Created in standalone mode, or after login when the user's data has has_filedownloader
        /// equal to "1". While it is null, GlobalDeviceLock falls back to privateLock and
        /// UpdateContextMenu does nothing.
        /// </summary>
        private FileDownloader.FileDownloader fileDownloader;

        /// <summary>
        /// Filled from the registry in Form1_Load and used for the ApiConnection and its Login
        /// call.
        /// </summary>
        private String serverBaseUri;
        private String serverUser;
        private String serverLogin;
        private String serverPass;

        /// <summary>
        /// Opened under HKEY_LOCAL_MACHINE in Form1_Load.
        /// </summary>
        private const string registrySubkey = @"Software\Minoza\SCPClient\Install";

        /// Main log component name
        private const string mainLogComponent = "OAC Client";

        /// <summary>
        /// Number of failed connection attempts since the last successful login
        /// </summary>
        private int reconnectAttempt;

        #region Property Declarations
        /// <summary>
        /// Returns the userdata, if it was acquired right after login to the OAC API Server
        /// </summary>
        public JsonFrontenduserData UserData { get; private set; }

        /// <summary>
        /// Returns true if the application is in debug mode
        /// </summary>
        public bool Debug { get; set; }

        /// <summary>
        /// Returns true if the application is running as a "stand-alone" tool (without OAC), e.g. in a hospital
        /// </summary>
        public bool Standalone { get; set; }

        /// <summary>
        /// Returns the language to use for this application instance.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Returns the path to use for storing log files.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Returns the object to lock on while exclusive (device) operations are running
        /// </summary>
        public object GlobalDeviceLock => fileDownloader != null ? fileDownloader.FdMain.ExclusionSynchronizar : privateLock;
        #endregion // Property Declarations

        #region Internal Helpers
        /// <summary>
        /// Helper class to manage device channels and references to their respective GUI elements
        /// (as this is not done in the class hierarchy)
        /// </summary>
        public class DeviceChannel
        {
            /// <summary>
            /// Zero-based slot index in deviceChannels. The same index picks the device's log box,
            /// picture box, progress bar and layout column.
            /// </summary>
            public int Channel { get; internal set; }
            /// <summary>
            /// Stored exactly as passed to AcquireDeviceChannel.
            /// </summary>
            public uint Handle { get; internal set; }
            public string DeviceName { get; internal set; }

            /// <summary>
            /// Built by LogNameForChannel. GetLogTarget compares the component of each log message
            /// with this name to send it to LogBox.
            /// </summary>
            public string LogName { get; internal set; }
            public RichTextBox LogBox { get; internal set; }
            public PictureBox Picture { get; internal set; }
            public ProgressBar ProgressBar { get; internal set; }
        }
        #endregion // Internal Helpers

        #region Internal Members
        /// <summary>
        /// Contains (and thereby lets us find out) which device is in which channel (up to 4)
        /// </summary>
        private DeviceChannel[] deviceChannels = new DeviceChannel[4];

        /// <summary>
        /// If globally set, will only produce log output for this and higher levels.
        /// </summary>
        private Log.Type minimumLogLevel = Log.Type.Info;

        /// <summary>
        /// Exclusive lock without any use that we can fall back to if no 
        /// file downloader is there somehow (e.g. crashed after removal)
        /// </summary>
        private object privateLock = new object();
        #endregion // Internal Members

        #region Constructor & Form Events
        /// <summary>
        /// The order here matters: the controls must exist before the log handlers can write to
        /// them, and the dummy form is shown last so that its closing can end the application.
        /// </summary>
        public Form_main()
        {
            InitializeComponent();

            // Make sure to dispose when disposed, huehuehue
            Disposed += (me, args) => Dispose();

            // Hook into our new logger
            Log.MessageLogged += HandleLogMessage;
            // The clear can be requested from any thread. Invoke runs it on the box's UI thread
            // and waits until it is done.
            Log.ClearRequested += (component) =>
            {
                RichTextBox target = GetLogTarget(component);
                if (target.InvokeRequired)
                    target.Invoke(new Action(() =>
                    {
                        target.Clear();
                    }));
                else
                    target.Clear();
            };

            {
                // Remove the git-describe suffix portion (if set) for the application title
                string appVersion = Application.ProductVersion;
                // For example, "1.4.0+g1a2b" splits into two parts and only "1.4.0" goes into the
                // title. A version with no '+' is used unchanged.
                string[] splitted = appVersion.Split('+');
                if (splitted.Length > 1)
                    appVersion = splitted[0];
                Text = "SCP Client (" + appVersion + ") - Message Window";
            }

            Log.Info(mainLogComponent, "Starting SCP Client application...", Log.Meta.Message);
            // The dummy form closing is one way to end the application. It sets canClose first so
            // that the main form's own FormClosing handler lets the close go through.
            dummyForm = new DummyForm();
            dummyForm.FormClosed += (object sender, FormClosedEventArgs args) =>
            {
                canClose = true;
                Application.Exit();
            };
            dummyForm.Show();
        }

        /// <summary>
        /// Channel 0 gives "Device 0", so the first box, richTextBox_device1, is known in the log
        /// as "Device 0".
        /// </summary>
        private string LogNameForChannel(int channel)
        {
            return string.Format("Device {0}", channel);
        }

        /// <summary>
        /// Returns the selection color for a given log level determined in various parameters
        /// </summary>
        /// <param name="level">The log level</param>
        /// <param name="meta">Any "sub" message types</param>
        /// <returns>The log message color</returns>
        private Color ColorFromLogLevel(Log.Type level, Log.Meta meta)
        {
            // A Success flag only changes the colour of Info messages. Success on a warning or an
            // error keeps orange or red.
            switch (level)
            {
                case Log.Type.Debug:
                    return Color.Gray;
                case Log.Type.Info:
                    if (meta.HasFlag(Log.Meta.Success))
                        return Color.Green;
                    else
                        return Color.Black;
                case Log.Type.Warning:
                    return Color.Orange;
                case Log.Type.Error:
                    return Color.Red;
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// Gives the box of the channel whose LogName equals the component exactly. Any other
        /// component, including the main one, goes to the console box, and so do messages for a
        /// channel that was just released.
        /// </summary>
        private RichTextBox GetLogTarget(string component)
        {
            DeviceChannel dc = deviceChannels.FirstOrDefault((c) =>
            {
                return c != null && c.LogName == component;
            });
            if (dc != null)
                return dc.LogBox;
            return richtextbox_console;
        }

        private void HandleLogMessage(Log.Type logType, string component, string message, Log.Meta metaType)
        {
            // Prefixes the source for every component except the main one and the "Device…"
            // channels, whose own box already shows the source. For example, component "Net" with
            // "timeout" is shown as "Net: timeout".
            if (component != mainLogComponent && !component.StartsWith("Device"))
                message = component + ": " + message;

            /// Exclude any stack traces from the output log
            /// these should only be used for (rare) internal debugging
            /// The meta information itself should also never displayed
            if (!metaType.HasFlag(Log.Meta.StackTrace) && logType >= minimumLogLevel)
                LogTextEvent(GetLogTarget(component), ColorFromLogLevel(logType, metaType), message);

            // The console gets every message, including stack traces and levels below
            // minimumLogLevel.
            Console.WriteLine(string.Format("{0}: [{1}] {2}: {3}", DateTime.Now, component, logType, message));

            /// For the "normal" fallback DSS logger, we do not log the "special" metas
            /// that may be used (for future compatibility with more derived loggers someday)
            if (logType == Log.Type.Error)
                DssLogWrapper.Error(mainLogComponent, "General", message);
            else if (logType == Log.Type.Info)
                DssLogWrapper.Info(mainLogComponent, "General", message);
        }
        #endregion // Constructor & Form Events

        #region Form Events
        /// <summary>
        /// Runs once when the form loads. Any exception aborts the rest of the setup and is only
        /// logged to the console box.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                Log.Info(mainLogComponent, "Loading configuration from Registry...", Log.Meta.Message);

                // If the key is missing, client is null and the first GetValue throws; the catch
                // at the end of this method logs that and Initialize is never reached.
                RegistryKey client = Registry.LocalMachine.OpenSubKey(registrySubkey);

                serverBaseUri = (string)client.GetValue("Server", "");
                serverUser = (string)client.GetValue("Username", "");
                serverLogin = (string)client.GetValue("Login", "oat_client");
                serverPass = (string)client.GetValue("Password", "<password>");
                Language = (string)client.GetValue("Language", "");
                Path = (string)client.GetValue("Path", "");

                // The stored value may be a DWORD or a string, so it is converted to Int64 before
                // the check. Only 1 counts as debug, and a missing value also gives 1.
                Debug = Convert.ToInt64(client.GetValue("Debug", 1)) == 1 ? true : false;
                // Anything other than the exact text "STANDALONE" selects server mode. A missing
                // value means standalone.
                Standalone = ((string)client.GetValue("System", "STANDALONE")) == "STANDALONE" ? true : false;

                if (Debug)
                    minimumLogLevel = Log.Type.Debug;

                // In debug mode the window is shown at once. Otherwise Close() runs through
                // Form1_FormClosing, which hides the window and cancels the close because canClose
                // is still false.
                if (Debug)
                {
                    if (!Standalone)
                        manageDORVETROProfileToolStripMenuItem.Visible = true;

                    Opacity = 100;
                    Visible = true;
                    Focus();
                }
                else
                    Close();

                if (Language.Length > 0)
                    Log.Info(mainLogComponent, "Language parameter found: " + Language, Log.Meta.Message);
                else
                    Log.Info(mainLogComponent, "No language parameter found, falling back to English", Log.Meta.Message);

                if (!Standalone)
                {
                    if (serverBaseUri.Length > 0)
                        Log.Info(mainLogComponent, "Server parameter found: " + serverBaseUri, Log.Meta.Message);

                    if (serverUser.Length > 0)
                        Log.Info(mainLogComponent, "User parameter found: " + serverUser, Log.Meta.Message);
                    else
                    {
                        // An empty Username in the registry falls back to the Windows account
                        // name.
                        serverUser = Environment.UserName;
                        Log.Info(mainLogComponent, "No user parameter found, using local username: " + serverUser, Log.Meta.Message);
                    }

                    Log.Info(mainLogComponent, "Obtaining current hostname: " + Environment.MachineName, Log.Meta.Message);
                    Log.Info(mainLogComponent, "Trying to establish connection with OAC Server...", Log.Meta.Message);

                    // Only builds the connection object. The login itself happens later, in
                    // EstablishConnection, called from Initialize.
                    apiCon = new ApiConnection(serverBaseUri, "/api/client");
                }
                else
                    Log.Info(mainLogComponent, "Operating in standalone mode", Log.Meta.Message);

                Initialize();
            }
            catch (Exception ex)
            {
                Log.Error(mainLogComponent, "Error during client initialization", ex);
            }
        }

        /// <summary>
        /// Establishes an API connection with the OAC server (if we're not a self-contained client)
        /// </summary>
        /// <returns>whether a connection has been established</returns>
        private bool EstablishConnection()
        {
            // Returns at once if already logged in, so the reconnect timer can fire again without
            // logging in twice.
            if (apiCon.Connected)
                return true;

            try
            {
                // 2500 is the timeout passed to Login. A false result covers both bad credentials
                // and a timeout, and both are reported the same way.
                if (apiCon.Login(serverUser, serverLogin, serverPass, 2500))
                {
                    Log.Info(mainLogComponent, "Connection established and user logged in!", Log.Meta.Success);
                    Log.Debug(mainLogComponent, "Connection Token received", Log.Meta.Message);

                    reconnectAttempt = 0;
                    // Invoke moves the post-login setup onto the UI thread, because this method is
                    // also called from a System.Timers.Timer thread. Called from the UI thread
                    // itself, it runs in place.
                    Invoke(new Action(PostConnectInitialize));
                    return true;
                }
                else
                    Log.Error(mainLogComponent, string.Format("Connection attempt #{0} failed: Bad login credentials or timeout", reconnectAttempt + 1), Log.Meta.Message);
            }
            catch (WebException)
            {
                // Only a WebException is caught here. Any other exception from Login passes up to
                // the caller.
                Log.Error(mainLogComponent, string.Format("Connection attempt #{0} failed: Server unreachable at the moment", reconnectAttempt + 1), Log.Meta.Message);
            }

            Invoke(new Action(PostConnectFailure));
            // The counter goes up only after the message, so the first failure is reported as
            // attempt #1. A successful login resets it to 0.
            ++reconnectAttempt;
            return false;
        }

        /// <summary>
        /// Will try to re-establish a connection, and stop the timer that triggered it it (if) successful.
        /// </summary>
        /// <param name="timer"></param>
        private void AttemptReconnection(System.Timers.Timer timer)
        {
            // On success the timer is stopped, so no more attempts are made. On failure it keeps
            // firing every 5000 ms.
            if (EstablishConnection())
                timer.Stop();
            else
                return;
        }

        /// <summary>
        /// Initializes all components with our settings - after user and registry info is present
        /// </summary>
        private void Initialize()
        {
            // Standalone mode skips the login and post-login steps: it uses the file downloader
            // directly, hides Refresh, and sets the download menu to its idle state.
            if (Standalone)
            {
                // Both modes take the same device controller from GetInstance. The same call is
                // made again in PostConnectInitialize.
                DSS.DeviceOperation.DeviceController dc = DSS.DeviceOperation.DeviceController.GetInstance();
                fileDownloader = new FileDownloader.FileDownloader(this, apiCon, dc);
                fileDownloader.Init();
                fDProfileToolStripMenuItem.Visible = true;
                refreshToolStripMenuItem.Visible = false;
                UpdateContextMenu(false);
            }
            else
            {
                // This manager is created before the login attempt, so the profile menu items can
                // use it even while the connection is still failing.
                dorvetroManager = new DORVETROManager(this, apiCon);
                dorvetroManager.Init();

                if (!EstablishConnection())
                {
                    // If the first attempt fails, a timer retries every 5 s on a thread-pool
                    // thread. The timer is kept only by its own Elapsed handler and stops itself
                    // once a login succeeds.
                    System.Timers.Timer rctimer = new System.Timers.Timer(5000);
                    rctimer.Elapsed += (object sender, ElapsedEventArgs e) =>
                    {
                        AttemptReconnection((System.Timers.Timer)sender);
                    };
                    rctimer.Start();
                    return;
                }
            }
        }

        /// <summary>
        /// Does post-login steps such as fetching user data and setting up various forms for user environment
        /// </summary>
        private void PostConnectInitialize()
        {
            // Compatibility mode for older versions of the OAC REST API (prior to 7.1)
            if (apiCon.ApiLevel < new System.Version(7, 1))
            {
                // Sets this flag when the server reports an API level below 7.1, for example 7.0.
                // The debug message below shows this.
                ModuleProperties.InsecureTransmission = true;
                Log.Debug(mainLogComponent, "Running in 7.0 compatibility mode!", Log.Meta.Message);
            }

            // Fetch user's settings, aka what he has the rights for
            try
            {
                // The request carries the logged-in username. 5000 is passed as the timeout of
                // this call.
                JObject result = apiCon.Call("/user/information", new NameValueCollection
                {
                    { "username", apiCon.Username }
                }, 5000);
                // The data is only read when "success" is a JSON boolean that is true. A missing
                // result, a string value or false all lead to "Could not fetch user data".
                if (result != null && result["success"].Type == JTokenType.Boolean && ((bool)result["success"]) == true)
                {
                    try
                    {
                        // A failed conversion is caught by the inner catch. UserData then stays as
                        // it was, which is null after the first login.
                        UserData = result["data"].ToObject<JsonFrontenduserData>();
                        if (UserData != null)
                        {
                            Log.Info(mainLogComponent, "Found user information: " + UserData.firstname +
                                " " + UserData.lastname + " (" + UserData.username + ")", Log.Meta.Success);
                            // The rights flags are strings, and only the exact text "1" counts as
                            // true.
                            Log.Info(mainLogComponent, " Has DM: " + (UserData.has_dm == "1").ToDisplayString(), Log.Meta.Success);
                            Log.Info(mainLogComponent, " Has TM: " + (UserData.has_tm == "1").ToDisplayString(), Log.Meta.Success);
                            Log.Info(mainLogComponent, " Has FD: " + (UserData.has_filedownloader == "1").ToDisplayString(), Log.Meta.Success);
                        }
                        else
                        {
                            Log.Warn(mainLogComponent, "Unable to find user information. No such user on the server?", Log.Meta.Message);
                            Log.Warn(mainLogComponent, "Assuming no File Downloader support", Log.Meta.Message);
                        }
                    }
                    catch (Exception ex2)
                    {
                        Log.Error(mainLogComponent, "Failed to read current user data: ", ex2);
                    }
                }
                else
                    Log.Error(mainLogComponent, "Could not fetch user data", Log.Meta.Message);
            }
            catch (WebException ex1)
            {
                Log.Error(mainLogComponent, "Error while fetching user data:", ex1);
            }

            // Then, start the device listener in case of downloading or Hardware device configurations
            var adc = DSS.DeviceOperation.DeviceController.GetInstance();
            // If UserData is null, the null-conditional gives null, so the file downloader stays
            // off.
            bool useFileDownload = (UserData?.has_filedownloader == "1");

            // Only when we have swok/filedownloader privileges
            if (useFileDownload)
                fileDownloader = new FileDownloader.FileDownloader(this, apiCon, adc);
            else
                Log.Info(mainLogComponent, "No File Downloader role found for user -- disabling File Download submodule", Log.Meta.Message);

            // Hardware checks start here, and timerCheckConfig then calls RecheckDevices every 30
            // s.
            if (!Standalone)
            {
                Log.Info(mainLogComponent, "Initializing Hardware interface...", Log.Meta.Message);
                hardwareManager = new HardwareManager.HardwareManagerWeb(this, adc);
                timerCheckConfig.Enabled = true;
            }

            // The download menu is shown only when the user has the role. This matches whether
            // fileDownloader was created above.
            fDProfileToolStripMenuItem.Visible = useFileDownload;

            // Initialize the file downloader (visibly) if we have the role, otherwise use plain device detection
            if (useFileDownload)
                fileDownloader.Init();
            else
                adc.StartDeviceNotify();

            // To ensure that the correct state is set after initalization of the FD is done
            UpdateContextMenu(false);
        }

        /// <summary>
        /// Runs on the UI thread after every failed login attempt, through Invoke in
        /// EstablishConnection.
        /// </summary>
        private void PostConnectFailure()
        {
            // Nothing to do yet
        }

        /// <summary>
        /// Adds simple text to a rich text box
        /// </summary>
        /// <param name="TextEventLog">Which log is supposed to be used?</param>
        /// <param name="TextColor">What color is the text supposed to be colorized in?</param>
        /// <param name="EventText">What string shall be added as text?</param>
        private void LogTextEvent(RichTextBox TextEventLog, Color TextColor, String EventText)
        {
            // Calls from other threads are queued to the box's UI thread with BeginInvoke, without
            // waiting, and then run this same method again there.
            if (TextEventLog.InvokeRequired)
                TextEventLog.BeginInvoke(new Action(() =>
                {
                    LogTextEvent(TextEventLog, TextColor, EventText);
                }));
            else
            {
                // The hour is in 24-hour form followed by the AM/PM marker, for example "14:05:09
                // PM - ".
                String EventTextTimestamp = DateTime.Now.ToString("HH:mm:ss tt") + " - ";
                // Moving the selection to the end makes SelectionColor apply only to the text
                // appended next.
                TextEventLog.SelectionStart = TextEventLog.Text.Length;
                TextEventLog.SelectionColor = TextColor;

                // The first entry in an empty box scrolls before the newline is added, so the view
                // stays on that line. Later entries append text and newline together and then
                // scroll.
                if (TextEventLog.Lines.Length == 0)
                {
                    TextEventLog.AppendText(EventTextTimestamp + EventText);
                    TextEventLog.ScrollToCaret();
                    TextEventLog.AppendText(Environment.NewLine);
                }
                else
                {
                    TextEventLog.AppendText(EventTextTimestamp + EventText + Environment.NewLine);
                    TextEventLog.ScrollToCaret();
                }
            }
        }
        #endregion 

        #region GUI Management
        /// <summary>
        /// Takes the first free slot of the four, so a slot freed by a released device is reused
        /// before higher ones. Returns null when all four are in use.
        /// </summary>
        public DeviceChannel AcquireDeviceChannel(string name, uint handle)
        {
            // These arrays are ordered so that slot 0 maps to the device1 controls, slot 1 to
            // device2, and so on.
            RichTextBox[] controls = {
                richTextBox_device1,
                richTextBox_device2,
                richTextBox_device3,
                richTextBox_device4
            };
            PictureBox[] boxes = {
                pictureBox_device1,
                pictureBox_device2,
                pictureBox_device3,
                pictureBox_device4
            };
            ProgressBar[] progBars = {
                progressBar_device1,
                progressBar_device2,
                progressBar_device3,
                progressBar_device4
            };
            int insert = Array.IndexOf(deviceChannels, null);
            if (insert < 0)
                return null;
            deviceChannels[insert] = new DeviceChannel()
            {
                Channel = insert,
                Handle = handle,
                DeviceName = name,
                LogName = LogNameForChannel(insert),
                LogBox = controls[insert],
                Picture = boxes[insert],
                ProgressBar = progBars[insert]
            };

            // Only the first device, going from 0 to 1, makes room for the device row and starts
            // the config check timer.
            if (deviceChannels.Count(d => d != null) == 1)
            {
                ShowDevices();
                timerCheckConfig.Enabled = true;
            }
            AdaptGui();

            // The caller must keep this object; ReleaseDeviceChannel uses its Channel to free the
            // slot.
            return deviceChannels[insert];
        }

        /// <summary>
        /// Clearing the slot also stops log routing to that box. When the last device goes, the
        /// device row is collapsed and the timer stops.
        /// </summary>
        public void ReleaseDeviceChannel(DeviceChannel c)
        {
            deviceChannels[c.Channel] = null;

            if (deviceChannels.Count(d => d != null) == 0)
            {
                HideDevices();
                timerCheckConfig.Enabled = false;
            }
            AdaptGui();
        }

        /// <summary>
        /// Splits the width evenly among used slots and gives free slots a width of 0. For example,
        /// with devices in slots 0 and 2, columns 0 and 2 get 50 each and columns 1 and 3 get 0.
        /// </summary>
        public void AdaptGui()
        {
            // The panels are in the order device4, device3, device2. The first devCount of them
            // are made visible.
            Panel[] verticalPanels = {
                vertical_device4_left,
                vertical_device3_left,
                vertical_device2_left
            };
            int i = 0, devCount;

            // The division below only runs for a slot that is not null, so devCount is at least 1
            // whenever it is used.
            devCount = deviceChannels.Count(
                (DeviceChannel val) => val != null);

            // distribute
            foreach (DeviceChannel dc in deviceChannels)
            {
                // Update bounds
                tableLayoutPanel1.ColumnStyles[i++].Width = (dc != null) ? 100.0f / devCount : 0;
            }

            for (i = 0; i < verticalPanels.Length; i++)
                verticalPanels[i].Visible = i < devCount;
        }

        public void ShowDevices()
        {
            // Splits the form between console and devices, 40 to 60 percent of the height.
            tableLayoutPanel1.RowStyles[0].Height = 40F;
            tableLayoutPanel1.RowStyles[1].Height = 60F;
        }

        public void HideDevices()
        {
            // Gives the full height back to the console and collapses the device row to 0.
            tableLayoutPanel1.RowStyles[0].Height = 100F;
            tableLayoutPanel1.RowStyles[1].Height = 0F;
        }
        #endregion GUI Management

        #region Tray Icon Animation
        /// <summary>
        /// The frames loaded from resources, which animTimer_Tick cycles through in order.
        /// </summary>
        private readonly Icon[] downloadIcons = {
            Properties.Resources.download_01,
            Properties.Resources.download_02,
            Properties.Resources.download_03,
            Properties.Resources.download_04,
            Properties.Resources.download_05,
            Properties.Resources.download_06,
            Properties.Resources.download_07,
            Properties.Resources.download_08,
        };
        /// <summary>
        /// Counts up without limit. Since 2^32 is a multiple of 8, wrapping around still continues
        /// the frame sequence without a jump.
        /// </summary>
        private uint currentIcon;

        private void animTimer_Tick(object sender, EventArgs e)
        {
            // With the designer's 250 ms interval, one cycle through the eight frames takes 2
            // seconds.
            notifyIcon1.Icon = downloadIcons[currentIcon++ % downloadIcons.Length];
        }

        public void AnimateTrayIcon()
        {
            animTimer.Start();
        }

        /// <summary>
        /// Stops the animation and puts the normal icon back. Calling it while no animation runs
        /// only resets the icon.
        /// </summary>
        public void FixedTrayIcon()
        {
            animTimer.Stop();
            notifyIcon1.Icon = Properties.Resources.SCP;
        }
        #endregion // Tray Icon Animation

        #region GUI-related
        /// <summary>
        /// Wired to Activated, so every activation puts the window back in the taskbar after hiding
        /// removed it.
        /// </summary>
        private void From1_Shown(object sender, EventArgs e)
        {
            ShowInTaskbar = true;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only Windows shutdown, the task manager and Application.Exit always allow the close.
            // A user or code closing the form ends in the hide branch below.
            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                case CloseReason.ApplicationExitCall:
                    canClose = true;
                    break;
            }

            if (!canClose)
            {
                // Indicate that the form is invisible.
                Opacity = 0;
                Visible = false;

                // Set to false so that the taskbar goes away.
                ShowInTaskbar = false;

                // Cancel the event and don't close the form.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sets canClose first, so the Close() below really closes the form instead of hiding it.
        /// </summary>
        private void closeApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            canClose = true;
            // Take the tray icon down first, as the File Downloader does: under Mono its finalizer
            // fails once the display's driver has gone
            notifyIcon1.Visible = false;
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Shows the window again after Form1_FormClosing has hidden it.
        /// </summary>
        private void showMessageWindowToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Opacity = 100;
            Visible = true;
            Focus();
        }

        /// <summary>
        /// Called by timerCheckConfig every 30 s and directly by Refresh.
        /// </summary>
        private void TimerCheckDeviceConfigs(object sender, EventArgs e)
        {
            Log.Debug(mainLogComponent, "Checking for new config on all channels...", Log.Meta.Message);
            hardwareManager.RecheckDevices();
        }

        private void thirdPartySoftwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened as a modal dialog, so the message window stays blocked until it is closed.
            _3rdparty f = new _3rdparty();
            f.ShowDialog();
        }
        #endregion // GUI-related

        #region DORVETRO and FD Operations
        /// <summary>
        /// Runs the same device config check as the timer, straight away.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TimerCheckDeviceConfigs(this, e);
        }

        /// <summary>
        /// Drops the four-character "get_" or "set_" prefix of the item's name, so "set_melon_tm"
        /// gives "melon_tm". New items must follow this naming.
        /// </summary>
        private String DorvetroProfileFromButton(ToolStripMenuItem item)
        {
            return item.Name.Substring(4);
        }

        private void getDORVETROProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            string product = DorvetroProfileFromButton(item);
            // The file is named after the product inside the registry Path folder. For example,
            // Path "C:\p" and get_dorvetro_dm give "C:\p\dorvetro_dm.xml".
            string path = Path + @"\" + product + ".xml";
            // An existing file is removed before the profile is fetched, so GetDORVETROProfile
            // always starts without an old file at that path.
            if (File.Exists(path))
                File.Delete(path);
            dorvetroManager.GetDORVETROProfile(path, product);
        }

        private void setDORVETROProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            string product = DorvetroProfileFromButton(item);
            string path = Path + @"\" + product + ".xml";
            // Nothing happens, and nothing is logged, when no profile file has been saved for that
            // product.
            if (File.Exists(path))
                dorvetroManager.SetDORVETROProfile(path, product);
        }

        /// <summary>
        /// When busy is true, every download and settings item is disabled. Otherwise each folder
        /// item follows what FdMain allows for that folder.
        /// </summary>
        public void UpdateContextMenu(bool busy)
        {
            if (fileDownloader != null)
            {
                /// can assume File Downloader upon this check
                downloadFolderAToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderA);
                downloadFolderBToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderB);
                downloadFolderCToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderC);
                downloadFolderDToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderD);
                downloadFolderEToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderE);
                downloadFolderFToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderF);
                downloadFolderGToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderG);
                downloadAllFoldersToolStripMenuItem.Enabled =
                    !busy && fileDownloader.FdMain.EnablesDownloadAll();

                optionSettingsToolStripMenuItem.Enabled = !busy;
                folderSettingsToolStripMenuItem.Enabled = !busy;
            }
        }

        /// <summary>
        /// Only reachable from the download menu, which is shown only once fileDownloader exists.
        /// </summary>
        private void optionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileDownloader.OpenOptionSettingsDialog();
        }

        private void folderSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileDownloader.OpenFolderSettingsDialog();
        }

        /// <summary>
        /// The folder is chosen by comparing sender with each menu item. An item not listed here
        /// does nothing.
        /// </summary>
        private void downloadFolderToolStripMenuItemn_Click(object sender, EventArgs e)
        {
            /// NOTE: Could use the "Tag" property here to descend from a generic toolstrip menu item
            if (sender == downloadFolderAToolStripMenuItem)
                fileDownloader.FdMain.DownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderA);
            else if (sender == downloadFolderBToolStripMenuItem)
                fileDownloader.FdMain.DownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderB);
            else if (sender == downloadFolderCToolStripMenuItem)
                fileDownloader.FdMain.DownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderC);
            else if (sender == downloadFolderDToolStripMenuItem)
                fileDownloader.FdMain.DownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderD);
            else if (sender == downloadFolderEToolStripMenuItem)
                fileDownloader.FdMain.DownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderE);
            else if (sender == downloadFolderFToolStripMenuItem)
                fileDownloader.FdMain.DownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderF);
            else if (sender == downloadFolderGToolStripMenuItem)
                fileDownloader.FdMain.DownloadFolder(DSS.App.FileDownloader.DictationFolder.FolderType.FolderG);
            else if (sender == downloadAllFoldersToolStripMenuItem)
                fileDownloader.FdMain.DownloadAll(false, null);
        }
        #endregion // DORVETRO and FD Operations

        #region Overridden Application Interface
        /// <summary>
        /// Runs from the Disposed event hooked in the constructor. It releases the logger and
        /// deinitialises the profile manager before the base dispose.
        /// </summary>
        private void Dispose()
        {
            DSS.DSSLogger.LogManager.ReleaseLogger();

            if (dorvetroManager != null)
                dorvetroManager.Deinit();
            // Called from the Disposed event: Mono's Control raises it again on a second Dispose
            if (!IsDisposed)
                base.Dispose();
        }

        /// <summary>
        /// The components container holds the tray icon, the context menu and both timers, which
        /// were created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion // Overridden Application Interface
    }
}
