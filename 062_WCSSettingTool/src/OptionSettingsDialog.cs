/*
 * Runs the option settings dialog, where a category tree on the left swaps one page control at a
 * time into the right-hand panel and the File menu lists languages. The constructor loads the
 * settings file twice, fills the language menu and image list, builds the tree, creates the page
 * controls and then applies localized text. SetStringData depends on that order because it writes
 * to the tree nodes and to every page control. OK validates the advanced download path, applies
 * the HTTPS port, writes the settings and saves the device management and logging pages. Cancel
 * and Exit only close the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCS.Settings;
using Minoza.Audio.Resource.GUIResource;
using GUIResources = Minoza.Audio.Resource.GUIResource.Properties.Resources;
using VersionInformationDialog = Minoza.Audio.WD.VersionInformationDialog;

namespace WCSSettingTool
{
    public partial class OptionSettingsDialog : Form
    {
        /// <summary>
        /// List of ToolStripMenuItem.
        /// </summary>
        List<ToolStripMenuItem> toolStripMenuItemList = new List<ToolStripMenuItem>();
        /// <summary>
        /// Each page control is created once by Initialize and kept for the dialog's life, so
        /// switching tree nodes reuses the same instance along with its unsaved edits.
        /// </summary>
        private PortControl portControl;
        private BackupControl backupControl;
        private AdvancedDownloadControl advancedDownloadControl;
        private DeviceManagementControl deviceManagementControl;
        private LoggingControl loggingControl;

        /// <summary>
        /// These values are stored in the Tag of each node built by InitializeTreeView and read
        /// back in folderTreeView_AfterSelect. Their names also serve as image keys in
        /// categoryTreeImageList.
        /// </summary>
        public enum SubCategoryType
        {
            General = 0,
            Port = 1,
            Backup = 2,
            AdvancedDownload = 3,
            Repository = 4,
            Logging = 5,
            VersionInformation = 6,
        }

        /// <summary>
        /// WorkflowType
        /// </summary>
        TreeNode workflowNode;

        /// <summary>
        /// Setting File
        /// </summary>
        SettingsFile settingFile = new SettingsFile(ModuleType.WCS);
        SettingsFile beforeChangeSettingFile;

        public OptionSettingsDialog()
        {
            InitializeComponent();

            // Get setting file value
            settingFile.GetSettingFileValue();
            // beforeChangeSettingFile is the object ChangeLanguageMenu writes to disk when the
            // language changes, so the language choice is persisted at once, independent of OK.
            // It is read apart from settingFile, so it keeps the settings as they were when the
            // dialog opened and the dialog's other edits are written only by OK.
            beforeChangeSettingFile = new SettingsFile(ModuleType.WCS);
            beforeChangeSettingFile.GetSettingFileValue();

            // Get language
            string languageType = settingFile.Language;
            // Initializes Glossary with the saved language so the GetString calls that follow use
            // it. SetStringData repeats this whenever the language changes.
            Glossary.Initialize("app", languageType);

            // Set language menu
            foreach (LanguageXML language in Glossary.GetLanguageList())
            {
                ToolStripMenuItem menu = new ToolStripMenuItem();
                // The language ID goes into Tag so LanguageChange can read back which language was
                // picked. The item whose ID equals the saved language starts out checked.
                menu.Tag = language.ID;
                menu.Text = language.Name;
                menu.Size = new Size(154, 22);
                menu.Click += LanguageChange;
                menu.Checked = false;

                if (languageType == language.ID)
                {
                    menu.Checked = true;
                }

                languageToolStripMenuItem.DropDown.Items.Add(menu);
            }

            // Init TreeView ImageList
            InitializeCategoryTreeImageList();

            // The image list is filled first because the nodes refer to images by key. The tree
            // must exist before SetStringData, which writes the text of workflowNode and its
            // children by index.
            InitializeTreeView();

            // Creates the page controls. This must run before SetStringData, which calls
            // SetStringData on each of them.
            Initialize();

            // Set string
            SetStringData();

            this.Icon = GUIResources.WCS;
        }

        private void LanguageChange(object sender, EventArgs e)
        {
            // Every entry in this dropdown is a language item built in the constructor, so
            // unchecking them all and then checking the sender leaves exactly one language marked.
            String langID = ((ToolStripMenuItem)sender).Tag.ToString();
            foreach (ToolStripMenuItem curItem in languageToolStripMenuItem.DropDownItems)
            {
                if (curItem != null)
                {
                    curItem.Checked = false;
                }
            }

            ((ToolStripMenuItem)sender).Checked = true;

            ChangeLanguageMenu((string)((ToolStripMenuItem)sender).Tag);
        }

        private void Initialize()
        {
            // Get Setting Value
            portControl = new PortControl();
            // The port comes from the current HTTPS binding rather than from settingFile, and
            // okButton_Click writes it back through the same installer class.
            portControl.Port = HttpsPortInstallerWCS.GetCurrentPortValue();

            // BackupControl and AdvancedDownloadControl receive the dialog's settingFile, the same
            // object that okButton_Click checks and writes.
            backupControl = new BackupControl(ref settingFile);
            advancedDownloadControl = new AdvancedDownloadControl(ref settingFile);
            deviceManagementControl = new DeviceManagementControl();
            loggingControl = new LoggingControl();
        }

        private void InitializeTreeView()
        {
            this.categoryTreeView.Nodes.Clear();
            // This local shadows the field of the same name; the field is assigned so
            // SetStringData can reach the root later. Node texts start empty and are filled in by
            // SetStringData in the chosen language.
            TreeNode workflowNode = categoryTreeView.Nodes.Add("");
            this.workflowNode = workflowNode;
            workflowNode.Tag = SubCategoryType.General;
            workflowNode.ImageKey = "";
            workflowNode.SelectedImageKey = "";

            // General
            Glossary.GetString((int)Glossary.ID.ID_Port);
            // Children are added in the order Port, Backup, AdvancedDownload, Repository, Logging.
            // SetStringData and okButton_Click address them by index 0 to 4, so any reordering
            // here must be matched there.
            workflowNode.Nodes.Add("");
            workflowNode.LastNode.Tag = SubCategoryType.Port;
            workflowNode.LastNode.ImageKey = SubCategoryType.Port.ToString();
            workflowNode.LastNode.SelectedImageKey = SubCategoryType.Port.ToString();

            workflowNode.Nodes.Add("");
            workflowNode.LastNode.Tag = SubCategoryType.Backup;
            workflowNode.LastNode.ImageKey = SubCategoryType.Backup.ToString();
            workflowNode.LastNode.SelectedImageKey = SubCategoryType.Backup.ToString();

            workflowNode.Nodes.Add("");
            workflowNode.LastNode.Tag = SubCategoryType.AdvancedDownload;
            workflowNode.LastNode.ImageKey = SubCategoryType.AdvancedDownload.ToString();
            workflowNode.LastNode.SelectedImageKey = SubCategoryType.AdvancedDownload.ToString();

            workflowNode.Nodes.Add("");
            workflowNode.LastNode.Tag = SubCategoryType.Repository;
            workflowNode.LastNode.ImageKey = SubCategoryType.Repository.ToString();
            workflowNode.LastNode.SelectedImageKey = SubCategoryType.Repository.ToString();

            workflowNode.Nodes.Add("");
            workflowNode.LastNode.Tag = SubCategoryType.Logging;
            workflowNode.LastNode.ImageKey = SubCategoryType.Logging.ToString();
            workflowNode.LastNode.SelectedImageKey = SubCategoryType.Logging.ToString();

            categoryTreeView.ExpandAll();
            // Opens on the Port page, the first child of the root.
            categoryTreeView.SelectedNode = workflowNode.FirstNode;
        }

        private void InitializeCategoryTreeImageList()
        {
            // Each key matches the ImageKey given to a node in InitializeTreeView, and the empty
            // key pairs with the root node.
            categoryTreeImageList.Images.Add("", GUIResources.DM_TM_Icon_TB_OptionSettings_22);
            categoryTreeImageList.Images.Add(SubCategoryType.Port.ToString(), GUIResources.DM_TM_Icon_Proxy_22);
            categoryTreeImageList.Images.Add(SubCategoryType.Backup.ToString(), GUIResources.DM_TM_Icon_BackupFolder_22);
            categoryTreeImageList.Images.Add(SubCategoryType.AdvancedDownload.ToString(), GUIResources.DM_TM_Icon_AudioClass_22);
            categoryTreeImageList.Images.Add(SubCategoryType.Repository.ToString(), GUIResources.DM_TM_Icon_TB_DeviceSettings_22);
            categoryTreeImageList.Images.Add(SubCategoryType.Logging.ToString(), GUIResources.LoggingOn);
        }

        private void folderTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (e.Node == null)
                {
                    return;
                }

                // The root node is tagged General, which matches no branch, so selecting it leaves
                // the current page on show. Any exception here, such as a Tag that is not a
                // SubCategoryType, is swallowed.
                SubCategoryType subCategoryType = (SubCategoryType)e.Node.Tag;
                if (subCategoryType == SubCategoryType.Port)
                {
                    // Clearing the panel first keeps only one page in it at a time.
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(portControl);

                }
                else if (subCategoryType == SubCategoryType.Backup)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(backupControl);

                }
                else if (subCategoryType == SubCategoryType.AdvancedDownload)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(advancedDownloadControl);

                }
                else if (subCategoryType == SubCategoryType.Repository)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(deviceManagementControl);
                }
                else if (subCategoryType == SubCategoryType.Logging)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(loggingControl);
                }

            }
            catch
            {

            }

        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Check Advanced Download path validate
                if ((settingFile.EnableAdvancedDownload == true) &&
                    (settingFile.EnableAdvancedDownloadSelectPath == true))
                {
                    // The path is checked only when both flags are on. On failure the tree moves
                    // to Nodes[0].Nodes[2], the AdvancedDownload page, and the check is repeated
                    // with true. The dialog then stays open without saving anything.
                    if (advancedDownloadControl.CheckFolderPath(settingFile.AdvancedDownloadSelectPath, false) == false)
                    {
                        categoryTreeView.SelectedNode = categoryTreeView.Nodes[0].Nodes[2];
                        categoryTreeView.Focus();
                        advancedDownloadControl.CheckFolderPath(settingFile.AdvancedDownloadSelectPath, true);
                        return;
                    }
                }
                // From here on, no path returns the user to the dialog: every branch, including an
                // exception, ends in Close.
                this.Hide();

                // Stop web service and server
                WCSRunningController wcsController = new WCSRunningController();
                // AppId
                GuidAttribute attributeAppId = GuidAttribute.GetCustomAttribute(typeof(WCSSettings).Assembly, typeof(GuidAttribute)) as GuidAttribute;
                // Doubled braces in the format string are literal, so a GUID value g becomes {g},
                // the form passed to ModifyHttpsPort as the app ID.
                string strAppId = string.Format("{{{0}}}", attributeAppId.Value);

                // A failed port update only shows a warning; the settings are still written
                // afterwards.
                if (HttpsPortInstallerWCS.ModifyHttpsPort(portControl.Port, strAppId, null) == false)
                {
                    System.Windows.Forms.MessageBox.Show(
                        Glossary.GetString((int)Glossary.ID.ID_UpdatingHttpsBindingFailedMsg),
                        Glossary.GetString((int)Glossary.ID.ID_General),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Write Setting File
                settingFile.WriteSettingsFile();

                // The device management and logging pages are stored through their own save
                // methods rather than through settingFile.
                deviceManagementControl.DeviceManagement_Save();

                loggingControl.LogSetting_Save();

                // Start web service and server
                wcsController.FinishControl();

                this.Close();
            }
            catch
            {
                // An exception at any step after validation closes the dialog, and the remaining
                // saves in the try block do not run.
                this.Close();
            }
        }

        private void FolderSettingsDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Set device language cheek mark.
        /// </summary>
        private void SetCheekMark()
        {
            // Clears the check state of each item in toolStripMenuItemList. The language items
            // themselves are checked and unchecked in LanguageChange.
            foreach (ToolStripMenuItem toolMenu in toolStripMenuItemList)
            {
                toolMenu.CheckState = CheckState.Unchecked;
            }
        }

        private void ChangeLanguageMenu(string languageType)
        {
            // Set the checked menu.
            SetCheekMark();

            // Save Language
            beforeChangeSettingFile.Language = languageType;
            beforeChangeSettingFile.WriteSettingsFile();

            // settingFile gets the same language so that SetStringData reads it and a later OK
            // write does not put back the old value.
            settingFile.Language = languageType;
            // Reset string
            SetStringData();
        }

        /// <summary>
        /// Set string data with language selected.
        /// </summary>
        private void SetStringData()
        {
            string languageType = settingFile.Language;
            // Reinitializes Glossary for the current language, so every GetString call below
            // returns text in that language.
            Glossary.Initialize("app", languageType);

            this.Text = Glossary.GetString((int)Glossary.ID.ID_OptionSetting);
            workflowNode.Text = Glossary.GetString((int)Glossary.ID.ID_General);
            // Indexes 0 to 4 follow the order in which InitializeTreeView added the children.
            workflowNode.Nodes[0].Text = Glossary.GetString((int)Glossary.ID.ID_Port);
            workflowNode.Nodes[1].Text = Glossary.GetString((int)Glossary.ID.ID_Backup);
            workflowNode.Nodes[2].Text = Glossary.GetString((int)Glossary.ID.ID_AdvancedDownload);
            workflowNode.Nodes[3].Text = Glossary.GetString((int)Glossary.ID.ID_DeviceManagement);
            workflowNode.Nodes[4].Text = Glossary.GetString((int)Glossary.ID.ID_Logging);

            fileToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_File);
            helpToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_Help);
            languageToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_Language);
            exitToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_Exit);
            legalNoticesToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_LegalNotices);
            versionInformationToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_VersionInformationMenu);
            trademarksToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_Trademarks);
            thirdPartyToolStripMenuItem.Text = Glossary.GetString((int)Glossary.ID.ID_ThirdPartySoftware);

            okButton.Text = Glossary.GetString((int)Glossary.ID.ID_OK);
            cancelButton.Text = Glossary.GetString((int)Glossary.ID.ID_Cancel);

            // Each page control refreshes its own labels. These calls need Initialize to have
            // created the controls.
            portControl.SetStringData();
            backupControl.SetStringData();
            advancedDownloadControl.SetStringData();
            deviceManagementControl.SetStringData();
            loggingControl.SetStringData();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void trademarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // LegalNoticer is built with settingFile.Language, which follows the most recent
            // choice from the language menu.
            LegalNoticer legalNotice = new LegalNoticer(settingFile.Language);
            legalNotice.ShowTrademarks();
        }

        private void thirdPartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LegalNoticer legalNotice = new LegalNoticer(settingFile.Language);
            legalNotice.ShowThirdPartySoftware();
        }

        private void versionInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new dialog is created on each click.
            VersionInformationDialog versionInformationDialog = new VersionInformationDialog();
            versionInformationDialog.ShowSettings();
        }
    }
}
