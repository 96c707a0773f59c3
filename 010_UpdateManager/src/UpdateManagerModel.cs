/*
 * Runs the update workflow for a desktop client: finding, downloading and running software
 * updates, and downloading and applying device firmware. Initialize must run first. It picks a
 * shared profile and install path from running processes or registry keys, sets up the proxy and
 * folders, loads the firmware catalog into firmwareInformations_, and reloads saved update modules
 * into _list. CheckUpdate, Restore and DownloadLatestFirmware find modules, save them to disk and
 * start their downloads; each module's status and progress callbacks are passed on through this
 * class's events. UpdateFirmware runs one FirmwareUpdater at a time under lockObject, and the end
 * or cancel callback starts the next queued updater.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Net;
using System.Security.Cryptography;

using System.Threading;

using DSS.GUIResourceLib;
using DSS.UpdateManagerLibrary;
using SOLLATRA.UpdateManagerLibrary;
using OptionManagement;

namespace UpdateManager
{
    //------------------------------------------------
    public class UpdateManagerModel : IDisposable
    {
        /// <summary>
        /// Profile chosen in InitializeSharedProfile. The default instance stays when no matching
        /// process or registry key is found. Language, the proxy choice and the glossary setup all
        /// read from whichever instance is current, so it must be set before those steps.
        /// </summary>
        private SharedProfile _shaedProfile = new SharedProfile();

        /// <summary>
        /// Install folder taken from the Path value of the registry key that matched. It stays
        /// empty when nothing matched, and then SheetFilePath and UpdateUtilPath resolve against
        /// the current directory, because Path.Combine returns the second part unchanged.
        /// </summary>
        private string _installPath = string.Empty;

        private string _language = string.Empty;

        /// <summary>
        /// Retry count, retry delay and request timeout. They keep their defaults unless
        /// settings.xml exists, and SetOptions changes and saves them. CreateDownloader scales the
        /// delay and timeout by 1000 and copies them into each new downloader, so a change only
        /// reaches downloaders created afterwards.
        /// </summary>
        private UpdateManagerSettings _settings = new UpdateManagerSettings();

        /// <summary>
        /// Used by UpdateFirmware to find the connected device by name and serial number.
        /// </summary>
        private DeviceManager deviceManager = new DeviceManager();
        /// <summary>
        /// Firmware updaters that wait while another updater runs or a module is executing. The
        /// queue is read and changed only under lockObject and is taken one at a time by
        /// OnEndFirmwareUpdate and OnCancelFirmwareUpdate.
        /// </summary>
        private Queue<FirmwareUpdater> updaterQueue = new Queue<FirmwareUpdater>();

        private const string TEST_MODE_SWITCH = "-test";

        /// <summary>
        /// Returned by SelfCloseTimeout when the -t switch is absent, has no value after it, or is
        /// not a valid Int32.
        /// </summary>
        private const int SELF_CLOSE_TIMEOUT_DEFAULT = 10;

        private const string SELF_CLOSE_TIMEOUT_SWITCH = "-t";

        /// <summary>
        /// Its ConfigManagementMode value decides both the profile location in GetProfilePathPro
        /// and the firmware download base in FirmwareDownloadPathBase.
        /// </summary>
        private const string REG_DSSPLAYER_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Install";

        /// <summary>
        /// Install keys under HKEY_LOCAL_MACHINE. Whether each key exists picks the profile source,
        /// and its Path value gives _installPath.
        /// </summary>
        private const string REG_DICTATION_MODULE_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";

        private const string REG_TRANSCRIPTION_MODULE_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";

        private const string REG_STD_DICTATION_MODULE_INSTALL = @"SOFTWARE\Minoza\DSSPlayerStandard\Dictation Module\Install";

        private const string REG_STD_TRANSCRIPTION_MODULE_INSTALL = @"SOFTWARE\Minoza\DSSPlayerStandard\Transcription Module\Install";

        private const string REG_DCP_INSTALL = @"SOFTWARE\Minoza\DeviceCustomizationProgram4\Install";

        private const string REG_VERSION = @"Version";

        private const string REG_CONFIG_MANAGEMENT_MODE = @"ConfigManagementMode";

        /// <summary>
        /// Relative folders that GetProfilePath* place under an application-data folder to find the
        /// profile XML.
        /// </summary>
        private const string APPLICATION_DATA_FOLER_PATH = @"Minoza\ODMSR8\DMTM";

        private const string APPLICATION_DATA_FOLER_PATH_STD = @"Minoza\DSSPlayerStandard";

        private const string APPLICATION_DATA_FOLER_PATH_DCP = @"Minoza\ODMSR8\DeviceCustomizationProgram";

        private const string USER_PROFILE_EXT = @".xml";

        private const string UPDATEMANAGER_FOLDER_PATH = @"Minoza\UpdateManager";

        private const string cSTYLESHEET_PATH = @"UpdateService\RSSCore.xsl";

        private const string cPATH = @"Path";

        private const string cUPDATE_UTIL_EXE = @"UpdateUtil.exe";

        private const string cDICTATION_MODULE_EXE = @"DictationModule.exe";

        private const string cTRANSCRIPTION_MODULE_EXE = @"TranscriptionModule.exe";

        private const string SETTINGS_FILE_NAME = @"settings.xml";

        private const string DCP_CONFIG_FILE_NAME = @"DCPConfig.xml";

        /// <summary>
        /// Both separators are trimmed and searched for, so CreateDir and GetPathUnder accept paths
        /// written either way.
        /// </summary>
        static readonly char[] DIRECTORY_SEPARATOR_CHARS = new char[] { '\\', '/' };

        /// <summary>
        /// Update modules known to this model. Entries are added through AddModuleInformation so
        /// their UpdateBegin and UpdateEnd are wired up, and are disposed when removed or when the
        /// model is disposed. ModuleList returns this same list.
        /// </summary>
        private List<ModuleInformation> _list = new List<ModuleInformation>();

        /// <summary>
        /// Proxy given to every downloader. Null means a direct connection; it is null when the
        /// profile says no proxy or when reading the proxy settings failed.
        /// </summary>
        private IWebProxy _proxy;

        /// <summary>
        /// Set once in Initialize. BeginDownload subscribes these same delegate instances, and
        /// ModuleInformation_StatusChanged removes them when a module reports its end.
        /// </summary>
        private StatusChangedEventHandler _moduleStatusChanged;

        private InProgressEventHandler _moduleInProgress;

        public string Language
        {
            get { return _shaedProfile.Language; }
        }

        /// <summary>
        /// Firmware catalog loaded from download.dat in Initialize. It is null until then, so
        /// LoadLocalUpdataInfo and every firmware method need Initialize to have run.
        /// </summary>
        private FirmwareInformations firmwareInformations_ = null;

        /// <summary>
        /// The updater now running, or null when none is. It is set and cleared only inside lock
        /// (lockObject), so IsUpdatingFirmware and the queue logic see a consistent value.
        /// </summary>
        private FirmwareUpdater currentUpdater = null;

        private object lockObject = new Object();

        /// <summary>
        /// Reads currentUpdater under the same lock used for queueing, so the result matches a
        /// completed queue step.
        /// </summary>
        public bool IsUpdatingFirmware
        {
            get
            {
                lock (lockObject)
                {
                    return currentUpdater != null;
                }
            }
        }
        //------------------------------------------------
        public bool Initialize()
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Initialize", "enter");

            // The relay delegates are stored before any module can be subscribed, because Restore,
            // CheckUpdate and the firmware paths hand them to modules.
            _moduleStatusChanged = this.ModuleInformation_StatusChanged;
            _moduleInProgress = this.ModuleInformation_InProgress;


            InitializeSettings();

            InitializeSharedProfile();

            InitializeGlossary();

            InitializeWebProxy();

            InitializeFolders();

            // If FirmwareDownloadPathBase returns an empty string (the registry read failed or the
            // mode does not allow downloads), this becomes the relative folder "firmware".
            var firmwareDownloadPath = Path.Combine(this.FirmwareDownloadPathBase, "firmware");

            this.firmwareInformations_ = FirmwareInformations.Load(Path.Combine(firmwareDownloadPath, "download.dat"));

            // Each module loaded from disk is logged so the log shows what was restored at
            // start-up.
            LoadLocalUpdataInfo();
            foreach (var item in _list)
            {
                string msg = string.Format("LocalUpdata: {0}", item.ToString());
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Initialize", msg);
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Initialize", "leave");
            return true;
        }

        /// <summary>
        /// A missing settings.xml is not an error: the defaults in _settings stay and are logged
        /// with the path that was tried.
        /// </summary>
        private void InitializeSettings()
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSettings", "enter");

            string path = Path.Combine(SettingsDirPath, SETTINGS_FILE_NAME);
            if (File.Exists(path))
            {
                _settings.Load(path);
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSettings", "path: {0}", path);
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSettings", "MaximumRetries: {0}", _settings.MaximumRetries);
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSettings", "RetryDelay: {0}", _settings.RetryDelay);
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSettings", "RequestTimeout: {0}", _settings.RequestTimeout);

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSettings", "leave");
        }

        /// <summary>
        /// First pass: the first running process, in enumeration order, whose name matches one of
        /// the three clients decides the profile and install path. When none is running, installed
        /// registry keys are checked in a fixed order: Pro transcription, Pro dictation, Standard
        /// transcription, Standard dictation, then the customization program. The first key found
        /// wins.
        /// </summary>
        private void InitializeSharedProfile()
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSharedProfile", "enter");

            bool isReady = false;
            // Process.ProcessName holds no extension, so ".exe" is stripped from the file-name
            // constants before comparing.
            string transProName = cTRANSCRIPTION_MODULE_EXE.Replace(@".exe", "");
            string dictationProName = cDICTATION_MODULE_EXE.Replace(@".exe", "");
            string dcpProName = "DeviceCustomizationProgram";

            foreach (Process pc in Process.GetProcesses())
            {
                // Mono reads a process's name only when asked, which fails for one that has ended
                // since the list was taken; such a process is passed over.
                string processName;
                try
                {
                    processName = pc.ProcessName;
                }
                catch (InvalidOperationException)
                {
                    continue;
                }

                if (dictationProName == processName)
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DSSPlayerProDM, GetProfilePathPro());
                    _installPath = GetInstallPath(REG_DICTATION_MODULE_INSTALL);
                    isReady = true;
                    // Break stops at the first match. If two clients are running, the one listed
                    // first by Process.GetProcesses is used.
                    break;
                }
                else if (transProName == processName)
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DSSPlayerProTM, GetProfilePathPro());
                    _installPath = GetInstallPath(REG_TRANSCRIPTION_MODULE_INSTALL);
                    isReady = true;
                    break;
                }
                else if (dcpProName == processName)
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DeviceCustomizationProgram, GetProfilePathDCP());
                    _installPath = GetInstallPath(REG_DCP_INSTALL);
                    isReady = true;
                    break;
                }
            }

            // With neither a matching process nor an install key, the default profile and an empty
            // install path are kept.
            if (!isReady)
            {
                if (IsInstalled(REG_TRANSCRIPTION_MODULE_INSTALL))
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DSSPlayerProTM, GetProfilePathPro());
                    _installPath = GetInstallPath(REG_TRANSCRIPTION_MODULE_INSTALL);
                }
                else if (IsInstalled(REG_DICTATION_MODULE_INSTALL))
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DSSPlayerProDM, GetProfilePathPro());
                    _installPath = GetInstallPath(REG_DICTATION_MODULE_INSTALL);
                }
                else if (IsInstalled(REG_STD_TRANSCRIPTION_MODULE_INSTALL))
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DSSPlayerStdTM, GetProfilePathStd());
                    _installPath = GetInstallPath(REG_STD_TRANSCRIPTION_MODULE_INSTALL);
                }
                else if (IsInstalled(REG_STD_DICTATION_MODULE_INSTALL))
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DSSPlayerStdDM, GetProfilePathStd());
                    _installPath = GetInstallPath(REG_STD_DICTATION_MODULE_INSTALL);
                }
                else if (IsInstalled(REG_DCP_INSTALL))
                {
                    _shaedProfile = new SharedProfile(ProfileSource.DeviceCustomizationProgram, GetProfilePathDCP());
                    _installPath = GetInstallPath(REG_DCP_INSTALL);
                }
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSharedProfile", "shaedProfile.Language: {0}", _shaedProfile.Language);
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSharedProfile", "shaedProfile.ProxyValue: {0}", _shaedProfile.ProxyValue);
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSharedProfile", "shaedProfile.ProxyAddress: {0}", _shaedProfile.ProxyAddress);
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSharedProfile", "shaedProfile.ProxyPort: {0}", _shaedProfile.ProxyPort);
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSharedProfile", "installPath: {0}", _installPath);

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "InitializeSharedProfile", "leave");
        }

        private void InitializeGlossary()
        {
            Glossary.Initialize("updmgr", Language);
        }

        /// <summary>
        /// Turns the profile's proxy choice into _proxy. A value other than the three handled ones
        /// leaves _proxy as it is, which is null when this runs from Initialize. Any exception, for
        /// example from a malformed proxy address, is logged and shown to the user, and work
        /// continues without a proxy.
        /// </summary>
        private void InitializeWebProxy()
        {
            try
            {
                switch (_shaedProfile.ProxyValue)
                {
                    case Proxy.InternatExplorer:
                        _proxy = WebRequest.DefaultWebProxy;
                        break;
                    case Proxy.NotProxy:
                        _proxy = null;
                        break;
                    case Proxy.SprcifiedProxy:
                        _proxy = new WebProxy(_shaedProfile.ProxyAddress, _shaedProfile.ProxyPort);
                        break;
                }
            }
            catch (Exception ex)
            {
                UpdateManagerCommon.Logger.Error("UpdateManagerModel", "InitializeWebProxy", "Proxy設定取得時にエラーが発生したためProxyを使用せずに処理を継続", ex);
                _proxy = null;

                MessageBox.Show(Glossary.GetString(20046), Glossary.GetString(20008), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates the base folders for software, customization-program and firmware updates, plus
        /// the temporary folder, so later saves and downloads do not need to check for them.
        /// </summary>
        private void InitializeFolders()
        {
            CreateDir(UpdateManagerCommon.SoftwareUpdataBasePath);
            CreateDir(UpdateManagerCommon.DCPUpdataBasePath);
            CreateDir(UpdateManagerCommon.FirmwareUpdataBasePath);
            CreateDir(TemporaryPath);
        }

        //------------------------------------------------
        private void LoadLocalUpdataInfo()
        {
            LocalLocalUpdataInfo(UpdateManagerCommon.SoftwareUpdataBasePath);
            if (System.IO.Directory.Exists(UpdateManagerCommon.DCPUpdataBasePath))
                LocalLocalUpdataInfo(UpdateManagerCommon.DCPUpdataBasePath);

            foreach (var value in firmwareInformations_.InformationList.Values)
            {
                System.IO.FileInfo infoFile = new System.IO.FileInfo(Path.Combine(FirmwareDownloadPathBase, "firmware", value.Hash, value.FileName));
                if (infoFile.Exists == true)
                    AddModuleInformation(value);
            }
        }

        /// <summary>
        /// Tries each immediate subfolder of path as a saved module. A missing base folder gives
        /// nothing, and a subfolder for which Load returns null is skipped.
        /// </summary>
        private void LocalLocalUpdataInfo(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }

            foreach (string dirPath in Directory.EnumerateDirectories(path))
            {
                ModuleInformation info = ModuleInformation.Load(dirPath);
                if (info != null)
                {
                    AddModuleInformation(info);
                }
            }
        }

        //------------------------------------------------
        public void Dispose()
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Dispose", "enter");

            foreach (ModuleInformation info in _list)
            {
                info.Dispose();
            }
            _list.Clear();

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Dispose", "leave");
        }

        //------------------------------------------------
        private string GetProfilePathPro()
        {
            string profilePath = String.Empty;
            string managementMode = String.Empty;
            try
            {
                RegistryKey reg = Registry.LocalMachine.OpenSubKey(REG_DSSPLAYER_INSTALL);
                ManagementMode nManagementMode = (ManagementMode)(Int32)reg.GetValue(REG_CONFIG_MANAGEMENT_MODE);
                switch (nManagementMode)
                {
                    case ManagementMode.AllUserSettings:
                        profilePath = Path.Combine(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), APPLICATION_DATA_FOLER_PATH), Environment.MachineName + USER_PROFILE_EXT);
                        break;
                    default:
                        profilePath = Path.Combine(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), APPLICATION_DATA_FOLER_PATH), Environment.UserName + USER_PROFILE_EXT);
                        break;
                }
            }
            catch (System.Exception)
            {
            }
            return profilePath;
        }

        //------------------------------------------------
        private string GetProfilePathStd()
        {
            string profilePath = String.Empty;
            string managementMode = String.Empty;
            try
            {
                profilePath = Path.Combine(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), APPLICATION_DATA_FOLER_PATH_STD), Environment.UserName + USER_PROFILE_EXT);
            }
            catch (System.Exception)
            {
            }
            return profilePath;
        }

        //------------------------------------------------
        private string GetProfilePathDCP()
        {
            string profilePath = String.Empty;
            string managementMode = String.Empty;
            try
            {
                profilePath = Path.Combine(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), APPLICATION_DATA_FOLER_PATH_DCP), DCP_CONFIG_FILE_NAME);
            }
            catch (System.Exception)
            {
            }
            return profilePath;
        }

        //------------------------------------------------
        private bool IsInstalled(string regKey)
        {
            bool ret = false;
            try
            {
                ret = Registry.LocalMachine.OpenSubKey(regKey) != null;
            }
            catch (System.Exception)
            {
            }
            return ret;
        }

        //------------------------------------------------
        private string GetInstallPath(string regKey)
        {
            string ret = String.Empty;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey);
                if (key != null)
                {
                    ret = (String)key.GetValue(cPATH);
                }
            }
            catch (System.Exception)
            {
            }
            return ret;
        }

        //------------------------------------------------
        public List<ModuleInformation> ModuleList
        {
            get { return _list; }
        }

        //------------------------------------------------
        public bool HasUpdata
        {
            get { return (_list.Count > 0); }
        }

        //------------------------------------------------
        public bool IsDownloading
        {
            get
            {
                foreach (ModuleInformation info in _list)
                {
                    if (info.Status == ModuleStatus.Downloading)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        //------------------------------------------------
        public bool IsExecuting
        {
            get
            {
                foreach (ModuleInformation info in _list)
                {
                    if (info.IsExecuting)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        //------------------------------------------------
        public bool IsAppRunning
        {
            get
            {
                bool bIsAppRunning = false;

                using (Mutex dmMutex = new Mutex(false, @"MINOZA-DICTATION"))
                using (Mutex tmMutex = new Mutex(false, @"TRANSCRIPTION_MUTEX"))
                using (Mutex dcpMutex = new Mutex(false, @"DEVICE_CUSTOMIZATION_MUTEX"))
                {
                    try
                    {
                        bIsAppRunning = !dmMutex.WaitOne(0, false) || !tmMutex.WaitOne(0, false) || !dcpMutex.WaitOne(0, false);
                    }
                    catch (Exception)
                    {
                    }
                }

                return bIsAppRunning;
            }
        }

        //------------------------------------------------
        public int MaximumResties
        {
            get { return _settings.MaximumRetries; }
        }

        //------------------------------------------------
        public int RetryDelay
        {
            get { return _settings.RetryDelay; }
        }

        //------------------------------------------------
        public int RequestTimeout
        {
            get { return _settings.RequestTimeout; }
        }

        //------------------------------------------------
        public event DownloadConfimEventHandler DownloadConfim
        {
            add { _downloadConfimEventHandler += value; }
            remove { _downloadConfimEventHandler -= value; }
        }
        private DownloadConfimEventHandler _downloadConfimEventHandler;

        //------------------------------------------------
        public event PreFirmwareUpdateEventHandler PreFirmwareUpdate
        {
            add { _preFirmwareUpdate += value; }
            remove { _preFirmwareUpdate -= value; }
        }
        private PreFirmwareUpdateEventHandler _preFirmwareUpdate;

        //------------------------------------------------
        public event BeginFirmwareUpdateEventHandler BeginFirmwareUpdate
        {
            add { _beginFirmwareUpdate += value; }
            remove { _beginFirmwareUpdate -= value; }
        }
        private BeginFirmwareUpdateEventHandler _beginFirmwareUpdate;

        //------------------------------------------------
        public event EndFirmwareUpdateEventHandler EndFirmwareUpdate
        {
            add { _endFirmwareUpdate += value; }
            remove { _endFirmwareUpdate -= value; }
        }
        private EndFirmwareUpdateEventHandler _endFirmwareUpdate;

        //------------------------------------------------
        public event DownloadNothingEventHandler DownloadNothing
        {
            add { _downloadNothingEventHandler += value; }
            remove { _downloadNothingEventHandler -= value; }
        }
        private DownloadNothingEventHandler _downloadNothingEventHandler;

        //------------------------------------------------
        public event ModuleDeletedEventHandler ModuleDeleted
        {
            add { _moduleDeletedEventHandler += value; }
            remove { _moduleDeletedEventHandler -= value; }
        }
        private ModuleDeletedEventHandler _moduleDeletedEventHandler;

        //------------------------------------------------
        public event DownloadErrorEventHandler DownloadError
        {
            add { _downloadErrorEventHandler += value; }
            remove { _downloadErrorEventHandler -= value; }
        }
        private DownloadErrorEventHandler _downloadErrorEventHandler;


        //------------------------------------------------
        public event StatusChangedEventHandler StatusChanged
        {
            add { _statusChangedEventHandler += value; }
            remove { _statusChangedEventHandler -= value; }
        }
        private StatusChangedEventHandler _statusChangedEventHandler;

        //------------------------------------------------
        public event InProgressEventHandler InProgress
        {
            add { _inProgressEventHandler += value; }
            remove { _inProgressEventHandler -= value; }
        }
        private InProgressEventHandler _inProgressEventHandler;

        //------------------------------------------------
        public event UpdateBeginEventHandler UpdateBegin
        {
            add { _updateBeginEventHandler += value; }
            remove { _updateBeginEventHandler -= value; }
        }
        private UpdateBeginEventHandler _updateBeginEventHandler;

        //------------------------------------------------
        public event UpdateEndEventHandler UpdateEnd
        {
            add { _updateEndEventHandler += value; }
            remove { _updateEndEventHandler -= value; }
        }
        private UpdateEndEventHandler _updateEndEventHandler;

        //------------------------------------------------
        #region Argument Properties
        public bool IsTestMode
        {
            get { return HasSwitch(TEST_MODE_SWITCH); }
        }

        /// <summary>
        /// Parses the argument after -t. For example, "-t 30" gives 30, "-t abc" fails
        /// Convert.ToInt32 and gives 10, and a trailing "-t" with nothing after it gives an empty
        /// string and so 10.
        /// </summary>
        public int SelfCloseTimeout
        {
            get
            {
                string arg = this.GetArg(SELF_CLOSE_TIMEOUT_SWITCH);
                if (arg.Length == 0)
                {
                    return SELF_CLOSE_TIMEOUT_DEFAULT;
                }
                try
                {
                    return Convert.ToInt32(arg);
                }
                catch (Exception)
                {
                }

                return SELF_CLOSE_TIMEOUT_DEFAULT;
            }
        }
        #endregion
        //------------------------------------------------
        #region Private Properties
        private string TemporaryPath
        {
            get { return Path.Combine(Path.GetTempPath(), UPDATEMANAGER_FOLDER_PATH); }
        }

        /// <summary>
        /// Stylesheet under the install folder, passed to the DownloadConfim handler together with
        /// the downloaded description file.
        /// </summary>
        public string SheetFilePath
        {
            get { return Path.Combine(_installPath, cSTYLESHEET_PATH); }
        }

        private string UpdateUtilPath
        {
            get { return Path.Combine(_installPath, cUPDATE_UTIL_EXE); }
        }

        /// <summary>
        /// Machine-wide folder under common app data that holds settings.xml. InitializeSettings
        /// reads it and SetOptions creates and writes it.
        /// </summary>
        private string SettingsDirPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), UPDATEMANAGER_FOLDER_PATH);
            }
        }
        #endregion

        //------------------------------------------------
        public void Restore()
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Restore", "enter");
            #region list integrity -
            ModuleInformation.NormalizeList(_list);
            ModuleStatus[] checkOrder =
            {
                ModuleStatus.Installed,
                ModuleStatus.VerifyError,
                ModuleStatus.Preparing,
                ModuleStatus.Downloading,
            };
            foreach (ModuleStatus status in checkOrder)
            {
                foreach (ModuleInformation info in _list)
                {
                    if (info.Status == status)
                    {
                        if (_statusChangedEventHandler != null)
                        {
                            _statusChangedEventHandler(info, info.Status, 0, false);
                        }
                    }
                }
            }
            #endregion

            // Runs after all states have been replayed, so listeners already know each module
            // before its download events arrive.
            foreach (ModuleInformation info in _list)
            {
                if (info.Status == ModuleStatus.Downloading)
                {
                    ExecuteDownload(info);
                }
                if (info.IsFirmwareUpdata && info.Status == ModuleStatus.VerifyError)
                    ExecuteDownload(info);
            }
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Restore", "leave");
        }

        //------------------------------------------------
        public bool CheckUpdate(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "CheckUpdate", "enter(packageName = '{0}', moduleName = '{1}', managementType = '{2}', currentVersion = '{3}', updateInfoUri = '{4}', showConfirm = '{5}')", packageName, moduleName, managementType, currentVersion, updateInfoUri, showConfirm);

            bool ret = false;

            System.Net.WebExceptionStatus webExpStatus = System.Net.WebExceptionStatus.Success;
            ModuleInformation remoteUpdata = this.FindRemoteUpdata(packageName, moduleName, managementType, currentVersion, updateInfoUri, out webExpStatus);

            if (showConfirm == true)
            {
                // パッケージ$update_info --> ModuleInformation
                if (remoteUpdata != null)
                {
                    UpdateManagerCommon.Logger.Info("UpdateManagerModel", "CheckUpdate", "Updater is exist.");
                    // ダウンロードするURLを作る
                    string fileUrl = remoteUpdata.BaseUrl + remoteUpdata.Description;

                    // ダウンロードして中身をチェック
                    FileInfo localFile = new FileInfo(Path.Combine(this.TemporaryPath, Path.GetFileName(fileUrl)));
                    // Removes any leftover file with the same name, so a failed download cannot
                    // leave an old description to be confirmed.
                    this.ForceDeleteFile(localFile.FullName);
                    using (Downloader downloader = this.CreateDownloader(localFile.FullName, fileUrl))
                    {
                        downloader.BeginDownload();
                        // Join(-1) blocks until the download finishes, with no timeout of its own,
                        // so this call is synchronous.
                        downloader.Join(-1);

                        // Confirmation is asked only when the download succeeded. Otherwise ret
                        // stays false and nothing is downloaded.
                        if (downloader.Status == DownloaderStatus.Downlaoded)
                        {
                            if (this._downloadConfimEventHandler != null)
                            {
                                ret = this._downloadConfimEventHandler(remoteUpdata, this.Language, localFile.FullName, this.SheetFilePath);
                            }
                        }
                        // The temporary description file is removed whether or not the download
                        // succeeded; FileInfo.Delete does nothing when the file is absent.
                        localFile.Delete();
                    }
                }
                else
                {
                    // Success here means the server answered and no module was newer; any other
                    // status means the update-info file could not be fetched.
                    if (webExpStatus == WebExceptionStatus.Success)
                    {
                        UpdateManagerCommon.Logger.Info("UpdateManagerModel", "CheckUpdate", "Updater is not exist.");
                        if (_downloadNothingEventHandler != null)
                        {
                            // Only the module name "firmware" is reported as a firmware check;
                            // every other name counts as a software update.
                            var isSoftwareUpdata = (moduleName == "firmware") ? false : true;
                            _downloadNothingEventHandler(isSoftwareUpdata, autoCheck);
                        }
                    }
                    else
                    {
                        UpdateManagerCommon.Logger.Error("UpdateManagerModel", "CheckUpdate", "WebException : " + webExpStatus.ToString());
                        if (_downloadErrorEventHandler != null)
                        {
                            _downloadErrorEventHandler(webExpStatus, autoCheck);
                        }
                    }
                }
            }
            else
            {
                // Without confirmation, any newer module found is downloaded at once.
                ret = (remoteUpdata != null);
            }

            if (ret)
            {
                if (ExecuteDownload(remoteUpdata) == false)
                {
                    UpdateManagerCommon.Logger.Error("UpdateManagerModel", "CheckUpdate", "ExecuteDownload() Error");
                    return false;
                }
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "CheckUpdate", "leave");
            return ret;
        }

        #region Firmware Update Proccess
        /// <summary>
        /// Chooses the base for firmware downloads from ConfigManagementMode: IndividualSettings
        /// uses local app data and AllUserSettings uses common app data. SCP or any other mode
        /// throws on purpose, as does a missing key or value. Those exceptions end in the catch, so
        /// the result is an empty string. The key is closed in finally on every path.
        /// </summary>
        private string FirmwareDownloadPathBase
        {
            get//ApplicationData
            {
                string basePath = string.Empty;

                Microsoft.Win32.RegistryKey key = null;
                try
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(UpdateManagerModel.REG_DSSPLAYER_INSTALL);
                    var managementMode = (ManagementMode)(int)key.GetValue(UpdateManagerModel.REG_CONFIG_MANAGEMENT_MODE);
                    switch (managementMode)
                    {
                        case ManagementMode.IndividualSettings:
                            basePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                            break;
                        case ManagementMode.AllUserSettings:
                            basePath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                            break;
                        case ManagementMode.SCP:
                        default:
                            throw new Exception("Firmware downlodaが許可されていないManagementModeで呼び出された.");
                    }

                    return Path.Combine(basePath, UPDATEMANAGER_FOLDER_PATH);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }

        /// <summary>
        /// &lt;base&gt;\firmware; the catalog file and each firmware's &lt;Hash&gt; folder live
        /// here.
        /// </summary>
        private string FirmwareDownloadPath
        {
            get
            {
                return Path.Combine(this.FirmwareDownloadPathBase, "firmware");
            }
        }

        /// <summary>
        /// Local copy of the server's firmware list. UpdateFirmware reads it, so no update can
        /// start until DownloadLatestFirmware has fetched it once.
        /// </summary>
        private string UpdaterInfoFilePath
        {
            get
            {
                return Path.Combine(this.FirmwareDownloadPath, "firmware_download.xml");
            }
        }

        /// <summary>
        /// Fetches the server's firmware list at most once per day. For each package in the catalog
        /// whose entry UpdateFirmwareInformation replaced with a newer or repaired one, the new
        /// firmware download is started. Errors inside the try are logged and not thrown; the
        /// folder creation before it is not covered by the try.
        /// </summary>
        public void DownloadLatestFirmware(string serverUri)
        {
            this.CreateDir(this.FirmwareDownloadPath);

            System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            UpdateManagerCommon.Logger.Info(methodBase, "enter");
            try
            {
                // A CheckDate of today means a list was already fetched today, so the network is
                // skipped.
                if (firmwareInformations_.CheckDate == DateTime.Today)
                    return;
                FileInfo updaterInformationDownloadFile = new FileInfo(this.UpdaterInfoFilePath);
                // Deleting first makes the Exists and Length check below show only this download's
                // result.
                this.ForceDeleteFile(updaterInformationDownloadFile.FullName);
                using (Downloader downloader = this.CreateDownloader(updaterInformationDownloadFile.FullName, serverUri))
                {
                    downloader.BeginDownload();
                    downloader.Join(-1);

                    var exceptionStatus = downloader.DownloadExceptionStatus;
                }

                // Refresh is needed because FileInfo caches its state from before the download.
                updaterInformationDownloadFile.Refresh();

                if (updaterInformationDownloadFile.Exists && updaterInformationDownloadFile.Length > 0)
                {
                    // The check date moves forward only when a non-empty file arrived, so a failed
                    // fetch is tried again on the next call the same day.
                    firmwareInformations_.UpdateCheckDate();

                    var xmlDoc = new System.Xml.XmlDocument();
                    xmlDoc.Load(updaterInformationDownloadFile.FullName);
                    foreach (KeyValuePair<string, FirmwareInformation> pair in firmwareInformations_.InformationList)
                    {
                        if (UpdateFirmwareInformation(xmlDoc, pair.Value))
                        {
                            BeginDownloadingFirmware(FirmwareDownloadPath, pair.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateManagerCommon.Logger.Error(methodBase, "Fail to download a firmware infomation file", ex);
            }

            UpdateManagerCommon.Logger.Info(methodBase, "leave");
        }

        /// <summary>
        /// Collects the server entries for the package's module with Independent management and
        /// keeps the one with the highest ModuleVersion; on a tie the earlier entry stays. For
        /// example, with the current version at 100 and server entries at 90 and 120, entry 120 is
        /// chosen and true is returned. A current entry that is not Installed is also replaced even
        /// when its version is not lower. Any exception is logged and gives false.
        /// </summary>
        private bool UpdateFirmwareInformation(XmlDocument xmlDoc,FirmwareInformation currentFirmwareInfo)
        {
            try
            {
                var infoList = ModuleInformation.CreateList(xmlDoc, currentFirmwareInfo.PackageName, currentFirmwareInfo.ModuleName, ManagementType.Independent.ToString(), false);
                if (infoList.Count == 0)
                    return false;

                ModuleInformation newInfo = infoList[0];
                for (int i = 0; i < infoList.Count; i++)
                {
                    if (newInfo.ModuleVersion < infoList[i].ModuleVersion)
                        newInfo = infoList[i];
                }

                if (currentFirmwareInfo.ModuleVersion < newInfo.ModuleVersion ||
                    currentFirmwareInfo.Status != ModuleStatus.Installed)
                {
                    // Only checks that Hash and Description stay inside the firmware folder; the
                    // returned path is not used. An escaping name throws here, before the old
                    // folder is deleted or the catalog changed.
                    GetPathUnder(GetPathUnder(FirmwareDownloadPath, newInfo.Hash), newInfo.Description);
                    if (string.IsNullOrEmpty(currentFirmwareInfo.Hash) == false &&
                        System.IO.Directory.Exists(currentFirmwareInfo.ModuleDir))
                    {
                        // The previous version's folder is deleted only when it had a hash and the
                        // folder exists, so a first download deletes nothing.
                        System.IO.Directory.Delete(currentFirmwareInfo.ModuleDir, true);
                    }

                    firmwareInformations_.UpdatePackage(currentFirmwareInfo.PackageName, newInfo);
                    return true;
                }
            }
            catch (Exception ex)
            {
                UpdateManagerCommon.Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message, ex);
            }
            return false;
        }

        /// <summary>
        /// Finds the device, records it as connected, and needs the local firmware list to exist.
        /// If the firmware file is missing or not Installed, the catalog entry is refreshed, a
        /// download starts when that version is above the device's, and the method returns without
        /// updating. Otherwise a newer firmware creates an updater that runs now or joins the
        /// queue. A device name missing from InformationList throws KeyNotFoundException, which is
        /// logged by the catch.
        /// </summary>
        public void UpdateFirmware(string deviceName,string serialNumber)
        {
            System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            UpdateManagerCommon.Logger.Info(methodBase, "enter");
            try
            {
                var device = deviceManager.SearchDevice(deviceName, serialNumber);
                if (device == null)
                    return;
                UpdateManagerCommon.Logger.Info(methodBase,string.Format("UpdateFirmware Device {0}: Firmware {1}",device.DeviceName,device.FirmwareVersion.ToString()));
                firmwareInformations_.AddConnectedDevice(device.DeviceName, device.Type);

                if (new FileInfo(UpdaterInfoFilePath).Exists == false)
                {
                    return;
                }
                // The catalog is keyed by device name, so devices with the same name share one
                // firmware entry.
                var firmwareInfomation = firmwareInformations_.InformationList[device.DeviceName];
                var doc = new System.Xml.XmlDocument();
                doc.Load(UpdaterInfoFilePath);
                FileInfo exeFile = new FileInfo(firmwareInfomation.ExeFilePath);
                if(exeFile.Exists == false || firmwareInfomation.Status != ModuleStatus.Installed)
                {
                    UpdateFirmwareInformation(doc, firmwareInfomation);
                    // Read again because UpdateFirmwareInformation may have put a new entry in the
                    // catalog for this device.
                    firmwareInfomation = firmwareInformations_.InformationList[device.DeviceName];
                    if(firmwareInfomation.ModuleVersion > device.FirmwareVersion)
                    {
                        this.BeginDownloadingFirmware(FirmwareDownloadPath, firmwareInfomation);
                    }
                    return;
                }
                // The firmware must be newer than the device's own version. An equal or older one
                // leaves the device untouched.
                if (exeFile.Exists && firmwareInfomation.ModuleVersion > device.FirmwareVersion)
                {
                    var updater = new FirmwareUpdater(device, firmwareInfomation);
                    updater.PreFirmwareUpdate += this.OnPreUpdatingFirmware;
                    updater.FirmwareUpdateBegin += this.OnBeginFirmwareUpdate;
                    updater.FirmwareUpdateEnd += this.OnEndFirmwareUpdate;
                    updater.FirmwareUpdateCancel += this.OnCancelFirmwareUpdate;

                    // The check for a running job, the duplicate checks and the start or enqueue
                    // all happen under one lock, so two calls for different devices cannot both
                    // start an updater.
                    lock (lockObject)
                    {
                        // A module that is executing also blocks the start, so a firmware update
                        // waits in the queue instead of running at the same time.
                        if (this.IsExecuting || currentUpdater != null)
                        {
                            // A device is matched by both name and serial number; a second request
                            // for the device being updated is dropped.
                            if (currentUpdater != null
                                && updater.TargetDeviceName == currentUpdater.TargetDeviceName
                                && updater.TargetDeviceSerialNo == currentUpdater.TargetDeviceSerialNo)
                            {
                                return;
                            }

                            // The same device already waiting in the queue is not queued twice.
                            foreach (var item in updaterQueue)
                            {
                                if (updater.TargetDeviceName == item.TargetDeviceName
                                    && updater.TargetDeviceSerialNo == item.TargetDeviceSerialNo)
                                {
                                    return;
                                }
                            }

                            updaterQueue.Enqueue(updater);
                        }
                        else
                        {
                            currentUpdater = updater;
                            // Monitor locks are reentrant, so an end or cancel callback raised on
                            // this thread during Execute can take lockObject again.
                            currentUpdater.Execute();
                        }
                    }
                    
                }

                UpdateManagerCommon.Logger.Info(methodBase, "leave");
            }
            catch (Exception ex)
            {
                UpdateManagerCommon.Logger.Error(methodBase, ex.Message, ex);
            }
        }

        /// <summary>
        /// Lets subscribers approve an update before it starts. With no subscriber it returns true,
        /// so the update goes ahead.
        /// </summary>
        private bool OnPreUpdatingFirmware(Device device, FirmwareInformation info)
        {
            System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            UpdateManagerCommon.Logger.Info(methodBase, "");

            return (this._preFirmwareUpdate != null) ? this._preFirmwareUpdate(device, info) : true;
        }

        private void OnBeginFirmwareUpdate(Device device)
        {
            System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            UpdateManagerCommon.Logger.Info(methodBase, "");

            if (this._beginFirmwareUpdate != null)
            {
                this._beginFirmwareUpdate(device);
            }
        }

        /// <summary>
        /// Passes the result on to subscribers (the error code is only logged), then hands control
        /// to the next queued updater, or clears currentUpdater when the queue is empty. Exceptions
        /// are logged and not rethrown.
        /// </summary>
        private void OnEndFirmwareUpdate(Device device, bool result, int errorCode)
        {
            System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                UpdateManagerCommon.Logger.Info(methodBase, string.Format("FirmwareUpdate result:{0}, error :{1}", result, errorCode));

                if (this._endFirmwareUpdate != null)
                {
                    this._endFirmwareUpdate(device, result);
                }

                lock (lockObject)
                {
                    if (updaterQueue.Count > 0)
                    {
                        currentUpdater = updaterQueue.Dequeue();
                        currentUpdater.Execute();
                    }
                    else
                    {
                        currentUpdater = null;
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateManagerCommon.Logger.Error(methodBase, ex.Message, ex);
            }

        }

        /// <summary>
        /// Same queue step as after a finished update, but no subscriber is told about the
        /// cancellation.
        /// </summary>
        private void OnCancelFirmwareUpdate(Device device)
        {
            lock (lockObject)
            {
                if (updaterQueue.Count > 0)
                {
                    currentUpdater = updaterQueue.Dequeue();
                    currentUpdater.Execute();
                }
                else
                {
                    currentUpdater = null;
                }
            }
        }
            
        /// <summary>
        /// Skips a firmware whose listed module with the same hash is already downloading.
        /// Otherwise it downloads &lt;BaseUrl&gt;/&lt;Description&gt; to
        /// firmware\&lt;Hash&gt;\&lt;Description&gt;, with both names checked against folder
        /// escape, and blocks until that download finishes.
        /// </summary>
        private void BeginDownloadingFirmware(string downloadBasePath, FirmwareInformation firmwareInfo)
        {
            ModuleInformation listed = this.GetModuleInformation(firmwareInfo.Hash);
            if (listed != null && listed.Status == ModuleStatus.Downloading)
                return;
            var hashPath = GetPathUnder(downloadBasePath, firmwareInfo.Hash);
            var localPath = GetPathUnder(hashPath, firmwareInfo.Description);

            System.IO.Directory.CreateDirectory(hashPath);

            // Path.Combine adds the platform separator unless BaseUrl already ends with one, so a
            // base URL is expected to end with "/".
            var remoteUri = Path.Combine(firmwareInfo.BaseUrl, firmwareInfo.Description);

            using (var firmwareDownloader = this.CreateDownloader(localPath, remoteUri))
            {
                // A fixed retry count of 2 replaces the MaximumRetries value that CreateDownloader
                // set.
                firmwareDownloader.RetryCount = 2;
                firmwareDownloader.BeginDownload();
                firmwareDownloader.Join(-1);
            }

            // The file download above completes synchronously first; the module is then listed and
            // its own download cycle starts. An entry with the same hash is replaced; the same
            // entry stays listed with the handlers it has.
            if (listed != firmwareInfo)
            {
                if (listed != null)
                    _list.Remove(listed);
                this.AddModuleInformation(firmwareInfo);
            }
            this.BeginDownload(firmwareInfo);
        }
        #endregion

        #region Download テスト用 - 試験用Monitorからのモジュール操作
        //------------------------------------------------
        // Pause処理
        //------------------------------------------------
        public void Suspend(string hash)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Suspend", "enter (hash = '{0}')", hash);

            ModuleInformation info = GetModuleInformation(hash);
            if (info != null)
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Suspend", "info: {0}", info.ToString());
                info.BeginSuspend();
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Suspend", "leave");
        }

        //------------------------------------------------
        // Resume処理
        //------------------------------------------------
        public void Resume(string hash)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Resume", "enter (hash = '{0}')", hash);

            ModuleInformation info = GetModuleInformation(hash);
            if (info != null)
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Resume", "info: {0}", info.ToString());
                ExecuteDownload(info);
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Resume", "leave");
        }

        //------------------------------------------------
        // Retry処理
        //------------------------------------------------
        public void Retry(string hash)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Retry", "enter (hash = '{0}')", hash);

            ModuleInformation info = GetModuleInformation(hash);
            if (info != null)
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Retry", "info: {0}", info.ToString());
                info.Reset();
                ExecuteDownload(info);
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Retry", "leave");
        }

        //------------------------------------------------
        // Execute処理
        //------------------------------------------------
        public void Execute(string hash, string requestAppPath, string dssRestartSwitch)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Execute", "enter (hash = '{0}', restartPath = '{1}')", hash, requestAppPath);

            ModuleInformation info = GetModuleInformation(hash);
            if (info != null)
            {
                if (info.IsSoftwareUpdata)
                {
                    foreach (var firmwareInfo in this.firmwareInformations_.InformationList.Values)
                    {
                        firmwareInfo.BeginSuspend();
                    }
                }

                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Execute", "info: {0}", info.ToString());
                info.Execute(requestAppPath, dssRestartSwitch);
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Execute", "leave");
        }

        //------------------------------------------------
        public void ExecutePath(string updataPath, string requestAppPath, string dssRestartSwitch)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "ExecutePath", "enter (updataPath = '{0}', restartPath = '{1}')", updataPath, requestAppPath);

            string hash = string.Empty;
            ModuleInformation info = ModuleInformation.Load(updataPath);
            if (info != null)
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "ExecutePath", "info: {0}", info.ToString());
                hash = info.Hash;
                info.Dispose();
            }
            if (hash.Length > 0)
            {
                Execute(hash, requestAppPath, dssRestartSwitch);
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "ExecutePath", "leave");
        }

        //------------------------------------------------
        public void Delete(string hash)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Delete", "enter (hash = '{0}')", hash);

            ModuleInformation info = GetModuleInformation(hash);
            if (info != null && info.Status != ModuleStatus.Downloading)
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Delete", "module: {0}", info.ToString());

                RemoveModuleInformation(hash);

                // ここで通知 InstallInformation
                if (_moduleDeletedEventHandler != null)
                {
                    _moduleDeletedEventHandler(hash);
                }
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "Delete", "leave");
        }

        //------------------------------------------------
        public ModuleInformation GetModuleInformation(string hash)
        {
            hash = hash.ToUpper();
            foreach (ModuleInformation info in _list)
            {
                if (info.Hash.Equals(hash))
                {
                    return info;
                }
            }
            return null;
        }

        //------------------------------------------------
        public void SetOptions(int maximumRetries, int retryDelay, int requestTimeout)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "SetOptions", "enter (maximumRetries = '{0}', retryDelay = '{1}', requestTimeout = '{2}')", maximumRetries, retryDelay, requestTimeout);

            _settings.MaximumRetries = maximumRetries;
            _settings.RetryDelay = retryDelay;
            _settings.RequestTimeout = requestTimeout;

            // 設定ファイルの作成あるいは更新
            CreateDir(SettingsDirPath);
            string path = Path.Combine(SettingsDirPath, SETTINGS_FILE_NAME);
            _settings.Save(path);

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "SetOptions", "leave");
        }

        #endregion Download テスト用

        //------------------------------------------------
        #region UpdateInfomation Option
        public string GetAssemblyVersion(ModuleInformation info)
        {
            string ret = string.Empty;
            string registpath = string.Empty;

            if (IsInstalled(REG_TRANSCRIPTION_MODULE_INSTALL) == true)
            {
                registpath = REG_TRANSCRIPTION_MODULE_INSTALL;
            }
            else if (IsInstalled(REG_DICTATION_MODULE_INSTALL) == true)
            {
                registpath = REG_DICTATION_MODULE_INSTALL;
            }

            if(registpath.Length > 0)
            {
                ret = (string)Registry.LocalMachine.OpenSubKey(registpath).GetValue(REG_VERSION);
            }

            return ret;
        }

        #endregion

        #region Module Event Handler

        /// <summary>
        /// When a module reports its end, the status and progress relays that BeginDownload added
        /// are removed and the firmware catalog is saved, so the final state is on disk. The change
        /// is passed on in every case, the final one included.
        /// </summary>
        private void ModuleInformation_StatusChanged(ModuleInformation info, ModuleStatus status, int failCount, bool end)
        {
            if (end)
            {
                info.InProgress -= _moduleInProgress;
                info.StatusChanged -= _moduleStatusChanged;

                this.firmwareInformations_.Save();
            }

            if (_statusChangedEventHandler != null)
            {
                _statusChangedEventHandler(info, status, failCount, end);
            }
        }

        /// <summary>
        /// Passes progress on as percent, bytes so far and total bytes.
        /// </summary>
        private void ModuleInformation_InProgress(ModuleInformation info, int progress, long curSize, long totalSize)
        {
            if (_inProgressEventHandler != null)
            {
                _inProgressEventHandler(info, progress, curSize, totalSize);
            }
        }
        
        /// <summary>
        /// Wired by AddModuleInformation; passes on the start of an update run with its path to
        /// restart.
        /// </summary>
        private void ModuleInformation_UpdateBegin(ModuleInformation info, string restartPath)
        {
            if (_updateBeginEventHandler != null)
            {
                _updateBeginEventHandler(info, restartPath);
            }
        }

        /// <summary>
        /// Passes on the end of an update run with the installer's exit code.
        /// </summary>
        private void ModuleInformation_UpdateEnd(ModuleInformation info, string restartPath, int exitCode)
        {
            if (_updateEndEventHandler != null)
            {
                
                _updateEndEventHandler(info, restartPath, exitCode);
            }
        }

        #endregion

        #region Downloader Event Handler

        /// <summary>
        /// Logs the exception and, when a sender is given, its URI, local path and failure count.
        /// Nothing is passed on and retries are left to the downloader.
        /// </summary>
        private void Downloader_Error(Downloader sender, int failCount, Exception ex)
        {
            UpdateManagerCommon.Logger.Error("Downloader", "DownloadCore", "", ex);

            string status = string.Empty;
            if (sender != null)
            {
                UpdateManagerCommon.Logger.Error("Downloader", "DownloadCore", "URI: '{0}'", sender.URI);
                UpdateManagerCommon.Logger.Error("Downloader", "DownloadCore", "Path: '{0}'", sender.Path);
                UpdateManagerCommon.Logger.Error("Downloader", "DownloadCore", "failCount: {0}", failCount);
            }
        }
        #endregion
        
        #region private method

        /// <summary>
        /// Downloads the update-info XML to the temporary folder, then keeps the candidate with the
        /// highest version strictly above currentVersion. For example, a current version worth 100
        /// with candidates at 120, 110 and 130 returns 130, while candidates at 100 or below give
        /// null. The download status is returned through webExpStatus, and parsing errors propagate
        /// to the caller.
        /// </summary>
        private ModuleInformation FindRemoteUpdata(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, out System.Net.WebExceptionStatus webExpStatus)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "FindRemoteUpdata", "enter (packageName = '{0}', moduleName = '{1}', managementType = '{2}', currentVersion = '{3}', updateInfoUri = '{4}')", packageName, moduleName, managementType, currentVersion, updateInfoUri);


            ulong min = ModuleInformation.VersionStringToInt(currentVersion);
            FileInfo localFile = null;
            ModuleInformation ret = null;
            webExpStatus = System.Net.WebExceptionStatus.Success;

            try
            {
                string localPath = this.TemporaryPath;
                Uri updateInfoDownloadUri = new Uri(updateInfoUri);
                // The local file is named after the last segment of the URI, for example a URI
                // ending in /info.xml becomes <temp>\info.xml.
                localFile = new FileInfo(Path.Combine(localPath, Path.GetFileName(updateInfoDownloadUri.AbsoluteUri)));

                this.ForceDeleteFile(localFile.FullName);
                using (Downloader downloader = this.CreateDownloader(localFile.FullName, updateInfoUri))
                {
                    downloader.BeginDownload();
                    downloader.Join(-1);

                    // Copied before the downloader is disposed; CheckUpdate uses it to tell
                    // "nothing newer" apart from a network failure.
                    webExpStatus = downloader.DownloadExceptionStatus;
                }

                localFile.Refresh();
                if (localFile.Exists && localFile.Length > 0)
                {
                    XmlDocument updataDoc = new XmlDocument();
                    updataDoc.Load(localFile.FullName);

                    // The final true tells CreateList something about the selection that
                    // UpdateFirmwareInformation does not ask for, since it passes false there.
                    List<ModuleInformation> list = ModuleInformation.CreateList(updataDoc, packageName, moduleName, managementType, true);
                    foreach (ModuleInformation info in list)
                    {
                        UpdateManagerCommon.Logger.Info("UpdateManagerModel", "FindRemoteUpdata", "module: {0}", info.ToString());

                        ulong val = info.ModuleVersion;
                        // Strict comparison: a candidate equal to the current version never counts
                        // as an update, and among equal higher versions the first one listed is
                        // kept.
                        if (val > min)
                        {
                            min = val;
                            ret = info;
                        }
                    }
                }
            }
            finally
            {
                // The downloaded file is removed whether parsing succeeded or threw.
                if (localFile != null && localFile.Exists)
                {
                    localFile.Delete();
                }
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "FindRemoteUpdata", "leave");
            }
            return ret;
        }

        /// <summary>
        /// Saves the module to its folder, lists it if it was not listed, and starts its download.
        /// If a different object with the same hash is already listed, the new one is disposed and
        /// the listed one is used instead, so one hash has one entry. On an exception the user sees
        /// a message, the module is disposed and false is returned.
        /// </summary>
        private bool ExecuteDownload(ModuleInformation info)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "ExecuteDownload", "enter");
            if (info != null)
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "ExecuteDownload", "module: {0}", info.ToString());
            }

            // A hash lookup, not a reference lookup, so an object newly parsed from the server is
            // matched to the entry already on disk.
            ModuleInformation finded = this.GetModuleInformation(info.Hash);
            if (finded != null && !object.Equals(finded, info))
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "ExecuteDownload", "info = found");
                info.Dispose();
                info = finded;
            }

            try
            {
                this.SaveModuleInformation(info);
                if (finded == null)
                {
                    AddModuleInformation(info);
                }

                BeginDownload(info);
            }
            catch (Exception ex)
            {
                UpdateManagerCommon.Logger.Error("UpdateManagerModel", "ExecuteDownload", "Exception" + ex.Message);

                MessageBox.Show(Glossary.GetString(20044), Glossary.GetString(20008), MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (info != null)
                {
                    info.Dispose();
                }
                return false;
            }
            finally
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "ExecuteDownload", "leave");
            }
            return true;
        }

        /// <summary>
        /// Folder layout: software modules go to &lt;software or customization
        /// base&gt;\&lt;Hash&gt;, and firmware goes to &lt;firmware
        /// base&gt;\&lt;PackageName&gt;\&lt;Hash&gt;. Each name is checked by GetPathUnder. A
        /// module that is neither gets an empty path, which Directory.CreateDirectory rejects with
        /// an exception that ExecuteDownload catches.
        /// </summary>
        private void SaveModuleInformation(ModuleInformation info)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "SaveModuleInformation", "enter");
            if (info != null)
            {
                UpdateManagerCommon.Logger.Info("UpdateManagerModel", "SaveModuleInformation", "info {0}", info);
            }

            string dir = string.Empty;
            
            if (info.IsSoftwareUpdata)
            {
                if (info.IsDCP)
                {
                    dir = GetPathUnder(UpdateManagerCommon.DCPUpdataBasePath, info.Hash);
                }
                else
                {
                    dir = GetPathUnder(UpdateManagerCommon.SoftwareUpdataBasePath, info.Hash);
                }
            }
            else if(info.IsFirmwareUpdata)
            {
                dir = GetPathUnder(UpdateManagerCommon.FirmwareUpdataBasePath, info.PackageName);
                dir = GetPathUnder(dir, info.Hash);
            }

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            info.Save(dir);

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "SaveModuleInformation", "leave");
        }
        
        /// <summary>
        /// Each call creates a new downloader tagged with the module and subscribes the status and
        /// progress relays. Those subscriptions are removed again only when the module reports its
        /// end.
        /// </summary>
        private void BeginDownload(ModuleInformation info)
        {
            Downloader downloader = this.CreateDownloader();
            downloader.Tag = info;

            info.StatusChanged += _moduleStatusChanged;
            info.InProgress += _moduleInProgress;
            
            info.BeginDownload(downloader);
        }

        /// <summary>
        /// Compares hashes with ==, so the match is exact and case-sensitive. Only the first match
        /// is removed. A failed folder delete is ignored, and the entry is still removed from the
        /// list and disposed.
        /// </summary>
        private void RemoveModuleInformation(string hash)
        {
            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "RemoveModuleInformation", "enter (hash = '{0}')", hash);

            for (int i = 0; i < _list.Count; i++)
            {
                ModuleInformation info = _list[i];
                if (info.Hash == hash)
                {
                    string dirPath = info.DirPath;

                    try
                    {
                        if (dirPath.Length > 0 && Directory.Exists(dirPath))
                        {
                            DirectoryInfo di = new DirectoryInfo(dirPath);
                            di.Delete(true);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    UpdateManagerCommon.Logger.Info("UpdateManagerModel", "RemoveModuleInformation", "module: {0}", info.ToString());
                    _list.RemoveAt(i);
                    info.Dispose();
                    break;
                }
            }

            UpdateManagerCommon.Logger.Info("UpdateManagerModel", "RemoveModuleInformation", "leave");
        }

        /// <summary>
        /// Wires UpdateBegin and UpdateEnd and appends without checking for duplicates; callers
        /// look the hash up first.
        /// </summary>
        private void AddModuleInformation(ModuleInformation info)
        {
            info.UpdateBegin += this.ModuleInformation_UpdateBegin;
            info.UpdateEnd += this.ModuleInformation_UpdateEnd;
            _list.Add(info);
        }
        #endregion

        #region Utility methods - Create Object
        /// <summary>
        /// Builds a downloader from the current settings: the timeout and delay values are
        /// multiplied by 1000, so a RequestTimeout of 30 becomes 30000. Errors are routed to
        /// Downloader_Error for logging.
        /// </summary>
        private Downloader CreateDownloader()
        {
            Downloader downloader = new Downloader();
            downloader.Proxy = this._proxy;
            downloader.RequestTimeout = (_settings.RequestTimeout * 1000);
            downloader.ReadWriteTimeout = (_settings.RequestTimeout * 1000);
            downloader.RetryCount = _settings.MaximumRetries;
            downloader.RetryDelay = (_settings.RetryDelay * 1000);
            downloader.DownloaderError += new DownloaderErrorEventHandler(this.Downloader_Error);

            return downloader;
        }

        /// <summary>
        /// Same downloader, with a source URI and target file set for a single file download.
        /// </summary>
        private Downloader CreateDownloader(string localPath, string remoteUri)
        {
            Downloader downloader = this.CreateDownloader();

            downloader.URI = remoteUri;
            downloader.Path = localPath;


            return downloader;
        }

        /// <summary>
        /// Creates parents first by recursion on the text before the last separator. For example,
        /// "C:\a\b\" is trimmed to "C:\a\b", then "C:\a" is handled, and "C:" already exists, which
        /// ends the recursion. A path with no separator past index 0 is created directly.
        /// </summary>
        private void CreateDir(string path)
        {
            if (!System.IO.Directory.Exists(path))
            {
                path = path.TrimEnd(DIRECTORY_SEPARATOR_CHARS);

                int i = path.LastIndexOfAny(DIRECTORY_SEPARATOR_CHARS);
                if (i > 0)
                {
                    string dir = path.Substring(0, i);
                    this.CreateDir(dir);
                }

                System.IO.Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Returns Path.Combine(basePath, name) only when its full path lies under basePath's full
        /// path; otherwise it throws IOException. Both full paths get a trailing separator before
        /// the case-insensitive prefix test, so "D:\dl2" does not pass as inside "D:\dl". A name
        /// such as "..\x" or a rooted name fails. An empty basePath stands for the current
        /// directory.
        /// </summary>
        private static string GetPathUnder(string basePath, string name)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath).TrimEnd(DIRECTORY_SEPARATOR_CHARS) + Path.DirectorySeparatorChar;
            string path = Path.Combine(basePath, name);
            string full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path).TrimEnd(DIRECTORY_SEPARATOR_CHARS) + Path.DirectorySeparatorChar;
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(string.Format("Path '{0}' is outside of '{1}'.", path, basePath));
            }
            return path;
        }

        /// <summary>
        /// Clears the read-only flag and then deletes. Each step swallows its own errors, so a
        /// failure to clear the flag still leads to a delete attempt, and a file that cannot be
        /// deleted is left silently.
        /// </summary>
        private void ForceDeleteFile(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            try
            {
                if(fileInfo.Exists && fileInfo.IsReadOnly)
                    fileInfo.IsReadOnly = false;
            }
            catch(Exception)
            {
            }

            try
            {
                if (fileInfo.Exists)
                    fileInfo.Delete();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Console Argument Methods

        //------------------------------------------------
        private bool HasSwitch(string sw)
        {
            string[] args = Environment.GetCommandLineArgs();

            foreach (string arg in args)
            {
                if (arg.Equals(sw))
                {
                    return true;
                }
            }
            return false;
        }

        //------------------------------------------------
        private string GetArg(string sw)
        {
            bool enabled = false;
            string ret = String.Empty;

            string[] args = Environment.GetCommandLineArgs();

            foreach (string arg in args)
            {
                if (enabled)
                {
                    ret = arg;
                    break;
                }
                if (arg.Equals(sw))
                {
                    enabled = true;
                }
            }

            return ret;
        }
        #endregion
    }
}
