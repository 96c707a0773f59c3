/*
 * Lets the user edit the download folder tree in a dialog, with a TreeView of tray, standard,
 * custom and sub folders beside a PropertyGrid for the selected folder. On Load a working
 * ConfigBase is created and the tree is filled from its registered folders, plus subdirectories
 * found on disk. Grid edits go through folderPropertyGrid_PropertyValueChanged to per-setting
 * handlers, which update the selected folder and then copy the same setting down to every
 * descendant node. Creating, renaming and removing subfolders only changes the config and queues
 * work in three tables. OK and Apply run ProcessPhysicalFolder to do the queued disk work, then
 * save the config, and Apply also rebuilds the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    public partial class FolderSettingsDialog : Form
    {
        /// <summary>
        /// GetImageKey builds each key from the folder type name, then an optional network suffix,
        /// then an open or close suffix. For example, FolderA selected on a network path gives
        /// "FolderA_Net_Open". The encrypted key names an overlay that only folderTreeView_DrawNode
        /// uses.
        /// </summary>
        private const string ImageKeyEncrypted = "Encrypted";
        private const string ImageKeyOpen = "_Open";
        private const string ImageKeyClose = "_Close";
        private const string ImageKeyNetwork = "_Net";

        /// <summary>
        /// IsInvalidPath appends this to a candidate download tray path, so the tray path plus one
        /// child folder name must also pass the length check.
        /// </summary>
        private const string FolderXName = "FolderX";

        /// <summary>
        /// Working configuration created in Initialize. Every edit in the dialog changes this
        /// instance, and nothing is persisted until okButton_Click or applyButton_Click calls Save.
        /// </summary>
        private ConfigBase config;

        /// <summary>
        /// Pending renames, keyed by the subfolder's path before the rename. Each value is the
        /// property whose Path holds the new location. ProcessPhysicalFolder moves each entry and
        /// then clears the table.
        /// </summary>
        Dictionary<string, DictationFolderProperty> subFolderTableWillRename = new Dictionary<string, DictationFolderProperty>();
        /// <summary>
        /// Pending creations, keyed by FolderID. SetFolderTableWillCreate and
        /// SetFolderTableWillRemove cancel each other, so a folder created and then removed before
        /// Apply leaves no entry in either table.
        /// </summary>
        Dictionary<string, DictationTrayFolder> subFolderTableWillCreate = new Dictionary<string, DictationTrayFolder>();
        /// <summary>
        /// Pending deletions, keyed by FolderPath. An entry is dropped again if AddDirectSubFolders
        /// finds the same path during a rescan, or if the same path is created again.
        /// </summary>
        Dictionary<string, DictationTrayFolder> subFolderTableWillRemove = new Dictionary<string, DictationTrayFolder>();
        /// <summary>
        /// Path changes made to selected folders, at most one entry per folder type and ID, filled
        /// by AddFolderPathListWillMove.
        /// </summary>
        List<FolderPathInfo> folderPathListWillMove = new List<FolderPathInfo>();

        /// <summary>
        /// A value type. AddFolderPathListWillMove edits a copy taken from the list and must write
        /// it back by index, or the change is lost.
        /// </summary>
        private struct FolderPathInfo
        {
            /// <summary>
            /// False when the source path is on the network and the destination path is not.
            /// </summary>
            public bool canMove;
            public DictationTrayFolder folder;
            public string strSourceFolderPath;
            public string strDestinationFolderPath;
        }

        /// <summary>
        /// The image list is filled before any node exists so the image keys set in AddNode
        /// resolve. The tree itself is only filled later, by the Load handler through Initialize.
        /// </summary>
        public FolderSettingsDialog()
        {
            InitializeComponent();

            this.InitializeFolderTreeImageList();
            
            // 28486: Ver 7.3.2 Depoloy Utility F-D Message Fix
            this.Text = Glossary.GetStringWithTrimAmpersand(GlossaryKey.FolderSettingsDialogText);

            this.Icon = Properties.Resources.Icon_FD;
            this.okButton.Text = Glossary.GetString(GlossaryKey.ButtonOk);
            this.cancelButton.Text = Glossary.GetString(GlossaryKey.ButtonCancel);
            this.applyButton.Text = Glossary.GetString(GlossaryKey.ButtonApply);
            // The New and Add labels are built from the same suffix key, passed to GetString as a
            // second key.
            this.newButton.Text = Glossary.GetString(GlossaryKey.ButtonNew, GlossaryKey.ButtonNewSuffix);
            this.addButton.Text = Glossary.GetString(GlossaryKey.ButtonAdd, GlossaryKey.ButtonNewSuffix);
            this.removeButton.Text = Glossary.GetString(GlossaryKey.ButtonRemove);

            HidePropertyGridToolbarButton(folderPropertyGrid);

            this.addButton.Enabled = true;
        }

        /// <summary>
        /// Takes the last ToolStrip among the grid's child controls. If the grid has none, the
        /// method returns without changes.
        /// </summary>
        private void HidePropertyGridToolbarButton(PropertyGrid propertyGrid)
        {
            ToolStrip toolStrip = null;
            foreach (Control c in propertyGrid.Controls)
            {
                if (c is ToolStrip)
                {
                    toolStrip = c as ToolStrip;
                }
            }

            if (toolStrip == null)
            {
                return;
            }

            // Event property button is not used, because not support event.
            if (toolStrip.Items.Count >= 5)
            {
                // An item is hidden only when the toolbar holds at least five items, so a shorter
                // toolbar is left as it is.
                toolStrip.Items[4].Visible = false;
            }
        }
        
        #region Initialize
        /// <summary>
        /// Runs on Load and again after Apply. It replaces the config with a fresh instance and
        /// rebuilds every node, so a caller that wants to keep the selection must save the folder
        /// ID first, as applyButton_Click does.
        /// </summary>
        private void Initialize()
        {
            // get downloadtray and standardfolders
            this.config = ConfigBase.CreateInstance(true);
            this.InitializeTreeView();

            // Apply starts disabled and is enabled by any grid edit or any tree change made
            // through the buttons.
            this.applyButton.Enabled = false;
        }

        /// <summary>
        /// Needs two passes. Every registered folder is added first, so AddNode can find parents by
        /// ParentFolderID. Only then are unregistered subdirectories on disk scanned and attached
        /// below them.
        /// </summary>
        private void InitializeTreeView()
        {
            // download tray and standardfolders
            this.folderTreeView.Nodes.Clear();
            List<DictationTrayFolder> dictationTrayFolderList = this.config.GetAllDictationTrayFolder();
            foreach (DictationTrayFolder folder in dictationTrayFolderList)
            {
                this.AddNode(folder);
            }
            // subfolders
            foreach (DictationTrayFolder parentFolder in dictationTrayFolderList)
            {
                // Runs only after all registered folders exist, because CreateSubFolder skips
                // paths already in a parent's ChildFolderList and so avoids duplicating registered
                // children.
                this.AddNotRegistedSubFolder(parentFolder);
            }

            // Sorting comes after both passes, so disk-discovered subfolders are ordered together
            // with registered ones. The sorter stays on the tree and later Sort calls reuse it.
            this.folderTreeView.TreeViewNodeSorter = new FolderTreeNodeSorter();
            this.folderTreeView.BeginUpdate();
            this.folderTreeView.Sort();
            this.folderTreeView.EndUpdate();

            this.ExpandTreeNode(this.folderTreeView.Nodes);
            // Selecting the first root fires AfterSelect, which fills the property grid. An empty
            // folder list makes this index throw, and the Load handler then shows the exception.
            this.folderTreeView.SelectedNode = this.folderTreeView.Nodes[0];
        }

        /// <summary>
        /// The download tray is skipped, so only standard and custom folders get their on-disk
        /// subdirectories added here.
        /// </summary>
        private void AddNotRegistedSubFolder(DictationTrayFolder parentFolder)
        {
            if (parentFolder.Type == DictationFolder.FolderType.DownloadTray)
            {
                return;
            }
            this.AddDirectSubFolders(parentFolder.FolderPath, parentFolder);
        }

        /// <summary>
        /// Sub folder nodes always use the SubFolder image keys, with the network variant when
        /// IsOnNetwork is true. They are attached directly to the given parent node, without any ID
        /// lookup.
        /// </summary>
        private FolderTreeNode AddNode(SubFolder subFolder, TreeNode parentNode)
        {
            FolderTreeNode node = new FolderTreeNode(subFolder);
            bool isNetworkFile = subFolder.IsOnNetwork();
            node.ImageKey = GetImageKey(DictationFolder.FolderType.SubFolder, false, isNetworkFile);
            node.SelectedImageKey = GetImageKey(DictationFolder.FolderType.SubFolder, true, isNetworkFile);
            parentNode.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Download tray and custom folders become roots. Any other type goes under the node whose
        /// Tag matches ParentFolderID, or becomes a root when no such node exists yet.
        /// </summary>
        private FolderTreeNode AddNode(DictationTrayFolder folder)
        {
            FolderTreeNode node = new FolderTreeNode(folder);
            bool isNetworkFile = folder.IsOnNetwork();
            node.ImageKey = GetImageKey(folder.Type, false, isNetworkFile);
            node.SelectedImageKey = GetImageKey(folder.Type, true, isNetworkFile);

            if (folder.Type == DictationFolder.FolderType.DownloadTray ||
                folder.Type == DictationFolder.FolderType.CustomFolder)
            {
                this.folderTreeView.Nodes.Add(node);
                return node;
            }

            // FindNode searches the whole tree depth-first, so a parent at any level is found,
            // provided it was added before this folder.
            TreeNode parent = FindNode(this.folderTreeView.Nodes, folder.ParentFolderID);
            if (parent == null)
            {
                this.folderTreeView.Nodes.Add(node);
            }
            else
            {
                parent.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Depth-first search comparing each node's Tag with the ID. It returns the first match in
        /// pre-order, or null.
        /// </summary>
        private TreeNode FindNode(TreeNodeCollection nodes, string folderID)
        {
            foreach (TreeNode retNode in nodes)
            {
                if (retNode.Tag.Equals(folderID))
                {
                    return retNode;
                }

                if (0 < retNode.Nodes.Count)
                {
                    TreeNode childResult = FindNode(retNode.Nodes, folderID);
                    if (childResult != null)
                    {
                        return childResult;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Expands every node that is not a subfolder and recurses only through those, so subfolder
        /// branches stay collapsed while tray, standard and custom folders open.
        /// </summary>
        private void ExpandTreeNode(TreeNodeCollection NodeList)
        {
            foreach (FolderTreeNode node in NodeList)
            {
                if (node.Property.Folder.Type != DictationFolder.FolderType.SubFolder)
                {
                    node.Expand();
                    if (0 < node.Nodes.Count)
                    {
                        ExpandTreeNode(node.Nodes);
                    }
                }
            }
        }

        /// <summary>
        /// A DownloadTray key is its bare type name whatever the selection or network state. For
        /// other types, CustomFolder not selected on a local path gives "CustomFolder_Close".
        /// </summary>
        private string GetImageKey(DictationFolder.FolderType folderType, 
            bool isSelectedFolder, bool isNetworkFolder)
        {
            StringBuilder imageKey = new StringBuilder(folderType.ToString());
            if (folderType == DictationFolder.FolderType.DownloadTray)
            {
                return imageKey.ToString();
            }
            
            if (isNetworkFolder)
            {
                imageKey.Append(ImageKeyNetwork);
            }

            if (isSelectedFolder)
            {
                imageKey.Append(ImageKeyOpen);
            }
            else
            {
                imageKey.Append(ImageKeyClose);
            }

            return imageKey.ToString();
        }
        
        /// <summary>
        /// Each image is registered under exactly the key GetImageKey returns for that type,
        /// selection and network combination, because nodes look images up by key.
        /// </summary>
        private void InitializeFolderTreeImageList()
        {
            // The tray uses its type name as the key, matching GetImageKey's early return for
            // DownloadTray.
            this.folderTreeImageList.Images.Add(DictationFolder.FolderType.DownloadTray.ToString(),
                Resources.DM_TM_Icon_DownloadTray_22);

            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderA, false, false),
                Resources.DM_TM_Icon_CloseFolderA_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderB, false, false),
                Resources.DM_TM_Icon_CloseFolderB_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderC, false, false),
                Resources.DM_TM_Icon_CloseFolderC_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderD, false, false),
                Resources.DM_TM_Icon_CloseFolderD_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderE, false, false),
                Resources.DM_TM_Icon_CloseFolderE_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderF, false, false),
                Resources.DM_TM_Icon_CloseFolderF_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderG, false, false),
                Resources.DM_TM_Icon_CloseFolderG_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderA, true, false),
                Resources.DM_TM_Icon_OpenFolderA_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderB, true, false),
                Resources.DM_TM_Icon_OpenFolderB_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderC, true, false),
                Resources.DM_TM_Icon_OpenFolderC_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderD, true, false),
                Resources.DM_TM_Icon_OpenFolderD_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderE, true, false),
                Resources.DM_TM_Icon_OpenFolderE_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderF, true, false),
                Resources.DM_TM_Icon_OpenFolderF_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderG, true, false),
                Resources.DM_TM_Icon_OpenFolderG_22);

            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderA, false, true),
                Resources.DM_TM_Icon_CloseFolderANetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderB, false, true),
                Resources.DM_TM_Icon_CloseFolderBNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderC, false, true),
                Resources.DM_TM_Icon_CloseFolderCNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderD, false, true),
                Resources.DM_TM_Icon_CloseFolderDNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderE, false, true),
                Resources.DM_TM_Icon_CloseFolderENetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderF, false, true),
                Resources.DM_TM_Icon_CloseFolderFNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderG, false, true),
                Resources.DM_TM_Icon_CloseFolderGNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderA, true, true),
                Resources.DM_TM_Icon_OpenFolderANetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderB, true, true),
                Resources.DM_TM_Icon_OpenFolderBNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderC, true, true),
                Resources.DM_TM_Icon_OpenFolderCNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderD, true, true),
                Resources.DM_TM_Icon_OpenFolderDNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderE, true, true),
                Resources.DM_TM_Icon_OpenFolderENetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderF, true, true),
                Resources.DM_TM_Icon_OpenFolderFNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderG, true, true),
                Resources.DM_TM_Icon_OpenFolderGNetwork_22);

            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.CustomFolder, false, false),
                Resources.DM_TM_Icon_CloseCustomFolder_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.CustomFolder, true, false),
                Resources.DM_TM_Icon_OpenCustomFolder_22);

            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.CustomFolder, false, true),
                Resources.DM_TM_Icon_CloseCustomFolderNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.CustomFolder, true, true),
                Resources.DM_TM_Icon_OpenCustomFolderNetwork_22);

            // Sub folders reuse the custom folder images under their own SubFolder keys.
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.SubFolder, false, false),
                Resources.DM_TM_Icon_CloseCustomFolder_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.SubFolder, true, false),
                Resources.DM_TM_Icon_OpenCustomFolder_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.SubFolder, false, true),
                Resources.DM_TM_Icon_CloseCustomFolderNetwork_22);
            this.folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.SubFolder, true, true),
                Resources.DM_TM_Icon_OpenCustomFolderNetwork_22);

            // An overlay that is never assigned to a node; folderTreeView_DrawNode paints it over
            // the icon of encrypted folders.
            this.folderTreeImageList.Images.Add(ImageKeyEncrypted,
                Resources.DM_TM_Icon_Encrypted1_22);
        }
        
        #endregion

        #region changeSetting
        /// <summary>
        /// Handles an Enabled edit. The grid value is a YesNo converted to bool, the change is
        /// applied or rolled back on the selected folder, copied to descendants, and the grid is
        /// refreshed by reassigning SelectedObject.
        /// </summary>
        private void ChangeEnabledSetting(GridItem changedItem)
        {
            PropertyDescriptor propertyDescriptor = changedItem.PropertyDescriptor;
            Type type = propertyDescriptor.ComponentType;

            bool enables = PropertyBase.YesNoToBool((PropertyBase.YesNo)changedItem.Value);
                this.ChangeFolderEnabledWithValidation(enables);
            // Runs after validation, so descendants receive the property's final Enabled value.
            // That value is Yes again when a disable was rolled back.
            this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);
            folderPropertyGrid.SelectedObject = folderPropertyGrid.SelectedObject;
        }

        /// <summary>
        /// Handles a Name edit. If the edited item sits under a DownloadTrayProperty, that parent
        /// setting is propagated first. The name is applied only when it differs from the folder's
        /// current alias, and the edit is then propagated under its own descriptor name.
        /// </summary>
        private void ChangeNameSetting(PropertyValueChangedEventArgs e)
        {
            PropertyDescriptor propertyDescriptorParent = e.ChangedItem.Parent.PropertyDescriptor;
            if (propertyDescriptorParent != null)
            {
                // Only the directly selected DictationFolder has a DictationFolderProperty.
                if (propertyDescriptorParent.ComponentType == typeof(DownloadTrayProperty))
                {
                    this.ChangeParentProperty(propertyDescriptorParent.Name, propertyDescriptorParent.ComponentType);
                }
            }

            string changedFolderName = e.ChangedItem.Value.ToString();
            // The folder's name (Mono's grid hands the new value as the old one).
            string oldFolderName = ((DictationFolderProperty)folderPropertyGrid.SelectedObject).Folder.AliasFolderName;
            if (!changedFolderName.Equals(oldFolderName))
            {
                // The name is trimmed before validation, so " A " and "A" are treated alike.
                // ChangeFolderName reverts a rejected name itself.
                this.ChangeFolderName(changedFolderName.Trim());
                folderPropertyGrid.SelectedObject = folderPropertyGrid.SelectedObject;
            }

            PropertyDescriptor propertyDescriptor = e.ChangedItem.PropertyDescriptor;
            this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);
        }

        /// <summary>
        /// Handles a Path edit. An invalid path is reverted with the grid refreshed. Otherwise the
        /// path is applied, subfolders are rescanned and the change is propagated, all while the
        /// tree is frozen.
        /// </summary>
        private void ChangePathSetting(PropertyValueChangedEventArgs e)
        {
            string changedPath = e.ChangedItem.Value.ToString();
            // The path the property had (Mono's grid hands the new value as the old one).
            string oldPath = ((DictationFolderProperty)folderPropertyGrid.SelectedObject).OldPath;

            // IsInvalidPath has already shown its error, so this branch only restores the old
            // value and redraws the grid.
            if (IsInvalidPath(changedPath, oldPath))
            {
                DictationFolderProperty property = (DictationFolderProperty)folderPropertyGrid.SelectedObject;
                property.Path = oldPath;
                property.PropertySort = this.folderPropertyGrid.PropertySort;
                folderPropertyGrid.SelectedObject = property; // refresh proeprty grid.
                return;
            }

            PropertyDescriptor propertyDescriptorParent = e.ChangedItem.Parent.PropertyDescriptor;
            if (propertyDescriptorParent != null)
            {
                // Only the directly selected DictationFolder has a DictationFolderProperty.
                if (propertyDescriptorParent.ComponentType == typeof(DownloadTrayProperty))
                {
                    this.ChangeParentProperty(propertyDescriptorParent.Name, propertyDescriptorParent.ComponentType);
                }
            }

            PropertyDescriptor propertyDescriptor = e.ChangedItem.PropertyDescriptor;
            // Editing a DownloadFolderProperty path first empties the parent folder's path through
            // EmptyParentFolderPath.
            if (propertyDescriptor.ComponentType == typeof(DownloadFolderProperty))
            {
                this.EmptyParentFolderPath();
            }

            // The previous cursor is restored, and EndUpdate is paired with BeginUpdate, even when
            // ChangeFolderPath throws.
            Cursor crsr = Cursors.Default;
            try
            {
                crsr = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.folderTreeView.BeginUpdate();
                // ChangeFolderPath stores the trimmed new path on the node's property and folder.
                // ChangeParentProperty then copies that stored path to the children, so the two
                // calls must stay in this order.
                this.ChangeFolderPath(oldPath, changedPath.Trim());
                this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);
                this.ExpandTreeNode(this.folderTreeView.Nodes);
                this.folderTreeView.Invalidate();
            }
            finally
            {
                this.folderTreeView.EndUpdate();
                Cursor.Current = crsr;
            }
        }

        /// <summary>
        /// Handles an Encryption edit. It propagates a DownloadTrayProperty parent setting, stores
        /// the bool on the selected folder, copies it to descendants, and repaints the tree so the
        /// encrypted overlay updates.
        /// </summary>
        private void ChangeEncryptionSetting(GridItem changedItem)
        {
            PropertyDescriptor propertyDescriptorParent = changedItem.Parent.PropertyDescriptor;
            // Only the directly selected DictationFolder has a DictationFolderProperty.
            if (propertyDescriptorParent != null)
            {
                if (propertyDescriptorParent.ComponentType == typeof(DownloadTrayProperty))
                {
                    this.ChangeParentProperty(propertyDescriptorParent.Name, propertyDescriptorParent.ComponentType);
                }
            }
            folderPropertyGrid.SelectedObject = folderPropertyGrid.SelectedObject;

            // The folder is read from the grid's SelectedObject after the refresh above, which is
            // the selected node's property.
            bool encrypted = PropertyBase.YesNoToBool((PropertyBase.YesNo)changedItem.Value);
            ((DictationFolderProperty)folderPropertyGrid.SelectedObject).Folder.SetEncryptionEnabled(encrypted);

            PropertyDescriptor propertyDescriptor = changedItem.PropertyDescriptor;
            this.ChangeParentProperty(propertyDescriptor.Name, propertyDescriptor.ComponentType);
            // Invalidate makes DrawNode run again, which draws or omits the encrypted overlay for
            // each node.
            this.folderTreeView.Invalidate();
        }

        /// <summary>
        /// Returns true only after showing an error. The checks run in order: path used only by
        /// this folder, default tray path, empty, too long, tray path plus child too long, overlap
        /// with other folders or the offline folder, then missing directory. The first check that
        /// matches decides the result.
        /// </summary>
        private bool IsInvalidPath(string changedPath, string oldPath)
        {
            string path = changedPath.Trim();
            string oldFolder = oldPath.Trim();

            // A path that only this folder itself uses is accepted without further checks,
            // including the old path unchanged.
            if (FolderNameAndPathChecker.IsExistsOnlyOneself(path, oldFolder, true))
            {
                return false;
            }

            DictationFolderProperty property = (DictationFolderProperty)folderPropertyGrid.SelectedObject;

            // Setting the download tray back to its default path is accepted, comparing both sides
            // upper-cased.
            if (property.Folder.Type == DictationFolder.FolderType.DownloadTray &&
                DictationFolder.GetDefaultFolderPath(property.Folder.Type).ToUpper().Equals(path.ToUpper()))
            {
                return false;
            }

            if (FolderNameAndPathChecker.IsNullOrEmpty(path, property.Folder.Type))
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.FolderSettingsMsgCreateFolderErrNameNull, GlossaryKey.FolderSettingsMsgCreateFolderErrLocation));
                return true;
            }

            if (FolderNameAndPathChecker.IsFolderPathTooLong(path))
            {
                MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgCreateFolderErrPathTooLong));
                return true;
            }

            if (property.Folder.Type == DictationFolder.FolderType.DownloadTray)
            {
                string pathX = string.Empty;
                try
                {
                    // If Path.Combine throws on the input, pathX stays empty and is passed to the
                    // length check unchanged.
                    pathX = Path.Combine(path, FolderXName);
                }
                catch (Exception) { }

                if (FolderNameAndPathChecker.IsFolderPathTooLong(pathX))
                {
                    MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgCreateFolderErrPathTooLong));
                    return true;
                }
            }

            DictationFolderProperty folderPropertyActivated = (DictationFolderProperty)folderPropertyGrid.SelectedObject;
            // The overlap check only runs while the selected folder is in the tree. The path list
            // leaves out the folder's own current path, so it cannot overlap itself.
            if (FindNode(this.folderTreeView.Nodes, folderPropertyActivated.Folder.FolderID) != null)
            {
                List<string> pathList = GetFolderPathList(this.folderTreeView.Nodes, property.Folder.FolderPath);
                string offlinepath = config.OfflineFolderPath;

                if (FolderNameAndPathChecker.IsOverlapPath(path, oldPath, pathList, offlinepath))
                {
                    MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgCreateFolderErrPathOverlaped));
                    return true;
                }
            }

            // The directory must already exist on disk; this dialog never creates the target of a
            // path edit.
            if (FolderNameAndPathChecker.IsPathNotExist(path))
            {
                MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgCreateFolderErrPathNotFound));
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Collects the FolderPath of every node depth-first, skipping paths equal to the excluded
        /// one under an ordinal, case-sensitive comparison. Passing an empty string excludes only
        /// folders whose path is empty.
        /// </summary>
        private List<string> GetFolderPathList(TreeNodeCollection nodeList, string deselectedFolderPath)
        {
            List<string> pathList = new List<string>(); 
            foreach (TreeNode node in nodeList) 
            { 
                string path = ((FolderTreeNode)node).Property.Folder.FolderPath;
                if (!path.Equals(deselectedFolderPath))
                {
                    pathList.Add(path);
                }

                if (0 < node.Nodes.Count) 
                { 
                    List<string> childResult = GetFolderPathList(node.Nodes, deselectedFolderPath); 
                    if (0 < childResult.Count)
                    {
                        pathList.AddRange(childResult);
                    }
                } 
            }
            return pathList; 
        }

        /// <summary>
        /// Does nothing without a selection. Enabling is applied directly, while disabling is first
        /// checked against advanced download routing and rolled back if refused. On success both
        /// the folder and the node's Checked state are updated.
        /// </summary>
        private void ChangeFolderEnabledWithValidation(bool enables)
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }
            FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;

            if (enables == false)
            {
                if (selectedNode == null)
                {
                    return;
                }

                // With rollback set to true, a refused change puts the grid property back to Yes
                // before the warning appears.
                if (!CanChangedFolderEnabledToFalse(selectedNode.Property, true))
                {
                    return;
                }
            }

            selectedNode.Property.Folder.SetFolderFolderEnabled(enables);
            this.folderTreeView.SelectedNode.Checked = enables;
        }

        /// <summary>
        /// Returns false for a null property without any message. Otherwise, if the folder or a
        /// descendant is used by advanced download, it optionally resets Enabled to Yes and shows
        /// the matching warning.
        /// </summary>
        private bool CanChangedFolderEnabledToFalse(DictationFolderProperty property, bool doesRollback)
        {
            if (property == null)
            {
                return false;
            }

            int messageID;
            bool isValid = this.CanChangedFolderEnabled(property.Folder, out messageID);

            if (isValid == false)
            {
                if (doesRollback)
                {
                    // The rollback goes through ChangeFolderEnabled, so the grid is refreshed only
                    // if this property is still the one shown.
                    this.ChangeFolderEnabled(property, PropertyBase.YesNo.Yes);
                }
                MessageBox.ShowWarning(Glossary.GetString(messageID));
            }

            return isValid;
        }

        /// <summary>
        /// A null folder counts as changeable. Otherwise the folder and all of its descendants are
        /// checked.
        /// </summary>
        private bool CanChangedFolderEnabled(DictationTrayFolder folder, out int messageID)
        {
            messageID = -1;
            if (folder == null)
            {
                return true;
            }

            List<string> folderIDList = this.GetSubFolderIDListFromAllSubFolderAndSelf(folder);

            if (UsesFolderForAdvancedDownload(folderIDList, out messageID))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a pre-order list of the folder's ID followed by those of its descendants, read
        /// through ChildFolderList. For A with children B (which holds C) and D, the result is A,
        /// B, C, D.
        /// </summary>
        public List<string> GetSubFolderIDListFromAllSubFolderAndSelf(DictationTrayFolder folder)
        {
            List<string> folderIDList = new List<string>();
            folderIDList.Add(folder.FolderID);

            if (folder.ChildFolderList == null || folder.ChildFolderList.Count == 0)
            {
                return folderIDList;
            }

            foreach (DictationTrayFolder childFolder in folder.ChildFolderList)
            {
                List<string> childFolderIDList = GetSubFolderIDListFromAllSubFolderAndSelf(childFolder);

                if (0 < childFolderIDList.Count)
                {
                    folderIDList.AddRange(childFolderIDList);
                }
            }

            return folderIDList;
        }

        /// <summary>
        /// Gets its own ConfigBase through CreateInstance(true) instead of using the config field.
        /// It returns false when advanced download is off. Otherwise it returns true, with a
        /// message ID, for the first ID that is the specific target folder or the target of any
        /// routing rule, depending on the routing rule type.
        /// </summary>
        private bool UsesFolderForAdvancedDownload(List<string> folderIDList, out int messageID)
        {
            messageID = -1;

            ConfigBase config = ConfigBase.CreateInstance(true);
            if (config.EnablesAdvancedDownload == false)
            {
                return false;
            }

            foreach (string folderID in folderIDList)
            {
                if (config.AdvancedDownloadRoutingRule == ConfigBase.AdvancedDownloadRoutingRuleType.SpecificFolder)
                {
                    if (config.AdvancedDownlaodSpecificFolderID == folderID)
                    {
                        messageID = GlossaryKey.MsgAdvancedDownloadFolderMayChanged;
                        return true;
                    }
                }
                else if (config.AdvancedDownloadRoutingRule == ConfigBase.AdvancedDownloadRoutingRuleType.SpecificRules)
                {
                    foreach (ConfigBase.RoutingRuleInfo ruleInfo in config.AdvancedDownlaodRoutingRuleList)
                    {
                        if (ruleInfo.SpecificFolderID == folderID)
                        {
                            messageID = GlossaryKey.MsgAdvancedSpecificRulesWarningSpecificFolderMayChanged;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sets Enabled on the property. The grid is redrawn only when this property is the one
        /// currently shown, and it keeps the grid's current sort.
        /// </summary>
        public void ChangeFolderEnabled(DictationFolderProperty property, PropertyBase.YesNo yesOrNo)
        {
            DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "IN" );
            if (property == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "property = null", (Exception)null);
                return;
            }

            property.Enabled = yesOrNo;
            if (this.folderPropertyGrid.SelectedObject == property)
            {
                property.PropertySort = this.folderPropertyGrid.PropertySort;
                this.folderPropertyGrid.SelectedObject = property; // refresh proeprty grid.
            }
        }

        /// <summary>
        /// Applies the follow-up effects of an edit on the selected node. For a Path edit on a
        /// folder other than the tray, with name sync on, the name becomes the last path segment.
        /// The setting is then copied to all descendants.
        /// </summary>
        private void ChangeParentProperty(string propertyName, Type propertyType)
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderTreeNode parentNode = this.folderTreeView.SelectedNode as FolderTreeNode;
            DictationTrayFolder parentFolder = parentNode.Property.Folder;
            if (parentFolder == null)
            {
                return;
            }

            // A Folder's name is fixed to its path name.
            if (propertyName == "Path" && parentFolder.Type != DictationFolder.FolderType.DownloadTray)
			{
				DictationFolderProperty pathChangedProperty = parentNode.Property;
				if (pathChangedProperty.SynchronizeFolderName == PropertyBase.YesNo.Yes)
				{
                    string folderName = Path.GetFileName(pathChangedProperty.Path);
                    // GetFileName returns empty for a root such as "D:\", so the first character
                    // is used instead, giving "D".
                    if (string.IsNullOrEmpty(folderName))
                    {
                        folderName = pathChangedProperty.Path.Substring(0, 1);
                    }

                    int messageID;
                    // A name that fails validation is ignored without a message, and the path
                    // change still stands.
                    bool isValidName = this.IsValidFolderName(folderName, parentNode, out messageID);
                    if (isValidName)
                    {
                        pathChangedProperty.Name = folderName;
                        parentNode.Text = folderName;
                        parentFolder.SetAliasFolderName(folderName);
                    }
				}
			}

            SetPropertyParentToChild(parentNode, propertyName, propertyType);
        }

        /// <summary>
        /// Recursively copies one setting from each node to its children. Enabled,
        /// SynchronizeFolderName, Path and Encryption are exclusive branches. AutoDownload,
        /// FormatConversion and Password are tested in a second, independent chain.
        /// </summary>
        private void SetPropertyParentToChild(FolderTreeNode parentNode, string propertyName, Type propertyType)
        {
            DictationFolderProperty parentProperty = parentNode.Property;

            foreach (FolderTreeNode treeNode in parentNode.Nodes)
            {
                DictationFolderProperty childFolderProperty = treeNode.Property;
                if (childFolderProperty != null)
                {
                    DictationTrayFolder childFolder = childFolderProperty.Folder;
                    if (childFolder != null)
                    {
                        if (propertyName == "Enabled")
                        {
                            childFolderProperty.Enabled = parentProperty.Enabled;
                            bool enabled = PropertyBase.YesNoToBool(childFolderProperty.Enabled);
                            childFolder.SetFolderFolderEnabled(enabled);
                        }
                        else if (propertyName == "SynchronizeFolderName")
                        {
                            childFolderProperty.SynchronizeFolderName = parentProperty.SynchronizeFolderName;
                            bool synchronize = PropertyBase.YesNoToBool(childFolderProperty.SynchronizeFolderName);
                            childFolder.SetSynchronizeFolderName(synchronize);
                        }
                        else if (propertyName == "Path") // only Downloadtray is.
                        {
                            // When the parent path is empty, the children's paths, encryption and
                            // names are left unchanged.
                            if (!string.IsNullOrEmpty(parentProperty.Path))
                            {
                                string childFolderName = string.Empty;
                                // For a download tray edit the child keeps its own folder name.
                                // For a standard folder edit the child takes the default download
                                // folder name for its type, falling back to its own last segment.
                                if (propertyType == typeof(DownloadFolderProperty))
                                {
                                    // If Downloadtray is changed.
                                    childFolderName = Path.GetFileName(childFolderProperty.Path);
                                }
                                else
                                {
                                    // If Standard Folder(FA-G) is changed.
                                    childFolderName = FolderNameAndPathChecker.
                                        GetDefaultDownloadFolderName(childFolderProperty.Folder.Type);
                                    if (string.IsNullOrEmpty(childFolderName))
                                    {
                                        childFolderName = Path.GetFileName(childFolderProperty.Path);
                                    }
                                }

                                // Joins without doubling the separator: a parent of "D:\Tray" or
                                // "D:\Tray\" with child name "X" gives "D:\Tray\X" either way.
                                if (parentProperty.Path.EndsWith("\\"))
                                {
                                    childFolderProperty.PathDirect = parentProperty.Path + childFolderName;
                                }
                                else
                                {
                                    childFolderProperty.PathDirect = parentProperty.Path + "\\" + childFolderName;
                                }

                                // PathDirect and SetFolderPath keep property and folder in step.
                                // Encryption is copied too whenever paths are propagated.
                                childFolder.SetFolderPath(childFolderProperty.PathDirect);

                                childFolderProperty.Encryption = parentProperty.Encryption;
                                bool encrypted = PropertyBase.YesNoToBool(childFolderProperty.Encryption);
                                childFolder.SetEncryptionEnabled(encrypted);

                                // when the name synchronizes path,
                                // a path that is set to a network path may be the name of the network individuality?
                                // A network looks at the error and the name can be changed to that and to prevent it.
                                if (childFolderProperty.SynchronizeFolderName ==
                                    PropertyBase.YesNo.Yes)
                                {
                                    childFolderProperty.Name = childFolderName;
                                    treeNode.Text = childFolderName;
                                    childFolder.SetAliasFolderName(childFolderProperty.Name);
                                }
                            }
                        }
                        else if (propertyName == "Encryption")
                        {
                            childFolderProperty.Encryption = parentProperty.Encryption;
                            bool encrypted = PropertyBase.YesNoToBool(childFolderProperty.Encryption);
                            childFolder.SetEncryptionEnabled(encrypted);
                        }

                        // FormatConversion may be replaced below by a clone of the parent's. Its
                        // ReadOnly flag is saved here and restored afterwards, so each child keeps
                        // its own flag whatever branch ran.
                        bool isReadOnlyFormatConversion = childFolderProperty.FormatConversion.ReadOnly;

                        if (propertyName == "AutoDownload")
                        {
                            childFolderProperty.AutoDownload = parentProperty.AutoDownload;
							bool isAutoDownloadEnabled = PropertyBase.YesNoToBool(childFolderProperty.AutoDownload);
							childFolder.SetAutoDownlaodEnabled(isAutoDownloadEnabled);
                        }
                        else if (propertyType == typeof(FormatConversionProperty) ||
                            propertyName == "FormatConversion")
                        {
                            // Each child gets its own clone rather than a shared reference, and
                            // the folder's conversion settings are then rewritten from that clone.
                            childFolderProperty.FormatConversion =
                                (FormatConversionProperty)parentProperty.FormatConversion.Clone();
                            this.ChangeFormatConversion(childFolderProperty.FormatConversion, childFolder);
                        }
                        else if (propertyName == "Password")
                        {
                            // Both the password and the encryption format are copied together, on
                            // the property and on the folder.
                            childFolderProperty.TruthPassword = parentProperty.TruthPassword;
                            childFolderProperty.EncryptionFormat = parentProperty.EncryptionFormat;
                            childFolder.SetEncryptionPassword(childFolderProperty.TruthPassword);
                            childFolder.SetEncryptionFormat(childFolderProperty.EncryptionFormat);
                        }
                        childFolderProperty.FormatConversion.ReadOnly = isReadOnlyFormatConversion;

                        // The recursion uses the updated child as the next parent, so values flow
                        // down every level of the branch.
                        SetPropertyParentToChild(treeNode, propertyName, propertyType);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a null node, or for a name rejected by
        /// FolderNameAndPathChecker.IsValidName, leaving messageID at -1 so no message is shown.
        /// Only custom and sub folders are checked for duplicates, and a duplicate sets a message
        /// ID.
        /// </summary>
        private bool IsValidFolderName(string targetFolderName,
            FolderTreeNode targetNode, out int messageID)
        {
            messageID = -1;
            if (targetNode == null)
            {
                DebugLogWritter.Error( MethodBase.GetCurrentMethod(), "targetNode = null", (Exception)null);
                return false;
            }

            if (!FolderNameAndPathChecker.IsValidName(targetFolderName, true))
            {
                DebugLogWritter.Error( MethodBase.GetCurrentMethod(), "FolderNameAndPathChecker.IsValidName([{0}], true) = false", new object[] { targetFolderName });
                return false;
            }

            DictationTrayFolder targetFolder = targetNode.Property.Folder;

            if (targetFolder.Type == DictationFolder.FolderType.CustomFolder ||
                targetFolder.Type == DictationFolder.FolderType.SubFolder)
            {
                List<DictationTrayFolder> folderList;
                if (targetFolder.Type == DictationFolder.FolderType.CustomFolder)
                {
                    folderList = new List<DictationTrayFolder>();
                    foreach (FolderTreeNode fNode in this.folderTreeView.Nodes)
                    {
                        if (fNode.Property.Folder.Type == DictationFolder.FolderType.CustomFolder)
                        {
                            folderList.Add(fNode.Property.Folder);
                        }
                    }
                }
                else
                {
                    folderList = ((FolderTreeNode)targetNode.Parent).Property.Folder.ChildFolderList;
                }

                if (FolderNameAndPathChecker.ExistsFolderName(targetFolderName, targetFolder, folderList))
                {
                    DebugLogWritter.Error( MethodBase.GetCurrentMethod(), "FolderNameAndPathChecker.ExistsFolderName([{0}], [{1}], [{2}]) is false", new object[] { targetFolderName, targetFolder.FolderPath, folderList.ToString() });
                    messageID = GlossaryKey.FolderSettingsMsgDuplicateChildFolderName;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates and applies a new name for the selected folder. A rejected name restores the
        /// property's name from the folder alias. For a subfolder the last path segment is
        /// replaced, a rename is queued and child paths are rebuilt.
        /// </summary>
        private void ChangeFolderName(string newFolderName)
        {
            FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;
            if (selectedNode == null)
            {
                return;
            }

            DictationFolderProperty property = selectedNode.Property;
            DictationTrayFolder folder = selectedNode.Property.Folder;

            int messageID;
            bool isValidName = this.IsValidFolderName(newFolderName, selectedNode, out messageID);
            if (!isValidName)
            {
                if (property != null && folder != null)
                {
                    property.NameDirect = folder.AliasFolderName;
                }
                if (messageID != -1)
                {
                    MessageBox.ShowError(Glossary.GetString(messageID));
                }
                return;
            }

            if (folder.Type == DictationFolder.FolderType.SubFolder)
            {
                // Splitting on the separator and replacing the last part turns "D:\A\old" renamed
                // to "new" into "D:\A\new".
                string[] parts = property.Path.Split('\\');
                parts[parts.Length - 1] = newFolderName;
                string newPath = string.Join("\\", parts);

                property.PathDirect = newPath;

                // If path rename existed.
                if (this.subFolderTableWillRename.ContainsKey(folder.FolderPath))
                {
                    this.subFolderTableWillRename.Remove(folder.FolderPath);
                }
                this.SetFolderTableWillRename(property);

                // Passing DictationFolderProperty as the type makes children take the default
                // download folder name for their type, or their own last segment when their type
                // has none.
                this.SetPropertyParentToChild(selectedNode, "Path", typeof(DictationFolderProperty));
            }

            // The alias and node text change for every folder type; only subfolders also get a new
            // path.
            folder.SetAliasFolderName(newFolderName);
            this.folderTreeView.SelectedNode.Text = newFolderName;
        }

        /// <summary>
        /// Clears the path of the selected node's parent on both property and folder. A root has no
        /// parent and is left alone.
        /// </summary>
        private void EmptyParentFolderPath()
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderTreeNode parentNode = this.folderTreeView.SelectedNode.Parent as FolderTreeNode;
            if (parentNode == null)
            {
                return;
            }

            DictationFolderProperty parentProperty = parentNode.Property;
            parentProperty.Path = string.Empty;
            parentProperty.Folder.SetFolderPath(parentProperty.Path);
        }

        /// <summary>
        /// Records the move, stores the new path, then rebuilds child nodes. Standard and custom
        /// folders drop their subfolders from the config without queuing physical deletion and
        /// rescan the new location. For the tray, each standard child is pointed at the new tray
        /// path plus its default name and rescanned if that directory exists.
        /// </summary>
        private void ChangeFolderPath(string oldPath, string newPath)
        {
            if (folderTreeView.SelectedNode != null)
            {
                FolderTreeNode selectedNode = folderTreeView.SelectedNode as FolderTreeNode;
                if (selectedNode != null)
                {
                    if (selectedNode.Property.Folder != null)
                    {
                        // Called before the new path is stored, so GetFolder inside
                        // AddFolderPathListWillMove can still find the folder by its old path.
                        this.AddFolderPathListWillMove(selectedNode.Property.Folder.Type,
                            selectedNode.Property.Folder.FolderID, oldPath, newPath);
                    }
                }
            }

            FolderTreeNode treeNode = this.folderTreeView.SelectedNode as FolderTreeNode;
            treeNode.Property.Path = newPath;
            treeNode.Property.Folder.SetFolderPath(newPath);

            bool isStandardFolder = DictationFolder.IsFolderAToG(treeNode.Property.Folder.Type);
			if (isStandardFolder ||
                treeNode.Property.Folder.Type == DictationFolder.FolderType.CustomFolder)
            {
                foreach (TreeNode subNode in treeNode.Nodes)
                {
                    // Passing false queues no physical deletion; the directories stay on disk and
                    // only their config entries are removed.
                    this.DeleteFolder((FolderTreeNode)subNode, false);
                }

                // Nodes are cleared only after the loop, since removing them while enumerating
                // would change the collection.
                treeNode.Nodes.Clear();
                this.AddDirectSubFolders(newPath, treeNode.Property.Folder, treeNode);
            }
			else if (treeNode.Property.Folder.Type == DictationFolder.FolderType.DownloadTray)
			{
				{
					foreach (TreeNode stndrdNode in treeNode.Nodes)
					{
						FolderTreeNode node = stndrdNode as FolderTreeNode;
						if (node.Property.Folder != null)
						{
							DictationFolderProperty prop = node.Property as DictationFolderProperty;
							if (prop != null)
							{
								string pathName = string.Empty;
								pathName = FolderNameAndPathChecker.GetDefaultDownloadFolderName(prop.Folder.Type);
								string trayPath = string.Empty;
								// For example, a new tray path "E:\Tray" and default name "X" give
								// "E:\Tray\X", with no extra separator if the path already ends in
								// one.
								if (newPath.EndsWith("\\"))
								{
									trayPath = newPath + pathName;
								}
								else
								{
									trayPath = newPath + "\\" + pathName;
								}
									
								foreach (FolderTreeNode subNode in node.Nodes)
								{
                                    DeleteFolder((FolderTreeNode)subNode, false);
								}

								node.Nodes.Clear();
								// A missing directory leaves the node with no children, but the
								// folder path below is still set.
								if (Directory.Exists(trayPath))
								{
									AddDirectSubFolders(trayPath, prop.Folder, node);
								}

								prop.Folder.SetFolderPath(trayPath);
							}
						}
					}

				}
			}
        }

        /// <summary>
        /// Merges path changes per folder. A repeat change for the same type and ID keeps the first
        /// source path and updates only the destination and canMove, so A to B then B to C is
        /// stored as A to C. Equal old and new paths are ignored.
        /// </summary>
        private void AddFolderPathListWillMove(DictationFolder.FolderType folderType, string folderID, string oldPath, string newPath)
        {
            if (oldPath == newPath)
            {
                return;
            }

            bool isFound = false;
            for (int i = 0; i < this.folderPathListWillMove.Count; ++i)
            {
                FolderPathInfo folderPathInfo = folderPathListWillMove[i];
                if (folderPathInfo.folder != null)
                {
                    if (folderPathInfo.folder.Type == folderType
                        && folderPathInfo.folder.FolderID == folderID)
                    {
                        isFound = true;

                        FolderAccessChecker folderAccessChecker = FolderAccessChecker.GetInstance();
                        if (folderAccessChecker.IsNetwork(folderPathInfo.strSourceFolderPath) == true
                            && folderAccessChecker.IsNetwork(newPath) == false)
                        {
                            folderPathInfo.canMove = false;
                        }
                        else
                        {
                            folderPathInfo.canMove = true;
                        }

                        folderPathInfo.strDestinationFolderPath = newPath;

                        // Writes the modified struct copy back into the list, which a value-type
                        // element requires.
                        this.folderPathListWillMove[i] = folderPathInfo;
                        break;
                    }
                }
            }

            if (isFound == false)
            {
                FolderPathInfo folderPathInfo
                    = new FolderPathInfo();

                // The folder is looked up by oldPath. If no node matches, folder is null and later
                // calls never match this entry, because the loop skips entries with a null folder.
                DictationTrayFolder folder = GetFolder(folderTreeView.Nodes, oldPath);

                // check
                FolderAccessChecker folderAccessChecker = FolderAccessChecker.GetInstance();
                if (folderAccessChecker.IsNetwork(oldPath) == true
                    && folderAccessChecker.IsNetwork(newPath) == false)
                {
                    folderPathInfo.canMove = false;
                }
                else
                {
                    folderPathInfo.canMove = true;
                }

                folderPathInfo.folder = folder;
                folderPathInfo.strSourceFolderPath = oldPath;
                folderPathInfo.strDestinationFolderPath = newPath;

                this.folderPathListWillMove.Add(folderPathInfo);
            }
        }

        /// <summary>
        /// Depth-first search by FolderPath using a case-insensitive current-culture comparison. It
        /// returns null when nothing matches.
        /// </summary>
        private DictationTrayFolder GetFolder(TreeNodeCollection nodeList, string path)
        {
            foreach (FolderTreeNode node in nodeList)
            {
                if (node.Property.Folder.FolderPath.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node.Property.Folder;
                }

                if (0 < node.Nodes.Count)
                {
                    DictationTrayFolder childResult = 
                        GetFolder(node.Nodes, path);
                    if (childResult != null)
                    {
                        return childResult;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Scans a folder's subdirectories on disk and attaches new SubFolder nodes under the given
        /// node, recursing into each new one. A listing failure is logged and ends the scan. A
        /// failure on one subdirectory is logged and the rest continue. Subdirectories already in
        /// the parent's child list are skipped together with their descendants.
        /// </summary>
        private void AddDirectSubFolders(string addedFolderPath, DictationTrayFolder parentFolder, TreeNode parentNode)
        {
            DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "IN" );
            string[] subFolders = null;
            try
            {
                // A separator is appended to the path before listing.
                subFolders = System.IO.Directory.GetDirectories(addedFolderPath + "\\");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "Exception", ex);
            }

            if (subFolders == null)
            {
                DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "OUT, Directory.GetDirectories({0}) is null", new object[] { addedFolderPath });
                return;
            }

            foreach (string subFolderPath in subFolders)
            {
                try
                {
                    SubFolder folder = CreateSubFolder(subFolderPath, parentFolder);
                    // Null means the parent already has a child with this path, so neither a node
                    // nor a recursion is added.
                    if (folder == null)
                    {
                        continue;
                    }

					TreeNode childNode = AddNode(folder, parentNode);

                    // 存在しているものを削除のテーブルから引いておく
                    if (this.subFolderTableWillRemove != null)
                    {
                        if (0 < subFolderTableWillRemove.Count)
                        {
                            string key = string.Empty;
                            bool found = false;
                            // The matching key is removed only after the loop, because changing a
                            // Dictionary while enumerating it throws.
                            foreach (KeyValuePair<string, DictationTrayFolder> pair in this.subFolderTableWillRemove)
                            {
                                DictationTrayFolder removedFolder = pair.Value;
                                if (folder.FolderPath == removedFolder.FolderPath)
                                {
                                    key = pair.Key;
                                    found = true;
                                }
                            }

                            if (found)
                            {
                                subFolderTableWillRemove.Remove(key);
                            }
                        }
                    }

                    // Recurses with the new folder and node as parent, so deeper levels attach
                    // below it.
                    AddDirectSubFolders(subFolderPath, folder, childNode);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                }
            }

            DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "OUT" );
        }

        /// <summary>
        /// Same scan as the overload above, except that AddNode places each new node by the
        /// folder's ParentFolderID instead of a given node. The recursion below switches to the
        /// overload that takes a parent node.
        /// </summary>
        private void AddDirectSubFolders(string addedFolderPath, DictationTrayFolder parentFolder)
        {
            DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "IN" );
            string[] subFolders = null;
            try
            {
                subFolders = System.IO.Directory.GetDirectories(addedFolderPath + "\\");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "Exception", ex);
            }

            if (subFolders == null)
            {
                DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "OUT, Directory.GetDirectories({0}) is null", new object[] { addedFolderPath });
                return;
            }

            foreach (string subFolderPath in subFolders)
            {
                try
                {
                    SubFolder folder = CreateSubFolder(subFolderPath, parentFolder);
                    if (folder == null)
                    {
                        continue;
                    }

                    FolderTreeNode childNode = AddNode(folder);
                    
                    // 存在しているものを削除のテーブルから引いておく
                    if (this.subFolderTableWillRemove != null)
                    {
                        if (0 < subFolderTableWillRemove.Count)
                        {
                            string key = string.Empty;
                            bool found = false;
                            foreach (KeyValuePair<string, DictationTrayFolder> pair in this.subFolderTableWillRemove)
                            {
                                DictationTrayFolder removedFolder = pair.Value;
                                if (folder.FolderPath == removedFolder.FolderPath)
                                {
                                    key = pair.Key;
                                    found = true;
                                }
                            }

                            if (found)
                            {
                                subFolderTableWillRemove.Remove(key);
                            }
                        }
                    }

                    AddDirectSubFolders(subFolderPath, folder, childNode);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                }
            }
            DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "OUT" );
        }
        
        /// <summary>
        /// Returns null when the parent's ChildFolderList already holds this path, compared
        /// case-insensitively. Otherwise it registers the subfolder in the config under the
        /// parent's FolderInfo and appends it to that list.
        /// </summary>
        private SubFolder CreateSubFolder(string folderPath, DictationTrayFolder parentFolder)
        {
            foreach (DictationTrayFolder child in parentFolder.ChildFolderList)
            {
                if (child.FolderPath.Equals(folderPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
            }

            SubFolder folder = new SubFolder(
                this.config.AppendSubFolder(folderPath, parentFolder.FolderInfo));
            parentFolder.ChildFolderList.Add(folder);
            return folder;
        }
        
        /// <summary>
        /// Registers a custom folder in the config and wraps it; no tree node is created here.
        /// </summary>
        private CustomFolder CreateCustomFolder(string folderPath)
        {
            return new CustomFolder(this.config.AppendCustomFolder(folderPath));
        }

        /// <summary>
        /// Queues a rename keyed by the folder's current path, unless a pending creation already
        /// has that path.
        /// </summary>
        private void SetFolderTableWillRename(DictationFolderProperty targetProperty)
        {
            // created folder will create to new path
            bool isCreated = false;
            if (this.subFolderTableWillCreate != null)
            {
                if (0 < this.subFolderTableWillCreate.Count)
                {
                    foreach (KeyValuePair<string, DictationTrayFolder> pair in this.subFolderTableWillCreate)
                    {
                        if (pair.Value.FolderPath.Equals(targetProperty.Folder.FolderPath,
                            StringComparison.CurrentCultureIgnoreCase))
                        {
                            isCreated = true;
                            break;
                        }
                    }
                }
            }

            if (!isCreated)
            {
                this.subFolderTableWillRename.Add(targetProperty.Folder.FolderPath, targetProperty);
            }
        }

        /// <summary>
        /// Queues a creation by FolderID. If the same path is pending removal, that removal is
        /// dropped instead, and no creation is queued.
        /// </summary>
        private void SetFolderTableWillCreate(DictationTrayFolder targetFolder)
        {
            // removed folder will revert
            bool isRemoved = false;
            if (this.subFolderTableWillRemove != null)
            {
                if (0 < subFolderTableWillRemove.Count)
                {
                    foreach (KeyValuePair<string, DictationTrayFolder> pair in this.subFolderTableWillRemove)
                    {
                        if (pair.Value.FolderPath.Equals(targetFolder.FolderPath,
                            StringComparison.CurrentCultureIgnoreCase))
                        {
                            isRemoved = true;
                            break;
                        }
                    }
                }

                if (isRemoved)
                {
                    subFolderTableWillRemove.Remove(targetFolder.FolderPath);
                    return;
                }
            }

            // auto adding to create
            if (!this.subFolderTableWillCreate.ContainsKey(targetFolder.FolderID))
            {
                this.subFolderTableWillCreate.Add(targetFolder.FolderID, targetFolder);
            }
        }

        /// <summary>
        /// Queues a removal keyed by path. If the folder is only pending creation, that creation is
        /// dropped instead, so nothing touches the disk. Any pending rename for the same path is
        /// cancelled either way.
        /// </summary>
        private void SetFolderTableWillRemove(DictationTrayFolder targetFolder)
        {
            // removed folder will revert
            bool isCreated = false;
            if (this.subFolderTableWillCreate != null)
            {
                if (0 < subFolderTableWillCreate.Count)
                {
                    foreach (KeyValuePair<string, DictationTrayFolder> pair
                        in this.subFolderTableWillCreate)
                    {
                        if (pair.Value.FolderPath.Equals(targetFolder.FolderPath,
                            StringComparison.CurrentCultureIgnoreCase))
                        {
                            isCreated = true;
                            break;
                        }
                    }
                }
            }

            // rewrite table data for remove
            if (isCreated)
            {
                // created the folder until the update so 
                subFolderTableWillCreate.Remove(targetFolder.FolderID);
            }
            else
            {
                if (!this.subFolderTableWillRemove.ContainsKey(targetFolder.FolderPath))
                {
                    this.subFolderTableWillRemove.Add(targetFolder.FolderPath, targetFolder);
                }
            }

            // If path has been renamed, Cancel rename.
            string renamedPath = string.Empty;
            // The match is only recorded during the loop and removed afterwards, which avoids
            // changing the dictionary while enumerating it.
            foreach (KeyValuePair<string, DictationFolderProperty> pair in this.subFolderTableWillRename)
            {
                string key = pair.Key;
                if (key == targetFolder.FolderPath)
                {
                    renamedPath = key;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(renamedPath))
            {
                this.subFolderTableWillRename.Remove(renamedPath);
            }
        }

        /// <summary>
        /// Creates a subfolder under the selected node in both config and tree, queues its physical
        /// creation, resorts and selects it. If a child with the same path already exists, nothing
        /// happens.
        /// </summary>
        private void CreateSubFolder(string folderPath)
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderTreeNode parentNode = this.folderTreeView.SelectedNode as FolderTreeNode;
            SubFolder folder = CreateSubFolder(folderPath, parentNode.Property.Folder);
            if (folder == null)
            {
                return;
            }

            // The one-argument AddNode finds the parent node by ParentFolderID, so the selected
            // node must be the folder's registered parent.
            FolderTreeNode childNode = this.AddNode(folder);
            this.SetFolderTableWillCreate(folder);
            
            this.folderTreeView.BeginUpdate();
            this.folderTreeView.Sort();
            this.folderTreeView.EndUpdate();

            this.folderTreeView.SelectedNode = childNode;
        }

        /// <summary>
        /// Adds a custom root folder for an existing directory and attaches its subdirectories.
        /// Those are not queued for creation, since they already exist. Errors are shown, and
        /// EndUpdate runs in finally.
        /// </summary>
        private void AddCustomFolder(string folderPath)
        {
            try
            {
                this.folderTreeView.BeginUpdate();

                CustomFolder folder = this.CreateCustomFolder(folderPath);
                FolderTreeNode node = AddNode(folder);
                this.AddDirectSubFolders(folderPath, node.Property.Folder, node);

                this.folderTreeView.Sort();
                this.folderTreeView.SelectedNode = node;
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
            finally
            {
                this.folderTreeView.EndUpdate();
            }
        }
        
        /// <summary>
        /// Checks, in order, path length, overlap with every folder in the tree and the offline
        /// folder, and the name check against all root folders. The last two checks report the same
        /// overlap message.
        /// </summary>
        private bool IsValidCustomFolderPath(string path, out int messageID)
        {
            messageID = -1;
            if (FolderNameAndPathChecker.IsFolderPathTooLong(path))
            {
                messageID = GlossaryKey.FolderSettingsMsgCreateFolderErrPathTooLong;
                return false;
            }

            List<string> pathList = GetFolderPathList(this.folderTreeView.Nodes, string.Empty);
            string offlinepath = config.OfflineFolderPath;

            if (FolderNameAndPathChecker.IsOverlapPath(path, string.Empty, pathList, offlinepath))
            {
                messageID = GlossaryKey.FolderSettingsMsgCreateFolderErrPathOverlaped;
                return false;
            }

            List<DictationTrayFolder> customFolderList = new List<DictationTrayFolder>();
            foreach (FolderTreeNode fNode in this.folderTreeView.Nodes)
            {
                customFolderList.Add(fNode.Property.Folder);
            }

            if (FolderNameAndPathChecker.ExistsFolderName(path, null, customFolderList))
            {
                messageID = GlossaryKey.FolderSettingsMsgCreateFolderErrPathOverlaped;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The physical-deletion flag comes from the top node. Removing a subfolder queues it and
        /// all its descendants for deletion, while removing a custom folder only drops config
        /// entries.
        /// </summary>
        private void DeleteFolder(FolderTreeNode deletedNode)
        {
            bool isSubFolder = false;
            if (deletedNode.Property.Folder.Type == DictationFolder.FolderType.SubFolder)
            {
                isSubFolder = true;
            }

            this.DeleteFolder(deletedNode, isSubFolder);
        }

        /// <summary>
        /// Removes the config entries of the node and every descendant, depth-first, passing the
        /// same flag down.
        /// </summary>
        private void DeleteFolder(FolderTreeNode deletedNode, bool isSubFolder)
        {
            this.config.RemoveFolderInfo(deletedNode.Property.Folder.FolderID);

            if (isSubFolder)
            {
                this.SetFolderTableWillRemove(deletedNode.Property.Folder);
            }

            foreach(FolderTreeNode treeNode in deletedNode.Nodes)
            {
                DeleteFolder(treeNode, isSubFolder);
            }
        }

        /// <summary>
        /// Does the queued disk work in the order remove, rename, create, clearing each table
        /// afterwards so a later Apply does not repeat it. Errors on single entries are shown or
        /// logged and the loop continues. Rename and create failures each end with one summary
        /// message.
        /// </summary>
        private void ProcessPhysicalFolder()
        {
            Cursor crsrDefault = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            bool existsFolderToMove = false;

            // Delete Physical Folders
            foreach (KeyValuePair<string, DictationTrayFolder> pair in this.subFolderTableWillRemove)
            {
                try
                {
                    // Entries that are not SubFolder instances are logged and skipped.
                    SubFolder deletedFolder = pair.Value as SubFolder;
                    if (deletedFolder == null)
                    {
                        DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "deletedFolder = null", (Exception)null);
                        continue;
                    }

                    bool isSuccessPhysical = deletedFolder.DeletePhysicalFolder();
                    // If any deletion call returns true, one message is shown after all three
                    // passes.
                    if (isSuccessPhysical)
                    {
                        existsFolderToMove = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
                }
            }
            this.subFolderTableWillRemove.Clear();

            // Rename Physical Folders
            bool hasMoveErrorFolders = false;
            
            foreach (KeyValuePair<string, DictationFolderProperty> pair in this.subFolderTableWillRename)
            {
                try
                {
                    DictationFolderProperty renamedProperty = pair.Value;
                    SubFolder renamedFolder = renamedProperty.Folder as SubFolder;
                    if (renamedFolder == null)
                    {
                        DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "renamedFolder = null", (Exception)null);
                        continue;
                    }

                    try
                    {
                        renamedFolder.MovePhysicalFolder(renamedProperty.Path);
                    }
                    catch (Exception ex)
                    {
                        hasMoveErrorFolders = true;
                        DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                        DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "renamedFolder.FolderPath=[{0}]", new object[] { renamedFolder.FolderPath });
                        DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "renamedProperty.Path=[{0}]", new object[] { renamedProperty.Path });
                    }
                    // The new path is stored on the folder even when the move threw, after the
                    // error has been logged.
                    renamedFolder.SetFolderPath(renamedProperty.Path);
                }
                catch (Exception ex)
                {
                    MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
                }
            }
            this.subFolderTableWillRename.Clear();

            if (hasMoveErrorFolders)
            {
                MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgRenameFolderErrFailed));
            }

            // Create Physical Folders
            bool hasCreateFolders = false;
            foreach (KeyValuePair<string, DictationTrayFolder> pair in this.subFolderTableWillCreate)
            {
                try
                {
                    SubFolder createdFolder = pair.Value as SubFolder;
                    if (createdFolder == null)
                    {
                        DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "createdFolder = null", (Exception)null);
                        continue;
                    }
                    
                    try
                    {
                        createdFolder.CreatePhysicalFolder();
                    }
                    catch (Exception ex)
                    {
                        hasCreateFolders = true;   

                        DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                        DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "createdFolder.FolderPath=[{0}]", new object[] { createdFolder.FolderPath });
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
                }
            }
            this.subFolderTableWillCreate.Clear();

            if (hasCreateFolders)
            {
                MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgCreateFolderErrFailed));
            }

            // The cursor is restored before the final message box. The earlier summary messages
            // appear while the wait cursor is still set.
            Cursor.Current = crsrDefault;

            if (existsFolderToMove)
            {
                MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgExistsFileInRemovedFolder), Glossary.GetStringWithTrimAmpersand(GlossaryKey.FolderSettingsDialogText));
            }
        }
        #endregion

        /// <summary>
        /// Selects the node with this folder ID, and leaves the selection unchanged if no node
        /// matches.
        /// </summary>
        private void SelectNode(string folderID)
        {
            TreeNode selectedNode = FindNode(this.folderTreeView.Nodes, folderID);
            if (selectedNode != null)
            {
                this.folderTreeView.SelectedNode = selectedNode;
            }
        }

        /// <summary>
        /// Copies the grid's format-conversion values onto the folder, converting target format and
        /// attribute through AudioFormatInformationConverter.
        /// </summary>
        private void ChangeFormatConversion(FormatConversionProperty property,
            DictationTrayFolder folder)
        {
            folder.SetFormatConversionEnabled(PropertyBase.YesNoToBool(property.FormatConversionEnabled));
            DSS.DssFormat.DssFileFormat format =
                AudioFormatInformationConverter.GetFileFormat(property.TargetFormat);
            folder.SetConversionFomat(format);

            DictationFile.FormatAttribute attribute =
                AudioFormatInformationConverter.GetAudioFormat(property.FormatAttribute);
            folder.SetTargetFormatAttribute(attribute);

            folder.SetDeletedOriginalFileInFormatConversion(PropertyBase.YesNoToBool(property.OriginalDeletion));
        }

        private void ShowHelp()
        {
            HelpAccesser.Show(HelpAccesser.HelpTopic.FD_FOLDER_SETTING);
        }

        #region implicit event
        /// <summary>
        /// F1 opens help, and the key is still passed on to the base handler.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData.Equals(Keys.F1))
            {
                ShowHelp();
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region event fired from controller
        /// <summary>
        /// Exceptions from building the config or the tree are shown, and the dialog stays open.
        /// </summary>
        private void FolderSettingsDialog_Load(object sender, EventArgs e)
        {
            try
            {
                this.Initialize();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }
        #endregion



        #region event for controls
        /// <summary>
        /// New is enabled for custom, sub and standard folders, and Remove only for custom and sub
        /// folders; the tray gets neither. The grid then shows the node's property, keeping the
        /// grid's current sort.
        /// </summary>
        private void folderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                FolderTreeNode node = e.Node as FolderTreeNode;
                if(node == null)
                {
                    return;
                }

                // hasChanges download tray?
                DictationFolder.FolderType folderType = node.Property.Folder.Type;
                if (folderType == DictationFolder.FolderType.CustomFolder ||
                    folderType == DictationFolder.FolderType.SubFolder)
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

                node.Property.PropertySort = this.folderPropertyGrid.PropertySort;
                folderPropertyGrid.SelectedObject = node.Property;
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }

        /// <summary>
        /// Central grid handler. Enabled, Name, Path and Encryption go to their own methods. Any
        /// other setting is first propagated from a DownloadTrayProperty parent if present, then
        /// applied to the selected folder and copied to descendants. Apply is enabled after any
        /// edit that does not throw.
        /// </summary>
        private void folderPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                string propertyName = e.ChangedItem.PropertyDescriptor.Name;
                if (propertyName == "Enabled")
                {
                    this.ChangeEnabledSetting(e.ChangedItem);
                }
                else if (propertyName == "Name")
                {
                    this.ChangeNameSetting(e);
                }
                else if (propertyName == "Path")
                {
                    this.ChangePathSetting(e);
                }
                else if (propertyName == "Encryption")
                {
                    this.ChangeEncryptionSetting(e.ChangedItem);
                }
                else
                {
                    PropertyDescriptor propertyDescriptorParent = e.ChangedItem.Parent.PropertyDescriptor;

                    // Only the directly selected DictationFolder has a DictationFolderProperty.
                    if (propertyDescriptorParent != null)
                    {
                        if (propertyDescriptorParent.ComponentType == typeof(DownloadTrayProperty))
                        {
                            this.ChangeParentProperty(propertyDescriptorParent.Name, propertyDescriptorParent.ComponentType);
                        }
                    }

                    FolderTreeNode node = this.folderTreeView.SelectedNode as FolderTreeNode;

                    if (propertyName == "SynchronizeFolderName")
                    {
                        bool synchronize = PropertyBase.YesNoToBool((PropertyBase.YesNo)e.ChangedItem.Value);
                        node.Property.Folder.SetSynchronizeFolderName(synchronize);
                    }
                    else if (propertyName == "Password")
                    {
                    }
                    else if (propertyName == "AutoDownload")
                    {
                        bool isAutoDownloadEnabled = PropertyBase.YesNoToBool((PropertyBase.YesNo)e.ChangedItem.Value);
                        node.Property.Folder.SetAutoDownlaodEnabled(isAutoDownloadEnabled);
                    }
                    else if (propertyName == "FormatConversion")
                    {
                        FormatConversionProperty prop = (FormatConversionProperty)e.ChangedItem.Value;
                        this.ChangeFormatConversion(prop, node.Property.Folder);
                    }
                    else if (propertyDescriptorParent != null && propertyDescriptorParent.Name == "FormatConversion")
                    {
                        FormatConversionProperty prop = (FormatConversionProperty)e.ChangedItem.Parent.Value;
                        this.ChangeFormatConversion(prop, node.Property.Folder);
                    }
                    PropertyDescriptor propertyDescriptorChild = e.ChangedItem.PropertyDescriptor;
                    // Propagation runs for every setting in this branch, including ones with no
                    // case above.
                    this.ChangeParentProperty(propertyDescriptorChild.Name, propertyDescriptorChild.ComponentType);
                }
                this.applyButton.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }

        /// <summary>
        /// The disk work runs before Save. An exception leaves the dialog open and shows an error.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ProcessPhysicalFolder();
                this.config.Save();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ProcessPhysicalFolder();
                this.config.Save();

                // refresh configs and views.
                string selectedFolderID = ((FolderTreeNode)this.folderTreeView.SelectedNode).Property.Folder.FolderID;
                this.Initialize();

                this.SelectNode(selectedFolderID);
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }

        /// <summary>
        /// Asks for a name under the selected folder and builds the new path with Path.Combine on
        /// the parent property's path. Nothing happens on disk until Apply or OK.
        /// </summary>
        private void newButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.folderTreeView.SelectedNode == null)
                {
                    return;
                }

                using (CreateNewFolder form = new CreateNewFolder())
                {
                    FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;
                    if (selectedNode == null)
                    {
                        DebugLogWritter.Error( MethodBase.GetCurrentMethod(), "selectedNode = null", (Exception)null);
                        return;
                    }
                    DictationTrayFolder parentFolder = selectedNode.Property.Folder;
                    DictationFolderProperty parentFolderProperty = selectedNode.Property;

                    form.PearentFolder = parentFolder;
                    form.StartPosition = FormStartPosition.CenterParent;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Add treeNode
                        string folderName = form.NewFolderName;
                        string folderPath = Path.Combine(parentFolderProperty.Path, folderName);

                        this.folderTreeView.BeginUpdate();

                        this.CreateSubFolder(folderPath);
                        this.applyButton.Enabled = true;
                        this.ExpandTreeNode(this.folderTreeView.Nodes);

                        this.folderTreeView.EndUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }

        }

        /// <summary>
        /// Lets the user pick a directory, validates it as a custom folder root, and adds it.
        /// Cancelling the browser ends without changes.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                string addedFolderPath = string.Empty;
                using (FolderBrowserDialog folderBrowser = new FolderBrowserDialog())
                {
                    if (folderBrowser.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            addedFolderPath = folderBrowser.SelectedPath;
                        }
                        catch (Exception ex)
                        {
                            DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "addedFolderPath = folderBrowser.SelectedPath", ex);
                            MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsErrCreateFolderNotFound));
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                Cursor crsrDefault = Cursors.Default;
                try
                {
                    crsrDefault = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    int messageID;
                    bool isValid = this.IsValidCustomFolderPath(addedFolderPath, out messageID);
                    if (!isValid)
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "isValid=[{0}]", new object[] { isValid });
                        MessageBox.ShowError(Glossary.GetString(messageID));
                        return;
                    }

                    this.folderTreeView.SuspendLayout();
                    this.AddCustomFolder(addedFolderPath);

                    this.ExpandTreeNode(this.folderTreeView.Nodes);
                    this.folderTreeView.ResumeLayout();
                    this.applyButton.Enabled = true;
                }
                finally
                {
                    Cursor.Current = crsrDefault;
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }

        /// <summary>
        /// Only custom and sub folders can be removed. After confirmation, a folder used by
        /// advanced download is refused without rollback. A subfolder must also be reachable and
        /// hold no dictation file. The config entries are removed, the folder is detached from its
        /// parent's child list, and the node is deleted.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.folderTreeView.SelectedNode == null)
                {
                    return;
                }
                FolderTreeNode selectedNode = this.folderTreeView.SelectedNode as FolderTreeNode;
                DictationTrayFolder folder = selectedNode.Property.Folder;

                int glossaryKey;
                if (folder.Type == DictationFolder.FolderType.CustomFolder)
                {
                    glossaryKey = GlossaryKey.FolderSettingsMsgConfirmDeleteCustomFolder;
                }
                else if (folder.Type == DictationFolder.FolderType.SubFolder)
                {
                    glossaryKey = GlossaryKey.FolderSettingsMsgConfirmDeleteSubFolder;
                }
                else
                {
                    return;
                }

                if (System.Windows.Forms.MessageBox.Show(Glossary.GetFormatString(glossaryKey, this.folderTreeView.SelectedNode.Text),
                       Glossary.GetStringWithTrimAmpersand(GlossaryKey.FolderSettingsDialogText), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        != DialogResult.Yes)
                {
                    return;
                }

                // Exist Folder ID in file of AdvancedDL
                if (this.CanChangedFolderEnabledToFalse(selectedNode.Property, false) == false)
                {
                    return;
                }

                if (folder.Type == DictationFolder.FolderType.SubFolder)
                {
                    // The offline and non-empty checks apply only to subfolders, the only type
                    // whose removal is queued for physical deletion.
                    if (!FolderAccessChecker.GetInstance().IsOnline(folder.FolderPath))
                    {
                        MessageBox.ShowError(Glossary.GetString(GlossaryKey.FolderSettingsMsgDelFolderErrOffline), Glossary.GetStringWithTrimAmpersand(GlossaryKey.FolderSettingsDialogText));
                        return;
                    }

                    if (((SubFolder)folder).ExistsDictationFile())
                    {
                        MessageBox.ShowWarning(Glossary.GetString(GlossaryKey.FolderSettingsMsgExistsFileInRemovedFolder), Glossary.GetStringWithTrimAmpersand(GlossaryKey.FolderSettingsDialogText));
                        return;
                    }
                }

                Cursor crsrDefault = Cursors.Default;
                try
                {
                    crsrDefault = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    this.folderTreeView.BeginUpdate();

                    this.DeleteFolder(selectedNode);
                    FolderTreeNode parentNode = selectedNode.Parent as FolderTreeNode;
                    if (parentNode != null && parentNode.Property.Folder != null)
                    {
                        // Detaching the folder from its parent's ChildFolderList lets a later scan
                        // of the parent add the same path again.
                        parentNode.Property.Folder.DeleteChildFolder(selectedNode.Property.Folder);
                    }
                    this.folderTreeView.SelectedNode.Remove();
                }
                finally
                {
                    this.folderTreeView.EndUpdate();

                    Cursor.Current = crsrDefault;
                }

                this.applyButton.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }

        /// <summary>
        /// Setting Cancel suppresses the default context-help behaviour, and the help topic opens
        /// instead.
        /// </summary>
        private void FolderSettingsDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                this.ShowHelp();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }

        /// <summary>
        /// Keeps the shown property's stored sort in step with the grid, as the other places that
        /// assign SelectedObject also do.
        /// </summary>
        private void folderPropertyGrid_PropertySortChanged(object sender, EventArgs e)
        {
            DictationFolderProperty property = this.folderPropertyGrid.SelectedObject as DictationFolderProperty;
            property.PropertySort = this.folderPropertyGrid.PropertySort;
        }

        /// <summary>
        /// The tree draws text in owner-draw mode, so this paints each node's background and text,
        /// then the encrypted overlay over the node's image.
        /// </summary>
        private void folderTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            try
            {
                if ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }
                else if ((e.State & TreeNodeStates.Focused) == 0 &&
                    (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                }

                if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected &&
                    (e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    // On the highlight fill the text uses the tree's back colour for contrast;
                    // otherwise it uses the fore colour.
                    e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font,
    new SolidBrush(this.folderTreeView.BackColor), e.Bounds.Location);
                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font,
    new SolidBrush(this.folderTreeView.ForeColor), e.Bounds.Location);
                }

                if (e.Node.Tag == null)
                {
                    return;
                }

                DictationFolderProperty property = ((FolderTreeNode)e.Node).Property;
                if (property == null)
                {
                    e.DrawDefault = true;
                    return;
                }

                Point pt = e.Bounds.Location;
                // The overlay sits over the node image to the left of the text, 16 pixels of image
                // plus a 2 pixel gap, centred vertically. A bounds height of 18 gives a 1 pixel
                // offset.
                pt.X -= this.folderTreeImageList.ImageSize.Width + 2;
                pt.Y = pt.Y + (e.Bounds.Height - folderTreeImageList.ImageSize.Height) / 2;

                if (PropertyBase.YesNoToBool(property.Encryption))
                {
                    folderTreeImageList.Draw(e.Graphics, pt,
                        folderTreeImageList.Images.IndexOfKey(ImageKeyEncrypted));
                }

            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryKey.ErrorExceptionSimple, ex.Message));
            }
        }
            
        #endregion
    }
}
