/*
 * Shows a fixed-size options form with a category tree on the left and a page panel on the right.
 * The constructor fills the image list before building the tree, because each node refers to an
 * image by key. It then loads one config object that all four page controls share, and each
 * control also gets the apply button. Selecting a node swaps in the page named by the node's Tag.
 * OK saves and closes, while Apply saves and reloads a fresh config into the same controls. F1 and
 * the caption help button open a help topic chosen from the selected node's path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    /// <summary>
    ///  Option settings dialog.
    /// </summary>
    public class OptionSettingsDialog : Form
    {
        /// <summary>
        /// Shared by every page control, so OK or Apply saves the edits from all pages in one Save
        /// call. ReConfig replaces this object after each Apply.
        /// </summary>
        private ConfigBase config;
        /// <summary>
        /// Each page control is created once and re-added to the panel on every selection, so
        /// unsaved edits survive switching between pages.
        /// </summary>
        private GeneralControl generalControl;
        private DownloadControl downloadControl;
        private AdvancedDownloadControl advancedDownloadControl;
        private LoggingControl loggingControl;        

        #region Constructor

        /// <summary>
        ///  Option settings dialog.
        /// </summary>
        public OptionSettingsDialog()
        {
            InitializeComponent();
            InitializeCategoryTreeImageList();

            Text = Glossary.GetStringWithTrimAmpersand(3701);
            Icon = Resources.Icon_FD;
            okButton.Text = Glossary.GetString(1001);
            cancelButton.Text = Glossary.GetString(1002);
            applyButton.Text = Glossary.GetString(1003);

            InitializeTreeView();            
            Initialize();
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Runs after InitializeTreeView, so the page controls are created only after the tree and
        /// its initial selection exist. Apply starts disabled until there is something to apply.
        /// </summary>
        private void Initialize()
        {
            config = ConfigBase.CreateInstance(true);
            applyButton.Enabled = false;

            generalControl = new GeneralControl(config, applyButton);
            downloadControl = new DownloadControl(config, applyButton);
            advancedDownloadControl = new AdvancedDownloadControl(config, applyButton);
            loggingControl = new LoggingControl(config, applyButton);
        }

        /// <summary>
        /// Swaps a newly created config into the existing page controls instead of building new
        /// ones, so the panel's current child stays valid after Apply.
        /// </summary>
        private void ReConfig()
        {
            config = ConfigBase.CreateInstance(true);
            applyButton.Enabled = false;

            generalControl.ReConfig(config);
            downloadControl.ReConfig(config);
            advancedDownloadControl.ReConfig(config);
            loggingControl.ReConfig(config);
        }

        private void InitializeTreeView()
        {
            categoryTreeView.Nodes.Clear();

            // The root node's image key is its own trimmed glossary text, the same key registered
            // first in InitializeCategoryTreeImageList. The child nodes use enum names as image
            // keys instead.
            TreeNode generalNode = categoryTreeView.Nodes.Add(Glossary.GetStringWithTrimAmpersand(3701));
            // The root also carries the General tag, so selecting it shows the same page as the
            // General child.
            generalNode.Tag = SubCategoryType.General;
            generalNode.ImageKey = Glossary.GetStringWithTrimAmpersand(3701);
            generalNode.SelectedImageKey = Glossary.GetStringWithTrimAmpersand(3701);

            generalNode.Nodes.Add(Glossary.GetString(3702));
            generalNode.LastNode.Tag = SubCategoryType.General;
            generalNode.LastNode.ImageKey = OptionSettingsDialog.SubCategoryType.General.ToString();
            generalNode.LastNode.SelectedImageKey = OptionSettingsDialog.SubCategoryType.General.ToString();

            generalNode.Nodes.Add(Glossary.GetString(3703));
            generalNode.LastNode.Tag = SubCategoryType.Download;
            generalNode.LastNode.ImageKey = OptionSettingsDialog.SubCategoryType.Download.ToString();
            generalNode.LastNode.SelectedImageKey = OptionSettingsDialog.SubCategoryType.Download.ToString();

            generalNode.Nodes.Add(Glossary.GetString(3704));
            generalNode.LastNode.Tag = SubCategoryType.AdvancedDownload;
            generalNode.LastNode.ImageKey = OptionSettingsDialog.SubCategoryType.AdvancedDownload.ToString();
            generalNode.LastNode.SelectedImageKey = OptionSettingsDialog.SubCategoryType.AdvancedDownload.ToString();

            generalNode.Nodes.Add(Glossary.GetString(3705));
            generalNode.LastNode.Tag = SubCategoryType.Logging;
            generalNode.LastNode.ImageKey = OptionSettingsDialog.SubCategoryType.Logging.ToString();
            generalNode.LastNode.SelectedImageKey = OptionSettingsDialog.SubCategoryType.Logging.ToString();
                        
            categoryTreeView.ExpandAll();
            // The General child is preselected, and its page is then supplied by
            // folderTreeView_AfterSelect from the node's Tag.
            categoryTreeView.SelectedNode = generalNode.FirstNode;
        }

        private void InitializeCategoryTreeImageList()
        {
            this.categoryTreeImageList.Images.Add(
                Glossary.GetStringWithTrimAmpersand(3701),
                (Image)Resources.DM_TM_Icon_WorkflowSettings_22);

            this.categoryTreeImageList.Images.Add(
                OptionSettingsDialog.SubCategoryType.General.ToString(),
                (Image)Resources.DM_TM_Icon_General_22);

            this.categoryTreeImageList.Images.Add(
                OptionSettingsDialog.SubCategoryType.Download.ToString(),
                (Image)Resources.DM_TM_Icon_Download_22);

            this.categoryTreeImageList.Images.Add(
                OptionSettingsDialog.SubCategoryType.AdvancedDownload.ToString(),
                (Image)Resources.DM_TM_Icon_AudioClass_22);              

            this.categoryTreeImageList.Images.Add(
                OptionSettingsDialog.SubCategoryType.Logging.ToString(),
                (Image)Resources.LoggingOn);
        }

        #region Key Event

        /// <summary>
        /// F1 opens help, but the key is still passed to the base class, so normal dialog key
        /// handling continues.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData.Equals(Keys.F1))
                ShowHelp();
            return base.ProcessDialogKey(keyData);
        }

        #endregion KeyEvent

        #region Help

        /// <summary>
        /// The topic defaults to COMMON and stays there when no node is selected or the path
        /// matches no known page.
        /// </summary>
        private void ShowHelp()
        {
            HelpAccesser.HelpTopic ht = HelpAccesser.HelpTopic.COMMON;

            TreeNode node = categoryTreeView.SelectedNode;
            if (node == null)
            {
                HelpAccesser.Show(ht);
                return;
            }

            // FullPath joins node texts with the tree's path separator, which defaults to a
            // backslash. Selecting the Download child yields the root text, a backslash and the
            // text of entry 3703, which matches download_id.
            string base_id = Glossary.GetStringWithTrimAmpersand(3701);
            string general_id = base_id + @"\" + Glossary.GetString(3702);
            string download_id = base_id + @"\" + Glossary.GetString(3703);
            string adv_id = base_id + @"\" + Glossary.GetString(3704);
            string log_id = base_id + @"\" + Glossary.GetString(3705);
            string tree_path = node.FullPath;

            if (tree_path.Equals(base_id))
            {
                ht = HelpAccesser.HelpTopic.FD_OPT_TOP;
            }
            else if (tree_path.Equals(general_id))
            {
                ht = HelpAccesser.HelpTopic.FD_OPT_GENERAL;
            }
            else if (tree_path.Equals(download_id))
            {
                ht = HelpAccesser.HelpTopic.FD_OPT_DOWNLOAD;
            }
            else if (tree_path.Equals(adv_id))
            {
                ht = HelpAccesser.HelpTopic.FD_OPT_ADV_DOWNLOAD;
            }
            else if (tree_path.Equals(log_id))
            {
                ht = HelpAccesser.HelpTopic.FD_OPT_LOGGING;
            }
            HelpAccesser.Show(ht);
        }

        #endregion Help

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// The Tag is unboxed to SubCategoryType, and any exception is reported in a message box
        /// instead of propagating out of the event. A Tag outside the four values is logged and
        /// leaves the panel as it was.
        /// </summary>
        private void folderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node == null)
                    return;

                if ((SubCategoryType)e.Node.Tag == SubCategoryType.General)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(this.generalControl);
                }
                else if ((SubCategoryType)e.Node.Tag == SubCategoryType.Download)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(this.downloadControl);
                }
                else if ((SubCategoryType)e.Node.Tag == SubCategoryType.AdvancedDownload)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(this.advancedDownloadControl);
                }                
                else if ((SubCategoryType)e.Node.Tag == SubCategoryType.Logging)
                {
                    subCategoryPanel.Controls.Clear();
                    subCategoryPanel.Controls.Add(this.loggingControl);
                }
                else
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "e.Node.Tag=[{0}]",
                        e.Node.Tag.ToString());
                }
            }
            catch (Exception exp)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, exp.Message));
            }
        }

        /// <summary>
        /// okButton has DialogResult.OK, which would close a modal form after the click. Setting
        /// None on failure keeps the dialog open so the error can be corrected.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                config.Save();

                this.Close();
            }
            catch (Exception exp)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, exp.Message));
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// ReConfig runs only if Save succeeds. On failure, the current config and the Apply button
        /// state are left as they are.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            try
            {
                config.Save();
                ReConfig();
            }
            catch (Exception exp)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, exp.Message));
            }
        }

        /// <summary>
        /// Setting Cancel stops the caption help button from entering its default help mode, so the
        /// page-specific topic opens directly.
        /// </summary>
        private void FolderSettingsDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                ShowHelp();
            }
            catch (Exception exp)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, exp.Message));
            }
        }

        #endregion Event Handlers

        #region Initilalize Controls

        /// <summary>
        /// components owns categoryTreeImageList, so disposing it releases the tree images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Text values set here are overwritten by glossary strings in the constructor after
        /// this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.borderLabel = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.categoryPanel = new System.Windows.Forms.Panel();
            this.subCategoryPanel = new System.Windows.Forms.Panel();
            this.treePanel = new System.Windows.Forms.Panel();
            this.categoryTreeView = new System.Windows.Forms.TreeView();
            this.categoryTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonPanel.SuspendLayout();
            this.categoryPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.borderLabel);
            this.buttonPanel.Controls.Add(this.applyButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 445);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(794, 52);
            this.buttonPanel.TabIndex = 3;
            // 
            // borderLabel
            // 
            this.borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.borderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.borderLabel.Location = new System.Drawing.Point(0, 0);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(794, 2);
            this.borderLabel.TabIndex = 4;
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(692, 10);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(90, 28);
            this.applyButton.TabIndex = 3;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(596, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 28);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Location = new System.Drawing.Point(500, 10);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 28);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // categoryPanel
            // 
            this.categoryPanel.Controls.Add(this.subCategoryPanel);
            this.categoryPanel.Controls.Add(this.treePanel);
            this.categoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryPanel.Location = new System.Drawing.Point(0, 0);
            this.categoryPanel.Name = "categoryPanel";
            this.categoryPanel.Size = new System.Drawing.Size(794, 445);
            this.categoryPanel.TabIndex = 1;
            // 
            // subCategoryPanel
            // 
            this.subCategoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subCategoryPanel.Location = new System.Drawing.Point(238, 0);
            this.subCategoryPanel.Name = "subCategoryPanel";
            this.subCategoryPanel.Size = new System.Drawing.Size(556, 445);
            this.subCategoryPanel.TabIndex = 2;
            // 
            // treePanel
            // 
            this.treePanel.Controls.Add(this.categoryTreeView);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.treePanel.Location = new System.Drawing.Point(0, 0);
            this.treePanel.Name = "treePanel";
            this.treePanel.Size = new System.Drawing.Size(238, 445);
            this.treePanel.TabIndex = 1;
            // 
            // categoryTreeView
            // 
            this.categoryTreeView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.categoryTreeView.HideSelection = false;
            this.categoryTreeView.ImageIndex = 0;
            this.categoryTreeView.ImageList = this.categoryTreeImageList;
            this.categoryTreeView.Location = new System.Drawing.Point(12, 12);
            this.categoryTreeView.Name = "categoryTreeView";
            this.categoryTreeView.SelectedImageIndex = 0;
            this.categoryTreeView.ShowRootLines = false;
            this.categoryTreeView.Size = new System.Drawing.Size(220, 427);
            this.categoryTreeView.TabIndex = 1;
            this.categoryTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
            // 
            // categoryTreeImageList
            // 
            this.categoryTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.categoryTreeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.categoryTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OptionSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(794, 497);
            this.Controls.Add(this.categoryPanel);
            this.Controls.Add(this.buttonPanel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionSettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Option Settings";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FolderSettingsDialog_HelpButtonClicked);
            this.buttonPanel.ResumeLayout(false);
            this.categoryPanel.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Initilalize Controls

        #region Define

        /// <summary>
        /// Used as node Tags to pick the page control. Their ToString names also serve as image
        /// keys for the child nodes.
        /// </summary>
        public enum SubCategoryType
        {
            General,
            Download,
            AdvancedDownload,
            Logging
        }
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel buttonPanel;
        private Button applyButton;
        private Button cancelButton;
        private Button okButton;
        private Panel categoryPanel;
        private Panel subCategoryPanel;
        private Panel treePanel;
        private TreeView categoryTreeView;
        private ImageList categoryTreeImageList;
        
        private Label borderLabel;
        
        #endregion Define
    }
}
