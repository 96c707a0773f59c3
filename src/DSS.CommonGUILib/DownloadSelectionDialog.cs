using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Lists the dictations that a download would take from the recorder, each with a check box;
    /// after OK, ListViewItems holds the rows in the order of Items, checked where the user left
    /// them to be downloaded.
    /// </summary>
    public class DownloadSelectionDialog : Form
    {
        private readonly ListView listView = new ListView();
        private List<ItemSelect> items = new List<ItemSelect>();
        private readonly List<CustomListviewItem> listViewItems = new List<CustomListviewItem>();

        public DownloadSelectionDialog()
        {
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
            Button okButton = new Button();
            okButton.Text = Glossary.GetString(1001);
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
        /// The dictations to offer.
        /// </summary>
        public List<ItemSelect> Items
        {
            get { return items; }
            set
            {
                items = value ?? new List<ItemSelect>();
                listView.Items.Clear();
                listViewItems.Clear();
                foreach (ItemSelect item in items)
                {
                    CustomListviewItem row = new CustomListviewItem(item);
                    listViewItems.Add(row);
                    listView.Items.Add(row);
                }
            }
        }

        /// <summary>
        /// The rows, one for each item, in the order of Items.
        /// </summary>
        public List<CustomListviewItem> ListViewItems
        {
            get { return listViewItems; }
        }
    }
}
