using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Dialog for setting the FTP profiles to send configuration or distribute templates to.
    /// </summary>
    public partial class SetFTPDistinationsDialog : DialogForm
    {
        #region Public accessors

        /// <summary>
        /// Gets or sets the list with names of profiles to display in the listview.
        /// If new profiles must be selected by the user when the set profiles do not exist anymore,
        /// the new profiles set by the user will be returned with the <see cref="SendFTPProfiles"/> property.
        /// </summary>
        public List<string> ProfileNames
        {
            get
            {
                List<string> list = new List<string>(profileListView.Items.Count);

                foreach (ListViewItem listViewItem in profileListView.Items)
                {
                    list.Add(listViewItem.Text);
                }

                return list;
            }
            set
            {
                // All CfgMfFTPProfile with a name that matches a string in List<String>
                var selectedProfiles = new ArrayList();
                // Only profiles in the current FTPProfiles list are listed, so names that no
                // longer exist are dropped silently. FTPProfiles must be set before this setter,
                // or the loop fails on a null list. Existing items are not cleared, so setting
                // this twice appends.
                foreach (CfgMfFTPProfile profile in _arrFTPProfiles)
                {
                    if (value.Contains(profile.strProfileName))
                    {
                        selectedProfiles.Add(profile);
                    }
                }

                SetListViewItem(selectedProfiles);
            }
        }

        /// <summary>
        /// Gets or sets the list with IDs of profiles to display in the listview.
        /// If new profiles must be selected by the user when the set profiles do not exist anymore,
        /// the new profiles set by the user will be returned with the <see cref="SendFTPProfiles"/> property.
        /// </summary>
        public List<uint> ProfileIds
        {
            get
            {
                List<uint> list = new List<uint>(profileListView.Items.Count);

                foreach (ListViewItem listViewItem in profileListView.Items)
                {
                    // Every item in the profile list gets its profile as Tag in SetListViewItem,
                    // so the cast holds for any item added through that method.
                    CfgMfFTPProfile profile = (CfgMfFTPProfile)listViewItem.Tag;
                    list.Add(profile.uiProfileId);
                }

                return list;
            }
            set
            {
                // All CfgMfFTPProfile with an id that matches a uint in List<uint>
                var selectedProfiles = new ArrayList();
                // As with ProfileNames, only IDs found in FTPProfiles are listed, and repeated
                // sets append to the existing items.
                foreach (CfgMfFTPProfile profile in _arrFTPProfiles)
                {
                    if (value.Contains(profile.uiProfileId))
                    {
                        selectedProfiles.Add(profile);
                    }
                }

                SetListViewItem(selectedProfiles);
            }
        }

        /// <summary>
        /// Sets an <see cref="ArrayList"/> containing <see cref="CfgMfFTPProfile"/> objects.
        /// </summary>
        public ArrayList FTPProfiles
        {
            set
            {
                _arrFTPProfiles = value;
            }
        }

        /// <summary>
        /// Gets an <see cref="ArrayList"/> that contains <see cref="CfgMfFTPProfile"/> objects to send configuration or distribute templates to.
        /// </summary>
        public ArrayList SendFTPProfiles
        {
            get
            {
                ArrayList arrSendFTPProfiles = new ArrayList();

                foreach (ListViewItem listViewItem in profileListView.Items)
                {
                    // Profiles are matched back to FTPProfiles by name, not by the item Tag. An
                    // item whose name is no longer in that list is left out of the result. With
                    // duplicate names, the first match wins.
                    foreach (CfgMfFTPProfile profile in _arrFTPProfiles)
                    {
                        if (profile.strProfileName.Equals(listViewItem.Text))
                        {
                            arrSendFTPProfiles.Add(profile);
                            break;
                        }
                    }
                }

                return arrSendFTPProfiles;
            }
        }

        /// <summary>
        /// Gets or sets a value which states whether or not the Options button should be displayed.
        /// </summary>
        public bool ShowOptionSettings
        {
            get
            {
                return showOption;
            }
            set
            {
                showOption = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which states whether or not automatically distributing profiles is enabled.
        /// </summary>
        public bool Enable
        {
            get
            {
                return autoSendCheckBox.Checked;
            }
            set
            {
                autoSendCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which states whether or not a prompt is displayed when S4 is closed or goes into active standby.
        /// </summary>
        public bool Prompt
        {
            get
            {
                return checkDialogCheckBox.Checked;
            }
            set
            {
                checkDialogCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Set image list to represent image of each file is able to send such as rtf, wav, dss from <see cref="DictationForm"/>.
        /// </summary>
        public ImageList imageList
        {
            set
            {
                fileItemListView.SmallImageList = value;
            }
        }

        /// <summary>
        /// Instructs the FTP profile dialog to display files to be sent rather than profiles to send to.
        /// </summary>
        public bool EnableListView
        {
            set
            {
                Size size = Size;
                if (!value)
                {
                    // Hiding the file list shrinks the dialog by its panel height. For example,
                    // with panel1 at 134, a 342 high client area becomes 208. The Send button then
                    // reads as OK because nothing is being sent.
                    size.Height -= panel1.Height;
                    Size = size;
                    panel1.Visible = false;
                    sendButton.Text = Glossary.GetString((int)StringId.IDS_OK_BUTTON_CAPTION);
                }
                else
                {
                    // Showing the file list hides the option panel instead and subtracts its
                    // height of 45. Each set shrinks the dialog again, so this setter is meant to
                    // be applied once per dialog.
                    size.Height -= optionPanel.Height;
                    Size = size;
                    optionPanel.Visible = false;
                    sendButton.Text = Glossary.GetStringTrimAccesskey((int)StringId.IDS_SEND_BUTTON);
                }
            }
        }

        /// <summary>
        /// Sets the String arrays representing files to distribute or send.
        /// </summary>
        public List<String[]> ItemArray
        {
            set
            {
                SetDisplayItem(value);
            }
        }
        /// <summary>
        /// Gets or sets a value which states whether or not multiple profiles can be selected.
        /// </summary>
        public bool MultiSelectProfiles
        {
            get { return blnMultiSelect; }
            set { blnMultiSelect = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetFTPDistinationsDialog()
        {
            InitializeComponent();
            InitializeSetFTPDistinationsDialogComponent();
            // Multi-select is the default and is set after component setup, so callers change it
            // through MultiSelectProfiles before the dialog is shown.
            blnMultiSelect = true;
        }

        #endregion

        #region Private methods

        private void InitializeSetFTPDistinationsDialogComponent()
        {
            Text = Glossary.GetString((int)StringId.IDS_SEND_PROFILES);

            profileListView.Columns.Add(Glossary.GetString((int)StringId.IDS_NAME_COLUMN), 75);
            profileListView.Columns.Add(Glossary.GetString((int)StringId.IDS_ADDRESS_COLUMN), 200);
            profileListView.Columns.Add(Glossary.GetString((int)StringId.IDS_ID_COLUMN), 75);
            profileListView.Columns.Add(Glossary.GetString((int)StringId.IDS_DICTATOR_DIRECTORY_COLUMN), 200);

            toButton.Text = Glossary.GetString((int)StringId.IDS_TO_BUTTON);
            sendButton.Text = Glossary.GetStringTrimAccesskey((int)StringId.IDS_SEND_BUTTON);
            cancelButton.Text = Glossary.GetString((int)StringId.IDS_CANCEL_BUTTON);

            autoSendCheckBox.Text = Glossary.GetString((int)StringId.IDS_AUTO_SEND_ENABLE);
            checkDialogCheckBox.Text = Glossary.GetString((int)StringId.IDS_PROMPT_ON_CLOSE);

            fileItemListView.Columns.Add(Glossary.GetString((int)StringId.IDS_INSTRUCTION_COLUMN), 275);
            fileItemListView.Columns.Add(Glossary.GetString((int)StringId.IDS_SIZE_COLUMN), 75);
            fileItemListView.Columns.Add(Glossary.GetString((int)StringId.IDS_DATE_COLUMN), 200);

            // Accessibility information setup
            SetAccessibility();

            // The layout is adjusted after the captions are set, so any height change applies to
            // the dialog as the designer built it.
            RecalculateLayout();
        }

        private void SetAccessibility()
        {
            AccessibleName = Text;
            AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            // The profile list borrows the To button caption as its accessible name, since the
            // button acts as the label for that list.
            profileListView.AccessibleName = toButton.Text;
            fileItemListView.AccessibleName = Glossary.GetString((int)StringId.IDS_ITEMS_TO_SEND);
        }

        /// <summary>
        /// Reduces the dialog height by the option panel height when option settings are shown.
        /// </summary>
        private void RecalculateLayout()
        {
            Int32 height = Height;

            // This runs from the constructor, where ShowOptionSettings still holds its default of
            // false, so the height is unchanged unless the order of initialization is altered.
            // Setting ShowOptionSettings later does not call this again.
            if (ShowOptionSettings)
            {
                height -= optionPanel.Height;
            }

            Height = height;
        }

        private void SetDisplayItem(List<String[]> arrayList)
        {
            for (Int32 i = 0; i < arrayList.Count; i++)
            {
                // The icon key is taken from the first string of each entry, so it must be a file
                // name whose extension matches a key in the small image list set through
                // imageList. The first three strings of each entry are read, so shorter arrays
                // throw.
                String iconKey = GetIconKey(arrayList[i][0]);
                ListViewItem listViewItem = fileItemListView.Items.Add(arrayList[i][0], iconKey);
                listViewItem.SubItems.Add(arrayList[i][1]);
                listViewItem.SubItems.Add(arrayList[i][2]);
            }
        }

        internal void SetDisplayItem(ListViewItem[] arrayList)
        {
            // Unlike the List overload, this overload replaces the whole file list instead of
            // appending to it.
            fileItemListView.Items.Clear();
            fileItemListView.Items.AddRange(arrayList);
        }

        private String GetIconKey(String target)
        {
            // Split on '.' keeps every segment and the last one is used as the key, so
            // "report.final.rtf" gives "rtf". A name with no dot yields the whole name as the key.
            String[] from = target.Split(new Char[] { '.' });

            return from[from.Length - 1];
        }

        private void To_Click(Object sender, EventArgs e)
        {
            FTPProfilesDialog ftpProfilesDialog = new FTPProfilesDialog();

            ftpProfilesDialog.FTPProfiles = _arrFTPProfiles;
            // The selection mode is passed on to the profile picker, so a single-select caller
            // receives at most the profile chosen there.
            ftpProfilesDialog.MultiSelect = blnMultiSelect;

            if (ftpProfilesDialog.ShowDialog() == DialogResult.OK)
            {
                // The list is cleared only when the user confirms with OK, so cancelling the To
                // dialog keeps the profiles listed before.
                profileListView.Items.Clear();
                ArrayList arrSeletedProfiles = ftpProfilesDialog.SelectedProfile;

                SetListViewItem(arrSeletedProfiles);
            }

            // The picker is disposed once its selection has been read, because SelectedProfile is
            // read before this point.
            ftpProfilesDialog.Dispose();
        }

        private void SetListViewItem(ArrayList arrProfiles)
        {
            foreach (CfgMfFTPProfile profile in arrProfiles)
            {
                // The profile name serves as both the item text and its key, and image index 0 is
                // assigned. Five values are added as subitems, but only four columns are defined,
                // so the document directory is stored without a visible column.
                ListViewItem listViewItem = profileListView.Items.Add(profile.strProfileName, profile.strProfileName, 0);
                listViewItem.SubItems.Add(profile.strServerInformationAddress);
                listViewItem.SubItems.Add(profile.strLoginID);
                listViewItem.SubItems.Add(profile.strDirectryForDictation);
                listViewItem.SubItems.Add(profile.strDirectryForDocument);
                listViewItem.Tag = profile;
            }

            // The Send button starts disabled in the designer and is only enabled here, once at
            // least one profile has been listed. An empty selection from the To dialog leaves it
            // disabled.
            sendButton.Enabled = (arrProfiles.Count > 0);
        }

        #endregion

        #region Private data members

        /// <summary>
        /// Array used which FTP Profiles are populated by.
        /// </summary>
        private ArrayList _arrFTPProfiles;

        /// <summary>
        /// True to show more option settings and false otherwise.
        /// </summary>
        private Boolean showOption;

        /// <summary>
        /// True if calling the dialog with text template, config category to multi select.
        /// calling the dialog with text template, scan to single select.
        /// Default is multi select.
        /// </summary>
        private Boolean blnMultiSelect;

        #endregion
    }
}
