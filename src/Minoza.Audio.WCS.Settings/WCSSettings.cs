using System.Collections.Generic;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSCore.Util;

namespace Minoza.Audio.WCS.Settings
{
    /// <summary>
    /// The settings of the wireless communication service, read when the object is made: the port
    /// from HKEY_LOCAL_MACHINE, backup and advanced download from the service's Settings.json, and
    /// device management from the SCP key, where the settings tool writes them.
    /// </summary>
    public class WCSSettings : IWCSSettings
    {
        private const string REG_KEY_WCS_SETTINGS = @"Software\Minoza\WirelessCommunicationService";
        private const string REG_NAME_PORTNO = "Port";
        private const int default_portNo = 8000;

        private const string REG_KEY_WCS_SCP_SETTINGS = @"Software\Minoza\WirelessCommunicationService\SCP";
        private const string REG_NAME_DEVICE_MANAGEMENT = "DeviceManagement";
        private const string REG_NAME_SCPADDRESS = "Address";
        private const string default_scp_address = "localhost:80";

        public WCSSettings()
        {
            PortNo = (uint)RegistryAccessor<int>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_SETTINGS, REG_NAME_PORTNO, default_portNo);

            SettingsFile settingsFile = new SettingsFile(ModuleType.WCS);
            settingsFile.GetSettingFileValue();
            Language = settingsFile.Language;
            BackupFlag = settingsFile.EnableBackup;
            BackupMode = settingsFile.BackupMode;
            BackupPath = settingsFile.BackupPath;
            AutoPurgeFlag = settingsFile.EnableAutoPurge;
            BackupDays = settingsFile.AutoPurgeDays;
            EnableAdvancedDownload = settingsFile.EnableAdvancedDownload;
            DownloadToSpecificFolder = settingsFile.EnableAdvancedDownloadSelectPath;
            SpecificFolderPath = settingsFile.AdvancedDownloadSelectPath;
            RuleList = settingsFile.AdvancedDownloadRuleDataList;

            // Only 1 (on) enables device management.
            EnableDeviceManagement = RegistryAccessor<int>.GetRegistryValue(RegType.HKEY_CURRENT_USER, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_DEVICE_MANAGEMENT, 0) == 1;
            SCPAddress = RegistryAccessor<string>.GetRegistryValue(RegType.HKEY_CURRENT_USER, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_SCPADDRESS, default_scp_address);
        }

        public ModuleType ModuleType { get; } = ModuleType.WCS;

        public uint PortNo { get; }

        /// <summary>
        /// A stop waits for the running requests.
        /// </summary>
        public uint KillServiceTimeoutMS { get; } = 0;

        public int WokerThreadsNum { get; } = 0;

        public string Language { get; }

        public bool BackupFlag { get; }

        public BackupMode BackupMode { get; }

        public string BackupPath { get; }

        public bool AutoPurgeFlag { get; }

        public int BackupDays { get; }

        public bool EnableAdvancedDownload { get; }

        public bool DownloadToSpecificFolder { get; }

        public string SpecificFolderPath { get; }

        public List<RuleData> RuleList { get; }

        public bool EnableDeviceManagement { get; }

        public string SCPAddress { get; }
    }
}
