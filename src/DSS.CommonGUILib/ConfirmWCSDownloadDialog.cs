using System.Drawing;
using System.Windows.Forms;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Asks whether the dictations of the recorder are to be downloaded through the wireless
    /// communication service: Yes or No (closing the dialog cancels).
    /// </summary>
    public class ConfirmWCSDownloadDialog : Form
    {
        public ConfirmWCSDownloadDialog()
        {
            Text = "Download";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 100);

            Label message = new Label();
            message.Text = "Download the dictations of the recorder through the wireless communication service?";
            message.SetBounds(12, 12, 316, 40);
            Button yesButton = new Button();
            yesButton.Text = "Yes";
            yesButton.DialogResult = DialogResult.Yes;
            yesButton.SetBounds(172, 62, 75, 26);
            Button noButton = new Button();
            noButton.Text = "No";
            noButton.DialogResult = DialogResult.No;
            noButton.SetBounds(253, 62, 75, 26);
            Controls.AddRange(new Control[] { message, yesButton, noButton });
            AcceptButton = yesButton;
        }
    }
}
