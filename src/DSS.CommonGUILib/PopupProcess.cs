using System.Drawing;
using System.Windows.Forms;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// The box that tells the user what the closing program still waits for (sending, uploading,
    /// the file operations): the message, and a moving bar while the work goes on.
    /// </summary>
    public class PopupProcess : Form
    {
        private readonly Label messageLabel = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();

        public PopupProcess()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(360, 90);
            messageLabel.SetBounds(12, 12, 336, 36);
            progressBar.SetBounds(12, 56, 336, 18);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Visible = false;
            Controls.AddRange(new Control[] { messageLabel, progressBar });
        }

        /// <summary>the message shown</summary>
        public string ProcessMessage
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        /// <summary>whether the moving bar is shown (work that reports no progress goes on)</summary>
        public bool PictureBoxImage
        {
            get { return progressBar.Visible; }
            set { progressBar.Visible = value; }
        }
    }
}
