using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;
using OptionManagement;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Lists the dictations that a wireless download could not take, with the reason of each.
    /// </summary>
    public class WCSDownloadErrorDialog : Form
    {
        public WCSDownloadErrorDialog(ModuleType moduleType, List<WCSDownloadErrorInfo> errors)
        {
            Text = "Download";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(440, 240);

            ListView listView = new ListView();
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.Columns.Add("File name", 180);
            listView.Columns.Add("Error", 230);
            listView.SetBounds(12, 12, 416, 180);
            foreach (WCSDownloadErrorInfo error in errors)
            {
                listView.Items.Add(new ListViewItem(new string[] { error.FileName, error.Message }));
            }
            Button okButton = new Button();
            okButton.Text = Glossary.GetString(1001);
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(353, 202, 75, 26);
            Controls.AddRange(new Control[] { listView, okButton });
            AcceptButton = okButton;
            CancelButton = okButton;
        }
    }
}
