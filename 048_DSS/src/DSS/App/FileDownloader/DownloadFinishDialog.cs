using System;
using System.Drawing;
using System.Windows.Forms;

using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// ダウンロード完了ダイアログ（画像とメッセージとOKボタン）
    /// </summary>
    public class DownloadFinishDialog : Form
    {
        /// <summary>ダウンロード完了のメッセージ</summary>
        private const int MessageDownloadFinished = 937000;
        /// <summary>ダウンロード完了（オフラインフォルダに保存）のメッセージ</summary>
        private const int MessageDownloadFinishedOffline = 937001;

        private PictureBox downloadPictureBox;
        private Label messageLabel;
        private Button okButton;

        /// <summary>表示する画像</summary>
        public Image DownloadImage
        {
            get { return this.downloadPictureBox.Image; }
            set { this.downloadPictureBox.Image = value; }
        }

        /// <summary>表示するメッセージ</summary>
        public string MessageLabelText
        {
            get { return this.messageLabel.Text; }
            set { this.messageLabel.Text = value; }
        }

        /// <param name="staysOffline">オフラインフォルダに保存した場合true</param>
        public DownloadFinishDialog(bool staysOffline = false)
        {
            InitializeComponent();

            this.Text = ApplicationInfo.GetApplicationShortName();
            this.Icon = Resources.Icon_FD;
            this.okButton.Text = Glossary.GetString(1001);
            this.DownloadImage = Resources.DM_TM_Icon_TB_Download_32;
            this.MessageLabelText = Glossary.GetString(staysOffline ? MessageDownloadFinishedOffline : MessageDownloadFinished);
        }

        /// <summary>
        /// メッセージ欄の高さを行数で設定する。
        /// </summary>
        public void SetMessageLine(int lineCount)
        {
            int height = this.messageLabel.Font.Height * lineCount;
            this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + height - this.messageLabel.Height);
            this.messageLabel.Height = height;
        }

        private void InitializeComponent()
        {
            this.downloadPictureBox = new PictureBox();
            this.messageLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();

            this.downloadPictureBox.Location = new Point(12, 12);
            this.downloadPictureBox.Size = new Size(32, 32);

            this.messageLabel.Location = new Point(56, 12);
            this.messageLabel.Size = new Size(300, 40);

            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(281, 64);
            this.okButton.Size = new Size(75, 23);

            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(368, 99);
            this.Controls.Add(this.downloadPictureBox);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
