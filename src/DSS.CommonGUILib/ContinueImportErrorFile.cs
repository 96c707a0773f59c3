using System.Drawing;
using System.Windows.Forms;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Tells that a file of an import cannot be imported and asks whether the import is to go on
    /// without it (Ignore) or stop (Abort).
    /// </summary>
    public class ContinueImportErrorFile : Form
    {
        public ContinueImportErrorFile(string fileName)
        {
            Text = "Import";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 100);

            Label message = new Label();
            message.Text = string.Format("\"{0}\" cannot be imported. Go on with the other files?", fileName);
            message.SetBounds(12, 12, 336, 40);
            Button continueButton = new Button();
            continueButton.Text = "Continue";
            continueButton.DialogResult = DialogResult.Ignore;
            continueButton.SetBounds(192, 62, 75, 26);
            Button stopButton = new Button();
            stopButton.Text = "Stop";
            stopButton.DialogResult = DialogResult.Abort;
            stopButton.SetBounds(273, 62, 75, 26);
            Controls.AddRange(new Control[] { message, continueButton, stopButton });
            AcceptButton = continueButton;
            CancelButton = stopButton;
        }
    }
}
