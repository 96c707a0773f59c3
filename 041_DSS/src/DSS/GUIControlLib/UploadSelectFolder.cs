/// <summary>
/// 分類：オペレーティングシステム
/// プログラム：UploadSelectFolder.cs
/// 機能　　　：GUIControl
///             アップロード時のデバイス内のフォルダ指定ダイアログを制御する
/// </summary>
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.GUIResourceLib;

using System.Linq;


namespace DSS.GUIControlLib
{
	/// <summary>
	/// アップロード先フォルダ指定ダイアログ
	/// </summary>
	public class UploadSelectFolder : System.Windows.Forms.Form
	{
		// 接続したデバイスの保持
		private List<Device> DeviceList = new List<Device>();
		
		/// <summary>
		/// Obtained in Init. It stays null until Init runs, and Dispose unsubscribes from its
		/// connection notifications only when it is non-null.
		/// </summary>
		private DeviceController deviceController;

		// ツリーに保持している画像数
		private int initImageListCounts;

		// ファイルオペレーション
		private FileOperation fileOperation;

		/// <summary>更新対象ファイル情報一覧</summary>
		private List<DictationReference> targetDictations;

		/// <summary>
		/// Reset to zero in the constructor and incremented once for each device node AddDevice
		/// creates. The DeviceCount property counts tree nodes instead of reading this field.
		/// </summary>
		private int deviceCount;
		
		/// <summary>
		/// デバイスのフォルダを取得する処理のデレゲート
		/// </summary>
		public delegate TreeNodeCollection GetDeviceNodeFunction(Device device);

		/// <summary>
		/// Supplies the folder nodes for a device. AddDevice passes the result to CopyNodes to fill
		/// the new device node. While this is null, devices are shown without folders and no
		/// initial selection is made.
		/// </summary>
		private GetDeviceNodeFunction getDeciceNodeFunction;

		/// <summary>
		/// デバイス追加イベントハンドラ
		/// </summary>
		/// <param name="sender">イベントのオブジェクト</param>
		/// <param name="e">イベントのパラメータ</param>
		public delegate void AddDeviceEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// デバイス削除イベントハンドラ
		/// </summary>
		/// <param name="sender">イベントのオブジェクト</param>
		/// <param name="e">イベントのパラメータ</param>
		public delegate void DeleteDeviceEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// デバイス変更イベントハンドラ
		/// </summary>
		/// <param name="sender">イベントのオブジェクト</param>
		/// <param name="e">イベントのパラメータ</param>
		public delegate void ModifyDeviceEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UploadSelectFolder()
		{
			// The constructor must call InitializeComponent before InitTreeData, because
			// InitTreeData adds the root node to deviceFolderTreeView, which only exists
			// afterward.
			deviceCount = 0;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			// ツリー情報の初期化
			this.InitTreeData();
            // Captions come from Glossary lookups. InitializeUserComponent assigns the same three
            // strings.
            this.Text = GUIResourceLib.Glossary.GetString(1162);
            this.OKButton.Text = GUIResourceLib.Glossary.GetString(1110);
            this.cancelButton.Text = GUIResourceLib.Glossary.GetString(1014);

			// Copying MouseSelectedNode into SelectedNode here means SelectFolder and SelectDevice
			// read the node that was actually clicked.
			deviceFolderTreeView.Click += new EventHandler(delegate(object sender, EventArgs e)
			{
				// ツリーが拡張されていると右クリックの場合のSelectが上手く動作しない
				deviceFolderTreeView.SelectedNode = deviceFolderTreeView.MouseSelectedNode;
			});


			deviceFolderTreeView.ImageList = deviceFolderTreeView.TreeImageList;

			// Records how many images exist before any device icon is appended. DeleteDevice
			// removes only images at or above this index, so the tree's built-in icons are kept.
			this.initImageListCounts = deviceFolderTreeView.ImageList.Images.Count;

			this.deviceFolderTreeView.ExpandAll();

			fileOperation = AppCoreModule.GetFileOperation();
			
			// OK stays disabled until AfterSelect sees a selected node that has a parent and a
			// TreeFolder.
			OKButton.Enabled = false;

			// This sorter decides device order whenever AddDevice calls Sort.
			this.deviceFolderTreeView.TreeViewNodeSorter = new TreeNodeSorter();
			
		}

		/// <summary>
		/// 画面文字列の設定
		/// </summary>
		private void InitializeUserComponent()
		{
			this.Text = GUIResourceLib.Glossary.GetString(1162);
			this.OKButton.Text = GUIResourceLib.Glossary.GetString(1110);
			this.cancelButton.Text = GUIResourceLib.Glossary.GetString(1014);
		}

		/// <summary>
		/// フォルダ取得プロパティ
		/// </summary>
		public GetDeviceNodeFunction GetDeviceNode
		{
			set
			{
				// Set this before Init so that devices already connected get their folder nodes.
				this.getDeciceNodeFunction = value;
			}
		}

		/// <summary>
		/// 選択フォルダ取得プロパティ
		/// </summary>
		public FolderReference SelectFolder
		{
			get
			{
                // Reading this requires a selected node, because a null SelectedNode makes the
                // TreeFolder access throw. After OK, a node with a TreeFolder is selected, since
                // AfterSelect enables OK only then.
                DSSTreeNode node = (DSSTreeNode)this.deviceFolderTreeView.SelectedNode;
				return node.TreeFolder;
			}
		}

		/// <summary>
		/// 選択デバイス取得プロパティ
		/// </summary>
		public Device SelectDevice
		{
			get
			{
                // CopyNodes copies TreeDevice onto every folder node, so this returns the owning
                // device whether a device node or a folder node is selected.
                DSSTreeNode node = (DSSTreeNode)this.deviceFolderTreeView.SelectedNode;
				return node.TreeDevice;
			}
		}

		/// <summary>
		/// 更新対象ファイル情報一覧
		/// </summary>
		public List<DictationReference> TargetDictations
		{
			get
			{
				return targetDictations;
			}
			set
			{
				targetDictations = value;
			}
		}

		/// <summary>
		/// ツリーに表示しているデバイス数
		/// </summary>
		public int DeviceCount
		{
			get
			{
				// Nodes[0] is the root created by InitTreeData, and its children are the device
				// nodes. Counting them reflects removals made by DeleteDevice.
				return this.deviceFolderTreeView.Nodes[0].Nodes.Count;
			}
		}

		/// <summary>
		/// ツリーの先頭のデバイス
		/// </summary>
		public Device GetDevice
		{
			get
			{
				// Requires at least one device node, or the index throws. After Sort, this is the
				// first device in TreeNodeSorter order.
				DSSTreeNode node = (DSSTreeNode)this.deviceFolderTreeView.Nodes[0].Nodes[0];
				return node.TreeDevice;
			}
		}
		
		/// <summary>
		/// 初期化処理
		/// </summary>
		public void Init()
		{
            // Init subscribes before StartDeviceNotify and then enumerates the devices already
            // connected. Both paths go through AddDevice.
            deviceController = DeviceController.GetInstance(false);

			if (deviceController != null)
			{
				deviceController.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(DeviceController_DeviceConnectionNotify);

				deviceController.StartDeviceNotify();

                // Device取得
                Device[] devices;
                // The list can come back null. In that case only later Connect notifications add
                // devices.
                deviceController.GetDeviceList(out devices);

                // 取得Deviceリストより、DeviceManagerを元にツリーを生成する
                if (devices != null)
                {
                    foreach (Device device in devices)
                    {
                        // DeviceManagerに追加登録
                        AddDevice(device);
                    }
                }
			}
		}

		/// <summary>
		/// ツリーをコピーする
		/// </summary>
		/// <param name="fromNodes">コピー元</param>
		/// <param name="toNodes">コピー先</param>
		private void CopyNodes(TreeNodeCollection fromNodes, TreeNodeCollection toNodes)
		{
			// Only nodes whose folder type is in the list below are copied, recursing as deep as
			// the source tree goes. A node of any other type is skipped together with its whole
			// subtree, so an inbox's unlisted child and everything under it are dropped. Text,
			// TreeFolder and TreeDevice are copied as references. Every source node must have a
			// non-null TreeFolder.
			int i = 0;
			int nodeCounts = fromNodes.Count;

			
			for (i = 0; i < nodeCounts; i++)
			{
				DSSTreeNode node = new DSSTreeNode();
				node.Text = ((DSSTreeNode)fromNodes[i]).Text;
				node.TreeFolder = ((DSSTreeNode)fromNodes[i]).TreeFolder;
				node.TreeDevice = ((DSSTreeNode)fromNodes[i]).TreeDevice;
				node.Nodes.Clear();
				if (node.TreeFolder.FolderType == FolderType.DeletedBox ||
					node.TreeFolder.FolderType == FolderType.DictationInbox ||
					node.TreeFolder.FolderType == FolderType.EditingBox ||
					node.TreeFolder.FolderType == FolderType.UncheckedBox ||
					node.TreeFolder.FolderType == FolderType.CheckedFinishedBox ||
					node.TreeFolder.FolderType == FolderType.TransFinishedBox ||
					node.TreeFolder.FolderType == FolderType.TransferringBox ||
					node.TreeFolder.FolderType == FolderType.DictationOutBox ||
					node.TreeFolder.FolderType == FolderType.FreeBox ||
					node.TreeFolder.FolderType == FolderType.SharedFreeBox ||
					node.TreeFolder.FolderType == FolderType.Sharing)
				{
					toNodes.Add(node);
					
					// 子フォルダが存在する場合
					if (fromNodes[i].Nodes.Count >= 1)
					{
						CopyNodes(fromNodes[i].Nodes, node.Nodes);
					}
				}
			}
		}

		/// <summary>
		/// 初期フォルダ選択処理
		/// </summary>
		/// <remarks>
		/// トレイ内の最初のフォルダを選択した状態にします
		/// 前提として、ダイアログを開いた場所に対してツリーが展開されているものとする
		/// </remarks>
		public void InitSelect()
		{
			// Selects the first folder of the first device, walking root, then device, then
			// folder. The two guards cover an empty tree and a tree with no devices.
			if (this.deviceFolderTreeView.Nodes.Count == 0)
			{
				return;
			}
			if (this.deviceFolderTreeView.Nodes[0].Nodes.Count == 0)
			{
				return;
			}

			// When the first device has no folders, Nodes[0] throws and the empty catch leaves the
			// selection unchanged.
			try
			{
                deviceFolderTreeView.MouseSelectedNode = this.deviceFolderTreeView.Nodes[0].Nodes[0].Nodes[0];
                deviceFolderTreeView.SelectedNode = deviceFolderTreeView.MouseSelectedNode;
			}
			catch
			{
			}
		}

		/// <summary>
		/// ツリー情報の初期化
		/// </summary>
		public void InitTreeData()
		{
			try
			{
				string viewRoot = DSS.GUIResourceLib.Glossary.GetString(1025); // デバイスマネージャ
				int imageIndex = deviceFolderTreeView.DeviceManagerImageIndex;
				// Adding with a null parent creates the root node. Any exception is ignored, so
				// the constructor still finishes.
				deviceFolderTreeView.AddNode(null, viewRoot, imageIndex, true);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// デバイスを追加
		/// </summary>
		/// <param name="device">追加するデバイス</param>
		private void AddDevice(Device device)
		{
			// The whole addition runs under an AutoCriticalSection on the device and does nothing
			// when IsEnable returns false. The using block ends the section on every early return.
			using (AutoCriticalSection section = new AutoCriticalSection(device))
			{
				if (section.IsEnable() == false)
				{
					return;
				}
				
				Log.Output(Log.LogType.Info, "UploadSelectFolder", "AddDevice", "Device接続イベント");

				DSSTreeNode parentNode = this.deviceFolderTreeView.Nodes[0] as DSSTreeNode;
				if (parentNode == null)
				{
					Log.Output(Log.LogType.Info, "UploadSelectFolder", "AddDevice", "DeviceManagerNodeノードが無い");
					// DeviceManagerNodeノードが無い
					return;
				}


				// 表示用のデバイス名を判断する
				StringBuilder sb = new StringBuilder();

				// デバイス情報の取得
				string dispName;
				// モデル名
				device.GetModelName(out dispName);
				// Devices that report no model name get no node at all.
				if (dispName == null)
				{
					Log.Output(Log.LogType.Info, "UploadSelectFolder", "AddDevice", "モデル名取得失敗");
					// モデル名が取得できないデバイスは追加しない
					return;
				}

				if (dispName != null)
				{
					sb.Append(dispName);
				}
				else
				{
					sb.Append("");
				}
				//モード取得
				uint mode = 0;
				device.GetMode(out mode);

				// 著者名モードならデバイスの著者名表示文字列を取得する
				string idString;
				// The label is the model name with the GetAuthorIDString result appended directly,
				// with no separator.
				idString = DeviceTreeView.GetAuthorIDString(device);

				// 追加
				sb.Append(idString);

				// 新デバイスマネージャ対応:デバイスが読み書き可能か
				Log.Output(Log.LogType.Info, "UploadSelectFolder", "AddDevice", "ストレージデバイス処理　デバイス名{0}", dispName);

				// ファイルのやり取りができないデバイスの場合
				if (CommonMethods.CheckFileExchange(device) == false)
				{
					// デバイスの追加は行なわない
					Log.Output(Log.LogType.Info, "UploadSelectFolder", "AddDevice", "Deviceのやり取りが出来ないデバイス　デバイス名{0}", dispName);
					// Devices that fail the file-exchange check are excluded before any image or
					// node is added.
					return;
				}

				// Data Loss Preventionの処理追加 2011.3.30
				if (device.EnablesReadOnlyMode() == true)
				{
					System.Reflection.MethodBase Method_name = System.Reflection.MethodBase.GetCurrentMethod();
					Log.Output(Log.LogType.Info, Method_name, "Data Loss PreventionがONのため対象から除外 デバイス名=[{0}]", dispName);
					// Devices in read-only mode are excluded the same way.
					return;
				}

				// アイコンイメージを取得し、追加する
				Icon deviceIcon = DeviceTreeView.GetDeviceIcon(device);

				DSSTreeNode addnode = null;
				// 追加するアイコンイメージがある場合、ImageListに追加し、ノードを作成する
				if (deviceIcon != null)
				{
					// The new icon becomes the last image, and the node below takes Count - 1 as
					// its index. For example, with 3 built-in images the first device icon gets
					// index 3. When deviceIcon is null, no image is added and Count - 1 points to
					// whatever image is already last.
					this.deviceFolderTreeView.ImageList.Images.Add(deviceIcon);
				}

				// 取得文字列を利用して、ノードを作成し、ツリーに追加する
				addnode = deviceFolderTreeView.AddNode(parentNode, sb.ToString(), deviceFolderTreeView.ImageList.Images.Count - 1, false);

				deviceCount++;

				// デバイスを登録しておく
				if (addnode != null)
				{
					addnode.TreeDevice = device;
					// The tree is re-sorted after each addition, so device positions can change.
					deviceFolderTreeView.Sort();
				}
				// フォルダノードを構築する
				if (this.getDeciceNodeFunction == null)
				{
					return;
				}
				TreeNodeCollection getNodes = this.getDeciceNodeFunction(device);

				// Only the folder types accepted by CopyNodes appear under the device.
				CopyNodes(getNodes, addnode.Nodes);

				// 全体を展開する
				deviceFolderTreeView.ExpandAll();
				// Runs after every added device, so the selection moves back to the first folder
				// of the first device.
				InitSelect();
			}
		}

		/// <summary>
		/// デバイスを削除
		/// </summary>
		/// <param name="device">削除するデバイス</param>
		private void DeleteDevice(Device device)
		{
			// Removes the first root child whose TreeDevice is the same reference as device.
			if (this.deviceFolderTreeView.Nodes.Count == 0)
			{
				Log.Output(Log.LogType.Info, "UploadSelectFolder", "DeleteDevice", "ノードが一つもない。");
				return;
			}
			DSSTreeNode parentNode = this.deviceFolderTreeView.Nodes[0] as DSSTreeNode;
			if (parentNode == null)
			{
				Log.Output(Log.LogType.Info, "UploadSelectFolder", "DeleteDevice", "親ノードがない");
				return;
			}
			for (int i = 0; i < parentNode.Nodes.Count; i++)
			{
				DSSTreeNode child = parentNode.Nodes[i] as DSSTreeNode;
				if (child != null)
				{
					if (child.TreeDevice == device)
					{
						int imageIndex = child.ImageIndex;
						child.Remove();
						// Image数の取る
						if (imageIndex >= this.initImageListCounts && !parentNode.Nodes.Cast<TreeNode>().Any(n => n.ImageIndex == imageIndex))
						{
							deviceFolderTreeView.ImageList.Images.RemoveAt(imageIndex);
							foreach (TreeNode n in parentNode.Nodes)
							{
								if (n.ImageIndex > imageIndex) n.ImageIndex--;
								if (n.SelectedImageIndex > imageIndex) n.SelectedImageIndex--;
							}
						}
						return;
					}
				}
			}
		}

		/// <summary>
		/// デバイス接続イベント通知
		/// </summary>
		/// <param name="Sender">イベントのオブジェクト</param>
		/// <param name="e">イベントのパラメータ</param>
		private void DeviceController_DeviceConnectionNotify(object Sender, DeviceController.DeviceConnectEventArgs e)
		{
			Log.Output(Log.LogType.Info, "UploadSelectFolder", "DeviceController_DeviceConnectionNotify", "イベント発生");

			// Events other than Connect and Disconnect are ignored.
			if (e.connectEvent == DeviceController.DeviceConnectEvent.Connect)
			{
				// 接続通知
				AddDevice(e.targetDevice);
			}

			else if (e.connectEvent == DeviceController.DeviceConnectEvent.Disconnect)
			{
				//切断通知
				DeleteDevice(e.targetDevice);
			}

		}

		/// <summary>
		/// OKボタン押下
		/// </summary>
		/// <param name="sender">イベントのオブジェクト</param>
		/// <param name="e">イベントのパラメータ</param>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// OKButton has DialogResult set to OK, so ShowDialog returns OK after this Close.
			Close();
		}

		/// <summary>
		/// ツリーのノード選択後
		/// </summary>
		/// <param name="sender">イベントのオブジェクト</param>
		/// <param name="e">イベントのパラメータ</param>
		private void deviceFolderTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// OK is enabled first and then disabled for no selection, for the root, or for a node
			// without a TreeFolder.
			OKButton.Enabled = true;
			if (deviceFolderTreeView.SelectedNode == null)
			{
				OKButton.Enabled = false;
				return;
			}
			if (deviceFolderTreeView.SelectedNode.Parent == null)
			{
				OKButton.Enabled = false;
				return;
			}
			// The cast assumes every node in this tree is a DSSTreeNode.
			if (((DSSTreeNode)deviceFolderTreeView.SelectedNode).TreeFolder == null)
			{
				OKButton.Enabled = false;
				return;
			}
		}

		#region コンポーネント デザイナで生成されたコード 

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button cancelButton;
		private DSSTreeView deviceFolderTreeView;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadSelectFolder));
			this.OKButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.deviceFolderTreeView = new DSS.GUIControlLib.DSSTreeView();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(237, 10);
			this.OKButton.Margin = new System.Windows.Forms.Padding(2);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(85, 20);
			this.OKButton.TabIndex = 1;
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(237, 34);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(85, 20);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.UseVisualStyleBackColor = true;

			// 
			// deviceFolderTreeView
			// 
			this.deviceFolderTreeView.AllowDrop = true;
			this.deviceFolderTreeView.DragNode = null;
			this.deviceFolderTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.deviceFolderTreeView.ImageIndex = 0;
			this.deviceFolderTreeView.IsDeviceTree = false;
			this.deviceFolderTreeView.LabelEdit = true;
			this.deviceFolderTreeView.LastSelectedNode = DSS.FileOperationLib.FolderType.Unknown;
			this.deviceFolderTreeView.Location = new System.Drawing.Point(12, 10);
			this.deviceFolderTreeView.MouseSelectedNode = null;
			this.deviceFolderTreeView.Name = "deviceFolderTreeView";
			this.deviceFolderTreeView.NodeFocused = false;
			this.deviceFolderTreeView.RightClickedFolder = null;
			this.deviceFolderTreeView.SelectedFolder = null;
			this.deviceFolderTreeView.SelectedImageIndex = 0;
			this.deviceFolderTreeView.Size = new System.Drawing.Size(220, 186);
			this.deviceFolderTreeView.TabIndex = 0;
			this.deviceFolderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.deviceFolderTreeView_AfterSelect);
			// 
			// UploadSelectFolder
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(331, 208);
			this.Controls.Add(this.deviceFolderTreeView);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false; 
			this.Name = "UploadSelectFolder";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
       
		}


		#endregion

		#region IDisposable メンバ

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (deviceController != null)
				{
					// A new delegate instance still unsubscribes, because delegate removal matches
					// on target and method.
					deviceController.DeviceConnectionNotify -= new DeviceController.DelegateDeviceConnectionNotify(DeviceController_DeviceConnectionNotify);
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
	
	}
}
