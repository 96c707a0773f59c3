using Minoza.Audio.WCSCore.Settings;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// The store of the settings the core runs with. Initialize and Reinitialize take the values
    /// from the host's settings; until then ModuleType is Undefine. In SyncDorvetro mode the backup
    /// path is the backup folder of the DORVETRO profile.
    /// </summary>
    public sealed class SettingsManager
    {
        private static readonly SettingsManager SingleInstance = new SettingsManager();

        private SettingsManager()
        {
        }

        public static SettingsManager Instance
        {
            get { return SingleInstance; }
        }

        /// <summary>
        /// The host's settings object, handed on to each command.
        /// </summary>
        public IWCSSettings Settings { get; private set; }

        public ModuleType ModuleType { get; private set; } = ModuleType.Undefine;

        public uint PortNo { get; private set; }

        public uint KillServiceTimeoutMS { get; private set; }

        public int WokerThreadsNum { get; private set; }

        public string BackupPath { get; private set; }

        public BackupMode BackupMode { get; private set; }

        public int BackupDays { get; private set; }

        public bool EnableAutoPurge { get; private set; }

        public void Initialize(IWCSSettings settings)
        {
            Settings = settings;
            ModuleType = settings.ModuleType;
            PortNo = settings.PortNo;
            KillServiceTimeoutMS = settings.KillServiceTimeoutMS;
            WokerThreadsNum = settings.WokerThreadsNum;
            BackupMode = settings.BackupMode;
            BackupDays = settings.BackupDays;
            EnableAutoPurge = settings.AutoPurgeFlag;

            if (BackupMode == BackupMode.SyncDorvetro)
            {
                DorvetroSettings.Initialize();
                BackupPath = DorvetroSettings.LoadBackupFolderPath();
            }
            else
            {
                BackupPath = settings.BackupPath;
            }
        }

        public void Reinitialize(IWCSSettings settings)
        {
            Initialize(settings);
        }
    }
}
