using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Asks for the password of an encrypted dictation; after OK, inputPassword holds what was
    /// typed (the caller tests it against the file).
    /// </summary>
    public class DecryptDialog : Form
    {
        private readonly Label messageLabel = new Label();
        private readonly TextBox passwordBox = new TextBox();

        public DecryptDialog()
        {
            Text = "Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 110);

            messageLabel.SetBounds(12, 12, 296, 20);
            passwordBox.UseSystemPasswordChar = true;
            passwordBox.MaxLength = 16;
            passwordBox.SetBounds(12, 38, 296, 20);
            Button okButton = new Button();
            okButton.Text = Glossary.GetString(1001);
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(152, 72, 75, 26);
            Button cancelButton = new Button();
            cancelButton.Text = Glossary.GetString(1002);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(233, 72, 75, 26);
            Controls.AddRange(new Control[] { messageLabel, passwordBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The dictation whose password is asked for.
        /// </summary>
        public string FileName
        {
            set { messageLabel.Text = string.Format("Password of \"{0}\":", value); }
        }

        /// <summary>
        /// The password typed.
        /// </summary>
        public string inputPassword
        {
            get { return passwordBox.Text; }
        }

        /// <summary>
        /// Clears the password typed, for another try.
        /// </summary>
        public void TextCrear()
        {
            passwordBox.Clear();
        }
    }
}
