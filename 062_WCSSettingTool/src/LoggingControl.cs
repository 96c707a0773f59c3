/*
 * Shows and edits the logging settings kept as values under one local-machine registry key.
 * Construction reads the enable flag, output folder and level. For any value that comes back as
 * its missing-value sentinel, it writes a default back, then shows the flag and folder. Edits stay
 * only in the controls until LogSetting_Save writes the flag and folder; the level is loaded but
 * neither shown nor saved. The folder can be changed only through the folder dialog, as the text
 * box is read-only.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.Resource.GUIResource;


namespace WCSSettingTool
{
    public partial class LoggingControl : UserControl
    {
        //Log Setting
        private const string REG_KEY_WCS_LOG_SETTINGS = @"Software\Minoza\WirelessCommunicationService\Logging";
        private const string REG_NAME_LOG_ENABLE = "EnableLogging";
        private const string REG_NAME_LOG_OUTPUTPATH = "OutputPath";
        private const string REG_NAME_LOG_LEVEL = "Level";

        /// <summary>
        /// Passed as the read default so a missing value can be told apart from a stored 0 or 1; a
        /// stored 2 is treated the same as missing.
        /// </summary>
        private const int REG_NOTHING_LOG_ENABLE = 2;
        private const int REG_DEFAULT_LOG_ENABLE = 0;
        /// <summary>
        /// Computed for each instance from the data-folder helper; written to the registry only
        /// when no path is stored.
        /// </summary>
        private String REG_DEFAULT_LOG_PATH = Minoza.Audio.WCSCore.Util.Path2.GetMinozaDataFolderPath("WCS\\Log", true, true);
        private const int REG_DEFAULT_LOG_LEVEL = 4;
        private const int REG_NOTHING_LOG_LEVEL = 6;

        private int enableLog;
        private String logPath;
        private int enableLevel;

        public LoggingControl()
        {
            InitializeComponent();

            // Fixed English captions stay until SetStringData replaces them with Glossary strings.
            downloadLogGroupBox.Text = "Logging";
            downloadLogCheckBox.Text = "Enable Log";
            locationLabel.Text = "Path:";
            referenceButton.Text = "...";

            //Setting Log Level & OutputPath
            this.LogSetting_Load();

            // Runs after loading so the path controls match the loaded flag, even when setting
            // Checked raised no CheckedChanged, as happens for a loaded 0.
            this.ChangeLogSubControlEnabled();
        }

        private void LogSetting_Load()
        {
            this.enableLog = RegistryAccessor<int>.GetRegistryValue( RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                                     LoggingControl.REG_NAME_LOG_ENABLE, LoggingControl.REG_NOTHING_LOG_ENABLE );
            if (this.enableLog == LoggingControl.REG_NOTHING_LOG_ENABLE)
            {
                RegistryAccessor<int>.SetRegistryValue(RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                     LoggingControl.REG_NAME_LOG_ENABLE, LoggingControl.REG_DEFAULT_LOG_ENABLE);
                this.enableLog = LoggingControl.REG_DEFAULT_LOG_ENABLE;
            }

            this.logPath = RegistryAccessor<String>.GetRegistryValue(RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                                     LoggingControl.REG_NAME_LOG_OUTPUTPATH, string.Empty);
            // An empty string, whether absent or actually stored, is replaced by the default
            // folder both in the registry and here.
            if (this.logPath == string.Empty)
            {
                RegistryAccessor<String>.SetRegistryValue(RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                          LoggingControl.REG_NAME_LOG_OUTPUTPATH, this.REG_DEFAULT_LOG_PATH);
                this.logPath = this.REG_DEFAULT_LOG_PATH;
            }

            this.enableLevel = RegistryAccessor<int>.GetRegistryValue(RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                                      LoggingControl.REG_NAME_LOG_LEVEL, LoggingControl.REG_NOTHING_LOG_LEVEL);
            if (this.enableLevel == LoggingControl.REG_NOTHING_LOG_LEVEL)
            {
                RegistryAccessor<int>.SetRegistryValue(RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                     LoggingControl.REG_NAME_LOG_LEVEL, LoggingControl.REG_DEFAULT_LOG_LEVEL);
                this.enableLevel = LoggingControl.REG_DEFAULT_LOG_LEVEL;
            }

            // Convert.ToBoolean maps 0 to false and any other number to true, so a stored 1 checks
            // the box.
            this.downloadLogCheckBox.Checked = Convert.ToBoolean(this.enableLog);
            this.locationTextBox.Text = this.logPath;
        }

        /// <summary>
        /// The owner must call this to persist edits. It writes only the flag and path, so the
        /// level keeps whatever value is in the registry.
        /// </summary>
        internal void LogSetting_Save()
        {
            // Convert.ToInt32 turns the checkbox into 1 when checked and 0 when not.
            RegistryAccessor<int>.SetRegistryValue(RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                  LoggingControl.REG_NAME_LOG_ENABLE, System.Convert.ToInt32(this.downloadLogCheckBox.Checked ));

            RegistryAccessor<String>.SetRegistryValue(RegType.LOCAL_MACHINE, LoggingControl.REG_KEY_WCS_LOG_SETTINGS,
                                                     LoggingControl.REG_NAME_LOG_OUTPUTPATH, this.locationTextBox.Text );
        }

        public void SetStringData()
        {
            this.downloadLogGroupBox.Text = Glossary.GetString(1016);
            this.downloadLogCheckBox.Text = Glossary.GetString(1039);
            this.locationLabel.Text = Glossary.GetString(1021);
            this.referenceButton.Text = Glossary.GetString(1053);
        }

        /// <summary>
        /// The path label, box and button can be used only while logging is checked.
        /// </summary>
        private void ChangeLogSubControlEnabled()
        {
            this.locationLabel.Enabled = this.downloadLogCheckBox.Checked;
            this.locationTextBox.Enabled = this.downloadLogCheckBox.Checked;
            this.referenceButton.Enabled = this.downloadLogCheckBox.Checked;
        }

        private void downloadLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.ChangeLogSubControlEnabled();
            }
            catch
            {
            }
        }

        private void referenceButton_Click(object sender, EventArgs e)
        {
            string path = string.Empty;

            try
            {
                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    folderBrowserDialog.SelectedPath = this.locationTextBox.Text;

                    // Cancel leaves the current path; either way the dialog is disposed on leaving
                    // the using block.
                    if (DialogResult.OK != folderBrowserDialog.ShowDialog())
                    {
                        return;
                    }

                    path = folderBrowserDialog.SelectedPath;
                }
            }
            catch
            {
                return;
            }

            try
            {
                // Only the text box changes here; the registry gets the new folder only when
                // LogSetting_Save runs.
                this.locationTextBox.Text = path;
            }
            catch
            {
            }
        }
    }
}
