/*
 * Builds a fixed dialog that lists the given wireless-download dictations by file name, device
 * folder and length, all checked at the start. Each row keeps its dictation in Tag, and
 * SelectedDictationFileList reads the checked rows back after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Lists the recorder's dictations that a wireless download would take, each with a check box;
    /// after OK, SelectedDictationFileList holds the checked ones in the order they were given.
    /// </summary>
    public class DownloadSelectionWCSDialog : Form
    {
        private readonly ListView listView = new ListView();
        private readonly List<IWCSDownloadDictation> dictationFileList;

        public DownloadSelectionWCSDialog(List<IWCSDownloadDictation> dictationFileList)
        {
            // A null list is treated as empty and gives an empty dialog.
            this.dictationFileList = dictationFileList ?? new List<IWCSDownloadDictation>();
            Text = "Download";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(440, 300);

            listView.View = View.Details;
            listView.CheckBoxes = true;
            listView.FullRowSelect = true;
            listView.Columns.Add("File name", 220);
            listView.Columns.Add("Folder", 100);
            listView.Columns.Add("Length", 90);
            listView.SetBounds(12, 12, 416, 240);
            foreach (IWCSDownloadDictation dictation in this.dictationFileList)
            {
                ListViewItem row = new ListViewItem(new string[] {
                    dictation.GetFileName(),
                    dictation.GetDeviceFolder().ToString(),
                    TimeSpan.FromMilliseconds(dictation.GetDuration()).ToString(@"hh\:mm\:ss") });
                // Every row starts checked, so pressing OK without changes selects all of them.
                row.Checked = true;
                // Tag links the row to its dictation, so the selection can be read back without
                // matching names.
                row.Tag = dictation;
                listView.Items.Add(row);
            }
            Button okButton = new Button();
            okButton.Text = Glossary.GetString(1001);
            // The button's DialogResult closes the dialog with OK without needing a click handler.
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(272, 262, 75, 26);
            Button cancelButton = new Button();
            cancelButton.Text = Glossary.GetString(1002);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(353, 262, 75, 26);
            Controls.AddRange(new Control[] { listView, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The checked dictations.
        /// </summary>
        public List<IWCSDownloadDictation> SelectedDictationFileList
        {
            get
            {
                // A new list is built on each read, in the ListView's row order, which is the
                // order the dictations were given.
                List<IWCSDownloadDictation> selected = new List<IWCSDownloadDictation>();
                foreach (ListViewItem row in listView.Items)
                {
                    if (row.Checked)
                    {
                        selected.Add((IWCSDownloadDictation)row.Tag);
                    }
                }
                return selected;
            }
        }
    }
}
