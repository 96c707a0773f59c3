/*
 * Hosts a modal settings form that shows the configured tray folders as a tree next to a
 * PropertyGrid. The user can edit folder properties there, create subfolders, add custom folders
 * and remove folders. On load, Initialize reads a ConfigXml and fills the tree from it. It then
 * scans each non-download folder on disk, so directories that are not registered yet are appended
 * to the configuration as subfolders. Grid edits arrive in
 * folderPropertyGrid_PropertyValueChanged, which updates the selected folder object at once and
 * pushes the value down to every descendant node through ChangeParentProperty and
 * SetPropertyParentToChild. Disk work is deferred: creations, removals and renames wait in three
 * queues that cancel each other out, and ProcessPhysicalFolder runs them only when OK or Apply is
 * clicked, just before configXml.Save.
 */
namespace DSS.App.FileDownloader
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using DSS;
    using DSS.DssFormat;

    /// <summary>
    /// タスクトレイフォルダ設定メイン画面
    /// </summary>
    public class FolderSettingsDialog : Form
    {
        /// <summary>
        /// Key of the lock image that folderTreeView_DrawNode paints over encrypted folders.
        /// InitializeFolderTreeImageList registers it last, after all folder icons.
        /// </summary>
        private const string ImageKeyEncrypted = "Encrypted";
        /// <summary>
        /// Suffixes that GetImageKey appends to a folder type name. For example, FolderA on a
        /// network drive, selected, yields the key "FolderA_Net_Open"; FolderA local and not
        /// selected yields "FolderA_Close".
        /// </summary>
        private const string ImageKeyOpen = "_Open";
        private const string ImageKeyClose = "_Close";
        /// <summary>
        /// Inserted before the open or close suffix for folders whose IsOnNetwork is true, so the
        /// network image of a type gets a key different from the local one.
        /// </summary>
        private const string ImageKeyNetwork = "_Net";
        /// <summary>
        /// Sample child directory name that IsInvalidPath joins onto a new download tray path. The
        /// joined path must also pass the length check, not just the tray path itself.
        /// </summary>
        private const string FolderXName = "FolderX";

        /// <summary>
        /// Container that owns the image list created in InitializeComponent. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel categoryPanel;
        private System.Windows.Forms.Panel subCategoryPanel;
        private System.Windows.Forms.PropertyGrid folderPropertyGrid;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button newButton;
        /// <summary>
        /// Tree drawn in OwnerDrawText mode whose nodes are FolderTreeNode objects. Most handlers
        /// here cast its nodes straight to FolderTreeNode and read Property.Folder from them.
        /// </summary>
        private System.Windows.Forms.TreeView folderTreeView;
        /// <summary>
        /// Images stored under the key strings made by GetImageKey. A node's ImageKey and
        /// SelectedImageKey resolve against whatever InitializeFolderTreeImageList registered under
        /// the same keys.
        /// </summary>
        private System.Windows.Forms.ImageList folderTreeImageList;
        private System.Windows.Forms.Label borderLabel;

        /// <summary>
        /// Working configuration that Initialize loads. Folder additions, removals and newly
        /// discovered subfolders are applied to it in memory, and within this form it is written to
        /// storage only by Save in the OK and Apply handlers.
        /// </summary>
        private ConfigXml configXml;

        /// <summary>
        /// Pending physical renames, keyed by the folder's FolderPath before the rename, while the
        /// value's Path holds the destination. SetFolderTableWillRename fills it,
        /// SetFolderTableWillRemove prunes it, and ProcessPhysicalFolder runs and clears it.
        /// </summary>
        private Dictionary<string, DictationFolderProperty> subFolderTableWillRename = new Dictionary<string, DictationFolderProperty>();
        /// <summary>
        /// Pending physical creations, keyed by FolderID. SetFolderTableWillRemove drops an entry
        /// here, instead of queuing a deletion, when a folder that was only queued for creation is
        /// removed again before Apply.
        /// </summary>
        private Dictionary<string, DictationTrayFolder> subFolderTableWillCreate = new Dictionary<string, DictationTrayFolder>();
        /// <summary>
        /// Pending physical deletions, keyed by FolderPath. AddDirectSubFolders and
        /// SetFolderTableWillCreate take entries back out when the same path is registered or
        /// created again before the queues are processed.
        /// </summary>
        private Dictionary<string, DictationTrayFolder> subFolderTableWillRemove = new Dictionary<string, DictationTrayFolder>();
        /// <summary>
        /// Path changes recorded by AddFolderPathListWillMove. It keeps one entry per folder type
        /// and ID, each with a source path, a destination path and a canMove flag.
        /// </summary>
        private List<DictationMoveEventArgs.FolderPathInfo> folderPathListWillMove = new List<DictationMoveEventArgs.FolderPathInfo>();



        #region コントローラウィンドウ イベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FolderSettingsDialog()
        {
            // All controls must exist before the texts, icon and images below are assigned to
            // them.
            this.InitializeComponent();

            // Registers every icon key before Load fills the tree. Nodes only carry key strings,
            // so each key they use has to be in the image list for an icon to appear.
            this.InitializeFolderTreeImageList();

            // リソース情報設定
            this.Text = Glossary.GetStringWithTrimAmpersand(3101); // <*** Setting ***-フォルダ設定>
            this.Icon = Properties.Resources.Icon_FD;

            this.okButton.Text = Glossary.GetString(1001);      // 「OK」
            this.cancelButton.Text = Glossary.GetString(1002);  // 「キャンセル」
            this.applyButton.Text = Glossary.GetString(1003);   // 「適用」

            // New and Add take their captions from the two-argument GetString form; the other
            // buttons use the one-argument form.
            this.newButton.Text = Glossary.GetString(1004, 1009);       // [<*** Setting ***-フォルダ設定>] 「新規...」
            this.addButton.Text = Glossary.GetString(1005, 1009);       // [<*** Setting ***-フォルダ設定>] 「追加...」
            this.removeButton.Text = Glossary.GetString(1006);  // 「削除」

            // hide property grid toolbar button
            this.HidePropertyGridToolbarButton(this.folderPropertyGrid);

            // 「追加」ボタンを常に押下可とする
            this.addButton.Enabled = true;
            
        }

        /// <summary>
        /// モーダル表示のダイアログのProcessDialogKeyをOverride
        /// </summary>
        /// <param name="keyData">入力キー</param>
        /// <returns>処理フラグ</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // F1 opens the help topic, but the key is still passed to the base class, so normal
            // dialog key handling continues after the help window appears.
            if (keyData.Equals(Keys.F1))
            {
                this.ShowHelp();
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// PropertyGrid右上のボタンを非表示にする
        /// </summary>
        /// <param name="propertyGrid">propertyGrid</param>
        private void HidePropertyGridToolbarButton(PropertyGrid propertyGrid)
        {
            // Searches the grid's child controls for a ToolStrip. If more than one were present,
            // the last one found is the one that gets changed.
            ToolStrip toolStrip = null;
            // インスタンス変数名を探します
            foreach (Control control in propertyGrid.Controls)
            {
                if (control is ToolStrip)
                {
                    toolStrip = control as ToolStrip;
                }
            }

            // A grid without a tool strip is left unchanged.
            if (toolStrip == null)
            {
                return;
            }

            // 右上ボタンが五つあります、index 4 のボタンを非表示にする
            if (toolStrip.Items.Count >= 5)
            {
                // The count check above keeps a strip with fewer than five items from throwing on
                // index 4.
                toolStrip.Items[4].Visible = false;
            }
        }

        #endregion



        #region コントローラウィンドウ 初期化

        /// <summary>
        /// フォームの初期化
        /// </summary>
        private void Initialize()
        {
            // A new ConfigXml is read on every call, so after Apply the tree is rebuilt from the
            // configuration just saved, not from the objects edited before.
            this.configXml = new ConfigXml(true);

            // Rebuilding the tree also rescans the disk. Any directory that is not registered yet
            // is appended to configXml as a subfolder at this point.
            this.InitializeTreeView();

            // Apply stays disabled until a property edit, New, Add or Remove enables it, and the
            // Apply handler disables it again by calling Initialize.
            this.applyButton.Enabled = false;
        }

        /// <summary>
        /// Treeの初期化
        /// </summary>
        private void InitializeTreeView()
        {
            // Clearing first lets the method run again from Apply without duplicating nodes.
            this.folderTreeView.Nodes.Clear();
            List<DictationTrayFolder> folderList = this.configXml.GetAllDictationTrayFolder();

            // All configured folders are placed before any disk scan. AddNode finds a parent by
            // ParentFolderID among nodes already in the tree, so a parent added after its child
            // would not be found.
            foreach (DictationTrayFolder folder in folderList)
            {
                this.AddNode(folder);
            }

            // Second pass: scans the directory of each configured folder and registers the
            // directories not yet known, both in configXml and in the tree.
            foreach (DictationTrayFolder folder in folderList)
            {
                this.AddNotRegistedSubFolder(folder);
            }

            // The order comes from FolderTreeNodeSorter. Sorting between BeginUpdate and EndUpdate
            // keeps the tree from repainting as each node moves.
            this.folderTreeView.TreeViewNodeSorter = new FolderTreeNodeSorter();
            this.folderTreeView.BeginUpdate();
            this.folderTreeView.Sort();
            this.folderTreeView.EndUpdate();

            // Expands every level down to, but not into, subfolders, so subfolder nodes stay
            // collapsed.
            this.ExpandTreeNode(this.folderTreeView.Nodes);

            // Selecting the first root node raises AfterSelect. That sets the New and Remove
            // button states and shows the node's properties in the grid.
            this.folderTreeView.SelectedNode = this.folderTreeView.Nodes[0];
        }

        /// <summary>
        /// 登録されていないFolderをTreeに追加する
        /// DownloadTrayFolderは除外する
        /// </summary>
        /// <param name="parentFolder">親フォルダ</param>
        private void AddNotRegistedSubFolder(DictationTrayFolder parentFolder)
        {
            // Download trays are not scanned from disk here. ChangeFolderPath rescans each
            // download folder beneath a tray only when the tray path changes.
            if (parentFolder.Type == DictationFolder.FolderType.DownloadTray)
            {
                return;
            }

            // Uses the overload without a node. Each directory found at the first level is
            // therefore placed under its parent by a ParentFolderID lookup.
            this.AddDirectSubFolders(parentFolder.FolderPath, parentFolder);
        }

        /// <summary>
        /// 配下のSubFolderをTreeに追加する
        /// </summary>
        /// <param name="subFolder">SubFolder情報</param>
        /// <param name="parentNode">親Node</param>
        /// <returns>追加されたNode</returns>
        private FolderTreeNode AddNode(SubFolder subFolder, TreeNode parentNode)
        {
            // Discovered subfolders always use the SubFolder image keys passed here as a constant,
            // with the network variant when IsOnNetwork is true.
            FolderTreeNode folderNode = new FolderTreeNode(subFolder);

            bool isNetworkFolder = subFolder.IsOnNetwork();
            folderNode.ImageKey = this.GetImageKey(DictationFolder.FolderType.SubFolder, false, isNetworkFolder);
            folderNode.SelectedImageKey = this.GetImageKey(DictationFolder.FolderType.SubFolder, true, isNetworkFolder);

            // The node is attached directly under the caller's parent node, with no ID lookup.
            parentNode.Nodes.Add(folderNode);

            return folderNode;
        }

        /// <summary>
        /// Treeに追加する
        /// </summary>
        /// <param name="folder">DictationTrayFolder情報</param>
        /// <returns>追加されたNode</returns>
        private FolderTreeNode AddNode(DictationTrayFolder folder)
        {
            // Places a configured folder according to its type. Download trays and custom folders
            // go to the root; other types go under the node whose Tag matches ParentFolderID, or
            // to the root when no such node exists yet.
            FolderTreeNode folderNode = new FolderTreeNode(folder);
            // Both a closed and an open key are set, so the TreeView swaps the icon on selection
            // by itself.
            bool isNetworkFolder = folder.IsOnNetwork();
            folderNode.ImageKey = this.GetImageKey(folder.Type, false, isNetworkFolder);
            folderNode.SelectedImageKey = this.GetImageKey(folder.Type, true, isNetworkFolder);

            // DownloadTrayとCustomFolderは最上位階層に配置する
            if (folder.Type == DictationFolder.FolderType.DownloadTray || folder.Type == DictationFolder.FolderType.CustomFolder)
            {
                this.folderTreeView.Nodes.Add(folderNode);
                return folderNode;
            }

            // FindNode searches the whole tree, so the parent can sit at any depth, but it must
            // already have been added.
            TreeNode parent = this.FindNode(this.folderTreeView.Nodes, folder.ParentFolderID);

            if (parent == null)
            {
                // Fallback when the parent is missing: the folder becomes a root node instead of
                // being dropped.
                this.folderTreeView.Nodes.Add(folderNode);
            }
            else
            {
                parent.Nodes.Add(folderNode);
            }

            return folderNode;
        }

        /// <summary>
        /// ノードを探す
        /// </summary>
        /// <param name="nodes">ノード</param>
        /// <param name="folderID">フォルダID</param>
        /// <returns>ノード</returns>
        private TreeNode FindNode(TreeNodeCollection nodes, string folderID)
        {
            // Depth-first search in node order that returns the first node whose Tag equals the
            // folder ID. Equals is called on each visited node's Tag, so every node it reaches
            // needs a non-null Tag.
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode.Tag.Equals(folderID))
                {
                    return treeNode;
                }

                if (treeNode.Nodes.Count > 0)
                {
                    TreeNode ret = this.FindNode(treeNode.Nodes, folderID);

                    if (ret != null)
                    {
                        return ret;
                    }
                }
            }

            // null when no node in this collection or below it matches.
            return null;
        }

        /// <summary>
        /// Treeを展開する
        /// </summary>
        /// <param name="NodeList">node一覧</param>
        private void ExpandTreeNode(TreeNodeCollection NodeList)
        {
            // The foreach casts each node to FolderTreeNode. Only nodes that are not subfolders
            // are expanded and descended into, so nodes under a subfolder keep whatever expansion
            // state they had.
            foreach (FolderTreeNode node in NodeList)
            {
                if (node.Property.Folder.Type != DictationFolder.FolderType.SubFolder)
                {
                    node.Expand();
                    if (node.Nodes.Count > 0) 
                    {
                        this.ExpandTreeNode(node.Nodes);
                    }
                }
            }
        }

        /// <summary>
        /// フォルダの種類名にもとづいた、Imageとして使用される Icon名を返却する
        /// </summary>
        /// <param name="folderType">フォルダの種類</param>
        /// <param name="isSelectedFolder">選択したフォルダかどうかの真偽値</param>
        /// <param name="isNetworkFolder">ネットワークフォルダかどうかの真偽値</param>
        /// <returns>Imageとして使用されるIcon名</returns>
        private string GetImageKey(DictationFolder.FolderType folderType, bool isSelectedFolder, bool isNetworkFolder)
        {
            // The key starts with the enum name and then gets "_Net" for network folders, then
            // "_Open" or "_Close". For example, FolderB, not selected, local gives
            // "FolderB_Close"; CustomFolder, selected, network gives "CustomFolder_Net_Open".
            StringBuilder imageKeyString = new StringBuilder(folderType.ToString());

            // DownLoadFolderは特別なアイコン
            if (folderType == DictationFolder.FolderType.DownloadTray)
            {
                // Download trays ignore both flags and use the bare type name. This matches the
                // single DownloadTray image registered first in InitializeFolderTreeImageList.
                return imageKeyString.ToString();
            }

            if (isNetworkFolder)
            {
                imageKeyString.Append(ImageKeyNetwork);
            }

            if (isSelectedFolder)
            {
                imageKeyString.Append(ImageKeyOpen);
            }
            else
            {
                imageKeyString.Append(ImageKeyClose);
            }

            return imageKeyString.ToString();
        }

        /// <summary>
        /// フォルダのアイコン（各種類のフォルダ形状、選択時の開閉状態）をTreeImageListに登録する処理を行う
        /// </summary>
        private void InitializeFolderTreeImageList()
        {
            // Downloadフォルダ
            this.folderTreeImageList.Images.Add(DictationFolder.FolderType.DownloadTray.ToString(), Properties.Resources.DM_TM_Icon_DownloadTray_22);

            // Folder
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderA, false, false), Properties.Resources.DM_TM_Icon_CloseFolderA_22);
            // Keys are built by GetImageKey itself, so they match what AddNode later requests.
            // Each of FolderA to FolderG gets four images: closed and open, local and network.
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderB, false, false), Properties.Resources.DM_TM_Icon_CloseFolderB_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderC, false, false), Properties.Resources.DM_TM_Icon_CloseFolderC_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderD, false, false), Properties.Resources.DM_TM_Icon_CloseFolderD_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderE, false, false), Properties.Resources.DM_TM_Icon_CloseFolderE_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderF, false, false), Properties.Resources.DM_TM_Icon_CloseFolderF_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderG, false, false), Properties.Resources.DM_TM_Icon_CloseFolderG_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderA, true, false), Properties.Resources.DM_TM_Icon_OpenFolderA_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderB, true, false), Properties.Resources.DM_TM_Icon_OpenFolderB_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderC, true, false), Properties.Resources.DM_TM_Icon_OpenFolderC_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderD, true, false), Properties.Resources.DM_TM_Icon_OpenFolderD_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderE, true, false), Properties.Resources.DM_TM_Icon_OpenFolderE_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderF, true, false), Properties.Resources.DM_TM_Icon_OpenFolderF_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderG, true, false), Properties.Resources.DM_TM_Icon_OpenFolderG_22);

            // ネットワークFolder
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderA, false, true), Properties.Resources.DM_TM_Icon_CloseFolderANetwork_22);
            // Network variants of FolderA to FolderG, under keys containing "_Net".
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderB, false, true), Properties.Resources.DM_TM_Icon_CloseFolderBNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderC, false, true), Properties.Resources.DM_TM_Icon_CloseFolderCNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderD, false, true), Properties.Resources.DM_TM_Icon_CloseFolderDNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderE, false, true), Properties.Resources.DM_TM_Icon_CloseFolderENetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderF, false, true), Properties.Resources.DM_TM_Icon_CloseFolderFNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderG, false, true), Properties.Resources.DM_TM_Icon_CloseFolderGNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderA, true, true), Properties.Resources.DM_TM_Icon_OpenFolderANetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderB, true, true), Properties.Resources.DM_TM_Icon_OpenFolderBNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderC, true, true), Properties.Resources.DM_TM_Icon_OpenFolderCNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderD, true, true), Properties.Resources.DM_TM_Icon_OpenFolderDNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderE, true, true), Properties.Resources.DM_TM_Icon_OpenFolderENetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderF, true, true), Properties.Resources.DM_TM_Icon_OpenFolderFNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.FolderG, true, true), Properties.Resources.DM_TM_Icon_OpenFolderGNetwork_22);

            // CustomFolder
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.CustomFolder, false, false), Properties.Resources.DM_TM_Icon_CloseCustomFolder_22);
            // Custom folders get the same four combinations with their own bitmaps.
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.CustomFolder, true, false), Properties.Resources.DM_TM_Icon_OpenCustomFolder_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.CustomFolder, false, true), Properties.Resources.DM_TM_Icon_CloseCustomFolderNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.CustomFolder, true, true), Properties.Resources.DM_TM_Icon_OpenCustomFolderNetwork_22);

            // サブフォルダーはCustomFolderと同アイコン
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.SubFolder, false, false), Properties.Resources.DM_TM_Icon_CloseCustomFolder_22);
            // Subfolders reuse the custom folder bitmaps, but under SubFolder keys, because
            // AddNode for a discovered subfolder asks for SubFolder keys.
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.SubFolder, true, false), Properties.Resources.DM_TM_Icon_OpenCustomFolder_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.SubFolder, false, true), Properties.Resources.DM_TM_Icon_CloseCustomFolderNetwork_22);
            this.folderTreeImageList.Images.Add(this.GetImageKey(DictationFolder.FolderType.SubFolder, true, true), Properties.Resources.DM_TM_Icon_OpenCustomFolderNetwork_22);

            // Encryption Folderのアイコンを追加する
            this.folderTreeImageList.Images.Add(ImageKeyEncrypted, Properties.Resources.DM_TM_Icon_Encrypted1_22);
        }

        #endregion



        #region コントローラウィンドウ FolderTreeView

        /// <summary>
        /// ノードを選択した際発生するイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">一部引数</param>
        private void folderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Selections of nodes that are not FolderTreeNode objects are ignored, leaving the
                // buttons and the grid as they were.
                FolderTreeNode selectedNode = e.Node as FolderTreeNode;
                if (selectedNode == null)
                {
                    return;
                }

                DictationFolder.FolderType folderType = selectedNode.Property.Folder.Type;
                // Custom folders and subfolders allow both New and Remove; FolderA to FolderG
                // allow New only; any other type, such as the download tray, allows neither.
                // removeButton_Click repeats its own type check.
                if (folderType == DictationFolder.FolderType.CustomFolder || folderType == DictationFolder.FolderType.SubFolder) 
                {
                    this.newButton.Enabled = true;
                    this.removeButton.Enabled = true;
                }
                else if (DictationFolder.IsFolderAToG(folderType))
                {
                    this.newButton.Enabled = true;
                    this.removeButton.Enabled = false;
                }
                else
                {
                    this.newButton.Enabled = false;
                    this.removeButton.Enabled = false;
                }

                // The grid's current sort mode is copied onto the property object before it is
                // shown. Moving between nodes therefore keeps the Categorized or Alphabetical view
                // the user chose.
                selectedNode.Property.PropertySort = this.folderPropertyGrid.PropertySort;
                this.folderPropertyGrid.SelectedObject = selectedNode.Property;
            }
            catch (Exception ex)
            {
                // The error is shown as message 83002 formatted with the exception text. Most
                // event handlers in this form report errors the same way.
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// PropertyGrid の値が変更されたときに発生するイベント。
        /// </summary>
        /// <param name="s">送信元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void folderPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                // Dispatch is by property name only. Enabled, Name, Path and Encryption go to
                // dedicated methods that do their own validation and propagation; every other name
                // is handled in the else branch.
                string propertyName = e.ChangedItem.PropertyDescriptor.Name;

                // Enabledの変更の場合
                if (propertyName == "Enabled")
                {
                    // 有効／無効を変更する
                    this.ChangeEnabledSetting(e.ChangedItem);
                }
                else if (propertyName == "Name")
                {
                    // 名称を変更する
                    this.ChangeNameSetting(e);
                }
                else if (propertyName == "Path")
                {
                    // パスを変更する
                    this.ChangePathSetting(e);
                }
                else if (propertyName == "Encryption")
                {
                    // Encryptionを変更する
                    this.ChangeEncryptionSetting(e.ChangedItem);
                }
                else
                {
                    // When the changed item sits inside a DownloadTrayProperty, the name of that
                    // enclosing property is propagated down from the selected node first.
                    PropertyDescriptor parentPropertyDescriptor = e.ChangedItem.Parent.PropertyDescriptor;
                    if (parentPropertyDescriptor != null && parentPropertyDescriptor.ComponentType == typeof(DownloadTrayProperty))
                    {
                        this.ChangeParentProperty(parentPropertyDescriptor.Name, parentPropertyDescriptor.ComponentType);
                    }

                    // The selected node comes from the tree, not from the grid; AfterSelect keeps
                    // the two in step.
                    FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;

                    // 名称、有効／無効のときはここへ来ない（特別処理するので）
                    if (propertyName == "SynchronizeFolderName")
                    {
                        // The grid holds YesNo values, and YesNoToBool converts them before they
                        // are set on the folder object.
                        PropertyBase.YesNo syncFolderName = (PropertyBase.YesNo)e.ChangedItem.Value;
                        bool isSynchronize = PropertyBase.YesNoToBool(syncFolderName);
                        selectedNode.Property.Folder.SetSynchronizeFolderName(isSynchronize);
                    }
                    else if (propertyName == "Password")
                    {
                    }
                    else if (propertyName == "AutoDownload")
                    {
                        // Auto-download applies to the selected folder right away; the propagation
                        // after the branches copies it to all descendants.
                        PropertyBase.YesNo analys = (PropertyBase.YesNo)e.ChangedItem.Value;
                        bool isAutoDownload = PropertyBase.YesNoToBool(analys);
                        selectedNode.Property.Folder.SetAutoDownlaodEnabled(isAutoDownload);
                    }
                    else if (propertyName == "FormatConversion")
                    {
                        // A change to the whole FormatConversion value is read as one object, and
                        // ChangeFormatConversion maps all four of its settings onto the folder.
                        FormatConversionProperty specificProperty = (FormatConversionProperty)e.ChangedItem.Value;
                        this.ChangeFormatConversion(specificProperty, selectedNode.Property.Folder);
                    }
                    else
                    {
                        // ChildPropertyのとき
                        if (parentPropertyDescriptor != null)
                        {
                            // A change to one field inside FormatConversion arrives with that
                            // field as ChangedItem. The parent grid item's value is used instead,
                            // so all conversion settings are rebuilt together.
                            string propertyDiscriptorName = parentPropertyDescriptor.Name;
                            if (propertyDiscriptorName == "FormatConversion")
                            {
                                FormatConversionProperty specificProperty = (FormatConversionProperty)e.ChangedItem.Parent.Value;
                                this.ChangeFormatConversion(specificProperty, selectedNode.Property.Folder);
                            }
                        }
                    }

                    // プロパティ情報を元に、ツリー全体を更新
                    PropertyDescriptor propertyDescriptor = e.ChangedItem.PropertyDescriptor;

                    // 各Propertyのも再計算させる
                    this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);
                }

                // Applyボタン有効化
                this.applyButton.Enabled = true;
            }
            catch (Exception ex)
            {
                // Same error reporting as the other handlers; Apply stays in its previous state
                // when an exception is thrown.
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// フォルダツリービューのノードを描画する
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントに関連する情報</param>
        private void folderTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // With OwnerDrawText the control still draws the lines and the icon. This handler
            // paints only the label background and text, plus the lock overlay for encrypted
            // folders.
            try
            {
                // 背景色を描く
                if ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    // Focused nodes get the highlight colour. A node that is selected while the
                    // tree has lost focus (HideSelection is false) gets the plain control colour
                    // instead.
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }
                else if ((e.State & TreeNodeStates.Focused) == 0 && (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                }

                // 文字列を描く
                if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected && (e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    // Drawing the label in the tree's back colour inverts the text on the
                    // highlight.
                    e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font, new SolidBrush(this.folderTreeView.BackColor), e.Bounds.Location);
                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font, new SolidBrush(this.folderTreeView.ForeColor), e.Bounds.Location);
                }

                // 独自プロパティがNullのときは何もしない
                if (e.Node.Tag == null)
                {
                    // Nodes without a Tag get their text only, with no overlay.
                    return;
                }

                // 次にフォルダアイコンを描く
                DictationFolderProperty property = ((FolderTreeNode)e.Node).Property;
                if (property == null)
                {
                    // DrawDefault tells the control to draw this node itself.
                    e.DrawDefault = true;
                    return;
                }

                // 暗号化アイコンを表示
                System.Drawing.Point imageLocation = e.Bounds.Location;
                // Moves the overlay 18 pixels left of the text bounds so it lands on the folder
                // icon. It is centred vertically: a 20-pixel row with the 16-pixel images gives a
                // 2-pixel offset.
                imageLocation.X -= 18;
                imageLocation.Y += (e.Bounds.Height - this.folderTreeImageList.ImageSize.Height) / 2;

                bool isEncrypted = PropertyBase.YesNoToBool(property.Encryption);
                if (isEncrypted)
                {
                    // IndexOfKey finds the lock image registered last in
                    // InitializeFolderTreeImageList.
                    this.folderTreeImageList.Draw(e.Graphics, imageLocation, this.folderTreeImageList.Images.IndexOfKey(ImageKeyEncrypted));
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }
        #endregion



        #region プロパティ変更連動処理

        /// <summary>
        /// Enabledの変更に連動して、対象となるプロパティツリー内の動作を行う。
        /// </summary>
        /// <param name="changedItem">プロパティ情報</param>
        private void ChangeEnabledSetting(GridItem changedItem)
        {
            // Enabledを変更する場合はパスの責任も払う
            PropertyDescriptor propertyDescriptor = changedItem.PropertyDescriptor;
            // The cast relies on the Enabled grid property holding a YesNo value.
            PropertyBase.YesNo yesOrNo = (PropertyBase.YesNo)changedItem.Value;
            bool isEnabled = PropertyBase.YesNoToBool(yesOrNo);
            // Validation may veto disabling the folder, and a veto rolls the property back to Yes
            // before the propagation on the next line runs.
            this.ChangeFolderEnabledWithValidation(isEnabled);
            // Propagation copies whatever Enabled value the selected property now holds. After a
            // veto the children therefore receive Yes, not the rejected No.
            this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);

            // 変更したプロパティの再描画（Yes、No -> ●、 黒丸）
            this.folderPropertyGrid.SelectedObject = this.folderPropertyGrid.SelectedObject;
        }

        /// <summary>
        /// PropertyGrid の値が変更されたときに発生するイベント（Nameの場合のみ）。
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        private void ChangeNameSetting(PropertyValueChangedEventArgs e)
        {
            // Name関連プロパティなので、名前変更の責任を払う
            PropertyDescriptor parentPropertyDescriptor = e.ChangedItem.Parent.PropertyDescriptor;
            // When the Name field belongs to a DownloadTrayProperty, that enclosing property is
            // propagated first, as in the other change handlers.
            if (parentPropertyDescriptor != null && parentPropertyDescriptor.ComponentType == typeof(DownloadTrayProperty))
            {
                this.ChangeParentProperty(parentPropertyDescriptor.Name, parentPropertyDescriptor.ComponentType);
            }

            // Only a real change is renamed and validated. Entering the same text skips
            // ChangeFolderName, but the propagation at the end of the method still runs.
            string changedFolderName = e.ChangedItem.Value.ToString();
            string oldFolderName = e.OldValue.ToString();
            if (changedFolderName != oldFolderName)
            {
                // The trimmed name is the one validated and stored. If it is rejected,
                // ChangeFolderName puts the folder's alias back into the property, and the re-bind
                // below shows it.
                this.ChangeFolderName(changedFolderName.Trim());

                // 変更したプロパティの再描画（Yes、No -> ●、 黒丸）
                this.folderPropertyGrid.SelectedObject = this.folderPropertyGrid.SelectedObject;
            }

            PropertyDescriptor propertyDescriptor = e.ChangedItem.PropertyDescriptor;

            // 各Propertyのも再計算させる
            this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);
        }

        /// <summary>
        /// PropertyGrid の値が変更されたときに発生するイベント（Pathの場合のみ）。
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        private void ChangePathSetting(PropertyValueChangedEventArgs e)
        {
            string changedFolderPath = e.ChangedItem.Value.ToString();
            string oldFolderPath = e.OldValue.ToString();

            // Pathの入力チェックする
            bool isInvalidPath = this.IsInvalidPath(changedFolderPath, oldFolderPath);
            // IsInvalidPath has already shown its message when it returns true. The old path is
            // written back to the property and the grid is re-bound, so the rejected text
            // disappears.
            if (isInvalidPath)
            {
                DictationFolderProperty selectedProperty = (DictationFolderProperty)this.folderPropertyGrid.SelectedObject;
                // The old path is restored only on the property; the folder object was never
                // changed.
                selectedProperty.Path = oldFolderPath;
                selectedProperty.PropertySort = this.folderPropertyGrid.PropertySort;
                this.folderPropertyGrid.SelectedObject = selectedProperty;

                return;
            }
            
            // Path関連プロパティなので、名前変更の責任を払う
            PropertyDescriptor parentPropertyDescriptor = e.ChangedItem.Parent.PropertyDescriptor;
            if (parentPropertyDescriptor != null && parentPropertyDescriptor.ComponentType == typeof(DownloadTrayProperty))
            {
                this.ChangeParentProperty(parentPropertyDescriptor.Name, parentPropertyDescriptor.ComponentType);
            }

            PropertyDescriptor propertyDescriptor = e.ChangedItem.PropertyDescriptor;

            // ダウンロードフォルダなら親Nodeのパスを空
            if (propertyDescriptor.ComponentType == typeof(DownloadFolderProperty))
            {
                // Editing a download folder's own path clears the path of its parent tray, in both
                // the property and the folder object (see EmptyParentFolderPath).
                this.EmptyParentFolderPath();
            }

            // Cursors.Default is only the fallback for the finally block; the real cursor is
            // captured as the first step of the try.
            Cursor originalCursor = Cursors.Default;

            try
            {
                originalCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // ツリーを更新前
                this.folderTreeView.BeginUpdate();

                // ツリーを更新中
                this.ChangeFolderPath(oldFolderPath, changedFolderPath.Trim());

                // 各Propertyのも再計算させる
                this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);

                this.ExpandTreeNode(this.folderTreeView.Nodes);

                // ツリーを更新後
                this.folderTreeView.Invalidate();
            }
            finally
            {
                // EndUpdate and the cursor restore run even when ChangeFolderPath throws, so the
                // tree does not stay frozen.
                this.folderTreeView.EndUpdate();
                Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// PropertyGrid の値が変更されたときに発生するイベント（Encryptionのみ）。
        /// </summary>
        /// <param name="changedItem">変更情報アイテム</param>
        private void ChangeEncryptionSetting(GridItem changedItem)
        {
            // Encryption関連プロパティなので、名前変更の責任を払う
            PropertyDescriptor parentPropertyDescriptor = changedItem.Parent.PropertyDescriptor;
            if (parentPropertyDescriptor != null && parentPropertyDescriptor.ComponentType == typeof(DownloadTrayProperty))
            {
                this.ChangeParentProperty(parentPropertyDescriptor.Name, parentPropertyDescriptor.ComponentType);
            }

            // 変更したプロパティの再描画（ Yes、No -> ●、 黒丸）
            this.folderPropertyGrid.SelectedObject = this.folderPropertyGrid.SelectedObject;

            // 変更したらUIを先に更新してから、下のアイテムを更新
            PropertyBase.YesNo data = (PropertyBase.YesNo)changedItem.Value;
            // The grid is re-bound before the folder and its descendants are updated, so the
            // Yes/No cell refreshes first.
            bool isEncrypt = PropertyBase.YesNoToBool(data);
            DictationFolderProperty selectedProperty = (DictationFolderProperty)this.folderPropertyGrid.SelectedObject;
            selectedProperty.Folder.SetEncryptionEnabled(isEncrypt);

            PropertyDescriptor propertyDescriptor = changedItem.PropertyDescriptor;

            // 各Propertyのも再計算させる
            this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);

            // ツリーを更新後
            this.folderTreeView.Invalidate();
        }

        /// <summary>
        /// パスの入力チェックを行い、不正な場合はメッセージダイアログを表示後trueを返却する
        /// </summary>
        /// <param name="changedPath">変更後 フルパス</param>
        /// <param name="oldPath">変更前 フルパス</param>
        /// <returns>判定結果</returns>
        private bool IsInvalidPath(string changedPath, string oldPath)
        {
            // Checks run in a fixed order and stop at the first failure, each showing its own
            // message. The order is: path unchanged, default tray path, empty, too long, tray
            // child too long, overlap with other folders, path not existing.
            string pathString = changedPath.Trim();
            string oldPathString = oldPath.Trim();

            // 我パスは自分自身であれば終了する
            bool existsOnlyOneself = FolderNameAndPathChecker.IsExistsOnlyOneself(pathString, oldPathString, true);
            // When IsExistsOnlyOneself finds that the new path refers only to this folder itself,
            // the path is accepted without the later checks.
            if (existsOnlyOneself)
            {
                return false;
            }

            DictationFolderProperty selectedProperty = (DictationFolderProperty)this.folderPropertyGrid.SelectedObject;

            // ダウンロードフォルダが規定パスの場合は正常とする
            if (selectedProperty.Folder.Type == DictationFolder.FolderType.DownloadTray)
            {
                // A download tray's own default path is accepted in any letter case, because both
                // sides are compared after ToUpper.
                string defaultFolderName = DictationFolder.GetDefaultFolderPath(selectedProperty.Folder.Type);
                if (defaultFolderName.ToUpper().Equals(pathString.ToUpper()))
                {
                    return false;
                }
            }

            // 定義ファイルチェック

            // 1.空文字チェック
            bool isNullOrEmpty = FolderNameAndPathChecker.IsNullOrEmpty(pathString, selectedProperty.Folder.Type);
            if (isNullOrEmpty)
            {
                // Message 80007 is formatted with glossary item 2005.
                MessageBox.ShowError(Glossary.GetFormatString(80007, 2005));

                return true;
            }

            // 2.文字数チェック
            bool isTooLong = FolderNameAndPathChecker.IsFolderPathTooLong(pathString);
            if (isTooLong)
            {
                MessageBox.ShowError(Glossary.GetString(80008));

                return true;
            }

            // 2.1.DownloadFolderPath追加時の文字数チェック
            if (selectedProperty.Folder.Type == DictationFolder.FolderType.DownloadTray)
            {
                // If Path.Combine throws on characters it cannot handle, checkPath stays an empty
                // string and the length check below runs on that. Character validity is left to
                // the later folder creation.
                string checkPath = string.Empty;
                try
                {
                    checkPath = Path.Combine(pathString, FolderXName);
                }
                catch (Exception)
                {
                    // 使えない文字が含まれていてパス結合出来ないので、無視する
                    // パス入力チェックは、この時点では行わない（作成時に行う）ので、ここでは何もしない
                }

                bool isTooLongDLFolder = FolderNameAndPathChecker.IsFolderPathTooLong(checkPath);
                if (isTooLongDLFolder)
                {
                    MessageBox.ShowError(Glossary.GetString(80008));

                    return true;
                }
            }

            // 3.存在判定
            DictationFolderProperty currentProperty = (DictationFolderProperty)this.folderPropertyGrid.SelectedObject;
            // Overlap is checked only when the selected folder's node can be found by its
            // FolderID.
            TreeNode currentNode = this.FindNode(this.folderTreeView.Nodes, currentProperty.Folder.FolderID);
            if (currentNode != null)
            {
                // Compares the new path against every folder path in the tree except the selected
                // folder's current one, and against the configured offline folder path.
                bool overlapDownloadFolder = FolderNameAndPathChecker.IsOverlapPath(pathString, oldPath, this.GetFolderPathList(this.folderTreeView.Nodes, selectedProperty.Folder.FolderPath), this.configXml.OfflineFolderPath);
                if (overlapDownloadFolder)
                {
                    // パスが重複しています。
                    MessageBox.ShowError(Glossary.GetString(80009));

                    return true;
                }
            }

            // 4.アクセス可能かどうか
            if (FolderNameAndPathChecker.IsPathNotExist(pathString))
            {
                // パスが存在しません
                MessageBox.ShowError(Glossary.GetString(80010));
                return true;
            }

            // Reached only when every check has passed.
            return false;
        }

        /// <summary>
        /// フォルダ一覧を取得
        /// </summary>
        /// <param name="nodeList">ノード一覧</param>
        /// <param name="deselectedFolderPath">パス</param>
        /// <returns>フォルダ一覧</returns>
        private List<string> GetFolderPathList(TreeNodeCollection nodeList, string deselectedFolderPath)
        {
            // Recursive pre-order collection of the FolderPath of every node. The exclusion uses
            // exact, case-sensitive Equals, so passing string.Empty excludes only folders whose
            // path is empty.
            List<string> folderPathList = new List<string>();

            foreach (TreeNode treeNode in nodeList)
            {
                DictationFolderProperty property = ((FolderTreeNode)treeNode).Property;
                string folderPath = property.Folder.FolderPath;
                if (!folderPath.Equals(deselectedFolderPath))
                {
                    folderPathList.Add(folderPath);
                }

                if (treeNode.Nodes.Count > 0)
                {
                    List<string> innerNodeList = this.GetFolderPathList(treeNode.Nodes, deselectedFolderPath);
                    if (innerNodeList.Count > 0)
                    {
                        folderPathList.AddRange(innerNodeList);
                    }
                }
            }

            return folderPathList;
        }

        /// <summary>
        /// Folderの有効／無効の判定とその状態を元にフォルダのアイコンを変更する
        /// </summary>
        /// <param name="enables">有効／無効</param>
        private void ChangeFolderEnabledWithValidation(bool enables)
        {
            // Without a selection there is nothing to change.
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderTreeNode deselectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;

            // 無効へのとき
            if (!enables)
            {
                if (deselectedNode == null)
                {
                    return;
                }

                // Rollback is requested here. A veto therefore also sets the grid's Enabled back
                // to Yes and shows a warning before returning.
                bool canChanged = this.CanChangedFolderEnabledToFalse(deselectedNode.Property, true);
                if (!canChanged) 
                {
                    return;
                }
            }

            // The folder object and the node's Checked state take the requested value only after
            // disabling has been allowed.
            deselectedNode.Property.Folder.SetFolderFolderEnabled(enables);
            this.folderTreeView.SelectedNode.Checked = enables;
        }

        /// <summary>
        /// 選択しているFolderの設定を無効にしてよいかのチェック
        /// </summary>
        /// <param name="property">FolderのProperty情報</param>
        /// <param name="doesRollback">チェック結果が駄目な場合、元に戻すかどうかの真偽値</param>
        /// <returns>可否</returns>
        private bool CanChangedFolderEnabledToFalse(DictationFolderProperty property, bool doesRollback)
        {
            // A null property is reported as not allowed.
            if (property == null)
            {
                return false;
            }

            int messageID;
            bool canChangeFolderEnabled = this.CanChangedFolderEnabled(property.Folder, out messageID);
            if (!canChangeFolderEnabled)
            {
                // With doesRollback the property is forced back to Yes. removeButton_Click passes
                // false because it asks before changing anything.
                if (doesRollback)
                {
                    this.ChangeFolderEnabled(property, PropertyBase.YesNo.Yes);
                }

                // The warning text uses the ID chosen by UsesFolderForAdvancedDownload, 80011 or
                // 80012.
                MessageBox.ShowWarning(Glossary.GetString(messageID));
            }

            return canChangeFolderEnabled;
        }

        /// <summary>
        /// 選択しているFolderの設定を無効にしてよいかのチェック
        /// </summary>
        /// <param name="folder">定義情報</param>
        /// <param name="messageID">メッセージID</param>
        /// <returns>可否</returns>
        private bool CanChangedFolderEnabled(DictationTrayFolder folder, out int messageID)
        {
            // -1 means no message. A null folder is treated as allowed.
            messageID = -1;

            if (folder == null)
            {
                return true;
            }

            // 自身と配下のフォルダがAdvance設定から参照されていないかをチェック
            List<string> subFolderIDList = this.GetSubFolderIDListFromAllSubFolderAndSelf(folder);
            // Disabling or removing a folder also affects everything beneath it, so the IDs of the
            // whole subtree are checked, not just the folder's own.
            bool hasReference = this.UsesFolderForAdvancedDownload(subFolderIDList, out messageID);
            if (hasReference)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 自身と配下の全フォルダのフォルダID一覧を取得する
        /// </summary>
        /// <param name="folder">フォルダ</param>
        /// <returns>フォルダID一覧</returns>
        public List<string> GetSubFolderIDListFromAllSubFolderAndSelf(DictationTrayFolder folder)
        {
            List<string> folderIDList = new List<string>();
            // Pre-order list with the folder's own ID first, then each child's list in
            // ChildFolderList order. For example, A with children B (which has child C) and D
            // gives A, B, C, D.
            folderIDList.Add(folder.FolderID);

            if (folder.ChildFolderList == null || folder.ChildFolderList.Count == 0)
            {
                return folderIDList;
            }

            foreach (DictationTrayFolder childFolder in folder.ChildFolderList)
            {
                List<string> childIDList = this.GetSubFolderIDListFromAllSubFolderAndSelf(childFolder);
                if (childIDList.Count > 0)
                {
                    folderIDList.AddRange(childIDList);
                }
            }

            return folderIDList;
        }

        /// <summary>
        /// Advanceダウンロードが参照しているかどうか
        /// </summary>
        /// <param name="folderIDList">フォルダID一覧</param>
        /// <param name="messageID">メッセージID</param>
        /// <returns>判定結果</returns>
        private bool UsesFolderForAdvancedDownload(List<string> folderIDList, out int messageID)
        {
            messageID = -1;
            // Uses its own ConfigXml instance, not the dialog's configXml field, so the references
            // checked are the ones that constructor loads.
            ConfigXml configXml = new ConfigXml(true);

            // Downloadが設定無効であれば参照しない
            if (!configXml.EnablesAdvancedDownload)
            {
                // When advanced download is disabled, no folder counts as referenced.
                return false;
            }

            // 登録しているFolderをチェック
            foreach (string folderID in folderIDList)
            {
                // 指定フォルダの場合
                if (configXml.AdvancedDownloadRoutingRule == ConfigXml.AdvancedDownloadRoutingRuleType.SpecificFolder)
                {
                    // Under the SpecificFolder rule a folder is referenced when its ID equals the
                    // single configured target ID; the message is 80011.
                    if (configXml.AdvancedDownlaodSpecificFolderID == folderID)
                    {
                        // 参照していれば終了する
                        messageID = 80011;
                        return true;
                    }
                }
                // 「指定ルールのみ」の場合
                else if (configXml.AdvancedDownloadRoutingRule == ConfigXml.AdvancedDownloadRoutingRuleType.SpecificRules)
                {
                    // Under SpecificRules a folder is referenced when any routing rule targets its
                    // ID; the message is 80012. Any other routing rule type never counts as a
                    // reference.
                    List<ConfigXml.RoutingRuleInfo> routingRuleList = configXml.AdvancedDownlaodRoutingRuleList;
                    foreach (ConfigXml.RoutingRuleInfo routingRuleInfo in routingRuleList)
                    {
                        // 参照していれば終了する
                        if (routingRuleInfo.SpecificFolderID == folderID)
                        {
                            messageID = 80012;
                            return true;
                        }
                    }
                }
            }

            // The first match ends the search, so the message reflects the first referenced ID in
            // pre-order.
            return false;
        }

        /// <summary>
        /// フォルダの「有効／無効」を切り替えます。
        /// </summary>
        /// <param name="property">FolderのProperty情報</param>
        /// <param name="yesOrNo">有効／無効</param>
        public void ChangeFolderEnabled(DictationFolderProperty property, PropertyBase.YesNo yesOrNo)
        {
            // Public entry point that sets the Enabled grid value of a property. Only the property
            // is changed, not the folder object's enabled flag.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            if (property == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "property = null", null);
                return;
            }

            property.Enabled = yesOrNo;
            // The grid is re-bound only when it is showing this property, which makes the new
            // value visible.
            if (this.folderPropertyGrid.SelectedObject == property)
            {
                property.PropertySort = this.folderPropertyGrid.PropertySort;
                this.folderPropertyGrid.SelectedObject = property;
            }
        }

        /// <summary>
        /// 影響を受けるPropertyを更新する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="propertyType">プロパティ種類</param>
        private void ChangeParentProperty(string propertyName, Type propertyType)
        {
            // The starting point is always the selected node. Values derived from its own change,
            // such as a synchronised name, are updated first and then pushed to its descendants.
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderTreeNode parentNode = this.folderTreeView.SelectedNode as FolderTreeNode;

            // 親Nodeの値を子Propertyに設定する
            DictationTrayFolder parentFolder = parentNode.Property.Folder;
            if (parentFolder == null)
            {
                return;
            }

            // パスの変更で名称が同期化されているならば、パスから名称を変更する
            if (propertyName == "Path" && parentFolder.Type != DictationFolder.FolderType.DownloadTray)
            {
                // When the path of a folder other than a download tray changes and its name is
                // synchronised, the name becomes the last segment of the new path.
                DictationFolderProperty parentProperty = parentNode.Property;
                if (parentProperty.SynchronizeFolderName == PropertyBase.YesNo.Yes)
                {
                    // For a drive root such as D:\ GetFileName returns an empty string, so the
                    // first character of the path, D, becomes the name.
                    string parentFolderName = System.IO.Path.GetFileName(parentProperty.Path);
                    if (string.IsNullOrEmpty(parentFolderName))
                    {
                        parentFolderName = parentProperty.Path.Substring(0, 1);
                    }

                    int messageID;
                    // A name that is invalid or already used by a sibling is skipped silently: the
                    // old name stays and no message is shown.
                    if (this.IsValidFolderName(parentFolderName, parentNode, out messageID))
                    {
                        parentProperty.Name = parentFolderName;
                        parentNode.Text = parentFolderName;
                        parentFolder.SetAliasFolderName(parentFolderName);
                    }
                }
            }

            // Runs for every property name, including names SetPropertyParentToChild has no branch
            // for; those still recurse through the subtree without changing anything.
            this.SetPropertyParentToChild(parentNode, propertyName, propertyType);
        }

        /// <summary>
        /// 親のプロパティ値を子のプロパティを設定する
        /// </summary>
        /// <param name="parentNode">親Node</param>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="propertyType">プロパティ種類</param>
        private void SetPropertyParentToChild(FolderTreeNode parentNode, string propertyName, Type propertyType)
        {
            // Push-down: each child copies the relevant value from its direct parent and applies
            // it to its folder object, then recursion makes it the parent of its own children. The
            // value thus flows through the whole subtree one level at a time.
            DictationFolderProperty parentProperty = parentNode.Property;
            
            foreach (FolderTreeNode childNode in parentNode.Nodes)
            {
                DictationFolderProperty childProperty = childNode.Property;
                
                // Children without a property or folder object are skipped together with
                // everything beneath them, because the recursion at the end is skipped too.
                if (childProperty == null)
                {
                    continue;
                }

                DictationTrayFolder childFolder = childProperty.Folder;
                if (childFolder == null)
                {
                    continue;
                }

                // Enabled and SynchronizeFolderName are copied as they are.
                if (propertyName == "Enabled")
                {
                    childProperty.Enabled = parentProperty.Enabled;
                    bool yesOrNo = PropertyBase.YesNoToBool(childProperty.Enabled);
                    childFolder.SetFolderFolderEnabled(yesOrNo);
                }
                else if (propertyName == "SynchronizeFolderName")
                {
                    childProperty.SynchronizeFolderName = parentProperty.SynchronizeFolderName;
                    bool setRes = PropertyBase.YesNoToBool(childProperty.SynchronizeFolderName);
                    childFolder.SetSynchronizeFolderName(setRes);
                }
                else if (propertyName == "Path")
                {
                    // With an empty parent path, for example after EmptyParentFolderPath, child
                    // paths are left as they were.
                    if (!string.IsNullOrEmpty(parentProperty.Path))
                    {
                        string childFolderName = string.Empty;
                        // Choosing the child's name: for a DownloadFolderProperty change the child
                        // keeps its current last segment. Otherwise the default download folder
                        // name for the child's type is used, falling back to the current last
                        // segment when that default is empty.
                        if (propertyType == typeof(DownloadFolderProperty))
                        {
                            // ダウンロードフォルダの名称を設定する
                            childFolderName = System.IO.Path.GetFileName(childProperty.Path);
                        }
                        else
                        {
                            // 規定値を設定する
                            childFolderName = FolderNameAndPathChecker.GetDefaultDownloadFolderName(childProperty.Folder.Type);
                            if (string.IsNullOrEmpty(childFolderName))
                            {
                                childFolderName = System.IO.Path.GetFileName(childProperty.Path);
                            }
                        }

                        // Joins with exactly one backslash: parent D:\ with name Sub gives D:\Sub,
                        // and parent D:\Work with name Sub gives D:\Work\Sub.
                        if (parentProperty.Path.EndsWith("\\"))
                        {
                            childProperty.PathDirect = parentProperty.Path + childFolderName;
                        }
                        else
                        {
                            childProperty.PathDirect = parentProperty.Path + "\\" + childFolderName;
                        }

                        // The child's folder object takes the new path immediately; no separate
                        // move is queued for the child itself.
                        childFolder.SetFolderPath(childProperty.PathDirect);

                        // A path change also carries the parent's Encryption setting down to the
                        // child.
                        childProperty.Encryption = parentProperty.Encryption;
                        bool isEncrypted = PropertyBase.YesNoToBool(childProperty.Encryption);
                        childFolder.SetEncryptionEnabled(isEncrypted);

                        // 名称も同期化されているなら、名称も変更する
                         if (childProperty.SynchronizeFolderName == PropertyBase.YesNo.Yes)
                        {
                            // With synchronised names, the property name, the node text and the
                            // folder alias all become the same folder name.
                            childProperty.Name = childFolderName;
                            childNode.Text = childFolderName; // ツリーもイベントが発生しないので再描画する
                            childFolder.SetAliasFolderName(childProperty.Name);
                        }
                    }
                }
                else if (propertyName == "Encryption")
                {
                    childProperty.Encryption = parentProperty.Encryption;
                    bool yesOrNo = PropertyBase.YesNoToBool(childProperty.Encryption);
                    childFolder.SetEncryptionEnabled(yesOrNo);
                }

                // This second chain is independent of the first. ReadOnly is saved here and
                // written back afterwards, because the FormatConversion branch replaces the object
                // with a clone of the parent's, which would otherwise carry the parent's ReadOnly
                // value.
                bool originalReadOnly = childProperty.FormatConversion.ReadOnly;

                if (propertyName == "AutoDownload")
                {
                    childProperty.AutoDownload = parentProperty.AutoDownload;
                    bool yesOrNo = PropertyBase.YesNoToBool(childProperty.AutoDownload);
                    childFolder.SetAutoDownlaodEnabled(yesOrNo);
                }
                else if (propertyType == typeof(FormatConversionProperty) || propertyName == "FormatConversion")
                {
                    // Reached both for the whole FormatConversion property and for any field
                    // inside it, whose component type is FormatConversionProperty. Each child gets
                    // its own clone rather than the parent's instance.
                    childProperty.FormatConversion = (FormatConversionProperty)parentProperty.FormatConversion.Clone();
                    this.ChangeFormatConversion(childProperty.FormatConversion, childFolder);
                }
                else if (propertyName == "Password")
                {
                    // A password change copies both the stored password and the encryption format
                    // to the child and its folder object.
                    childProperty.TruthPassword = parentProperty.TruthPassword;
                    childProperty.EncryptionFormat = parentProperty.EncryptionFormat;
                    childFolder.SetEncryptionPassword(childProperty.TruthPassword);
                    childFolder.SetEncryptionFormat(childProperty.EncryptionFormat);
                }

                childProperty.FormatConversion.ReadOnly = originalReadOnly;

                // Recurses with this child as the parent, after all of its own values are set.
                this.SetPropertyParentToChild(childNode, propertyName, propertyType);
            }
        }

        /// <summary>
        /// フォルダ名の入力チェックを行い、不正な場合はfalseを返却する
        /// </summary>
        /// <param name="targetFolderName">変更のフォルダ名</param>
        /// <param name="targetNode">ツリービュー ノード情報</param>
        /// <param name="messageID">メッセージID</param>
        /// <returns>判定結果</returns>
        private bool IsValidFolderName(string targetFolderName, FolderTreeNode targetNode, out int messageID)
        {
            // エラーなしのデフォルト値
            messageID = -1;

            // A null node is rejected with messageID still -1, so callers show no message.
            if (targetNode == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "targetNode = null", null);
                return false;
            }

            // 定義ファイルチェック

            // 1.整合性チェック
            if (!FolderNameAndPathChecker.IsValidName(targetFolderName, true))
            {
                // A name that fails IsValidName also leaves messageID at -1. ChangeFolderName then
                // only restores the old name, with no message.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "FolderNameAndPathChecker.IsValidName([{0}], true) = false", targetFolderName);

                return false;
            }

            // 2.存在チェックは、(親ノードの配下の兄弟のフォルダ名と今回の入力の情報で行う)
            DictationTrayFolder targetFolder = targetNode.Property.Folder;

            // Folder名の存在チェックは、下記のフォルダのみ行う（ダウンロードはなし）
            // Customフォルダ
            // サブフォルダ
            if (targetFolder.Type == DictationFolder.FolderType.CustomFolder || targetFolder.Type == DictationFolder.FolderType.SubFolder)
            {
                // Name uniqueness is checked only for custom folders and subfolders. Other types
                // pass as soon as the name itself is valid.
                List<DictationTrayFolder> sameLevelFolder = null;

                // Customフォルダの自分自身 + 兄弟
                if (targetFolder.Type == DictationFolder.FolderType.CustomFolder)
                {
                    // A custom folder is compared with every custom folder at the tree's root.
                    // This set includes the folder itself, which is also passed separately as
                    // targetFolder.
                    sameLevelFolder = new List<DictationTrayFolder>();
                    foreach (FolderTreeNode node in this.folderTreeView.Nodes)
                    {
                        if (node.Property.Folder.Type == DictationFolder.FolderType.CustomFolder)
                        {
                            sameLevelFolder.Add(node.Property.Folder);
                        }
                    }
                }
                // Subフォルダ同士
                else
                {
                    // A subfolder is compared with the ChildFolderList of its parent node's
                    // folder.
                    FolderTreeNode parentNode = targetNode.Parent as FolderTreeNode;
                    sameLevelFolder = parentNode.Property.Folder.ChildFolderList;
                }

                if (FolderNameAndPathChecker.ExistsFolderName(targetFolderName, targetFolder, sameLevelFolder))
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "FolderNameAndPathChecker.ExistsFolderName([{0}], [{1}], [{2}]) is false", targetFolderName, targetFolder.FolderPath, sameLevelFolder.ToString());

                    // 既に同名のフォルダが存在します。別のフォルダ名を指定してください。
                    messageID = 80017;

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// フォルダ名を変更する
        /// </summary>
        /// <param name="newFolderName">変更後のフォルダー名</param>
        private void ChangeFolderName(string newFolderName)
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;
            if (selectedNode == null)
            {
                return;
            }

            DictationFolderProperty selectedProperty = selectedNode.Property;
            DictationTrayFolder selectedFolder = selectedNode.Property.Folder;

            int folderMessageID;
            // On rejection, NameDirect puts the folder's current alias back into the property.
            // ChangeNameSetting re-binds the grid afterwards so the old name shows.
            bool result = this.IsValidFolderName(newFolderName, selectedNode, out folderMessageID);
            if (!result)
            {
                if (selectedProperty != null && selectedFolder != null)
                {
                    selectedProperty.NameDirect = selectedFolder.AliasFolderName;
                }

                if (folderMessageID != -1)
                {
                    MessageBox.ShowError(Glossary.GetString(folderMessageID));
                }

                return;
            }

            // SubFolderならパスも変更する
            if (selectedFolder.Type == DictationFolder.FolderType.SubFolder)
            {
                // For a subfolder, the last path segment is replaced by the new name: D:\Work\Old
                // renamed to New gives D:\Work\New. The folder's FolderPath is not changed here,
                // so it still names the existing directory on disk.
                string[] paths = selectedProperty.Path.Split('\\');
                paths[paths.Length - 1] = newFolderName;
                string newPath = string.Join("\\", paths);
                selectedProperty.PathDirect = newPath;

                // A second rename before Apply replaces the earlier queue entry. Without this
                // removal, Dictionary.Add in SetFolderTableWillRename would throw on the duplicate
                // key.
                if (this.subFolderTableWillRename.ContainsKey(selectedFolder.FolderPath))
                {
                    this.subFolderTableWillRename.Remove(selectedFolder.FolderPath);
                }

                // 元々、新規作成で作成するフォルダは物理移動しない
                this.SetFolderTableWillRename(selectedProperty);
                // Descendant paths are rebuilt from the new path, each child keeping its own last
                // segment as in the DictationFolderProperty branch.
                this.SetPropertyParentToChild(selectedNode, "Path", typeof(DictationFolderProperty));
            }

            // Every accepted rename, of any folder type, updates the folder alias and the tree
            // label.
            selectedFolder.SetAliasFolderName(newFolderName);
            this.folderTreeView.SelectedNode.Text = newFolderName;
        }

        /// <summary>
        /// ダウンロードフォルダのパスを変更したなら、親フォルダのパスは空にする
        /// </summary>
        private void EmptyParentFolderPath()
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            // Root nodes have no FolderTreeNode parent, so nothing is cleared for them.
            FolderTreeNode parentNode = this.folderTreeView.SelectedNode.Parent as FolderTreeNode;
            if (parentNode == null)
            {
                return;
            }

            DictationFolderProperty property = parentNode.Property;
            // Both the property and the folder object get the empty path.
            property.Path = string.Empty;
            property.Folder.SetFolderPath(property.Path);
        }

        /// <summary>
        /// フォルダパスを変更する
        /// </summary>
        /// <param name="oldPath">移動前のフォルダーパス</param>
        /// <param name="newPath">移動後のフォルダーパス</param>
        private void ChangeFolderPath(string oldPath, string newPath)
        {
            // The move is recorded first, while the tree still holds the folder's old path,
            // because AddFolderPathListWillMove looks the folder up by oldPath.
            if (this.folderTreeView.SelectedNode != null)
            {
                FolderTreeNode changedNodeInfo = this.folderTreeView.SelectedNode as FolderTreeNode;
                if (changedNodeInfo != null && changedNodeInfo.Property.Folder != null)
                {
                    this.AddFolderPathListWillMove(
                        changedNodeInfo.Property.Folder.Type, 
                        changedNodeInfo.Property.Folder.FolderID,
                        oldPath,
                        newPath);
                }
            }

            FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;
            // The selected folder's property and object both take the new path before any child is
            // rebuilt.
            selectedNode.Property.Path = newPath;
            selectedNode.Property.Folder.SetFolderPath(newPath);

            // The outcome depends on the type. A download tray rebuilds each download folder under
            // the new tray path; FolderA to FolderG and custom folders drop their children and
            // rescan them from disk; any other type, such as a subfolder, returns without
            // rebuilding children.
            if (!DictationFolder.IsFolderAToG(selectedNode.Property.Folder.Type) &&
                selectedNode.Property.Folder.Type != DictationFolder.FolderType.CustomFolder)
            {

                if (selectedNode.Property.Folder.Type == DictationFolder.FolderType.DownloadTray)
                {
                    // ダウンロードフォルダなら
                    // 今あるツリーを除去し、新たにツリーを作る。
                    foreach (FolderTreeNode node in selectedNode.Nodes)
                    {
                        if (node.Property.Folder == null)
                        {
                            continue;
                        }

                        DictationFolderProperty property = node.Property;
                        if (property == null)
                        {
                            continue;
                        }

                        string folderName =  string.Empty;
                        // Each download folder takes its type's default name under the new tray
                        // path.
                        folderName = FolderNameAndPathChecker.GetDefaultDownloadFolderName(property.Folder.Type);
                        
                        string newDownLoadFolderPath = string.Empty;
                        // With a default name N and tray path D:\Trays, the new path is
                        // D:\Trays\N, whether or not the tray path ends with a backslash.
                        if (newPath.EndsWith("\\"))
                        {
                            newDownLoadFolderPath = newPath + folderName;
                        }
                        else
                        {
                            newDownLoadFolderPath = newPath + "\\" + folderName;
                        }

                        foreach (FolderTreeNode child in node.Nodes)
                        {
                            // Existing subfolders under the download folder are removed from
                            // configXml. The false flag means no physical deletion is queued for
                            // them.
                            this.DeleteFolder(child, false);
                        }

                        node.Nodes.Clear();

                        // Subfolders are rescanned only if the new directory already exists;
                        // otherwise the download folder stays without children.
                        if (Directory.Exists(newDownLoadFolderPath))
                        {
                            this.AddDirectSubFolders(newDownLoadFolderPath, node.Property.Folder, node);
                        }

                        // The folder object takes the new path only after the scan, which used
                        // newDownLoadFolderPath directly.
                        node.Property.Folder.SetFolderPath(newDownLoadFolderPath);
                    }
                }

                return;
            }

            // Customフォルダの場合は配下のFolderをすべて初期化して再取得する
            foreach (FolderTreeNode child in selectedNode.Nodes)
            {
                // All current children are removed from configXml, without queuing physical
                // deletions. The rescan below then registers the directories under the new path as
                // new entries.
                this.DeleteFolder(child, false);
            }

            selectedNode.Nodes.Clear();
            this.AddDirectSubFolders(newPath, selectedNode.Property.Folder, selectedNode);
        }

        /// <summary>
        /// Folderのフォルダパスの変更を行ったことをDictationMoveイベント引数にセットする
        /// </summary>
        /// <param name="folderType">フォルダーの種類</param>
        /// <param name="folderID">フォルダID</param>
        /// <param name="oldPath">移動前のフォルダパス</param>
        /// <param name="newPath">移動後のフォルダパス</param>
        private void AddFolderPathListWillMove(DictationFolder.FolderType folderType, string folderID, string oldPath, string newPath)
        {
            // 同じ物理移動は追加しない
            if (oldPath == newPath)
            {
                // An unchanged path records nothing.
                return;
            }

            // 移動定義リストから、FolderIDが等しいかどうか
            bool isExists = false;

            // An existing entry with the same type and ID is updated in place, and its source
            // stays the first old path. Several edits before Apply thus collapse into one move
            // from the original location to the latest destination.
            for (int i = 0; i < this.folderPathListWillMove.Count; i++)
            {
                DictationMoveEventArgs.FolderPathInfo folderPathInfo = this.folderPathListWillMove[i];

                // フォルダ定義があるか、フォルダIDが等しい
                if (folderPathInfo.folder != null && folderPathInfo.folder.Type == folderType && folderPathInfo.folder.FolderID == folderID)
                {
                    isExists = true;

                    FolderAccessChecker instance = FolderAccessChecker.GetInstance();
                    // canMove is false only for a move from a network path to a non-network one,
                    // judged from the entry's original source path.
                    if (instance.IsNetwork(folderPathInfo.strSourceFolderPath) && !instance.IsNetwork(newPath))
                    {
                        // Network から Network 以外へは物理移動しない
                        folderPathInfo.canMove = false;
                    }
                    else
                    {
                        // それ以外は物理移動する
                        folderPathInfo.canMove = true;
                    }

                    folderPathInfo.strDestinationFolderPath = newPath;
                    // The changed entry is written back at index i so the list holds the updated
                    // values.
                    this.folderPathListWillMove[i] = folderPathInfo;
                    break;
                }
            }

            // 存在しないなら新規で隊列に加える
            if (!isExists)
            {
                // A new entry records the old and new paths together with the folder found in the
                // tree by oldPath, compared case-insensitively; that folder may be null if no node
                // has the path.
                DictationMoveEventArgs.FolderPathInfo folderPathInfo = new DictationMoveEventArgs.FolderPathInfo();

                // folder情報を取得
                DictationTrayFolder folder = this.GetFolder(this.folderTreeView.Nodes, oldPath);

                // Folderリストに情報を追加する
                FolderAccessChecker instance = FolderAccessChecker.GetInstance();
                if (instance.IsNetwork(oldPath) && !instance.IsNetwork(newPath))
                {
                    // Network から Network 以外へは物理移動しない
                    folderPathInfo.canMove = false;
                }
                else
                {
                    // それ以外は物理移動する
                    folderPathInfo.canMove = true;
                }
                folderPathInfo.folder = folder;
                folderPathInfo.strSourceFolderPath = oldPath;
                folderPathInfo.strDestinationFolderPath = newPath;
                this.folderPathListWillMove.Add(folderPathInfo);
            }
        }

        /// <summary>
        /// パスを元にDictationTrayFolderオブジェクトを取得する
        /// </summary>
        /// <param name="nodeList">指定するのノード一覧</param>
        /// <param name="path">Folderパス</param>
        /// <returns>判定結果</returns>
        private DictationTrayFolder GetFolder(TreeNodeCollection nodeList, string path)
        {
            // Depth-first search where the first match wins; paths are compared ignoring case
            // under the current culture.
            foreach (FolderTreeNode node in nodeList)
            {
                if (node.Property.Folder.FolderPath.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node.Property.Folder;
                }

                if (node.Nodes.Count > 0)
                {
                    DictationTrayFolder folder = this.GetFolder(node.Nodes, path);
                    if (folder != null)
                    {
                        return folder;
                    }
                }
            }

            return null;
        }

        #endregion



        #region Sub Folder 操作

        /// <summary>
        /// 物理フォルダ一覧を取得します
        /// </summary>
        /// <param name="addedFolderPath">追加するSubfolder</param>
        /// <param name="parentNode">親ノード</param>
        /// <param name="parentFolder">親フォルダ情報</param>
        private void AddDirectSubFolders(string addedFolderPath, DictationTrayFolder parentFolder, TreeNode parentNode)
        {
            // Scans one directory level and recurses. Each subdirectory that is not yet a child of
            // parentFolder is registered in configXml, added under parentNode and then scanned
            // itself, so everything below addedFolderPath ends up registered.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            string[] folderPathStrArray = null;
            try
            {
                // A backslash is appended before listing. Any exception, such as for a missing or
                // inaccessible directory, is logged and leaves the array null.
                folderPathStrArray = Directory.GetDirectories(addedFolderPath + "\\");
            }
            catch (Exception ex)
            {
                // 配下のフォルダのパスを取得しようとしたときに、ディレクトリが参照できない場合は空を戻すため、フォルダ一覧はnullになる
                // 取得できないフォルダ＝参照できないので、ノードにセットしないで終了する
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            if (folderPathStrArray == null)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Directory.GetDirectories({0}) is null", addedFolderPath);
                return;    
            }

            // 物理フォルダが既に定義されていればノードにセットしない
            foreach (string folderPath in folderPathStrArray)
            {
                try
                { 
                    // Returns null for a directory already registered under this parent. Such a
                    // directory is skipped and not descended into, so its own subdirectories are
                    // not scanned here.
                    SubFolder subFolder = this.CreateSubFolder(folderPath, parentFolder);

                    // 既に定義ファイルが存在するか。
                    if (subFolder == null)
                    {
                        continue;
                    }

                    TreeNode subFolderNode = this.AddNode(subFolder, parentNode);

                    // 削除隊列に乗っているか
                    if (this.subFolderTableWillRemove != null && this.subFolderTableWillRemove.Count > 0)
                    {
                        // If this path is queued for deletion, the entry is taken off the delete
                        // queue because the folder has just been registered again. When several
                        // keys match, only the last one found is removed.
                        string removeKey = string.Empty;
                        bool existnRemoveKey = false;
                        foreach (KeyValuePair<string, DictationTrayFolder> removeKeyValue in this.subFolderTableWillRemove)
                        {
                            DictationTrayFolder removeFolder = removeKeyValue.Value;
                            if (subFolder.FolderPath == removeFolder.FolderPath)
                            {
                                removeKey = removeKeyValue.Key;
                                existnRemoveKey = true;
                            }
                        }

                        if (existnRemoveKey)
                        {
                            this.subFolderTableWillRemove.Remove(removeKey);
                        }
                    }

                    // Recursion uses this overload, with the new node as parent.
                    this.AddDirectSubFolders(folderPath, subFolder, subFolderNode);
                }
                catch (Exception ex)
                {
                    // An error on one directory is logged and the loop goes on with the next.
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                }
            }

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// 物理フォルダ一覧を取得し、その情報でFolderの定義を操作し、再帰的にフォルダ更新する
        /// </summary>
        /// <param name="addedFolderPath">追加するSubfolder</param>
        /// <param name="parentFolder">親フォルダ情報</param>
        private void AddDirectSubFolders(string addedFolderPath, DictationTrayFolder parentFolder)
        {
            // Same scan as the overload that takes a node, except that first-level subdirectories
            // are placed through AddNode(DictationTrayFolder), which looks up their parent node by
            // ParentFolderID. Deeper levels use the node overload.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            string[] folderPathStrArray = null;
            try
            {
                folderPathStrArray = Directory.GetDirectories(addedFolderPath + "\\");
            }
            catch (Exception ex)
            {
                // 配下のフォルダのパスを取得しようとしたときに、ディレクトリが参照できない場合は空を戻すため、フォルダ一覧はnullになる
                // 取得できないフォルダ＝参照できないので、ノードにセットしないで終了する
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            if (folderPathStrArray == null)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Directory.GetDirectories({0}) is null", addedFolderPath);
                return;    
            }

            // 物理フォルダが既に定義されていればノードにセットしない
            foreach (string folderPath in folderPathStrArray)
            {
                try
                {
                    SubFolder subFolder = this.CreateSubFolder(folderPath, parentFolder);

                    // 既に定義ファイルが存在するか。
                    if (subFolder == null)
                    {
                        continue;
                    }

                    // Resolves to the DictationTrayFolder overload of AddNode, so the image keys
                    // come from the folder's own type and the parent is found by ID.
                    FolderTreeNode subFolderNode = this.AddNode(subFolder);

                    // 削除隊列に乗っているか
                    if (this.subFolderTableWillRemove != null && this.subFolderTableWillRemove.Count > 0)
                    {
                        string removeKey = string.Empty;
                        bool existnRemoveKey = false;
                        foreach (KeyValuePair<string, DictationTrayFolder> removeKeyValue in this.subFolderTableWillRemove)
                        {
                            DictationTrayFolder removeFolder = removeKeyValue.Value;
                            if (subFolder.FolderPath == removeFolder.FolderPath)
                            {
                                removeKey = removeKeyValue.Key;
                                existnRemoveKey = true;
                            }
                        }

                        if (existnRemoveKey)
                        {
                            this.subFolderTableWillRemove.Remove(removeKey);
                        }
                    }

                    this.AddDirectSubFolders(folderPath, subFolder, subFolderNode);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                }
            }

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// フォルダパスを元に、Subfolder情報を作成する
        /// </summary>
        /// <param name="folderPath">Subfolderのパス</param>
        /// <param name="parentFolder">親 DictationTrayFolderオブジェクト</param>
        /// <returns>作成したSubfolder</returns>
        private SubFolder CreateSubFolder(string folderPath, DictationTrayFolder parentFolder)
        {
            // すでに存在するなら作成しない
            foreach (DictationTrayFolder dictFolder in parentFolder.ChildFolderList)
            {
                // The duplicate check is case-insensitive and covers the parent's direct children
                // only.
                if (dictFolder.FolderPath.Equals(folderPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
            }

            // Registers the subfolder in configXml under the parent's folder info and adds it to
            // the parent's ChildFolderList, keeping the folder objects and the configuration in
            // step.
            FolderInfoXml dictationInfoXml = this.configXml.AppendSubFolder(folderPath, parentFolder.FolderInfo);
            SubFolder newSubFolder = new SubFolder(dictationInfoXml);
            parentFolder.ChildFolderList.Add(newSubFolder);

            return newSubFolder;
        }

        /// <summary>
        /// 新規Customフォルダーを作成する
        /// </summary>
        /// <param name="folderPath">CustomFolderのパス</param>
        /// <returns>CustomFolder</returns>
        private CustomFolder CreateCustomFolder(string folderPath)
        {
            // 新しく作成したフォルダを定義ファイルに追加する
            FolderInfoXml dictationInfoXml = this.configXml.AppendCustomFolder(folderPath);
            // Only registers the folder and wraps it in an object; AddCustomFolder puts it into
            // the tree.
            CustomFolder newCustomFolder = new CustomFolder(dictationInfoXml);

            return newCustomFolder;
        }

        #endregion



        #region 部品情報の物理ファイル操作

        /// <summary>
        /// Folderを変更に合わせて、物理移動、新規作成を行う 
        /// </summary>
        /// <param name="targetProperty">対象Folderのプロパティ情報</param>
        private void SetFolderTableWillRename(DictationFolderProperty targetProperty)
        {
            // 新規作成する場合、入力中のフォルダとFolderPathが同じものがあるので、存在する場合はキーに追加しない
            bool existFolder = false;
            // A folder whose FolderPath matches a pending creation is not queued for a move.
            if (this.subFolderTableWillCreate != null && this.subFolderTableWillCreate.Count > 0) 
            {
                foreach (KeyValuePair<string, DictationTrayFolder> keyValue in this.subFolderTableWillCreate)
                {
                    DictationTrayFolder folder = keyValue.Value;
                    if (folder.FolderPath.Equals(targetProperty.Folder.FolderPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        existFolder = true;
                        break;
                    }
                }
            }

            // Folderを含むなら移動しない
            if (!existFolder)
            {
                // The key is the folder's current FolderPath. Add throws if that key is already
                // present, which ChangeFolderName prevents by removing the old entry first.
                this.subFolderTableWillRename.Add(targetProperty.Folder.FolderPath, targetProperty);
            }
        }

        /// <summary>
        /// Folderを変更に合わせて、物理移動、新規作成を行う 
        /// </summary>
        /// <param name="targetFolder">対象Folder情報</param>
        private void SetFolderTableWillCreate(DictationTrayFolder targetFolder)
        {
            // 作成したけど、削除フォルダがあるなら、今回は移動しない
            bool existFolder = false;
            // Creating a folder whose path is queued for deletion cancels the deletion instead of
            // queuing a creation, so the existing directory stays.
            if (this.subFolderTableWillRemove != null && this.subFolderTableWillRemove.Count > 0) 
            {
                foreach (KeyValuePair<string, DictationTrayFolder> keyValue in this.subFolderTableWillRemove)
                {
                    DictationTrayFolder folder = keyValue.Value;
                    if (folder.FolderPath.Equals(targetFolder.FolderPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        existFolder = true;
                        break;
                    }
                }
            }

            if (existFolder)
            {
                // The delete queue is keyed by path.
                this.subFolderTableWillRemove.Remove(targetFolder.FolderPath);
            }
            else
            {
                // 削除予定のFolderでなければ、Keyに作成フォルダを登録する
                if (!this.subFolderTableWillCreate.ContainsKey(targetFolder.FolderID))
                {
                    // The create queue is keyed by FolderID, and a second request for the same ID
                    // is ignored.
                    this.subFolderTableWillCreate.Add(targetFolder.FolderID, targetFolder);
                }
            }
        }

        /// <summary>
        /// Folderを変更に合わせて、物理移動、新規作成を行う 
        /// </summary>
        /// <param name="targetFolder">対象Folder情報</param>
        private void SetFolderTableWillRemove(DictationTrayFolder targetFolder)
        {
            // 新規追加したパスなのか判定し、
            // 新規追加しており、一度もApplyを押していないケースでは
            // 作成隊列から取り除く
            bool existFolder = false;
            // Removing a folder that is only queued for creation drops the creation entry, so
            // nothing is created or deleted on disk for it.
            if (this.subFolderTableWillCreate != null && this.subFolderTableWillCreate.Count > 0) 
            {
                foreach (KeyValuePair<string, DictationTrayFolder> keyValue in this.subFolderTableWillCreate)
                {
                    DictationTrayFolder folder = keyValue.Value;
                    if (folder.FolderPath.Equals(targetFolder.FolderPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        existFolder = true;
                        break;
                    }
                }
            }

            if (existFolder)
            {
                this.subFolderTableWillCreate.Remove(targetFolder.FolderID);
            }
            else
            {
                // 削除予定のFolderでなければ、Keyに削除パスを登録する
                if (!this.subFolderTableWillRemove.ContainsKey(targetFolder.FolderPath))
                {
                    // Otherwise the path is queued for deletion once; a repeat request for the
                    // same path adds nothing.
                    this.subFolderTableWillRemove.Add(targetFolder.FolderPath, targetFolder);
                }
            }

            // 移動対象から取り除く
            string sigmaKey = string.Empty;
            // Any pending rename keyed by the same path is dropped, since the directory is being
            // deleted.
            foreach (KeyValuePair<string, DictationFolderProperty> keyValue in this.subFolderTableWillRename)
            {
                string removePathKey = keyValue.Key;
                if (removePathKey == targetFolder.FolderPath)
                {
                    sigmaKey = removePathKey;
                    break;
                }
            }
        
            if (!string.IsNullOrEmpty(sigmaKey))
            {
                this.subFolderTableWillRename.Remove(sigmaKey);
            }
        }
        
        /// <summary>
        /// フォルダの新規作成を行う
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        private void CreateSubFolder(string folderPath)
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderTreeNode parentNode = this.folderTreeView.SelectedNode as FolderTreeNode;

            // Folderを作る
            SubFolder subFolder = this.CreateSubFolder(folderPath, parentNode.Property.Folder);
            // A name that already exists under the parent does nothing: no node, no queue entry
            // and no message.
            if (subFolder == null)
            {
                return;
            }

            // Treeを作る
            FolderTreeNode newNode = this.AddNode(subFolder);

            // Physicalの操作
            this.SetFolderTableWillCreate(subFolder);

            // Sort
            this.folderTreeView.BeginUpdate();
            // Sorting places the new node among its siblings; selecting it afterwards raises
            // AfterSelect and shows its properties.
            this.folderTreeView.Sort();
            this.folderTreeView.EndUpdate();

            // 選択
            this.folderTreeView.SelectedNode = newNode;
        }

        /// <summary>
        /// カスタムフォルダー新規作成を行う
        /// </summary>
        /// <param name="folderPath">フォルダーパス</param>
        private void AddCustomFolder(string folderPath)
        {
            try
            {
                // Registers the folder in configXml, adds it as a root node, registers and adds
                // every subdirectory beneath it, sorts, then selects it. EndUpdate in finally
                // keeps the tree from staying frozen after an error.
                this.folderTreeView.BeginUpdate();

                // Folderを作る
                CustomFolder addedFolder = this.CreateCustomFolder(folderPath);

                // Treeを作る
                FolderTreeNode folderNode = this.AddNode(addedFolder);

                // 配下のFolderを追加する
                this.AddDirectSubFolders(folderPath, folderNode.Property.Folder, folderNode);

                this.folderTreeView.Sort();

                // 選択
                this.folderTreeView.SelectedNode = folderNode;
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
            finally
            {
                this.folderTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// CustomFolder新規作成できるか判定 
        /// </summary>
        /// <param name="path">パス</param>
        /// <param name="messageID">メッセージID</param>
        /// <returns>判定結果</returns>
        private bool IsValidCustomFolderPath(string path, out int messageID)
        {
            // エラーなしのデフォルト値
            messageID = -1;

            // 文字数チェック
            bool isTooLong = FolderNameAndPathChecker.IsFolderPathTooLong(path);
            if (isTooLong)
            {
                messageID = 80008;

                return false;
            }

            // 1.パス重複チェック
            bool overlapDownloadFolder = FolderNameAndPathChecker.IsOverlapPath(path, string.Empty, this.GetFolderPathList(this.folderTreeView.Nodes, string.Empty), this.configXml.OfflineFolderPath);
            // Overlap is checked against every path in the tree, none excluded, and against the
            // offline folder path.
            if (overlapDownloadFolder)
            {
                // パスが重複しています。
                messageID = 80009;

                return false;
            }

            // 名称の存在判定は最上位階層のフォルダで判定
            List<DictationTrayFolder> possibleFolderNameList = new List<DictationTrayFolder>();
            // All root-level folders, of every type, form the set for the name comparison.
            foreach (FolderTreeNode node in this.folderTreeView.Nodes)
            {
                possibleFolderNameList.Add(node.Property.Folder);
            }
            
            // The whole selected path is passed as the name, with no target folder. A match
            // returns message 80009, the same ID as a path overlap.
            bool isOverlapFolderName = FolderNameAndPathChecker.ExistsFolderName(path, null, possibleFolderNameList);
            if (isOverlapFolderName)
            {
                messageID = 80009;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Folderを削除する
        /// </summary>
        /// <param name="deletedNode">削除するNode</param>
        private void DeleteFolder(FolderTreeNode deletedNode)
        {
            bool isSubFolder = false;

            // The subfolder flag comes from the clicked node's type and is passed unchanged down
            // its whole subtree.
            if (deletedNode.Property.Folder.Type == DictationFolder.FolderType.SubFolder)
            {
                isSubFolder = true;
            }

            this.DeleteFolder(deletedNode, isSubFolder);
        }

        /// <summary>
        /// Folderを削除する
        /// </summary>
        /// <param name="deletedNode">削除するNode</param>
        /// <param name="isSubFolder">Subフォルダかどうか</param>
        private void DeleteFolder(FolderTreeNode deletedNode, bool isSubFolder)
        {
            // Removes the folder's entry from configXml by ID; the caller removes the tree node.
            this.configXml.RemoveFolderInfo(deletedNode.Property.Folder.FolderID);

            if (isSubFolder)
            {
                // Only subfolder subtrees queue physical deletion. Removing a custom folder, or
                // clearing children in ChangeFolderPath, changes the configuration only.
                this.SetFolderTableWillRemove(deletedNode.Property.Folder);
            }

            foreach (FolderTreeNode node in deletedNode.Nodes)
            {
                // Recurses through child nodes, not through the folder's ChildFolderList.
                this.DeleteFolder(node, isSubFolder);
            }
        }
        #endregion



        #region ダイアログ 制御処理

        /// <summary>
        /// フォルダ操作の整合性を実行する
        /// </summary>
        private void ProcessPhysicalFolder()
        {
            // ウェイトカーソルを反映する
            Cursor orgCursor = Cursor.Current;
            // The queues run in a fixed order: deletions, then moves, then creations. Each queue
            // is cleared after its pass, whether or not its operations succeeded.
            Cursor.Current = Cursors.WaitCursor;

            // フォルダ削除処理
            bool existCannotRemovedFolder = false;
            foreach (KeyValuePair<string, DictationTrayFolder> sigmaRemoveKeyValue in this.subFolderTableWillRemove)
            {
                try
                {
                    // Entries that are not SubFolder objects are logged and skipped.
                    SubFolder deletedFolder = sigmaRemoveKeyValue.Value as SubFolder;

                    if (deletedFolder == null)
                    {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "deletedFolder = null", null);
                        continue;
                    }

                    // Message 80020 is shown at the end if any DeletePhysicalFolder call returned
                    // true.
                    bool canRemveFolder = deletedFolder.DeletePhysicalFolder();
                    if (canRemveFolder)
                    {
                        existCannotRemovedFolder = true;   
                    }
                }
                catch (Exception ex)
                {
                    // An exception for one entry shows an error and the loop moves on to the next
                    // entry.
                    MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
                }
            }

            this.subFolderTableWillRemove.Clear();

            // フォルダ移動処理
            bool canNotMoveFolder = false;
            foreach (KeyValuePair<string, DictationFolderProperty> sigmaMoveKeyValue in this.subFolderTableWillRename)
            {
                try
                {
                    DictationFolderProperty renamedProperty = sigmaMoveKeyValue.Value;
                    SubFolder renamedFolder = renamedProperty.Folder as SubFolder;

                    if (renamedFolder == null)
                    {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "renamedFolder = null", null);
                        continue;
                    }

                    // 物理フォルダを移動する
                    try
                    {
                        // A failed move is logged here and reported once, with message 80033,
                        // after the loop.
                        renamedFolder.MovePhysicalFolder(renamedProperty.Path);
                    }
                    catch (Exception ex)
                    {
                        canNotMoveFolder = true;
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "renamedFolder.FolderPath=[{0}]", renamedFolder.FolderPath);
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "renamedProperty.Path=[{0}]", renamedProperty.Path);
                    }

                    // The folder object takes the new path even when the move above failed.
                    renamedFolder.SetFolderPath(renamedProperty.Path);  
                }
                catch (Exception ex)
                {
                    MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
                }
            }

            this.subFolderTableWillRename.Clear();

            if (canNotMoveFolder)
            {
                MessageBox.ShowError(Glossary.GetString(80033));
            }

            // フォルダ新規作成
            bool canNotCreateFolder = false;
            foreach (KeyValuePair<string, DictationTrayFolder> sigmaKeyValue in this.subFolderTableWillCreate)
            {
                try
                {
                    SubFolder createdFolder = sigmaKeyValue.Value as SubFolder;

                    if (createdFolder == null)
                    {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "createdFolder = null", null);
                        continue;
                    }

                    try
                    {
                        // Creation failures are collected and reported once, with message 80032,
                        // after the loop.
                        createdFolder.CreatePhysicalFolder();
                    }
                    catch (Exception ex)
                    {
                        canNotCreateFolder = true;
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "createdFolder.FolderPath=[{0}]", createdFolder.FolderPath);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
                }
            }

            this.subFolderTableWillCreate.Clear();
            
            if (canNotCreateFolder)
            {
                // オブジェクトの新規作成ができませんでした。\nPC管理者に確認してください。
                MessageBox.ShowError(Glossary.GetString(80032));
            }

            // The cursor is restored before the last message box appears.
            Cursor.Current = orgCursor;

            if (existCannotRemovedFolder)
            {
                MessageBox.ShowError(Glossary.GetString(80020), Glossary.GetStringWithTrimAmpersand(3101));
            }
        }
        #endregion

        #region メニュー選択状態の調整処理

        /// <summary>
        /// Nodeを選択して表示させるだけ
        /// </summary>
        /// <param name="folderID">記憶したフォルダID</param>
        private void SelectNode(string folderID)
        {
            // Finds the node by ID and selects it, which raises AfterSelect to refresh the buttons
            // and the grid. An unknown ID leaves the first root selected, as Initialize left it.
            TreeNode node = this.FindNode(this.folderTreeView.Nodes, folderID);
            if (node != null)
            {
                this.folderTreeView.SelectedNode = node;
            }
        }

        #endregion



        #region Change Audio Format

        /// <summary>
        /// AudioFormatにFormatConversionプロパティを変換する
        /// </summary>
        /// <param name="property">DictationFolderのフォルダプロパティ</param>
        /// <param name="folder">DictationTrayFloder</param>
        private void ChangeFormatConversion(FormatConversionProperty property, DictationTrayFolder folder)
        {
            // １．コンバート設定のチェックボタン有効をセットする
            folder.SetFormatConversionEnabled(PropertyBase.YesNoToBool(property.FormatConversionEnabled));
            
            // ２．対象形式有効時には、書式種類をセットする
            DssFileFormat changedFileFormat = AudioFormatInformationConverter.GetFileFormat(property.TargetFormat);
            // The target format and the attribute are converted from grid values into file-format
            // types by AudioFormatInformationConverter before they are stored on the folder.
            folder.SetConversionFomat(changedFileFormat);

            // ３．書式プロパティをセットする
            DictationFile.FormatAttribute changedAttribute = AudioFormatInformationConverter.GetAudioFormat(property.FormatAttribute);
            folder.SetTargetFormatAttribute(changedAttribute);

            // ４．コンバート後の元ファイルの削除をセットする
            folder.SetDeletedOriginalFileInFormatConversion(PropertyBase.YesNoToBool(property.OriginalDeletion));
        }

        #endregion

        #region ヘルプ

        /// <summary> ヘルプ表示処理 </summary>
        private void ShowHelp()
        {
            // Shared by the F1 key and the title-bar help button.
            HelpAccesser.Show(HelpAccesser.HelpTopic.FD_FOLDER_SETTING);
        }

        #endregion



        /// <summary>
        /// 画面Load
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void FolderSettingsDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs after the constructor has set texts and images. A failure shows an error
                // and leaves the form open with whatever part of the tree was built.
                this.Initialize();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disk changes are applied before the configuration is saved, and then the form
                // closes. An exception in either step is shown, and Close is skipped.
                this.ProcessPhysicalFolder();

                this.configXml.Save();

                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// 適用ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void applyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same order as OK: physical changes first, then Save.
                this.ProcessPhysicalFolder();

                this.configXml.Save();

                // The selected ID is captured before Initialize, which replaces every node and
                // selects the first root.
                string folderID = ((FolderTreeNode)this.folderTreeView.SelectedNode).Property.Folder.FolderID;

                // Initialize also disables Apply again and reloads configXml from the saved state.
                this.Initialize();

                // 選択情報を記憶して、再表示する
                this.SelectNode(folderID);
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// 新規ボタンをクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void newButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.folderTreeView.SelectedNode == null)
                {
                    return;
                }

                using (CreateNewFolder createNewFolder = new CreateNewFolder())
                {
                    FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;
                    if (selectedNode == null)
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "selectedNode = null", null);
                        return;
                    }

                    // The new folder goes under the selected node, at the selected property's Path
                    // joined with the entered name.
                    DictationTrayFolder pearentFolder = selectedNode.Property.Folder;
                    DictationFolderProperty property = selectedNode.Property;
                    
                    createNewFolder.PearentFolder = pearentFolder;

                    // ダイアログ位置 設定ウィンドウの中心で表示
                    createNewFolder.StartPosition = FormStartPosition.CenterParent;

                    if (createNewFolder.ShowDialog() == DialogResult.OK)
                    {
                        string folderName = createNewFolder.NewFolderName;
                        // Path.Combine example: D:\Work and Notes give D:\Work\Notes.
                        string folderPath = Path.Combine(property.Path, folderName);

                        this.folderTreeView.BeginUpdate();
                        // Only registers the folder and queues its creation; nothing is created on
                        // disk until OK or Apply.
                        this.CreateSubFolder(folderPath);
                        this.applyButton.Enabled = true;

                        this.ExpandTreeNode(this.folderTreeView.Nodes);

                        this.folderTreeView.EndUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// 追加ボタンをクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        // ウェイトカーソルにする
                        Cursor originalCursor = Cursors.Default;

                        try
                        {
                            originalCursor = Cursor.Current;
                            Cursor.Current = Cursors.WaitCursor;
                            
                            // 選択したフォルダを作成する
                            string folderPath = fbd.SelectedPath;

                            // 入力チェック
                            int messageID;
                            // When validation fails, the return inside the try still runs the
                            // finally, so the cursor is restored.
                            bool result = this.IsValidCustomFolderPath(folderPath, out messageID);
                            if (!result)
                            {
                                MessageBox.ShowError(Glossary.GetString(messageID));
                                return;
                            }

                            // パフォーマンスアップのための処理
                            this.folderTreeView.SuspendLayout();
                            
                            // Adds the custom folder and every subdirectory beneath it to
                            // configXml and to the tree.
                            this.AddCustomFolder(folderPath);

                            this.ExpandTreeNode(this.folderTreeView.Nodes);

                            // パフォーマンスアップのための処理
                            this.folderTreeView.ResumeLayout();

                            this.applyButton.Enabled = true;
                        }
                        finally
                        {
                            Cursor.Current = originalCursor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// 削除ボタンをクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void removeButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.folderTreeView.SelectedNode == null)
                {
                    return;
                }

                FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;
                DictationTrayFolder seletedFolder = selectedNode.Property.Folder;

                int massageID;

                // Only custom folders (confirmation 80018) and subfolders (confirmation 80019) can
                // be removed; other types return without asking.
                if (seletedFolder.Type == DictationFolder.FolderType.CustomFolder)
                {
                    massageID = 80018;
                }
                else if (seletedFolder.Type == DictationFolder.FolderType.SubFolder)
                {
                    massageID = 80019;
                }
                else
                {
                    return;
                }

                //確認ダイアログ
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                    Glossary.GetFormatString(massageID, this.folderTreeView.SelectedNode.Text),
                    Glossary.GetStringWithTrimAmpersand(3101), // 設定フォルダ設定
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                {
                    return;
                }

                // フォルダを無効化してよいかのチェック
                if (!this.CanChangedFolderEnabledToFalse(selectedNode.Property, false))
                {
                    // A folder referenced by advanced download stops here after the warning, and
                    // nothing has been changed.
                    return;
                }

                // Folderの物理存在判定
                if (seletedFolder.Type == DictationFolder.FolderType.SubFolder)
                {
                    // A subfolder must be reachable (message 80006) and hold no dictation files
                    // (message 80020) before it can be removed. Custom folders skip both checks.
                    if (!FolderAccessChecker.GetInstance().IsOnline(seletedFolder.FolderPath))
                    {
                        MessageBox.ShowError(Glossary.GetString(80006), Glossary.GetStringWithTrimAmpersand(3101));

                        return;
                    }

                    bool existsRecord = ((SubFolder)seletedFolder).ExistsDictationFile();
                    if (existsRecord)
                    {
                        // フォルダ内にデータがあるため、リストから削除できません。
                        MessageBox.ShowWarning(Glossary.GetString(80020), Glossary.GetStringWithTrimAmpersand(3101));

                        return;
                    }
                }

                // ウェイトカーソルにする
                Cursor originalCursor = Cursors.Default;

                try
                {
                    originalCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    
                    this.folderTreeView.BeginUpdate();

                    // Removes the whole subtree from configXml and, for a subfolder, queues its
                    // directories for deletion on OK or Apply.
                    this.DeleteFolder(selectedNode);

                    // 親フォルダから子フォルダ情報を削除する
                    FolderTreeNode parentNode = selectedNode.Parent as FolderTreeNode;
                    if (parentNode != null && parentNode.Property.Folder != null)
                    {
                        // The folder is also detached from its parent's child list, so
                        // CreateSubFolder's duplicate check no longer matches it.
                        parentNode.Property.Folder.DeleteChildFolder(selectedNode.Property.Folder);
                    }
                
                    // The selected node is still the one being removed at this point.
                    this.folderTreeView.SelectedNode.Remove();
                }
                finally
                {
                    this.folderTreeView.EndUpdate();
                    Cursor.Current = originalCursor;
                }

                this.applyButton.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// ヘルプ押下
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void FolderSettingsDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // 通常のヘルプボタンの動作を中止し、処理を横取りする
                e.Cancel = true;
                // Cancelling the event stops the default context-help mode before the help topic
                // opens.
                this.ShowHelp();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// 属性ボタンをクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントに関するデータを保持しているオブジェクト</param>
        private void folderPropertyGrid_PropertySortChanged(object sender, EventArgs e)
        {
            // Stores the new sort mode on the property being shown. Handlers that re-bind the grid
            // read it back onto the property before assigning SelectedObject.
            DictationFolderProperty folderProperty = (DictationFolderProperty)this.folderPropertyGrid.SelectedObject;
            folderProperty.PropertySort = this.folderPropertyGrid.PropertySort;
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also releases the image list created with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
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
            this.folderPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.treePanel = new System.Windows.Forms.Panel();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.newButton = new System.Windows.Forms.Button();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.folderTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonPanel.SuspendLayout();
            this.categoryPanel.SuspendLayout();
            this.subCategoryPanel.SuspendLayout();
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
            this.subCategoryPanel.Controls.Add(this.folderPropertyGrid);
            this.subCategoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subCategoryPanel.Location = new System.Drawing.Point(238, 0);
            this.subCategoryPanel.Name = "subCategoryPanel";
            this.subCategoryPanel.Size = new System.Drawing.Size(556, 445);
            this.subCategoryPanel.TabIndex = 2;
            // 
            // folderPropertyGrid
            // 
            this.folderPropertyGrid.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderPropertyGrid.Location = new System.Drawing.Point(6, 10);
            this.folderPropertyGrid.Name = "folderPropertyGrid";
            this.folderPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.folderPropertyGrid.Size = new System.Drawing.Size(538, 429);
            this.folderPropertyGrid.TabIndex = 1;
            this.folderPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.folderPropertyGrid_PropertyValueChanged);
            this.folderPropertyGrid.PropertySortChanged += new System.EventHandler(this.folderPropertyGrid_PropertySortChanged);
            // 
            // treePanel
            // 
            this.treePanel.Controls.Add(this.removeButton);
            this.treePanel.Controls.Add(this.addButton);
            this.treePanel.Controls.Add(this.newButton);
            this.treePanel.Controls.Add(this.folderTreeView);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.treePanel.Location = new System.Drawing.Point(0, 0);
            this.treePanel.Name = "treePanel";
            this.treePanel.Size = new System.Drawing.Size(238, 445);
            this.treePanel.TabIndex = 1;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(12, 416);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(220, 23);
            this.removeButton.TabIndex = 4;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(12, 387);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(220, 23);
            this.addButton.TabIndex = 3;
            this.addButton.Text = "Add...";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // newButton
            // 
            this.newButton.Location = new System.Drawing.Point(12, 358);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(220, 23);
            this.newButton.TabIndex = 2;
            this.newButton.Text = "New...";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // folderTreeView
            // 
            this.folderTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.folderTreeView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.ImageIndex = 0;
            this.folderTreeView.ImageList = this.folderTreeImageList;
            this.folderTreeView.Location = new System.Drawing.Point(12, 10);
            this.folderTreeView.Name = "folderTreeView";
            this.folderTreeView.SelectedImageIndex = 0;
            this.folderTreeView.Size = new System.Drawing.Size(220, 342);
            this.folderTreeView.TabIndex = 1;
            this.folderTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.folderTreeView_DrawNode);
            this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
            // 
            // folderTreeImageList
            // 
            this.folderTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.folderTreeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.folderTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FolderSettingsDialog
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
            this.Name = "FolderSettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Folder Settings";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FolderSettingsDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.FolderSettingsDialog_Load);
            this.buttonPanel.ResumeLayout(false);
            this.categoryPanel.ResumeLayout(false);
            this.subCategoryPanel.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
