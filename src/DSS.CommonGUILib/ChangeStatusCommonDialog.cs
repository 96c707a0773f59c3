using System;
using System.Drawing;
using System.Windows.Forms;
using OptionManagement;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Asks which process and status a dictation that leaves the finished folder is to take:
    /// the steps of the work (transcription, then voice recognition) with the states a step can
    /// be in before it ends.
    /// </summary>
    public class ChangeStatusCommonDialog : Form
    {
        private readonly ListBox choiceBox = new ListBox();

        public ChangeStatusCommonDialog(OptionManager optionManager)
        {
            Text = "Status";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 220);

            foreach (DictationProcess process in new DictationProcess[] { DictationProcess.Transcription, DictationProcess.VoiceRecognition })
            {
                foreach (DictationStatus status in new DictationStatus[] { DictationStatus.Pending, DictationStatus.Waiting, DictationStatus.Inprogress, DictationStatus.Interrupted })
                {
                    ProcessStatus choice = new ProcessStatus();
                    choice.Process = process;
                    choice.Status = status;
                    choiceBox.Items.Add(choice);
                }
            }
            choiceBox.SelectedIndex = 0;
            choiceBox.SetBounds(12, 12, 276, 160);
            Button okButton = new Button();
            okButton.Text = Glossary.GetString(1001);
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(132, 182, 75, 26);
            Button cancelButton = new Button();
            cancelButton.Text = Glossary.GetString(1002);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(213, 182, 75, 26);
            Controls.AddRange(new Control[] { choiceBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The process and status chosen.
        /// </summary>
        public ProcessStatus SelectProcessStatus
        {
            get { return (ProcessStatus)choiceBox.SelectedItem; }
        }
    }
}
