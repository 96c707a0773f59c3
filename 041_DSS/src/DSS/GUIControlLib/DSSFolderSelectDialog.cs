/*
 * Shows a modal dialog with a folder tree from which the user picks one target folder for a
 * settings screen. The constructor loads the folder list from the file operation module and
 * prepares the tree and its image list. A caller may then replace the list through DisplayFolders
 * and set SettingType and SelectedFolderType, and calls ConstructFolderTree to fill the tree.
 * ConstructFolderTree filters folders by setting type in AddNode and preselects the requested
 * folder. On OK, CheckForLack and CheckValue keep the dialog open until an acceptable node is
 * chosen, and the Selected* properties read the result from the selected node.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// フォルダを選ぶダイアログ
	/// </summary>
	public class DSSFolderSelectDialog : DSS.GUIControlLib.OptionDialog.DialogForm
	{
		#region 定数
		/// <summary>
		/// カスタムフォルダ
		/// </summary>
		private const uint cCUSTOMFOLDER = 1000;

		/// <summary>
		/// カスタムフォルダ
		/// </summary>
		private const string cCUSTOMFOLDERSTRING = "CustomFolder";
		#endregion

		#region CalledSettingType enum
		/// <summary>
		/// 呼び出し設定タイプ列挙型
		/// </summary>
		public enum CalledSettingType
		{
			/// <summary>
			/// ダウンロード設定
			/// </summary>
			Download,
			/// <summary>
			/// 自動分類設定
			/// </summary>
			AutoClassification,
			/// <summary>
			/// 自動集配信設定
			/// </summary>
			AutoCollection,
			/// <summary>
			/// ポケット録音設定(録音ﾃﾞﾊﾞｲｽ動作設定)
			/// </summary>
			DirectRecording,
			/// <summary>
			/// 集配信設定(転送情報設定)
			/// </summary>
			Routing,
		}
		#endregion

		#region フィールド

		/// <summary>
		/// ルートフォルダのタイプ
		/// </summary>
		private string _enumSelectedFolderType;

		#region controls
		/// <summary>
		/// The designer code does not create this list; InitializeUserComponent creates it and
		/// assigns it as the tree's ImageList, and AddNode adds images to it as nodes are built.
		/// </summary>
		private System.Windows.Forms.ImageList _imglstTreeIcons;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView trvFolder;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		#region 状態
		/// <summary>
		/// 資源参照局
		/// </summary>
		private FileOperation fileOperation;

		/// <summary>
		/// フォルダリスト
		/// </summary>
		private System.Collections.Generic.List<DSS.FolderLib.FolderReference> folders;

		/// <summary>
		/// フォルダアイコン
		/// </summary>
		private DSS.GUIControlLib.FolderIcon folderIcon;

		/// <summary>
		/// 呼び出し設定タイプ
		/// </summary>
		private DSSFolderSelectDialog.CalledSettingType settingType = CalledSettingType.DirectRecording;
		#endregion
		#endregion

		#region プロパティ
		/// <summary>
		/// 呼び出し設定タイプ
		/// </summary>
		public DSSFolderSelectDialog.CalledSettingType SettingType
		{
			// Write-only; set it before ConstructFolderTree, because AddNode uses it through
			// IsAvailableFolder to decide which folder types appear; without a set,
			// DirectRecording applies.
			set { this.settingType = value; }
		}

		/// <summary>
		/// 選択されたルートフォルダのタイプ
		/// </summary>
		public string SelectedFolderType
		{
			get 
			{
				// Needs a selected node; a node whose Tag is not a FolderReference yields an empty
				// string.
				var folderReference = this.trvFolder.SelectedNode.Tag as FolderReference;
				if (folderReference == null)
				{
					return "";
				}
				return OptionDialog.DialogForm.GetFolderType(folders, folderReference);
			}
			set 
			{
				// The value is stored first so that SelectFolder can use it; while the tree is
				// still empty SelectFolder returns at once, and ConstructFolderTree applies the
				// stored value later.
				this._enumSelectedFolderType = value;
				this.SelectFolder();
			}
		}

		/// <summary>
		/// 選択されたフォルダ名
		/// </summary>
		public string SelectedFolderName
		{
			// Needs a selected node; returns only the node's own display text, without its
			// parents.
			get { return this.trvFolder.SelectedNode.Text; }
		}

		/// <summary>
		/// 選択されたフォルダパス
		/// </summary>
		public string SelectedFolderPath
		{
			get
			{
				// Builds the path from the leaf upward, prepending each ancestor's text and a
				// slash, e.g. a node "Sub" under "Folder A" gives "Folder A/Sub".
				StringBuilder strPath = new StringBuilder();
				TreeNode selectedNode = this.trvFolder.SelectedNode;
				strPath.Append(selectedNode.Text);
				while (selectedNode.Parent != null)
				{
					selectedNode = selectedNode.Parent;
					strPath.Insert(0, selectedNode.Text + "/");
				}
				return strPath.ToString();
			}
		}

		/// <summary>
		/// 選択されたフォルダ
		/// </summary>
		public FolderReference SelectedFolder
		{
			// Null when no FolderReference is attached to the selected node; a selected node is
			// required.
			get { return this.trvFolder.SelectedNode.Tag as FolderReference; }
		}

		/// <summary>
		/// 選択されたフォルダの親フォルダ
		/// </summary>
		public FolderReference SelectFolderParent
		{
			get 
			{
				// 選択フォルダ
				FolderReference selectedFolder = this.trvFolder.SelectedNode.Tag as FolderReference;
				// Only a CustomFolder selection has a parent here; any other type, or a missing
				// reference, gives null.
				if (selectedFolder != null)
				{
					// ユーザフォルダ以外はだめ
					if (selectedFolder.FolderType != FolderType.CustomFolder)
					{
						return null;
					}
					// 親ノード
					TreeNode parentNode = this.trvFolder.SelectedNode.Parent;
					// ユーザフォルダ以外になるまでたどる
					while (parentNode != null)
					{
						// Walks up past nested custom folders, e.g. FolderB > Custom1 > Custom2
						// with Custom2 selected returns FolderB; if every ancestor is custom, the
						// loop ends and null is returned.
						FolderReference parentFolder = parentNode.Tag as FolderReference;
						if (parentFolder.FolderType != FolderType.CustomFolder)
						{
							return parentFolder;
						}
						parentNode = parentNode.Parent;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// 表示フォルダ
		/// </summary>
		public System.Collections.Generic.List<DSS.FolderLib.FolderReference> DisplayFolders
		{
			set 
			{
				// A null list is ignored, so the list loaded in the constructor stays in use; set
				// this before ConstructFolderTree for it to take effect.
				if (value == null)
				{
					return;
				}
				folders = value;
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// DSSフォルダ選択ダイアログ
		/// </summary>
		public DSSFolderSelectDialog()
		{
			#region UI初期化
			// UI初期化
			InitializeComponent();
			// Must follow InitializeComponent, because it sets text and results on the controls
			// that call creates.
			InitializeUserComponent();
			#endregion

			#region フォルダ情報取得
			// フォルダアイコン
			this.folderIcon = new DSS.GUIControlLib.FolderIcon();
			// 資源参照局
			this.fileOperation = AppCoreModule.GetFileOperation();
			// With no file operation object, folders stays unset and the tree stays empty unless
			// DisplayFolders supplies a list.
			if (this.fileOperation != null)
			{
				// フォルダリスト
				System.Collections.Generic.List<DSS.FolderLib.FolderReference> fileOperationFolders = null;
				folders = null;
				// Only the children of the first top-level entry are kept, so that entry itself
				// never appears as a node; an empty or null result leaves folders null.
				this.fileOperation.GetAllFolders(out fileOperationFolders);
				if (fileOperationFolders != null && fileOperationFolders.Count > 0)
				{
					folders = fileOperationFolders[0].SubFolders;
				}
			}
			#endregion

			#region TreeView 情報の初期化
			// TreeViewの表示順序設定
			this.trvFolder.TreeViewNodeSorter = new TreeNodeSorter();
			// フォント設定
			this.trvFolder.Font = System.Drawing.SystemFonts.IconTitleFont;
			#endregion

			Log.Output(Log.LogType.Info, "DSSFolderSelectDialog", "DSSFolderSelectDialog", "コンストラクタがコールされた");
		}

		/// <summary>
		/// UI初期化
		/// </summary>
		private void InitializeUserComponent()
		{
			// フォームタイトル
			this.Text = Glossary.GetString(2507);
			// ボタン
			this.btnOK.Text = Glossary.GetString(1110);
			// Labels come from the glossary by numeric id.
			this.btnCancel.Text = Glossary.GetString(1014);
			// リザルト
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			// With these results, clicking a button closes the dialog with OK or Cancel, unless
			// btnOK_Click resets the result to None.
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			#region イメージリスト
			// ツリーアイコン
			this._imglstTreeIcons = new ImageList();
			this.trvFolder.ImageList = this._imglstTreeIcons;
			// 32-bit depth keeps the alpha channel of the folder icons.
			this._imglstTreeIcons.ColorDepth = ColorDepth.Depth32Bit;
			#endregion
		}

		/// <summary>
		/// ツリー用のIconを作る
		/// </summary>
		private void CreateTreeIconsImageList()
		{
			// Clearing first keeps repeated calls from piling up entries; the keys are the
			// FolderType names that node ImageKey values use.
			this._imglstTreeIcons.Images.Clear();
			this._imglstTreeIcons.Images.Add(FolderType.DictationTray.ToString(), Accessor.GetImage("DM_TM_Icon_DictationTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DownloadTray.ToString(), Accessor.GetImage("DM_TM_Icon_DownloadTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderA.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderA_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderB.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderB_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderC.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderC_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderD.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderD_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderE.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderE_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderF.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderF_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderG.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderG_22"));
			this._imglstTreeIcons.Images.Add(FolderType.RecordingTray.ToString(), Accessor.GetImage("DM_TM_Icon_RecordingTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DictationOutBox.ToString(), Accessor.GetImage("DM_TM_Icon_OutboxFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DictationEmail.ToString(), Accessor.GetImage("DM_TM_Icon_E_mailFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DictationFTP.ToString(), Accessor.GetImage("DM_TM_Icon_FTPFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.SentItem.ToString(), Accessor.GetImage("DM_TM_Icon_SentItemsFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.Finished.ToString(), Accessor.GetImage("DM_TM_Icon_FinishiedFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.Backup.ToString(), Accessor.GetImage("DM_TM_Icon_BackupFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.RecycleBox.ToString(), Accessor.GetImage("DM_TM_Icon_RecicleBox_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DocumentTray.ToString(), Accessor.GetImage("DM_TM_Icon_DocumentTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.CustomFolder.ToString(), Accessor.GetImage("DM_TM_Icon_MyDocument_22"));
			//DSSServer
			this._imglstTreeIcons.Images.Add(FolderType.DictationTray.ToString(), Accessor.GetImage("DM_TM_Icon_DictationTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DownloadTray.ToString(), Accessor.GetImage("DM_TM_Icon_DownloadTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderA.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderA_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderB.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderB_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderC.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderC_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderD.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderD_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderE.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderE_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderF.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderF_22"));
			this._imglstTreeIcons.Images.Add(FolderType.FolderG.ToString(), Accessor.GetImage("DM_TM_Icon_CloseFolderG_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DictationInbox.ToString(), Accessor.GetImage("DM_TM_Icon_InboxFolder_16"));
			this._imglstTreeIcons.Images.Add(FolderType.DictationOutBox.ToString(), Accessor.GetImage("DM_TM_Icon_OutboxFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DictationEmail.ToString(), Accessor.GetImage("DM_TM_Icon_E_mailFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DictationFTP.ToString(), Accessor.GetImage("DM_TM_Icon_FTPFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.SentItem.ToString(), Accessor.GetImage("DM_TM_Icon_SentItemsFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.Finished.ToString(), Accessor.GetImage("DM_TM_Icon_FinishiedFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.Backup.ToString(), Accessor.GetImage("DM_TM_Icon_BackupFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.RecycleBox.ToString(), Accessor.GetImage("DM_TM_Icon_RecicleBox_22"));
			this._imglstTreeIcons.Images.Add(FolderType.TranscriptionistTray.ToString(), Accessor.GetImage("DM_TM_Icon_TranscriptionistTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DocumentTray.ToString(), Accessor.GetImage("DM_TM_Icon_DocumentTray_22"));
			this._imglstTreeIcons.Images.Add(FolderType.CustomFolder.ToString(), Accessor.GetImage("DM_TM_Icon_MyDocument_22"));
			// Arbitration
			this._imglstTreeIcons.Images.Add(FolderType.DocumentOutBox.ToString(), Accessor.GetImage("DM_TM_Icon_OutboxFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DocumentEMail.ToString(), Accessor.GetImage("DM_TM_Icon_E_mailFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.DocumentFTP.ToString(), Accessor.GetImage("DM_TM_Icon_FTPFolder_22"));
			this._imglstTreeIcons.Images.Add(FolderType.SentItem.ToString(), Accessor.GetImage("DM_TM_Icon_SentItemsFolder_22"));
			// カスタムフォルダアイコン
			this._imglstTreeIcons.Images.Add(cCUSTOMFOLDERSTRING, Accessor.GetImage("DM_TM_Icon_CloseCustomFolder_22"));
		}

		/// <summary>
		/// 選択フォルダ取得
		/// </summary>
		/// <returns></returns>
		private string GetSelectedFolder()
		{
			return "";
		}

		/// <summary>
		/// フォルダを指定
		/// </summary>
		private void SelectFolder()
		{
			// Returns while no nodes exist, e.g. when SelectedFolderType is set before
			// ConstructFolderTree.
			if (this.trvFolder.Nodes.Count == 0)
			{
				Log.Output(Log.LogType.Info, "DSSFolderSelectDialog", "DSSFolderSelectDialog", "Folderが存在しない");
				return;
			}
			if (this._enumSelectedFolderType == null)
			{
				return;
			}
			// Turns the stored type string into a folder from the current list; an unknown type
			// leaves the selection unchanged.
			FolderReference selectFolder = OptionDialog.OptionBaseForm.GetFolder(folders, this._enumSelectedFolderType);
			if (selectFolder == null)
			{
				return;
			}
			// The walk follows only visible nodes, so nested folders are reached only after
			// ExpandAll; the first match becomes the selection.
			for (TreeNode node = this.trvFolder.Nodes[0]; node != null; node = node.NextVisibleNode)
			{
				FolderReference folder = node.Tag as FolderReference;
				if (folder != null)
				{
					if (DSSTreeView.IsSameFolder(folder, selectFolder))
					{
						this.trvFolder.SelectedNode = node;
						return;
					}
				}
			}
		}
		/// <summary>
		/// 利用可能フォルダ判定
		/// </summary>
		/// <param name="folder">対象フォルダ</param>
		/// <returns>true:利用可能/false:利用不可能フォルダ</returns>
		private bool IsAvailableFolder(FolderType folder)
		{
			#region 動作設定
			// Whitelists folder types per calling screen; Download and Routing also allow Backup,
			// the other three do not, and any other type or setting returns false.
			switch (this.settingType)
			{
				case CalledSettingType.Download:	//DownloadTray
					switch (folder)
					{
						case FolderType.DictationTray:
						case FolderType.DownloadTray:
						case FolderType.FolderA:
						case FolderType.FolderB:
						case FolderType.FolderC:
						case FolderType.FolderD:
						case FolderType.FolderE:
						case FolderType.FolderF:
						case FolderType.FolderG:
						case FolderType.DocumentTray:
						case FolderType.CustomFolder:
						case FolderType.Backup:
							return true;
						default:
							break;
					}
					break;
				case CalledSettingType.DirectRecording:	//DirectRecording
					switch (folder)
					{
						case FolderType.DictationTray:
						case FolderType.DownloadTray:
						case FolderType.FolderA:
						case FolderType.FolderB:
						case FolderType.FolderC:
						case FolderType.FolderD:
						case FolderType.FolderE:
						case FolderType.FolderF:
						case FolderType.FolderG:
						case FolderType.DocumentTray:
						case FolderType.CustomFolder:
							return true;
						default:
							break;
					}
					break;
				case CalledSettingType.AutoClassification:	//AutoClassification
					switch (folder)
					{
						case FolderType.DictationTray:
						case FolderType.DownloadTray:
						case FolderType.FolderA:
						case FolderType.FolderB:
						case FolderType.FolderC:
						case FolderType.FolderD:
						case FolderType.FolderE:
						case FolderType.FolderF:
						case FolderType.FolderG:
						case FolderType.DocumentTray:
						case FolderType.CustomFolder:
							return true;
						default:
							break;
					}
					break;
				case CalledSettingType.AutoCollection:	//AutoCollection
					switch (folder)
					{
						case FolderType.DictationTray:
						case FolderType.DownloadTray:
						case FolderType.FolderA:
						case FolderType.FolderB:
						case FolderType.FolderC:
						case FolderType.FolderD:
						case FolderType.FolderE:
						case FolderType.FolderF:
						case FolderType.FolderG:
						case FolderType.DocumentTray:
						case FolderType.CustomFolder:
							return true;
						default:
							break;
					}
					break;
				case CalledSettingType.Routing:	//Routing
					switch (folder)
					{
						case FolderType.DictationTray:
						case FolderType.DownloadTray:
						case FolderType.FolderA:
						case FolderType.FolderB:
						case FolderType.FolderC:
						case FolderType.FolderD:
						case FolderType.FolderE:
						case FolderType.FolderF:
						case FolderType.FolderG:
						case FolderType.DocumentTray:
						case FolderType.Backup:
						case FolderType.CustomFolder:
							return true;
						default:
							break;
					}
					break;
			}
			#endregion
			return false;
		}
		/// <summary>
		/// フォルダノードを追加
		/// </summary>
		/// <param name="nodes">追加場所のTreeNodeCollection</param>
		/// <param name="folder">追加するフォルダ情報のFolderReference</param>
		private void AddNode(TreeNodeCollection nodes, FolderReference folder)
		{
			//使用可能フラグ
			if (!folder.Enabled.Enabled)
			{
				// A skipped folder's subfolders are skipped too, since recursion only starts from
				// nodes that are added.
				return;
			}
			//WebDavサーバ名一時フォルダは非表示
			if (folder.TargetName == null)
			{
				return;
			}

			// 利用可能フォルダ判定
			if (!this.IsAvailableFolder(folder.FolderType))
			{
				return;
			}

			DSSTreeNode newNode = new DSSTreeNode();
			// DocumentTray and CustomFolder get a key per folder, e.g. "CustomFolder_12", so each
			// instance keeps its own network or local icon; other types share one key per type,
			// added once, so the first folder of a type sets the icon for all of that type.
			string imageAdded = string.Empty;
			switch (folder.FolderType)
			{
				case FolderType.DocumentTray:
				case FolderType.CustomFolder:
					imageAdded = folder.FolderType.ToString() + "_" + folder.FolderID.ToString();
					this.trvFolder.ImageList.Images.Add(imageAdded, this.folderIcon.GetFolderImage(folder.FolderType, (folder.IsNetworkFolder == false)));
					newNode.ImageKey = imageAdded;
					break;
				default:
					if (!this.trvFolder.ImageList.Images.ContainsKey(folder.FolderType.ToString()))
					{
						this.trvFolder.ImageList.Images.Add(folder.FolderType.ToString(), this.folderIcon.GetFolderImage(folder.FolderType, (folder.IsNetworkFolder == false)));
					}
					newNode.ImageKey = folder.FolderType.ToString();
					break;
			}
			// The same icon is used when the node is selected, so it does not change on selection.
			newNode.SelectedImageKey = newNode.ImageKey;
			newNode.Text = folder.TargetName.NameIs;

			// Tag is what the Selected* properties, SelectFolder and the checks read; TreeFolder
			// carries the same reference for the DSSTreeNode type.
			newNode.Tag = folder;
			//DSSTreeNodeのためのプロパティ
			newNode.TreeFolder = folder;

			// A null collection means a top-level node, which is how ConstructFolderTree calls
			// this method.
			if (nodes == null)
			{
				this.trvFolder.Nodes.Add(newNode);
			}
			else
			{
				nodes.Add(newNode);
			}
			if (folder.SubFolders == null)
			{
				return;
			}
			// Depth-first recursion adds each child under the new node, with the same filters
			// applied at every level.
			foreach (FolderReference childFolder in folder.SubFolders)
			{
				AddNode(newNode.Nodes, childFolder);
			}
		}

		/// <summary>
		/// フォルダツリーを構築
		/// </summary>
		/// <param name="aryFolderList">フォルダリスト配列</param>
		public void ConstructFolderTree(ArrayList aryFolderList)
		{
			// Nothing is built when there is no list, and no preselection takes place.
			if (this.folders == null || this.folders.Count == 0)
			{
				return;
			}
			foreach (FolderReference foldersfolder in this.folders)
			{
				this.AddNode(null, foldersfolder);
			}
			// The tree is expanded before the preset folder is selected, so the walk over the
			// visible nodes reaches nested folders too.
			this.trvFolder.ExpandAll();
			// Selects the folder stored through SelectedFolderType, if one was set.
			SelectFolder();
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns>false:空/true:セット済</returns>
		protected override bool CheckForLack()
		{
			// Must run before CheckValue, which reads the selected node without a null check.
			if (this.trvFolder.SelectedNode == null)
			{
				System.Windows.Forms.MessageBox.Show(Glossary.GetString(2506), Glossary.GetString(2507), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 値チェック
		/// </summary>
		/// <returns>false:NG/true:OK</returns>
		protected override bool CheckValue()
		{
			// DictationTray and DownloadTray can be shown by IsAvailableFolder, but they are
			// rejected here, so they serve only as parents in the tree and cannot be the answer.
			FolderReference tmp = this.trvFolder.SelectedNode.Tag as FolderReference;
			if (tmp == null)
			{
				System.Windows.Forms.MessageBox.Show(Glossary.GetString(2506), Glossary.GetString(2507), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			else if (tmp.FolderType == FolderType.DownloadTray)
			{
				//ダウンロードトレイは割当不可
				System.Windows.Forms.MessageBox.Show(Glossary.GetString(2506), Glossary.GetString(2507), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			else if (tmp.FolderType == FolderType.DictationTray)
			{
				System.Windows.Forms.MessageBox.Show(Glossary.GetString(2506), Glossary.GetString(2507), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			// Only a FolderReference of any other shown type is accepted.
			return true;
		}

		/// <summary>
		/// OKボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			//チェック呼び出し
			if (!CheckForLack())
			{
				// Resetting to None cancels the OK result set on the button, so the form stays
				// open for another choice.
				Log.Output(Log.LogType.Info, "DSSFolderSelectDialog", "btnOK_Click", "未入力");
				//ダイアログリザルト設定
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
			if (!CheckValue())
			{
				Log.Output(Log.LogType.Info, "DSSFolderSelectDialog", "btnOK_Click", "不正入力");
				//ダイアログリザルト設定
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
		}

		/// <summary>
		/// リソース解放
		/// </summary>
		/// <param name="disposing">解放条件</param>
		protected override void Dispose(bool disposing)
		{
			// Only a dispose called from code releases the designer's components; a finalizer call
			// goes straight to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			#region 変数宣言初期化
			//フォルダ選択ツリービュー
			this.trvFolder = new System.Windows.Forms.TreeView();
			//OKボタン
			this.btnOK = new System.Windows.Forms.Button();
			//キャンセルボタン
			this.btnCancel = new System.Windows.Forms.Button();
			#endregion
			#region コントロール配置
			this.SuspendLayout();
			//
			// フォルダ選択ツリービュー
			//
			this.trvFolder.Location = new System.Drawing.Point(8, 8);
			this.trvFolder.Name = "trvFolder";
			this.trvFolder.ShowNodeToolTips = true;
			this.trvFolder.Size = new System.Drawing.Size(176, 248);
			this.trvFolder.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(192, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.UseVisualStyleBackColor = true;

			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.trvFolder);
			this.Name = "DSSFolderSelectDialog";
			this.ResumeLayout(false);
			#endregion
		}
		#endregion
		#endregion
	}
}
