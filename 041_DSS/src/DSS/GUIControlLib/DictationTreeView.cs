/*
 * A WinForms user control that shows the dictation folder tree under a title bar, with a toolbar
 * of folder commands above it and a thin strip below it that holds an arrow picture. The
 * constructor hooks the tree's drag-drop, selection and click events to local handlers, loads
 * localized tooltips and images, and registers SetContextMenu so the tree can give each node a
 * context menu that matches its folder type. When a node is selected, DSSTreeView_AfterSelect
 * forwards the selection to the base class's after-select event and stores the folder as
 * RightClickedFolder. It then re-runs the *Check methods to enable or disable the toolbar and
 * raises ChangeFolder; the same checks decide which items are enabled in the context menus built
 * on Opening. Toolbar and menu clicks only call delegates that the host supplies through
 * write-only properties. InitSelect can only find nodes that are already in the tree.
 */
using DSS.DeviceOperation;
using DSS.FolderLib;
using DSS.FileOperationLib;
using DSS.UtilityLib;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using static DSS.GUIControlLib.FolderListView;

namespace DSS.GUIControlLib
{
    public class DictationTreeView : TreeViewBase
    {
        #region メンバー変数
        /// <summary>
        /// Command delegates that the host supplies through the NewFolder, AddFolder, RemoveFolder,
        /// RenameFolder and FolderSetting setters. Toolbar buttons and context menu items share
        /// them, and a click does nothing while its delegate is null.
        /// </summary>
        EventDictationFunction newFolder;
        EventDictationFunction addFolder;
        EventDictationFunction removeFolder;
        EventDictationFunction renameFolder;
        EventDictationFunction folderSetting;

        /// <summary>another folder was selected</summary>
        public event WorkArea.ChangeFolderEvent ChangeFolder;

        /// <summary>
        /// Folder design settings whose strNewUser, strAddUser and strDeleteUser fields the
        /// NewFolderCheck, AddFolderCheck and RemoveFolderCheck methods read. The constructor
        /// assigns this only when fileOperation is not null.
        /// </summary>
        OptionManagement.CfgFdFolderDesign folderDesign;

        #endregion

        #region コンポーネントデザイナーで自動生成されたコード
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip titleBarToolStrip;
        /// <summary>
        /// The tree that Tree returns. Every node lookup, selection, rename and context menu call
        /// in this control goes through it.
        /// </summary>
        private DSSStylishTreeView _treeDictation;
        private System.Windows.Forms.Panel _pnlVisibleDeviceTreeView;
        /// <summary>
        /// Picture in the bottom strip. Its current image is the only record of the arrow state
        /// that HideButtonUp reports.
        /// </summary>
        private System.Windows.Forms.PictureBox _pctVisibleDeviceTree;
        private System.Windows.Forms.ToolStripButton _btnNewFolder;
        private System.Windows.Forms.ToolStripButton _btnAddFolder;
        private System.Windows.Forms.ToolStripButton _btnRemoveFolder;
        private System.Windows.Forms.ToolStripButton _btnRenameFolder;
        private System.Windows.Forms.ToolStripButton _btnFolderSetting;
        private System.Windows.Forms.ToolStrip _tspToolStrip;
        private System.Windows.Forms.ToolStripLabel titleLabel;
        private System.Windows.Forms.ToolStripButton keepVisibleButton;

        /// <summary>
        /// One context menu per group of folder types. SetContextMenu assigns them to nodes, and
        /// each Opening handler wired in InitializeComponent fills in its items.
        /// </summary>
        private ContextMenuStrip _cmenuDectationTray;
        private ContextMenuStrip _cmenuFolderX;
        private ContextMenuStrip _cmenuCustomFolder;
        private ContextMenuStrip _cmenuSubFolder;
        private ContextMenuStrip _cmenuRecodingTray;
        private ContextMenuStrip _cmenuTrashBox;
        private ImageList _imgListHide;
        private ContextMenuStrip _cmenuInbox;
        private ContextMenuStrip _cmenuOutbox;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DictationTreeView()
        {
            //
            // Windows フォーム デザイナで必要です。
            //

            InitializeComponent();

            //リソースの文字列や画像を代入
            titleBarToolStrip.BackColor = titleBarBgColor;
            // Both colours come from fields of TreeViewBase, so the title bar and bottom strip
            // follow the base class palette rather than the designer's system colours.
            _pnlVisibleDeviceTreeView.BackColor = splitterColor;

            // Turns off the in-place label editing that InitializeComponent had switched on.
            // Renaming instead goes through DictationRenameFolder or the renameFolder delegate.
            _treeDictation.LabelEdit = false;
            titleLabel.Text = Glossary.GetString((int)TreeStyleDisp.DictationTree);

            _treeDictation.ExpandAll();

            _treeDictation.DragDrop += new DragEventHandler(DSSTreeView_DragDrop);
            _treeDictation.AfterSelect += new TreeViewEventHandler(DSSTreeView_AfterSelect);
            // Copies the node that the tree tracked under the mouse into SelectedNode. When that
            // node differs from the current selection, the assignment raises AfterSelect and so
            // runs DSSTreeView_AfterSelect.
            _treeDictation.Click += delegate (object sender, EventArgs e)
            {
                _treeDictation.SelectedNode = _treeDictation.MouseSelectedNode;
            };

            // The new, add and folder-settings tooltips get a trailing "..." appended. The remove
            // and rename tooltips are used as returned.
            _btnNewFolder.ToolTipText = Glossary.GetStringTrimAccesskey((int)TreeStyleDisp.TT_NewFolder) + "...";
            _btnAddFolder.ToolTipText = Glossary.GetStringTrimAccesskey((int)TreeStyleDisp.TT_AddFolder) + "...";
            _btnRemoveFolder.ToolTipText = Glossary.GetStringTrimAccesskey((int)TreeStyleDisp.TT_RemoveFolder);
            _btnRenameFolder.ToolTipText = Glossary.GetStringTrimAccesskey((int)TreeStyleDisp.TT_RenameFolder);
            _btnFolderSetting.ToolTipText = Glossary.GetStringTrimAccesskey((int)FolderListViewDisp.TT_FolderSetting) + "...";
            keepVisibleButton.ToolTipText = Glossary.GetString((int)TreeStyleDisp.TT_AutoHide);




            _btnNewFolder.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_TB_NewFolder_22);
            _btnAddFolder.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_TB_AddFolder_22);
            _btnRemoveFolder.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_TB_RemoveFolder_22);
            _btnRenameFolder.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_TB_RenameFolder_22);
            _btnFolderSetting.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_TB_FolderSettings_22);

            // Every ToolStripButton on the command toolbar gets RGB 192,192,192 (the same value as
            // Color.Silver) as its transparent colour, replacing the Magenta set in
            // InitializeComponent. Items of other kinds are skipped.
            foreach (var item in _tspToolStrip.Items)
            {
                if (item is ToolStripButton)
                {
                    (item as ToolStripButton).ImageTransparentColor = Color.FromArgb(192, 192, 192);
                }
            }

            // Temporary image; the KeepVisible setter replaces it with the keep-visible or
            // auto-hide icon whenever it is assigned.
            keepVisibleButton.Image = Accessor.GetImage(Resource.ID.Keep);

            // Starting with the down arrow makes HideButtonUp read false until it is set to true.
            _pctVisibleDeviceTree.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_DownArrow1_22);

            newFolder = null;
            addFolder = null;
            removeFolder = null;
            renameFolder = null;
            folderSetting = null;

            // The tree calls this delegate with a node to attach the matching context menu; see
            // SetContextMenu for the mapping by folder type.
            _treeDictation.SetContextMenu = SetContextMenu;

            // オペレーションが無ければ戻る
            if (fileOperation == null) { return; }

            // フォルダー設定の情報を参照
            folderDesign = UtilDataManager.GetInstance().ConfigureFolderDesign;

            // ツリーのソータークラスを登録する
            _treeDictation.TreeViewNodeSorter = nodeSorter;

            // アクセシビリティの設定
            SetAccessibility();
        }

        /// <summary>
        /// Reports whether auto download is on, either through the common download-tray setting or
        /// through any direct child of the third-level node Nodes[0].Nodes[0]. It returns false
        /// before reading any option when the tree is not at least three levels deep.
        /// </summary>
        public bool IsAutoDownLoad()
        {
            if (this._treeDictation.Nodes.Count == 0) return false;
            if (this._treeDictation.Nodes[0].Nodes.Count == 0) return false;
            if (this._treeDictation.Nodes[0].Nodes[0].Nodes.Count == 0) return false;

            OptionManager option = UtilDataManager.GetInstance().OptionManager;
            CfgWfAdvancedDownload adDown = null;
            // uiAdvancedDownload decides which settings apply. With value 1 the common tray
            // setting is checked first; with any other value only the per-folder settings of the
            // child nodes are checked.
            option.GetCfgWfAdvancedDownload(out adDown);
            bool commonAutoDownload = false;
            // 個別設定が不可の場合は共通設定を参照する
            if(adDown.uiAdvancedDownload == 1)
            { 
                CfgFdFolder commFolderFdFolder;
                // The common setting is the download tray's folder setting, read on the side picked
                // by uiModelType: model type 1 (DM) reads DM_DownloadTray, any other TM_DownloadTray.
                UInt32 devTypeVal = (option.uiModelType == 1) ? (UInt32)OptionManagement.FolderType.DM_DownloadTray : (UInt32)OptionManagement.FolderType.TM_DownloadTray;;
                option.GetCfgFdFolder(devTypeVal, out commFolderFdFolder);
                // Only the value 1 in uiAutoDownload counts as enabled. A missing folder setting
                // leaves commonAutoDownload false.
                if (commFolderFdFolder != null && commFolderFdFolder.uiAutoDownload == 1) commonAutoDownload = true;
            }
            
            // An enabled common setting settles the answer, so the per-folder flags are not read.
            // For example, with uiAdvancedDownload 1 and uiAutoDownload 1, the method returns true
            // even if every child folder has auto download off.
            if (commonAutoDownload) { return true; }

            // Only the immediate children of the third-level node are checked, and the first one
            // with AutoDownload.Enabled returns true. Nodes that are not DSSTreeNode, and folders
            // with no AutoDownload, are skipped.
            foreach (var item in this._treeDictation.Nodes[0].Nodes[0].Nodes)
            {
                DSSTreeNode childNode = item as DSSTreeNode;
                if (childNode != null)
                {
                    if (childNode.TreeFolder != null && childNode.TreeFolder.AutoDownload != null &&
                         childNode.TreeFolder.AutoDownload.Enabled)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// DictationTreeView制御
        /// </summary>
        public override DSSTreeView Tree
        {
            // Base-class override, so code written against TreeViewBase reaches this control's
            // tree.
            get
            {
                return _treeDictation;
            }
        }

        /// <summary>
        /// <see cref="keepVisibleButton"/>がクリックされた時に実行するイベントを設定します。
        /// </summary>
        public EventHandler KeepVisibleClick
        {
            set
            {
                // Each assignment adds another handler with +=, and this property offers no way to
                // remove one. Assigning the same handler twice makes it run twice per click.
                keepVisibleButton.Click += value;
            }
        }

        /// <summary>
        /// <see cref="_pctVisibleDeviceTree"/>がマウスアップされた時に実行するイベントを設定します。
        /// </summary>
        public MouseEventHandler VisibleUnderViewMouceUp
        {
            set
            {
                // Adds handlers cumulatively in the same way as KeepVisibleClick. The event
                // arguments are in the picture's client coordinates, which matches HideRect.
                _pctVisibleDeviceTree.MouseUp += value;
            }
        }

        public bool HideButtonUp
        {
            get
            {
                // Compares Image references with ==, so this reads true only when
                // Accessor.GetImage returns a different object from the one currently shown. That
                // means it depends on Accessor returning the same instance for the same ID on
                // every call.
                if (_pctVisibleDeviceTree.Image == Accessor.GetImage(Resource.ID.DM_TM_Icon_DownArrow1_22)) return false;
                else return true;
            }
            set
            {
                if (value)
                {
                    _pctVisibleDeviceTree.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_UpArrow1_22);
                }
                else
                {
                    _pctVisibleDeviceTree.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_DownArrow1_22);
                }
            }
        }

        public Rectangle HideRect
        {
            get
            {
                // The rectangle starts at 0,0 rather than at the picture's Location. It is meant
                // for hit-testing points given relative to the picture itself, such as those from
                // VisibleUnderViewMouceUp.
                return new Rectangle() { X = 0, Y = 0, Width = this._pctVisibleDeviceTree.Width, Height = this._pctVisibleDeviceTree.Height };
            }
        }
        /// <summary>
        /// 常に表示設定
        /// </summary>
        public override bool KeepVisible
        {
            get
            {
                return base.KeepVisible;
            }
            set
            {
                // The base value is stored first, then the button image is swapped to show the new
                // state.
                base.KeepVisible = value;

                if (value)
                {
                    keepVisibleButton.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_TB_KeepVisible_22);
                }
                else
                {
                    keepVisibleButton.Image = Accessor.GetImage(Resource.ID.DM_TM_Icon_TB_AutoHide_22);
                }
            }
        }

        /// <summary>
        /// フォルダ新規作成イベント
        /// </summary>
        public EventDictationFunction NewFolder
        {
            set { newFolder = value; }
        }

        /// <summary>
        /// フォルダ追加イベント
        /// </summary>
        public EventDictationFunction AddFolder
        {
            set { addFolder = value; }
        }

        /// <summary>
        /// フォルダ削除イベント
        /// </summary>
        public EventDictationFunction RemoveFolder
        {
            set { removeFolder = value; }
        }

        /// <summary>
        /// フォルダ名変更イベント
        /// </summary>
        public EventDictationFunction RenameFolder
        {
            set { renameFolder = value; }
        }

        /// <summary>
        /// フォルダ設定イベント
        /// </summary>
        public EventDictationFunction FolderSetting
        {
            set { folderSetting = value; }
        }

        /// <summary>
        /// フォルダが選択されるたびに呼ばれるデリゲート。（状態異常のF-Listを他のフォルダーの状態異常メッセージで上書きしてしまうため、それを報告する）
        /// </summary>
        public DSSTreeView.SelectedDictationFunction selectedDictationFunc
        {
            // Forwards to Tree.SelectedDictations. This control keeps no copy, so the tree owns
            // the delegate.
            set { Tree.SelectedDictations = value; }
        }

        public Func<int> GottenSRQueueItemCount
        {
            // Forwards the count provider to the tree, which calls it when
            // UpdateSpeechRecognitionQueueItemCount refreshes the count.
            set { this._treeDictation.GottenSRQueueItemCount = value; }
        }

        public Func<int> GetAdaptationWaitingListItemCount
        {
            set { this._treeDictation.GetAdaptationWaitingListItemCount = value; }
        }
        #endregion

        #region パブリック メソッド

        /// <summary>
        /// フォルダ情報が無い時にツリーを構成する。
        /// </summary>
        public override void Initialize()
        {
            // Reads every folder reference, but only the first one is handed to the tree, as a
            // root with no parent node. An empty or null list leaves the tree untouched.
            List<FolderReference> otherFolders = null;
            fileOperation.GetAllFolders(out otherFolders);
            if (otherFolders == null || otherFolders.Count == 0) { return; }

            // Initializing stays true while the structure is added and sorted, and is cleared only
            // after Sort returns.
            _treeDictation.Initializing = true;

            // 構造を登録する。
            _treeDictation.AddFolder(null, otherFolders[0], null, MediaSetting.NonSetting, true);

            // 名称順にソート
            _treeDictation.Sort();
            // Sort uses the TreeViewNodeSorter that the constructor registers when fileOperation
            // is set; without a sorter, TreeView sorts by node text.
            _treeDictation.Initializing = false;
        }

        /// <summary>
        /// アクセシビリティ項目を設定する。
        /// </summary>
        private void SetAccessibility()
        {
            // The screen-reader name is the localized title text that the constructor has already
            // placed in titleLabel.
            _treeDictation.AccessibleName = titleLabel.Text;
        }

        /// <summary>
        /// フォルダ情報を渡して、ツリーを制御、選択する。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void InitSelect(string filePath)
        {
            // フォルダ空は構造が無いので戻る
            DSSTreeNode returnNode = null;
            // FileInfo throws for a null or empty path. A path to a file that does not exist falls
            // through to the parameterless InitSelect.
            System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
            if (fi.Exists)
            {
                // Uses the operation object from AppCoreModule rather than the base class field of
                // the same name, so this lookup does not depend on the constructor having returned
                // early.
                FileOperation fileOperation = AppCoreModule.GetFileOperation();
                if (fileOperation != null)
                {
                    FolderReference folder = null;
                    // The folder is resolved from the file's directory. If no folder reference or
                    // matching node is found, nothing is selected and, unlike the missing-file
                    // case, there is no fallback.
                    fileOperation.GetFolderReferenceFromPath(out folder, fi.Directory.FullName, false);
                    if (folder != null)
                    {
                        returnNode = _treeDictation.FindNode(
                            _treeDictation.Nodes,
                            folder.FolderType,
                            folder.FolderID,
                            null,
                            true,
                            false);

                        if (returnNode != null)
                        {
                            // The flag is set before the selection changes, so it is already in
                            // place when the tree's selection events run for this node.
                            returnNode.FirstSelecting = true;
                            _treeDictation.MouseSelectedNode = returnNode;
                            _treeDictation.SelectedNode = _treeDictation.MouseSelectedNode;
                        }
                    }
                }
            }
            else
            {
                InitSelect();
            }
        }

        /// <summary>
        /// Chooses the initial selection. In the Secretary module it first tries to restore the
        /// folder saved in uiLastSelectFolder; otherwise, or if that fails, it selects the first
        /// node at the third tree level.
        /// </summary>
        public void InitSelect()
        {
            // フォルダ空は構造が無いので戻る
            DSSTreeNode returnNode = null;
            FileOperation fileOperation = AppCoreModule.GetFileOperation();
            if (UtilDataManager.GetInstance().ModuleType == ModuleType.Secretary && fileOperation != null)
            {
                UsrOtherSettings userOtherSetting = UtilDataManager.GetInstance().UserOtherSettings;
                if(userOtherSetting != null)
                {
                    FolderReference folder = null;
                    // The folder is looked up from the stored option value. A value that maps to
                    // no folder, or to a folder with no node in the tree, drops through to the
                    // default selection below.
                    fileOperation.GetFolderReferenceFromOption(out folder, userOtherSetting.uiLastSelectFolder);

                    if (folder != null)
                    {
                        returnNode = _treeDictation.FindNode(
                            _treeDictation.Nodes,
                            folder.FolderType,
                            folder.FolderID,
                            null,
                            true,
                            false);

                        if (returnNode != null)
                        {
                            returnNode.FirstSelecting = true;
                            // A successful restore returns here without calling SelectReturn. The
                            // handler therefore runs only if this assignment actually changes the
                            // selection.
                            _treeDictation.SelectedNode = returnNode;
                            return;
                        }
                    }
                }
                else
                {
                    // When user settings are missing, the failure is logged and the default
                    // selection below still runs.
                    Log.Output(Log.LogType.Error, "DictatonTreeView", nameof(InitSelect), "OtherSettingの情報が取得されなかった");
                }
            }

            // Each guard checks one level of the path Nodes[0].Nodes[0].Nodes[0], so an incomplete
            // tree leaves the selection unchanged instead of throwing.
            if (_treeDictation.Nodes.Count == 0) { return; }

            // Recording folder
            if (_treeDictation.Nodes[0].Nodes.Count == 0) { return; }

            // Track
            if (_treeDictation.Nodes[0].Nodes[0].Nodes.Count == 0) { return; }

            // Recoding folder of Dictation Tray
            DSSTreeNode tracks = _treeDictation.Nodes[0].Nodes[0].Nodes[0] as DSSTreeNode;
            if (tracks == null) { return; }

            tracks.FirstSelecting = true;
            _treeDictation.MouseSelectedNode = tracks;
            // Assigning a node that is already selected raises no AfterSelect. SelectReturn below
            // therefore runs the handler directly; when the node was not selected before, the
            // handler runs twice.
            _treeDictation.SelectedNode = _treeDictation.MouseSelectedNode;

            // ディクテーションフォルダが一番上で、空ですが、選択された場合は何もしてくれない。
            // 空ですから、上書きされることを心配しなくてもいいと思います。
            SelectReturn();
        }

        /// <summary>
        /// マウススレクテッドノードを選択します。
        /// </summary>
        public void SelectReturn()
        {
            // Calls the selection handler by hand with this control as sender and an Unknown
            // action. If nothing is selected, the event is still forwarded with a null node and
            // the handler returns before updating anything.
            DSSTreeView_AfterSelect(this, new TreeViewEventArgs(_treeDictation.SelectedNode));
        }

        /// <summary>
        /// 型とIDで一致するDSSTreeNodeを検索します。
        /// </summary>
        /// <param name="type">フォルダーの型</param>
        /// <param name="id">ID</param>
        public DSSTreeNode GetFindNode(FolderType type, int id)
        {
            // Uses the three-argument FindNode overload, searching from the top-level nodes for
            // the first node whose folder type and ID match.
            return _treeDictation.FindNode(_treeDictation.Nodes, type, id);
        }

        public string GetVirtualFolderPath(FolderReference folder)
        {
            return _treeDictation.GetVirtualFolderPath(folder);
        }
        /**
		 * function   : コンテキストメニューを設定する
		 * @param node: ノード
		 * @param check: 検証
		 */
        protected void SetContextMenu(DSSTreeNode node, bool check)
        {
            // Attaches a context menu by folder type. The Transcription module maps the common
            // folder types only; every other module also maps MailInbox to _cmenuInbox and
            // Finished to _cmenuOutbox. For any unlisted type, the node keeps whatever
            // ContextMenuStrip it already had.
            if (node == null || node.TreeFolder == null) { return; }

            // ユーザーレベルによって
            if (UtilDataManager.GetInstance().ModuleType == ModuleType.Transcription)
            {
                switch (node.TreeFolder.FolderType)
                {
                    case FolderType.DictationTray:
                        node.ContextMenuStrip = _cmenuDectationTray;
                        break;
                    case FolderType.CustomFolder:
                        node.ContextMenuStrip = _cmenuCustomFolder;
                        break;
                    case FolderType.SubFolder:
                        node.ContextMenuStrip = _cmenuSubFolder;
                        break;
                    case FolderType.RecycleBox:
                        node.ContextMenuStrip = _cmenuTrashBox;
                        break;
                    case FolderType.InProgress:
                    case FolderType.DictationInbox:
                    case FolderType.DictationOutBox:
                    case FolderType.SentItem:
                    case FolderType.UploadErrBox:
                    case FolderType.UploadErrBox2:
                    case FolderType.LowPriorityBox:
                        node.ContextMenuStrip = _cmenuFolderX;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (node.TreeFolder.FolderType)
                {
                    case FolderType.DictationTray:
                        node.ContextMenuStrip = _cmenuDectationTray;
                        break;
                    case FolderType.CustomFolder:
                        node.ContextMenuStrip = _cmenuCustomFolder;
                        break;
                    case FolderType.SubFolder:
                        node.ContextMenuStrip = _cmenuSubFolder;
                        break;
                    case FolderType.RecycleBox:
                        node.ContextMenuStrip = _cmenuTrashBox;
                        break;
                    case FolderType.InProgress:
                    case FolderType.DictationInbox:
                    case FolderType.DictationOutBox:
                    case FolderType.SentItem:
                    case FolderType.UploadErrBox:
                    case FolderType.UploadErrBox2:
                    case FolderType.LowPriorityBox:
                        node.ContextMenuStrip = _cmenuFolderX;
                        break;
                    case FolderType.MailInbox:
                        node.ContextMenuStrip = _cmenuInbox;
                        break;
                    case FolderType.Finished:
                        node.ContextMenuStrip = _cmenuOutbox;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 最後に選ばれていたフォルダを選択します。
        /// </summary>
        /// <returns>選択が成功すればtrue</returns>
        public override bool SelectLastSelectedItem()
        {
            // Returns false without touching focus when the tree is hidden. When visible, it only
            // focuses the tree and does not change which node is selected.
            if (_treeDictation.Visible == false) { return false; }

            // フォーカスをあてる
            _treeDictation.Focus();

            return true;
        }
        /// <summary>
        /// フォルダのリネームを行います。
        /// </summary>
        public void DictationRenameFolder()
        {
            _treeDictation.RenameFolder();
        }
        /// <summary>
        /// フォルダを取得します。
        /// </summary>
        /// <param name="type">フォルダのタイプ</param>
        /// <returns>フォルダ情報</returns>
        public FolderReference GetFolder(FolderType type)
        {
            // The null second argument is passed unchanged to the tree's GetFolder.
            return _treeDictation.GetFolder(type, null);
        }
        #region メニュー状態
        /// <summary>
        /// Dictationのフォルダを新規作成
        /// </summary>
        /// <returns></returns>
        public bool NewFolderCheck()
        {
            // The option-disable switch and a missing right-clicked folder both come before any
            // type check. This keeps every menu and toolbar check false while options are
            // disabled.
            if (CommonMethods.IsOptionDisable()) { return false; }

            if (null == Tree.RightClickedFolder) { return false; }

            // DictationTray, RecordingTray, RecycleBox and Finished are not in this list, so New
            // Folder is refused for them. MailInbox is allowed here but not in RenameFolderCheck.
            if (Tree.RightClickedFolder.FolderType == FolderType.InProgress ||
                Tree.RightClickedFolder.FolderType == FolderType.DictationInbox ||
                Tree.RightClickedFolder.FolderType == FolderType.DictationOutBox ||
                Tree.RightClickedFolder.FolderType == FolderType.SentItem ||
                Tree.RightClickedFolder.FolderType == FolderType.UploadErrBox ||
                Tree.RightClickedFolder.FolderType == FolderType.UploadErrBox2 ||
                Tree.RightClickedFolder.FolderType == FolderType.LowPriorityBox ||
                Tree.RightClickedFolder.FolderType == FolderType.CustomFolder ||
                Tree.RightClickedFolder.FolderType == FolderType.SubFolder ||
                Tree.RightClickedFolder.FolderType == FolderType.MailInbox)

            {
                bool bWork = false;
                /* 新規作成可能User */
                if (folderDesign.strNewUser == "")
                {
                    bWork = true;
                }
                else
                {
                    bWork = false;
                }
                if (true == bWork)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Dictaionのフォルダを追加
        /// </summary>
        /// <returns></returns>
        public bool AddFolderCheck()
        {
            if (CommonMethods.IsOptionDisable()) { return false; }
            if (null == Tree.RightClickedFolder) { return false; }

            // Adding is allowed only on the DictationTray node itself, and only when strAddUser
            // equals "" exactly.
            if (Tree.RightClickedFolder.FolderType == FolderType.DictationTray)
            {
                bool bWork = false;
                /* 追加可能User */
                if (folderDesign.strAddUser == "")
                {
                    bWork = true;
                }
                else
                {
                    bWork = false;
                }
                if (true == bWork)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Dictationのフォルダ削除
        /// </summary>
        /// <returns>可能:true</returns>
        public bool RemoveFolderCheck()
        {
            if (CommonMethods.IsOptionDisable()) { return false; }
            if (null == Tree.RightClickedFolder) { return false; }

            // Only CustomFolder and SubFolder can be removed, and only when strDeleteUser equals
            // "" exactly, so built-in folders are never removable through this check.
            if (Tree.RightClickedFolder.FolderType == FolderType.CustomFolder || Tree.RightClickedFolder.FolderType == FolderType.SubFolder)
            {
                bool bWork = false;
                /* 削除可能User */
                if (folderDesign.strDeleteUser == "")
                {
                    bWork = true;
                }
                else
                {
                    bWork = false;
                }
                if (true == bWork)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Dictationのフォルダ名変更
        /// </summary>
        /// <returns></returns>
        public bool RenameFolderCheck()
        {
            if (CommonMethods.IsOptionDisable()) { return false; }

            // フォルダ空
            if (null == Tree.RightClickedFolder) { return false; }

            if (Tree.RightClickedFolder.FolderType == FolderType.InProgress ||
                Tree.RightClickedFolder.FolderType == FolderType.DictationInbox ||
                Tree.RightClickedFolder.FolderType == FolderType.DictationOutBox ||
                Tree.RightClickedFolder.FolderType == FolderType.SentItem ||
                Tree.RightClickedFolder.FolderType == FolderType.UploadErrBox ||
                Tree.RightClickedFolder.FolderType == FolderType.UploadErrBox2 ||
                Tree.RightClickedFolder.FolderType == FolderType.LowPriorityBox ||
                Tree.RightClickedFolder.FolderType == FolderType.CustomFolder ||
                Tree.RightClickedFolder.FolderType == FolderType.SubFolder)
            {
                // Both the folder's own Locked flag and its TargetName's Locked flag must be
                // false. For example, an unlocked SubFolder whose target name is locked still
                // cannot be renamed.
                if (Tree.RightClickedFolder.Locked == false
                    && Tree.RightClickedFolder.TargetName.Locked == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Dictaionのフォルダ設定
        /// </summary>
        /// <returns></returns>
        public bool FolderSettingsCheck()
        {
            if (CommonMethods.IsOptionDisable()) { return false; }

            // Unlike the other checks, this one ignores the selected folder; it depends only on
            // the option switch and the viewable-options flag.
            return ViewableOptionsData.IsDisplayFolderDesign;
        }

        /// <summary>
        /// RightClickedFolderを更新する
        /// </summary>
        public void RightClickedFolderRefresh()
        {
            // Resyncs RightClickedFolder with the current selection, for example after a
            // right-click has pointed it at another node. Run ButtonEnableChange or reopen a menu
            // afterwards to see the checks re-evaluated.
            Tree.RightClickedFolder = _treeDictation.SelectedFolder;
        }
        #endregion

        #region リッチテキストフォーマット（WINDOWS）
        /// <summary>
        /// フォルダの削除
        /// </summary>
        /// <returns>可能：True</returns>
        public bool EmptyTrashBoxCheck()
        {
            // Always returns true, so any caller's enablement depends on its own conditions.
            return true;
        }
        /// <summary>
        /// 戻す、取消し
        /// </summary>
        /// <returns></returns>
        public bool RestoreAllDictationsCheck()
        {
            return true;
        }

        /// <summary>
        /// 一番上の親フォルダーまでのパスを返す
        /// </summary>
        /// <returns>戻り値関係を表示したパスの表示</returns>
        public string PearentFolderpath()
        {
            // ディクテーションノードなら戻る。
            DSSTreeNode dsstd = _treeDictation.SelectedNode as DSSTreeNode;
            // Also returns "" when the selection is a plain TreeNode rather than a DSSTreeNode.
            if (dsstd == null) { return ""; }

            DSSTreeNode parentDssTreeNode = dsstd;
            String retStr = "";
            // The loop walks up from the selected node, adding each ancestor's name followed by a
            // backslash. It stops at the tree root or at a dictation or recording tray, which is
            // left out, and ends with the selected node's text. Each ancestor name is placed in
            // front of those already collected, so with parent P under grandparent G the result is
            // "G\P\Selected".
            while (true)
            {
                parentDssTreeNode = parentDssTreeNode.Parent as DSSTreeNode;
                if (parentDssTreeNode == null)
                {
                    // The selected node contributes its display Text, while ancestors contribute
                    // TargetName.NameIs. The two can therefore differ if a node's text is not its
                    // folder name.
                    retStr =  retStr + _treeDictation.SelectedNode.Text;
                    break;
                }
                // Each ancestor reached here must have a TreeFolder, because its FolderType is
                // read without a null check. A node directly under a tray yields just its own
                // text, with no backslash.
                if(parentDssTreeNode.TreeFolder.FolderType == FolderType.DictationTray ||
                   parentDssTreeNode.TreeFolder.FolderType == FolderType.RecordingTray)
                {
                    retStr = retStr + _treeDictation.SelectedNode.Text;
                    break;
                }
                retStr = parentDssTreeNode.TreeFolder.TargetName.NameIs + "\\" + retStr;


            }
            return retStr;
        }
        /// <summary>
        /// 音声認識の認識処理待ち件数を更新します。
        /// </summary>
        public void UpdateSpeechRecognitionQueueItemCount()
        {
            // Delegates the refresh to the tree, which reads counts through the providers set by
            // GottenSRQueueItemCount and GetAdaptationWaitingListItemCount.
            _treeDictation.UpdateSpeechRecognitionQueueItemCount();
        }
        #endregion

        #endregion

        #region プライベート メソッド

        #region コントロールイベント

        /// <summary>
        /// 各コンポーネントの場所を設定。
        /// ※初期化時に１回呼ばれる
        /// </summary>
        /// <param name="sender">イベントのsender</param>
        /// <param name="e">e</param>
        private void DictatonTreeView_SizeChanged(object sender, EventArgs e)
        {
            // Only the tree's width is forced to the control's width; its height stays with the
            // docking layout.
            Size size = _treeDictation.Size;
            size.Width = this.Size.Width;
            _treeDictation.Size = size;
            int w = size.Width / 2;
            Point point = new Point();
            point.Y = 0;
            int img = _pctVisibleDeviceTree.Size.Width;
            // The picture's left edge is placed at half the width minus the picture's width, so
            // its right edge sits at the centre. For example, at width 292 and picture width 15, X
            // becomes 146 - 15 = 131, relative to the bottom panel.
            point.X = w - img;
            _pctVisibleDeviceTree.Location = point;
        }
        #endregion

        #region コンテキストメニュー
        private void _cmenuDectationTray_Opening(object sender, CancelEventArgs e)
        {
            // The four arrays are matched by index: text ID, image ID, click handler and enable
            // check. Adding a menu item means extending all four in step. The null argument is
            // passed through to AddContextMenuItem as is.
            int[] strings = new int[] { (int)TreeStyleDisp.TT_AddFolder };
            string[] imgs = new string[] { Resource.ID.DM_TM_Icon_TB_AddFolder_22 };
            EventHandler[] clicks = new EventHandler[] { _btnAddFolder_Click };
            DSSTreeView.EnableCheck[] checks = new DSSTreeView.EnableCheck[] { AddFolderCheck };
            _treeDictation.AddContextMenuItem(_cmenuDectationTray, strings, imgs, null, clicks, checks);
            // Opening is never cancelled, even when every supplied check is false.
            e.Cancel = false;
        }

        private void _cmenuFolderX_Opening(object sender, CancelEventArgs e)
        {
            // New Folder and Rename for the built-in mail boxes. The rename text comes from
            // FolderListViewDisp rather than TreeStyleDisp.
            int[] strings = new int[] { (int)TreeStyleDisp.TT_NewFolder, (int)FolderListViewDisp.TT_Rename };
            string[] imgs = new string[] { Resource.ID.DM_TM_Icon_TB_NewFolder_22, Resource.ID.DM_TM_Icon_TB_RenameFolder_22 };
            EventHandler[] clicks = new EventHandler[] { _btnNewFolder_Click, _btnRenameFolder_Click };
            DSSTreeView.EnableCheck[] checks = new DSSTreeView.EnableCheck[] { NewFolderCheck, RenameFolderCheck };
            _treeDictation.AddContextMenuItem(_cmenuFolderX, strings, imgs, null, clicks, checks);
            e.Cancel = false;
        }

        private void _cmenuCustomFolder_Opening(object sender, CancelEventArgs e)
        {
            // Custom folders get New, Remove and Rename, each gated by its own check against the
            // current RightClickedFolder.
            int[] strings = new int[] { (int)TreeStyleDisp.TT_NewFolder, (int)TreeStyleDisp.TT_RemoveFolder, (int)FolderListViewDisp.TT_Rename };
            string[] imgs = new string[] { Resource.ID.DM_TM_Icon_TB_NewFolder_22, Resource.ID.DM_TM_Icon_TB_RemoveFolder_22, Resource.ID.DM_TM_Icon_TB_RenameFolder_22 };
            EventHandler[] clicks = new EventHandler[] { _btnNewFolder_Click, _btnRemoveFolder_Click, _btnRenameFolder_Click };
            DSSTreeView.EnableCheck[] checks = new DSSTreeView.EnableCheck[] { NewFolderCheck, RemoveFolderCheck, RenameFolderCheck };
            _treeDictation.AddContextMenuItem(_cmenuCustomFolder, strings, imgs, null, clicks, checks);
            e.Cancel = false;
        }

        private void _cmenuSubFolder_Opening(object sender, CancelEventArgs e)
        {
            // Same items and checks as the custom folder menu, so the two menus must be changed
            // together to stay alike.
            int[] strings = new int[] { (int)TreeStyleDisp.TT_NewFolder, (int)TreeStyleDisp.TT_RemoveFolder, (int)FolderListViewDisp.TT_Rename };
            string[] imgs = new string[] { Resource.ID.DM_TM_Icon_TB_NewFolder_22, Resource.ID.DM_TM_Icon_TB_RemoveFolder_22, Resource.ID.DM_TM_Icon_TB_RenameFolder_22 };
            EventHandler[] clicks = new EventHandler[] { _btnNewFolder_Click, _btnRemoveFolder_Click, _btnRenameFolder_Click };
            DSSTreeView.EnableCheck[] checks = new DSSTreeView.EnableCheck[] { NewFolderCheck, RemoveFolderCheck, RenameFolderCheck };
            _treeDictation.AddContextMenuItem(_cmenuSubFolder, strings, imgs, null, clicks, checks);
            e.Cancel = false;
        }

        private void _cmenuRecodingTray_Opening(object sender, CancelEventArgs e)
        {
            // Single New Folder item gated only by NewFolderCheck.
            int[] strings = new int[] { (int)TreeStyleDisp.TT_NewFolder };
            string[] imgs = new string[] { Resource.ID.DM_TM_Icon_TB_NewFolder_22 };
            EventHandler[] clicks = new EventHandler[] { _btnNewFolder_Click };
            DSSTreeView.EnableCheck[] checks = new DSSTreeView.EnableCheck[] { NewFolderCheck };
            _treeDictation.AddContextMenuItem(_cmenuRecodingTray, strings, imgs, null, clicks, checks);
            e.Cancel = false;
        }

        private void _cmenuTrashBox_Opening(object sender, CancelEventArgs e)
        {
            // No items are added here, so the menu shows only items it already holds.
            e.Cancel = false;
        }

        private void _cmenuInbox_Opening(object sender, CancelEventArgs e)
        {
            // The mail inbox menu offers New Folder only; NewFolderCheck allows MailInbox, so the
            // item can be enabled.
            int[] strings = new int[] { (int)TreeStyleDisp.TT_NewFolder };
            string[] imgs = new string[] { Resource.ID.DM_TM_Icon_TB_NewFolder_22 };
            EventHandler[] clicks = new EventHandler[] { _btnNewFolder_Click };
            DSSTreeView.EnableCheck[] checks = new DSSTreeView.EnableCheck[] { NewFolderCheck };
            _treeDictation.AddContextMenuItem(_cmenuInbox, strings, imgs, null, clicks, checks);
            e.Cancel = false;
        }
        #endregion

        private void DSSTreeView_DragDrop(object sender, DragEventArgs e)
        {
            // Forwards drops to the base class delegate without checking it for null, so the base
            // class must have set it before a drop arrives.
            _dragDropEvent(sender, e);
        }

        private void DSSTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // 受信セキュリティの状態: DataLossPrevention.Enables is read from the connected
            // recorders each time it is asked, so a new selection has no state of it to reset.

            if (_AfterSelectEvent != null)
            {
                // Builds new arguments from the tree's current SelectedNode but keeps the original
                // Action, and sends this control as sender rather than the tree.
                TreeViewEventArgs tv = new TreeViewEventArgs(_treeDictation.SelectedNode, e.Action);
                _AfterSelectEvent(this, tv);
            }

            // フォルダ情報が空ならば戻る
            DSSTreeNode node = _treeDictation.SelectedNode as DSSTreeNode;
            // The base event above is raised even for nodes without folder data; everything below
            // runs only for DSSTreeNode nodes that have a TreeFolder.
            if (node == null || node.TreeFolder == null) { return; }

            // Must come before ButtonEnableChange, because every enable check reads
            // Tree.RightClickedFolder.
            _treeDictation.RightClickedFolder = node.TreeFolder;

            // 作成ステータス切り替え
            ButtonEnableChange();

            // 最終選択ノードを保持
            _treeDictation.LastSelectedNode = node.TreeFolder.FolderType;

            // アクセス可能状態確認
            fileOperation.FolderAccessCheck(node.TreeFolder);
            // ChangeFolder is raised only after the access check has run for the new folder.
            if (ChangeFolder != null) ChangeFolder();

            Log.Output(Log.LogType.Info, "DictationTreeView", "DSSTreeView_AfterSelect",
                "選択が切り替わった。{0}", node.TreeFolder.FolderType.ToString());
        }

        /// <summary>
        /// ボタンの状態を切り替えます。
        /// </summary>
        private void ButtonEnableChange()
        {
            // Runs each of the five checks against the current RightClickedFolder and option
            // state; FolderSettingsCheck depends on options alone.
            _btnAddFolder.Enabled = AddFolderCheck();
            _btnNewFolder.Enabled = NewFolderCheck();
            _btnRemoveFolder.Enabled = RemoveFolderCheck();
            _btnRenameFolder.Enabled = RenameFolderCheck();
            _btnFolderSetting.Enabled = FolderSettingsCheck();
        }

        #region イベント
        /// <summary>
        /// 「新規フォルダ」メニュークリックイベント
        /// </summary>
        /// <param name="sender">イベントのsender</param>
        /// <param name="e">EventArge</param>
        private void _btnNewFolder_Click(object sender, EventArgs e)
        {
            // Shared by the toolbar button and the context menu items, so both routes call the
            // same host delegate.
            if (newFolder == null) { return; }
            newFolder();
        }
        /// <summary>
        /// 「追加」メニュークリックイベント
        /// </summary>
        /// <param name="sender">イベントのsender</param>
        /// <param name="e">EventArge</param>
        private void _btnAddFolder_Click(object sender, EventArgs e)
        {
            // Also used by the dictation tray context menu item.
            if (addFolder == null) { return; }
            addFolder();
        }
        /// <summary>
        /// 「削除」メニュークリックイベント
        /// </summary>
        /// <param name="sender">イベントのsender</param>
        /// <param name="e">EventArge</param>
        private void _btnRemoveFolder_Click(object sender, EventArgs e)
        {
            // Reached from the toolbar and from the custom and sub folder menus; the host delegate
            // does the removal.
            if (removeFolder == null) { return; }
            removeFolder();
        }
        /// <summary>
        /// 「名前変更」メニュークリックイベント
        /// </summary>
        /// <param name="sender">イベントのsender</param>
        /// <param name="e">EventArge</param>
        private void _btnRenameFolder_Click(object sender, EventArgs e)
        {
            // Calls the host delegate rather than DictationRenameFolder, so the host decides how
            // renaming starts.
            if (renameFolder == null) { return; }
            renameFolder();
        }
        /// <summary>
        /// 「設定」メニュークリックイベント
        /// </summary>
        /// <param name="sender">イベントのsender</param>
        /// <param name="e">EventArge</param>
        private void _btnFolderSetting_Click(object sender, EventArgs e)
        {
            // Only the toolbar button reaches this handler; no context menu lists folder settings.
            if (folderSetting == null) { return; }
            folderSetting();
        }
        #endregion

        /// <summary>
        /// Hooked to Load in InitializeComponent but does nothing.
        /// </summary>
        private void DictatonTreeView_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Overrides the base reaction to option updates with nothing, so this control does not
        /// react to option changes here.
        /// </summary>
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
            
        }
        #endregion

        #region アプリケーションで生成されたコード
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list and every context menu created with it. Child
            // controls such as the tree and tool strips are disposed by the base Control through
            // its Controls collection.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base call runs whether or not disposing is true, so the base class can release
            // its own resources in both cases.
            base.Dispose(disposing);
        }

        /// <summary>
        ///  デザイナ サポートに必要なメソッドです。
        ///  このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictationTreeView));
            titleBarToolStrip = new ToolStrip();
            titleLabel = new ToolStripLabel();
            keepVisibleButton = new ToolStripButton();
            _btnNewFolder = new ToolStripButton();
            _btnAddFolder = new ToolStripButton();
            _btnRemoveFolder = new ToolStripButton();
            _btnRenameFolder = new ToolStripButton();
            _btnFolderSetting = new ToolStripButton();
            _pnlVisibleDeviceTreeView = new Panel();
            _pctVisibleDeviceTree = new PictureBox();
            _imgListHide = new ImageList(components);
            _tspToolStrip = new ToolStrip();
            _cmenuDectationTray = new ContextMenuStrip(components);
            _cmenuFolderX = new ContextMenuStrip(components);
            _cmenuCustomFolder = new ContextMenuStrip(components);
            _cmenuSubFolder = new ContextMenuStrip(components);
            _cmenuRecodingTray = new ContextMenuStrip(components);
            _cmenuTrashBox = new ContextMenuStrip(components);
            _cmenuInbox = new ContextMenuStrip(components);
            _cmenuOutbox = new ContextMenuStrip(components);
            _treeDictation = new DSSStylishTreeView();
            titleBarToolStrip.SuspendLayout();
            _tspToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleBarToolStrip
            // 
            titleBarToolStrip.BackColor = System.Drawing.SystemColors.ControlDark;
            titleBarToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            titleBarToolStrip.Items.AddRange(new ToolStripItem[] { titleLabel, keepVisibleButton });
            titleBarToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            titleBarToolStrip.Location = new System.Drawing.Point(0, 0);
            titleBarToolStrip.Name = "titleBarToolStrip";
            titleBarToolStrip.RenderMode = ToolStripRenderMode.System;
            titleBarToolStrip.Size = new System.Drawing.Size(292, 26);
            titleBarToolStrip.ImageScalingSize = new System.Drawing.Size(22, 22);
            titleBarToolStrip.Stretch = true;
            titleBarToolStrip.TabIndex = 5;
            titleBarToolStrip.Text = "toolStrip1";
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new System.Drawing.Size(78, 23);
            titleLabel.Text = "Dictation Tree";
            titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // keepVisibleButton
            // 
            keepVisibleButton.Alignment = ToolStripItemAlignment.Right;
            keepVisibleButton.CheckOnClick = false;
            keepVisibleButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            keepVisibleButton.ImageScaling = ToolStripItemImageScaling.None;
            keepVisibleButton.ImageTransparentColor = System.Drawing.Color.Silver;
            keepVisibleButton.Name = "keepVisibleButton";
            keepVisibleButton.Size = new System.Drawing.Size(22, 22);
            keepVisibleButton.Text = "Keep Visible";
            keepVisibleButton.ToolTipText = "Keep Visible";
            // 
            // _btnNewFolder
            // 
            _btnNewFolder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnNewFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            _btnNewFolder.Name = "_btnNewFolder";
            _btnNewFolder.Size = new System.Drawing.Size(22, 22);
            _btnNewFolder.Text = "toolStripButton1";
            _btnNewFolder.ToolTipText = "New Folder";
            _btnNewFolder.Click += new EventHandler(_btnNewFolder_Click);
            // 
            // _btnAddFolder
            // 
            _btnAddFolder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnAddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            _btnAddFolder.Name = "_btnAddFolder";
            _btnAddFolder.Size = new System.Drawing.Size(22, 22);
            _btnAddFolder.Text = "toolStripButton2";
            _btnAddFolder.ToolTipText = "Add Folder";
            _btnAddFolder.Click += new EventHandler(_btnAddFolder_Click);
            // 
            // _btnRemoveFolder
            // 
            _btnRemoveFolder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnRemoveFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            _btnRemoveFolder.Name = "_btnRemoveFolder";
            _btnRemoveFolder.Size = new System.Drawing.Size(22, 22);
            _btnRemoveFolder.Text = "toolStripButton3";
            _btnRemoveFolder.ToolTipText = "Remove Folder";
            _btnRemoveFolder.Click += new EventHandler(_btnRemoveFolder_Click);
            // 
            // _btnRenameFolder
            // 
            _btnRenameFolder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnRenameFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            _btnRenameFolder.Name = "_btnRenameFolder";
            _btnRenameFolder.Size = new System.Drawing.Size(22, 22);
            _btnRenameFolder.Text = "toolStripButton4";
            _btnRenameFolder.ToolTipText = "RenameFolder";
            _btnRenameFolder.Click += new EventHandler(_btnRenameFolder_Click);
            // 
            // _btnFolderSetting
            // 
            _btnFolderSetting.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnFolderSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            _btnFolderSetting.Name = "_btnFolderSetting";
            _btnFolderSetting.Size = new System.Drawing.Size(22, 22);
            _btnFolderSetting.Text = "toolStripButton5";
            _btnFolderSetting.ToolTipText = "Folder Settings";
            _btnFolderSetting.Click += new EventHandler(_btnFolderSetting_Click);
            // 
            // _pnlVisibleDeviceTreeView
            // 
            _pnlVisibleDeviceTreeView.BackColor = System.Drawing.SystemColors.InactiveCaption;
            _pnlVisibleDeviceTreeView.Dock = DockStyle.Bottom;
            _pnlVisibleDeviceTreeView.Location = new System.Drawing.Point(0, 232);
            _pnlVisibleDeviceTreeView.Margin = new Padding(3, 4, 3, 4);
            _pnlVisibleDeviceTreeView.Name = "_btnVisibleDeviceTreeView";
            _pnlVisibleDeviceTreeView.Size = new System.Drawing.Size(292, 15);
            _pnlVisibleDeviceTreeView.TabIndex = 3;
            _pnlVisibleDeviceTreeView.Controls.Add(_pctVisibleDeviceTree);
            _pctVisibleDeviceTree.Location = new System.Drawing.Point(146, 0);
            _pctVisibleDeviceTree.Size = new System.Drawing.Size(15, 15);
            _pctVisibleDeviceTree.Name = "pctureBox";
            // 
            // _imgListHide
            // 
            _imgListHide.ColorDepth = ColorDepth.Depth32Bit;
            _imgListHide.ImageSize = new System.Drawing.Size(22, 22);
            _imgListHide.TransparentColor = System.Drawing.Color.Silver;
            // 
            // _tspToolStrip
            // 
            _tspToolStrip.Items.AddRange(new ToolStripItem[] { _btnNewFolder, _btnAddFolder, _btnRemoveFolder, _btnRenameFolder, _btnFolderSetting });
            _tspToolStrip.Location = new System.Drawing.Point(0, 26);
            _tspToolStrip.Name = "_tspToolStrip";
            _tspToolStrip.Size = new System.Drawing.Size(292, 25);
            _tspToolStrip.ImageScalingSize = new System.Drawing.Size(22, 22);
            _tspToolStrip.TabIndex = 1;
            _tspToolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
            _tspToolStrip.Text = "toolStrip1";
            _tspToolStrip.RenderMode = ToolStripRenderMode.System;
            // 
            // _cmenuDectationTray
            // 
            _cmenuDectationTray.Name = "_cmenuDectationTray";
            _cmenuDectationTray.Size = new System.Drawing.Size(61, 4);
            _cmenuDectationTray.Opening += new CancelEventHandler(_cmenuDectationTray_Opening);
            // 
            // _cmenuFolderX
            // 
            _cmenuFolderX.Name = "_cmenuFolderX";
            _cmenuFolderX.Size = new System.Drawing.Size(61, 4);
            _cmenuFolderX.Opening += new CancelEventHandler(_cmenuFolderX_Opening);
            // 
            // _cmenuCustomFolder
            // 
            _cmenuCustomFolder.Name = "_cmenuCustomFolder";
            _cmenuCustomFolder.Size = new System.Drawing.Size(61, 4);
            _cmenuCustomFolder.Opening += new CancelEventHandler(_cmenuCustomFolder_Opening);
            // 
            // _cmenuSubFolder
            // 
            _cmenuSubFolder.Name = "_cmenuSubFolder";
            _cmenuSubFolder.Size = new System.Drawing.Size(61, 4);
            _cmenuSubFolder.Opening += new CancelEventHandler(_cmenuSubFolder_Opening);
            // 
            // _cmenuRecodingTray
            // 
            _cmenuRecodingTray.Name = "_cmenuRecodingTray";
            _cmenuRecodingTray.Size = new System.Drawing.Size(61, 4);
            _cmenuRecodingTray.Opening += new CancelEventHandler(_cmenuRecodingTray_Opening);
            // 
            // _cmenuTrashBox
            // 
            _cmenuTrashBox.Name = "_cmenuTrashBox";
            _cmenuTrashBox.Size = new System.Drawing.Size(61, 4);
            _cmenuTrashBox.Opening += new CancelEventHandler(_cmenuTrashBox_Opening);
            // 
            // _cmenuInbox
            // 
            _cmenuInbox.Name = "_cmenuInbox";
            _cmenuInbox.Size = new System.Drawing.Size(61, 4);
            _cmenuInbox.Opening += new CancelEventHandler(_cmenuInbox_Opening);
            // 
            // _cmenuOutbox
            // 
            _cmenuOutbox.Name = "_cmenuOutbox";
            _cmenuOutbox.Size = new System.Drawing.Size(61, 4);
            // 
            // _treeDictation
            // 
            _treeDictation.AllowDrop = true;
            _treeDictation.Dock = DockStyle.Fill;
            _treeDictation.ImageIndex = 0;
            _treeDictation.ImeMode = ImeMode.NoControl;
            _treeDictation.IsDeviceTree = false;
            _treeDictation.LabelEdit = true;
            _treeDictation.LastSelectedNode = FolderType.PCRoot;
            _treeDictation.Location = new System.Drawing.Point(0, 51);
            _treeDictation.Margin = new Padding(3, 4, 3, 4);
            _treeDictation.Name = "_treeDictation";
            _treeDictation.SelectedImageIndex = 0;
            _treeDictation.Size = new System.Drawing.Size(292, 181);
            _treeDictation.TabIndex = 4;
            _treeDictation.ShowNodeToolTips = true;
            // 
            // DictatonTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(_treeDictation);
            this.Controls.Add(_tspToolStrip);
            this.Controls.Add(titleBarToolStrip);
            this.Controls.Add(_pnlVisibleDeviceTreeView);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "DictatonTreeView";
            this.Size = new System.Drawing.Size(292, 261);
            this.Load += new EventHandler(DictatonTreeView_Load);
            this.SizeChanged += new EventHandler(DictatonTreeView_SizeChanged);
            titleBarToolStrip.ResumeLayout(false);
            titleBarToolStrip.PerformLayout();
            _tspToolStrip.ResumeLayout(false);
            _tspToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
