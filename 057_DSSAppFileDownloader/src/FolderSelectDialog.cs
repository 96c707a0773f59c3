/*
 * Shows a modal folder picker that builds a tree from the configured folder list plus the
 * directories found on disk under those folders, and hands the chosen folder back through
 * read-only properties once OK is pressed. The constructor shows a wait cursor, registers the tree
 * images, sets the localized texts and builds the tree, and the Load handler restores the cursor.
 * InitializeTreeView adds each configured folder with AddNode, which puts it at the root or under
 * the node whose Tag equals its ParentFolderID. It then scans that folder's directories
 * recursively, skipping any path already in the parent's ChildFolderList. Image keys combine the
 * folder type name with a "_Net" suffix for network folders. Selecting the download tray disables
 * OK, and OK copies the selected folder's ID, alias, path, parent ID and type into fields before
 * closing with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using OptionManagement;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 保存先フォルダ選択ダイアログ
	/// </summary>
	public class FolderSelectDialog : System.Windows.Forms.Form
	{
		// フォルダ（ネットワークディレクトリ）イメージキー
		private const string ImageKeyNetwork = "_Net";

		// フォルダ選択設定
		private ConfigBase config;


		#region 呼び出し元に返す値

		// 選択フォルダID
		private string selectedFolderID = string.Empty;

		// 選択フォルダ名称（キャッシュフォルダを除く）
		private string selectedFolderName = string.Empty;
        // 選択フォルダパス
        private string selectedFolderPath = string.Empty;

		// 親フォルダID
		private string selectedParentID = string.Empty;

		// フォルダタイプ
		private string selectedFolderType = string.Empty;

		#endregion

		#region IDisposable Member

		/// <summary>
		/// Disposes the designer container, which owns folderTreeImageList, only on an explicit
		/// Dispose, and then lets the base Form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Constractor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FolderSelectDialog(ConfigBase config)
		{
            // The cursor is saved here and put back in FolderSelectDialog_Load, so the wait cursor
            // covers the tree build and its directory scan, which both run inside this
            // constructor.
            previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();

			// Registers one image for each key that GetImageKey can produce, so every node's
			// ImageKey set later resolves to an icon.
			InitializeFolderTreeImageList();

			// ダイアログの文言を設定します
			this.Text = Glossary.GetString(1039);
			this.okButton.Text = Glossary.GetString(1001);
			this.cancelButton.Text = Glossary.GetString(1002);

			this.config = config;

			// Runs last, after the texts are set, because it reads the configured folders and the
			// file system.
			InitializeTreeView();
		}

		#endregion

		#region TreeViewの初期化

		/// <summary>
		/// TreeViewの初期化。
		/// </summary>
		private void InitializeTreeView()
		{
			// Any exception is logged and the tree keeps whatever nodes were added before it; for
			// example, an empty folder list makes the Nodes[0] selection throw and end up in this
			// handler.
			try
			{
				// Paired with EndUpdate in the finally block, so the tree repaints once after all
				// nodes are added even if adding fails partway.
				folderTreeView.BeginUpdate();
				folderTreeView.Nodes.Clear();

				ConfigOptionWrapper optionWrapper = new ConfigOptionWrapper();

				// Order matters: a configured child folder finds its parent only among nodes
				// already added, so a child listed before its parent is placed at the root.
				foreach (OptionManagement.CfgFdFolder cfgFolder in optionWrapper.GetDORVETROCfgFolderList())
				{
					// フォルダを作成
					DictationTrayFolder folder = DictationTrayFolder.CreateInstance(optionWrapper, cfgFolder);
					// Entries for which CreateInstance returns null get no node and no directory
					// scan.
					if (folder != null)
					{
						// フォルダをツリーに追加
						AddNode(folder);

						// サブフォルダをツリーに追加
						AddNotRegistedSubFolder(folder);

					}

				}

				// Sorting runs after all nodes exist; it reorders siblings only and does not move
				// a node to another parent.
				folderTreeView.TreeViewNodeSorter = new FolderTreeNodeSorter();
				folderTreeView.Sort();

				// ツリーの全ノードを展開する
				ExpandTreeNode(folderTreeView.Nodes);
				// ツリーのルートノードを選択する
				folderTreeView.SelectedNode = folderTreeView.Nodes[0];
			}
			catch(Exception ex)
			{
				// Logged rather than shown, so the dialog still opens with a partial or empty
				// tree.
				DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
			}
			finally
			{
				folderTreeView.EndUpdate();
			}
		}

		/// <summary>
		/// ツリーにフォルダを追加する。
		/// </summary>
		/// <param name="subFolder">追加するフォルダ。</param>
		/// <param name="parentNode">追加するツリー。</param>
		/// <returns>追加したツリー。</returns>
		private FolderTreeNode AddNode(SubFolder subFolder, TreeNode parentNode)
		{
			// Used for directories found below other found directories: the node always gets the
			// SubFolder icon and goes straight under the given parent node, with no ParentFolderID
			// lookup and no existence check.
			FolderTreeNode newFolderNode = new FolderTreeNode(subFolder);
			// The only input that varies the icon here: true picks the "SubFolder_Net" key instead
			// of "SubFolder".
			bool isExistsNetworkFolder = subFolder.IsOnNetwork();

			newFolderNode.ImageKey = GetImageKey(DictationFolder.FolderType.SubFolder, isExistsNetworkFolder);
			newFolderNode.SelectedImageKey = GetImageKey(DictationFolder.FolderType.SubFolder, isExistsNetworkFolder);

			parentNode.Nodes.Add(newFolderNode);

			return newFolderNode;
		}

		/// <summary>
		/// ツリーにフォルダを追加する。
		/// </summary>
		/// <param name="folder">追加するフォルダ。</param>
		/// <returns>追加したツリー。</returns>
		private FolderTreeNode AddNode(DictationTrayFolder folder)
		{
			// Placement rule: download tray and custom folders always go at the root; other types
			// go under the node matching ParentFolderID, or at the root when no such node exists
			// yet.
			FolderTreeNode newFolderNode = new FolderTreeNode(folder);
            bool isExistsNetworkFolder = folder.IsOnNetwork();

            newFolderNode.ImageKey = GetImageKey(folder.Type, isExistsNetworkFolder);
			newFolderNode.SelectedImageKey = GetImageKey(folder.Type, isExistsNetworkFolder);

			// 親フォルダの存在チェック
			if(folder.Type == DictationFolder.FolderType.DownloadTray ||
				folder.Type == DictationFolder.FolderType.CustomFolder)
			{
				// ダウンロードトレーやカスタムフォルダはルートに登録する
				folderTreeView.Nodes.Add(newFolderNode);
				return newFolderNode;
			}
			else
			{
				// A SubFolder whose directory no longer exists gets no node, and null is returned
				// to the caller.
				if(folder.Type == DictationFolder.FolderType.SubFolder && !System.IO.Directory.Exists(folder.FolderPath))
				{
					// サブフォルダはディレクトリが存在するかチェックする
					return null;
				}

				// ツリー内のフォルダノードから、親フォルダを探す
				TreeNode parentNode = FindNode(folderTreeView.Nodes, folder.ParentFolderID);
				
				// Reached when the parent was never added, for example because it came later in
				// the configured list or was dropped as a missing directory.
				if(parentNode == null)
				{
					// 親フォルダが見つからない場合は、ルートに登録する
					folderTreeView.Nodes.Add(newFolderNode);   
				}
				else
				{
					// 親フォルダが見つかった場合は、親フォルダの子フォルダに追加する
					parentNode.Nodes.Add(newFolderNode);
				}
			}
			return newFolderNode;
		}
				
		/// <summary>
		/// ツリー内のフォルダノードから、指定されたフォルダIDを持つフォルダノードを見つける
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="folderID"></param>
		/// <returns></returns>
		private TreeNode FindNode(TreeNodeCollection nodes, string folderID)
		{
			// Depth-first, pre-order search that compares each node's Tag with folderID and
			// returns the first match, or null when no node in the subtree matches.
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
						TreeNode searchedNode = FindNode(node.Nodes, folderID);

						if (searchedNode != null)
						{
							return searchedNode;
						}
					}
				}

			}
			return null;
		}

		/// <summary>
		/// フォルダを作成する
		/// </summary>
		/// <param name="parentFolder">親フォルダ</param>
		private void AddNotRegistedSubFolder(DictationTrayFolder parentFolder)
		{
			// The download tray is never scanned, so it shows only the configured folders placed
			// under it.
			if(parentFolder.Type == DictationFolder.FolderType.DownloadTray)
			{
				return;
			}

			// 子フォルダを追加する
			AddDirectSubFolders(parentFolder.FolderPath, parentFolder);
		}

		/// <summary>
		/// 指定したディレクトリの直下にあるディレクトリを追加する。
		/// </summary>
		/// <param name="addedFolderPath">ディレクトリを追加するフォルダパス。</param>
		/// <param name="parentFolder">ディレクトリを追加するフォルダ。</param>
		/// <param name="parentNode">ディレクトリを追加するツリー。</param>
		private void AddDirectSubFolders(string addedFolderPath, DictationTrayFolder parentFolder, TreeNode parentNode)
		{
			// Recursive scan used once the parent already has a node: each new directory is
			// attached directly under parentNode.
			string[] directories = null;
			try
			{
				// GetDirectories throws for a missing or inaccessible path; the exception is
				// logged as a warning, directories stays null and the method returns without
				// adding anything.
				directories = System.IO.Directory.GetDirectories(addedFolderPath + "\\");
			}
			catch(Exception ex)
			{
				DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
			}
			if(directories == null)
			{
				DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Directory.GetDirectories({0}) is null", addedFolderPath);
				return;
			}

			// Each directory has its own try block, so one failing directory does not stop its
			// siblings from being added.
			foreach(string directory in directories)
			{
				try
				{
					// Null means the path is already a registered child of parentFolder, which is
					// shown through its configured node, so neither it nor its subtree is added
					// again here.
					SubFolder subFolder = CreateSubFolder(directory, parentFolder);
					if(subFolder == null)
					{
						// 登録済みサブフォルダの場合は子フォルダを登録しない                                                                                     
						continue;
					}
					FolderTreeNode newFolderNode = AddNode(subFolder, parentNode);
					// Recurses with no depth limit, so the tree mirrors the whole directory
					// hierarchy below the configured folder.
					AddDirectSubFolders(directory, subFolder, newFolderNode);
				}
				catch(Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
				}
			}

		}

		/// <summary>
		/// 指定したディレクトリの直下にあるディレクトリを追加する。
		/// </summary>
		/// <param name="addedFolderPath">ディレクトリを追加するフォルダパス。</param>
		/// <param name="parentFolder">ディレクトリを追加するフォルダ。</param>
		private void AddDirectSubFolders(string addedFolderPath, DictationTrayFolder parentFolder)
		{
			// Top-level scan for a configured folder. Unlike the three-argument overload, new
			// nodes are placed through AddNode's ParentFolderID lookup, and the recursion switches
			// to the three-argument overload once a node exists.
			string[] directories = null;
			try
			{
				directories = System.IO.Directory.GetDirectories(addedFolderPath + "\\");
			}
			catch(Exception ex)
			{
				DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
			}
			if(directories == null)
			{
				DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Directory.GetDirectories({0}) is null", addedFolderPath);
				return;
			}

			foreach(string directory in directories)
			{
				try
				{
					SubFolder subFolder = CreateSubFolder(directory, parentFolder);
					if(subFolder == null)
					{
						// 登録済みサブフォルダの場合は子フォルダを登録しない                                                                                     
						continue;
					}
					// With a single argument this resolves to AddNode(DictationTrayFolder), so the
					// directory-existence check and the ParentFolderID lookup apply.
					FolderTreeNode newFolderNode = AddNode(subFolder);

					// Null means no node was added, so its subdirectories have nowhere to attach
					// and are skipped.
					if (newFolderNode == null)
					{
						// サブフォルダが作成できなかった場合には、子フォルダの追加を行わない
						continue;
					}

					AddDirectSubFolders(directory, subFolder, newFolderNode);
				}
				catch(Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
				}
			}

		}

		/// <summary>
		/// サブフォルダ作成
		/// </summary>
		/// <returns>サブフォルダインスタンス。設定ファイルに含まれるフォルダの場合、null。</returns>
		private SubFolder CreateSubFolder(string folderPath, DictationTrayFolder parentFolder)
		{
			// Paths are compared with case-insensitive current-culture rules, so "C:\Dict\A" and
			// "c:\dict\a" count as the same folder.
			foreach (DictationTrayFolder folder in parentFolder.ChildFolderList)
			{
				if (folder.FolderPath.Equals(folderPath, StringComparison.CurrentCultureIgnoreCase))
				{
					return null;
				}
			}

			SubFolder newFolder = new SubFolder(folderPath, parentFolder);

			// Adds the new subfolder to the parent's shared ChildFolderList, so any later scan of
			// the same path under this parent is skipped as already registered.
			parentFolder.ChildFolderList.Add(newFolder);

			return newFolder;
		}

		/// <summary>
		/// TreeView構成をもとにフォルダをすべて展開する
		/// </summary>
		/// <param name="NodeList">フォルダ</param>
		private void ExpandTreeNode(TreeNodeCollection NodeList)
		{
			// Expands configured folders recursively but leaves SubFolder nodes collapsed without
			// visiting their children, so scanned directory trees start closed.
			foreach(FolderTreeNode node in NodeList)
			{
				if(node.Property.Folder.Type != DictationFolder.FolderType.SubFolder)
				{
					node.Expand();

					if(node.Nodes.Count > 0)
					{
						ExpandTreeNode(node.Nodes);
					}
				}
			}
		}

		/// <summary>
		/// ディレクトリイメージキー文字列を取得する。
		/// </summary>
		/// <param name="folderType">フォルダタイプ。</param>
		/// <param name="isNetworkFolder">ネットワークフォルダ設定。</param>
		/// <returns>ディレクトリイメージキー文字列。</returns>
		private string GetImageKey(DictationFolder.FolderType folderType, bool isNetworkFolder)
		{
			// The key starts with the enum name. For example, FolderA on the network gives
			// "FolderA_Net", and SubFolder off the network gives "SubFolder".
			System.Text.StringBuilder imageKey = new StringBuilder(folderType.ToString());

            // The download tray ignores isNetworkFolder, so it always maps to the single
            // "DownloadTray" image.
            if (folderType == DictationFolder.FolderType.DownloadTray)
            {
                return imageKey.ToString();
            }
			// ネットワークフォルダの場合は後ろに「_Net」を付ける
			if (isNetworkFolder)
			{
				imageKey.Append(ImageKeyNetwork);
			}

			return imageKey.ToString();
		}

		/// <summary>
		/// フォルダツリーのイメージリストを初期化する。
		/// </summary>
		private void InitializeFolderTreeImageList()
		{
			// ダウンロードトレー
			folderTreeImageList.Images.Add(DictationFolder.FolderType.DownloadTray.ToString(), Properties.Resources.DM_TM_Icon_DownloadTray_22);

			// フォルダA～G
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderA, false), Properties.Resources.DM_TM_Icon_CloseFolderA_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderB, false), Properties.Resources.DM_TM_Icon_CloseFolderB_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderC, false), Properties.Resources.DM_TM_Icon_CloseFolderC_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderD, false), Properties.Resources.DM_TM_Icon_CloseFolderD_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderE, false), Properties.Resources.DM_TM_Icon_CloseFolderE_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderF, false), Properties.Resources.DM_TM_Icon_CloseFolderF_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderG, false), Properties.Resources.DM_TM_Icon_CloseFolderG_22);

			// フォルダA～G（ネットワーク）
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderA, true), Properties.Resources.DM_TM_Icon_CloseFolderANetwork_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderB, true), Properties.Resources.DM_TM_Icon_CloseFolderBNetwork_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderC, true), Properties.Resources.DM_TM_Icon_CloseFolderCNetwork_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderD, true), Properties.Resources.DM_TM_Icon_CloseFolderDNetwork_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderE, true), Properties.Resources.DM_TM_Icon_CloseFolderENetwork_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderF, true), Properties.Resources.DM_TM_Icon_CloseFolderFNetwork_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.FolderG, true), Properties.Resources.DM_TM_Icon_CloseFolderGNetwork_22);

			// カスタムフォルダ
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.CustomFolder, false), Properties.Resources.DM_TM_Icon_CloseCustomFolder_22);
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.CustomFolder, true), Properties.Resources.DM_TM_Icon_CloseCustomFolderNetwork_22);

			// サブフォルダ
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.SubFolder, false), Properties.Resources.DM_TM_Icon_CloseCustomFolder_22);
			// Subfolder keys reuse the custom-folder images, so scanned directories look like
			// custom folders in the tree.
			folderTreeImageList.Images.Add(GetImageKey(DictationFolder.FolderType.SubFolder, true), Properties.Resources.DM_TM_Icon_CloseCustomFolderNetwork_22);
		}

		#endregion

		#region Properties

		/// <summary>
		/// 選択フォルダID
		/// </summary>
		public string SelectedFolderID
		{
			get
			{
				// Like the other result properties, this stays string.Empty unless OK completed,
				// so callers should check DialogResult first.
				return this.selectedFolderID;
			}
		}

		/// <summary>
		/// 選択フォルダ名称
		/// </summary>
		public string SelectFolderName
		{
			get
			{
				return this.selectedFolderName;
			}
		}

		/// <summary>
		/// 選択フォルダパス
		/// </summary>
		public string SelectFolderPath
		{
			get
			{
				return this.selectedFolderPath;
			}
		}

		/// <summary>
		/// 選択フォルダIDの親フォルダID
		/// </summary>
		public string SelectParentID
		{
			get
			{
				return this.selectedParentID;
			}
		}
		
		/// <summary>
		/// 選択フォルダタイプ
		/// </summary>
		public string SelectFolderType
		{
			get
			{
				return this.selectedFolderType;
			}
		}

		#endregion
        /// <summary>
        /// Field initializers run before the constructor body, so this default is replaced by the
        /// cursor that was current when the constructor ran.
        /// </summary>
        private Cursor previousCursor = Cursors.Default;

        #region イベント(コントロール)
		
		/// <summary>
		/// 「ダイアログの初期化」イベントハンドラ
		/// </summary>
		private void FolderSelectDialog_Load(System.Object sender, System.EventArgs e)
		{
            // The tree is already built by this point, so the wait cursor set in the constructor
            // can be dropped.
            Cursor.Current = previousCursor;
        }

		/// <summary>
		/// 「フォルダツリー選択項目変更」イベントハンドラ
		/// </summary>
		private void folderTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) 
		{
			try
			{
				// Nodes that are not FolderTreeNode leave the OK button state unchanged.
				FolderTreeNode selectedNode = e.Node as FolderTreeNode;

				if(selectedNode == null)
				{
					return;
				}

				// The download tray can be browsed but not chosen as a destination.
				if(selectedNode.Property.Folder.Type == DictationFolder.FolderType.DownloadTray)
				{
					this.okButton.Enabled = false;
				}
				else
				{
					this.okButton.Enabled = true;
				}
			}
			catch(Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(2009, ex.Message));
			}
		}

		/// <summary>
		/// 「OKボタンがクリックされた」イベントハンドラ
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The result fields are filled only here, so they stay empty after Cancel; an
				// exception is shown as a message and the dialog stays open.
				FolderTreeNode selectedNode = (FolderTreeNode)folderTreeView.SelectedNode;

				this.selectedFolderID = selectedNode.Property.Folder.FolderID;
				this.selectedFolderName = selectedNode.Property.Folder.AliasFolderName;
                this.selectedFolderPath = selectedNode.Property.Folder.FolderPath;
                this.selectedParentID = selectedNode.Property.Folder.ParentFolderID;
				this.selectedFolderType = selectedNode.Property.Folder.Type.ToString();

				// Setting DialogResult before Close makes ShowDialog return OK to the caller.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch(Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(2009, ex.Message));
			}
		}

		/// <summary>
		/// 「キャンセルボタンがクリックされた」イベントハンドラ
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The designer sets this button's DialogResult to Cancel, so closing here returns
				// Cancel and the result fields stay empty.
				this.Close();
			}
			catch(Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(2009, ex.Message));
			}
		}

		/// <summary>
		/// ノード描画イベントハンドラ
		/// </summary>
		private void folderTreeView_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
		{
			try
			{
				// DrawMode is OwnerDrawText, so this handler paints each node's background and
				// label itself. A focused node gets the highlight colour, while a selected but
				// unfocused node gets the control colour, which stays visible because
				// HideSelection is false.
				if((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
				{
					// ノードにフォーカスがある場合はハイライト背景を設定する 
					e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
				}
				else if((e.State & TreeNodeStates.Focused) == 0 && (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
				{
					// ノードに選択状態だがフォーカスがない場合はグレー背景を設定する
					e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
				}

				// Text is drawn in the tree's BackColor only on the focused selected row, so it
				// contrasts with the highlight fill; every other row uses ForeColor.
				if((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected && (e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
				{
					// フォーカスがある選択行はハイライト背景・白文字を描画する
					e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font, new SolidBrush(this.folderTreeView.BackColor), e.Bounds.Location);
				}
				else
				{
					// フォーカスがない選択行、未選択行は通常描画を行う
					e.Graphics.DrawString(e.Node.Text, this.folderTreeView.Font, new SolidBrush(this.folderTreeView.ForeColor), e.Bounds.Location);
				}

				if(e.Node.Tag == null)
				{
					// ダウンロードトレーなど、登録されていないフォルダはDictationFolderが入っていない
					return;
				}

				ArrayList overlayImageList = new ArrayList();

				Point drawPoint = e.Bounds.Location;
				drawPoint.X -= 18;
				drawPoint.Y += (e.Bounds.Height - this.folderTreeImageList.ImageSize.Height) / 2;

			}
			catch(Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(2009, ex.Message));
			}
		}


		#endregion

		#region Windows Form デザイナで生成されたコード 

		private System.Windows.Forms.TreeView folderTreeView;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Owns folderTreeImageList, which is created with this container, so Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList folderTreeImageList;

		#region 初期化

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.folderTreeView = new System.Windows.Forms.TreeView();
			this.folderTreeImageList = new System.Windows.Forms.ImageList(this.components);
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// folderTreeView
			// 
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
			// 
			// folderTreeImageList
			// 
			this.folderTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.folderTreeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.folderTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(244, 11);
			this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(82, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "ok";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(244, 38);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(82, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// FolderSelectDialog
			// 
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

		#endregion
	}
}
