/*
 * Collects a display name and an email address in two text boxes and returns them through the
 * DisplayName and EmailAddress properties. The constructor builds the controls, then sets their
 * captions from strings that Glossary looks up by numeric id. Both text boxes share one
 * TextChanged handler, which enables OK only while neither box is empty. OK and Cancel close the
 * dialog through their DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    public class NewContactDialog : DialogForm
    {
        /// <summary>
        /// These strings are fetched once in InitializeNewContactDialogComponent and then copied
        /// onto the form title, labels and buttons.
        /// </summary>
        string textTitle;
        string textDiaplayName;
        string textEmailAddress;
        string textOK;
        string textCancel;

        System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox displayNameText;
        private System.Windows.Forms.TextBox emailAddressText;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label displayNameLabel;
        private System.Windows.Forms.Label emailAddressLabel;

        public string DisplayName
        {
            // Setting this before the dialog is shown pre-fills the box and raises TextChanged, so
            // the OK button state is re-evaluated.
            set { this.displayNameText.Text = value; }
            get { return this.displayNameText.Text; }

        }

        public string EmailAddress
        {
            set { this.emailAddressText.Text = value; }
            get { return this.emailAddressText.Text; }
        }

        public NewContactDialog()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it sets text on controls that
            // method creates; in the reverse order those fields would still be null.
            InitializeNewContactDialogComponent();
        }

        private void InitializeNewContactDialogComponent()
        {
            this.textTitle = Glossary.GetString(2692);
            this.textDiaplayName = Glossary.GetString(2693);
            this.textEmailAddress = Glossary.GetString(1129);
            this.textOK = Glossary.GetString(1110);
            this.textCancel = Glossary.GetString(1014);
           
            this.Text = this.textTitle;
            this.displayNameLabel.Text = this.textDiaplayName;
            this.emailAddressLabel.Text = this.textEmailAddress;
            this.okButton.Text = this.textOK;
            this.cancelButton.Text = this.textCancel;
        }

        /// <summary>
        /// Function of confirming OK button effective setting according to whether Dialog text box is input completely
        /// </summary>
        /// <param name="enableOK">Effective setting of OK button</param>
        private void OKSetting(bool enableOK)
        {
            //Effective  setting of memory OK button
            this.okButton.Enabled = enableOK;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // For example, a name of "Ann" with an empty email gives false, so OK stays disabled;
            // whitespace-only text counts as filled.
            bool enableOK = !string.IsNullOrEmpty(this.displayNameText.Text) && !string.IsNullOrEmpty(this.emailAddressText.Text);
            OKSetting(enableOK);
        }

        protected override void Dispose(bool disposing)	
        {	
            if( disposing )	
            {	
                if (components != null)
                    {		
                        components.Dispose();	
                    }		
                }
            base.Dispose(disposing);	
        }
        /// <summary>
        /// OK starts disabled until both boxes have text, and cancelButton is also the form's
        /// CancelButton, so pressing Escape closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.displayNameText = new System.Windows.Forms.TextBox();
            this.emailAddressText = new System.Windows.Forms.TextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.displayNameLabel = new System.Windows.Forms.Label();
            this.emailAddressLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(216, 101);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // displayNameText
            // 
            this.displayNameText.Location = new System.Drawing.Point(34, 30);
            this.displayNameText.Name = "displayNameText";
            this.displayNameText.Size = new System.Drawing.Size(352, 21);
            this.displayNameText.TabIndex = 0;
            this.displayNameText.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // emailAddressText
            // 
            this.emailAddressText.Location = new System.Drawing.Point(34, 65);
            this.emailAddressText.Name = "emailAddressText";
            this.emailAddressText.Size = new System.Drawing.Size(352, 21);
            this.emailAddressText.TabIndex = 1;
            this.emailAddressText.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(311, 101);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // displayNameLabel
            // 
            this.displayNameLabel.AutoSize = true;
            this.displayNameLabel.Location = new System.Drawing.Point(32, 15);
            this.displayNameLabel.Name = "displayNameLabel";
            this.displayNameLabel.Size = new System.Drawing.Size(0, 15);
            this.displayNameLabel.TabIndex = 4;
            // 
            // emailAddressLabel
            // 
            this.emailAddressLabel.AutoSize = true;
            this.emailAddressLabel.Location = new System.Drawing.Point(32, 52);
            this.emailAddressLabel.Name = "emailAddressLabel";
            this.emailAddressLabel.Size = new System.Drawing.Size(0, 15);
            this.emailAddressLabel.TabIndex = 5;
            // 
            // NewContactDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(424, 136);
            this.Controls.Add(this.emailAddressLabel);
            this.Controls.Add(this.displayNameLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.emailAddressText);
            this.Controls.Add(this.displayNameText);
            this.Controls.Add(this.okButton);
            this.Name = "NewContactDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
