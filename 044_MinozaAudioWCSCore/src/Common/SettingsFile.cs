/*
 * Keeps the settings of one module, WD or WCS, in a SettingsFileData object and stores them as a
 * UTF-8 Settings.json file. The constructor fills the object with module-specific defaults and
 * picks the file location. GetSettingFileValue then writes those defaults if the file is missing,
 * replaces the object with the file's contents and upgrades version 1.0.0 files. The public
 * properties and rule-list methods change only the in-memory object, so nothing reaches disk until
 * WriteSettingsFile is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSCore.WCSLogger;
using System.Runtime.Serialization;
using Minoza.Audio.WCSCore.Util;

namespace Minoza.Audio.WCSCore.Common
{
    public class SettingsFile
    {
        /// <summary>
        /// Registry Path containing dorvetro settings.
        /// </summary>
        const string REG_KEY_ODMSINSTALL = @"Software\Minoza\ODMSR8\Install";

        /// <summary>
        /// Registry Value Name containing language settings.
        /// </summary>
        const string REG_NAME_LANGUAGE = "Language";

        /// <summary>
        /// Registory path containing wcs install infomation.
        /// </summary>
        const string REG_KEY_WCS_INSTALL = @"Software\Minoza\WirelessCommunicationService\Install";

        /// <summary>
        /// Stamped on newly built defaults and on files migrated from 1.0.0; LoadSettingFile
        /// compares only against the literal 1.0.0.
        /// </summary>
        const string version = "1.1.0";

        private string settingFilePath;

        private bool defaultEnableBackupWd = false;

        private bool defaultEnableAutoPurgeWd = false;

        private BackupMode defaultBackupModeWd = BackupMode.Day;

        private bool defaultEnableAdvancedDownload = false;

        private bool defaultEnableAdvancedDownloadSelectPath = false;

        /// <summary>
        /// Has no initializer, so it holds the BackupMode enum's zero value; new WCS data and
        /// migrated WCS files receive that value.
        /// </summary>
        private BackupMode defaultBackupModeWcs;

        /// <summary>
        /// Field initializers run on every construction, before the constructor body, so each new
        /// SettingsFile reads these registry values. When the value is absent, WD falls back to an
        /// empty string and WCS falls back to ENU.
        /// </summary>
        private string defaultLanguageWd = RegistryAccessor<string>.GetRegistryValue(
                RegType.HKEY_LOCAL_MACHINE,
                REG_KEY_ODMSINSTALL,
                REG_NAME_LANGUAGE,
                string.Empty);

        /// <summary>
        /// Personal and CommonDocuments roots for WD backups; the constructor picks one based on
        /// the configuration mode.
        /// </summary>
        private string defaultBackupPathWdIndividual = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORVETRO\\WirelessDownloader\\Backup");

        private string defaultBackupPathWdAllUsers = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "DORVETRO\\WirelessDownloader\\Backup");

        private int defaultAutoPurgeDaysWd = 30;

        private string defaultLanguageWcs = RegistryAccessor<string>.GetRegistryValue(
                RegType.HKEY_LOCAL_MACHINE,
                REG_KEY_WCS_INSTALL,
                REG_NAME_LANGUAGE,
                "ENU");

        private bool defaultEnableBackupWcs = true;

        private string defaultBackupPathWcs = Path2.GetMinozaDataFolderPath("WCS\\Backup", true, true);

        private bool defaultEnableAutoPurgeWcs = true;

        private int defaultAutoPurgeDaysWcs = 30;

        private string defaultAdvancedDownloadSelectPath = "";

        /// <summary>
        /// Selects both the constructor defaults and the default BackupMode that
        /// MigrateToVersion1_1_0 applies.
        /// </summary>
        private ModuleType moduleType;

        // This instance has a setting value of object.
        private SettingsFileData settingsFileData = new SettingsFileData();

        /// <summary>
        /// Only WD and WCS set defaults and a file path; any other module type leaves
        /// settingFilePath null and sets only Version. WD leaves the advanced-download fields at
        /// the SettingsFileData defaults (false, null and an empty rule list), while WCS sets them
        /// explicitly.
        /// </summary>
        public SettingsFile(ModuleType moduleType)
        {
            this.moduleType = moduleType;

            switch (this.moduleType)
            {
                case ModuleType.WD:
                    // Set WD Defualt Values
                    settingsFileData.Language = defaultLanguageWd;
                    settingsFileData.EnableBackup = defaultEnableBackupWd;
                    settingsFileData.EnableAutoPurge = defaultEnableAutoPurgeWd;
                    settingsFileData.AutoPurgeDays = defaultAutoPurgeDaysWd;

                    // In all-users mode WD uses a shared settings file and a shared backup folder;
                    // otherwise both are per user. The third GetMinozaDataFolderPath argument is
                    // the only difference between the two file paths.
                    if (CommonMethods.GetConfigManagementMode() == ConfigManagementMode.AllUsers)
                    {
                        settingFilePath = Path2.GetMinozaDataFolderPath("ODMSR8\\WD\\Settings", true, true) + "Settings.json";
                        settingsFileData.BackupPath = defaultBackupPathWdAllUsers;
                    }
                    else
                    {
                        settingFilePath = Path2.GetMinozaDataFolderPath("ODMSR8\\WD\\Settings", true, false) + "Settings.json";
                        settingsFileData.BackupPath = defaultBackupPathWdIndividual;
                    }

                    settingsFileData.BackupMode = defaultBackupModeWd;
                    break;
                case ModuleType.WCS:
                    settingsFileData.Language = defaultLanguageWcs;
                    settingsFileData.EnableBackup = defaultEnableBackupWcs;
                    settingsFileData.BackupPath = defaultBackupPathWcs;
                    settingsFileData.EnableAutoPurge = defaultEnableAutoPurgeWcs;
                    settingsFileData.AutoPurgeDays = defaultAutoPurgeDaysWcs;
                    settingsFileData.EnableAdvancedDownload = defaultEnableAdvancedDownload;
                    settingsFileData.EnableAdvancedDownloadSelectPath = defaultEnableAdvancedDownloadSelectPath;
                    settingsFileData.AdvancedDownloadSelectPath = defaultAdvancedDownloadSelectPath;

                    settingFilePath = Path2.GetMinozaDataFolderPath("WCS\\Settings", true, true) + "Settings.json";
                    settingsFileData.BackupMode = defaultBackupModeWcs;
                    break;
            }

            settingsFileData.Version = version;
        }

        /// <summary>
        /// Every property below reads or writes settingsFileData directly; before
        /// GetSettingFileValue they return the constructor defaults, and after it they return the
        /// loaded file's values.
        /// </summary>
        public string Version
        {
            get
            {
                return settingsFileData.Version;
            }
            set
            {
                settingsFileData.Version = value;
            }
        }

        public string Language
        {
            get
            {
                return settingsFileData.Language;
            }
            set
            {
                settingsFileData.Language = value;
            }
        }

        public bool EnableBackup
        {
            get
            {
                return settingsFileData.EnableBackup;
            }
            set
            {
                settingsFileData.EnableBackup = value;
            }
        }

        public BackupMode BackupMode
        {
            get
            {
                return settingsFileData.BackupMode;
            }
            set
            {
                settingsFileData.BackupMode = value;
            }
        }

        public string BackupPath
        {
            get
            {
                return settingsFileData.BackupPath;
            }
            set
            {
                settingsFileData.BackupPath = value;
            }
        }

        public bool EnableAutoPurge
        {
            get
            {
                return settingsFileData.EnableAutoPurge;
            }
            set
            {
                settingsFileData.EnableAutoPurge = value;
            }
        }

        public int AutoPurgeDays
        {
            get
            {
                return settingsFileData.AutoPurgeDays;
            }
            set
            {
                settingsFileData.AutoPurgeDays = value;
            }
        }

        public bool EnableAdvancedDownload
        {
            get
            {
                return settingsFileData.EnableAdvancedDownload;
            }
            set
            {
                settingsFileData.EnableAdvancedDownload = value;
            }
        }

        public bool EnableAdvancedDownloadSelectPath
        {
            get
            {
                return settingsFileData.EnableAdvancedDownloadSelectPath;
            }
            set
            {
                settingsFileData.EnableAdvancedDownloadSelectPath = value;
            }
        }

        public string AdvancedDownloadSelectPath
        {
            get
            {
                return settingsFileData.AdvancedDownloadSelectPath;
            }
            set
            {
                settingsFileData.AdvancedDownloadSelectPath = value;
            }
        }

        public List<RuleData> AdvancedDownloadRuleDataList
        {
            get
            {
                return settingsFileData.AdvancedDownloadRuleDataList;
            }
            set
            {
                settingsFileData.AdvancedDownloadRuleDataList = value;
            }
        }

        /// <summary>
        /// Call after construction and before reading settings. A missing file is first written
        /// from the constructor defaults and then read back. Load errors are swallowed, so with a
        /// bad or unreadable file the object keeps what it held before the step that failed.
        /// </summary>
        public void GetSettingFileValue()
        {
            if (File.Exists(settingFilePath) == false)
            {
                //file is not exist -> create json file.
                CreateSettingFile(settingFilePath);
            }

            try
            {
                //read file.
                LoadSettingFile(settingFilePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any write failure is swallowed; if no file was written, the load that follows fails as
        /// well and the defaults stay in memory.
        /// </summary>
        private void CreateSettingFile(string path)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8))
                {
                    string json = JSONUtility.SerializeJSON(settingsFileData);
                    sw.Write(json);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void LoadSettingFile(string path)
        {
            using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
            {
                string json = sr.ReadToEnd();
                // The deserialized object replaces the defaults entirely, so a value absent from
                // the file does not fall back to the constructor default.
                settingsFileData = JSONUtility.DeserializeJSON<SettingsFileData>(json);
            }

            // Only 1.0.0 files are upgraded, and the upgraded data is written straight back so the
            // next load skips this step. If that write fails, the exception propagates after the
            // in-memory upgrade and GetSettingFileValue swallows it.
            if (string.Equals(settingsFileData.Version, "1.0.0"))
            {
                MigrateToVersion1_1_0(ref settingsFileData);
                WriteSettingsFile();
            }
        }

        /// <summary>
        /// Raises the version and overwrites BackupMode with the module's default, replacing
        /// whatever value the 1.0.0 file produced.
        /// </summary>
        private void MigrateToVersion1_1_0(ref SettingsFileData fileData)
        {
            fileData.Version = version;

            if (moduleType == ModuleType.WD)
            {
                fileData.BackupMode = defaultBackupModeWd;
            }
            else
            {
                fileData.BackupMode = defaultBackupModeWcs;
            }
        }

        /// <summary>
        /// Overwrites the whole file with the current in-memory data; unlike CreateSettingFile,
        /// this lets exceptions reach the caller.
        /// </summary>
        public void WriteSettingsFile()
        {
            using (StreamWriter sw = new StreamWriter(settingFilePath, false, Encoding.UTF8))
            {
                string json = JSONUtility.SerializeJSON(settingsFileData);
                sw.Write(json);
            }
        }

        /// <summary>
        /// Appends to the live list; call WriteSettingsFile to store the change.
        /// </summary>
        public void AddRuleList(RuleData rule)
        {
            settingsFileData.AdvancedDownloadRuleDataList.Add(rule);
        }

        /// <summary>
        /// Replaces the rule at index. An index greater than Count returns silently; otherwise
        /// index must lie within 0..Count-1, because the list indexer throws
        /// ArgumentOutOfRangeException outside that range.
        /// </summary>
        public void ModRuleList(RuleData rule, int index)
        {
            if (settingsFileData.AdvancedDownloadRuleDataList.Count < index)
            {
                return;
            }
            settingsFileData.AdvancedDownloadRuleDataList[index] = rule;
        }


        /// <summary>
        /// Has no range check: RemoveAt throws ArgumentOutOfRangeException for an index outside the
        /// list, and the rules after a removed entry shift down by one.
        /// </summary>
        public void RemoveRuleList(int index)
        {
            settingsFileData.AdvancedDownloadRuleDataList.RemoveAt(index);
        }

        /// <summary>
        /// Swaps the rule with the one before it, moving it toward index 0. index must be at least
        /// 1 and below Count, because an index of 0 leads to index - 1 = -1, which the list indexer
        /// rejects.
        /// </summary>
        public void UpRuleList(int index)
        {
            if (settingsFileData.AdvancedDownloadRuleDataList.Count < index)
            {
                return;
            }
            RuleData rule;
            rule = settingsFileData.AdvancedDownloadRuleDataList[index];
            settingsFileData.AdvancedDownloadRuleDataList[index] = settingsFileData.AdvancedDownloadRuleDataList[index - 1];
            settingsFileData.AdvancedDownloadRuleDataList[index - 1] = rule;
        }

        /// <summary>
        /// Swaps the rule with the one after it and ignores the last or any out-of-range index.
        /// With three rules, index 1 swaps entries 1 and 2, while index 2 returns because 3 &lt;=
        /// 3.
        /// </summary>
        public void DownRuleList(int index)
        {
            if (settingsFileData.AdvancedDownloadRuleDataList.Count <= index + 1)
            {
                return;
            }

            RuleData rule;
            rule = settingsFileData.AdvancedDownloadRuleDataList[index];
            settingsFileData.AdvancedDownloadRuleDataList[index] = settingsFileData.AdvancedDownloadRuleDataList[index + 1];
            settingsFileData.AdvancedDownloadRuleDataList[index + 1] = rule;
        }
    }

    /// <summary>
    /// Plain data holder serialized to and from Settings.json; the DataMember Order values set the
    /// order of members in DataContract serialization.
    /// </summary>
    [DataContract]
    class SettingsFileData
    {
        /// <summary>
        /// backing field for version.
        /// </summary>
        private string version;

        /// <summary>
        /// backing field for language.
        /// </summary>
        private string language;

        /// <summary>
        /// backing field for enablebackup.
        /// </summary>
        private bool enableBackup;

        /// <summary>
        /// backing field for backuppath.
        /// </summary>
        private string backupPath;

        /// <summary>
        /// backing field for enableautopurge.
        /// </summary>
        private bool enableAutoPurge;

        /// <summary>
        /// backing field for autopurgedays
        /// </summary>
        private int autoPurgeDays;

        /// <summary>
        /// backing field for enableadvanceddownload
        /// </summary>
        private bool enableAdvancedDownload;

        /// <summary>
        /// backing field for enableadvanceddownloadselectpath
        /// </summary>
        private bool enableAdvancedDownloadSelectPath;

        /// <summary>
        /// backing field for advanceddownloadselectpath
        /// </summary>
        private string advancedDownloadSelectPath;

        /// <summary>
        /// backing field for advanceddownloadruledatalist
        /// </summary>
        private List<RuleData> advancedDownloadRuleDataList = new List<RuleData>();

        /// <summary>
        /// backing field for backupmode
        /// </summary>
        private BackupMode backupMode;

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        [DataMember(Order = 0)]
        public string Version
        {
            get
            {
                return version;
            }

            set
            {
                version = value;
            }
        }

        /// <summary> 
        /// Gets or sets the language.
        /// </summary> 
        [DataMember(Order = 1)]
        public string Language
        {
            get
            {
                return language;
            }

            set
            {
                language = value;
            }
        }

        /// <summary>
        /// Gets or sets the enabled backup.
        /// </summary>
        [DataMember(Order = 2)]
        public bool EnableBackup
        {
            get
            {
                return enableBackup;
            }

            set
            {
                enableBackup = value;
            }
        }

        /// <summary>
        /// Backup mode at Order 3; for files at version 1.0.0, MigrateToVersion1_1_0 resets this
        /// value.
        /// </summary>
        [DataMember(Order = 3)]
        public BackupMode BackupMode
        {
            get
            {
                return backupMode;
            }

            set
            {
                backupMode = value;
            }
        }


        /// <summary>
        /// Gets or sets the backup path.
        /// </summary>
        [DataMember(Order = 4)]
        public string BackupPath
        {
            get
            {
                return backupPath;
            }

            set
            {
                backupPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the enabled auto purge.
        /// </summary>
        [DataMember(Order = 5)]
        public bool EnableAutoPurge
        {
            get
            {
                return enableAutoPurge;
            }

            set
            {
                enableAutoPurge = value;
            }
        }

        /// <summary>
        /// Gets or sets the auto purge days.
        /// </summary>
        [DataMember(Order = 6)]
        public int AutoPurgeDays
        {
            get
            {
                return autoPurgeDays;
            }

            set
            {
                autoPurgeDays = value;
            }
        }

        /// <summary>
        /// Gets or sets the enable advanced download.
        /// </summary>
        [DataMember(Order = 7)]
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

        /// <summary>
        /// Gets or sets the enable advanced download select path.
        /// </summary>
        [DataMember(Order = 8)]
        public bool EnableAdvancedDownloadSelectPath
        {
            get
            {
                return enableAdvancedDownloadSelectPath;
            }

            set
            {
                enableAdvancedDownloadSelectPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the advanced download select path.
        /// </summary>
        [DataMember(Order = 9)]
        public string AdvancedDownloadSelectPath
        {
            get
            {
                return advancedDownloadSelectPath;
            }

            set
            {
                advancedDownloadSelectPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the advanced download rule data list.
        /// </summary>
        [DataMember(Order = 10)]
        public List<RuleData> AdvancedDownloadRuleDataList
        {
            get
            {
                // Returns the live list, so edits made through it change the settings directly,
                // unlike the setter, which copies.
                return advancedDownloadRuleDataList;
            }

            set
            {
                // Stores a copy, so later changes to the caller's list do not affect the settings;
                // a null value makes the List constructor throw ArgumentNullException.
                this.advancedDownloadRuleDataList = new List<RuleData>(value);
            }
        }
    }
}
