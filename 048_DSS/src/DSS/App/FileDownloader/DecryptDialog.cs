using System;
using System.Drawing;
using System.Windows.Forms;

using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 暗号化された原稿の復号化パスワードを入力するダイアログ
    /// </summary>
    public class DecryptDialog : Form
    {
        /// <summary>復号化パスワード入力の説明（{0}:ファイル名）</summary>
        private const int MessageEnterDecryptionPassword = 937002;

        private Label messageLabel;
        private TextBox passwordTextBox;
        private Button okButton;
        private Button cancelButton;

        /// <summary>復号化する原稿のファイル名</summary>
        public string FileName { get; set; }

        /// <summary>入力された復号化パスワード</summary>
        public string DecryptionPassword
        {
            get { return this.passwordTextBox.Text; }
        }

        public DecryptDialog()
        {
            InitializeComponent();

            this.Text = ApplicationInfo.GetApplicationShortName();
            this.Icon = Resources.Icon_FD;
            this.okButton.Text = Glossary.GetString(1001);
            this.cancelButton.Text = Glossary.GetString(1002);
            this.Load += (sender, e) => this.messageLabel.Text = Glossary.GetFormatString(MessageEnterDecryptionPassword, this.FileName);
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.passwordTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Size = new Size(320, 32);

            this.passwordTextBox.Location = new Point(12, 48);
            this.passwordTextBox.Size = new Size(320, 20);
            this.passwordTextBox.UseSystemPasswordChar = true;

            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(176, 80);
            this.okButton.Size = new Size(75, 23);

            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(257, 80);
            this.cancelButton.Size = new Size(75, 23);

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(344, 115);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
