/*
 * Reacts to events from the folder property pages and the settings detail view on the folder
 * design page, and builds this part of the page's layout and event wiring. Property pages live in
 * _hstFolderProperties under a string key; that key is a tree node's Tag, and the name Nodes.Find
 * searches for. The handlers tick the recycle box node, pass category changes on, ask the user to
 * settle a clash between two auto-send channels, and turn a profile-creation request into a jump
 * to the Email/FTP category. NodeParty carries one moved folder's data from the tree into the move
 * pass of SetFolderData.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using DSS.GUIResourceLib;
using DSS.FileOperationLib;

namespace DSS.GUIControlLib.OptionDialog {
    public partial class FolderDesignSettingUC : SettingUC {
        enum FileOperationCommand { Add, Remove, Rename };

        /// <summary>
        /// When the selected folder's automatic cleaning is set to move its files to the recycle
        /// box, ticks the recycle box's node in the tree; this only happens while the recycle
        /// box's page is disabled.
        /// </summary>
        private void _ucSettingDetail_CleaningOptionChanged() {
            // Needs a selected node, because its Tag is the key for looking up its property page.
            if (trvSubCategory.Nodes.Count == 0 || trvSubCategory.SelectedNode == null)
                return;
            // _hstFoldertypes maps a folder type to the key under which that folder's page is
            // stored. The same key is the node name searched for below.
            string dictationKey = (string)_hstFoldertypes[FolderType.RecycleBox];
            DictationFolderPropertyPage dictationSettingUC = (DictationFolderPropertyPage)
                                                                        _hstFolderProperties[dictationKey];
            // With no recycle box page, or with one that is already enabled, there is nothing to
            // tick.
            if (dictationSettingUC == null || dictationSettingUC.Enabled)
                return;
            string nodeTag = (string)trvSubCategory.SelectedNode.Tag;
            DictationFolderPropertyPage setting = (DictationFolderPropertyPage) _hstFolderProperties[nodeTag] ;
            if (setting.Clean.Enabled && setting.Clean.Options == 
                DSS.FileOperationLib.FolderAttributes.AutoCleaning.Options.MoveToRecycleBox) {
                // Find searches all tree levels, collapsed branches too; a node's name is its key.
                TreeNode[] nodes = trvSubCategory.Nodes.Find(dictationKey, true);
                // Only the first match is ticked. Setting Checked raises the tree's BeforeCheck
                // and AfterCheck events, so trvSubCategory_BeforeCheck can still cancel it.
                if (nodes.Length != 0)
                    nodes[0].Checked = true;
            } // end if
        }
        private void _ucSettingDetail_CategoryChanged(object sender, 
            CategoryChangeEventArgs objArgs) {
            // The detail view's category change is passed on unchanged, with its original sender,
            // to this control's own listeners.
            OnCategoryChanged(sender, objArgs);
        }
        private void ucSettingDetail_TreeViewUpdated() {
            // The tree draws node text itself (OwnerDrawText through trvSubCategory_DrawNode), so
            // a repaint is queued to show changed settings.
            trvSubCategory.Invalidate();
        }
        private void FolderDesignSettingUC_CreateEmailFTPProfileNotify(
            bool blnCreateEmailProfile) {
            string strSubCtgType;
            //1. Make sure there is no current msg box to pop up
            _strSelectedSubCtg = "";
            // A selected node is required, because its Text is read below as the sub-category
            // being left.
            if (blnCreateEmailProfile)
                strSubCtgType = EmailFtpSettingUC.SubCategoryType.Email.ToString();
            else
                strSubCtgType = EmailFtpSettingUC.SubCategoryType.FTP.ToString();
            //2. Get into the Email SubCtg space
            CategoryChangeEventArgs objArgs = new CategoryChangeEventArgs(
                OptionBaseForm.CategoryType.FolderDesign.ToString(),
                trvSubCategory.SelectedNode.Text, 
                OptionBaseForm.CategoryType.EmailFTP.ToString(),
                strSubCtgType);

            // The change goes from FolderDesign, with the selected node's text as sub-category, to
            // EmailFTP. For example, true gives the "Email" sub-category and false gives "FTP".
            OnCategoryChanged(this, objArgs);
            // Set only after the category change has been raised, so handlers running during that
            // change still see the earlier value.
            _isCreateEmailFTPProfileNotify = true;
        }
        private void EmailFTP_EnabledChanged(object sender, EnabledChangedEventArgs e) {
            if (trvSubCategory.SelectedNode == null)
                return;
            // Only switching a channel on can cause a clash, so switching one off needs no check.
            if (e.Enabled == false)
                return;

            string tag = (string)trvSubCategory.SelectedNode.Tag;
            // The page of the selected folder holds all four channels. Its EnabledChanged sender
            // tells which channel was just switched on.
            DictationFolderPropertyPage setting = _hstFolderProperties[tag] 
                                                    as DictationFolderPropertyPage;

            // Channels clash in pairs: e-mail alternative with FTP alternative, and e-mail with
            // FTP. The user is asked only if the partner channel is already on.
            if (sender is SubmitForEmailAlternative) {
                if (setting.AutoSendViaFTPAlternative.Enabled == false)
                    return;
            } else if (sender is SubmitForFTPAlternative) {
                if (setting.AutoSendViaEmailAlternative.Enabled == false)
                    return;
            } else if (sender is SubmitForEmail) {
                if (setting.SubmitForFTP.Enabled == false)
                    return;
            } else if (sender is SubmitForFTP) {
                if (setting.SubmitForEmail.Enabled == false)
                    return;
            }

            DialogResult result = MessageBox.Show(
                Glossary.GetString(3288), Glossary.GetString(2804), 
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            // Yes keeps the channel just switched on and turns its partner off; No turns the
            // just-switched channel back off.
            if (result == DialogResult.Yes) {
                // Example: the user turns on SubmitForEmail while SubmitForFTP is on. Yes turns
                // SubmitForFTP off, and No turns SubmitForEmail back off.
                if(sender is SubmitForEmailAlternative) 
                    setting.AutoSendViaFTPAlternative.Enabled = false;
                else if (sender is SubmitForFTPAlternative)
                    setting.AutoSendViaEmailAlternative.Enabled = false;
                else if(sender is SubmitForEmail) 
                    setting.SubmitForFTP.Enabled = false;
                else if(sender is SubmitForFTP) 
                    setting.SubmitForEmail.Enabled = false;
            } else if (result == DialogResult.No) {
                if (sender is SubmitForEmailAlternative)
                    setting.AutoSendViaEmailAlternative.Enabled = false;
                else if( sender is SubmitForFTPAlternative) 
                    setting.AutoSendViaFTPAlternative.Enabled = false;
                else if(sender is SubmitForEmail) 
                    setting.SubmitForEmail.Enabled = false;
                else if(sender is SubmitForFTP) 
                    setting.SubmitForFTP.Enabled = false;
                
            } 
        }
        private void FolderDesignSettingUC_Load(object sender, EventArgs e) {
        }

        private void pnlSubCategory_Paint(object sender, PaintEventArgs e) {

        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose (disposing is true).
            // After that the base class releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(..., 0) moves a control to the front, so the last one,
        /// trvSubCategory, ends up on top of grpTreeView and the other controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new LockButton();
            this.btnRemove = new LockButton();
            this.btnNew = new LockButton();

            this.SuspendLayout();

            // Panel
            this.pnlSubCategory.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSubCategory_Paint);
            this.grpTreeView.Size = new System.Drawing.Size(246, 453);

            this.trvSubCategory.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.trvSubCategory.LineColor = System.Drawing.Color.Black;
            this.trvSubCategory.ShowNodeToolTips = true;

            this.trvSubCategory.Size = new System.Drawing.Size(230, 434);
            this.trvSubCategory.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvSubCategory_BeforeCheck);
            this.trvSubCategory.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvSubCategory_AfterCheck);
            this.trvSubCategory.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.trvSubCategory_DrawNode);
            this.trvSubCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSubCategory_AfterSelect);


            // btnAdd
            this.btnAdd.ControlLocked = false;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnAdd.Location = new System.Drawing.Point(8, 492);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(154, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "button1";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            // btnRemove
            this.btnRemove.ControlLocked = false;
            this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRemove.Location = new System.Drawing.Point(8, 517);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(154, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "button2";
            this.btnRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);

            // btnNew
            this.btnNew.ControlLocked = false;
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnNew.Location = new System.Drawing.Point(8, 466);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(154, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "button3";
            this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);

            // this
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnNew);
            this.Name = "FolderDesignSettingUC";
            this.Load += new System.EventHandler(this.FolderDesignSettingUC_Load);
            this.Controls.SetChildIndex(this.btnNew, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.btnRemove, 0);
            this.Controls.SetChildIndex(this.pnlSubCategory, 0);
            this.Controls.SetChildIndex(this.grpTreeView, 0);
            this.Controls.SetChildIndex(this.trvSubCategory, 0);
            this.ResumeLayout(false);
        }
    } // end class

    /// <summary>
    /// Holds one folder for the move pass of SetFolderData, with no checks on its values. That pass
    /// matches entries by CfgFolder.strPath against page paths. It also reads the parent type from
    /// ParentNode.TreeFolder, where a null ParentNode gives the no-parent marker.
    /// </summary>
    internal class NodeParty {
        private DSSTreeNode parentNode;
        private string childKey;
        private OptionManagement.CfgFdFolder cfgFolder;
        private bool newCfg;

        public DSSTreeNode ParentNode { 
            get { return parentNode; }
            set { parentNode = value; }
        }

        public string ChildKey {
            get { return childKey; }
            set { childKey = value; }
        }

        public OptionManagement.CfgFdFolder CfgFolder {
            get { return cfgFolder; }
            set { cfgFolder = value; }
        }

        public bool NewCfg {
            get { return newCfg; }
            set { newCfg = value; }
        }
    }
}
