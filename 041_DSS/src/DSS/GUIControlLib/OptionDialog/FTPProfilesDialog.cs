/*
 * Shows FTP profiles in a details list view and reports which ones the user picked. Callers assign
 * FTPProfiles first, which builds one row per profile keyed by its name, and may then preselect
 * rows by name. The selection getters map the indexes of selected rows back into the same
 * ArrayList. The Select button follows whether any row is selected, through the
 * SelectedIndexChanged handler.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using OptionManagement;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class FTPProfilesDialog : DialogForm
    {
        /// <summary>
        /// Profiles are kept in the same order as the list rows, so a row index is also an index
        /// into this list.
        /// </summary>
        ArrayList _arrFTPProfiles;
        bool _blnSelectedSingleProfile;

        public string SelectedProfileName
        {
            set
            {
                SelectedFTPProfile(value);
            }
            // Returns the name of the first selected row's profile, or null when no row is
            // selected.
            get
            {
                CfgMfFTPProfile objCfgMfFTPProfile = FindFTPProfile();
                if (objCfgMfFTPProfile == null)
                    return null;
                return objCfgMfFTPProfile.strProfileName;
            }
        }
        public ArrayList SelectedProfile
        {
            // Each name that matches a row selects that row, and earlier selections are not
            // cleared here.
            set
            {
                foreach (CfgMfFTPProfile s in value)
                    SelectedFTPProfile(s.strProfileName);
            }
            get
            {
                ArrayList r;
                FindFTPProfile(out r);

                return r;
            }
        }
        public ArrayList FTPProfiles
        {
            // Rows are keyed by profile name so that SelectedFTPProfile can find them by key. The
            // sub-items follow the column order set in InitializeFTPProfilesDialogComponent.
            set
            {
                _arrFTPProfiles = value;

                profileListView.Items.Clear();
                foreach (CfgMfFTPProfile s in _arrFTPProfiles)
                {
                    ListViewItem r = profileListView.Items.Add(s.strProfileName, s.strProfileName, 0);
                    r.SubItems.Add(s.strServerInformationAddress);
                    r.SubItems.Add(s.strLoginID);
                    r.SubItems.Add(s.strDirectryForDictation);
                    r.SubItems.Add(s.strDirectryForDocument);
                }
            }
        }
        public bool MultiSelect
        {
            set
            {
                profileListView.MultiSelect = value;
            }
            get
            {
                return profileListView.MultiSelect;
            }
        }
        /// <summary>
        /// Setting this to true turns MultiSelect off. A later write to MultiSelect changes the
        /// list without updating this flag.
        /// </summary>
        public bool SelectedSingleProfile
        {
            set
            {
                _blnSelectedSingleProfile = value;
                profileListView.MultiSelect = !_blnSelectedSingleProfile;
            }
            get
            {
                return _blnSelectedSingleProfile;
            }
        }
        public FTPProfilesDialog()
        {
            InitializeComponent();
            InitializeFTPProfilesDialogComponent();
        }

        private void InitializeFTPProfilesDialogComponent()
        {
            this.Text = Glossary.GetString(2748);

            // Columns are added in the same order as the sub-items that the FTPProfiles setter
            // adds to each row.
            profileListView.Columns.Add(Glossary.GetString(1134), 100);
            profileListView.Columns.Add(Glossary.GetString(2764), 150);
            profileListView.Columns.Add(Glossary.GetString(2649), 75);
            profileListView.Columns.Add(Glossary.GetString(2763), 150);
            profileListView.Columns.Add(Glossary.GetString(2737), 150);

            selectButton.Text = Glossary.GetString(2561);
            closeButton.Text = Glossary.GetString(2559);

            SetAccessibility();
        }

        private void SetAccessibility()
        {
            this.AccessibleName = this.Text;
            this.AccessibleRole = AccessibleRole.Dialog;
            profileListView.AccessibleName = this.Text;
        }

        private void SelectSetting(bool enableSelect)
        {
            selectButton.Enabled = enableSelect;
        }

        private CfgMfFTPProfile FindFTPProfile()
        {
            if (profileListView.SelectedItems.Count == 0)
                return null;

            // This indexing is correct only because rows were added in the same order as the list.
            return (CfgMfFTPProfile)_arrFTPProfiles[profileListView.SelectedItems[0].Index];
        }
        private void FindFTPProfile(out ArrayList arrSelectedProfiles)
        {
            arrSelectedProfiles = new ArrayList();

            if (profileListView.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem s in profileListView.SelectedItems)
                arrSelectedProfiles.Add(_arrFTPProfiles[s.Index]);
        }

        private void SelectedFTPProfile(string strProfileName)
        {
            // With false, only item keys are searched, not sub-items. If several rows share a
            // name, the first match is used, and an unknown name changes nothing.
            ListViewItem[] s = profileListView.Items.Find(strProfileName, false);
            if (s.Length == 0)
                return;

            s[0].Focused = true;
            s[0].Selected = true;
            selectButton.Enabled = true;
        }

        private void profileListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, deselecting the last selected row sets the count to 0, which disables
            // Select.
            SelectSetting(profileListView.SelectedItems.Count != 0);
        }
    }
}
