/*
 * Shows each connected recorder as a top-level node of an embedded DSSTreeView and keeps three
 * views of that set in step: the devices list, whose order decides GetTopDevice, the deviceNodes
 * map from a device to its node, and the tree's own Nodes. AddDevice and DeleteDevice change all
 * three together and then raise AddDeviceEvent or DeleteDeviceEvent. DeviceFolderAdded may arrive
 * on another thread; it later attaches the recorder's root folder to that recorder's node and adds
 * the root's subfolders beneath it. Node labels come from GetAuthorIDString. Renaming is refused
 * for recorder nodes themselves and whenever isLockDeviceFolderInformation is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 接続中の録音機のツリーのペインです。録音機ごとにノードを持ち、追加・削除を通知します。
	/// </summary>
	public class DeviceTreeView : TreeViewBase
	{
		/// <summary>
		/// Both events are raised with EventArgs.Empty, so a handler gets no device in the
		/// arguments.
		/// </summary>
		public delegate void AddDeviceEventHandler(object sender, EventArgs e);
		public delegate void DeleteDeviceEventHandler(object sender, EventArgs e);

		/// <summary>録音機が追加されたときに発生します。</summary>
		public event AddDeviceEventHandler AddDeviceEvent;
		/// <summary>録音機が削除されたときに発生します。</summary>
		public event DeleteDeviceEventHandler DeleteDeviceEvent;

		/// <summary>
		/// 録音機のフォルダの情報を変更させないか（オプション画面を開いている間など）
		/// </summary>
		public bool isLockDeviceFolderInformation;

		/// <summary>whether the recorders' settings can be opened (the options allow it)</summary>
		public bool DeviceSettingsEnable { get; set; }

		private readonly DSSTreeView treeDevice;
		/// <summary>
		/// devices and deviceNodes are changed only in AddDevice and DeleteDevice, together with
		/// treeDevice.Nodes. Because of that, a device is in the list exactly when it has a node in
		/// the map.
		/// </summary>
		private readonly List<Device> devices = new List<Device>();
		private readonly Dictionary<Device, DSSTreeNode> deviceNodes = new Dictionary<Device, DSSTreeNode>();

		public DeviceTreeView()
		{
			treeDevice = new DSSTreeView();
			treeDevice.IsDeviceTree = true;
			treeDevice.Dock = DockStyle.Fill;
			// Label editing is switched on for the whole tree, and treeDevice_BeforeLabelEdit then
			// cancels it for each node where it is not allowed.
			treeDevice.LabelEdit = true;
			treeDevice.BeforeLabelEdit += new NodeLabelEditEventHandler(treeDevice_BeforeLabelEdit);
			this.Controls.Add(treeDevice);
		}

		public override DSSTreeView Tree
		{
			get { return treeDevice; }
		}

		/// <summary>
		/// 接続中の録音機
		/// </summary>
		public List<Device> Devices
		{
			// Returns a new list each time, so callers can add to it or remove from it without
			// changing the tree. The Device objects in it are the same instances.
			get { return new List<Device>(devices); }
		}

		/// <summary>
		/// 録音機を追加します。
		/// </summary>
		public void AddDevice(Device device)
		{
			// A null device or one that is already listed is ignored. A second AddDevice for the
			// same recorder therefore adds no second node and raises AddDeviceEvent only once.
			if (device == null || devices.Contains(device))
			{
				return;
			}
			devices.Add(device);
			DSSTreeNode node = new DSSTreeNode();
			// The device is stored both in Tag, which treeDevice_BeforeLabelEdit tests to refuse
			// renaming, and in TreeDevice. TreeFolder stays unset until DeviceFolderAdded runs.
			node.IsDeviceFolder = true;
			node.Text = GetAuthorIDString(device);
			node.Tag = device;
			node.TreeDevice = device;
			treeDevice.Nodes.Add(node);
			deviceNodes[device] = node;
			// The event is raised only after the node is in both the tree and the map, so handlers
			// already see the new recorder.
			if (AddDeviceEvent != null)
			{
				AddDeviceEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 録音機を削除します。
		/// </summary>
		public void DeleteDevice(Device device)
		{
			// Remove both tests and removes, so an unknown device returns early and raises no
			// DeleteDeviceEvent.
			if (device == null || !devices.Remove(device))
			{
				return;
			}
			DSSTreeNode node;
			if (deviceNodes.TryGetValue(device, out node))
			{
				treeDevice.Nodes.Remove(node);
				deviceNodes.Remove(device);
			}
			if (DeleteDeviceEvent != null)
			{
				DeleteDeviceEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// ファイルオペレーションが録音機のフォルダを登録したとき、録音機のノードにそのルートを、その下にフォルダを加えます。
		/// </summary>
		public void DeviceFolderAdded(object sender, DSS.FileOperationLib.DeviceFolderStatusChangedEventArgs e)
		{
			// BeginInvoke posts the same call to the UI thread and returns at once, so the file
			// operation's thread does not wait for the tree to change.
			if (InvokeRequired)
			{
				BeginInvoke(new DSS.FileOperationLib.DeviceFolderStatusChangedEventHandler(DeviceFolderAdded), sender, e);
				return;
			}
			DSSTreeNode node;
			// Nothing happens without a device, without folders, or when the recorder has no node,
			// for example because it was deleted before the posted call ran.
			if (e.TargetDevice == null || e.TargetFolders.Count == 0 || !deviceNodes.TryGetValue(e.TargetDevice, out node))
			{
				return;
			}
			// Only the first entry of TargetFolders is used: it becomes the node's root folder,
			// its direct subfolders become child nodes, and any further entries are ignored.
			node.TreeFolder = e.TargetFolders[0];
			foreach (DSS.FolderLib.FolderReference folder in e.TargetFolders[0].SubFolders)
			{
				treeDevice.AddNode(node.Nodes, folder, e.TargetDevice);
			}
		}

		/// <summary>
		/// 録音機のルートフォルダ（その下に録音機のフォルダ。ファイルオペレーションがまだ加えていなければ null）
		/// </summary>
		public DSS.FolderLib.FolderReference GetDeviceFolder(Device device)
		{
			DSSTreeNode node;
			// Returns null for an unknown device, and also for a known one until DeviceFolderAdded
			// has run for it.
			return (device != null && deviceNodes.TryGetValue(device, out node)) ? node.TreeFolder : null;
		}

		/// <summary>
		/// ツリーの先頭の録音機（なければ null）
		/// </summary>
		public Device GetTopDevice()
		{
			// Returns the earliest added recorder that is still connected.
			return (devices.Count > 0) ? devices[0] : null;
		}

		/// <summary>
		/// 録音機のフォルダの情報が変わったとき、その録音機のノードの表示を更新します。
		/// </summary>
		public void UpdateDeviceFolder(Device device)
		{
			DSSTreeNode node;
			if (device != null && deviceNodes.TryGetValue(device, out node))
			{
				// The label is read again from the device, and Invalidate repaints the tree with
				// it.
				node.Text = GetAuthorIDString(device);
				treeDevice.Invalidate();
			}
		}

		/// <summary>
		/// 選択しているフォルダの名前の変更を始めます（情報の変更を禁止している間は行いません）。
		/// </summary>
		public void DeviceRenameFolder()
		{
			// BeginEdit still goes through treeDevice_BeforeLabelEdit, so a selected recorder node
			// is refused there even though it passes this check.
			if (isLockDeviceFolderInformation || treeDevice.SelectedNode == null)
			{
				return;
			}
			treeDevice.SelectedNode.BeginEdit();
		}

		private void treeDevice_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// 録音機そのもののノードと、情報の変更を禁止している間は名前を変更できない
			if (isLockDeviceFolderInformation || e.Node.Tag is Device)
			{
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// 録音機の表示名（作成者 ID、取得できなければ機種名）
		/// </summary>
		public static string GetAuthorIDString(Device device)
		{
			if (device == null)
			{
				return string.Empty;
			}
			string displayName;
			// The author ID is used only when the call returns Sts_OK and gives a non-empty
			// string. For example, an empty author ID falls through to the model name.
			if (device.GetAuthorID(out displayName) == DSS.DeviceOperation.ResultCode.Sts_OK && !string.IsNullOrEmpty(displayName))
			{
				return displayName;
			}
			// The model name is accepted on Sts_OK even when it is empty, as long as it is not
			// null. In every other case the label is an empty string.
			if (device.GetModelName(out displayName) == DSS.DeviceOperation.ResultCode.Sts_OK && displayName != null)
			{
				return displayName;
			}
			return string.Empty;
		}

		/// <summary>
		/// 録音機のアイコン
		/// </summary>
		public static Icon GetDeviceIcon(Device device)
		{
			if (device == null)
			{
				return null;
			}
			// All recorders get the same image, the DeviceManager folder image. The result is null
			// when that image is not a Bitmap.
			Image image = FolderIcon.GetInstance().GetFolderImage(DSS.FileOperationLib.FolderType.DeviceManager, true);
			Bitmap bitmap = image as Bitmap;
			return (bitmap != null) ? Icon.FromHandle(bitmap.GetHicon()) : null;
		}
	}
}
