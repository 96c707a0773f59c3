/*
 * Builds a check-box tree from a fixed table of groups and items, each item naming a column type
 * and a setting property. DisplaySet reads every setting by reflection to fill the boxes,
 * ItemTree_AfterCheck keeps the group boxes and item boxes consistent, and OK writes each box back
 * as 1 or 0 by reflection and then saves. OptionItemList must be set before DisplaySet, because it
 * decides which option items appear and what they are called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Lets the user choose which items of a dictation the property pane shows: one check box per
    /// item, in the groups of the dictation list view's property settings. The choice is the
    /// settings' ui* value of the item (1 shown, 0 not), which PropertyResourceConverter reads;
    /// OK stores it with the other main window settings.
    /// </summary>
    public class ChangePropertyDialog : Form
    {
        /// <summary>Text ids of the dialog.</summary>
        private const int TITLE = 963010;
        /// <summary>
        /// The group ids serve both as keys in groups and as text ids for the group nodes'
        /// headings.
        /// </summary>
        private const int GROUP_GENERAL = 963011;
        private const int GROUP_JOB_DATA = 963012;
        private const int GROUP_TRANSCRIPTION = 963013;
        private const int GROUP_EMAIL_FTP = 963014;
        private const int GROUP_PROCESS_INFORMATION = 963015;
        private const int OK_TEXT = 1001;
        private const int CANCEL_TEXT = 1002;

        /// <summary>
        /// Stored in each item node's Tag; group nodes keep a null Tag, which is how the check
        /// handler and OK tell the two kinds of node apart.
        /// </summary>
        private class Item
        {
            public readonly GeneralDataGridView.ColumnType ColumnType;
            public readonly string SettingName;

            public Item(GeneralDataGridView.ColumnType columnType, string settingName)
            {
                ColumnType = columnType;
                SettingName = settingName;
            }
        }

        // The items of each group and the setting that shows each, as PropertyResourceConverter
        // pairs them (the sender column goes with the sender date setting).
        private static readonly KeyValuePair<int, Item[]>[] groups =
        {
            new KeyValuePair<int, Item[]>(GROUP_GENERAL, new Item[]
            {
                new Item(GeneralDataGridView.ColumnType.FileName, "uiGeneralFileName"),
                new Item(GeneralDataGridView.ColumnType.Length, "uiGeneralLength"),
                new Item(GeneralDataGridView.ColumnType.FileSize, "uiGeneralFileSize"),
                new Item(GeneralDataGridView.ColumnType.FileFormat, "uiGeneralFileFormat"),
                new Item(GeneralDataGridView.ColumnType.AudioFormat, "uiGeneralAudioFormat"),
                new Item(GeneralDataGridView.ColumnType.DSSLicense, "uiGeneralDssLicense"),
                new Item(GeneralDataGridView.ColumnType.Created, "uiGeneralCreated"),
                new Item(GeneralDataGridView.ColumnType.Completed, "uiGeneralCompleted"),
                new Item(GeneralDataGridView.ColumnType.Location, "uiGeneralLocation"),
                new Item(GeneralDataGridView.ColumnType.Locked, "uiGeneralLocked"),
                new Item(GeneralDataGridView.ColumnType.Encrypted, "uiGeneralEncrypted"),
                new Item(GeneralDataGridView.ColumnType.InstructionComment, "uiGeneralInstructionComment"),
            }),
            new KeyValuePair<int, Item[]>(GROUP_JOB_DATA, new Item[]
            {
                new Item(GeneralDataGridView.ColumnType.Author, "uiJobDataAuthor"),
                new Item(GeneralDataGridView.ColumnType.WorkType, "uiJobDataWorkType"),
                new Item(GeneralDataGridView.ColumnType.Jobnumber, "uiJobDataJobNumber"),
                new Item(GeneralDataGridView.ColumnType.Priority, "uiJobDataPriority"),
                new Item(GeneralDataGridView.ColumnType.PriorityLevel, "uiJobDataPriorityLevel"),
                new Item(GeneralDataGridView.ColumnType.Comment, "uiJobDataComment"),
                new Item(GeneralDataGridView.ColumnType.OptionItem1, "uiJobDataOptionItem1"),
                new Item(GeneralDataGridView.ColumnType.OptionItem2, "uiJobDataOptionItem2"),
                new Item(GeneralDataGridView.ColumnType.OptionItem3, "uiJobDataOptionItem3"),
                new Item(GeneralDataGridView.ColumnType.OptionItem4, "uiJobDataOptionItem4"),
                new Item(GeneralDataGridView.ColumnType.OptionItem5, "uiJobDataOptionItem5"),
                new Item(GeneralDataGridView.ColumnType.OptionItem6, "uiJobDataOptionItem6"),
                new Item(GeneralDataGridView.ColumnType.OptionItem7, "uiJobDataOptionItem7"),
                new Item(GeneralDataGridView.ColumnType.OptionItem8, "uiJobDataOptionItem8"),
                new Item(GeneralDataGridView.ColumnType.OptionItem9, "uiJobDataOptionItem9"),
                new Item(GeneralDataGridView.ColumnType.OptionItem10, "uiJobDataOptionItem10"),
            }),
            new KeyValuePair<int, Item[]>(GROUP_TRANSCRIPTION, new Item[]
            {
                new Item(GeneralDataGridView.ColumnType.Transcriptionist, "uiTranscriptionTranscriptionist"),
                new Item(GeneralDataGridView.ColumnType.TranscriptionStarted, "uiTranscriptionTranscriptionStarted"),
                new Item(GeneralDataGridView.ColumnType.TranscriptionCompleted, "uiTranscriptionTranscriptionCompleted"),
                new Item(GeneralDataGridView.ColumnType.Document, "uiTranscriptionDocument"),
            }),
            new KeyValuePair<int, Item[]>(GROUP_EMAIL_FTP, new Item[]
            {
                new Item(GeneralDataGridView.ColumnType.Sender, "uiEmailFtpSenderDate"),
                new Item(GeneralDataGridView.ColumnType.SentDate, "uiEmailFtpSentDate"),
                new Item(GeneralDataGridView.ColumnType.Receiver, "uiEmailFtpReceiver"),
                new Item(GeneralDataGridView.ColumnType.ReceivedDate, "uiEmailFtpReceivedDate"),
                new Item(GeneralDataGridView.ColumnType.Forworded, "uiEmailFtpForwardedDate"),
            }),
            new KeyValuePair<int, Item[]>(GROUP_PROCESS_INFORMATION, new Item[]
            {
                new Item(GeneralDataGridView.ColumnType.ProcessStatus, "uiProcessInformationProcessStatus"),
                new Item(GeneralDataGridView.ColumnType.VoiceRecognition, "uiProcessInformationVoiceRecognition"),
                new Item(GeneralDataGridView.ColumnType.Downloaded, "uiProcessInformationDownloaded"),
                new Item(GeneralDataGridView.ColumnType.OriginalLocation, "uiProcessInformationOriginalLocation"),
                new Item(GeneralDataGridView.ColumnType.BackupedDate, "uiProcessInformationBackupedDate"),
                new Item(GeneralDataGridView.ColumnType.DeletedDate, "uiProcessInformationDeletedDate"),
            }),
        };

        /// <summary>
        /// Starts empty, so until OptionItemList is set every option item is left out of the tree.
        /// </summary>
        private List<string> optionItemList = new List<string>();
        private TreeView itemTree;
        private Button okButton;
        private Button cancelButton;

        public ChangePropertyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The names of the dictation's option items 1 to 10 (an empty name: the dictation has no
        /// such item, and its check box is not offered).
        /// </summary>
        public List<string> OptionItemList
        {
            get { return optionItemList; }
            // A null value becomes an empty list, so GetLabel can index it without a null check.
            set { optionItemList = value ?? new List<string>(); }
        }

        /// <summary>
        /// cancelButton carries DialogResult.Cancel and closes the dialog without writing anything;
        /// okButton carries none and closes only through OkButton_Click, after the settings are
        /// saved.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemTree = new TreeView();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.itemTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.itemTree.CheckBoxes = true;
            this.itemTree.Location = new Point(12, 12);
            this.itemTree.Name = "itemTree";
            this.itemTree.Size = new Size(296, 360);
            this.itemTree.TabIndex = 0;
            this.itemTree.AfterCheck += new TreeViewEventHandler(ItemTree_AfterCheck);

            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(152, 382);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = Glossary.GetString(OK_TEXT);
            this.okButton.Click += new EventHandler(OkButton_Click);

            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(233, 382);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = Glossary.GetString(CANCEL_TEXT);

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(320, 417);
            this.Controls.Add(this.itemTree);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePropertyDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Glossary.GetString(TITLE);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the check boxes from the settings (call after OptionItemList is set).
        /// </summary>
        public void DisplaySet()
        {
            // A null setting leaves every box clear rather than failing.
            UsrWcDictationListViewProperty setting = GetSetting();
            itemTree.BeginUpdate();
            // Clearing first lets DisplaySet be called again to rebuild the tree without
            // duplicating nodes.
            itemTree.Nodes.Clear();
            foreach (KeyValuePair<int, Item[]> group in groups)
            {
                TreeNode groupNode = new TreeNode(Glossary.GetString(group.Key));
                foreach (Item item in group.Value)
                {
                    string label = GetLabel(item.ColumnType);
                    // An option item the dictation lacks gets no node, so OK leaves its setting
                    // unchanged.
                    if (label == null)
                    {
                        continue;
                    }
                    TreeNode node = new TreeNode(label);
                    node.Tag = item;
                    // Only a stored value of exactly 1 checks the box; 0, any other number, or a
                    // setting name with no matching property leaves it clear.
                    node.Checked = setting != null && GetValue(setting, item.SettingName) == 1;
                    groupNode.Nodes.Add(node);
                }
                // A group left with no items is not added at all.
                if (groupNode.Nodes.Count > 0)
                {
                    // The group box is set while the node is still outside the tree, so no
                    // AfterCheck fires; once the node is in the tree, clearing the box would clear
                    // all its items through ItemTree_AfterCheck.
                    groupNode.Checked = AllChecked(groupNode);
                    itemTree.Nodes.Add(groupNode);
                }
            }
            // Expanding inside BeginUpdate and EndUpdate lets the tree redraw only once.
            itemTree.ExpandAll();
            itemTree.EndUpdate();
        }

        /// <summary>
        /// The item's label: an option item's name from the dictation, else the list's column name.
        /// Null for an option item the dictation lacks.
        /// </summary>
        private string GetLabel(GeneralDataGridView.ColumnType columnType)
        {
            // The ten column types from OptionItem1 upward map to option indexes 0 to 9; any other
            // type falls outside that range and takes the column name.
            int option = (int)columnType - (int)GeneralDataGridView.ColumnType.OptionItem1;
            if (option >= 0 && option < 10)
            {
                // Example: with three names in optionItemList, index 5 is past the end and returns
                // null, and so does index 1 if its name is empty.
                if (option >= optionItemList.Count || string.IsNullOrEmpty(optionItemList[option]))
                {
                    return null;
                }
                return optionItemList[option];
            }
            return DSSDataGridView.GetColumnName(DSSDataGridView.GetResourceID((int)columnType));
        }

        /// <summary>
        /// Set while the handler changes check boxes itself, because each such change raises
        /// AfterCheck again.
        /// </summary>
        private bool updatingChecks;

        // A group's box checks or clears its items; an item's box checks the group when all are.
        private void ItemTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A nested call caused by the handler's own changes returns here, so a group change
            // does not bounce back from each item to the group.
            if (updatingChecks)
            {
                return;
            }
            updatingChecks = true;
            try
            {
                if (e.Node.Tag == null)
                {
                    // A group node: every item takes the group's state, so clearing a group with
                    // three checked items clears all three.
                    foreach (TreeNode child in e.Node.Nodes)
                    {
                        child.Checked = e.Node.Checked;
                    }
                }
                else if (e.Node.Parent != null)
                {
                    // An item node: the group is checked only when all its items are, so checking
                    // the third of three items when two are already checked checks the group, and
                    // clearing any one clears it.
                    e.Node.Parent.Checked = AllChecked(e.Node.Parent);
                }
            }
            finally
            {
                updatingChecks = false;
            }
        }

        /// <summary>
        /// Returns true for a node without children; DisplaySet only adds groups that have items.
        /// </summary>
        private static bool AllChecked(TreeNode groupNode)
        {
            foreach (TreeNode child in groupNode.Nodes)
            {
                if (!child.Checked)
                {
                    return false;
                }
            }
            return true;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            UsrWcDictationListViewProperty setting = GetSetting();
            // With no setting nothing is written or saved, but the dialog still closes with OK.
            if (setting != null)
            {
                foreach (TreeNode groupNode in itemTree.Nodes)
                {
                    foreach (TreeNode node in groupNode.Nodes)
                    {
                        // Group nodes have no Item in Tag and are skipped, so their own check
                        // state is never stored.
                        Item item = node.Tag as Item;
                        if (item != null)
                        {
                            SetValue(setting, item.SettingName, node.Checked ? 1u : 0u);
                        }
                    }
                }
                // Saves once, after every item has been written.
                UtilDataManager.GetInstance().WriteOptionData();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static UsrWcDictationListViewProperty GetSetting()
        {
            UtilDataManager manager = UtilDataManager.GetInstance();
            return manager == null ? null : manager.UsrDictationListViewProperty;
        }

        private static uint GetValue(UsrWcDictationListViewProperty setting, string name)
        {
            PropertyInfo property = typeof(UsrWcDictationListViewProperty).GetProperty(name);
            // A name that matches no property reads as 0, which leaves the box clear.
            return property == null ? 0u : (uint)property.GetValue(setting, null);
        }

        private static void SetValue(UsrWcDictationListViewProperty setting, string name, uint value)
        {
            PropertyInfo property = typeof(UsrWcDictationListViewProperty).GetProperty(name);
            // Missing or read-only properties are skipped without error.
            if (property != null && property.CanWrite)
            {
                property.SetValue(setting, value, null);
            }
        }
    }
}
