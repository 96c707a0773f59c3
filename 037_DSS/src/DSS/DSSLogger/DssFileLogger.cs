using Minoza.Audio.WCSLogger;

namespace DSS.DSSLogger
{
    /// <summary>
    /// The file logger of the DSS and SOLLATRA names: the logger of Minoza.Audio.WCSLogger, with
    /// its settings read where LogRegistry says, the diagnosis of DSS.DSSLogger.Diagnosis, and
    /// the settings followed while the process runs.
    /// </summary>
    internal class DssFileLogger : DssFileLoggerImpl, IDssLog, SOLLATRA.SOLLATRALogger.ISollatraLog
    {
        private ComponentType component;
        private LogRegistry registry;
        private LoggingSettingChangeReceiver receivers;

        internal DssFileLogger(ComponentType component, LogRegistry registry)
            : base(Minoza.Audio.WCSLogger.ComponentType.Unknown, new DssLoggerSetting(registry))
        {
            this.component = component;
            this.registry = registry;
            registry.regChange += OnSettingChanged;
        }

        /// <summary>
        /// The header names a WCS product and version; the DSS logs have none.
        /// </summary>
        internal override void OutputHeader()
        {
        }

        internal override void OutputInformation()
        {
            if (Setting.EnableLogging)
            {
                Diagnosis.DSSDiagnosis.Diagnosis(component, FileWriter);
            }
            base.OutputInformation();
        }

        public void AddSettingChangeReceiver(LoggingSettingChangeReceiver receiver)
        {
            receivers += receiver;
        }

        /// <summary>
        /// LogRegistry has loaded the changed settings: the levels are taken over, the file is
        /// opened where the settings now name it, and the receivers are told.
        /// </summary>
        private void OnSettingChanged()
        {
            Setting.SetRegistryInfo(registry);
            if (Setting.EnableLogging)
            {
                FileWriter = new FileWriter(Setting.OutputFileName);
            }
            if (receivers != null)
            {
                receivers(Setting.EnableLogging);
            }
        }
    }
}
