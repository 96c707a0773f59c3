/*
 * Modal Windows Forms dialog that lists storage devices in a tree and lets the user pick one to
 * download from. The constructor fills an image list, then builds one root node per device. Each
 * node is marked enabled or disabled for the requested folder type, based on the device's folder
 * settings and the download configuration. The OK button is available only while an enabled node
 * is selected; OK stores that node's device in SelectedDevice and Cancel clears it. Node text is
 * owner-drawn so that disabled devices get an overlay icon on top of their device image.
 */
using DSS.App.FileDownloader.Properties;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// DeviceSelectDialog.
    /// </summary>
    public class DeviceSelectDialog : Form
    {
        #region Constant
        /// <summary>
        /// Keys into imageList_Device. The DR-1000 and removable-drive key strings are also the
        /// model names matched in GetIconImageListKeyFromModelName, so changing their text changes
        /// that matching.
        /// </summary>
        private const string ImageKeyDM2 = "DM-2";
        private const string ImageKeyDR1000 = "DR-1000";
        private const string ImageKeyDR2000 = "DM-2000";
        private const string ImageKeyDS5000 = "DS5000";
        private const string ImageKeyDM1 = "DM1";
        private const string ImageKeyNone = "None";
        private const string ImageKeyRemovableDrive = "Removable Drive";
        private const string ImageKeyDisabled = "DeviceImageDisabled";
        #endregion

        #region EditorBrowsable
        #endregion

        #region Constructors
        #endregion

        #region Finalizer
        #endregion

        #region Delegates and Events

        #endregion

        #region Enum

        /// <summary>
        /// Folder choice passed in by the caller. All accepts a device if any of its folders
        /// qualifies, FolderA to FolderG each test one folder, and None disables every device.
        /// </summary>
        public enum DownloadedFolderType
        {
            None = 0,
            All,
            FolderA,
            FolderB,
            FolderC,
            FolderD,
            FolderE,
            FolderF,
            FolderG,
        }

        #endregion

        #region Variables

        /// <summary>
        /// 選択されたデバイス.
        /// </summary>
        private StorageDevice selectedDevice;

        #endregion

        #region Properties
        /// <summary>
        /// SelectedDevice.
        /// </summary>
        public StorageDevice SelectedDevice
        {
            // Null until OK is clicked, and reset to null by Cancel; closing the window any other
            // way leaves it unchanged.
            get { return this.selectedDevice; }
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="deviceList">デバイス一覧</param>
        /// <param name="folderType">ダウンロード対象フォルダ</param>
        public DeviceSelectDialog(List<StorageDevice> deviceList, DownloadedFolderType folderType)
        {
            // InitializeComponent must run first because it creates imageList_Device and the tree
            // view that the following calls fill.
            this.InitializeComponent();
            // Images are loaded before the tree is built because each node's ImageKey refers to
            // these keys.
            this.InitializeDeviceImageList();

            this.Icon = Resources.Icon_FD;
            this.Text = Glossary.GetString(2008);
            this.btn_OK.Text = Glossary.GetString(1001); // OK
            this.btn_Cancel.Text = Glossary.GetString(1002); // Cancel

            this.InitializeTreeView(deviceList, folderType);
        }

        /// <summary>
        /// Initializes the image list.
        /// </summary>
        private void InitializeDeviceImageList()
        {
            // Cleared first so the fixed keys are not added twice; device-supplied icons are
            // appended later by GetIconImageListKey.
            this.imageList_Device.Images.Clear();
            this.imageList_Device.Images.Add(ImageKeyDM2, Resources.DM_2);
            this.imageList_Device.Images.Add(ImageKeyDR1000, Resources.DR_1000);
            this.imageList_Device.Images.Add(ImageKeyDR2000, Resources.DR_2000);
            this.imageList_Device.Images.Add(ImageKeyDS5000, Resources.DS5000);
            this.imageList_Device.Images.Add(ImageKeyDM1, Resources.ico00001);
            this.imageList_Device.Images.Add(ImageKeyNone, Resources.none);
            this.imageList_Device.Images.Add(ImageKeyRemovableDrive, Resources.RemDrv);
            this.imageList_Device.Images.Add(ImageKeyDisabled, Resources.DM_TM_Icon_DisabledFolder_22);
        }

        private void InitializeTreeView(List<StorageDevice> deviceList, DownloadedFolderType folderType)
        {
            this.deviceTreeView.Nodes.Clear();

            // Each device becomes a root node. Its enabled state is decided once here and kept in
            // the node, so configuration changes made while the dialog is open are not reflected.
            foreach (StorageDevice device in deviceList)
            {
                bool enables = EnablesDownload(device, folderType);
                DeviceTreeNode node = new DeviceTreeNode(device, enables);
                this.deviceTreeView.Nodes.Add(node);

                string imageKey = this.GetIconImageListKey(device);
                node.ImageKey = imageKey;
                node.SelectedImageKey = imageKey;
            }

            this.deviceTreeView.ExpandAll();

            // The first node starts selected; with an empty list there is nothing to return, so OK
            // is disabled.
            if (this.deviceTreeView.Nodes.Count > 0)
            {
                this.deviceTreeView.SelectedNode = this.deviceTreeView.Nodes[0];
            }
            else
            {
                this.btn_OK.Enabled = false;
            }
        }

        private bool EnablesDownload(StorageDevice device, DownloadedFolderType folderType)
        {
            bool enables;
            // All goes to the any-folder check, and every other value, including None, goes to the
            // single-folder mapping.
            if (folderType == DownloadedFolderType.All)
            {
                enables = EnablesDownloadAll(device);
            }
            else
            {
                enables = EnablesDownloadFolder(device, folderType);
            }

            return enables;
        }

        private bool EnablesDownloadFolder(StorageDevice device, DownloadedFolderType type)
        {
            DictationFolder.FolderType folderType = DictationFolder.FolderType.None;

            // Translates the dialog's enum into the device folder enum. None, All and any unlisted
            // value return false without querying the device.
            switch (type)
            {
                case DownloadedFolderType.FolderA:
                    folderType = DictationFolder.FolderType.FolderA;
                    break;
                case DownloadedFolderType.FolderB:
                    folderType = DictationFolder.FolderType.FolderB;
                    break;
                case DownloadedFolderType.FolderC:
                    folderType = DictationFolder.FolderType.FolderC;
                    break;
                case DownloadedFolderType.FolderD:
                    folderType = DictationFolder.FolderType.FolderD;
                    break;
                case DownloadedFolderType.FolderE:
                    folderType = DictationFolder.FolderType.FolderE;
                    break;
                case DownloadedFolderType.FolderF:
                    folderType = DictationFolder.FolderType.FolderF;
                    break;
                case DownloadedFolderType.FolderG:
                    folderType = DictationFolder.FolderType.FolderG;
                    break;
                case DownloadedFolderType.None:
                default:
                    return false;
            }

            // Example: FolderC maps to DictationFolder.FolderType.FolderC, and the device alone
            // decides whether that folder is usable.
            bool enables = device.EnablesFolder(folderType);

            return enables;
        }

        private bool EnablesDownloadAll(StorageDevice device)
        {
            // A new configuration object is created for every device checked, so each check uses
            // the settings current at that moment.
            ConfigXml iniFile = new ConfigXml(true);

            // When advanced download is on, every device is accepted regardless of its folders.
            if (iniFile.EnablesAdvancedDownload)
            {
                return true;
            }

            // Example: for a device whose enabled folders are A and B, where only B's download
            // folder is enabled in the configuration, the loop returns true at B. An empty folder
            // list returns false.
            List<DeviceDictationFolder> folderList = device.EnabledFolderList;
            if (folderList.Count > 0)
            {
                // 1つ以上の設定されているフォルダがダウンロード先の条件を満たしているか
                foreach (DeviceDictationFolder deviceFolder in folderList)
                {
                    DownloadFolder folder = new DownloadFolder(iniFile, deviceFolder.Type);
                    if (folder.EnablesFolder)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ダイアログのアクティベート.
        /// </summary>
        private void ActiveScreen()
        {
            // Temporarily links input processing between the foreground window's thread and the id
            // taken for this thread, so that Activate can bring the dialog forward, then unlinks
            // them.
            int screenThreadId = Win32.GetWindowThreadProcessId(
                Win32.GetForegroundWindow(), IntPtr.Zero);
            int appThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

            Win32.AttachThreadInput(appThreadId, screenThreadId, true);
            this.Activate();
            Win32.AttachThreadInput(appThreadId, screenThreadId, false);
        }

        #endregion 

        #region Protected

        /// <summary>
        /// DeviceSelectDialog_Load.
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void DeviceSelectDialog_Load(object sender, EventArgs e)
        {
            // Activation runs on Load so the dialog comes to the front when it is first shown.
            this.ActiveScreen();
        }

        private void deviceTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node == null)
                {
                    return;
                }

                // All nodes are DeviceTreeNode instances built in InitializeTreeView; any other
                // node type would make this cast throw and be reported in the error box.
                DeviceTreeNode node = (DeviceTreeNode)e.Node;

                // OK follows the selected node, so a disabled device can be highlighted but not
                // confirmed.
                if (node.Enables)
                {
                    this.btn_OK.Enabled = true;
                }
                else
                {
                    this.btn_OK.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The exception message is inserted into a glossary format string and shown to the
                // user, and the dialog stays open.
                MessageBox.ShowError(
                    Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }


        /// <summary>
        /// btn_OK_Click.
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // 選択結果を格納
                DeviceTreeNode node = (DeviceTreeNode)this.deviceTreeView.SelectedNode;
                // OK is only enabled on an enabled node, so the stored device is one that passed
                // EnablesDownload.
                this.selectedDevice = node.Device;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(
                    Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// btn_Cancel_Click.
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the field ensures that a cancelled dialog does not hand back a device
                // chosen earlier.
                this.selectedDevice = null;
                // btn_Cancel already carries DialogResult.Cancel from the designer; it is set
                // again here together with the cleared selection.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(
                    Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        private string GetIconImageListKey(StorageDevice storageDevice)
        {
            // A device-supplied icon takes priority. It is added under a fresh GUID key, so every
            // such device gets its own image entry, even when two icons look the same.
            Icon icon = storageDevice.IconImage;
            if (icon != null)
            {
                string key = Guid.NewGuid().ToString();
                this.imageList_Device.Images.Add(key, icon);
                return key; ;
            }

            // Without an icon, only NonOdiDevice instances are mapped by model name; any other
            // device shows the None image.
            if (storageDevice is NonOdiDevice)
            {
                string key = GetIconImageListKeyFromModelName(storageDevice.ModelName);
                return key;
            }

            return ImageKeyNone;
        }

        private string GetIconImageListKeyFromModelName(string modelName)
        {
            // Maps model names to built-in images; for example DM-20 returns the DM-2 key and PUMA
            // the DM1 key. Any unrecognised name falls back to the DS5000 image.
            switch (modelName)
            {
                case ImageKeyDR1000: return ImageKeyDR1000;
                case "DR-2000": return ImageKeyDR2000;
                case "DS-5000": return ImageKeyDS5000;
                case "DM-1":
                case "PUMA":
                    return ImageKeyDM1;

                case "DM-10":
                case "DM-20":
                case "DM-30":
                    return ImageKeyDM2;

                case ImageKeyRemovableDrive: return ImageKeyRemovableDrive;
                default:
                    return ImageKeyDS5000;
            }
        }

        private void deviceTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            try
            {
                // With OwnerDrawText only the text area is custom-painted and the tree still draws
                // the node icon. Focused nodes get the highlight fill and selected but unfocused
                // ones the control colour, which stays visible because HideSelection is false.
                if ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }
                else if ((e.State & TreeNodeStates.Focused) == 0 &&
                         (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                }

                // Text that is both selected and focused is drawn in the tree's back colour so it
                // stands out on the highlight fill; all other text uses the fore colour.
                if (((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected) &&
                    ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused))
                {
                    e.Graphics.DrawString(e.Node.Text, this.deviceTreeView.Font,
                        new SolidBrush(this.deviceTreeView.BackColor), e.Bounds.Location);
                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, this.deviceTreeView.Font,
                        new SolidBrush(this.deviceTreeView.ForeColor), e.Bounds.Location);
                }

                if (e.Node == null)
                {
                    e.DrawDefault = true;
                    return;
                }

                // Nodes that aren't DeviceTreeNode get no overlay and are marked for default
                // drawing.
                DeviceTreeNode node = (e.Node) as DeviceTreeNode;
                if (node == null)
                {
                    e.DrawDefault = true;
                    return;
                }

                //Draw text and image and other.
                Point location = e.Bounds.Location;
                // The icon sits to the left of the text bounds, so stepping back 18 pixels lands
                // on it. The vertical offset centres the 16-pixel image in the row, e.g. (18 - 16)
                // / 2 = 1 with ItemHeight 18.
                location.X -= 18;
                location.Y += (e.Bounds.Height - this.imageList_Device.ImageSize.Height) / 2;

                // Disabled devices get the disabled-folder image drawn on top of their device icon
                // at that position.
                if (!node.Enables)
                {
                    int index = this.imageList_Device.Images.IndexOfKey(ImageKeyDisabled);
                    this.imageList_Device.Draw(e.Graphics, location, index);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(
                    Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList_Device, so disposing it also disposes the image list with
            // the GUID-keyed icons added at run time.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 
        #region Windows 
        /// <summary>
        /// コンポーネント用変数.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Designer-created controls. btn_OK and btn_Cancel are also the form's AcceptButton and
        /// CancelButton, so Enter and Escape are routed to them.
        /// </summary>
        private Button btn_OK;
        private Button btn_Cancel;
        private ImageList imageList_Device;
        private TreeView deviceTreeView;
        #endregion
        #endregion

        /// <summary>
        /// InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.imageList_Device = new System.Windows.Forms.ImageList(this.components);
            this.deviceTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(252, 12);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(252, 41);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // imageList_Device
            // 
            this.imageList_Device.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList_Device.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList_Device.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // deviceTreeView
            // 
            this.deviceTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.deviceTreeView.HideSelection = false;
            this.deviceTreeView.ImageIndex = 0;
            this.deviceTreeView.ImageList = this.imageList_Device;
            this.deviceTreeView.Indent = 19;
            this.deviceTreeView.ItemHeight = 18;
            this.deviceTreeView.Location = new System.Drawing.Point(12, 12);
            this.deviceTreeView.Name = "deviceTreeView";
            this.deviceTreeView.SelectedImageIndex = 0;
            this.deviceTreeView.ShowLines = false;
            this.deviceTreeView.ShowPlusMinus = false;
            this.deviceTreeView.ShowRootLines = false;
            this.deviceTreeView.Size = new System.Drawing.Size(234, 172);
            this.deviceTreeView.TabIndex = 1;
            this.deviceTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.deviceTreeView_DrawNode);
            this.deviceTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.deviceTreeView_AfterSelect);
            // 
            // DeviceSelectDialog
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(339, 196);
            this.Controls.Add(this.deviceTreeView);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceSelectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Select";
            this.Load += new System.EventHandler(this.DeviceSelectDialog_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
