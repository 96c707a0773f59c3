/*
 * Shows a modal folder picker: it builds a tree of dictation folders and, when OK is pressed,
 * exposes the chosen folder's ID through SelectedFolderID. The constructor switches to a wait
 * cursor, fills the image list, sets localized captions and builds the tree, and the Load handler
 * restores the cursor. Tree building runs in two passes. Folders registered in the config come
 * first. Then the file system is walked for directories not yet registered, and each one is
 * appended to the config object and to its parent's child list before getting a node. Selecting
 * the download tray disables OK.
 */
namespace DSS.App.FileDownloader
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    public class FolderSelectDialog : Form
    {
        /// <summary>
        /// Holds the designer-created image list and is disposed together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TreeView folderTreeView;

        private System.Windows.Forms.Button okButton;

        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Suffix that GetImageKey appends to a folder type name for network folders, for example
        /// FolderA becomes "FolderA_Net".
        /// </summary>
        private const String ImageKeyNetwork = "_Net";

        private System.Windows.Forms.ImageList folderTreeImageList;

        /// <summary>
        /// Read for the registered tray folders and also modified, because every unregistered
        /// directory found on disk is appended to it through AppendSubFolder.
        /// </summary>
        private ConfigBase configXml;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.folderTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // folderTreeView
            this.folderTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.ImageIndex = 0;
            this.folderTreeView.ImageList = this.folderTreeImageList;
            this.folderTreeView.Location = new System.Drawing.Point(12, 11);
            this.folderTreeView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.folderTreeView.Name = "folderTreeView";
            this.folderTreeView.SelectedImageIndex = 0;
            this.folderTreeView.Size = new System.Drawing.Size(226, 318);
            this.folderTreeView.TabIndex = 0;
            this.folderTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.folderTreeView_DrawNode);
            this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
            // folderTreeImageList
            this.folderTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.folderTreeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.folderTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // okButton
            this.okButton.Location = new System.Drawing.Point(244, 11);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(82, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // cancelButton
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(244, 38);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(82, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // FolderSelectDialog
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(338, 340);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.folderTreeView);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FolderSelectDialog";
            this.Load += new System.EventHandler(this.FolderSelectDialog_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 選択されたフォルダID
        /// </summary>
        public string SelectedFolderID
        {
            get { return this.selectedFolderID; }
        }

        /// <summary>
        /// Stays empty until OK succeeds, so it is still empty after Cancel.
        /// </summary>
        private string selectedFolderID = string.Empty;

        /// <summary>
        /// Captured in the constructor and put back in FolderSelectDialog_Load.
        /// </summary>
        private Cursor previousCursor = Cursors.Default;

        public FolderSelectDialog( ConfigBase configXml )
        {
            // The wait cursor covers tree building, which scans directories and may be slow on
            // network paths.
            this.previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            this.InitializeComponent();
            // Must follow InitializeComponent, which creates folderTreeImageList.
            this.InitializeFolderTreeImageList();

            this.Text = Glossary.GetString( 4108 );
            this.okButton.Text = Glossary.GetString( 1001 );
            this.cancelButton.Text = Glossary.GetString( 1002 );

            // Must be assigned before InitializeTreeView, which reads it.
            this.configXml = configXml;

            InitializeTreeView();
        }

        /// <summary>
        /// Order matters here: nodes are cleared, registered folders are added, disk-only folders
        /// are added, and then the tree is sorted, expanded and given its first selection, all
        /// inside BeginUpdate/EndUpdate.
        /// </summary>
        private void InitializeTreeView()
        {
            try {
                this.folderTreeView.BeginUpdate();

                this.folderTreeView.Nodes.Clear();

                // ディクテーションボックス
                List<DictationTrayFolder> dictationTrayFolderList = this.configXml.GetAllDictationTrayFolder();
                foreach (DictationTrayFolder folder in dictationTrayFolderList) {
                    // A registered folder whose parent ID is not yet in the tree goes to the root,
                    // so the order of the config's list decides nesting for registered subfolders.
                    // The null returned for missing subfolder directories is ignored here.
                    this.AddNode( folder );
                }

                // まだConfig.xmlに登録されていないサブフォルダもツリーには表示する
                foreach (DictationTrayFolder folder in dictationTrayFolderList) {
                    // Runs only after every registered node exists, because the first-level disk
                    // folders find their parent node by ID through FindNode.
                    this.AddNotRegistedSubFolder( folder );
                }

                // Sort is called after all nodes are added, so nodes are not inserted in sorted
                // order while they are being built.
                this.folderTreeView.TreeViewNodeSorter = new FolderTreeNodeSorter();
                this.folderTreeView.Sort();

                this.ExpandTreeNode( this.folderTreeView.Nodes );

                // 最初は常に先頭のノードを選択しておく
                this.folderTreeView.SelectedNode = this.folderTreeView.Nodes[ 0 ];
            }
            catch (Exception ex) {
                // An empty folder list makes Nodes[0] throw; that failure, like any other, is only
                // logged, and whatever nodes were already added stay in place.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            finally {
                // Pairs with BeginUpdate so that the tree redraws even when building fails.
                this.folderTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Used for deeper disk-only subfolders. The node always gets the SubFolder icon and is
        /// attached to the given parent node without an existence or ID lookup.
        /// </summary>
        private FolderTreeNode AddNode( SubFolder subFolder, TreeNode parentNode )
        {
            FolderTreeNode node = new FolderTreeNode( subFolder );
            bool isOnNetwork = subFolder.IsOnNetwork();
            node.ImageKey = this.GetImageKey( DictationFolder.FolderType.SubFolder, isOnNetwork );
            node.SelectedImageKey = this.GetImageKey( DictationFolder.FolderType.SubFolder, isOnNetwork );
            parentNode.Nodes.Add( node );
            return node;
        }

        /// <summary>
        /// Places a node by folder type. Download tray and custom folders go to the root. A
        /// subfolder whose directory is missing returns null. Any other folder goes under the node
        /// whose Tag equals its ParentFolderID, or to the root if no such node is found.
        /// </summary>
        private FolderTreeNode AddNode( DictationTrayFolder folder )
        {
            FolderTreeNode node = new FolderTreeNode( folder );
            bool isOnNetwork = folder.IsOnNetwork();
            node.ImageKey = this.GetImageKey( folder.Type, isOnNetwork );
            node.SelectedImageKey = this.GetImageKey( folder.Type, isOnNetwork );

            // 親ノードを取得する
            if( folder.Type == DictationFolder.FolderType.DownloadTray
             || folder.Type == DictationFolder.FolderType.CustomFolder ) {

                this.folderTreeView.Nodes.Add( node );
                return node;
            }

            // Only SubFolder entries are checked on disk; other types are added even if their path
            // is missing.
            if (folder.Type == DictationFolder.FolderType.SubFolder && System.IO.Directory.Exists(folder.FolderPath) == false)
            {
                return null;
            }

            TreeNode parent = this.FindNode( this.folderTreeView.Nodes, folder.ParentFolderID );
            if( parent == null ) {
                this.folderTreeView.Nodes.Add( node );
            }
            else {
                parent.Nodes.Add( node );
            }

            return node;
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first node whose Tag equals folderID.
        /// Every visited node needs a non-null Tag, because Tag.Equals is called on each one.
        /// </summary>
        private TreeNode FindNode( TreeNodeCollection nodes, string folderID )
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag.Equals(folderID))
                {
                    return node;
                }
                else
                {
                    if (node.Nodes.Count > 0)
                    {
                        TreeNode ret = this.FindNode(node.Nodes, folderID);
                        if (ret != null)
                            return ret;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定された親フォルダ直下のサブフォルダで登録されていないサブフォルダをツリー上に表示する
        /// </summary>
        private void AddNotRegistedSubFolder( DictationTrayFolder parentFolder )
        {
            // The download tray's directories are never scanned.
            if( parentFolder.Type == DictationFolder.FolderType.DownloadTray ) {
                // ダウンロードトレーにはサブフォルダ登録できないので処理しない
                return;
            }

            this.AddDirectSubFolders( parentFolder.FolderPath, parentFolder );
        }

        /// <summary>
        /// Recursive walk that hangs each newly created subfolder under parentNode and then
        /// descends into it, so nesting depth follows the directory tree.
        /// </summary>
        private void AddDirectSubFolders( String folderPath, DictationTrayFolder parentFolder, TreeNode parentNode )
        {
            String[] stringArray = null;
            try {
                // Any failure, such as a missing or inaccessible directory, is logged and leaves
                // stringArray null, so that branch is simply skipped.
                stringArray = System.IO.Directory.GetDirectories( folderPath + @"\" );
            }
            catch (Exception ex) {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            if( stringArray == null ) {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Directory.GetDirectories({0}) is null", folderPath);
                return;
            }

            // Each directory has its own try block, so one failing subtree does not stop its
            // siblings from being added.
            foreach( String pathString in stringArray ) {
                try {
                    SubFolder subFolder = this.CreateSubFolder( pathString, parentFolder );
                    if( subFolder == null ) {
                        // A null result means the path is already registered under this parent, so
                        // that directory and everything below it are skipped in this walk.
                        continue;
                    }

                    FolderTreeNode treeNode = this.AddNode( subFolder, parentNode );

                    // The new subFolder becomes the parent folder, so its ChildFolderList receives
                    // any deeper directories.
                    this.AddDirectSubFolders( pathString, subFolder, treeNode );
                }
                catch(Exception ex) {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                }
            }
        }

        /// <summary>
        /// First-level variant of the walk: nodes are placed by AddNode's parent-ID lookup instead
        /// of an explicit parent node. The deeper levels then use the three-argument overload.
        /// </summary>
        private void AddDirectSubFolders( String folderPath, DictationTrayFolder parentFolder )
        {
            String[] stringArray = null;
            try {
                stringArray = System.IO.Directory.GetDirectories( folderPath + @"\" );
            }
            catch (Exception ex) {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            if( stringArray == null ) {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Directory.GetDirectories({0}) is null", folderPath);
                return;
            }

            foreach( String pathString in stringArray ) {
                try {
                    SubFolder subFolder = this.CreateSubFolder( pathString, parentFolder );
                    if( subFolder == null ) {
                        continue;
                    }

                    FolderTreeNode treeNode = this.AddNode( subFolder );
                    // AddNode returns null for a SubFolder whose directory does not exist, and in
                    // that case nothing below it is walked.
                    if (treeNode == null)
                    {
                        continue;
                    }
                    this.AddDirectSubFolders( pathString, subFolder, treeNode );
                }
                catch(Exception ex) {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                }
            }
        }

        /// <summary>
        /// Returns null when the path is already a child of parentFolder. Otherwise it registers
        /// the path in the config and in parentFolder.ChildFolderList, so merely opening the dialog
        /// changes the config object.
        /// </summary>
        private SubFolder CreateSubFolder( String folderPath, DictationTrayFolder parentFolder )
        {
            // まだ登録されていないかをチェックする
            foreach(DictationTrayFolder subFolder in parentFolder.ChildFolderList ) {
                // The comparison ignores case using the current culture, for example "D:\Dict\A"
                // matches "d:\dict\a".
                if( subFolder.FolderPath.Equals( folderPath, StringComparison.CurrentCultureIgnoreCase ) ) {
                    // すでに登録されているので、ここでは新規SubFolderは作成しない
                    return null;
                }
            }

            // ConfigXmlにサブフォルダを追加する
            FolderInfoXml folderInfo = this.configXml.AppendSubFolder( folderPath, parentFolder.FolderInfo );
            
            SubFolder resultSubFolder = new SubFolder( folderInfo );
            // 子フォルダとして登録する
            parentFolder.ChildFolderList.Add( resultSubFolder );
            // Because the result is already in ChildFolderList, a later scan of the same parent
            // treats this path as registered.
            return resultSubFolder;
        }

        /// <summary>
        /// Expands every non-subfolder node and recurses only into those, so subfolder nodes stay
        /// collapsed. Every node must be a FolderTreeNode, or the foreach cast throws.
        /// </summary>
        private void ExpandTreeNode( TreeNodeCollection NodeList )
        {
            foreach( FolderTreeNode childNode in NodeList ) {
                if( childNode.Property.Folder.Type != DictationFolder.FolderType.SubFolder ) {
                    childNode.Expand();
                    if( childNode.Nodes.Count > 0 ) {
                        this.ExpandTreeNode( childNode.Nodes );
                    }
                }
            }
        }

        #region イメージキー

        /// <summary>
        /// Builds a key from the enum name, adding "_Net" for network folders except for the
        /// download tray. For example, (FolderC, true) gives "FolderC_Net" and (DownloadTray, true)
        /// gives "DownloadTray".
        /// </summary>
        private string GetImageKey( DictationFolder.FolderType folderType, bool isNetworkFolder )
        {
            StringBuilder key = new StringBuilder( folderType.ToString() );
            if( folderType == DictationFolder.FolderType.DownloadTray ) {
                return key.ToString();
            }

            // ネットワークフォルダならキーに「_Net」を追加
            if( isNetworkFolder ) {
                key.Append( FolderSelectDialog.ImageKeyNetwork );
            }

            return key.ToString();
        }

        /// <summary>
        /// Registers one image under each key that GetImageKey can produce for the listed types, so
        /// a node's ImageKey always finds an entry. Subfolders reuse the custom folder images.
        /// </summary>
        private void InitializeFolderTreeImageList()
        {
            // Only the plain name is registered for the download tray, which matches GetImageKey
            // ignoring the network flag for that type.
            this.folderTreeImageList.Images.Add( DictationFolder.FolderType.DownloadTray.ToString(), Properties.Resources.DM_TM_Icon_DownloadTray_22 );

            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderA, false ), Properties.Resources.DM_TM_Icon_CloseFolderA_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderB, false ), Properties.Resources.DM_TM_Icon_CloseFolderB_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderC, false ), Properties.Resources.DM_TM_Icon_CloseFolderC_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderD, false ), Properties.Resources.DM_TM_Icon_CloseFolderD_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderE, false ), Properties.Resources.DM_TM_Icon_CloseFolderE_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderF, false ), Properties.Resources.DM_TM_Icon_CloseFolderF_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderG, false ), Properties.Resources.DM_TM_Icon_CloseFolderG_22 );

            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderA, true ), Properties.Resources.DM_TM_Icon_CloseFolderANetwork_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderB, true ), Properties.Resources.DM_TM_Icon_CloseFolderBNetwork_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderC, true ), Properties.Resources.DM_TM_Icon_CloseFolderCNetwork_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderD, true ), Properties.Resources.DM_TM_Icon_CloseFolderDNetwork_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderE, true ), Properties.Resources.DM_TM_Icon_CloseFolderENetwork_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderF, true ), Properties.Resources.DM_TM_Icon_CloseFolderFNetwork_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.FolderG, true ), Properties.Resources.DM_TM_Icon_CloseFolderGNetwork_22 );

            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.CustomFolder, false ), Properties.Resources.DM_TM_Icon_CloseCustomFolder_22 );
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.CustomFolder, true ), Properties.Resources.DM_TM_Icon_CloseCustomFolderNetwork_22 );

            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.SubFolder, false), Properties.Resources.DM_TM_Icon_CloseCustomFolder_22);
            this.folderTreeImageList.Images.Add( this.GetImageKey( DictationFolder.FolderType.SubFolder, true), Properties.Resources.DM_TM_Icon_CloseCustomFolderNetwork_22);
        }

        #endregion イメージキー
        #region イベントハンドラ

        private void FolderSelectDialog_Load( object sender, EventArgs e )
        {
            // Restores the cursor saved in the constructor once the form has loaded.
            Cursor.Current = this.previousCursor;
        }

        private void folderTreeView_AfterSelect( object sender, TreeViewEventArgs e )
        {
            try
            {
                // 選択されたノード取得
                FolderTreeNode node = e.Node as FolderTreeNode;
                // Nodes that are not FolderTreeNode leave the OK button's state unchanged.
                if (node == null)
                {
                    return;
                }

                DictationFolder.FolderType folderType = node.Property.Folder.Type;
                if (folderType == DictationFolder.FolderType.DownloadTray)
                {
                    // ダウンロードトレー選択している場合は、OkボタンをDisabled
                    this.okButton.Enabled = false;
                }
                else
                {
                    this.okButton.Enabled = true;
                }
            }
            catch( Exception ex)
            {
                // Shows the exception message through a localized format string instead of letting
                // the error escape the handler.
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        private void okButton_Click( object sender, EventArgs e )
        {
            try
            {
                // With no selected node, the dereference on the next line throws, and the catch
                // shows an error without closing the dialog.
                FolderTreeNode node = (FolderTreeNode)folderTreeView.SelectedNode;
                selectedFolderID = node.Property.Folder.FolderID;
                // DialogResult is set before Close so that ShowDialog returns OK to the caller.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch( Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        private void cancelButton_Click( object sender, EventArgs e )
        {
            try
            {
                // The cancel button's DialogResult property is Cancel, so ShowDialog returns
                // Cancel here.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// Owner-draws node text. A focused node gets the Highlight background with its text in the
        /// tree's BackColor. A selected but unfocused node, which stays marked because
        /// HideSelection is false, gets the Control background with ForeColor text. All other nodes
        /// get ForeColor text on an unfilled background.
        /// </summary>
        private void folderTreeView_DrawNode( object sender, DrawTreeNodeEventArgs e )
        {
            try
            {
                if ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }
                else if ((e.State & TreeNodeStates.Focused) == 0 && (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                }

                if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected && (e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font, new SolidBrush(this.folderTreeView.BackColor), e.Bounds.Location);
                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font, new SolidBrush(this.folderTreeView.ForeColor), e.Bounds.Location);
                }

                // Nodes without a Tag stop here, after their text has been drawn.
                if (e.Node.Tag == null)
                {
                    return;
                }

                DictationFolderProperty property = ((FolderTreeNode)e.Node).Property;
                if (property == null)
                {
                    // Falls back to default drawing for a FolderTreeNode that has no property.
                    e.DrawDefault = true;
                    return;
                }

                ArrayList value = new ArrayList();
                Point destPoint = e.Bounds.Location;
                destPoint.X -= 18;
                destPoint.Y = destPoint.Y + (e.Bounds.Height - this.folderTreeImageList.ImageSize.Height) / 2;
            }
            catch(Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }
        #endregion イベントハンドラ
    }
}
