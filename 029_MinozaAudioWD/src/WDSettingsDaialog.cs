/*
 * A modal WinForms dialog for the downloader's language and backup options. ShowSettings saves the
 * caller's menu items, loads the settings file into the controls through SetControls, and shows
 * the dialog. Each control's event handler copies its change into settingsFile as the change
 * happens. Only on OK is the file written and the values copied into the WDSettings object, which
 * is then handed to WCSCore.ReinitializeSettings. A language change works differently: it writes a
 * second SettingsFile at once, reloads the glossary and relabels the dialog and four menu items,
 * so it lasts even if the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Minoza.Audio.WCSCore;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WD.Settings;

namespace Minoza.Audio.WD;

public class WDSettingsDaialog : Form
{
    /// <summary>
    /// Gathers edits made in the dialog and is written only when OK is chosen.
    /// </summary>
    private SettingsFile settingsFile;

    /// <summary>
    /// Written immediately whenever the language selection changes, separately from settingsFile.
    /// </summary>
    private SettingsFile languageSettingsFile;

    /// <summary>
    /// Maps each language's display name to its ID; SetComboBox rebuilds it.
    /// </summary>
    private Dictionary<string, string> languageTable = new Dictionary<string, string>();

    /// <summary>
    /// Replaced in ShowSettings by the caller's list. The language handler writes indexes 0 to 3,
    /// so the list needs at least four items.
    /// </summary>
    private List<ToolStripMenuItem> contextInstance = new List<ToolStripMenuItem>();

    private string initBackupPath;

    private IContainer components;

    private GroupBox DownloadBackupGroupBox;

    private CheckBox EnableBackupCheckBox;

    private Button DownloadBackupFolderRefButton;

    private TextBox BackupPathTextBox;

    private Label BackupFolderPathLabel;

    private CheckBox EnableAutoPurgeCheckBox;

    private NumericUpDown AutoPurgeDaysNumericUpDown;

    private Button OkButton;

    private Button CancelBtn;

    private FolderBrowserDialog folderBrowserDialog1;

    private Label AutoPurgeDaysLabel;

    private GroupBox languageGroupBox;

    private ComboBox languageComboBox;

    private Label languageInfoLabel;

    private Label AutoPurgeRangeLabel;

    private RadioButton radioButton_BackupModeIndividual;

    public RadioButton radioButton_BackupModeSyncDorvetro;

    public WDSettingsDaialog()
    {
        InitializeComponent();
        Icon = Resource.GUIResource.Properties.Resources.WD;
    }

    private void SetControls()
    {
        // Both objects are created and read again on each call, so edits left unsaved from an
        // earlier showing are discarded.
        settingsFile = new SettingsFile(ModuleType.WD);
        settingsFile.GetSettingFileValue();
        languageSettingsFile = new SettingsFile(ModuleType.WD);
        languageSettingsFile.GetSettingFileValue();
        EnableBackupCheckBox.Checked = settingsFile.EnableBackup;
        // Any mode other than Individual is shown as SyncDorvetro.
        if (settingsFile.BackupMode == BackupMode.Individual)
        {
            radioButton_BackupModeIndividual.Checked = true;
        }
        else
        {
            radioButton_BackupModeSyncDorvetro.Checked = true;
        }
        BackupPathTextBox.Text = settingsFile.BackupPath;
        initBackupPath = settingsFile.BackupPath;
        EnableAutoPurgeCheckBox.Checked = settingsFile.EnableAutoPurge;
        // The control's range is 1 to 365, so a stored AutoPurgeDays outside that range makes this
        // assignment throw.
        AutoPurgeDaysNumericUpDown.Value = settingsFile.AutoPurgeDays;
        // Called explicitly because CheckedChanged fires only when a value actually changes, so
        // states that stay the same would not refresh the enabled controls.
        UpdateStateBackupGroupControls();
        // Setting SelectedIndex here raises languageComboBox_SelectedIndexChanged. Merely opening
        // the dialog therefore writes the language file and relabels the dialog and the menu
        // items.
        SetComboBox();
    }

    /// <summary>
    /// The group follows Enable Backup. The path controls and the auto-purge checkbox need
    /// Individual mode, and the days controls need Individual mode plus auto-purge. Example:
    /// Individual with auto-purge off enables the path but disables the days. EnableBackupCheckBox
    /// sits on the form, not in the group, so it stays usable.
    /// </summary>
    private void UpdateStateBackupGroupControls()
    {
        DownloadBackupGroupBox.Enabled = EnableBackupCheckBox.Checked;
        BackupFolderPathLabel.Enabled = radioButton_BackupModeIndividual.Checked;
        BackupPathTextBox.Enabled = radioButton_BackupModeIndividual.Checked;
        DownloadBackupFolderRefButton.Enabled = radioButton_BackupModeIndividual.Checked;
        EnableAutoPurgeCheckBox.Enabled = radioButton_BackupModeIndividual.Checked;
        bool enabled = radioButton_BackupModeIndividual.Checked && EnableAutoPurgeCheckBox.Checked;
        AutoPurgeDaysNumericUpDown.Enabled = enabled;
        AutoPurgeDaysLabel.Enabled = enabled;
        AutoPurgeRangeLabel.Enabled = enabled;
    }

    private void SetComboBox()
    {
        // Both are cleared so repeated calls do not duplicate entries, and the designer's fixed
        // items are replaced. Dictionary.Add throws if two languages share a Name.
        languageComboBox.Items.Clear();
        languageTable.Clear();
        List<Resource.GUIResource.LanguageXML> languageList = Resource.GUIResource.Glossary.GetLanguageList();
        int itemIndex = 0;
        foreach (Resource.GUIResource.LanguageXML item in languageList)
        {
            languageComboBox.Items.Add(item.Name);
            languageTable.Add(item.Name, item.ID);
            // If no ID matches, no item is selected and SelectedIndex stays -1.
            if (settingsFile.Language == item.ID)
            {
                languageComboBox.SelectedIndex = itemIndex;
            }
            itemIndex++;
        }
    }

    private void SetStringData()
    {
        Text = Resource.GUIResource.Glossary.GetString(1001);
        languageInfoLabel.Text = string.Format(Resource.GUIResource.Glossary.GetString(1046), Resource.GUIResource.Glossary.GetString(1041));
        languageGroupBox.Text = Resource.GUIResource.Glossary.GetString(1045);
        EnableBackupCheckBox.Text = Resource.GUIResource.Glossary.GetString(1022);
        BackupFolderPathLabel.Text = Resource.GUIResource.Glossary.GetString(1021);
        DownloadBackupFolderRefButton.Text = Resource.GUIResource.Glossary.GetString(1053);
        EnableAutoPurgeCheckBox.Text = Resource.GUIResource.Glossary.GetString(1023);
        AutoPurgeDaysLabel.Text = Resource.GUIResource.Glossary.GetString(1024);
        OkButton.Text = Resource.GUIResource.Glossary.GetString(1017);
        CancelBtn.Text = Resource.GUIResource.Glossary.GetString(1018);
        radioButton_BackupModeIndividual.Text = Resource.GUIResource.Glossary.GetString(1069);
        radioButton_BackupModeSyncDorvetro.Text = Resource.GUIResource.Glossary.GetString(1068);
    }

    private void DownloadBackupFolderRefButton_Click(object sender, EventArgs e)
    {
        // The box is writable only while the browser is open and is locked again on both outcomes,
        // so the path changes only by picking a folder.
        BackupPathTextBox.ReadOnly = false;
        folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
        folderBrowserDialog1.SelectedPath = BackupPathTextBox.Text;
        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
            BackupPathTextBox.Text = folderBrowserDialog1.SelectedPath;
            settingsFile.BackupPath = folderBrowserDialog1.SelectedPath;
            BackupPathTextBox.ReadOnly = true;
        }
        else
        {
            BackupPathTextBox.ReadOnly = true;
        }
    }

    /// <summary>
    /// Changes reach the settings object and WCSCore only when the result is OK; on Cancel, the
    /// edits in settingsFile are dropped.
    /// </summary>
    public void ShowSettings(ref WDSettings settings, WCSCore.WCSCore wcsCore, ref List<ToolStripMenuItem> context)
    {
        contextInstance = context;
        SetControls();
        if (ShowDialog() == DialogResult.OK)
        {
            settings.Language = settingsFile.Language;
            // The file is written before the values are copied into settings, and all copies
            // finish before ReinitializeSettings receives them.
            settingsFile.WriteSettingsFile();
            settings.BackupFlag = settingsFile.EnableBackup;
            settings.BackupMode = settingsFile.BackupMode;
            settings.BackupPath = settingsFile.BackupPath;
            settings.AutoPurgeFlag = settingsFile.EnableAutoPurge;
            settings.BackupDays = settingsFile.AutoPurgeDays;
            wcsCore.ReinitializeSettings(settings);
        }
    }

    private void DownloadBackupCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateStateBackupGroupControls();
        settingsFile.EnableBackup = EnableBackupCheckBox.Checked;
    }

    private void DownloadBackupAutoPurgeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        // The control's 1 to 365 range keeps this cast within int.
        settingsFile.AutoPurgeDays = (int)AutoPurgeDaysNumericUpDown.Value;
    }

    private void DownloadBackupAutoPurgeCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateStateBackupGroupControls();
        settingsFile.EnableAutoPurge = EnableAutoPurgeCheckBox.Checked;
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        // Setting DialogResult closes the modal dialog. CancelBtn is also the form's CancelButton,
        // so Esc closes it with Cancel.
        DialogResult = DialogResult.OK;
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string languageName = (string)((ComboBox)sender).SelectedItem;
        foreach (KeyValuePair<string, string> item in languageTable)
        {
            if (item.Key == languageName)
            {
                settingsFile.Language = item.Value;
                languageSettingsFile.Language = item.Value;
                languageSettingsFile.WriteSettingsFile();
                // The glossary is reinitialized before SetStringData, so the labels take the newly
                // chosen language.
                Resource.GUIResource.Glossary.Initialize("app", item.Value);
                SetStringData();
                // contextInstance has already been set by ShowSettings before SetControls reaches
                // this code.
                contextInstance[0].Text = Resource.GUIResource.Glossary.GetString(1044);
                contextInstance[1].Text = Resource.GUIResource.Glossary.GetString(1058);
                contextInstance[2].Text = Resource.GUIResource.Glossary.GetString(1010);
                contextInstance[3].Text = Resource.GUIResource.Glossary.GetString(1049);
                break;
            }
        }
    }

    private void radioButton_BackupModeSyncDorvetro_CheckedChanged(object sender, EventArgs e)
    {
        // Sets the mode whenever this button's Checked changes, then refreshes which backup
        // controls are enabled.
        settingsFile.BackupMode = BackupMode.SyncDorvetro;
        UpdateStateBackupGroupControls();
    }

    private void radioButton_BackupModeIndividual_CheckedChanged(object sender, EventArgs e)
    {
        settingsFile.BackupMode = BackupMode.Individual;
        UpdateStateBackupGroupControls();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.DownloadBackupGroupBox = new System.Windows.Forms.GroupBox();
            this.radioButton_BackupModeIndividual = new System.Windows.Forms.RadioButton();
            this.radioButton_BackupModeSyncDorvetro = new System.Windows.Forms.RadioButton();
            this.AutoPurgeDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.EnableAutoPurgeCheckBox = new System.Windows.Forms.CheckBox();
            this.DownloadBackupFolderRefButton = new System.Windows.Forms.Button();
            this.BackupPathTextBox = new System.Windows.Forms.TextBox();
            this.AutoPurgeDaysLabel = new System.Windows.Forms.Label();
            this.AutoPurgeRangeLabel = new System.Windows.Forms.Label();
            this.BackupFolderPathLabel = new System.Windows.Forms.Label();
            this.EnableBackupCheckBox = new System.Windows.Forms.CheckBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.languageGroupBox = new System.Windows.Forms.GroupBox();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.languageInfoLabel = new System.Windows.Forms.Label();
            this.DownloadBackupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoPurgeDaysNumericUpDown)).BeginInit();
            this.languageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // DownloadBackupGroupBox
            this.DownloadBackupGroupBox.Controls.Add(this.radioButton_BackupModeIndividual);
            this.DownloadBackupGroupBox.Controls.Add(this.radioButton_BackupModeSyncDorvetro);
            this.DownloadBackupGroupBox.Controls.Add(this.AutoPurgeDaysNumericUpDown);
            this.DownloadBackupGroupBox.Controls.Add(this.EnableAutoPurgeCheckBox);
            this.DownloadBackupGroupBox.Controls.Add(this.DownloadBackupFolderRefButton);
            this.DownloadBackupGroupBox.Controls.Add(this.BackupPathTextBox);
            this.DownloadBackupGroupBox.Controls.Add(this.AutoPurgeDaysLabel);
            this.DownloadBackupGroupBox.Controls.Add(this.AutoPurgeRangeLabel);
            this.DownloadBackupGroupBox.Controls.Add(this.BackupFolderPathLabel);
            this.DownloadBackupGroupBox.Location = new System.Drawing.Point(10, 112);
            this.DownloadBackupGroupBox.Name = "DownloadBackupGroupBox";
            this.DownloadBackupGroupBox.Size = new System.Drawing.Size(460, 171);
            this.DownloadBackupGroupBox.TabIndex = 1;
            this.DownloadBackupGroupBox.TabStop = false;
            // radioButton_BackupModeIndividual
            this.radioButton_BackupModeIndividual.Location = new System.Drawing.Point(19, 54);
            this.radioButton_BackupModeIndividual.Name = "radioButton_BackupModeSelf";
            this.radioButton_BackupModeIndividual.Size = new System.Drawing.Size(429, 24);
            this.radioButton_BackupModeIndividual.TabIndex = 9;
            this.radioButton_BackupModeIndividual.TabStop = true;
            this.radioButton_BackupModeIndividual.Text = "日付毎のフォルダで管理する";
            this.radioButton_BackupModeIndividual.UseVisualStyleBackColor = true;
            this.radioButton_BackupModeIndividual.CheckedChanged += new System.EventHandler(this.radioButton_BackupModeIndividual_CheckedChanged);
            // radioButton_BackupModeSyncDorvetro
            this.radioButton_BackupModeSyncDorvetro.Location = new System.Drawing.Point(19, 28);
            this.radioButton_BackupModeSyncDorvetro.Name = "radioButton_BackupModeSyncDorvetro";
            this.radioButton_BackupModeSyncDorvetro.Size = new System.Drawing.Size(429, 24);
            this.radioButton_BackupModeSyncDorvetro.TabIndex = 8;
            this.radioButton_BackupModeSyncDorvetro.TabStop = true;
            this.radioButton_BackupModeSyncDorvetro.Text = "ODMSのBackupフォルダと連動する";
            this.radioButton_BackupModeSyncDorvetro.UseVisualStyleBackColor = true;
            this.radioButton_BackupModeSyncDorvetro.CheckedChanged += new System.EventHandler(this.radioButton_BackupModeSyncDorvetro_CheckedChanged);
            // AutoPurgeDaysNumericUpDown
            this.AutoPurgeDaysNumericUpDown.Location = new System.Drawing.Point(69, 138);
            this.AutoPurgeDaysNumericUpDown.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.AutoPurgeDaysNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AutoPurgeDaysNumericUpDown.Name = "AutoPurgeDaysNumericUpDown";
            this.AutoPurgeDaysNumericUpDown.ReadOnly = true;
            this.AutoPurgeDaysNumericUpDown.Size = new System.Drawing.Size(49, 19);
            this.AutoPurgeDaysNumericUpDown.TabIndex = 5;
            this.AutoPurgeDaysNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.AutoPurgeDaysNumericUpDown.ValueChanged += new System.EventHandler(this.DownloadBackupAutoPurgeNumericUpDown_ValueChanged);
            // EnableAutoPurgeCheckBox
            this.EnableAutoPurgeCheckBox.AutoSize = true;
            this.EnableAutoPurgeCheckBox.Location = new System.Drawing.Point(37, 113);
            this.EnableAutoPurgeCheckBox.Name = "EnableAutoPurgeCheckBox";
            this.EnableAutoPurgeCheckBox.Size = new System.Drawing.Size(81, 16);
            this.EnableAutoPurgeCheckBox.TabIndex = 4;
            this.EnableAutoPurgeCheckBox.Text = "Auto Purge";
            this.EnableAutoPurgeCheckBox.UseVisualStyleBackColor = true;
            this.EnableAutoPurgeCheckBox.CheckedChanged += new System.EventHandler(this.DownloadBackupAutoPurgeCheckBox_CheckedChanged);
            // DownloadBackupFolderRefButton
            this.DownloadBackupFolderRefButton.Location = new System.Drawing.Point(419, 82);
            this.DownloadBackupFolderRefButton.Name = "DownloadBackupFolderRefButton";
            this.DownloadBackupFolderRefButton.Size = new System.Drawing.Size(29, 22);
            this.DownloadBackupFolderRefButton.TabIndex = 3;
            this.DownloadBackupFolderRefButton.Text = "...";
            this.DownloadBackupFolderRefButton.UseVisualStyleBackColor = true;
            this.DownloadBackupFolderRefButton.Click += new System.EventHandler(this.DownloadBackupFolderRefButton_Click);
            // BackupPathTextBox
            this.BackupPathTextBox.Location = new System.Drawing.Point(92, 84);
            this.BackupPathTextBox.Name = "BackupPathTextBox";
            this.BackupPathTextBox.ReadOnly = true;
            this.BackupPathTextBox.Size = new System.Drawing.Size(310, 19);
            this.BackupPathTextBox.TabIndex = 2;
            // AutoPurgeDaysLabel
            this.AutoPurgeDaysLabel.AutoSize = true;
            this.AutoPurgeDaysLabel.Location = new System.Drawing.Point(124, 140);
            this.AutoPurgeDaysLabel.Name = "AutoPargeDaysLabel";
            this.AutoPurgeDaysLabel.Size = new System.Drawing.Size(39, 12);
            this.AutoPurgeDaysLabel.TabIndex = 6;
            this.AutoPurgeDaysLabel.Text = "Day(s)";
            // AutoPurgeRangeLabel
            this.AutoPurgeRangeLabel.AutoSize = true;
            this.AutoPurgeRangeLabel.Location = new System.Drawing.Point(177, 140);
            this.AutoPurgeRangeLabel.Name = "AutoPargeRangeLabel";
            this.AutoPurgeRangeLabel.Size = new System.Drawing.Size(43, 12);
            this.AutoPurgeRangeLabel.TabIndex = 7;
            this.AutoPurgeRangeLabel.Text = "(1-365)";
            // BackupFolderPathLabel
            this.BackupFolderPathLabel.AutoSize = true;
            this.BackupFolderPathLabel.Location = new System.Drawing.Point(37, 88);
            this.BackupFolderPathLabel.Name = "BackupFolderPathLabel";
            this.BackupFolderPathLabel.Size = new System.Drawing.Size(34, 12);
            this.BackupFolderPathLabel.TabIndex = 1;
            this.BackupFolderPathLabel.Text = "Path：";
            // EnableBackupCheckBox
            this.EnableBackupCheckBox.AutoSize = true;
            this.EnableBackupCheckBox.Location = new System.Drawing.Point(16, 112);
            this.EnableBackupCheckBox.Name = "EnableBackupCheckBox";
            this.EnableBackupCheckBox.Size = new System.Drawing.Size(100, 16);
            this.EnableBackupCheckBox.TabIndex = 0;
            this.EnableBackupCheckBox.Text = "Enable Backup";
            this.EnableBackupCheckBox.UseVisualStyleBackColor = true;
            this.EnableBackupCheckBox.CheckedChanged += new System.EventHandler(this.DownloadBackupCheckBox_CheckedChanged);
            // OkButton
            this.OkButton.Location = new System.Drawing.Point(284, 289);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(90, 28);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // CancelBtn
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(380, 289);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(90, 28);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelButton_Click);
            // languageGroupBox
            this.languageGroupBox.Controls.Add(this.languageComboBox);
            this.languageGroupBox.Controls.Add(this.languageInfoLabel);
            this.languageGroupBox.Location = new System.Drawing.Point(10, 9);
            this.languageGroupBox.Name = "languageGroupBox";
            this.languageGroupBox.Size = new System.Drawing.Size(460, 83);
            this.languageGroupBox.TabIndex = 0;
            this.languageGroupBox.TabStop = false;
            this.languageGroupBox.Text = "Language Selection";
            // languageComboBox
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Items.AddRange(new object[] {
            "English",
            "Français",
            "Deutsch",
            "Русский",
            "Español",
            "Svenska",
            "Česky"});
            this.languageComboBox.Location = new System.Drawing.Point(24, 47);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(121, 20);
            this.languageComboBox.TabIndex = 1;
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
            // languageInfoLabel
            this.languageInfoLabel.AutoSize = true;
            this.languageInfoLabel.Location = new System.Drawing.Point(24, 22);
            this.languageInfoLabel.Name = "languageInfoLabel";
            this.languageInfoLabel.Size = new System.Drawing.Size(252, 12);
            this.languageInfoLabel.TabIndex = 0;
            this.languageInfoLabel.Text = "Select the display language for File Downloader.";
            // WDSettingsDaialog
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(480, 324);
            this.Controls.Add(this.EnableBackupCheckBox);
            this.Controls.Add(this.languageGroupBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.DownloadBackupGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WDSettingsDaialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.DownloadBackupGroupBox.ResumeLayout(false);
            this.DownloadBackupGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoPurgeDaysNumericUpDown)).EndInit();
            this.languageGroupBox.ResumeLayout(false);
            this.languageGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
    }
}
