/*
 * Asks the user a localized yes/no question in a topmost window and returns the answer as
 * DialogResult, which the Yes and No handlers set before closing.
 */
using System;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    public partial class ConfirmWCSDownloadDialog : Form
    {
        public ConfirmWCSDownloadDialog()
        {
            InitializeComponent();

            this.TopMost = true;

            this.Text = Glossary.GetString(3206);
            this.btnYes.Text = Glossary.GetString(1007);
            this.btnNo.Text = Glossary.GetString(1008);

            this.labelWCSDownloadMessage.Text = Glossary.GetString(84002);
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            // This runs after the button's own DialogResult.Cancel is applied, so No and Esc
            // (through CancelButton) both report No.
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
