/*
 * Holds the downloader module's settings, taken from two places: HKLM registry values through
 * RegistryAccessor, and the module settings file through SettingsFile. LoadSettings fills the port
 * number and kill-service timeout first, then copies the language and backup options from the
 * file. SaveSettings writes back only the port. EnableDeviceManagement and SCPAddress keep no
 * cached copy: every get reads the registry, and every internal set writes to it at once. Until
 * LoadSettings runs, the cached values keep their defaults (port 8000, empty folder path, empty
 * rule list).
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.WCSCore.Common;

namespace Minoza.Audio.WD.Settings
{
    public class WDSettings : IWCSSettings
    {
        public ModuleType ModuleType { get; } = ModuleType.WD;

        /// <summary>
        /// Internal, so only this assembly creates instances; fields keep their defaults until
        /// LoadSettings is called.
        /// </summary>
        internal WDSettings() { 
        }

        /// <summary>
        /// Registry values are loaded before the settings file. The method returns true whenever it
        /// completes, whatever the individual loads find.
        /// </summary>
        internal bool LoadSettings() {

            PortNo_Load();
            KillServiceTimeoutMS_Load();
            LoadSettingsFile();

            return true;
        }
        /// <summary>
        /// Only the port is persisted here. The result is false whatever PortNo_Save reports.
        /// </summary>
        internal bool SaveSettings() {
            
            PortNo_Save();

            return false;
        }
        //-------------------------------------------------------------------
        //  PortNo
        //-------------------------------------------------------------------        
        private const string REG_KEY_WD_SETTINGS = "Software\\Minoza\\ODMSR8\\WirelessDownloader";
        private const string REG_KEY_LANGUAGE = "Software\\Minoza\\ODMSR8\\Install";
        private const string REG_NAME_LANGUAGE = "Language";
        private const string REG_KEY_PERSONAL = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders";
        private const string REG_NAME_PERSONAL = "Personal";
        /// <summary>
        /// Used both as the field's initial value and as the fallback passed to the registry read.
        /// </summary>
        private const int default_portNo = 8000;
        private const string REG_NAME_PORTNO = "Port";
        /// <summary>
        /// Stored as int to match RegistryAccessor&lt;int&gt;, and exposed as uint through PortNo.
        /// </summary>
        private int portNo=default_portNo;

        /// <summary>
        /// Casts between int and uint without range checks. For example, a stored registry value of
        /// -1 reads back as 4294967295 in the default unchecked context.
        /// </summary>
        public uint PortNo
        {
            internal set {
                portNo = (int)value;
            }
            get { return (uint)portNo; }
            
        }
        internal bool PortNo_Load()
        {
            // Passes default_portNo as the default argument, so a missing "Port" value under the
            // WirelessDownloader key yields 8000.
            portNo = RegistryAccessor<int>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WD_SETTINGS, REG_NAME_PORTNO, default_portNo);
            return true;
        } 
        internal bool PortNo_Save()
        {
            // Returns the accessor's result unchanged.
            return RegistryAccessor<int>.SetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WD_SETTINGS, REG_NAME_PORTNO, portNo);
        }

        private const uint default_killServiceTimeoutMS = 0;

        private uint killServiceTimeoutMS =  default_killServiceTimeoutMS;
        public uint KillServiceTimeoutMS
        {
            get
            {
                return killServiceTimeoutMS;
            }
        }

        /// <summary>
        /// Reads nothing; every call sets the timeout back to 0.
        /// </summary>
        internal bool KillServiceTimeoutMS_Load()
        {
            killServiceTimeoutMS = 0;
            return true;
        }

        /// <summary>
        /// Backed by a field declared further down. Nothing in this class loads or saves it.
        /// </summary>
        public bool EnableAdvancedDownload
        {
            get
            {
                return enableAdvancedDownload;
            }

            set
            {
                enableAdvancedDownload = value;
            }
        }

        //-------------------------------------------------------------------
        //  RuleList
        //-------------------------------------------------------------------
        private const string RULELIST_CONFIGFILENAME = "RuleList.json";

        private const string REG_NAME_SPECIFICFOLDERPATH = "SpecificFolderPath";
        private const string REG_NAME_DOWNLOADSPECIFICFOLDER = "DownloadSpecificFolder";
        /// <summary>
        /// Kept as an int flag, 0 or 1. The getter treats any nonzero value as true.
        /// </summary>
        private int downloadToSpecificFolder = default(int);
        private bool enableAdvancedDownload;

        public bool DownloadToSpecificFolder
        {
            get
            {
                return downloadToSpecificFolder != 0;
            }
            set
            {
                if (value)
                {
                    downloadToSpecificFolder = 1;
                }
                else
                {
                    downloadToSpecificFolder = 0;
                }
            }
        }
        public string SpecificFolderPath
        {
            get
            {
                return specificFolderPath;
            }

            set
            {
                specificFolderPath = value;
            }
        }
        /// <summary>
        /// The getter returns the live list instance, so changes callers make to it change these
        /// settings directly. The setter stores whatever reference it is given.
        /// </summary>
        public List<RuleData> RuleList
        {
            get
            {
                return ruleList;
            }

            set
            {
                ruleList = value;
            }
        }

        private static Object objRuleListLock = new Object();

        string specificFolderPath = string.Empty;
        List<RuleData> ruleList = new List<RuleData>();
        //-------------------------------------------------------------------
        //  SettingsFileクラスで読み込んだ設定の取得
        //-------------------------------------------------------------------
        private void LoadSettingsFile()
        {
            // A new SettingsFile is read on each call. The six values are copied once, so later
            // changes to the file are not seen until this runs again.
            SettingsFile settingsFile = new SettingsFile(ModuleType.WD);
            settingsFile.GetSettingFileValue();
            Language = settingsFile.Language;
            BackupFlag = settingsFile.EnableBackup;
            BackupMode = settingsFile.BackupMode;
            BackupPath = settingsFile.BackupPath;
            AutoPurgeFlag = settingsFile.EnableAutoPurge;
            BackupDays = settingsFile.AutoPurgeDays;
        }

        /// <summary>
        /// Language through BackupDays are plain auto-properties. They are filled by
        /// LoadSettingsFile and by the settings dialog, and none is persisted by this class.
        /// </summary>
        public string Language
        {
            get;set;
        }
        public string BackupPath
        {
            get;
            set;
        }
        public bool BackupFlag
        {
            get; 
            set;
        }

        public BackupMode BackupMode
        {
            get ;set;
        }

        public bool AutoPurgeFlag
        {
            get ;set;
        }
        public int BackupDays
        {
            get ;set;
        }

        //-------------------------------------------------------------------
        //  デバイス管理機能のON-OFF設定
        //-------------------------------------------------------------------
        /// <summary>
        /// デバイス管理機能のON-OFF設定
        /// </summary>
        const bool enableDeviceManagementDefaultValue = false;

        /// <summary>
        /// SCPのレジストリキー
        /// </summary>
        const string REG_KEY_WCS_SCP_SETTINGS = @"Software\Minoza\WirelessCommunicationService\SCP";

        /// <summary>
        /// デバイス管理機能のON-OFF設定を保存するレジストリ
        /// </summary>
        const string REG_NAME_DEVICE_MANAGEMENT = "DeviceManagement";

        /// <summary>
        /// Each get reads the SCP registry key. Only a stored value of exactly 1 gives true; 0, 2,
        /// or the fallback 0 for a missing value all give false.
        /// </summary>
        public bool EnableDeviceManagement
        {
            get
            {
                // デバイス管理機能の設定を取得
                if (DeviceManagement_Load() != 1)
                {
                    return false;
                }
                return true;
            }
            internal set
            {
                // Writes 1 or 0 to the registry at once; no in-memory copy is kept.
                DeviceManagement_Save(value);
            }
        }
        private int DeviceManagement_Load()
        {
            return RegistryAccessor<int>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_DEVICE_MANAGEMENT, 0);
        }
        private void DeviceManagement_Save(bool isEnable)
        {
            int isEnableInt = (isEnable == true) ? 1 : 0;
            RegistryAccessor<int>.SetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_DEVICE_MANAGEMENT, isEnableInt);
        }

        //-------------------------------------------------------------------
        //  SCPAdress
        //-------------------------------------------------------------------        
        private const string default_scp_address = "localhost:80";        
        private const string REG_NAME_SCPADDRESS = "Address";
        /// <summary>
        /// Reads the registry on every access. If the "Address" value is missing, "localhost:80" is
        /// passed as the default.
        /// </summary>
        public string SCPAddress
        {
            get { return SCPAddress_Load(); }
            internal set
            {
                SCPAddress_Save(value);
            }
        }
        private string SCPAddress_Load()
        {
            return RegistryAccessor<string>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_SCPADDRESS, default_scp_address);
        }
        private void SCPAddress_Save(string address)
        {
            RegistryAccessor<string>.SetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_SCPADDRESS, address);
        }

        //-------------------------------------------------------------------
        //  WokerThreadsNum
        //-------------------------------------------------------------------        
        private const int _WokerThreadsNum = 0;
        /// <summary>
        /// Always returns the constant 0.
        /// </summary>
        public int WokerThreadsNum
        {
            get { return _WokerThreadsNum; }
        }
    }
}
