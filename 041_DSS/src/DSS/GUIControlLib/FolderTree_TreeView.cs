/*
 * Two pieces for a folder tree pane. FolderEventArgs bundles a folder reference, a device, a tree
 * node and a list-change flag that starts as true. TreeViewBase gets its tree only from the
 * virtual Tree property, which returns null here. A subclass that overrides Tree lets the folder
 * list, selection, focus flag and every folder or label event forward to that tree; with no tree,
 * the getters return null or false and the setters and event subscriptions do nothing. The
 * constructor fetches the file operation object and builds a TreeNodeSorter for subclasses, and
 * the write-only AfterSelectEvent and DragDropEvent only store handlers in protected fields.
 */
using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ツリービュー情報をやり取りする為のクラスです
	/// </summary>
	public class FolderEventArgs : EventArgs
	{
		/// <summary>
		/// 元となるフォルダオブジェクト
		/// </summary>
		private DSS.FolderLib.FolderReference folder = null;

		/// <summary>
		/// フォルダ参照オブジェクト
		/// </summary>
		public DSS.FolderLib.FolderReference Folder
		{
			set
			{
				folder = value;
			}
			get
			{
				return folder;
			}
		}

		/// <summary>
		/// 元となるデバイスオブジェクト
		/// </summary>
		private DSS.DeviceOperation.Device device = null;

		/// <summary>
		/// 元となるデバイスオブジェクト
		/// </summary>
		public DSS.DeviceOperation.Device DeviceObj
		{
			set
			{
				device = value;
			}
			get
			{
				return device;
			}
		}

		/// <summary>
		/// 元となるツリービューノード
		/// </summary>
		private DSSTreeNode node;

		/// <summary>
		/// 元となるツリービューノード
		/// </summary>
		public DSSTreeNode Node
		{
			set
			{
				node = value;
			}
			get
			{
				return node;
			}
		}

        /// <summary>
        /// リスト表示フラグ
        /// </summary>
        public bool ListChange
        {
            get { return listChange; }
            set { listChange = value; }
        }
        /// <summary>
        /// Starts true, so a receiver sees a list change requested unless the sender clears it.
        /// </summary>
        private bool listChange = true;
	}


	public class TreeViewBase : PaneBase
	{

		public delegate void EventDeviceFunction(DSS.DeviceOperation.Device device);

		public delegate void EventDictationFunction();

		//ファイルの移動・削除の処理すべてに責任があるクラス
		protected DSS.FileOperationLib.FileOperation fileOperation;

        /// <summary>
        /// Created in the constructor for subclasses; it orders device nodes and folder nodes as
        /// TreeNodeSorter.Compare describes.
        /// </summary>
        protected TreeNodeSorter nodeSorter;

        protected System.Windows.Forms.TreeViewEventHandler _AfterSelectEvent;
        protected System.Windows.Forms.DragEventHandler _dragDropEvent;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Write-only; the handler is only stored, and subclasses decide when to attach it to their
		/// tree.
		/// </summary>
		public System.Windows.Forms.TreeViewEventHandler AfterSelectEvent
		{
			set
			{
				_AfterSelectEvent = value;
			}
		}

		public System.Windows.Forms.DragEventHandler DragDropEvent
		{
			set
			{
				_dragDropEvent = value;
			}
		}

		public TreeViewBase()
		{
			// デザイナ サポートに必要です。
			InitializeComponent();
		
			// Fetched once at construction and held for the pane's lifetime; it is not refreshed
			// later.
			fileOperation = AppCoreModule.GetFileOperation();

            nodeSorter = new TreeNodeSorter();

            this.Enter += new EventHandler(TreeViewBase_Enter);
		}

        void TreeViewBase_Enter(object sender, EventArgs e)
        {
            DSSTreeView dssTreeView = this.Tree;
        }

		/// <summary>
		/// Every forwarding member of this class calls this getter on each use, so an override must
		/// return the same live tree each time; the base null turns those members into no-ops.
		/// </summary>
		public virtual DSSTreeView Tree
		{
			get
			{
				return null;
			}
		}

		public System.Collections.Generic.List<DSS.FolderLib.FolderReference> NodeFolders
		{
			get
			{
                if (this.Tree == null)
                {
                    return null;
                }
                return this.Tree.NodeFolders;
			}
		}

		/// <summary>
		/// 現在選択しているフォルダへのアクセッサ
		/// </summary>
		public DSS.FolderLib.FolderReference SelectedFolder
		{
			get
			{
                if (this.Tree == null)
                {
                    return null;
                }
                return this.Tree.SelectedFolder;
			}

			set
			{
                DSSTreeView dssTreeView = this.Tree;
                if (dssTreeView == null)
                {
                    return;
                }
                // Looks the folder up by its type and ID, starting from the root nodes; if no node
                // matches, the current selection is kept unchanged.
                DSSTreeNode tNode = dssTreeView.FindNode(dssTreeView.Nodes, value.FolderType, value.FolderID, null, true, false);
                if (tNode != null)
                {
                    dssTreeView.SelectedNode = tNode;
                }
			}
		}

		/// <summary>
		/// フォルダを追加したときのイベント
		/// </summary>
		public event DSSTreeView.AddFolderEventHandler AddFolderEvent
		{
            add 
            {
                // With no tree at subscription time the handler is dropped, and it is not attached
                // later when a tree appears; the same holds for every event below.
                if (this.Tree == null)
                {
                    return;
                }
                this.Tree.AddFolderEvent += value;
            }
            remove
            {
                // Removal goes to whatever tree Tree returns now, so it only detaches a handler
                // that was added to that same tree.
                if (this.Tree == null)
                {
                    return;
                }
                this.Tree.AddFolderEvent -= value;
            }
		}
		/// <summary>
		/// ノードを編集したときのイベント
		/// </summary>
		public event DSSTreeView.ModifyFolderEventHandler ModifyFolderEvent
		{
            add
            {
                if (this.Tree == null)
                {
                    return;
                }
                this.Tree.ModifyFolderEvent += value;
            }
            remove
            {
                if (this.Tree == null)
                {
                    return;
                }
                this.Tree.ModifyFolderEvent -= value;
            }
		}

		public event DSSTreeView.DeleteFolderEventHandler DeleteFolderEvent
		{
            add
            {
                if (this.Tree == null)
                {
                    return;
                }
                this.Tree.DeleteFolderEvent += value;
            }
            remove
            {
                if (this.Tree == null)
                {
                    return;
                }
                this.Tree.DeleteFolderEvent -= value;
            }
		}

		/// <summary>
		/// ラベルが編集される前に発生します。
		/// </summary>
		public event NodeLabelEditEventHandler BeforeLabelEdit
		{
			add
			{
				if (this.Tree == null)
				{
					return ;
				}
				this.Tree.BeforeLabelEdit += value;
			}
			remove
			{
				if (this.Tree == null)
				{
					return ;
				}
				this.Tree.BeforeLabelEdit -= value;
			}
		}

		/// <summary>
		/// ラベルが編集された後に発生します。
		/// </summary>
		public event NodeLabelEditEventHandler AfterLabelEdit
		{
			add
			{
				if (this.Tree == null)
				{
					return ;
				}
				this.Tree.AfterLabelEdit += value;
			}
			remove
			{
				if (this.Tree == null)
				{
					return ;
				}
				this.Tree.AfterLabelEdit -= value;
			}
		}

		/// <summary>
		/// 中止イベント
		/// </summary>
		public event EventOperation.IntroScanStopEvent IntroScanStop
		{
			add
			{
				if (this.Tree == null)
				{
					return ;
				}
				this.Tree.IntroScanStop += value;
			}
			remove
			{
				if (this.Tree == null)
				{
					return ;
				}
				this.Tree.IntroScanStop -= value;
			}
		
		}

		/// <summary>
		/// フォーカスの有無のアクセッサ
		/// </summary>
		public bool NodeFocused
		{
			get
			{
				// No tree means no focused node, so false is reported.
				if (this.Tree == null)
				{
					return false;
				}
				return this.Tree.NodeFocused;
			}

			set
			{
				if (this.Tree == null)
				{
					return ;
				}
				this.Tree.NodeFocused = value;
			}
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose; the base class is
			// disposed in both cases.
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
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

	}
}
