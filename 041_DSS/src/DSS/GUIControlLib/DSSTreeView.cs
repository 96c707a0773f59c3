/*
 * Owner-drawn Windows Forms tree of dictation folders and devices, where each node is a
 * DSSTreeNode that carries a FolderReference and, for device nodes, a Device. Folder and device
 * change events enter through the DSSTreeView_Folder* and DSSTreeView_Device* handlers, which
 * route into AddFolder, ModifyFolder and DeleteFolder; those find nodes with the FindNode
 * overloads, add, update or remove them, and raise AddFolderEvent, ModifyFolderEvent and
 * DeleteFolderEvent for listeners. DSSTreeView_DrawNode paints every node itself, picking icons by
 * string key from the one ImageList built in InitImageList and drawing background, name, item
 * count and overlay icons. The recording tray and dictation outbox folders are also kept in two
 * detached nodes, so lookups still succeed when those folders have no node in the tree. Collapsed
 * nodes show an aggregate finished count, which the collapse, expand and ancestor-update paths
 * keep consistent with one another.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DSS.FileOperationLib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.UtilityLib;
using DSS;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using System.Runtime.InteropServices;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ファイルブラウザ上でのフォルダ表示に使用する
	/// DSSTreeView の概要の説明です
	/// </summary>
	public class DSSTreeView : TreeView
	{
		/// <summary>
		/// P/Invoke declaration of the Win32 PostMessage; the message and both parameters are
		/// marshalled as 32-bit unsigned values.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		public static extern Int32 PostMessage(
						[System.Runtime.InteropServices.In] IntPtr hWnd
						, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint Msg
						, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint wParam
						, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint lParam
		);
		/// <summary>
		/// Background style picked by the state-based DrawBackColor and acted on by the DrawType
		/// overload; DragAndSelect has no branch of its own there, so a selected node that is not
		/// the dragged one gets only the plain window-colour fill while a drag is in progress.
		/// </summary>
		protected enum DrawType
		{
			Unknown,
			SelectAndFocus,
			SelectAndNotFocus,
			DragAndSelect,
			DragNode,
		};

		private const int WM_USER = 1024;			// ユーザ定義メッセージの先頭値
		/// <summary>
		/// Exposed unchanged through EMailMessage and FTPMessage so that other code can use the
		/// same message identifiers.
		/// </summary>
		private const int WM_EMAIL = 25600;	// ユーザ定義メッセージ識別子
		private const int WM_FTP = 25601;	// ユーザ定義メッセージ識別子
		
		/// <summary>
		/// Read and written only through LastSelectedNode; starts as FolderType.Unknown.
		/// </summary>
		FolderType lastSelectedNodeID;
		/// <summary>
		/// Raised by OnAddFolder. This happens from AddNode through NotifyAddNode, and also from
		/// AddFolder for a disabled folder, in which case the node in the arguments is null.
		/// </summary>
		public event AddFolderEventHandler AddFolderEvent;

		public event ModifyFolderEventHandler ModifyFolderEvent;

		public event DeleteFolderEventHandler DeleteFolderEvent;
		/// <summary>
		/// Called by AddNode(TreeNodeCollection, ...) with each new node and false, so the owner
		/// can attach a context menu.
		/// </summary>
		public delegate void SetContextMenuMethod( DSSTreeNode node, bool check);
		public delegate List<DictationReference> SelectedDictationFunction();
		public delegate void AddFolderEventHandler(object sender, FolderEventArgs e);

		public delegate void ModifyFolderEventHandler(object sender, FolderEventArgs e);

		public delegate void DeleteFolderEventHandler(object sender, FolderEventArgs e);
		public delegate void AddNodeEvent(string strNodeName);
        public event folderAddEvent FolderAddEvent;					
        public delegate void folderAddEvent();						
        public event deviceFolderChangeEvent DeviceFolderChangeEvent;
        public delegate void deviceFolderChangeEvent();
		public event uploadDropEvent UploadDropEvent;
		public delegate void uploadDropEvent(Device device, FolderReference folder);
		public event DSS.GUIControlLib.EventOperation.IntroScanStopEvent IntroScanStop;

		/// <summary>
		/// Set through SetContextMenu; when it is null, AddNode skips the context-menu step.
		/// </summary>
		private SetContextMenuMethod setContextMenu;
		protected FileOperation fileOperation;
		/// <summary>
		/// Node under the pointer at the last mouse-down, not necessarily the TreeView's
		/// SelectedNode; RenameFolder and DSSTreeView_BeginLabelEdit act on this node.
		/// </summary>
		private TreeNode	selectedNode;
		/// <summary>
		/// Copied into IsDeviceFolder of nodes made by AddNode, so it must be set before nodes are
		/// added for it to take effect.
		/// </summary>
		private bool		deviceTree;

		/// <summary>
		/// Single image list shared by all icon lookups; InitImageList fills it and assigns it to
		/// ImageList, and the draw code always looks images up by key.
		/// </summary>
		protected ImageList treeImageList;

		/// <summary>
		/// ノードにフォーカスがあるか?
		/// ドラッグ＆ドロップ完了後、treeViewからフォーカスが外れた時に
		/// もとのツリービューのノードの色を変えるために用いる
		/// </summary>
		protected bool nodeFocused;

		/// <summary>
		/// ドラッグ＆ドロップのノートを示す
		/// </summary>
		protected DSSTreeNode dragNode;

		/// <summary>
		/// ドラッグ＆ドロップの直前のノードを示す
		/// </summary>
		private DSSTreeNode dragPreviousNode;

		/// <summary>
		/// Set on every mouse-down over a DSSTreeNode, whichever button was pressed.
		/// </summary>
		private FolderReference rightButtonClickedFolder;

		/// <summary>
		/// Detached node that is never added to Nodes; ModifyFolder and AddFolder store the latest
		/// RecordingTray folder here, and both GetFolder overloads and GetVirtualFolderPath fall
		/// back to it.
		/// </summary>
		private DSSTreeNode recordingTrayNode;
		/// <summary>
		/// While true, AddFolder expands the parent of each newly added folder unless that parent
		/// is a CustomFolder.
		/// </summary>
		protected bool initialize;
		protected FolderReference newOrAddedFolder;
		/// <summary>
		/// Detached node like recordingTrayNode, but holding the latest DictationOutBox folder.
		/// </summary>
		private DSSTreeNode dictationOutBoxNode;

		// 描画オブジェクト
		protected Brush foundationBrush;					// ベースフォームのBack覧F定
		/// <summary>
		/// Fill for a selected node when the tree has no focus.
		/// </summary>
		protected Brush selectAndNotFocusBrush;			// ノードが選択されてかつフォーカスない
		protected Brush dragNodeBrush;					// ノードが選択されてかつフォーカスない
		protected Brush selectAndFocusBrush;				// ノードが選択されてかつフォーカスある
		protected Pen flamePen;
		private Brush highlightTextBrush;
		private Brush textBrush;
		private Brush numOfItemTextBrush;
        /// <summary>
        /// Stored through SelectedDictations.
        /// </summary>
        private SelectedDictationFunction selectedDictations;
        private System.Drawing.Image dlpIconImage;

        /// <summary>
        /// DLP icon width minus 4, set once by InitialozeDlpIconImage; it is the amount text moves
        /// right on read-only device nodes and the amount the background moves left.
        /// </summary>
        protected int dlpIconImageMargin;

		/// <summary>
		/// SpeechRecognitionQueueFolderの登録件数を取得
		/// </summary>
		static Func<int> gottenSRQueueItemCount;

        /// <summary>
        /// 適応学習データ待機リスト件数を取得
        /// </summary>
        static Func<int> getAdaptationWaitingListItemCount;

		/// <summary>
		/// Sets up the image list, brushes, owner-draw text mode and event handlers first. If
		/// AppCoreModule supplies no FileOperation the constructor returns early, so the font,
		/// HideSelection and the two cached tray nodes are then left unset.
		/// </summary>
		public DSSTreeView() : base()
		{
			lastSelectedNodeID = FolderType.Unknown;
			AllowDrop = true;
			LabelEdit = false;
			AddFolderEvent		= null;
			ModifyFolderEvent	= null;
			DeleteFolderEvent	= null;
			setContextMenu		= null;
			selectedNode		= null;
			rightButtonClickedFolder = null;
			deviceTree			= false;
			//
			// ツリービューの画像表示用のリスト作成
			//
			treeImageList = new ImageList();
			// The TransparentColor value only matters for images without an alpha channel; with
			// 32-bit depth, alpha images keep their own transparency.
			treeImageList.ColorDepth = ColorDepth.Depth32Bit;
			treeImageList.TransparentColor = Color.FromArgb(192, 192, 192);
			BorderStyle = BorderStyle.None;
			InitImageList();
			//
			// ドローモード指定
			//
			DrawMode = TreeViewDrawMode.OwnerDrawText;

			// 描画オブジェクト
			InitializeBrushAndPen();
			#region register event handler

			// ドラッグドロップ(ドロップ先)
			DragEnter		+= new DragEventHandler(DSSTreeView_DragEnter);
			// The DragDrop and DragEnter handlers have empty bodies; only DragLeave does any work,
			// clearing the drag state.
			DragDrop		+= new DragEventHandler(DSSTreeView_DragDrop);
			DragLeave		+= new EventHandler(DSSTreeView_DragLeave);

			// フォルダ改名
			AfterLabelEdit	+= new NodeLabelEditEventHandler(DSSTreeView_AfterLabelEdit);
			// MouseDown records the node under the pointer, which the label-edit handlers and
			// RenameFolder depend on.
			MouseDown		+= new MouseEventHandler(DSSTreeView_MouseDown);
			BeforeLabelEdit	+= new NodeLabelEditEventHandler(this.DSSTreeView_BeginLabelEdit);
			
			// 描画イベント
			DrawNode		+= new DrawTreeNodeEventHandler(DSSTreeView_DrawNode);

			// Collapse and expand recompute the node's aggregate finished count that DrawTreeText
			// shows.
			AfterCollapse	+= new TreeViewEventHandler(DSSTreeView_AfterCollapse);
			AfterExpand		+= new TreeViewEventHandler(DSSTreeView_AfterExpand);
			#endregion
			// ファイルオペレーションオブジェクト取得
			fileOperation = AppCoreModule.GetFileOperation();
			if (fileOperation == null)
			{
				return;
			}
			HideSelection = true;
			nodeFocused = false;
			try
			{
				// If reading the system font throws, the exception is logged and the control keeps
				// its previous font.
				Font = SystemFonts.IconTitleFont;
			}
			catch (Exception e)
			{
				Log.Output(Log.LogType.Error, "DSSTreeView", "ctor", "フォント指定時例外:IconTitleFont={0}",
					SystemFonts.IconTitleFont.Name);
				Log.Output(Log.LogType.Error, "DSSTreeView", "ctor", "フォント指定時例外", e);
			}
			// Made here so that GetFolder and GetVirtualFolderPath can read TreeFolder even before
			// any RecordingTray or DictationOutBox folder has arrived.
			recordingTrayNode = new DSSTreeNode();
			initialize = false;
			dictationOutBoxNode = new DSSTreeNode();
		}
		/// <summary>
		/// デストラクタ
		/// </summary>
		~DSSTreeView()
		{
			// Releases the brushes and pen made in InitializeBrushAndPen when the object is
			// finalized.
			FinalizeBrushAndPen();
		}
		public SelectedDictationFunction SelectedDictations
		{
			set	{ selectedDictations = value; }
		}
		public FolderReference NewOrAddedFolder
		{
			set { newOrAddedFolder = value; }
		}

		/// <summary>
		/// Controls the initialize flag that AddFolder checks when it decides whether to expand a
		/// parent.
		/// </summary>
		public bool Initializing
		{
			set { initialize = value; }
		}
		/// <summary>
		/// Returns the constant message identifier for e-mail; FTPMessage does the same for FTP.
		/// </summary>
		public int EMailMessage
		{
			get { return WM_EMAIL; }
		}
		public int FTPMessage
		{
			get { return WM_FTP; }
		}
		public bool NodeFocused
		{
			get		{ return nodeFocused; }
			set		{ nodeFocused = value; }
		}
		public ImageList TreeImageList
		{
			get { return treeImageList; }
		}
		/// <summary>
		/// Returns 0 when no image list exists, and -1 when the device manager key is not
		/// registered.
		/// </summary>
		public int DeviceManagerImageIndex
		{
			get
			{
				if (treeImageList == null)
					return 0;
				return treeImageList.Images.IndexOfKey
					(deviceManagerIcon);
			}
		}
		public int DeviceManagerImageIndexSelected
		{
			get	{ return DeviceManagerImageIndex; }
		}
		public bool IsDeviceTree
		{
			get { return deviceTree; }
			set { deviceTree = value; }
		}
		/// <summary>
		/// Number of entries that GetFolderType can map; any index at or beyond this returns Blank.
		/// </summary>
		public static int FolderTypesLength
		{
			get{	return folderTypes.Length;	}
		}
		public SetContextMenuMethod SetContextMenu
		{
			set	{	setContextMenu = value;	}
		}
		/// <summary>
		/// Builds a new pre-order list of every folder in the tree on each read. Descent stops at
		/// any node without a folder, so folders below such a node are left out.
		/// </summary>
		public List<FolderReference> NodeFolders
		{
			get	{ List<FolderReference> folders = new List<FolderReference>();
				GetNodeFolders(Nodes, ref folders);
				return folders;
			}
		}
		public FolderType LastSelectedNode
		{
			get	{ return lastSelectedNodeID; }
			set	{ lastSelectedNodeID = value; }
		}

		/// <summary>
		/// The getter returns null when nothing is selected or the selection is not a DSSTreeNode.
		/// The setter selects the first node, depth-first, whose folder matches by IsSameFolder,
		/// and leaves the selection as it was when no node matches.
		/// </summary>
		public FolderReference SelectedFolder
		{
			get
			{
				DSSTreeNode node = SelectedNode as DSSTreeNode;
				if (node == null)
					return null;
				return node.TreeFolder;
			}
			set
			{
				TreeNode node = SearchFolderNode(Nodes, value);
				if(node != null)
					SelectedNode = node;
			}
		}
		/// <summary>
		/// Gives access to the mouse-down node that selectedNode holds.
		/// </summary>
		public TreeNode MouseSelectedNode
		{
			get	{ return selectedNode; }
			set { selectedNode = value; }
		}
		public FolderReference RightClickedFolder
		{
			get	{ return rightButtonClickedFolder; }
			set	{ rightButtonClickedFolder = value; }
		}

        /// <summary>
        /// SpeechRecognitionQueueFolderの登録件数を取得
        /// </summary>
        public Func<int> GottenSRQueueItemCount
        {
            // Stored in a static field, so the delegate set on one tree view is the one every
            // instance uses.
            set { gottenSRQueueItemCount = value; }
        }

        /// <summary>
        /// 適応学習データ待機リスト登録件数取得
        /// </summary>
        public Func<int> GetAdaptationWaitingListItemCount
        {
            set { getAdaptationWaitingListItemCount = value; }
        }

		/// <summary>
		/// Registers every icon under its key. Blank must stay first so it sits at index 0, which
		/// is the index GetImageIndex and GetSelectedImageIndex return for folder types they do not
		/// list.
		/// </summary>
		protected void InitImageList()
		{
			treeImageList.Images.Clear();
			//形式不明フォルダアイコンを登録（最初に登録すること）
			treeImageList.Images.Add(blankIcon, Accessor.GetIcon("Blank"));
			//ディクテーショントレイアイコンを登録
			treeImageList.Images.Add(dictationTrayIcon
					, Accessor.GetImage("DM_TM_Icon_DictationTray_22"));
			//ダウンロードトレイアイコンを登録
			treeImageList.Images.Add(downloadTrayIcon
					, Accessor.GetImage("DM_TM_Icon_DownloadTray_22"));
			//クローズフォルダアイコン(A)を登録
			treeImageList.Images.Add(closeFolderAIcon
					, Accessor.GetImage("DM_TM_Icon_CloseFolderA_22"));
			//オープンフォルダアイコン(A)を登録
			treeImageList.Images.Add(openFolderAIcon
					, Accessor.GetImage("DM_TM_Icon_OpenFolderA_22"));
			// Each letter folder gets four images: closed and open, each in a local and a network
			// form. GetImageIndex picks the closed images and GetSelectedImageIndex the open ones.
			treeImageList.Images.Add(closeFolderANetworkIcon
					, Accessor.GetImage("DM_TM_Icon_CloseFolderANetwork_22"));
			treeImageList.Images.Add(openFolderANetworkIcon
					, Accessor.GetImage("DM_TM_Icon_OpenFolderANetwork_22"));
			//クローズフォルダアイコン(B)を登録
			treeImageList.Images.Add(closeFolderBIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderB_22"));
			//オープンフォルダアイコン(B)を登録
			treeImageList.Images.Add(openFolderBIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderB_22"));
			treeImageList.Images.Add(closeFolderBNetworkIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderBNetwork_22"));
			treeImageList.Images.Add(openFolderBNetworkIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderBNetwork_22"));
			//クローズフォルダアイコン(C)を登録
			treeImageList.Images.Add(closeFolderCIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderC_22"));
			//オープンフォルダアイコン(C)を登録
			treeImageList.Images.Add(openFolderCIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderC_22"));
			treeImageList.Images.Add(closeFolderCNetworkIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderCNetwork_22"));
			treeImageList.Images.Add(openFolderCNetworkIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderCNetwork_22"));
			//クローズフォルダアイコン(D)を登録
			treeImageList.Images.Add(closeFolderDIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderD_22"));
			//オープンフォルダアイコン(D)を登録
			treeImageList.Images.Add(openFolderDIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderD_22"));
			treeImageList.Images.Add(closeFolderDNetworkIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderDNetwork_22"));
			treeImageList.Images.Add(openFolderDNetworkIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderDNetwork_22"));
			//クローズフォルダアイコン(E)を登録
			treeImageList.Images.Add(closeFolderEIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderE_22"));
			//オープンフォルダアイコン(E)を登録
			treeImageList.Images.Add(openFolderEIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderE_22"));
			treeImageList.Images.Add(closeFolderENetworkIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderENetwork_22"));
			treeImageList.Images.Add(openFolderENetworkIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderENetwork_22"));
			//クローズフォルダアイコン(F)を登録
			treeImageList.Images.Add(closeFolderFIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderF_22"));
			//オープンフォルダアイコン(F)を登録
			treeImageList.Images.Add(openFolderFIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderF_22"));
			treeImageList.Images.Add(closeFolderFNetworkIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderFNetwork_22"));
			treeImageList.Images.Add(openFolderFNetworkIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderFNetwork_22"));
			//クローズフォルダアイコン(G)を登録
			treeImageList.Images.Add(closeFolderGIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderG_22"));
			//オープンフォルダアイコン(G)を登録
			treeImageList.Images.Add(openFolderGIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderG_22"));
			treeImageList.Images.Add(closeFolderGNetworkIcon, Accessor.GetImage("DM_TM_Icon_CloseFolderGNetwork_22"));
			treeImageList.Images.Add(openFolderGNetworkIcon, Accessor.GetImage("DM_TM_Icon_OpenFolderGNetwork_22"));
			//クローズフォルダアイコン(Z)を登録
			treeImageList.Images.Add(closeCustomFolderIcon, Accessor.GetImage("DM_TM_Icon_CloseCustomFolder_22"));
			//オープンフォルダアイコン(Z)を登録
			treeImageList.Images.Add(openCustomFolderIcon, Accessor.GetImage("DM_TM_Icon_OpenCustomFolder_22"));
			treeImageList.Images.Add(closeCustomFolderNetworkIcon, Accessor.GetImage("DM_TM_Icon_CloseCustomFolderNetwork_22"));
			treeImageList.Images.Add(openCustomFolderNetworkIcon, Accessor.GetImage("DM_TM_Icon_OpenCustomFolderNetwork_22"));
			//リコーディングトレイアイコンを登録
			treeImageList.Images.Add(recordingTrayIcon, Accessor.GetImage("DM_TM_Icon_RecordingTray_22"));
			//アウトボックスアイコンを登録
			treeImageList.Images.Add(outboxFolderIcon, Accessor.GetImage("DM_TM_Icon_OutboxFolder_22"));
			//E-mailアイコンを登録
			treeImageList.Images.Add(emailFolderIcon, Accessor.GetImage("DM_TM_Icon_E_mailFolder_22"));
			//FTPアイコンを登録
			treeImageList.Images.Add(ftpFolderIcon, Accessor.GetImage("DM_TM_Icon_FTPFolder_22"));
			//E-mailアイコンを登録
			treeImageList.Images.Add(emailFolderNetworkIcon, Accessor.GetImage("DM_TM_Icon_E_mailFolder_22"));
			//FTPアイコンを登録
			treeImageList.Images.Add(ftpFolderNetworkIcon, Accessor.GetImage("DM_TM_Icon_FTPFolder_22"));
			//送信済みフォルダアイコンを登録
			treeImageList.Images.Add(sentItemsFolderIcon, Accessor.GetImage("DM_TM_Icon_SentItemsFolder_22"));
			//送信済みフォルダアイコンを登録
			treeImageList.Images.Add(sentItemsFolderNetworkIcon, Accessor.GetImage("DM_TM_Icon_SentItemsFolderNetwork_22"));
			//完了フォルダアイコンを登録
			treeImageList.Images.Add(finishiedFolderIcon, Accessor.GetImage("DM_TM_Icon_FinishiedFolder_22"));
			//完了フォルダアイコンを登録
			treeImageList.Images.Add(finishiedFolderNetworkIcon, Accessor.GetImage("DM_TM_Icon_FinishiedFolderNetwork_22"));
			//バックアップフォルダアイコンを登録
			treeImageList.Images.Add(backupFolderIcon, Accessor.GetImage("DM_TM_Icon_BackupFolder_22"));
			//バックアップフォルダアイコンを登録
			treeImageList.Images.Add(backupFolderNetworkIcon, Accessor.GetImage("DM_TM_Icon_BackupFolderNetwork_22"));
			//リサイクルボックスを登録
			treeImageList.Images.Add(recycleBoxIcon, Accessor.GetImage("DM_TM_Icon_RecicleBox_22"));
			//リサイクルボックスを登録
			treeImageList.Images.Add(recycleBoxNetworkIcon, Accessor.GetImage("DM_TM_Icon_RecicleBoxNetwork_22"));
            //文書トレイアイコンを登録
			treeImageList.Images.Add(documentTrayIcon, Accessor.GetImage("DM_TM_Icon_DocumentTray_22"));
			//文書トレイアイコンを登録
			treeImageList.Images.Add(documentTrayNetworkIcon, Accessor.GetImage("DM_TM_Icon_DocumentTrayNetwork_22"));
			//マイ文書アイコンを登録
			treeImageList.Images.Add(myDocumentIcon, Accessor.GetImage("DM_TM_Icon_MyDocument_22"));
			//マイ文書アイコンを登録
			treeImageList.Images.Add(myDocumentNetworkIcon, Accessor.GetImage("DM_TM_Icon_MyDocumentNetwork_22"));
			//受信箱アイコンを登録
			treeImageList.Images.Add(inboxIcon, Accessor.GetImage("DM_TM_Icon_InboxFolder_16"));
			//タイピストトレイアイコンを登録
			treeImageList.Images.Add(transcriptionistTrayIcon, Accessor.GetImage("DM_TM_Icon_TranscriptionistTray_22"));
			//デバイスマネージャアイコンを登録
			treeImageList.Images.Add(deviceManagerIcon, Accessor.GetImage("DM_TM_Icon_DeviceManager_22"));
			//サイドローディングアイコンを登録
			treeImageList.Images.Add(forwordedIcon, Accessor.GetImage("DM_TM_Icon_Forworded_22"));
			//サイドローディングネットワークアイコンを登録
			treeImageList.Images.Add(forwordedNetworkIcon, Accessor.GetImage("DM_TM_Icon_ForwordedNetword_22"));
			//適応学習フォルダアイコンを登録
			treeImageList.Images.Add(adaptationIcon, Accessor.GetImage("DM_TM_Icon_Adaptation_22"));
			//適応学習フォルダネットワークアイコンを登録
			treeImageList.Images.Add(adaptationNetworkIcon, Accessor.GetImage("DM_TM_Icon_AdaptationNetwork_22"));
			//読み込みドライブ選択アイコンを登録
			treeImageList.Images.Add(adaptationForwardedIcon, Accessor.GetImage("DM_TM_Icon_AdaptationForwarded_22"));
			//音声認識フォルダアイコンを登録
			treeImageList.Images.Add(SpeechRecognitionIcon, Accessor.GetImage("DM_TM_Icon_SR_22"));
			//音声認識キューフォルダアイコンを登録
			treeImageList.Images.Add(SpeechRecognitionQueueIcon, Accessor.GetImage("DM_TM_Icon_SR_Queue_22"));
			//音声認識完了フォルダアイコンを登録
			treeImageList.Images.Add(SpeechRecognitionFinishedIcon, Accessor.GetImage("DM_TM_Icon_SR_Finished_22"));
            //適応学習データ待機リストフォルダアイコンを登録
			treeImageList.Images.Add(AdaptationWaitingListIcon, Accessor.GetImage("DM_TM_Icon_Adaptation_WaitingList_22"));
            //適応学習データ待機リストネットワークフォルダアイコンを登録
			treeImageList.Images.Add(AdaptationWaitingListNetworkIcon, Accessor.GetImage("DM_TM_Icon_Adaptation_WaitingList_Network_22"));
			//アクセスできないフォルダアイコンを登録
			treeImageList.Images.Add(disabledFolderIcon, Accessor.GetImage("DM_TM_Icon_DisabledFolder_22"));
			//盗撮防止フォルダアイコンを登録
			treeImageList.Images.Add(ownerShipIcon, Accessor.GetImage("DM_TM_Icon_OwnerShip_22"));
			//暗号化フォルダアイコンを登録
			treeImageList.Images.Add(encryptedIcon, Accessor.GetImage("DM_TM_Icon_Encrypted1_22"));
			//オーサートレイアイコンを登録
			treeImageList.Images.Add(authorTrayIcon, Accessor.GetImage("DM_TM_Icon_AuthorTray_22"));
			//microSDアイコンを登録
			treeImageList.Images.Add(microSD, Accessor.GetImage("DM_TM_Icon_microSD_16"));
			//SDカードアイコンを登録
			treeImageList.Images.Add(sdCard, Accessor.GetImage("DM_TM_Icon_SD_16"));
			//Data Loss Prevention実行中アイコンを登録
			treeImageList.Images.Add(DlpIcon, Accessor.GetImage("DM_TM_Icon_DataLossPrevention_16"));
			// DM2 and footSwitch use the resource name itself as their key.
			treeImageList.Images.Add(DM2, Accessor.GetImage("DM_TM_Icon_AudioClass_22"));
			treeImageList.Images.Add(footSwitch, Accessor.GetImage("DM_TM_Icon_FootSwitchConnection_22"));
			// Assigning the list here links it to the TreeView; every later lookup goes through
			// ImageList.Images.IndexOfKey.
			ImageList = treeImageList;
		}
		/// <summary>
		/// Builds the drawing objects; DrawBackColor and DrawTreeText use them, and
		/// FinalizeBrushAndPen releases them.
		/// </summary>
		protected void InitializeBrushAndPen()
		{	// ブラシの設定
			foundationBrush = new SolidBrush(SystemColors.Window);
			selectAndNotFocusBrush = new SolidBrush(SystemColors.Control);
			dragNodeBrush = new SolidBrush(SystemColors.ControlDark);
			// Selection colour used when the tree has focus; it stays fixed and does not follow
			// the system highlight colour.
			selectAndFocusBrush = new SolidBrush(Color.FromArgb(255, 52, 112, 255));
			// ペンの設定
			if (flamePen == null)
			{
				using (Brush brush = new SolidBrush(Color.Black))
				{
					flamePen = new Pen(brush);
				}
			}
			// 文字描画用のオブジェクト
			highlightTextBrush = new SolidBrush(SystemColors.HighlightText);
			textBrush = new SolidBrush(SystemColors.WindowText);
			numOfItemTextBrush = new SolidBrush(Color.Blue);
		}
		/// <summary>
		/// Disposes each of the eight objects that is non-null, going through IDisposable.
		/// </summary>
		protected void FinalizeBrushAndPen()
		{
			Object[] BrushPenCollection = new Object[]
			{
				foundationBrush, selectAndNotFocusBrush, dragNodeBrush, selectAndFocusBrush, flamePen,
				highlightTextBrush, textBrush, numOfItemTextBrush
			};
			for (int i = 0; i < BrushPenCollection.Length; ++i)
			{
				if (BrushPenCollection[i] != null)
				{
					((IDisposable)BrushPenCollection[i]).Dispose();
					BrushPenCollection[i] = null;
				}
			}
		}

		/// <summary>
		/// 選択中ノードに対する選択後処理を実行する
		/// </summary>
		public void ExcuteAfterSelected()
		{
			// 選択されたトレイ(全てにおいて)を取得
			TreeViewEventArgs e =
				new TreeViewEventArgs(SelectedNode, TreeViewAction.ByMouse);
			// Raises AfterSelect for the current selection as if the user had clicked, so handlers
			// run again even when the selection did not change; SelectedNode may be null here.
			OnAfterSelect(e);
		}
		/// <summary>
		/// 指定されたインデックスよりFolderTypeを取得
		/// 
		/// 無効な場合にはFolderType.Blankを返す
		/// </summary>
		/// <param name="index">FolderTypeのインデックス</param>
		public static FolderType GetFolderType(int index)
		{
			// Maps an index to a folder type through the folderTypes table; for example, index 2
			// gives DictationTray and index 40 gives Blank.
			if (folderTypes.Length <= index)
				return FolderType.Blank;
			return folderTypes[index];
		}

		/// <summary>
		/// Depth-first search for the first folder whose TargetPath.PathIs equals absolutePath,
		/// compared without regard to case; nodes with no folder or no path are skipped, and so is
		/// everything below them.
		/// </summary>
		private static FolderReference SearchFolderWithPath(TreeNodeCollection nodes, string absolutePath)
		{
			foreach (TreeNode child in nodes)
			{
				DSSTreeNode childNode = child as DSSTreeNode;
				if (childNode == null)
					continue;
				if ((childNode.TreeFolder == null)
					|| (childNode.TreeFolder.TargetPath == null))
					continue;
				// Passing true makes the comparison ignore case, so "C:\\Dict" matches "c:\\dict".
				if (String.Compare(childNode.TreeFolder.TargetPath.PathIs,
												absolutePath, true) == 0)
				{
					return childNode.TreeFolder;
				}
				else
				{
					if (child.Nodes.Count == 0)
						continue;
					FolderReference foundFolder = SearchFolderWithPath(child.Nodes, absolutePath);
					if (foundFolder != null)
					{
						return foundFolder;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the first node whose folder matches by IsSameFolder. An empty folderPath returns
		/// that folder; otherwise the search moves to that node's subtree and looks for the path
		/// "TargetPath\\folderPath" there. Descent stops at nodes without a folder.
		/// </summary>
		private static FolderReference SearchFolder(TreeNodeCollection nodes, FolderReference folder,
										string folderPath)
		{
			if (nodes == null)
				return null;
			foreach (TreeNode child in nodes)
			{
				DSSTreeNode childNode = child as DSSTreeNode;
				if (childNode == null)
					continue;
				if (childNode.TreeFolder != null)
				{
					if (IsSameFolder(childNode.TreeFolder, folder))
					{
						//空文字列の場合にのみTreeFolderを返す
						if (folderPath != "")
						{
							// Once the matching folder is found, a missing subtree or target path
							// ends the whole search with null, and no other branch is tried.
							if (child.Nodes.Count == 0)
								return null;
							if (folder.TargetPath == null)
								return null;
							// For example, with target path "D:\\Tray" and folderPath "Sub", the
							// subtree is searched for "D:\\Tray\\Sub".
							string absolutePath =
								folder.TargetPath.PathIs + "\\" + folderPath;
							return SearchFolderWithPath(child.Nodes, absolutePath);
						}
						return childNode.TreeFolder;
					}
					if (child.Nodes.Count == 0)
						continue;
					FolderReference foundFolder = SearchFolder(child.Nodes, folder, folderPath);
					if (foundFolder != null)
						return foundFolder;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads a string of the form "&lt;type&gt;" or "&lt;type&gt;\\&lt;subpath&gt;". For
		/// example, "12\\Sub\\X" gives type 12 and subpath "Sub\\X". The type number is turned into
		/// a folder through the file operation, and then SearchFolder finds it in the tree.
		/// </summary>
		public static FolderReference GetFolder(TreeNodeCollection nodes, string folderType)
		{
			// フォルダタイプ内存在検索用サブフォルダ指定
			string folder		= folderType;
			string subFolder	= "";
			// Only a backslash after the first character splits the string; a leading backslash
			// leaves the whole string as the type text, which then fails to convert.
			int    charPos		= folderType.IndexOf('\\');

			if (charPos > 0)
			{
				folder    = folderType.Substring(0, charPos);
				subFolder = folderType.Substring(charPos + 1, folderType.Length - charPos - 1);
			}

			UInt32 typeInt = 0;
			try
			{
				// Text that is not a valid unsigned integer throws here, and the method returns
				// null.
				typeInt = Convert.ToUInt32(folder);
			}
			catch (Exception)
			{
				return null;
			}
			FileOperation fileOperation = AppCoreModule.GetFileOperation();
			if (fileOperation == null)
				return null;
			FolderReference reference = null;
			// Any non-zero status from the file operation counts as failure and gives null.
			if (fileOperation.GetFolderReferenceFromOption(out reference, typeInt)
				!= 0)
			{
				return null;
			}
			return SearchFolder(nodes, reference, subFolder);
		}
        /// <summary>
        /// HardwareForDictation counts as a document folder only when the running module type is
        /// Transcription.
        /// </summary>
        public static bool IsDocumentFolder(FolderType type)
        {
            if ((type == FolderType.DocumentTray)||
                (type == FolderType.OutboxForDictation)||
                (type == FolderType.PCSoftForDictation)||
                (type == FolderType.DocumentTrayForDictation)||
                (type == FolderType.MyDocument)||
				(UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.Transcription && type == FolderType.HardwareForDictation
				))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only AdaptationSend counts as a log folder.
        /// </summary>
        public static bool IsLogFolder(FolderType type)
        {
            if (type == FolderType.AdaptationSend)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// Matches on folder type and device only, ignoring the ID, and searches the whole tree.
		/// When no node is found, RecordingTray and DictationOutBox fall back to the cached
		/// detached nodes.
		/// </summary>
		public FolderReference GetFolder(FolderType type, Device device)
		{
			DSSTreeNode node = FindNode(Nodes, type, 0, device, true, true);
			if (node == null || node.TreeFolder == null)
			{
				if (type == FolderType.RecordingTray)
				{
					if(recordingTrayNode.TreeFolder != null)
					{
						return recordingTrayNode.TreeFolder;
					}
				}
				if (type == FolderType.DictationOutBox)
				{
					if (dictationOutBoxNode.TreeFolder != null)
					{
						return dictationOutBoxNode.TreeFolder;
					}
				}
				return null;
			}
			return node.TreeFolder;
		}

		/// <summary>
		/// Same as the overload above, except the folder ID must also match.
		/// </summary>
		public FolderReference GetFolder(FolderType type, int id,
											Device device)
		{
			DSSTreeNode node = FindNode(Nodes, type, id, device, true, false);
			if ((node == null) || (node.TreeFolder == null))
			{
				if (type == FolderType.RecordingTray)
				{
					if(recordingTrayNode.TreeFolder != null)
					{
						return recordingTrayNode.TreeFolder;
					}
				}
				if (type == FolderType.DictationOutBox)
				{
					if (dictationOutBoxNode.TreeFolder != null)
					{
						return dictationOutBoxNode.TreeFolder;
					}
				}
				return null;
			}
			return node.TreeFolder;
		}

		/// <summary>
		/// Looks at the children of the first root node, which is the device manager node, and
		/// returns the first one whose TreeDevice equals device. It assumes Nodes has at least one
		/// entry and that every child is a DSSTreeNode.
		/// </summary>
		public DSSTreeNode GetDeviceNode(Device device)
		{
			DSSTreeNode deviceManager = Nodes[0] as DSSTreeNode;
			// No device
			if (deviceManager == null)
				return null;
			foreach(TreeNode node in deviceManager.Nodes)
			{
				DSSTreeNode dNode = node as DSSTreeNode;
				if (dNode.TreeDevice == device)
					return dNode;
			}
			return null;
		}

		/// <summary>
		/// 選択時のみ呼ばれる
		/// </summary>
		public void RenameFolder()
		{
			// Starts label editing on the mouse-down node. It does nothing unless the node has a
			// folder whose name information is enabled and not locked.
			if (this.selectedNode == null)
				return;
			FolderReference folder = ((DSSTreeNode)this.selectedNode).TreeFolder;
			if (folder == null)
				return;
			if (folder.TargetName == null)
				return;
			if ((folder.TargetName.Enabled == false)
				|| (folder.TargetName.Locked == true))
				return;
			// The mouse-down node is selected before editing begins, so the edit and the selection
			// point at the same node.
			this.SelectedNode = this.selectedNode;
			// もし名前変更中でなければ名前の変更を開始
			if (this.selectedNode.IsEditing == false){
				//自分の手で編集しているため、AfterLabelEditを発生させる
				this.LabelEdit = true;
				// BeginEdit needs LabelEdit to be true, which is why it is set just before.
				// DSSTreeView_MouseDown and DSSTreeView_AfterLabelEdit turn LabelEdit off again.
				this.selectedNode.BeginEdit();
			}

		}
		/// <summary>
		/// Linear search of notDragFolderIDs; IsCopyDisableFolder does the same with
		/// notCopyFolderIDs.
		/// </summary>
		public static bool IsDragDisableFolder(FolderType id)
		{
			for (int i = 0; i < notDragFolderIDs.Length; ++i)
			{
				if(notDragFolderIDs[i] == id)
					return true;
			}
			return false;
		}

		public static bool IsCopyDisableFolder(FolderType id)
		{
			for (int i = 0; i < notCopyFolderIDs.Length; ++i)
			{
				if (notCopyFolderIDs[i] == id)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Uses the same image for the normal and the selected state.
		/// </summary>
		public DSSTreeNode AddNode(DSSTreeNode parent, string text,
												int intIndex, bool isInitialize)
		{
			return AddNode(parent, text, intIndex, intIndex, isInitialize);
		}
		/// <summary>
		/// With no parent while initializing, it creates the root node for the device manager
		/// folder. Otherwise the parent must be a DSSTreeNode, and any other value, including null
		/// outside initialization, returns null without adding anything.
		/// </summary>
		public DSSTreeNode AddNode(
			object parent, string text,
			int intIndex, int intSelect, bool isInitialize
		)
		{
			DSSTreeNode newNode = null;
			// The root node's PreviousFolderPath is set only when the device manager folder has a
			// path, because ModifyFolder later compares against it.
			if ((parent == null) && isInitialize == true)
			{
				newNode = new DSSTreeNode();
				newNode.IsDeviceFolder = deviceTree;
				newNode.TreeFolder =
					FileOperation.DeviceManagerFolder;
				if (FileOperation.DeviceManagerFolder.TargetPath != null
									&& FileOperation.DeviceManagerFolder.TargetPath.PathIs != null)
				{
					newNode.PreviousFolderPath =
					FileOperation.DeviceManagerFolder.TargetPath.PathIs;
				}
				Nodes.Add(newNode);
			}
			else
			{
				DSSTreeNode parentNode = null;
				// Only a DSSTreeNode parent is accepted, since the new node goes into its Nodes
				// collection.
				if (parent is DSSTreeNode)
				{
					parentNode = (DSSTreeNode)parent;
				}
				else
				{
					// 災害防止のためリターン
					return null;
				}
				newNode = new DSSTreeNode();
				newNode.IsDeviceFolder = deviceTree;
				parentNode.Nodes.Add(newNode);
			}
			if (newNode == null)
				return newNode;
			newNode.Text = text;
			newNode.ImageIndex = intIndex;
			newNode.SelectedImageIndex = intSelect;
			return newNode;
		}
		/// <summary>
		/// Returns the image index for a folder in the closed state, using the network variant when
		/// local is false. Types not listed keep 0, the Blank image, and a key that is not
		/// registered gives -1, which DrawTreeIcon skips.
		/// </summary>
		public int GetImageIndex(FolderType id, bool  local)
		{
			// Z and CustomFolder share the custom images. E-mail, FTP and sent-items images are
			// also reused for the OutboxForDictation, PCSoftForDictation and HardwareForDictation
			// types.
			int index = 0;
			switch (id)
			{
				case FolderType.DictationTray:
					index = treeImageList.Images.IndexOfKey(dictationTrayIcon);
					break;
				case FolderType.DictationReport:
					index = treeImageList.Images.IndexOfKey(downloadTrayIcon);
					break;
				case FolderType.FolderA:
					index = local ?
						treeImageList.Images.IndexOfKey(closeFolderAIcon) :
						treeImageList.Images.IndexOfKey(closeFolderANetworkIcon);
					break;
				case FolderType.FolderB:
					index = local ?
						treeImageList.Images.IndexOfKey(closeFolderBIcon) :
						treeImageList.Images.IndexOfKey(closeFolderBNetworkIcon);
					break;
				case FolderType.FolderC:
					index = local ?
						treeImageList.Images.IndexOfKey(closeFolderCIcon) :
						treeImageList.Images.IndexOfKey(closeFolderCNetworkIcon);
					break;
				case FolderType.FolderD:
					index = local ?
						treeImageList.Images.IndexOfKey(closeFolderDIcon) :
						treeImageList.Images.IndexOfKey(closeFolderDNetworkIcon);
					break;
				case FolderType.FolderE:
					index = local ?
						treeImageList.Images.IndexOfKey(closeFolderEIcon) :
						treeImageList.Images.IndexOfKey(closeFolderENetworkIcon);
					break;
				case FolderType.FolderF:
					index = local ?
						treeImageList.Images.IndexOfKey(closeFolderFIcon) :
						treeImageList.Images.IndexOfKey(closeFolderFNetworkIcon);
					break;
				case FolderType.FolderG:
					index = local ?
						treeImageList.Images.IndexOfKey(closeFolderGIcon) :
						treeImageList.Images.IndexOfKey(closeFolderGNetworkIcon);
					break;
				case FolderType.Z:
					index = local ?
						treeImageList.Images.IndexOfKey(closeCustomFolderIcon) :
						treeImageList.Images.IndexOfKey(closeCustomFolderNetworkIcon);
					break;
				case FolderType.CustomFolder:
					index = local ?
						treeImageList.Images.IndexOfKey(closeCustomFolderIcon) :
						treeImageList.Images.IndexOfKey(closeCustomFolderNetworkIcon);
					break;
				case FolderType.RecordingTray:
					index = treeImageList.Images.IndexOfKey(recordingTrayIcon);
					break;
				case FolderType.DictationInbox:
					index = treeImageList.Images.IndexOfKey(inboxIcon);
					break;
				case FolderType.DictationOutBox:
					index = treeImageList.Images.IndexOfKey(outboxFolderIcon);
					break;
				case FolderType.DictationEmail:
					index = local ?
						treeImageList.Images.IndexOfKey(emailFolderIcon)
						: treeImageList.Images.IndexOfKey(emailFolderNetworkIcon);
					break;
				case FolderType.DictationFTP:
					index = local ?
						treeImageList.Images.IndexOfKey(ftpFolderIcon) :
						treeImageList.Images.IndexOfKey(ftpFolderNetworkIcon);
					break;
                case FolderType.Forwarded:
                    index = local ?
                        treeImageList.Images.IndexOfKey(forwordedIcon) :
						treeImageList.Images.IndexOfKey(forwordedNetworkIcon);
                    break;
				case FolderType.Finished:
					index = local ?
						treeImageList.Images.IndexOfKey(finishiedFolderIcon) :
						treeImageList.Images.IndexOfKey(finishiedFolderNetworkIcon);
					break;
				case FolderType.Backup:
					index = local ?
						treeImageList.Images.IndexOfKey(backupFolderIcon) :
						treeImageList.Images.IndexOfKey(backupFolderNetworkIcon);
					break;
				case FolderType.RecycleBox:
					index = local ?
						treeImageList.Images.IndexOfKey(recycleBoxIcon) :
						treeImageList.Images.IndexOfKey(recycleBoxNetworkIcon);
					break;
				case FolderType.TranscriptionistTray:
					index = treeImageList.Images.IndexOfKey(transcriptionistTrayIcon);
					break;
                case FolderType.DocumentTray:
					index = local ?
						treeImageList.Images.IndexOfKey(documentTrayIcon) :
                        treeImageList.Images.IndexOfKey(documentTrayNetworkIcon);
                    break;
                case FolderType.MyDocument:
					index = local ?
						treeImageList.Images.IndexOfKey(myDocumentIcon) :
						treeImageList.Images.IndexOfKey(myDocumentNetworkIcon);
					break;
				case FolderType.DocumentTrayForDictation:
                    index = treeImageList.Images.IndexOfKey(outboxFolderIcon);
					break;
				case FolderType.OutboxForDictation:
					index = local ?
						treeImageList.Images.IndexOfKey(emailFolderIcon) :
						treeImageList.Images.IndexOfKey(emailFolderNetworkIcon);
					break;
				case FolderType.PCSoftForDictation:
					index = local ?
						treeImageList.Images.IndexOfKey(ftpFolderIcon) :
						treeImageList.Images.IndexOfKey(ftpFolderNetworkIcon);
					break;
				case FolderType.HardwareForDictation:
					index = local ?
						treeImageList.Images.IndexOfKey(sentItemsFolderIcon) :
						treeImageList.Images.IndexOfKey(sentItemsFolderNetworkIcon);
					break;
				case FolderType.SpeechRecognition:
					index = treeImageList.Images.IndexOfKey(SpeechRecognitionIcon);
					break;
				case FolderType.SpeechRecognitionQueue:
					index = treeImageList.Images.IndexOfKey(SpeechRecognitionQueueIcon);
					break;
				case FolderType.SpeechRecognitionFinished:
					index = treeImageList.Images.IndexOfKey(SpeechRecognitionFinishedIcon);
					break;
                case FolderType.Adaptation:
                    index = local ?
                        treeImageList.Images.IndexOfKey(adaptationIcon) :
                        treeImageList.Images.IndexOfKey(adaptationNetworkIcon);
                    break;
				case FolderType.AdaptationSend:
					index = treeImageList.Images.IndexOfKey(adaptationForwardedIcon);
					break;
                case FolderType.AdaptationWaitingList:
                    index = local ?
                        treeImageList.Images.IndexOfKey(AdaptationWaitingListIcon) :
                        treeImageList.Images.IndexOfKey(AdaptationWaitingListNetworkIcon);
                    break;
			}
			return index;
		}

		/// <summary>
		/// Two folders match only when both are non-null and have the same folder type and the same
		/// FolderID. For a pair of Z folders or a pair of CustomFolders, the branch below settles
		/// this by ID.
		/// </summary>
		public static bool IsSameFolder(FolderReference folder0,
													FolderReference folder1)
		{
			if (folder0 == null || folder1 == null)
				return false;
			if((folder0.FolderType == FolderType.Z
				&& folder1.FolderType == FolderType.Z)
				||(folder0.FolderType == FolderType.CustomFolder
				&& folder1.FolderType == FolderType.CustomFolder))
			{
				if(folder0.FolderID == folder1.FolderID)
				{
					return true;
				}
				return false;
			}
			if(folder0.FolderType == folder1.FolderType
				&& folder0.FolderID == folder1.FolderID)
			{
				return true;
			}
			return false;
		}
		// アウトボックス系か
		public static bool IsOutboxFolder(FolderReference folder)
		{
			// Six types count as outbox types: DictationEmail, DictationFTP, DictationOutBox,
			// OutboxForDictation, PCSoftForDictation and DocumentTrayForDictation.
			if (folder == null)
				return false;
			if (folder.FolderType == FolderType.DictationEmail)
				return true;
			if (folder.FolderType == FolderType.DictationFTP)
				return true;
			if (folder.FolderType == FolderType.DictationOutBox)
				return true;
			if (folder.FolderType == FolderType.OutboxForDictation)
				return true;
			if (folder.FolderType == FolderType.PCSoftForDictation)
				return true;
			if (folder.FolderType == FolderType.DocumentTrayForDictation)
				return true;
			return false;
		}

		/// <summary>
		/// Open-state counterpart of GetImageIndex: letter, Z and custom folders get their open
		/// images, and every other type maps just as it does in GetImageIndex.
		/// </summary>
		public int GetSelectedImageIndex(FolderType id, bool local)
		{
			int index = 0;
			switch (id)
			{
				case FolderType.DictationTray:
					index = treeImageList.Images.IndexOfKey(dictationTrayIcon);
					break;
				case FolderType.DictationReport:
					index = treeImageList.Images.IndexOfKey(downloadTrayIcon);
					break;
				case FolderType.FolderA:
					index = local ?
						treeImageList.Images.IndexOfKey(openFolderAIcon) :
						treeImageList.Images.IndexOfKey(openFolderANetworkIcon);
					break;
				case FolderType.FolderB:
					index = local ?
						treeImageList.Images.IndexOfKey(openFolderBIcon) :
						treeImageList.Images.IndexOfKey(openFolderBNetworkIcon);
					break;
				case FolderType.FolderC:
					index = local ?
						treeImageList.Images.IndexOfKey(openFolderCIcon):
						treeImageList.Images.IndexOfKey(openFolderCNetworkIcon);
					break;
				case FolderType.FolderD:
					index = local ?
						treeImageList.Images.IndexOfKey(openFolderDIcon) :
						treeImageList.Images.IndexOfKey(openFolderDNetworkIcon);
					break;
				case FolderType.FolderE:
					index = local ?
						treeImageList.Images.IndexOfKey(openFolderEIcon) :
						treeImageList.Images.IndexOfKey(openFolderENetworkIcon);
					break;
				case FolderType.FolderF:
					index = local ?
						treeImageList.Images.IndexOfKey(openFolderFIcon) :
						treeImageList.Images.IndexOfKey(openFolderFNetworkIcon);
					break;
				case FolderType.FolderG:
					index = local ?
						treeImageList.Images.IndexOfKey(openFolderGIcon) :
						treeImageList.Images.IndexOfKey(openFolderGNetworkIcon);
					break;
				case FolderType.Z:
					index = local ?
						treeImageList.Images.IndexOfKey(openCustomFolderIcon) :
						treeImageList.Images.IndexOfKey(openCustomFolderNetworkIcon);
					break;
				case FolderType.CustomFolder:
					index = local ?
						treeImageList.Images.IndexOfKey(openCustomFolderIcon) :
						treeImageList.Images.IndexOfKey(openCustomFolderNetworkIcon);
					break;
				case FolderType.RecordingTray:
					index = treeImageList.Images.IndexOfKey(recordingTrayIcon);
					break;
				case FolderType.DictationInbox:
					index = treeImageList.Images.IndexOfKey(inboxIcon);
					break;
				case FolderType.DictationOutBox:
					index = treeImageList.Images.IndexOfKey(outboxFolderIcon);
					break;
				case FolderType.DictationEmail:
					index = local ?
						treeImageList.Images.IndexOfKey(emailFolderIcon)
						: treeImageList.Images.IndexOfKey(emailFolderNetworkIcon);
					break;
				case FolderType.DictationFTP:
					index = local ?
						treeImageList.Images.IndexOfKey(ftpFolderIcon) :
						treeImageList.Images.IndexOfKey(ftpFolderNetworkIcon);
					break;
                case FolderType.Forwarded:
					index = local ?
                        treeImageList.Images.IndexOfKey(forwordedIcon) :
						treeImageList.Images.IndexOfKey(forwordedNetworkIcon);
					break;
                case FolderType.Finished:
					index = local ?
						treeImageList.Images.IndexOfKey(finishiedFolderIcon) :
						treeImageList.Images.IndexOfKey(finishiedFolderNetworkIcon);
					break;
				case FolderType.Backup:
					index = local ?
						treeImageList.Images.IndexOfKey(backupFolderIcon) :
						treeImageList.Images.IndexOfKey(backupFolderNetworkIcon);
					break;
				case FolderType.RecycleBox:
					index = local ?
						treeImageList.Images.IndexOfKey(recycleBoxIcon) :
						treeImageList.Images.IndexOfKey(recycleBoxNetworkIcon);
					break;
				case FolderType.TranscriptionistTray:
					index = treeImageList.Images.IndexOfKey(transcriptionistTrayIcon);
					break;
                case FolderType.DocumentTray:
					index = local ?
						treeImageList.Images.IndexOfKey(documentTrayIcon) :
                        treeImageList.Images.IndexOfKey(documentTrayNetworkIcon);
                    break;
                case FolderType.MyDocument:
					index = local ?
						treeImageList.Images.IndexOfKey(myDocumentIcon) :
						treeImageList.Images.IndexOfKey(myDocumentNetworkIcon);
					break;
				case FolderType.DocumentTrayForDictation:
                    index = treeImageList.Images.IndexOfKey(outboxFolderIcon);
					break;
				case FolderType.OutboxForDictation:
					index = local ?
						treeImageList.Images.IndexOfKey(emailFolderIcon) :
						treeImageList.Images.IndexOfKey(emailFolderNetworkIcon);
					break;
				case FolderType.PCSoftForDictation:
					index = local ?
						treeImageList.Images.IndexOfKey(ftpFolderIcon) :
						treeImageList.Images.IndexOfKey(ftpFolderNetworkIcon);
					break;
				case FolderType.HardwareForDictation:
					index = local ?
						treeImageList.Images.IndexOfKey(sentItemsFolderIcon) :
						treeImageList.Images.IndexOfKey(sentItemsFolderNetworkIcon);
					break;
				case FolderType.SpeechRecognition:
					index = treeImageList.Images.IndexOfKey(SpeechRecognitionIcon);
					break;
				case FolderType.SpeechRecognitionQueue:
					index = treeImageList.Images.IndexOfKey(SpeechRecognitionQueueIcon);
					break;
				case FolderType.SpeechRecognitionFinished:
					index = treeImageList.Images.IndexOfKey(SpeechRecognitionFinishedIcon);
					break;
                case FolderType.Adaptation:
                    index = local ?
                        treeImageList.Images.IndexOfKey(adaptationIcon) :
                        treeImageList.Images.IndexOfKey(adaptationNetworkIcon);
                    break;
                case FolderType.AdaptationWaitingList:
                    index = local ?
                        treeImageList.Images.IndexOfKey(AdaptationWaitingListIcon) :
                        treeImageList.Images.IndexOfKey(AdaptationWaitingListNetworkIcon);
					break;
				case FolderType.AdaptationSend:
					index = treeImageList.Images.IndexOfKey(adaptationForwardedIcon);
					break;
			}
			return index;
		}

		/// <summary>
		/// Wraps the node, folder and device in FolderEventArgs and raises AddFolderEvent.
		/// </summary>
		public void NotifyAddNode(DSSTreeNode node,
				FolderReference folder, Device device)
		{
			FolderEventArgs e = new FolderEventArgs();
			e.Folder = folder;
			e.DeviceObj = device;
			e.Node = node;
			OnAddFolder(e);
		}
		/// <summary>
		/// Makes a node for folder. If a node with the same type and ID already exists in nodes,
		/// the new one is inserted at its position, ahead of it; otherwise it is appended. Then
		/// AddFolderEvent is raised and the context-menu callback runs.
		/// </summary>
		public DSSTreeNode AddNode(TreeNodeCollection nodes, FolderReference folder,
													Device device)
		{
			// When the loop finishes without a match, placeToInsert equals nodes.Count and the
			// node is appended.
			int placeToInsert = 0;
			for (; placeToInsert < nodes.Count; ++placeToInsert)
			{
				DSSTreeNode child = nodes[placeToInsert] as DSSTreeNode;
				if (child == null)
					continue;
				// This comparison reads child.TreeFolder, so every DSSTreeNode in nodes is
				// expected to carry a folder.
				if ((folder.FolderType == child.TreeFolder.FolderType)
						&& (folder.FolderID == child.TreeFolder.FolderID))
					break;
			}
			DSSTreeNode newNode = new DSSTreeNode();
			newNode.Name = folder.FolderType.ToString();
			newNode.TreeFolder = folder;
			if (folder.TargetPath != null && folder.TargetPath.PathIs != null)
			{
				newNode.PreviousFolderPath = folder.TargetPath.PathIs;
			}
			newNode.TreeDevice = device;
			if(folder.TargetName == null		// 名前情報なし
				||folder.TargetName.NameIs == null)	// 名前情報が""
			{
				newNode.Text = "";
			}
			else
			{
				newNode.Text = folder.TargetName.NameIs;
			}
			// The node's image index is set only to the Blank image; the real folder icon is drawn
			// by DSSTreeView_DrawNode through GetImageIndex.
			newNode.ImageIndex = ImageList.Images.IndexOfKey(blankIcon);
			newNode.SelectedImageIndex = ImageIndex;
			// IsDeviceFolder is set from deviceTree only on the append path.
			if (placeToInsert < nodes.Count)
			{	// 挿入必要
				nodes.Insert(placeToInsert, newNode);
			}
			else
			{	// 末尾追加
				newNode.IsDeviceFolder = deviceTree;
				nodes.Add(newNode);
			}
			// Listeners are told about the node before the context-menu callback runs on it.
			NotifyAddNode(newNode, folder, device);
			if (setContextMenu != null)
			{
				setContextMenu(newNode, false);
			}
			return newNode;
		}

		/// <summary>
		/// Depth-first search of nodes. Each node is checked before its own subtree, and its
		/// subtree before the next sibling; the first match is returned. Nodes with neither a
		/// folder nor a device are skipped together with everything below them.
		/// </summary>
		public DSSTreeNode FindNode(
			TreeNodeCollection nodes, FolderType type,
			int id,	Device device, bool searchChild, bool ignoreID
		)
		{
			DSSTreeNode resultNode = null;
			DSSTreeNode childResultNode = null;
			DSSTreeNode childNode = null;
			// A DeviceRoot search needs a device, because it matches on the device alone.
			if (type == FolderType.DeviceRoot)
			{
				if (device == null)
					return null;
			}
			// ノード階層を開けた範囲で適合するものを探す
			for (int pos = 0; pos < nodes.Count; ++pos)
			{
				childNode = nodes[pos] as DSSTreeNode;
				if (childNode == null)
					continue;
				// Nodes with neither a folder nor a device are skipped, and so are their children.
				if ((childNode.TreeFolder == null) &&
					(childNode.TreeDevice == null))
					continue;
				// フォルダは存在する
				if (type == FolderType.DeviceRoot)
				{
					// For DeviceRoot, the node's folder must be missing, DeviceManager or
					// DeviceRoot, and its device must equal device. This branch never goes into
					// children, so only the given level is searched.
					if (((childNode.TreeFolder == null)
						|| (childNode.TreeFolder.FolderType == FolderType.DeviceManager)
						|| (childNode.TreeFolder.FolderType == FolderType.DeviceRoot))
						&& (childNode.TreeDevice == device))
					{
						resultNode = childNode;
						break;
					}
				}
				else
				{
					if ((childNode.TreeFolder != null)
						&& (childNode.TreeFolder.FolderType == type))
					{
						// TreeFolderの判定
						if (ignoreID || (childNode.TreeFolder.FolderID == id))
						{
							// The devices are compared with ==, so a search with a null device
							// matches only nodes whose TreeDevice is null.
							if(childNode.TreeDevice == device)
							{
								resultNode = childNode;
								break;
							}
						}
					}
					// Children are searched only when the node itself did not match; they are
					// searched even when its folder type differs.
					if (searchChild == true)
					{
						childResultNode = FindNode(nodes[pos].Nodes, type, id, device,
							searchChild, ignoreID);
						if (childResultNode != null)
						{
							resultNode = childResultNode;
							break;
						}
					}
				}
			}
			return resultNode;
		}

		/// <summary>
		/// Looks only at the given level, with no recursion, and returns the first node whose
		/// TreeDevice equals device; a null device never matches.
		/// </summary>
		public DSSTreeNode FindNode(
			TreeNodeCollection nodes, Device device
		)
		{
			DSSTreeNode resultNode = null;
			DSSTreeNode childNode = null;
			// ノード階層を開けた範囲で適合するものを探す
			for (int pos = 0; pos < nodes.Count; ++pos)
			{
				childNode = nodes[pos] as DSSTreeNode;
				// ノード検索
				if ((childNode != null) &&
					(childNode.TreeDevice != null) &&
					(childNode.TreeDevice == device))
				{
					resultNode = childNode;
					break;
				}
			}
			return resultNode;
		}

		/// <summary>
		/// Recursive search on type and ID that ignores devices; SeekParentFolder uses it to find a
		/// parent node wherever it lies.
		/// </summary>
		public DSSTreeNode FindNode(
			TreeNodeCollection nodes, FolderType type,
			int id
		)
		{
			DSSTreeNode resultNode = null;
			DSSTreeNode childResultNode = null;
			DSSTreeNode childNode = null;
			// ノード階層を開けた範囲で適合するものを探す
			for (int pos = 0; pos < nodes.Count; ++pos)
			{
				childNode = nodes[pos] as DSSTreeNode;
				// ノード検索
				if (childNode != null)
				{
					if ((childNode.TreeFolder != null) &&
						(childNode.TreeFolder.FolderType == type) &&
						(childNode.TreeFolder.FolderID == id))
					{
						resultNode = childNode;
						break;
					}
					// 子ノード検索
					childResultNode = FindNode(nodes[pos].Nodes, type, id);
					if (childResultNode != null)
					{
						resultNode = childResultNode;
						break;
					}
				}
			}
			return resultNode;
		}

		/// <summary>
		/// Adds each node's folder and then, if it has one, its subtree's folders, giving a
		/// pre-order list; nodes without a folder are skipped along with their subtree.
		/// </summary>
		private void GetNodeFolders(TreeNodeCollection nodes , ref List<FolderReference> folders)
		{
			for (int pos = 0; pos < nodes.Count; ++pos)
			{
				DSSTreeNode childNode = nodes[pos] as DSSTreeNode;
				if(childNode != null)
				{
					if(childNode.TreeFolder != null)
					{
						folders.Add(childNode.TreeFolder);
						GetNodeFolders(nodes[pos].Nodes,
									   ref folders);
					}
				}
			}
		}
		//////////////////////////////////////////////////////////////////////
		//機能:		ツリービューのポップアップメニューに項目追加
		//返り値:none
		//////////////////////////////////////////////////////////////////////
		public void AddContextMenuItem(
			ContextMenuStrip strip,
			int[] ids,
			string[] images,
			Device device,
			EventHandler[] events,
			EnableCheck[] checks
		)
		{
			
		}

		/// <summary>
		/// Delegate type used in the parameter list of AddContextMenuItem.
		/// </summary>
		public delegate bool EnableCheck();
		
		//////////////////////////////////////////////////////////////////////
		//機能説明:		ドロップ完了時の処理
		//引数:			object sender
		//				DragEventArgs e
		//返り値:		none
		//////////////////////////////////////////////////////////////////////
		private void DSSTreeView_DragDrop(object sender, DragEventArgs e)
		{
		}
		//////////////////////////////////////////////////////////////////////
		//機能説明:		ドラッグ入力時の処理
		//引数:			object sender
		//				DragEventArgs e
		//返り値:		none
		//////////////////////////////////////////////////////////////////////
		private void DSSTreeView_DragEnter(object sender, DragEventArgs e)
		{
		}
		//////////////////////////////////////////////////////////////////////
		//機能説明:		ドラッグ操作がツリービューから出ていくときの処理
		//引数:			object sender
		//				DragEventArgs e
		//返り値:		none
		//////////////////////////////////////////////////////////////////////
		private void DSSTreeView_DragLeave(object sender, EventArgs e)
		{
			// Leaving the control ends the drag state through the DragNode setter, which scrolls
			// the dragged node into view and redraws it.
			DragNode = null;
			dragPreviousNode = null;
			Invalidate();
		}

		//////////////////////////////////////////////////////////////////////
		// ドラッグ中ノードプロパティ
		//////////////////////////////////////////////////////////////////////
		public DSSTreeNode DragNode
		{
			// The setter acts only when the value changes. Going from null to a node starts a
			// drag, and going from a node to null ends one by scrolling the dragged node and its
			// neighbours into view; the old and new areas are then invalidated.
			get { return dragNode; }
			set
			{
				if (dragNode != value)
				{
					if ((dragNode == null) && (value != null))
					{
						// When a drag starts with nothing selected, the dragged node is selected,
						// so that SelectedNode.Bounds below has a node to read.
						if (SelectedNode == null)
							SelectedNode = value;
						Invalidate(SelectedNode.Bounds);
					}
					else if ((dragNode != null) && (value == null))
					{
						// ドラッグ終了時
						dragNode.EnsureVisible();
                        // This block runs at the end of a drag, before dragNode is cleared. It
                        // picks which neighbour to bring into view depending on the dragged
                        // folder's type and where it sits under its parent.
                        DSSTreeNode node = dragNode;
                        DSSTreeNode parentNode = null;
                        if (dragNode.Parent != null)
                        {
                            parentNode = dragNode.Parent as DSSTreeNode;
                        }
						// A FolderA node brings its parent into view. FolderB through FolderG
						// bring into view the sibling at position 0 through 5, or that sibling's
						// last child when it is expanded and has children.
						if (parentNode != null)
						{
							// 孫ノードが作成された時の挙動
							if (node.TreeFolder.FolderType == FolderType.FolderA)
							{
								parentNode.EnsureVisible();
							}
                            else if (node.TreeFolder.FolderType == FolderType.FolderB)
							{
								// For example, a FolderB node looks at parentNode.Nodes[0]. If
								// that node is expanded and has children, its last child is shown,
								// so the area just above the dragged node is visible.
								if (parentNode.Nodes[0].Nodes.Count != 0
									&& parentNode.Nodes[0].IsExpanded == true)
								{
									parentNode.Nodes[0].LastNode.EnsureVisible();
								}
								else
								{
									parentNode.Nodes[0].EnsureVisible();
								}
							}
                            else if (node.TreeFolder.FolderType == FolderType.FolderC)
							{
								if (parentNode.Nodes[1].Nodes.Count != 0
									&& parentNode.Nodes[1].IsExpanded == true)
								{
									parentNode.Nodes[1].LastNode.EnsureVisible();
								}
								else
								{
									parentNode.Nodes[1].EnsureVisible();
								}
							}
                            else if (node.TreeFolder.FolderType == FolderType.FolderD)
							{
								if (parentNode.Nodes[2].Nodes.Count != 0
									&& parentNode.Nodes[2].IsExpanded == true)
								{
									parentNode.Nodes[2].LastNode.EnsureVisible();
								}
								else
								{
									parentNode.Nodes[2].EnsureVisible();
								}
							}
                            else if (node.TreeFolder.FolderType == FolderType.FolderE)
							{
								if (parentNode.Nodes[3].Nodes.Count != 0
									&& parentNode.Nodes[3].IsExpanded == true)
								{
									parentNode.Nodes[3].LastNode.EnsureVisible();
								}
								else
								{
									parentNode.Nodes[3].EnsureVisible();
								}
							}
                            else if (node.TreeFolder.FolderType == FolderType.FolderF)
							{
								if (parentNode.Nodes[4].Nodes.Count != 0
									&& parentNode.Nodes[4].IsExpanded == true)
								{
									parentNode.Nodes[4].LastNode.EnsureVisible();
								}
								else
								{
									parentNode.Nodes[4].EnsureVisible();
								}
							}
                            else if (node.TreeFolder.FolderType == FolderType.FolderG)
							{
								if (parentNode.Nodes[5].Nodes.Count != 0
									&& parentNode.Nodes[5].IsExpanded == true)
								{
									parentNode.Nodes[5].LastNode.EnsureVisible();
								}
								else
								{
									parentNode.Nodes[5].EnsureVisible();
								}
							}
							else if (dragNode.TreeFolder.FolderType == FolderType.CustomFolder)
							{
								// For a custom folder with no children, the last child of the
								// first sibling is shown when that sibling is expanded and has
								// children; otherwise the position of the folder among its
								// siblings decides.
								if (dragNode.Nodes.Count == 0
									&& parentNode.Nodes[0].Nodes.Count != 0
									&& parentNode.Nodes[0].IsExpanded == true)
								{
									parentNode.Nodes[0].LastNode.EnsureVisible();
								}
								else
								{
									// With a single sibling there is nothing above the folder, so
									// the parent is shown instead.
									if (parentNode.Nodes.Count != 1) //ドロップ先に上から何番目としてドロップするかの計算
									{
										// The position is found by matching node text. For
										// example, a folder named "Work" at index 3 shows
										// Nodes[2], or Nodes[2]'s last child if Nodes[2] is
										// expanded. Index 0 shows the parent.
										int index = 0;
										for (int i = 0; i < parentNode.Nodes.Count; i++)
										{
											if (dragNode.Text == parentNode.Nodes[i].Text)
											{
												index = i;
												break;
											}
										}
										if (index > 0)
										{
											if (parentNode.Nodes[index - 1].Nodes.Count > 0
															&& parentNode.Nodes[index - 1].IsExpanded == true)
											{
												parentNode.Nodes[index - 1].LastNode.EnsureVisible();
											}
											else
											{
												parentNode.Nodes[index - 1].EnsureVisible();
											}
										}
										else
											parentNode.EnsureVisible();
									}
									else
										parentNode.EnsureVisible();
								}
							}
							else if(parentNode.TreeFolder.FolderType == FolderType.DictationTray
									&& dragNode.TreeFolder.FolderType != FolderType.DictationReport
									&& parentNode.Nodes[0].IsExpanded == true)
							{
								// Inside a DictationTray, any folder other than DictationReport
								// shows the last child of the first child when that child is
								// expanded.
								parentNode.Nodes[0].LastNode.EnsureVisible();
							}
							else
							{
								parentNode.EnsureVisible();
							}
						}
						else if (dragNode.PrevNode != null)
						{
							dragNode.PrevNode.EnsureVisible();
						}
						// After its neighbours, the first child of the dragged node is shown, or
						// if it has none the next sibling, so that the area below is visible too.
						if (dragNode.Nodes.Count != 0)
						{
							dragNode.Nodes[0].EnsureVisible();
						}
						else if (dragNode.NextNode != null)
						{
							dragNode.NextNode.EnsureVisible();
						}
						// Repaints the mouse-down node, whose background depends on whether a drag
						// is active.
						if (selectedNode != null)
						{
							Invalidate(selectedNode.Bounds);
						}
					}
					// The previous drag node's area and then the whole control are invalidated, so
					// the drag highlight left behind is cleared.
					if (dragPreviousNode != null)
					{
						Invalidate(dragPreviousNode.Bounds);
						Invalidate();
					}
					// Both fields take the new value, so on the next change dragPreviousNode holds
					// the node whose highlight has to be erased.
					dragNode = value;
					dragPreviousNode = value;
					if (dragNode != null)
					{
						Invalidate(dragNode.Bounds);
					}
				}
			}
		}
		//////////////////////////////////////////////////////////////////////
		// インバリデートパラメータ取得
		//////////////////////////////////////////////////////////////////////
		private void SetInvalidateRect(DSSTreeNode node, ref Rectangle rect)
		{
			// Grows rect so it also covers the node's invalid area and spans the rest of the
			// control's width. For example, rect (10,50,w,20) merged with area (5,30,w,20) gives
			// X=5, height |50-30|+20=40, Y=30 and width this.Width-5, which covers rows 30 to 70.
			Rectangle invalidArea = node.GetInvalidateRect();
			// 無効な範囲の場合は不要
			if (invalidArea.IsEmpty ||
				invalidArea.Width == 0 || invalidArea.Height == 0)
				return;
			// マージに関しては、範囲全体
			if (rect.IsEmpty == true)
			{
				rect = invalidArea;
				return;
			}
			// rectの大きさは右下の点からの場所を意味する
			rect.X = Math.Min(rect.X, invalidArea.X);
			// 面積はそれぞれの差の絶対値プラスそれぞれの面積
			int fullHeight = Math.Abs(rect.Y - invalidArea.Y) + rect.Height;
			// The larger of the two heights is kept, so merging an area inside rect never makes it
			// smaller.
			rect.Height = Math.Max(fullHeight, rect.Height);
			// Y is updated only after fullHeight has been computed, because that computation needs
			// the old Y.
			rect.Y = Math.Min(rect.Y, invalidArea.Y);
			// 横幅全体を含むように設定
			rect.Width = this.Width - rect.X;
		}
		//////////////////////////////////////////////////////////////////////
		// フォルダノード更新
		//////////////////////////////////////////////////////////////////////
		public void ModifyFolder(
			DSSTreeNode parentNode,
			FolderReference folder,
			Device device,
			bool seekCheck,
			ref bool transTrayNeedChange,
			ref Rectangle invalid
		)
		{
			// Brings a node into line with a changed folder: it adds the node if it is missing and
			// enabled, updates it if it is present and enabled, and removes it if it is present
			// and disabled. Then ModifyFolderEvent is raised and the method recurses into the
			// folder's subfolders with the node as their parent.
			TreeNodeCollection nodes = null;
			if (parentNode != null)
			{
				nodes = parentNode.Nodes;
			}
			else if (device != null && Nodes != null && Nodes.Count > 0)
			{
				// A device folder with no parent is searched for under the first root node, the
				// device manager node. Other folders with no parent are searched for in the whole
				// tree.
				nodes = Nodes[0].Nodes;	// デバイス管理をみる必要が無い
			}
			else
			{
				nodes = Nodes;
			}
			// The search goes through the subtree (searchChild true) and requires type, ID and
			// device to match.
			DSSTreeNode node = FindNode(
				nodes, folder.FolderType,
				folder.FolderID, device, true, false);

			// 表示速度向上のために作った
			bool isDisplayChange = true;


			// When an enabled folder has no node, the method adds one and returns before
			// ModifyFolderEvent is raised. Without a given parent, the parent comes from
			// SeekParentFolder.
			if (node == null)
			{
				// 見つからない
				if (folder.Enabled != null && folder.Enabled.Enabled == true)
				{
					if (parentNode == null)		// parentNode = undefined
					{
						// 子フォルダ指定外の追加
						DSSTreeNode parentFolderNode = SeekParentFolder(folder.FolderType);
						// A null parent from SeekParentFolder makes AddFolder put the folder at
						// the root level, or drop it if it is a letter or custom folder.
						AddFolder(parentFolderNode,
							folder, device, MediaSetting.NonSetting, false);
						return;
					}
					else
					{
						AddFolder(parentNode,
							folder, device, MediaSetting.NonSetting, false);
						return;
					}
				}
				else
				{
					isDisplayChange = false;
				}
			}
			else	// 見付かった
			{
				// ListChange becomes false when either path is missing, or when the new path
				// equals the old one (ignoring case) and the network flag is unchanged. Because &&
				// binds tighter than ||, the network flag is only compared when all four path
				// values are present.
				if (folder.Enabled != null && folder.Enabled.Enabled == true)
				{
					// 解消された場合(名前チェック不要)
					if (node.TreeFolder != null)
					{
						// PreviousFolderPath holds the path from the last update, so a change of
						// location is caught even after TreeFolder is replaced.
						if(node.TreeFolder.TargetPath == null
							|| folder.TargetPath == null
							|| node.TreeFolder.TargetPath.PathIs == null
							|| folder.TargetPath.PathIs == null
							|| String.Compare(node.PreviousFolderPath, folder.TargetPath.PathIs, true) == 0 
							&& node.TreeFolder.IsNetworkFolder == folder.IsNetworkFolder)
						{
							isDisplayChange = false;
						}
						// 受付御承状態より以下のフォルダは ＊除く
						// 盗撮防止無し，暗号化無し，ネットワーク判定変更無し
						//   法人向け アイコン表示設定によるもの
						//   一般  ネットワークドライブ指定持ち
						if (folder.FolderType == FolderType.TranscriptionistTray)
						{
							// The transcriptionist tray never asks for a list change. For other
							// types, a change in online state, ownership or encryption sets
							// transTrayNeedChange, which the caller gets back through the ref
							// parameter.
							isDisplayChange = false;
						}
						else if (node.TreeFolder.IsOnline != folder.IsOnline
							|| (node.TreeFolder.Ownership != null && folder.Ownership != null && node.TreeFolder.Ownership.Enabled != folder.Ownership.Enabled)
							|| (node.TreeFolder.AutoEncryption != null && folder.AutoEncryption != null && node.TreeFolder.AutoEncryption.Enabled != folder.AutoEncryption.Enabled)
						)
						{
							// オンライン/オフラインの場合は前の状態を保持して処理
							transTrayNeedChange = true;
						}
					}
					// The node takes the new folder reference; the text changes only when the name
					// is present and differs, and the stored path moves forward.
					node.TreeFolder = folder;
					if(folder.TargetName != null
						&& folder.TargetName.NameIs != null
						&& node.Text != folder.TargetName.NameIs)
					{
						node.Text = folder.TargetName.NameIs;
					}
					if (folder.TargetPath != null && folder.TargetPath.PathIs != null)
					{
						node.PreviousFolderPath = folder.TargetPath.PathIs;
					}
					// The node's area is merged into the caller's rectangle.
					SetInvalidateRect(node, ref invalid);
				}
				else
				{
					// A disabled folder loses its node. Because node is null afterwards, the
					// subfolder recursion at the end is skipped.
					node.Remove();
					node = null;		// ノードnullの上で判定する
					isDisplayChange = false;
				}
			}
			// With seekCheck, the parent folder's SubFolders list is updated to hold this new
			// reference. The parent is the given node, or the one from SeekParentFolder when none
			// was given.
			if (folder.Enabled != null && folder.Enabled.Enabled == true)
				{
					if (seekCheck == true)
					{
						DSSTreeNode newParentNode = null;
						if (parentNode == null)		// parentNode = undefined
						{
							// 子フォルダ指定外の追加
							newParentNode = SeekParentFolder(folder.FolderType);
						}
						else
						{
							newParentNode = parentNode;
						}

						//フォルダの更新・アップデート
						// フォルダアップデート処理
						subfolderUpdate(newParentNode, folder);
					}
				}
			// 録音トレイの参照を更新する
			if (folder.FolderType == FolderType.RecordingTray)
			{
				// The cached recording tray and outbox nodes are refreshed whether or not a
				// visible node was found.
				recordingTrayNode.TreeFolder = folder;
				if(folder.TargetName != null)
				{
					recordingTrayNode.Text = folder.TargetName.NameIs;
				}
			}

			if (folder.FolderType == FolderType.DictationOutBox)
			{
				dictationOutBoxNode.TreeFolder = folder;
				if(folder.TargetName != null)
				{
					dictationOutBoxNode.Text = folder.TargetName.NameIs;
				}
			}

			// The event carries the node, which is null when it was removed or never existed, and
			// whether the file list should refresh.
			FolderEventArgs e = new FolderEventArgs();
			e.Folder = folder;
			e.Node = node;
			e.DeviceObj = device;
			e.ListChange = isDisplayChange;
			OnModifyFolder(e);
			// A removed node stops the recursion here.
			if (node == null)
				return;
			if (folder.SubFolders == null)
				return;
			if (folder.SubFolders.Count == 0)
				return;
			// 検索フォルダの子フォルダが見付からなかったら階層化を破棄（等価処理）
			foreach (
				FolderReference child in folder.SubFolders
			)
			{
				// Child folders are searched for under this node with seekCheck false, and they
				// share the same flag and rectangle.
				ModifyFolder(
					node, child, device, false, ref transTrayNeedChange, ref invalid);
			}
		}

        // サブフォルダの更新処理
        private void subfolderUpdate(DSSTreeNode node, FolderReference folder)
        {
            // Replaces every entry in node.TreeFolder.SubFolders that has the same type and ID as
            // folder, so the parent's list holds the latest reference; a node without a folder or
            // subfolder list is left unchanged.
            int i;
            if (node == null || node.TreeFolder == null
                || node.TreeFolder.SubFolders == null)
            {
                return;
            }

            for (i = 0; i < node.TreeFolder.SubFolders.Count; i++)
            {
                if (node.TreeFolder.SubFolders[i].FolderType == folder.FolderType
                    && node.TreeFolder.SubFolders[i].FolderID == folder.FolderID)
                {
                    node.TreeFolder.SubFolders[i] = folder;
                }
            }
        }

		//////////////////////////////////////////////////////////////////////
		// 特定フォルダ接続ノード検索
		//////////////////////////////////////////////////////////////////////
		private DSSTreeNode SeekParentFolder(FolderType type)
		{
			// Maps a folder type to the folder type of its fixed parent, then finds that parent's
			// node. Types mapped to Unknown, and parents that have no folder or node, give null.
			FolderType parent = FolderType.Unknown;
			switch (type)
			{
				case FolderType.DictationReport:
				case FolderType.Z:
				case FolderType.RecordingTray:
				case FolderType.DictationInbox:
				case FolderType.DictationOutBox:
				case FolderType.Finished:
				case FolderType.Backup:
				case FolderType.RecycleBox:
				case FolderType.TranscriptionistTray:
					parent = FolderType.DictationTray;
					break;
				case FolderType.Unknown:
				case FolderType.Blank:
				case FolderType.DeviceManager:
				case FolderType.DeviceRoot:
				case FolderType.DictationTray:
				case FolderType.CustomFolder:
				case FolderType.DocumentTray:
					parent = FolderType.Unknown;
					break;
				case FolderType.DictationEmail:
				case FolderType.DictationFTP:
					parent = FolderType.DictationOutBox;
					break;
				case FolderType.OutboxForDictation:
				case FolderType.PCSoftForDictation:
					parent = FolderType.DocumentTrayForDictation;
					break;
                case FolderType.MyDocument:
				case FolderType.DocumentTrayForDictation:
					parent = FolderType.DocumentTray;
					break;
				case FolderType.FolderA:
				case FolderType.FolderB:
				case FolderType.FolderC:
				case FolderType.FolderD:
				case FolderType.FolderE:
				case FolderType.FolderF:
				case FolderType.FolderG:
                case FolderType.Forwarded:
					parent = FolderType.DictationReport;
					break;
				// HardwareForDictation sits under DocumentTray in the Transcription module and
				// under DictationTray in any other module.
				case FolderType.HardwareForDictation:
					parent = FolderType.DocumentTray;
					if(UtilDataManager.GetInstance().ModuleType != OptionManagement.ModuleType.Transcription)		// 一般
						parent = FolderType.DictationTray;
					break;
				case FolderType.SpeechRecognition:
					// SpeechRecognition is placed under whatever node carries the Blank folder
					// type.
					parent = FolderType.Blank;
					break;
				case FolderType.SpeechRecognitionQueue:
				case FolderType.Adaptation:
				case FolderType.SpeechRecognitionFinished:
					parent = FolderType.SpeechRecognition;
					break;
				case FolderType.AdaptationSend:
                case FolderType.AdaptationWaitingList:
					parent = FolderType.Adaptation;
					break;
				default:
					parent = FolderType.Unknown;
					break;
			}
			if (parent == FolderType.Unknown)
				return null;
			// The parent folder is found with a null device and any ID, so only a node without a
			// device can supply it; the RecordingTray and DictationOutBox fallbacks also apply.
			FolderReference reference = GetFolder(parent, null);
			if(reference == null)
				return null;
			// The parent node is then looked up by type and ID anywhere in the tree, with devices
			// ignored.
			return FindNode(Nodes, reference.FolderType, reference.FolderID);
		}
		//////////////////////////////////////////////////////////////////////
		//一括変更対応
		//////////////////////////////////////////////////////////////////////
		public void SeekMuchFolder(FolderReference updateFolder)
		{
			// Collects updateFolder and all of its descendant folders, then removes the tree nodes
			// below updateFolder whose folders are no longer in that set.
			List<FolderReference> folders = new List<FolderReference>();
			//この子フォルダを[0]省いて、リストに追加する。
			folders = GetTragetFolderList(updateFolder);

			// Removal is limited to the updated node's own subtree.
			updateDeleteNode(updateFolder, folders);
		}

		///////////////////////////////////////////////////////////////
		//機能		：いらないノードを削除する
		//引数		：更新されたフォルダ・ファイルオペレーションから取得した各フォルダの参照
		//返り値	：
		//関数		：
		///////////////////////////////////////////////////////////////
		private void updateDeleteNode(FolderReference updateFolder, List<FolderReference> folderList)
		{
			// For each folder in the tree, a match by type and ID is looked for in folderList.
			// When none exists, the node is removed, but only if it is updateNode or lies below
			// it; each removal raises DeleteFolderEvent.
			if (folderList == null)
				return;
			bool foundInList = false;
			// Searched with a null device, so only nodes without a device can be the update node
			// or be deleted here.
			DSSTreeNode updateNode = FindNode(Nodes, updateFolder.FolderType, updateFolder.FolderID, null, true, false);

			// 削除するノードリストを作成する

			//  ツリービューノードを、FolderReference型に入れたノードリストを作成する
			//	folderListと同じな物を探して、無いものを
			List<DSSTreeNode> deleteNodeList = new List<DSSTreeNode>();

			// NodeFolders is a fresh list, so nodes can be removed later without changing the list
			// being looped over; removal is left until after the loop anyway.
			foreach (FolderReference folder in NodeFolders)
			{
				foundInList = false;

				// DSSTreeView内のフォルダとfoldelListに入っているもの（FolderOperationから取得している物）
				// の比較を行う
				foreach (FolderReference reference in folderList)
				{
					// Folders count as the same when their ID and type are equal, so a new
					// reference for the same folder is not deleted.
					if (reference.FolderID == folder.FolderID
						&& reference.FolderType == folder.FolderType)
					{
						foundInList = true;
						break;
					}
				}

				if (foundInList == false)
				{
					//foundInListがfalseなら、削除対象(ゴミ箱由来でネットワークが来てないと取得対象になってしまう） 親ノードフォルダIDを求める
					DSSTreeNode deleteNode = FindNode(Nodes, folder.FolderType, folder.FolderID, null, true, false);

					// 更新フォルダの子孫ノードでないか確認する
					DSSTreeNode matchNode = deleteNode;
					// Walks up through the parents until it reaches updateNode, which makes the
					// node a descendant, or runs out of parents. Nodes outside the updated subtree
					// are never deleted.
					while (matchNode != null)
					{
						if (matchNode == updateNode)
						{
							// 子孫ノードを見つけた場合のみ、 削除ノードリストに追加する(探査終了)
							deleteNodeList.Add(deleteNode);
							break;
						}
						matchNode = (DSSTreeNode)matchNode.Parent;
					}

				}
			}
			// The event arguments are filled from the node before it is removed, and the event
			// fires after removal.
			if (deleteNodeList != null)
			{
				foreach (DSSTreeNode deleteNode in deleteNodeList)
				{
					if (deleteNode != null)
					{
						FolderEventArgs e = new FolderEventArgs();
						e.Folder = deleteNode.TreeFolder;
						e.DeviceObj = deleteNode.TreeDevice;
						deleteNode.Remove();
						OnDeleteFolder(e);
					}
				}
			}
		}
		//////////////////////////////////////////////////////////////////////
		// 再帰的してフォルダにたどり着き、リストに追加する。
		//////////////////////////////////////////////////////////////////////
		private List<FolderReference> GetTragetFolderList(FolderReference folder)
		{
			// The result starts with folder itself and goes on with its descendants in depth-first
			// order.
			List<FolderReference> folderList = new List<FolderReference>();
			// 元は配列で持っていた為、削除すると、配列の要素数を1つ減らす必要があるので
			// parentfolderより下層にあるフォルダ全てを追加する。
			folderList.Add(folder);

			GetFolders(folder.SubFolders, ref folderList);
			return folderList;
		}
		//////////////////////////////////////////////////////////////////////
		// 再帰的してフォルダにたどり着き、リストに追加する。
		//////////////////////////////////////////////////////////////////////
		private void GetFolders(
			List<FolderReference> folders, ref List<FolderReference> foldersList)
		{
			// Adds each non-null folder not already in the list (checked with Contains) and then
			// its own subfolders, so a folder listed twice appears once.
			if (folders == null)
				return;
			for (int pos = 0; pos < folders.Count; ++pos)
			{
				FolderReference folder = folders[pos];
				if (folder == null) continue;

				if (!foldersList.Contains(folder))
					foldersList.Add(folder);

				GetFolders(folders[pos].SubFolders, ref foldersList);
			}
		}
		//////////////////////////////////////////////////////////////////////
		// 指定フォルダノード削除
		//////////////////////////////////////////////////////////////////////
		public void DeleteFolder(List<FolderReference> folders, Device device)
		{
			// Removes the node of each folder that has one. A folder with no node raises
			// DeleteFolderEvent only when a device was given, so device listeners are told even
			// when there is no visible node.
			if (folders == null)
				return;
			foreach (FolderReference folder in folders)
			{
				TreeNodeCollection nodes = Nodes;
				//【0】維持.
				DSSTreeNode node = FindNode(
					nodes, folder.FolderType, folder.FolderID, device, true, false);
				// With no device, a folder missing from the tree is skipped and no event is
				// raised.
				if (node == null && device == null)
				{	// ツリーに存在せず、対象でもないなら通知処理なし
					continue;
				}
				FolderEventArgs e = new FolderEventArgs();
				e.Folder = folder;
				e.DeviceObj = device;
				if (node != null)
				{
					node.Remove();
				}
				OnDeleteFolder(e);

				
			}
		}
		//////////////////////////////////////////////////////////////////////
		// 仮想フォルダ相対パス取得
		//////////////////////////////////////////////////////////////////////
		public DSSTreeNode GetVirtualFolderPath(
			TreeNodeCollection nodes, FolderReference folder, ref String path)
		{
			// Finds the folder's node and builds a backslash-separated path of node texts from the
			// root down. For example, for FolderA "My A" under DictationTray "Tray", the recursion
			// first sets path to "My A", and the outer level makes it "Tray\\My A".
			DSSTreeNode tmpNode = null;
			DSSTreeNode resultNode = null;
			for (int pos = 0; pos < nodes.Count; ++pos)
			{
				tmpNode = nodes[pos] as DSSTreeNode;
				if (tmpNode != null)
				{
					// Each node is checked for a match first, then the two cached tray types, then
					// the node's subtree.
					if (IsSameFolder(tmpNode.TreeFolder, folder))
					{
						resultNode = tmpNode;
						break;
					}
					// For RecordingTray or DictationOutBox, the first node checked that is not the
					// folder itself settles the search with the cached node, so the path is then
					// only that cached node's text.
					if(folder != null && folder.FolderType == FolderType.RecordingTray)
					{
						resultNode = recordingTrayNode;
						break;
					}
					if(folder != null && folder.FolderType == FolderType.DictationOutBox)
					{
						resultNode = dictationOutBoxNode;
						break;
					}
					// A match in the subtree makes this node the result, so its text is added in
					// front on the way back up.
					if (GetVirtualFolderPath(nodes[pos].Nodes, folder, ref path) != null)
					{
						resultNode = nodes[pos] as DSSTreeNode;
						break;
					}
				}
			}
			if (resultNode == null)
				return null;
			if (resultNode.TreeFolder == null)
				return null;
			// The deepest match sets the path; each outer level adds its own text and a backslash
			// in front.
			if (path.Length == 0)
			{
				path = resultNode.Text;
			}
			else
			{
				// ノードのStringを 前に付けるのが手間
				StringBuilder sb = new StringBuilder();
				sb.Append(path);
				sb.Insert(0, "\\");
				sb.Insert(0, (resultNode as DSSTreeNode).Text);
				path = sb.ToString();
			}
			return resultNode;
		}
		public String GetVirtualFolderPath(
			FolderReference folder)
		{
			// Starts from an empty path and returns it; when the folder is not found, the result
			// stays empty.
			String path = "";
			GetVirtualFolderPath(Nodes, folder, ref path);
			return path;
		}
		//////////////////////////////////////////////////////////////////////
		// 子ノードの完了済み総数を取得
		//////////////////////////////////////////////////////////////////////
		private int GetChildlenFinishedAllCount(TreeNodeCollection nodes)
		{
			// Adds up FinishedAllCount for each child and goes deeper only into expanded children.
			// A collapsed child already holds its subtree's total from DSSTreeView_AfterCollapse,
			// and an expanded child holds only its own count. For example, an expanded child with
			// 3 plus its collapsed child with 4 adds 7.
			int finishedCount = 0;
			foreach (TreeNode node in nodes)
			{
				DSSTreeNode dssNode = node as DSSTreeNode;
				if (dssNode != null)
				{
					finishedCount += dssNode.FinishedAllCount;
					if (dssNode.IsExpanded == true)
					{
						finishedCount +=
							GetChildlenFinishedAllCount(dssNode.Nodes);
					}
				}
			}
			return finishedCount;
		}
		//////////////////////////////////////////////////////////////////////
		// ツリーアイコン作成、描画
		//////////////////////////////////////////////////////////////////////
		protected void DrawTreeIcon(
			Graphics g, int index, Rectangle bounds)
		{
			// Draws the image to the left of bounds and centres it vertically; for example, bounds
			// at Y=40 with height 20 and a 16-pixel image draw at Y=42. Index -1, a key that is
			// not found, draws nothing.
			if (index != -1)
			{
				Image image = ImageList.Images[index];
				ImageList.Draw(g,
							   new Point(bounds.X - image.Width,
									bounds.Y + (bounds.Height - image.Height) / 2),
							   index);
			}
		}

		protected Rectangle GetTextBoundsInReadOnlyMode(Rectangle bounds)
		{
			// Makes sure dlpIconImageMargin is set before it is used.
			InitialozeDlpIconImage();
			// Moves the text to the right by the margin; for a 16-pixel-wide DLP image, that is 12
			// pixels.
			int x = bounds.X + dlpIconImageMargin;
			return new Rectangle(new Point(x, bounds.Y), bounds.Size);
		}

		// データロス防止モードフォルダ(Device配下のDPTフォルダ)に対して
		// 描画用指定されたデバイスアイコンを描画する
		// アイコン指定情報はbounds
		protected void DrawDataLossPreventionDeviceIcon(Graphics g, Rectangle bounds)
		{
			// Draws the DLP icon just to the left of the already shifted bounds, in the space
			// freed by GetTextBoundsInReadOnlyMode.
			int dlpIconImageIndex = InitialozeDlpIconImage();
			int margin = dlpIconImage.Width;
			int location_x = bounds.X - margin;
			int location_y = bounds.Y + (bounds.Height - dlpIconImage.Height) / 2;
			ImageList.Draw(g, new System.Drawing.Point(location_x, location_y), dlpIconImageIndex);
		}

		// 指定可能なデータロス防止モードのアイコンを指定
		// 一回目に値を設定したなら、それ以後処理を行わない
		// 抑止中表示に使用するアイコンもデータロス防止モードのアイコン
		// 全て同一とする
		private int InitialozeDlpIconImage()
		{
			// Caches the DLP image and margin on the first call only, and returns its index on
			// every call.
			int index = ImageList.Images.IndexOfKey(DlpIcon);
			if (dlpIconImage == null)
			{
				dlpIconImage = ImageList.Images[index];
				dlpIconImageMargin = dlpIconImage.Width - 4;
			}
			return index;
		}
		public static int GetNumOfItems(DSSTreeNode node, FolderReference folder)
		{
			// Returns 0 when the folder or node is missing, and for any type not listed below;
			// DrawTreeText shows no count for 0.
			if (folder == null || node == null)
				return (0);	// フォルダ/ノードなし
			FolderType type = folder.FolderType;
			int itemCount = 0;
			// 仕様書「文書トレイの表示数」の記載に従う
			if (type == FolderType.DictationEmail || type == FolderType.DictationFTP
				|| type == FolderType.OutboxForDictation || type == FolderType.PCSoftForDictation)
			{
				// Outbox-type folders show the folder's Contents value, converted to int.
				itemCount = (int)folder.Contents;
			}
			else if (type == FolderType.FolderA || type == FolderType.FolderB || type == FolderType.FolderC
				|| type == FolderType.FolderD || type == FolderType.FolderE || type == FolderType.FolderF
				|| type == FolderType.FolderG || type == FolderType.Z || type == FolderType.CustomFolder
				|| type == FolderType.RecordingTray || type == FolderType.DictationInbox || type == FolderType.Forwarded
				|| type == FolderType.Finished || type == FolderType.Backup
				|| type == FolderType.RecycleBox || type == FolderType.TranscriptionistTray
				|| type == FolderType.HardwareForDictation
				)
			{
				// Letter, custom and tray folders show the node's aggregate finished count, but
				// only in the Transcription module; in other modules they show nothing.
				if(UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.Transcription)
				{

					itemCount = node.FinishedAllCount;
				}
				else
				{
					itemCount = 0;
				}
			}
			else if (type == FolderType.SpeechRecognitionQueue)
			{
				// The queue count is read from the delegate each time the node is drawn.
				itemCount = CallGottenSRQueueItemCount();
			}
            else if(type == FolderType.Adaptation)
            {
                // Adaptation shows the node's aggregate finished count in every module.
                itemCount = node.FinishedAllCount;
            }
            else if (type == FolderType.AdaptationWaitingList)
            {
                // 適応学習データ待機リスト件数を取得する
                itemCount = CallToGetAdaptationWaitingListItemCount();
            }
			return itemCount;
		}

		// SRキューのアイテム件数取得メソッド呼出
		public static int CallGottenSRQueueItemCount()
		{
			// Returns 0 when no delegate has been set.
			int result = 0;
			if (gottenSRQueueItemCount != null)
			{
				result = gottenSRQueueItemCount.Invoke();
			}
			return result;
		}

        // 適応学習データ待機リストのアイテム件数取得メソッド呼出
        public static int CallToGetAdaptationWaitingListItemCount()
        {
            // Returns 0 when no delegate has been set.
            int result = 0;
            if (getAdaptationWaitingListItemCount != null)
            {
                result = getAdaptationWaitingListItemCount.Invoke();
            }
            return result;
        }

		// 特定のフォルダに、件数に関するTextを描画する
		protected void DrawTreeText(
			Graphics g, DSSTreeNode node, Rectangle bounds, bool focused)
		{
			// Draws nothing while the label is being edited, so the edit box is not covered.
			if (node.IsEditing == true)
				return;
			// フォルダ名描画
			SizeF strSizeText = g.MeasureString(node.Text, node.NodeFont);
			// The highlight text colour is used only when the node is both focused and selected;
			// DSSTreeView_DrawNode works out that flag.
			Brush targetBrush = focused ? highlightTextBrush : textBrush;
			g.DrawString(
				node.Text, node.NodeFont, targetBrush,
				bounds.X, bounds.Y + (bounds.Height - strSizeText.Height) / 2);
			// フォルダ判定
			if (node.TreeFolder == null)
				return;
			// 件数取得
			int itemCount = GetNumOfItems(node, node.TreeFolder);
			// A count of zero leaves only the name drawn.
			if (itemCount == 0)
				return;
			string strNum = String.Format("({0})", itemCount);
			// 桁数描画
			SizeF strSizeNum = g.MeasureString(strNum, node.NodeFont);
			// The count, for example "(5)", is drawn in blue just after the name, starting at the
			// name's measured width.
			g.DrawString(strNum, node.NodeFont, numOfItemTextBrush,
				bounds.X + strSizeText.Width,
				bounds.Y + (bounds.Height - strSizeNum.Height) / 2);
		}

		private bool DrawBackColor(
			TreeNodeStates states,
			Graphics graphics,
			DSSTreeNode node,
			Rectangle bounds,
			bool isDlpDeviceNode
		)
		{
			// Picks a DrawType from the node state and the drag state, then paints it. It returns
			// false, and paints nothing, for a node that is neither selected nor focused while no
			// drag is active.
			DrawType drawType = DrawType.Unknown;
			// ドラッシュ＆ドロップで描画
			if (DragNode != null)
			{
				// During a drag the selected node gets DragAndSelect, but if it is the dragged
				// node it gets DragNode, because the second check overrides the first.
				if (IsNodeStatus(states, TreeNodeStates.Selected))
				{
					// 選択されている
					drawType = DrawType.DragAndSelect;
				}
				// The node is compared with the field directly; DragNode above reads the same
				// field.
				if (node == dragNode)
				{
					drawType = DrawType.DragNode;
				}
			}
			else if (IsNodeStatus(states, TreeNodeStates.Selected))
			{
				// 選択されている
				if (!IsNodeStatus(states, TreeNodeStates.Focused))
				{
					// フォーカスがない
					drawType = DrawType.SelectAndNotFocus;
				}
				else
				{
					// フォーカスあり
					drawType = DrawType.SelectAndFocus;
				}
			}
			// 選択されていない通常ノード
			else if (IsNodeStatus(states, TreeNodeStates.Focused))
			{
				// フォーカスあり
				drawType = DrawType.SelectAndFocus;
			}
			// 描画タイプがなければ抜ける
			if (drawType == DrawType.Unknown)
				return false;
			// 描画後に戻るなどするため背景描画メソッドを使用
			DrawBackColor(graphics, node, bounds, drawType, isDlpDeviceNode);
			// A focused node that is not selected is painted with the same focused style as a
			// selected focused node.
			return true;
		}

		private void DrawBackColor(Graphics g, DSSTreeNode node,
			Rectangle bounds, DrawType drawType, bool isDlpDeviceNode)
		{
			// The base fill is three pixels larger than the measured text on each axis, so the
			// earlier highlight's edges are covered. On DLP device nodes it also reaches left by
			// the margin to cover the DLP icon area.
			SizeF strSize = g.MeasureString(node.Text, node.NodeFont);
			float x = bounds.X;
			float width = strSize.Width + 3;
			float height = strSize.Height + 3;
			// Only the base fill is widened; the highlight rectangles below still start at
			// bounds.X.
			if (isDlpDeviceNode)
			{
				width += dlpIconImageMargin;
				x -= dlpIconImageMargin;
			}

			// 背景色の塗りつぶし
			g.FillRectangle(foundationBrush, x, bounds.Y, width, height);
			// Each style paints over the base fill, and SelectAndFocus also draws the black frame.
			if (drawType == DrawType.SelectAndNotFocus)
			{
				g.FillRectangle(selectAndNotFocusBrush, bounds.X, bounds.Y,
					strSize.Width, strSize.Height);
			}
			else if(drawType == DrawType.DragNode)
			{
				g.FillRectangle(dragNodeBrush, bounds.X, bounds.Y,
					strSize.Width, strSize.Height);
			}
			else if (drawType == DrawType.SelectAndFocus)
			{
				g.FillRectangle(selectAndFocusBrush, bounds.X, bounds.Y,
					strSize.Width, strSize.Height);
				g.DrawRectangle(flamePen, bounds.X, bounds.Y,
					strSize.Width, strSize.Height);
			}
		}

		protected static bool IsNodeStatus(TreeNodeStates target, TreeNodeStates sample)
		{
			// True only when every bit of sample is set in target; for example, Selected|Focused
			// against Selected gives true.
			if ((target & sample) == sample)
				return true;
			return false;
		}
		private void DrawBackColor(Graphics g, DSSTreeNode node,
			Rectangle bounds, int drawType)
		{
			// Fills the text area with Control for 0, ControlDark for 1, and otherwise Window with
			// three pixels of padding; a new brush is made on every call.
			SizeF strSize = g.MeasureString(node.Text, node.NodeFont);
			Brush bBrush;
			float width = strSize.Width;
			float height = strSize.Height;
			if (drawType == 0)
			{
				// ノードに選択した
				bBrush = new SolidBrush(SystemColors.Control);
			}
			else if (drawType == 1)
			{
				bBrush = new SolidBrush(SystemColors.ControlDark);
			}
			else
			{
				// ベースフォームです
				bBrush = new SolidBrush(SystemColors.Window);
				width += 3;
				height += 3;
			}
			g.FillRectangle(bBrush, bounds.X, bounds.Y,
				width, height);
		}

		//////////////////////////////////////////////////////////////////////
		// ツリービューリストへのフォルダ表示追加
		// (左ツリー表示イベント用 右ビュー軽いけどイベントは..)
		//////////////////////////////////////////////////////////////////////
		public void AddFolder(DSSTreeNode parentNode,
						FolderReference folder, Device device,
						MediaSetting mediaSettings, bool needExtend)
		{
			// Adds folder as a child of parentNode, or at the root level when there is none,
			// unless a node for it is already there. It then recurses into the folder's subfolders
			// with the new or found node as their parent.
			TreeNodeCollection nodes = null;
			// Without a parent, the device is ignored, and letter and custom folders are not added
			// at all.
			if (parentNode != null)
			{
				nodes = parentNode.Nodes;
			}
			else
			{
				// デバイス関係は基本的に扱わない
				if (folder.FolderType == FolderType.FolderA
					|| folder.FolderType == FolderType.FolderB
					|| folder.FolderType == FolderType.FolderC
					|| folder.FolderType == FolderType.FolderD
					|| folder.FolderType == FolderType.FolderE
					|| folder.FolderType == FolderType.FolderF
					|| folder.FolderType == FolderType.FolderG
					|| folder.FolderType == FolderType.CustomFolder
					)
					return;
				nodes = Nodes;
				device = null;
			}
			bool listChange = false;	// マイ文書・文書トレイ空コントロールの更新フラグ用

			// Only the given level is searched (searchChild false), so a node for the same folder
			// elsewhere in the tree does not prevent a new one here.
			DSSTreeNode node = FindNode(nodes, folder.FolderType,
										folder.FolderID, device, false, false);
			if (node == null)	// 表示されていない状態である場合
			{
				// A DeviceRoot folder without a node is not added here.
				if (folder.FolderType == FolderType.DeviceRoot)
				{
				}
				else if (folder.Enabled == null || folder.Enabled.Enabled == false)
				{
					// A disabled folder gets no node, but AddFolderEvent is still raised with a
					// null node so listeners learn about the folder.
					NotifyAddNode(node, folder, device);
				}
				else
				{
					// The new node then gets a context menu through AddNode.
					node = AddNode(nodes, folder, device);
					// Because && binds tighter than ||, the parent expands either during
					// initialization when it has a folder other than CustomFolder, or outside
					// initialization when needExtend is true.
					if (initialize == true &&
						parentNode != null &&
						parentNode.TreeFolder != null &&
						parentNode.TreeFolder.FolderType != FolderType.CustomFolder ||
						(initialize == false && needExtend == true))
					{
						parentNode.Expand();
					}
					// The parent is always expanded when it is a device root, so a device's
					// folders show as soon as they are added.
					if (parentNode != null &&
						parentNode.TreeFolder != null &&
						parentNode.TreeFolder.FolderType == FolderType.DeviceRoot)
					{
						parentNode.Expand();
					}
					// Custom folders leave listChange false, so their children are not forced open
					// through needExtend.
					if(folder.FolderType != FolderType.CustomFolder)
					{
						listChange = true;
					}
				}
			}
			else	// すでに存在している
			{
				// フォルダ情報が存在し、かつ有効であるもの
				listChange = true;
				// For an existing device root node, the folder, media settings and stored path are
				// refreshed; media settings are set only when the node has a parent.
				if (folder.FolderType == FolderType.DeviceRoot)
				{
					// デバイス追加の場合（誘導コールで階層化してしまう動き）
					node.TreeFolder = folder;
					if(node.Parent != null)
					{
						node.TreeMediaSettings = mediaSettings;
					}
					if (folder.TargetPath != null && folder.TargetPath.PathIs != null)
					{
						node.PreviousFolderPath = folder.TargetPath.PathIs;
					}
				}
			}
			// 録音トレイの参照を更新する
			if (folder.FolderType == FolderType.RecordingTray)
			{
				// The cached tray and outbox nodes follow the latest folder even when the folder
				// got no node.
				recordingTrayNode.TreeFolder = folder;
				if(folder.TargetName != null)
				{
					recordingTrayNode.Text = folder.TargetName.NameIs;
				}
			}

			if (folder.FolderType == FolderType.DictationOutBox)
			{
				dictationOutBoxNode.TreeFolder = folder;
				if(folder.TargetName != null)
				{
					dictationOutBoxNode.Text = folder.TargetName.NameIs;
				}
			}

			// 適応学習フォルダの配下に送信フォルダを追加する
			if (folder.FolderType == FolderType.Adaptation)
			{

				FolderReference fld = null;
				// The AdaptationSend folder is not listed in the adaptation folder's subfolders,
				// so it is fetched from the file operation and added under the adaptation node
				// here.
				fileOperation.GetFolder(out fld, FolderType.AdaptationSend);
				if (fld != null)
				{
					AddFolder(node, fld, device, mediaSettings, listChange);
				}


			}
			// When node stayed null, the children below are handled as if they had no parent: they
			// go to the root level, and any letter or custom folders among them are dropped.
			if (folder.SubFolders == null)
				return;
			if (folder.SubFolders.Count == 0)
				return;
			foreach (
				FolderReference child in folder.SubFolders
			)
			{
				AddFolder(node, child, device, mediaSettings, listChange);
			}
		}

		//////////////////////////////////////////////////////////////////////
		// 完了済み総数更新
		//////////////////////////////////////////////////////////////////////
		public void UpdateParentCollapseFolder(DSSTreeNode node)
		{
			// Walks up from node and, for each collapsed ancestor, recomputes the aggregate
			// finished count as its own count plus its children's totals. The walk stops at the
			// first ancestor that is not a DSSTreeNode, has no folder, or is a DictationTray,
			// DictationReport or DocumentTray.
			if (node == null)
				return;
			if (node.Parent == null)
				return;
			try
			{
				// Expanded ancestors are passed through without change, because their counts are
				// not aggregated.
				while (node != null && node.Parent != null)
				{
					node = node.Parent as DSSTreeNode;
					if (node == null ||
						node.TreeFolder == null ||
						node.TreeFolder.FolderType == FolderType.DictationTray ||
						node.TreeFolder.FolderType == FolderType.DictationReport ||
						node.TreeFolder.FolderType == FolderType.DocumentTray)
					{
						break;
					}
					// 折りたたみ状態なら完了件数を更新する。
					if (node.IsExpanded == false)
					{
						// This is the same recalculation DSSTreeView_AfterCollapse makes, so
						// collapsed ancestors stay consistent with it.
						node.FinishedAllCount = node.FinishedCount;
						node.FinishedAllCount += GetChildlenFinishedAllCount(node.Nodes);
						node.Invalidate();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		//////////////////////////////////////////////////////////////////////
		// フォルダノード検索
		//////////////////////////////////////////////////////////////////////
		private TreeNode SearchFolderNode(TreeNodeCollection nodes, FolderReference folder)
		{
			// Depth-first search by IsSameFolder that returns the first match; the SelectedFolder
			// setter uses it.
			DSSTreeNode node = null;
			TreeNode resultNode = null;
			foreach (TreeNode tn in nodes)
			{
				node = tn as DSSTreeNode;
				if (node != null && IsSameFolder(node.TreeFolder, folder))
				{
					return tn;
				}
				if (tn.Nodes.Count > 0)
				{
					resultNode = SearchFolderNode(tn.Nodes, folder);
					if(resultNode != null)
					{
						return resultNode;
					}
				}
			}
			return null;
		}
		//SpeechRecognitionQueueFolderの登録件数
		public void UpdateSpeechRecognitionQueueItemCount()
		{
			// Finds the queue node by type alone and invalidates it; the count is read from the
			// delegate when GetNumOfItems runs during drawing.
			DSSTreeNode node = FindNode(Nodes, FolderType.SpeechRecognitionQueue, 0, null, true, true);
			if (node != null)
			{
				node.Invalidate();
			}
		}
		//////////////////////////////////////////////////////////////////////
		// デバイス追加
		//////////////////////////////////////////////////////////////////////
		public void DSSTreeView_DeviceAdded(object sender,
					DeviceFolderStatusChangedEventArgs e)
		{
			// The first root node is taken as the device manager node. The first target folder is
			// added under it, and then the device node receives every target folder.
			if (Nodes.Count == 0)
				return;
			DSSTreeNode parentNode = Nodes[0] as DSSTreeNode;
			if (parentNode == null)
				return;
			// The order of TargetFolders matters: its first entry becomes the device's node under
			// the device manager.
			AddFolder(parentNode, e.TargetFolders[0], e.TargetDevice, e.TargetMediaSetting, false);
			if (FolderAddEvent != null)
			{
				FolderAddEvent();
			}

			// The device node is looked up after AddFolder, so it can be the node just made.
			DSSTreeNode deviceNode = GetDeviceNode(e.TargetDevice);
			if (deviceNode == null)
				return;
			foreach (FolderReference folder in e.TargetFolders)
			{
				deviceNode.AddDeviceFolder(folder);
			}
		}
		//////////////////////////////////////////////////////////////////////
		// デバイスフォルダ変更
		//////////////////////////////////////////////////////////////////////
		public void DSSTreeView_DeviceModify(object sender,
					DeviceFolderStatusChangedEventArgs 	e)
		{
			// Brings every target folder up to date with seekCheck on, then repaints the whole
			// control, so the merged rectangle is not used here.
			if (e.TargetFolders == null || e.TargetDevice == null)
				return;
			bool transTrayNeedChange = false;
			Rectangle rectangle = new Rectangle();
			foreach (FolderReference folder in e.TargetFolders)
			{
				// The parent is null, so ModifyFolder searches under the device manager node,
				// because a device is given.
				ModifyFolder(null, folder, e.TargetDevice,
							 true, ref transTrayNeedChange, ref rectangle);
			}
			if (DeviceFolderChangeEvent != null)
			{
				DeviceFolderChangeEvent();
			}
			Invalidate();

			// The device node's own record of its folders is updated after the tree nodes.
			DSSTreeNode deviceNode = GetDeviceNode(e.TargetDevice);
			if (deviceNode == null)
				return;

			// デバイスフォルダ配下の情報を設定
			foreach (FolderReference folder in e.TargetFolders)
			{
				deviceNode.ModifyDeviceFolder(folder);
			}
		}
		//////////////////////////////////////////////////////////////////////
		// デバイスフォルダ削除
		//////////////////////////////////////////////////////////////////////
		public void DSSTreeView_DeviceDelete(object sender,
					DeviceFolderStatusChangedEventArgs e)
		{
			// The tree nodes are removed first; if the device node itself was removed,
			// GetDeviceNode returns null and the per-device step is skipped.
			DeleteFolder(e.TargetFolders, e.TargetDevice);
			DSSTreeNode deviceNode = GetDeviceNode(e.TargetDevice);
			if (deviceNode == null)
				return;
			foreach(FolderReference folder in e.TargetFolders)
			{
				deviceNode.DeleteDeviceFolder(folder);
			}
		}
		//////////////////////////////////////////////////////////////////////
		// PCフォルダ追加（FileOperation.PCFolderAdded）
		//////////////////////////////////////////////////////////////////////
		public void DSSTreeView_FolderAdded(object sender, FolderStatusChangedEventArgs e)
		{
			// The file operation raises its folder events on its own threads.
			if (InvokeRequired)
			{
				// BeginInvoke queues the same call on the UI thread and returns at once, so the
				// tree is changed only on that thread and later than this call.
				BeginInvoke(new FolderStatusChangedEventHandler(DSSTreeView_FolderAdded), sender, e);
				return;
			}
			if (e == null || e.TargetFolders == null)
				return;
			// Null entries are skipped. Each folder goes under the node whose folder lists it as a
			// subfolder, otherwise under its fixed parent type, otherwise at the root level.
			foreach (FolderReference folder in e.TargetFolders)
			{
				if (folder == null)
					continue;
				// A subfolder goes under the node whose folder lists it; a fixed folder under the
				// node of its parent type.
				DSSTreeNode parentNode = FindParentNodeOf(Nodes, folder);
				if (parentNode == null)
				{
					parentNode = SeekParentFolder(folder.FolderType);
				}
				AddFolder(parentNode, folder, null, MediaSetting.NonSetting, false);
			}
			if (FolderAddEvent != null)
			{
				FolderAddEvent();
			}
		}
		//////////////////////////////////////////////////////////////////////
		// PCフォルダ変更（FileOperation.PCFolderChanged）
		//////////////////////////////////////////////////////////////////////
		public void DSSTreeView_FolderModify(object sender, FolderStatusChangedEventArgs e)
		{
			// Queued to the UI thread like DSSTreeView_FolderAdded.
			if (InvokeRequired)
			{
				BeginInvoke(new FolderStatusChangedEventHandler(DSSTreeView_FolderModify), sender, e);
				return;
			}
			if (e == null || e.TargetFolders == null)
				return;
			bool transTrayNeedChange = false;
			Rectangle rectangle = new Rectangle();
			foreach (FolderReference folder in e.TargetFolders)
			{
				if (folder == null)
					continue;
				// Without a device, ModifyFolder searches the whole tree for each folder.
				ModifyFolder(null, folder, null, true, ref transTrayNeedChange, ref rectangle);
			}
			Invalidate();
		}
		//////////////////////////////////////////////////////////////////////
		// PCフォルダ削除（FileOperation.PCFolderDeleted）
		//////////////////////////////////////////////////////////////////////
		public void DSSTreeView_FolderDelete(object sender, FolderStatusChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new FolderStatusChangedEventHandler(DSSTreeView_FolderDelete), sender, e);
				return;
			}
			if (e == null)
				return;
			// A null device means folders with no node are skipped and raise no event.
			DeleteFolder(e.TargetFolders, null);
		}
		// The node whose folder has the folder among its subfolders (same type and id), searched
		// through the whole tree.
		private DSSTreeNode FindParentNodeOf(TreeNodeCollection nodes, FolderReference folder)
		{
			// Pre-order search of the whole tree: a node is checked before its subtree, and the
			// first node whose folder lists a subfolder with the same type and ID is returned.
			foreach (TreeNode treeNode in nodes)
			{
				DSSTreeNode node = treeNode as DSSTreeNode;
				if (node == null)
					continue;
				if (node.TreeFolder != null && node.TreeFolder.SubFolders != null)
				{
					foreach (FolderReference sub in node.TreeFolder.SubFolders)
					{
						if (sub != null && sub.FolderType == folder.FolderType && sub.FolderID == folder.FolderID)
						{
							return node;
						}
					}
				}
				DSSTreeNode found = FindParentNodeOf(node.Nodes, folder);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
		//////////////////////////////////////////////////////////////////////
		//機能		：フォルダ追加の通知
		//引数		：FolderEventArgs:
		//返り値	：なし
		//関数		：
		//////////////////////////////////////////////////////////////////////
		private void OnAddFolder(FolderEventArgs e)
		{
			// Raised synchronously on the calling thread; with no subscribers nothing happens.
			if (AddFolderEvent != null)
			{
				AddFolderEvent(this, e);
			}
		}
		//////////////////////////////////////////////////////////////////////
		//機能		：フォルダ変更の通知
		//引数		：FolderEventArgs:
		//返り値	：なし
		//関数		：
		//////////////////////////////////////////////////////////////////////
		private void OnModifyFolder(FolderEventArgs e)
		{
			if (ModifyFolderEvent != null)
			{
				ModifyFolderEvent(this, e);
			}
		}
		//////////////////////////////////////////////////////////////////////
		//機能		：フォルダ削除の通知
		//引数		：FolderEventArgs:
		//返り値	：なし
		//関数		：
		//////////////////////////////////////////////////////////////////////
		private void OnDeleteFolder(FolderEventArgs e)
		{
			if (DeleteFolderEvent != null)
			{
				DeleteFolderEvent(this, e);
			}
		}
		//////////////////////////////////////////////////////////////////////
		//機能		：フォルダ改名時に改名できるフォルダか判定を行い、Folder名を退避する。
		//引数		：object sender
		//			：NodeLabelEditEventArgs e
		//返り値	：なし
		//関数		：
		//////////////////////////////////////////////////////////////////////
		private void DSSTreeView_BeginLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			
			//改名のできるフォルダか確認する。
			if (this.selectedNode == null)
			{
				// The edit is cancelled when no mouse-down node exists, when it is not a
				// DSSTreeNode, or when it has no folder. Checks use the mouse-down node rather
				// than e.Node.
				e.CancelEdit = true;
				return;
			}
			DSSTreeNode node = this.selectedNode as DSSTreeNode;
			if (node == null)
			{
				e.CancelEdit = true;
				return;
			}
			FolderReference folder = node.TreeFolder;
			if (folder == null)
			{
				e.CancelEdit = true;
				return;
			}
			// A folder without name information allows editing, and the old name is not saved in
			// that case.
			if (folder.TargetName == null)
				return;
			// A disabled or locked name cancels the edit, but the current text is still saved
			// below.
			if ((folder.TargetName.Enabled == false)
				|| (folder.TargetName.Locked == true))
			{
				e.CancelEdit = true;
			}
			// The current name is saved so the handler that runs after editing can put it back if
			// the edit is empty or abandoned.
			if(!node.Text.Equals(""))
			{
				node.PreviousFolderName = node.Text;
			}

			
		}
		//////////////////////////////////////////////////////////////////////
		//機能		：フォルダ改名後のフォルダ名を判定し、改名の元が出来ない。
		//			　 名前を変更した場合はする。
		//引数		：object sender
		//			：NodeLabelEditEventArgs e
		//返り値	：なし
		//関数		：
		//////////////////////////////////////////////////////////////////////
		private void DSSTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// A non-null label means the user typed something. An empty one restarts editing, and
			// a null one means no change or Escape.
			if (e.Label != null)
			{
				if (e.Label.Length > 0)
				{
					DSSTreeNode node = e.Node as DSSTreeNode;
					if (node != null)
					{
						//チェック結果を取得したら判定を行う。
						string path = NameAndPathCheck.GetTargetFolderPathString(node.TreeFolder.TargetPath.PathIs,
														 node.TreeFolder.TargetName.NameIs,
														 node.TreeFolder.FolderType);
						// The node takes the name returned by NameAndPathCheck for the new label,
						// the old name and the folder's path, not necessarily the label as typed.
						node.Text = NameAndPathCheck.GetFolderNameCheckResut(e.Label,
									node.PreviousFolderName,
									path,
									node.TreeFolder.FolderType);
						e.Node.EndEdit(false);
						//EditModeを戻す。
						this.LabelEdit = false;
					}
				}
				//編集モードであるが、空のものだった場合
				else
				{
					// An empty name is refused: the old name comes back, the edit is cancelled,
					// and editing starts again on the same node.
					DSSTreeNode node = e.Node as DSSTreeNode;
					if (node != null)
					{
						node.Text = node.PreviousFolderName;
						node.PreviousFolderName = "";
					}
					// LabelEdit is turned on again, because BeginEdit needs it.
					e.CancelEdit = true;
					//再度、編集モードに移動する。
					this.LabelEdit = true;
					e.Node.BeginEdit();
				}
			}
			//label=nullの場合はEnterキーは何も編集しなかった場合
			//	　　　　　 Escキーは編集中にさらに押すと編集中の文字が戻る
			else
			{
				// With a null label, the saved name comes back if there is one, and label editing
				// is turned off.
				DSSTreeNode node = e.Node as DSSTreeNode;
				if (node != null && (node.PreviousFolderName != ""))
				{
					node.Text = node.PreviousFolderName;
					node.PreviousFolderName = "";
				}
				//EditModeを戻す。
				this.LabelEdit = false;
			}
		}
		//////////////////////////////////////////////////////////////////////
		//機能		：クリックしたフォルダを特定する。
		//引数		：object sender
		//			：MouseEventArgs e
		//返り値	：なし
		//関数		：
		//////////////////////////////////////////////////////////////////////
		private void DSSTreeView_MouseDown(object sender, MouseEventArgs e)
		{
			// Records the node under the pointer first, so the label-edit handlers and
			// RenameFolder act on the clicked node.
			selectedNode = GetNodeAt(e.X, e.Y);

			//PCSoftForDictationやHardwareForDictationでラベルの編集が出来ていたため、一時的にラベルの編集モードを切るように実装。
			LabelEdit = false;

			// Clicking empty space leaves rightButtonClickedFolder unchanged.
			if (selectedNode == null)
				return;
			//non-selectで状態がそのまま
			if (this.SelectedNode == this.selectedNode
				&& nodeFocused == false && e.Button != MouseButtons.Right)
			{
				// A left or middle click on the node that is already selected, while nodeFocused
				// is false, reruns the selection handlers; a plain click on an unchanged selection
				// would not raise AfterSelect.
				this.ExcuteAfterSelected();
			}
			// The clicked folder is kept for any button; nodes that are not DSSTreeNode leave it
			// unchanged.
			DSSTreeNode rightButtonClickedNode =
				selectedNode as DSSTreeNode;
			if (rightButtonClickedNode != null)
			{
				rightButtonClickedFolder
					= rightButtonClickedNode.TreeFolder;
			}
		}
		/////////////////////////////////////////////////////////////////////
		//機能		：ツリービューのノード描画を担当する
		//引数		：object sender
		//			：DrawTreeNodeEventArgs e
		//返り値	：なし
		//関数		：なし
		//////////////////////////////////////////////////////////////////////
		public void DSSTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Paints each node in full: background, name and count, then either device mode icons
			// or the folder icon and its overlay icons. Any exception ends drawing for that node,
			// and ResumeLayout always runs.
			try
			{
				this.SuspendLayout();
				Rectangle rect = e.Bounds;
				// Nodes whose bounds begin at or before the origin on both axes are not drawn.
				if (rect.X <= 0 && rect.Y <= 0)
					return;
				DSSTreeNode node = e.Node as DSSTreeNode;
				if (node == null)
					return;
				bool isDataLossPreventionDevice = false;
				// 状態別に処理を行うためにnull禁止
				if (IsDeviceTree)
				{
					// Read-only device nodes get their text shifted right to leave room for the
					// DLP icon.
					isDataLossPreventionDevice = node.IsReadOnlyDevice();
					if(isDataLossPreventionDevice)
					{
						rect = GetTextBoundsInReadOnlyMode(rect);
					}
				}

				int index = 0;
				// Turning off default drawing leaves all text and icons to this method.
				e.DrawDefault = false;
				// True only when the state is exactly Focused plus Selected; any extra flag makes
				// it false.
				bool focused = e.State ==
					( TreeNodeStates.Focused |TreeNodeStates.Selected );
				// While a label is being edited, only icons are drawn, so the edit box is not
				// painted over.
				if (node.IsEditing == false)
				{
					//以下の関数の中で、ユーザーがフォルダ名称をクリックしたとき、
					//仕様を直して、また、描画処理を行うようにした
					DrawBackColor(e.State, e.Graphics,
						node, rect, isDataLossPreventionDevice);
					// 文字列の描画(修正)
					DrawTreeText(e.Graphics, node, rect, focused);
				}
				// A node with a device and either no folder or a device manager or device root
				// folder gets device icons only, and returns before the folder icon code.
				if ((node.TreeFolder == null)
					|| (node.TreeFolder.FolderType == FolderType.DeviceManager)
					|| (node.TreeFolder.FolderType == FolderType.DeviceRoot))
				{
					if(node.TreeDevice != null)
					{	// デバイスでフォルダ情報がどちらか
						uint tempdeviceModeCode = 0;
						// The mode is read only when the device can change modes; otherwise the
						// code stays 0 and no mode icon is drawn.
						if (CommonMethods.GetCanChangeDeviceMode(node.TreeDevice))
						{
							tempdeviceModeCode =
								CommonMethods.GetNowDeviceMode(node.TreeDevice);
						}
						switch (tempdeviceModeCode)
						{
							case DeviceMode.DM2:
								index = ImageList.Images.IndexOfKey(DM2);
								DrawTreeIcon(e.Graphics, index, e.Bounds);
								break;
							case DeviceMode.VoiceCassette:
								break;
							case DeviceMode.FootSwitch:
							default:
							    break;
						}

						//録画機能デバイスとデバイスモードの対応次第では
						//録画機能デバイスがDM2対応モードの表示になる
						if (node.TreeDevice.IsProDvrDevice()
							&& node.TreeMediaSettings != MediaSetting.NonSetting)
						{
							// For a ProDvr device with media set, the SD card image is chosen when
							// the media is MicroSDCard.
							if (node.TreeMediaSettings
								== MediaSetting.MicroSDCard)
							{
								index = ImageList.Images.IndexOfKey(sdCard);
							}
							// Device icons use e.Bounds, so they stay where they are when the text
							// is shifted for DLP.
							DrawTreeIcon(e.Graphics, index, e.Bounds);
						}

						// 描画された側が最後手の場合はアイコン全体がシフトされる
						// パフォーマンスの懸念もあるが性質上やむなしという結論になった
						if (isDataLossPreventionDevice)
						{
							// The DLP icon is drawn last, relative to the shifted text bounds.
							DrawDataLossPreventionDeviceIcon(e.Graphics, rect);
						}
						return;
					}
				}
				// Selected nodes use the open image and others the closed one; network folders get
				// the network images.
				if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
				{
					if(node.TreeFolder != null)
					{
						bool local = !node.TreeFolder.IsNetworkFolder;
						index = GetSelectedImageIndex(node.TreeFolder.FolderType, local);
					}
				}
				else
				{
					if(node.TreeFolder != null)
					{
						bool local = !node.TreeFolder.IsNetworkFolder;
						index = GetImageIndex(node.TreeFolder.FolderType, local);
					}
				}
				// Nodes without a folder keep index 0 and show the Blank image.
				DrawTreeIcon(e.Graphics, index, rect);

				// オンライン/オフラインで，オフライン時に表示を変更する
				if (node.TreeFolder != null)
				{
					// Overlays are drawn in the same place as the main icon. An offline network
					// folder gets the disabled overlay, and so does a local online folder whose
					// path does not exist on disk.
					if (node.TreeFolder.IsNetworkFolder
						&& node.TreeFolder.IsOnline == false)
					{
						// アクセスできないフォルダアイコンを描画する
						index = ImageList.Images.IndexOfKey(disabledFolderIcon);
						DrawTreeIcon(e.Graphics, index, e.Bounds);
					}
					if (node.TreeFolder.Ownership != null &&
						node.TreeFolder.Ownership.Enabled) {
						// 盗撮防止フォルダアイコンを描画する
						index = ImageList.Images.IndexOfKey(ownerShipIcon);
						DrawTreeIcon(e.Graphics, index, e.Bounds);
					}
					// ローカルフォルダのパスが存在しない場合のアイコンを描画する
					if (!node.TreeFolder.IsNetworkFolder
						&& node.TreeFolder.IsOnline
						&& node.TreeFolder.TargetPath != null
						&& !String.IsNullOrEmpty(node.TreeFolder.TargetPath.PathIs)
						&& !Directory.Exists(node.TreeFolder.TargetPath.PathIs))
					{
						// アクセスできないフォルダアイコンを描画する
						index = ImageList.Images.IndexOfKey(disabledFolderIcon);
						// Directory.Exists runs each time such a node is drawn, so a folder
						// removed from disk shows the disabled overlay on the next repaint.
						DrawTreeIcon(e.Graphics, index, e.Bounds);
					}

					// Encrypted folders get the encryption overlay, drawn after the others so it
					// sits on top.
					if (node.TreeFolder.AutoEncryption != null &&
						node.TreeFolder.AutoEncryption.Enabled) {
						// 暗号化フォルダアイコンを描画する
						index = ImageList.Images.IndexOfKey(encryptedIcon);
						DrawTreeIcon(e.Graphics, index, e.Bounds);
					}
				}
				return;
			}
			catch
			{
				return;
			}
			finally
			{
				// Matches the SuspendLayout made at the start, on every return path and after any
				// exception.
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// 折りたたみ時のノードに登録されてる件数を表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// When a node collapses, it shows its own count plus the totals of its descendants
			// through GetChildlenFinishedAllCount.
			DSSTreeNode node = e.Node as DSSTreeNode;
			if (node == null)
			{
				return;
			}
			node.FinishedAllCount = node.FinishedCount;
			node.FinishedAllCount += GetChildlenFinishedAllCount(node.Nodes);
			node.Invalidate();
			
		}

		/// <summary>
		/// 折りたたまれて件数表示が行われた状態から
		/// 展開すると件数表示を展開状態を更すする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSTreeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// When a node expands, it shows only its own count, since its children now display
			// theirs.
			DSSTreeNode node = e.Node as DSSTreeNode;
			if (node == null)
			{
				return;
			}
			node.FinishedAllCount = node.FinishedCount;
			node.Invalidate();
			// 展開した段階で音声の選択状態を更新するためためにこのタイミングが選ばれた
			if (sender is DictationTreeView)
			{
				// When the sender is a DictationTreeView, selection handling runs again after
				// expanding.
				ExcuteAfterSelected();
			}
		}

		// PRIVATE DEFINITION
		// トレイのツリー
		static private FolderType[] folderTypes = new FolderType[]{
		FolderType.Blank,
		FolderType.DeviceRoot,
		FolderType.DictationTray,
		FolderType.DictationReport,
		FolderType.FolderA,
		FolderType.FolderB,
		FolderType.FolderC,
		FolderType.FolderD,
		FolderType.FolderE,
		FolderType.FolderF,
		FolderType.FolderG,
		FolderType.Z,
		FolderType.CustomFolder,
		FolderType.RecordingTray,
		FolderType.DictationInbox,
		FolderType.DictationOutBox,
		FolderType.DictationEmail,
		FolderType.DictationFTP,
		FolderType.Forwarded,
		FolderType.Finished,
		FolderType.Backup,
		FolderType.RecycleBox,
		FolderType.TranscriptionistTray,
		FolderType.SpeechRecognition,
		FolderType.SpeechRecognitionQueue,
		FolderType.SpeechRecognitionFinished,
		FolderType.Adaptation,
		FolderType.AdaptationWaitingList,
		FolderType.AdaptationSend,
		FolderType.DocumentTray,
		FolderType.MyDocument,
		FolderType.DocumentTrayForDictation,
		FolderType.OutboxForDictation,
		FolderType.PCSoftForDictation,
		FolderType.HardwareForDictation
		};
		/// <summary>
		/// Folder types that IsDragDisableFolder reports as not draggable.
		/// </summary>
		public static FolderType[] notDragFolderIDs = new FolderType[]{
		// ドラッグ＆ドロップできないフォルダ
		FolderType.DictationTray,
		FolderType.DictationReport,
		FolderType.RecordingTray,
		FolderType.DictationOutBox,
		FolderType.DocumentTrayForDictation,
		FolderType.Backup,
		FolderType.DocumentTray,
		FolderType.DeviceRoot,
		FolderType.TranscriptionistTray,
		FolderType.HardwareForDictation};
		/// <summary>
		/// Folder types that IsCopyDisableFolder reports as not copyable.
		/// </summary>
		public static FolderType[] notCopyFolderIDs = new FolderType[]{
		// コピー＆ペーストできないフォルダ
		FolderType.DictationTray,
		FolderType.DictationReport,
		FolderType.RecordingTray,
		FolderType.DictationOutBox,
		FolderType.DocumentTrayForDictation,
		FolderType.DictationEmail,
		FolderType.OutboxForDictation,
		FolderType.DictationFTP,
		FolderType.PCSoftForDictation,
		FolderType.HardwareForDictation,
		FolderType.Finished,
		FolderType.Backup,
		FolderType.RecycleBox,
		FolderType.DocumentTray,
		FolderType.DictationInbox,
		FolderType.Forwarded,
		FolderType.Adaptation};
		/// <summary>
		/// Image keys for InitImageList and every IndexOfKey lookup. These fields are public and
		/// writable, so changing one after InitImageList makes its lookup return -1, and
		/// DrawTreeIcon then draws nothing.
		/// </summary>
		public static string blankIcon = "Blank";	// 形式不明フォルダ
		public static string dictationTrayIcon = "DictationTray";	// ディクテーショントレイ
		public static string downloadTrayIcon = "DownloadTray";	// ダウンロードトレイ
		public static string openFolderAIcon = "OpenFolderA";	// オープンフォルダA
		public static string openFolderBIcon = "OpenFolderB";	// オープンフォルダB
		public static string openFolderCIcon = "OpenFolderC";	// オープンフォルダC
		public static string openFolderDIcon = "OpenFolderD";	// オープンフォルダD
		public static string openFolderEIcon = "OpenFolderE";	// オープンフォルダE
		public static string openFolderFIcon = "OpenFolderF";	// オープンフォルダF
		public static string openFolderGIcon = "OpenFolderG";	// オープンフォルダG
		public static string openCustomFolderIcon = "OpenCustomFolder";	// オープンフォルダZ
		public static string closeFolderAIcon = "CloseFolderA";	// クローズフォルダA
		public static string closeFolderBIcon = "CloseFolderB";	// クローズフォルダB
		public static string closeFolderCIcon = "CloseFolderC";	// クローズフォルダC
		public static string closeFolderDIcon = "CloseFolderD";	// クローズフォルダD
		public static string closeFolderEIcon = "CloseFolderE";	// クローズフォルダE
		public static string closeFolderFIcon = "CloseFolderF";	// クローズフォルダF
		public static string closeFolderGIcon = "CloseFolderG";	// クローズフォルダG
		public static string closeCustomFolderIcon = "CloseCustomFolder";	// クローズフォルダZ
		public static string recordingTrayIcon = "RecordingTray";	// リコーディングトレイ
		public static string inboxIcon = "Inbox";	// インボックス
		public static string outboxFolderIcon = "OutboxFolder";	// アウトボックス
		public static string emailFolderIcon = "E_mailFolder";	// E_mail
		public static string ftpFolderIcon = "FTPFolder";	// FTP
		/// <summary>
		/// This network e-mail key is registered with the same image as the local e-mail key, and
		/// the FTP network key works the same way.
		/// </summary>
		public static string emailFolderNetworkIcon = "E-mailFolderNetwork";	// E_mailネットワーク
		public static string ftpFolderNetworkIcon = "FTPFolderNetwork";	// FTPネットワーク
		public static string sentItemsFolderIcon = "SentItemsFolder";	// 送信済みアイテム
		public static string finishiedFolderIcon = "FinishiedFolder";	// 完了
		public static string backupFolderIcon = "BackupFolder";	// バックアップ
		public static string recycleBoxIcon = "RecycleBox";	// ごみ箱
		public static string documentTrayIcon = "DocumentTray";	// 文書トレイ
		public static string myDocumentIcon = "MyDocument";	// マイ文書
		public static string openFolderANetworkIcon = "OpenFolderANetwork";	// オープンフォルダA
		public static string openFolderBNetworkIcon	= "OpenFolderBNetwork";	// オープンフォルダB
		public static string openFolderCNetworkIcon = "OpenFolderCNetwork";	// オープンフォルダC
		public static string openFolderDNetworkIcon	= "OpenFolderDNetwork";	// オープンフォルダD
		public static string openFolderENetworkIcon = "OpenFolderENetwork";	// オープンフォルダE
		public static string openFolderFNetworkIcon	= "OpenFolderFNetwork";	// オープンフォルダF
		public static string openFolderGNetworkIcon	= "OpenFolderGNetwork";	// オープンフォルダG
		public static string openCustomFolderNetworkIcon = "OpenCustomFolderNetwork";	// オープンフォルダZ
		public static string closeFolderANetworkIcon = "CloseFolderANetwork";	// クローズフォルダA
		public static string closeFolderBNetworkIcon = "CloseFolderBNetwork";	// クローズフォルダB
		public static string closeFolderCNetworkIcon = "CloseFolderCNetwork";	// クローズフォルダC
		public static string closeFolderDNetworkIcon = "CloseFolderDNetwork";	// クローズフォルダD
		public static string closeFolderENetworkIcon = "CloseFolderENetwork";	// クローズフォルダE
		public static string closeFolderFNetworkIcon = "CloseFolderFNetwork";	// クローズフォルダF
		public static string closeFolderGNetworkIcon = "CloseFolderGNetwork";	// クローズフォルダG
		public static string closeCustomFolderNetworkIcon = "CloseCustomFolderNetwork";	// クローズフォルダZ
		public static string sentItemsFolderNetworkIcon = "SentItemsFolderNetwork";	// 送信済みアイテムネットワーク
		public static string finishiedFolderNetworkIcon = "FinishiedFolderNetwork";	// 完了ネットワーク
		public static string backupFolderNetworkIcon = "BackupFolderNetwork";	// バックアップネットワーク
		public static string recycleBoxNetworkIcon = "RecycleBoxNetwork";	// ごみ箱ネットワーク
		public static string documentTrayNetworkIcon = "DocumentTrayNetwork";	// 文書トレイネットワーク
		public static string myDocumentNetworkIcon = "MyDocumentNetwork";	// マイ文書ネットワーク
		public static string transcriptionistTrayIcon = "TranscriptionistTray";	// 受信箱
		public static string forwordedIcon = "Forworded";	// サイドローディング
		public static string forwordedNetworkIcon = "ForwordedNetwork";	// サイドローディングネットワーク
		public static string deviceManagerIcon = "DeviceManager";	// デバイスマネージャ
		public static string disabledFolderIcon = "DisabledFolder";	// アクセスできないフォルダアイコン
		public static string ownerShipIcon = "OwnerShip";	// 盗撮防止フォルダアイコン
		public static string encryptedIcon = "Encrypted";	// 暗号化フォルダアイコン
		public static string authorTrayIcon = "AuthorTray";	// 要求トレイ
		/// <summary>
		/// These keys are the resource names themselves, unlike the folder keys above.
		/// </summary>
		public static string microSD = "DM_TM_Icon_microSD_16";	// microSD
		public static string sdCard = "DM_TM_Icon_SD_16";	// SD
		public static string DlpIcon = "DM_TM_Icon_DataLossPrevention_16"; // Data Loss Prevention
		public static string DM2 = "DM_TM_Icon_AudioClass_22";	// デバイスがDM2モード
		public static string footSwitch = "DM_TM_Icon_FootSwitchConnection_22"; // デバイスがフットスイッチモード
		public static string SpeechRecognitionIcon = "SpeechRecognition";	// 音声認識ドライブ選択アイコン
		public static string SpeechRecognitionQueueIcon = "SpeechRecognitionQueue";	// 音声認識キューフォルダアイコン
		public static string SpeechRecognitionFinishedIcon = "SpeechRecognitionQueueFinished";	// 音声認識完了フォルダアイコン
		public static string adaptationIcon = "Adaptation";	// 適応学習ドライブ選択アイコン
		public static string adaptationNetworkIcon = "AdaptationNetwork";	// 適応学習ネットワークドライブ選択アイコン
		public static string adaptationForwardedIcon = "AdaptationForwarded";	// 読み込みドライブ選択アイコン
        public static string AdaptationWaitingListIcon = "AdaptationWaitingList";	// 適応学習データ待機リストドライブ
        public static string AdaptationWaitingListNetworkIcon = "AdaptationWaitingListNetwork";	// 適応学習データ待機リストネットワークドライブ
	}
}
