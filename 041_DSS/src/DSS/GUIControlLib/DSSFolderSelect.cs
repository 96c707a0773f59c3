/*
 * Shows a modal dialog with a filtered copy of a folder tree and returns the folder the user
 * picks. The caller sets Command, and CallFolder if needed, before assigning Nodes. The Nodes
 * setter copies the supplied tree through CopyNodes, which keeps only the folder types allowed for
 * that command. It then removes second-level "Forwarded" entries, expands the tree and preselects
 * a default node. OKButton_Click rejects inbox, outbox, trash and the calling folder; otherwise it
 * stores the choice for SelectedFolder and closes with OK. The tree follows FileOperation folder
 * events from construction until Dispose unhooks them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using OptionManagement;
using ModuleType = OptionManagement.ModuleType;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Summary description for DSSFolderSelect.
	/// </summary>
	public class DSSFolderSelect : System.Windows.Forms.Form
	{
		///<summary>Callする時のコマンド</summary>
		///<remarks>以下の定数が代入される</remarks>
		public enum CallCommand
		{
			Copy = 0,		//Copyする時
			Move = 1,		//Moveする時
			DirectRecEndFileDialog = 2, //DirectRec終了画面から呼ばれた時
			/// <summary>
			/// AudioCapture has no comment of its own; its filter in CopyNodes admits exactly the
			/// same folder types as Copy.
			/// </summary>
			AudioCapture = 3
		}
		///<summary>Callする時のコマンド</summary>
		private CallCommand command = CallCommand.Move;

		///<summary>ツリービュー</summary>
		private DSSTreeView folderDSSTreeView;
		///<summary>FileOperationのインスタンス</summary>
		private FileOperation fileOperation;
		///<summary>選択しているフォルダ</summary>
		private FolderReference selectFolder = null;
		///<summary>呼び出したフォルダ</summary>
		private FolderReference callFolder = null;
		///<summary>削除するフォルダ</summary>
		private List<FolderReference> deleteFolders = new List<FolderReference>();
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// インポート先のフォルダパスを取得する
		/// </summary>
		///<returns>フォルダ名</returns>	
		/// <remarks>ImportSelectDialog使用</remarks>	
		public string ImportDistinationPath
		{
			// Builds a relative path from the selected node by walking up its ancestors, stopping
			// at the root or at an inbox or outbox ancestor, which is left out. Returns an empty
			// string when nothing is selected.
			get
			{
				DSSTreeNode selectNode = folderDSSTreeView.SelectedNode as DSSTreeNode;

				if( selectNode == null )
				{
					return "";
				}

				DSSTreeNode tempNode;
				tempNode = selectNode;

				string dir = "";
				// 親フォルダ名を取得する
				while( true )
				{
					// The "as" cast means a parent that is not a DSSTreeNode also ends the walk,
					// the same as reaching the root.
					tempNode = tempNode.Parent as DSSTreeNode;
					if( tempNode == null || tempNode.TreeFolder.FolderType == FolderType.DictationInbox
						|| tempNode.TreeFolder.FolderType == FolderType.DictationOutBox )
					{
						break;
					}
					// ディレクトリ名を付け足す
					dir += tempNode.TreeFolder.TargetName.NameIs + @"\";
				}

				// pathを入力する
				string input_path = "";
				string[] buf = dir.Split('\\');
				for( int i=buf.Length-1; i>=0; i-- )
				{
					if( buf[i] != "" )
					{
						input_path += buf[i] + @"\";
					}
				}

				// The selected node's own display Text is appended last with no trailing
				// separator, unlike ancestors, which use TargetName.NameIs.
				input_path += folderDSSTreeView.SelectedNode.Text;

				return input_path;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DSSFolderSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// FileOperationのインスタンス取得
			fileOperation = AppCoreModule.GetFileOperation();
			
			// 名称変更
			this.Text = Glossary.GetStringTrimAccesskey( 1073 ); // フォルダの指定
			// Button captions are looked up by numeric id from Glossary.
			OKButton.Text = Glossary.GetString( 1110 );			// 続ける
			cancelButton.Text = Glossary.GetString( 1014 );		// キャンセル

			// The tree uses its own TreeImageList for node icons.
			folderDSSTreeView.ImageList = folderDSSTreeView.TreeImageList;

			// クリックイベントの追加
			folderDSSTreeView.Click += (sender, e) => folderDSSTreeView.SelectedNode = folderDSSTreeView.MouseSelectedNode;

			//fileOperationが存在しない場合はイベントハンドラの生成は不要
			if (fileOperation != null)
			{
				//fileOperationにイベントハンドラを追加
				fileOperation.PCFolderAdded += new FolderStatusChangedEventHandler(folderDSSTreeView.DSSTreeView_FolderAdded);
				fileOperation.PCFolderChanged += new FolderStatusChangedEventHandler(folderDSSTreeView.DSSTreeView_FolderModify);
				fileOperation.PCFolderDeleted += new FolderStatusChangedEventHandler(folderDSSTreeView.DSSTreeView_FolderDelete);
			}
		}

		/// <summary>
		/// set Calling FolderReference
		/// </summary>
		public FolderReference CallFolder
		{
			// Read only by OKButton_Click, which refuses this folder; it must be set before the
			// user presses OK to take effect.
			set
			{
				callFolder = value;
			}
		}

		/// <summary>
		/// set CallCommand
		/// </summary>
		public CallCommand Command
		{
			set
			{
				// Must be set before Nodes, because CopyNodes reads it to choose the folder-type
				// filter; it defaults to Move.
				this.command = value;
			}
		}

		/// <summary>
		/// フォルダリファレンスプロパティ
		/// </summary>
		/// <returns>選択フォルダ</returns>		
		public FolderReference SelectedFolder
		{
			get

			{
				return selectFolder;	
			}
			// The setter does not change selectFolder; it only moves the tree selection to the
			// matching node. Null is ignored, and if no node matches the selection stays as it
			// was.
			set
			{
				if( value == null )
				{
					return;
				}

				foreach( DSSTreeNode node in folderDSSTreeView.Nodes )
				{
					SeekNode( node, value );
				}
			}
		}

		/// <summary>
		/// 特定のフォルダのノード検索
		/// </summary>
		/// <param name="node">ノード</param>
		/// <param name="folder">フォルダリファレンス</param>
		/// <remarks>再帰呼び出しする</remarks>
		private void SeekNode( DSSTreeNode node, FolderReference folder )
		{
			if( node == null )
			{
				return;
			}

			// A match selects the node and stops descending that branch, but the callers' loops
			// keep visiting siblings, so if several nodes match, the last one visited stays
			// selected.
			if( DSSTreeView.IsSameFolder( node.TreeFolder, folder ) == true )
			{
				folderDSSTreeView.SelectedNode = node;
				return;
			}

			foreach( DSSTreeNode tmp in node.Nodes )
			{
				SeekNode( tmp, folder );
			}

		}

		/// <summary>
		/// 選択フォルダ(テキスト)プロパティ
		/// </summary>
		/// <returns>選択フォルダ</returns>		
		public string SelectedItem
		{
			get
			{
				// Returns the live selection's display text, or null when nothing is selected.
				if( folderDSSTreeView.SelectedNode == null )
				{
					return null;
				}
				return folderDSSTreeView.SelectedNode.Text;
			}
		}

		/// <summary>
		/// フォルダプロパティ
		/// </summary>
		/// <returns>選択フォルダ</returns>		
		public FolderReference Folder
		{
			get 
			{ 
				// Reads the live tree selection, unlike SelectedFolder, which holds only the
				// folder stored by the OK handler.
				DSSTreeNode node = folderDSSTreeView.SelectedNode as DSSTreeNode;
				if( node != null )
				{
					return node.TreeFolder;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// ノードプロパティ
		/// </summary>
		/// <remarks>選択範囲に含まれるフォルダのツリーを作成する</remarks>
		public TreeNodeCollection Nodes
		{
			set
			{
				// Copies are added to whatever nodes the tree already holds.
				CopyNodes( value, folderDSSTreeView.Nodes );
				for( int i=0; i<folderDSSTreeView.Nodes.Count; i++ )
				{
					for( int j=0; j<folderDSSTreeView.Nodes[i].Nodes.Count; j++ )
					{
						// Only children of top-level nodes are checked. After Remove, later
						// siblings shift down one index, so j-- makes the loop recheck the same
						// index. Example: children [A, Forwarded, B]: at j=1 Forwarded is removed,
						// j drops to 0, and the increment brings it back to 1, which is now B.
						if( folderDSSTreeView.Nodes[i].Nodes[j].Text == "Forwarded" )
						{
							// 転送表示は無条件で不要なので削除する
							folderDSSTreeView.Nodes[i].Nodes[j].Remove();
							j--;
						}
					}
				}

				// Expanding happens before InitSelect so the preselected deep node is visible.
				folderDSSTreeView.ExpandAll();
				//選択位置の初期化
				InitSelect();
			}
		}

		/// <summary>
		/// ツリーの作成
		/// </summary>
		/// <param name="fromNodes">コピー元のノード</param>
		/// <param name="toNodes">コピー先のノード</param>
		/// <remarks>再帰モジュールです</remarks>
		private void CopyNodes( TreeNodeCollection fromNodes, TreeNodeCollection toNodes )
		{
			DSSTreeNode newSubNode;
			for( int i=0; i<fromNodes.Count; i++ )
			{
				// Each copy takes Text, TreeFolder and TreeDevice from its source node; children
				// are added only through the recursive calls below.
				newSubNode = new DSSTreeNode();
				newSubNode.Text = ((DSSTreeNode)fromNodes[i]).Text;
				newSubNode.TreeFolder = ((DSSTreeNode)fromNodes[i]).TreeFolder;
				newSubNode.TreeDevice = ((DSSTreeNode)fromNodes[i]).TreeDevice;
				newSubNode.Nodes.Clear();
				// フォルダのタイプによってノードを追加する
				switch (this.command)
				{
					case CallCommand.Copy :
						if ( newSubNode.TreeFolder.FolderType == FolderType.DictationInbox				//ユーザー受信箱
						  || newSubNode.TreeFolder.FolderType == FolderType.DictationOutBox				//ユーザー送信箱
						  || newSubNode.TreeFolder.FolderType == FolderType.UserOfficialCategory	//ユーザー登録フォルダ
						  || newSubNode.TreeFolder.FolderType == FolderType.SentItems			//送信済み
						  || newSubNode.TreeFolder.FolderType == FolderType.DeleteItems			//削除済み
						  || newSubNode.TreeFolder.FolderType == FolderType.DraftItems			//下書き
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFax	//同報用ﾌｧｸｽ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendVoice	//同報用ﾎﾞｲｽ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendEmail	//同報用ｴﾒｰﾙ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFile	//同報用ｼﾞｮﾌﾞ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.GeneralLinkFolder	//選択ﾌｧｲﾙ
						  )
						{
							toNodes.Add( newSubNode );

							if( fromNodes[i].Nodes.Count >= 1 )
							{
								CopyNodes( fromNodes[i].Nodes, newSubNode.Nodes );
							}
						}
						break;
					case CallCommand.Move :
						if ( newSubNode.TreeFolder.FolderType == FolderType.DictationInbox					//ユーザー受信箱
						  || newSubNode.TreeFolder.FolderType == FolderType.DictationOutBox					//ユーザー送信箱
						  || newSubNode.TreeFolder.FolderType == FolderType.UserOfficialCategory	//ユーザー登録フォルダ
						  || newSubNode.TreeFolder.FolderType == FolderType.SentItems				//送信済み
						  || newSubNode.TreeFolder.FolderType == FolderType.DeleteItems				//削除済み
						  || newSubNode.TreeFolder.FolderType == FolderType.DraftItems				//下書き
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFax		//同報用ﾌｧｸｽ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendVoice		//同報用ﾎﾞｲｽ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendEmail		//同報用ｴﾒｰﾙ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFile		//同報用ｼﾞｮﾌﾞ管理表
						  || newSubNode.TreeFolder.FolderType == FolderType.GeneralLinkFolder		//選択ﾌｧｲﾙ
						  || newSubNode.TreeFolder.FolderType == FolderType.userOfficialCategoryFilter		//ユーザー登録フィルター
						  || newSubNode.TreeFolder.FolderType == FolderType.UserTrash				//ごみ箱
						  || newSubNode.TreeFolder.FolderType == FolderType.Filter					// Filter(親フォルダ)
						  || newSubNode.TreeFolder.FolderType == FolderType.FilterTrash				//Filter 削除済み
						  || newSubNode.TreeFolder.FolderType == FolderType.FilterSentItems			//Filter 送信済み
						  || newSubNode.TreeFolder.FolderType == FolderType.FilterWorking			//Filter 受信中
						  || newSubNode.TreeFolder.FolderType == FolderType.FilterInBox				//Filter ユーザー受信箱
						  )
						{
							toNodes.Add( newSubNode );

							if( fromNodes[i].Nodes.Count >= 1 )
							{
								CopyNodes( fromNodes[i].Nodes, newSubNode.Nodes );
							}
						}
						break;
					case CallCommand.DirectRecEndFileDialog :
						if( newSubNode.TreeFolder.FolderType == FolderType.DictationInbox				//ユーザー受信箱
							|| newSubNode.TreeFolder.FolderType == FolderType.DictationOutBox				//ユーザー送信箱
							|| newSubNode.TreeFolder.FolderType == FolderType.UserOfficialCategory	//ユーザー登録フォルダ
							|| newSubNode.TreeFolder.FolderType == FolderType.SentItems			//送信済み
							|| newSubNode.TreeFolder.FolderType == FolderType.DeleteItems			//削除済み
							|| newSubNode.TreeFolder.FolderType == FolderType.DraftItems			//下書き
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFax	//同報用ﾌｧｸｽ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendVoice	//同報用ﾎﾞｲｽ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendEmail	//同報用ｴﾒｰﾙ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.InBoxPrivate		//個人受信BOX
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFile	//同報用ｼﾞｮﾌﾞ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.GeneralLinkFolder	//選択ﾌｧｲﾙ
							)		
						{
							toNodes.Add( newSubNode );

							if( fromNodes[i].Nodes.Count >= 1 )
							{
								CopyNodes( fromNodes[i].Nodes, newSubNode.Nodes );
							}
						}
						break;
					case CallCommand.AudioCapture :
						if ( newSubNode.TreeFolder.FolderType == FolderType.DictationInbox				//ユーザー受信箱
							|| newSubNode.TreeFolder.FolderType == FolderType.DictationOutBox				//ユーザー送信箱
							|| newSubNode.TreeFolder.FolderType == FolderType.UserOfficialCategory	//ユーザー登録フォルダ
							|| newSubNode.TreeFolder.FolderType == FolderType.SentItems			//送信済み
							|| newSubNode.TreeFolder.FolderType == FolderType.DeleteItems			//削除済み
							|| newSubNode.TreeFolder.FolderType == FolderType.DraftItems			//下書き
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFax	//同報用ﾌｧｸｽ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendVoice	//同報用ﾎﾞｲｽ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendEmail	//同報用ｴﾒｰﾙ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.UserAdminSendFile	//同報用ｼﾞｮﾌﾞ管理表
							|| newSubNode.TreeFolder.FolderType == FolderType.GeneralLinkFolder	//選択ﾌｧｲﾙ
							)		
						{
							toNodes.Add( newSubNode );

							if( fromNodes[i].Nodes.Count >= 1 )
							{
								CopyNodes( fromNodes[i].Nodes, newSubNode.Nodes );
							}
						}
						break;
				}
			}
			// Runs once per recursion level, so a deep tree triggers several repaints.
			folderDSSTreeView.Invalidate();

		}
		
		/// <summary>
		/// InitSelect
		/// </summary>
		/// <remarks>
		/// 選択位置を初期化する
		/// </remarks>
		public void InitSelect()
		{
			// Selects the first child of the first child of the first root only when all three
			// levels exist; otherwise the current selection is left unchanged.
			if( folderDSSTreeView.Nodes.Count == 0 )
			{
				return;
			}
			if( folderDSSTreeView.Nodes[0].Nodes.Count == 0 )
			{
				return;
			}
			if( folderDSSTreeView.Nodes[0].Nodes[0].Nodes.Count == 0 )
			{
				return;
			}
			// MouseSelectedNode is set as well, so the Click handler, which copies
			// MouseSelectedNode into SelectedNode, agrees with this default.
			folderDSSTreeView.MouseSelectedNode
				= folderDSSTreeView.Nodes[0].Nodes[0].Nodes[0];

			folderDSSTreeView.SelectedNode = folderDSSTreeView.MouseSelectedNode;
		}

		/// <summary>
		/// OkButton_Click
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">EventArgs</param>
		/// <remarks>
		/// OKボタンがクリックされた時の処理
		/// </remarks>
		public void OKButton_Click(object sender, System.EventArgs e)
		{
			DSSTreeNode node = folderDSSTreeView.SelectedNode as DSSTreeNode;
			// With no selection an error box is shown and DialogResult stays unset, so the dialog
			// remains open.
			if( node == null )
			{
				string msg = Glossary.GetString( 2835 );
				string type = Glossary.GetString( 2804 );
				MessageBox.Show(msg, type, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Stored before validation, so a rejected choice still becomes what SelectedFolder
			// returns.
			selectFolder = node.TreeFolder;

			//受信箱＋送信箱＋ごみ箱＋呼び出し元フォルダは選択不可
			if( selectFolder.FolderType == FolderType.DictationInbox			//ユーザー受信箱
				|| selectFolder.FolderType == FolderType.DictationOutBox		//ユーザー送信箱
				|| selectFolder.FolderType == FolderType.UserTrash 	//ｺﾞﾐ箱
				|| selectFolder == callFolder )		
			{
				// The title text depends on whether the current module is FAX.
				ModuleType moduleType = UtilDataManager.GetInstance().ModuleType;
				string title = "";
				if( moduleType == ModuleType.FAX )
				{
					title = Glossary.GetString(1026);
				}
				else
				{
					title = Glossary.GetString(1158);
				}
				string msg = "";
				// A separate message distinguishes choosing the calling folder from choosing a
				// forbidden folder type.
				if( selectFolder == callFolder )
				{
					msg = Glossary.GetString(2940);
				}
				else
				{
					msg = Glossary.GetString(2825);
				}
				MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}


			// Setting DialogResult closes a form that was opened with ShowDialog and hands OK to
			// the caller.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// cancelButton_Click
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">EventArgs</param>
		/// <remarks>
		/// キャンセルボタンがクリックされた時の処理
		/// </remarks>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The handlers are unhooked only on explicit disposal. Removing a newly built delegate
			// works because delegates compare equal by target and method.
			if( disposing )
			{
				if (fileOperation != null)
				{
					fileOperation.PCFolderAdded -= new FolderStatusChangedEventHandler(folderDSSTreeView.DSSTreeView_FolderAdded);
					fileOperation.PCFolderChanged -= new FolderStatusChangedEventHandler(folderDSSTreeView.DSSTreeView_FolderModify);
					fileOperation.PCFolderDeleted -= new FolderStatusChangedEventHandler(folderDSSTreeView.DSSTreeView_FolderDelete);
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OKButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.folderDSSTreeView = new DSS.GUIControlLib.DSSTreeView();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(245, 37);
			this.OKButton.Margin = new System.Windows.Forms.Padding(2);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 1;
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(245, 64);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// folderDSSTreeView
			// 
			this.folderDSSTreeView.AllowDrop = true;
			this.folderDSSTreeView.DragNode = null;
			this.folderDSSTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.folderDSSTreeView.ImageIndex = 0;
			this.folderDSSTreeView.IsDeviceTree = false;
			this.folderDSSTreeView.LabelEdit = true;
			this.folderDSSTreeView.LastSelectedNode = DSS.FileOperationLib.FolderType.GeneralCategory;
			this.folderDSSTreeView.Location = new System.Drawing.Point(13, 18);
			this.folderDSSTreeView.Margin = new System.Windows.Forms.Padding(2);
			this.folderDSSTreeView.MouseSelectedNode = null;
			this.folderDSSTreeView.Name = "folderDSSTreeView";
			this.folderDSSTreeView.NodeFocused = false;
			this.folderDSSTreeView.RightClickedFolder = null;
			this.folderDSSTreeView.SelectedFolder = null;
			this.folderDSSTreeView.SelectedImageIndex = 0;
			this.folderDSSTreeView.Size = new System.Drawing.Size(210, 180);
			this.folderDSSTreeView.TabIndex = 0;
			// 
			// DSSFolderSelect
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(345, 214);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.folderDSSTreeView);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DSSFolderSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
