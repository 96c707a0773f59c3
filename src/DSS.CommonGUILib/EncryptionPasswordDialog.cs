using System;
using System.Drawing;
using System.Windows.Forms;
using OptionManagement;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Asks for the password a dictation is to be encrypted with, typed twice; OK is taken only
    /// when both match and are not empty. The encryption is the standard one.
    /// </summary>
    public class EncryptionPasswordDialog : Form
    {
        private readonly Label messageLabel = new Label();
        private readonly TextBox newPasswordBox = new TextBox();
        private readonly TextBox confirmPasswordBox = new TextBox();
        protected readonly Button okButton = new Button();

        public EncryptionPasswordDialog()
        {
            Text = "Encryption";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 170);

            messageLabel.SetBounds(12, 12, 296, 20);
            newPasswordBox.UseSystemPasswordChar = true;
            newPasswordBox.MaxLength = 16;
            newPasswordBox.SetBounds(12, 38, 296, 20);
            confirmPasswordBox.UseSystemPasswordChar = true;
            confirmPasswordBox.MaxLength = 16;
            confirmPasswordBox.SetBounds(12, 66, 296, 20);
            okButton.Text = Glossary.GetString(1001);
            okButton.SetBounds(152, 132, 75, 26);
            okButton.Click += okButton_Click;
            Button cancelButton = new Button();
            cancelButton.Text = Glossary.GetString(1002);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(233, 132, 75, 26);
            Controls.AddRange(new Control[] { messageLabel, newPasswordBox, confirmPasswordBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// confirm: the password is typed twice (a new password); else once, in the first box (the
        /// password set before, shown there through Password, is kept or changed).
        /// </summary>
        public EncryptionPasswordDialog(bool confirm)
            : this()
        {
            confirmPassword = confirm;
            confirmPasswordBox.Visible = confirm;
        }

        private bool confirmPassword = true;

        /// <summary>
        /// The dictation to encrypt.
        /// </summary>
        public string FileName
        {
            set { messageLabel.Text = string.Format("Password for \"{0}\":", value); }
        }

        /// <summary>
        /// The password typed (the same in both boxes after OK).
        /// </summary>
        public string Password
        {
            get { return newPasswordBox.Text; }
            set
            {
                newPasswordBox.Text = value ?? string.Empty;
                confirmPasswordBox.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        /// The encryption to use.
        /// </summary>
        public virtual EncryptionFormatType EncryptionFormat
        {
            get { return EncryptionFormatType.STANDARD; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (newPasswordBox.Text.Length == 0 || (confirmPassword && newPasswordBox.Text != confirmPasswordBox.Text))
            {
                MessageBox.Show(this, "The passwords do not match.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                confirmPasswordBox.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
