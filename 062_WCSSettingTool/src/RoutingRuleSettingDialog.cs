/*
 * Shows a fixed dialog with three text boxes filled from the given rule, and with localized
 * captions from Glossary. OK stores a new RuleData built from the boxes and closes with
 * DialogResult.OK. Cancel closes without touching RuleData, which then still holds the rule that
 * was passed in.
 */
using System;
using System.Windows.Forms;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.Resource.GUIResource;

namespace WCSSettingTool
{
    /// <summary>
    /// Edits one routing rule of the advanced download: the author ID and worktype ID it matches
    /// and the destination folder. OK hands the edited rule back in RuleData; the caller adds it to
    /// the settings' rule list (index -1) or puts it at its index.
    /// </summary>
    public class RoutingRuleSettingDialog : Form
    {
        /// <summary>
        /// ruleData must not be null, since its fields are read straight into the text boxes.
        /// </summary>
        public RoutingRuleSettingDialog(RuleData ruleData, SettingsFile settingsFile, int index)
        {
            InitializeComponent();

            this.RuleData = ruleData;
            this.authorIDTextBox.Text = ruleData.AuthorID;
            this.worktypeIDTextBox.Text = ruleData.WorktypeID;
            this.destinationTextBox.Text = ruleData.Destination;

            this.Text = Glossary.GetString(StringGlossary.STR_180002);
            this.authorIDLabel.Text = Glossary.GetString(StringGlossary.STR_190007);
            this.worktypeIDLabel.Text = Glossary.GetString(StringGlossary.STR_190008);
            this.destinationLabel.Text = Glossary.GetString(StringGlossary.STR_190009);
            this.okButton.Text = Glossary.GetString((int)Glossary.ID.ID_OK);
            this.cancelButton.Text = Glossary.GetString((int)Glossary.ID.ID_Cancel);
        }

        /// <summary>
        /// The rule as edited.
        /// </summary>
        public RuleData RuleData { get; private set; }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A new object is built, so the rule the caller passed in is left unchanged and can be
            // compared with the result.
            this.RuleData = new RuleData(this.authorIDTextBox.Text, this.worktypeIDTextBox.Text, this.destinationTextBox.Text);
            // Setting DialogResult closes the modal dialog. Pressing Enter also reaches here,
            // because okButton is the AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.authorIDLabel = new Label();
            this.authorIDTextBox = new TextBox();
            this.worktypeIDLabel = new Label();
            this.worktypeIDTextBox = new TextBox();
            this.destinationLabel = new Label();
            this.destinationTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // authorIDLabel, authorIDTextBox
            // 
            this.authorIDLabel.Location = new System.Drawing.Point(12, 15);
            this.authorIDLabel.Size = new System.Drawing.Size(100, 20);
            this.authorIDTextBox.Location = new System.Drawing.Point(118, 12);
            this.authorIDTextBox.Size = new System.Drawing.Size(300, 20);
            this.authorIDTextBox.Name = "authorIDTextBox";
            // 
            // worktypeIDLabel, worktypeIDTextBox
            // 
            this.worktypeIDLabel.Location = new System.Drawing.Point(12, 45);
            this.worktypeIDLabel.Size = new System.Drawing.Size(100, 20);
            this.worktypeIDTextBox.Location = new System.Drawing.Point(118, 42);
            this.worktypeIDTextBox.Size = new System.Drawing.Size(300, 20);
            this.worktypeIDTextBox.Name = "worktypeIDTextBox";
            // 
            // destinationLabel, destinationTextBox
            // 
            this.destinationLabel.Location = new System.Drawing.Point(12, 75);
            this.destinationLabel.Size = new System.Drawing.Size(100, 20);
            this.destinationTextBox.Location = new System.Drawing.Point(118, 72);
            this.destinationTextBox.Size = new System.Drawing.Size(300, 20);
            this.destinationTextBox.Name = "destinationTextBox";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(262, 108);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Name = "okButton";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(343, 108);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Name = "cancelButton";
            // 
            // RoutingRuleSettingDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(430, 143);
            this.Controls.AddRange(new Control[] {
                this.authorIDLabel, this.authorIDTextBox, this.worktypeIDLabel, this.worktypeIDTextBox,
                this.destinationLabel, this.destinationTextBox, this.okButton, this.cancelButton});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoutingRuleSettingDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label authorIDLabel;
        private TextBox authorIDTextBox;
        private Label worktypeIDLabel;
        private TextBox worktypeIDTextBox;
        private Label destinationLabel;
        private TextBox destinationTextBox;
        private Button okButton;
        private Button cancelButton;
    }
}
