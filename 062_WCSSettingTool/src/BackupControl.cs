/*
 * Binds the backup part of a settings object to the controls in the group box. The constructor
 * loads the enable flag, folder path, auto-purge flag and day count into the controls. After that,
 * each change handler writes its control's value straight back into settingsFile, so there is no
 * separate save step here. SetEnableControl lets the path controls be used only while backup is
 * enabled, and the day controls only while both backup and auto-purge are checked. The folder path
 * can change only through the folder dialog, since the text box is read-only.
 */
using System;
using System.Windows.Forms;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.Resource.GUIResource;


namespace WCSSettingTool
{
    /// <summary>
    /// Edits the download backup settings.
    /// </summary>
    public partial class BackupControl : UserControl
    {
        private SettingsFile settingsFile =null;
        /// <summary>
        /// Records the path as loaded; later edits change settingsFile.BackupPath but leave this
        /// field as it was.
        /// </summary>
        internal String initBackupPath;

        public BackupControl(ref SettingsFile settingsFile)
        {
            this.settingsFile = settingsFile;

            InitializeComponent();

            // Runs before values are loaded so the dependent controls match the unchecked
            // defaults; the checkbox handlers run it again only if loading actually changes a box.
            SetEnableControl();
            SetControlValue();
        }
        
        #region Public Function
        public void SetStringData()
        {
            DownloadBackupGroupBox.Text = Glossary.GetString(1013);
            EnableBackupCheckBox.Text = Glossary.GetString(1022);
            BackupFolderPathLabel.Text = Glossary.GetString(1021);
            EnableAutoPurgeCheckBox.Text = Glossary.GetString(1023);
            AutoPargeDaysLabel.Text = Glossary.GetString(1024);
        }
        #endregion

        #region Privat Function
        private void SetEnableControl()
        {
            this.BackupFolderPathLabel.Enabled = this.EnableBackupCheckBox.Checked;
            this.BackupPathTextBox.Enabled = this.EnableBackupCheckBox.Checked;
            this.DownloadBackupFolderRefButton.Enabled = this.EnableBackupCheckBox.Checked;
            this.EnableAutoPurgeCheckBox.Enabled = this.EnableBackupCheckBox.Checked;
            // The day controls need both boxes. With backup on and auto-purge off they are
            // disabled, and when backup is off auto-purge itself is greyed out too.
            this.AutoPurgeDaysNumericUpDown.Enabled = this.EnableBackupCheckBox.Checked & this.EnableAutoPurgeCheckBox.Checked;
            this.AutoPargeDaysLabel.Enabled = this.EnableBackupCheckBox.Checked & this.EnableAutoPurgeCheckBox.Checked;
            this.AutoPargeRangeLabel.Enabled = this.EnableBackupCheckBox.Checked & this.EnableAutoPurgeCheckBox.Checked;
        }

        private void SetControlValue()
        {
            // Each assignment here can raise the matching change handler, which writes the same
            // value back to settingsFile and, for the checkboxes, refreshes the enabled states.
            this.EnableBackupCheckBox.Checked = this.settingsFile.EnableBackup;
            this.BackupPathTextBox.Text = this.settingsFile.BackupPath;
            this.initBackupPath = this.settingsFile.BackupPath;
            this.EnableAutoPurgeCheckBox.Checked = this.settingsFile.EnableAutoPurge;
            // The loaded day count must lie within the control's range of 1 to 365, or
            // NumericUpDown throws ArgumentOutOfRangeException.
            this.AutoPurgeDaysNumericUpDown.Value = this.settingsFile.AutoPurgeDays;
        }
        #endregion

        #region Event Function
        private void EnableBackupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEnableControl();
            this.settingsFile.EnableBackup = this.EnableBackupCheckBox.Checked;
        }

        private void BackupPathTextBox_TextChanged(object sender, EventArgs e)
        {
            this.settingsFile.BackupPath = this.BackupPathTextBox.Text;
        }

        private void EnableAutoPurgeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEnableControl();
            this.settingsFile.EnableAutoPurge = this.EnableAutoPurgeCheckBox.Checked;
        }

        private void AutoPurgeDaysNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The control has no fraction digits set, so the cast is exact: a value of 30 becomes
            // 30.
            this.settingsFile.AutoPurgeDays = (int)this.AutoPurgeDaysNumericUpDown.Value;
        }

        private void DownloadBackupFolderRefButton_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.BackupPathTextBox.Text;

            // Only OK applies the chosen folder; on cancel the path and settings stay unchanged.
            // Setting Text below also raises TextChanged, which writes the same path.
            if (DialogResult.OK == this.folderBrowserDialog1.ShowDialog())
            {
                this.BackupPathTextBox.Text = this.folderBrowserDialog1.SelectedPath;
                this.settingsFile.BackupPath = this.folderBrowserDialog1.SelectedPath;
                this.BackupPathTextBox.ReadOnly = true;
            }
            else
            {
                this.BackupPathTextBox.ReadOnly = true;
            }
        }
        #endregion
    }
}
