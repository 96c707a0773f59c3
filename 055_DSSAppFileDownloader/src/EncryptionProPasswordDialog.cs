/*
 * Extends the encryption password dialog with a Standard/High choice for the DSSPro format, read
 * and set through EncryptionFormat. InitializeComponent moves the inherited OK and Cancel buttons
 * below the new group box. InitializeGlossaryText then replaces the designer's English texts. Both
 * constructors must call them in that order.
 */
namespace DSS.App.FileDownloader
{
    using System.Text;
    using System.Windows.Forms;
    using GlossaryLibrary;

    public class EncryptionProPasswordDialog : FileDownloader.EncryptionPasswordDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpEncryptionFormat;
        private System.Windows.Forms.RadioButton rbtHigh;
        private System.Windows.Forms.RadioButton rbtStandard;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpEncryptionFormat = new System.Windows.Forms.GroupBox();
            this.rbtHigh = new System.Windows.Forms.RadioButton();
            this.rbtStandard = new System.Windows.Forms.RadioButton();
            this.grpEncryptionFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(311, 120);
            this.cancelButton.Size = new System.Drawing.Size(102, 23);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(200, 120);
            this.OKButton.Size = new System.Drawing.Size(102, 23);
            // 
            // grpEncryptionFormat
            // 
            this.grpEncryptionFormat.Controls.Add(this.rbtHigh);
            this.grpEncryptionFormat.Controls.Add(this.rbtStandard);
            this.grpEncryptionFormat.Location = new System.Drawing.Point(24, 72);
            this.grpEncryptionFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpEncryptionFormat.Name = "grpEncryptionFormat";
            this.grpEncryptionFormat.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpEncryptionFormat.Size = new System.Drawing.Size(389, 40);
            this.grpEncryptionFormat.TabIndex = 6;
            this.grpEncryptionFormat.TabStop = false;
            this.grpEncryptionFormat.Text = "DSSPro Encryption Format";
            // 
            // rbtHigh
            // 
            this.rbtHigh.AutoSize = true;
            this.rbtHigh.Location = new System.Drawing.Point(205, 16);
            this.rbtHigh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtHigh.Name = "rbtHigh";
            this.rbtHigh.Size = new System.Drawing.Size(51, 19);
            this.rbtHigh.TabIndex = 1;
            this.rbtHigh.Text = "High";
            this.rbtHigh.UseVisualStyleBackColor = true;
            // 
            // rbtStandard
            // 
            this.rbtStandard.AutoSize = true;
            this.rbtStandard.Checked = true;
            this.rbtStandard.Location = new System.Drawing.Point(28, 16);
            this.rbtStandard.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtStandard.Name = "rbtStandard";
            this.rbtStandard.Size = new System.Drawing.Size(75, 19);
            this.rbtStandard.TabIndex = 0;
            this.rbtStandard.TabStop = true;
            this.rbtStandard.Text = "Standard";
            this.rbtStandard.UseVisualStyleBackColor = true;
            // 
            // EncryptionProPasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 158);
            this.Controls.Add(this.grpEncryptionFormat);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "EncryptionProPasswordDialog";
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.OKButton, 0);
            this.Controls.SetChildIndex(this.grpEncryptionFormat, 0);
            this.grpEncryptionFormat.ResumeLayout(false);
            this.grpEncryptionFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Maps the radio pair to the format enum. Any value other than High selects Standard,
        /// which is also the designer's default.
        /// </summary>
        public Encrypter.DssProEncryptionFormat EncryptionFormat
        {
            get
            {
                if (this.rbtHigh.Checked)
                {
                    return Encrypter.DssProEncryptionFormat.High;
                }
                else
                {
                    return Encrypter.DssProEncryptionFormat.Standard;
                }                
            }
            set
            {
                if (value == Encrypter.DssProEncryptionFormat.High)
                {
                    this.rbtHigh.Checked = true;
                }
                else
                {
                    this.rbtStandard.Checked = true;
                }
            }
        }

        public EncryptionProPasswordDialog()
        {
            this.InitializeComponent();
            this.InitializeGlossaryText();
        }

        /// <summary>
        /// flgPass goes straight to the base constructor; this class adds no handling of its own.
        /// </summary>
        public EncryptionProPasswordDialog(bool flgPass)
            : base(flgPass)
        {
            this.InitializeComponent();
            this.InitializeGlossaryText();
        }

        private void InitializeGlossaryText()
        {
            // 'DSSPro Encryption Format'
            this.grpEncryptionFormat.Text = Glossary.GetString(3604);

            // 'Standard'
            this.rbtStandard.Text = Glossary.GetString(3605);

            // 'High'
            this.rbtHigh.Text = Glossary.GetString(3606);
            // Overrides the designer's TabIndex of 6 for the group box.
            this.grpEncryptionFormat.TabIndex = 3;
        }
    }
}
