using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// バージョン情報ダイアログ（アプリケーション名、バージョン、著作権）
    /// </summary>
    public class VersionInformationDialog : Form
    {
        private PictureBox iconPictureBox;
        private Label informationLabel;
        private Button okButton;

        public VersionInformationDialog()
        {
            InitializeComponent();

            this.Text = ApplicationInfo.GetApplicationShortName();
            this.Icon = Resources.Icon_FD;
            this.iconPictureBox.Image = Resources.Icon_FD.ToBitmap();
            this.okButton.Text = Glossary.GetString(1001);
            this.informationLabel.Text = ApplicationInfo.GetApplicationLongName() + Environment.NewLine
                + Assembly.GetEntryAssembly().GetName().Version.ToString() + Environment.NewLine
                + ApplicationInfo.GetCopyright();
        }

        private void InitializeComponent()
        {
            this.iconPictureBox = new PictureBox();
            this.informationLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();

            this.iconPictureBox.Location = new Point(12, 12);
            this.iconPictureBox.Size = new Size(32, 32);

            this.informationLabel.Location = new Point(56, 12);
            this.informationLabel.Size = new Size(300, 48);

            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(281, 72);
            this.okButton.Size = new Size(75, 23);

            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(368, 107);
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.informationLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
