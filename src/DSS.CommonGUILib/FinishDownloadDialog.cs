using System;
using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Tells the user that the download from the recorder has finished. When shown it plays the
    /// notification sound through the method its owner set.
    /// </summary>
    public class FinishDownloadDialog : Form
    {
        private Action playSoundMethod;

        public FinishDownloadDialog()
        {
            Text = "Download";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 100);

            Label message = new Label();
            message.Text = "The download has finished. The recorder can be disconnected.";
            message.SetBounds(12, 12, 296, 40);
            Button okButton = new Button();
            okButton.Text = Glossary.GetString(1001);
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(233, 62, 75, 26);
            Controls.Add(message);
            Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = okButton;

            Shown += (sender, e) => playSoundMethod?.Invoke();
        }

        /// <summary>
        /// The method that plays the notification sound when the dialog is shown.
        /// </summary>
        public void SetPlaySoundMethod(Action method)
        {
            playSoundMethod = method;
        }
    }
}
