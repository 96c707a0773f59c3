/*
 * Lets the user browse the voice folders on a connected device's storage volume, choose one WMA or
 * MP3 file, and preview it before confirming. The constructor reads the volume name and creates
 * the player. The Load handler then builds a tree whose root shows the model name and author ID,
 * with five voice-folder children. Selecting a child lists its supported files under their short
 * names and rebuilds _hstFiles, which maps each shown name to the full path that playback needs.
 * After an OK close, GetSelectedItem reports the choice, while player state events and button
 * enablement keep the play and stop images in step.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.PlayerLib;

namespace DSS.GUIControlLib.OptionDialog
{
    public class DeviceFileSelectDialog : Form
    {
        #region フィールド
        /// <summary>
        /// Filled from IMG_FILE in order, so a node's image index is a position in that array; Load
        /// gives folder i index i*2+1 when unselected and i*2+2 when selected.
        /// </summary>
        private ImageList _imglstDeviceFolderIcon;
        /// <summary>
        /// Images are keyed by extension string, so each list item picks its icon by passing the
        /// file's extension as the image key.
        /// </summary>
        private ImageList _imglstFileExtIcon;
        /// <summary>
        /// Index 0 is the enabled image and 1 the disabled one; StopPlayButton_EnabledChanged
        /// chooses between them.
        /// </summary>
        private ImageList _imglstPlayButton;
        /// <summary>
        /// Same index convention as the play button list: 0 enabled, 1 disabled.
        /// </summary>
        private ImageList _imglstStopButton;

        //フォルダアイコンの名前(必ず14個分表記する。デバイスと1対1で対応)
        private readonly string[] IMG_FILE = new string[] {
                "DM_TM_Icon_CloseFolderA_22",
                "DM_TM_Icon_OpenFolderA_22",
                "DM_TM_Icon_CloseFolderB_22",
                "DM_TM_Icon_OpenFolderB_22",
                "DM_TM_Icon_CloseFolderC_22",
                "DM_TM_Icon_OpenFolderC_22",
                "DM_TM_Icon_CloseFolderD_22",
                "DM_TM_Icon_OpenFolderD_22",
                "DM_TM_Icon_CloseFolderE_22",
                "DM_TM_Icon_OpenFolderE_22",
                "DM_TM_Icon_CloseFolderF_22",
                "DM_TM_Icon_OpenFolderF_22",
                "DM_TM_Icon_CloseFolderG_22",
                "DM_TM_Icon_OpenFolderG_22"
        };

        //デバイスのフォルダ名
        private readonly string[] DEVICE_FOLDER = new string[]{"DSS_FLDA", "DSS_FLDB", "DSS_FLDC",
                                        "DSS_FLDD", "DSS_FLDE", "DSS_FLDF", "DSS_FLDG"};

        //初期サポート拡張子
        private readonly string[] DEFAULT_SUPPORT_EXT = new string[] { ".WMA", ".MP3" };

        /// <summary>
        /// Root path of the device storage, taken from the first entry GetVolumeName returns; it
        /// stays null when the storage critical section cannot be entered.
        /// </summary>
        private readonly string _volume;
        /// <summary>
        /// Maps each short file name shown in fileListView to its full path; it is replaced on
        /// every tree selection and stays null until the first one, which playButton_Click checks.
        /// </summary>
        private Hashtable _hstFiles;

        /// <summary>
        /// A single player serves the whole dialog; its UpdateState events drive the play and stop
        /// buttons.
        /// </summary>
        private SimplePlayer _objSimplePlayer;
        /// <summary>
        /// The device whose critical sections the constructor and Load take before any device or
        /// storage call.
        /// </summary>
        Device _device;
        #endregion

        #region コントロールメンバ
        private System.ComponentModel.IContainer components;
        private DeviceEventBaseDialog.UpDownButton cancelButton;
        private DeviceEventBaseDialog.UpDownButton okButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.TreeView deviceTreeView;
        #endregion

        #region 属性

        #region アンマネージ DLL
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern uint GetShortPathName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string lpszLongPath,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] System.Text.StringBuilder lpszShortPath, uint cchBuffer);
        #endregion

        #endregion

        //コンストラクタ
        public DeviceFileSelectDialog(Device device)
        {
            InitializeComponent();

            _device = device;
            // The volume is read only inside the storage critical section; if IsEnable reports
            // false, nothing is read.
            using (AutoCriticalSection autoCS = new AutoCriticalSection(_device, DeviceObjectKind.StorageDevice))
            {
                if (autoCS.IsEnable())
                {
                    _device.storageDev.GetVolumeName(out string[] volume);
                    // Only the first volume name is used.
                    _volume = volume[0];
                }
            }
            _objSimplePlayer = new SimplePlayer();
            // Subscribed before any playback, so the buttons also follow states the player reaches
            // on its own, such as reaching the end of a file.
            _objSimplePlayer.UpdateState += new UpdateStateEventHandler(_objSimplePlayer_UpdateState);

            // Must run after InitializeComponent, because it configures the controls that method
            // creates.
            InitializeDialog();
        }

        //---------------------------------------------------------------
        // メソッド名
        //  InitializeDialog
        // 機能概要
        //  このモジュールの初期化を行う。
        // パラメータ説明
        //  なし
        // 戻り値
        //  なし
        //---------------------------------------------------------------
        private void InitializeDialog() {

            //再生ボタンに登録する画像
            _imglstPlayButton = new System.Windows.Forms.ImageList();
            _imglstPlayButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // Order matters: StopPlayButton_EnabledChanged shows index 0 while enabled and index 1
            // while disabled.
            _imglstPlayButton.Images.Add(Accessor.GetImage("play_btn"));
            _imglstPlayButton.Images.Add(Accessor.GetImage("Play_btn_Disable"));

            //停止ボタンに登録する画像
            _imglstStopButton = new System.Windows.Forms.ImageList();
            _imglstStopButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            _imglstStopButton.Images.Add(Accessor.GetImage("Stop_btn"));
            _imglstStopButton.Images.Add(Accessor.GetImage("Stop_btn_Disable"));

            //デバイスのフォルダアイコンに登録する画像
            _imglstDeviceFolderIcon = new System.Windows.Forms.ImageList();
            _imglstDeviceFolderIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

            //フォルダアイコンを追加
            foreach (string strImgName in IMG_FILE)
            {
                // Added in IMG_FILE order, so the array position equals the image index used by
                // the tree nodes.
                _imglstDeviceFolderIcon.Images.Add(Accessor.GetImage(strImgName));
            }

            //ファイルのアイコンに登録する画像
            _imglstFileExtIcon = new System.Windows.Forms.ImageList();
            _imglstFileExtIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

            //拡張子に対応したアイコンを画像リストに追加
            ExtensionIcon objExtensionIcon = new ExtensionIcon();
            // Passed by ref and overwritten on each loop pass with the icon for the current
            // extension before it is stored.
            Icon resultIcon = default(Icon);

            foreach (string ext in DEFAULT_SUPPORT_EXT)
            {
                //拡張子からアイコンを取得
                objExtensionIcon.GetIconFromExtension(ref resultIcon, ext, false);
                // The key is the upper-case extension from DEFAULT_SUPPORT_EXT, for example
                // ".MP3".
                _imglstFileExtIcon.Images.Add(ext, resultIcon);
            }

            //イメージリストを設定
            deviceTreeView.ImageList = _imglstDeviceFolderIcon;
            // Assigned before Load adds nodes and items, so their image indices and keys resolve
            // against these lists.
            fileListView.SmallImageList = _imglstFileExtIcon;

            this.SuspendLayout();

            //----------------------------
            //Okボタン
            //----------------------------
            okButton.Text = Glossary.GetString(3029);
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;

            //----------------------------
            //Caneclボタン
            //----------------------------
            cancelButton.Text = Glossary.GetString(3030);
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            //----------------------------
            //再生ボタン
            //----------------------------
            playButton.ImageList = _imglstPlayButton;
            // The handler is attached before Enabled is assigned so later changes refresh the
            // image. ImageIndex is also set directly, because setting Enabled to true on a button
            // that is already enabled raises no change.
            playButton.EnabledChanged += StopPlayButton_EnabledChanged;
            playButton.ImageIndex = 0;
            playButton.Enabled = true;

            //----------------------------
            //停止ボタン
            //----------------------------
            stopButton.ImageList = _imglstStopButton;
            stopButton.EnabledChanged += StopPlayButton_EnabledChanged;
            stopButton.ImageIndex = 1;
            // Enabled changes from true to false here, which raises EnabledChanged and keeps the
            // disabled image at index 1.
            stopButton.Enabled = false;

            //----------------------------
            //デバイス、フォルダツリー
            //----------------------------
            deviceTreeView.HideSelection = false;
            deviceTreeView.ShowRootLines = false;
            deviceTreeView.AfterSelect += deviceTreeView_AfterSelect;

            //----------------------------
            //ファイルリストビュー
            //----------------------------
            ColumnHeader columnHeader1 = new ColumnHeader();

            //カラムヘッダ
            columnHeader1.Text = Glossary.GetString(1031);
            // A width of -2 asks the ListView to size the column automatically rather than to a
            // fixed pixel count.
            columnHeader1.Width = -2;   //自動幅
                
            //表示モード設定(詳細表示)
            fileListView.View = View.Details;
            //カラムヘッダを追加
            fileListView.Columns.Add(columnHeader1);

            //カラムヘッダをクリック不可にする
            fileListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            //フォーカスを奪っても選択状態を表示
            fileListView.HideSelection = false;

            //アイテム選択が1行単位かどうか
            fileListView.FullRowSelect = true;

            //並び順
            fileListView.Sorting = System.Windows.Forms.SortOrder.Ascending;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 選択したアイテム取得メソッド
        /// </summary>
        /// <param name="selectedFolder">選択したフォルダ名</param>
        /// <param name="selectedFile">選択したファイル名</param>
        internal void GetSelectedItem(out DeviceVoiceFolderNo selectedFolder, out string selectedFile)
        {
            // These values come back when no list item is selected; a null file marks that case.
            selectedFolder = (DeviceVoiceFolderNo)0xFFFF;
            selectedFile = null;

            // リストビューの中で選択されているアイテム一覧を取得
            ListView.SelectedListViewItemCollection selectedItems = fileListView.SelectedItems;

            if (selectedItems.Count > 0)
            {
                // Folder numbers start at 1 and child node indices at 0, so the third folder node
                // (index 2) yields folder 3, matching f = i + 1 in Load. Items only exist after a
                // child node is selected, because the root lists nothing, so SelectedNode is a
                // folder node here.
                selectedFolder = (DeviceVoiceFolderNo)(deviceTreeView.SelectedNode.Index + 1);
                selectedFile = selectedItems[0].Text;     //単一選択なので、Itemsの0番目のみをみれば良い！
            }
        }

        /// <summary>
        /// 左側のツリーでノードが選択された際に右側のリストにフォルダ・ファイルを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The rebuild is wrapped in BeginUpdate/EndUpdate so the list redraws once; EndUpdate
            // still runs after the catch.
            fileListView.BeginUpdate();
            fileListView.Items.Clear();

            // A fresh table for each selection, so names from a folder viewed earlier cannot be
            // looked up by playButton_Click.
            _hstFiles = new Hashtable();

            try
            {
                // The root node has no parent, so selecting it leaves the list empty.
                if (e.Node.Parent != null)
                {
                    // The child index picks the physical folder from the fixed names, independent
                    // of the display name read from the device; for example, index 2 gives _volume
                    // + "\DSS_FLDC".
                    string strPath = _volume + "\\" + this.DEVICE_FOLDER[e.Node.Index];

                    if (System.IO.Directory.Exists(strPath))
                    {
                        DirectoryInfo objDirectoryInfo = new DirectoryInfo(strPath);
                        var query = objDirectoryInfo.EnumerateFiles();

                        if (query.Any())
                        {
                            string strFileName;
                            string strFullPath;
                            foreach (var fi in query)
                            {
                                //再生ファイルは拡張子が"WMA"または"MP3"
                                if (Array.IndexOf(DEFAULT_SUPPORT_EXT, fi.Extension.ToUpper()) >= 0)
                                {

                                    // 260 characters is the classic Windows MAX_PATH length.
                                    System.Text.StringBuilder buff = new System.Text.StringBuilder(260);

                                    //システム上での短いパスを取得(長いファイル名は短い名前になる。)
                                    GetShortPathName(fi.FullName, buff, (uint)buff.Capacity);

                                    //短いパスを文字列として取得
                                    strFullPath = buff.ToString();

                                    //パスからファイル名だけを取り出す
                                    strFileName = strFullPath.Substring(strFullPath.LastIndexOf(@"\") + 1);

                                    //リストビュー項目に追加
                                    fileListView.Items.Add(strFileName, fi.Extension);
                                    // The short name is both the visible text and the table key.
                                    // Hashtable.Add throws on a repeated key, and the catch then
                                    // empties the list.
                                    _hstFiles.Add(strFileName, fi.FullName);
                                }
                            }

                            if (fileListView.Items.Count > 0)
                            {
                                // The first row is preselected so OK returns a file without a
                                // click; with ascending sorting, this is the lowest short name.
                                fileListView.Items[0].Selected = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //存在しない場合は全部削除
                fileListView.Items.Clear();
            }

            // Runs on both the normal and the exception path.
            fileListView.EndUpdate();
        }

        //---------------------------------------------------------------
        // 機能概要
        //  再生ボタン押下イベント
        // パラメータ説明
        // sender:
        // e:
        // 戻り値
        //---------------------------------------------------------------
        private void playButton_Click(object sender, EventArgs e)
        {
            // _hstFiles is null until a tree node has been selected.
            if (_hstFiles != null && fileListView.SelectedItems.Count > 0) {

                // The lookup uses the displayed short name; a missing key gives null, which
                // File.Exists rejects.
                string strFile = (string)_hstFiles[ fileListView.SelectedItems[0].Text ];

                // If the file is gone, nothing plays and both buttons keep their state.
                if (File.Exists(strFile))
                {
                    _objSimplePlayer.OpenFile(strFile);
                    _objSimplePlayer.Play();

                    // The buttons are flipped here as well as in UpdateState, so they are right
                    // even before the player reports Playing.
                    playButton.Enabled = false;
                    stopButton.Enabled = true;
                }
            }
        }

        //---------------------------------------------------------------
        // 機能概要
        //  停止ボタン押下イベント
        // パラメータ説明
        // sender:
        // e:
        // 戻り値
        //---------------------------------------------------------------
        private void stopButton_Click(object sender, EventArgs e)
        {
            // Stop is called whatever the player's state, and the buttons are reset at once rather
            // than waiting for an UpdateState event.
            _objSimplePlayer.Stop();

            playButton.Enabled = true;
            stopButton.Enabled = false;
        }

        /// <summary>
        /// 停止ボタン、再生ボタンのEnable変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopPlayButton_EnabledChanged(object sender, EventArgs e)
        {
            // Defaults to the disabled image (1); an enabled button gets 0, matching the order
            // both image lists were filled in.
            int iImageIndex = 1;

            if (((System.Windows.Forms.Button)sender).Enabled)
            {
                iImageIndex = 0;
            }

            ((System.Windows.Forms.Button)sender).ImageIndex = iImageIndex;
        }

        /// <summary>
        /// プレイヤー状態更新イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _objSimplePlayer_UpdateState(object sender,UpdateStateEventArgs e)
        {
            //停止ボタン、再生ボタンの状態を設定
            if (e.State == PlayerState.PlayEndWithFile || e.State == PlayerState.Ready)
            {
                //停止中
                playButton.Enabled = true;
                // Ready and end-of-file both mean nothing is playing, so only play is offered.
                stopButton.Enabled = false;
            }
            else if (e.State == PlayerState.Playing)
            {
                //再生中
                playButton.Enabled = false;
                // Any state other than these three leaves both buttons unchanged.
                stopButton.Enabled = true;
            }
        }

        private void DeviceFileSelectDialog_Load(object sender, EventArgs e)
        {
            // The device section guards the model-name and author-ID reads, and the storage
            // section nested below guards the folder names. If either cannot be entered, Load
            // returns and the tree stays empty or shows only the root.
            using (AutoCriticalSection autoDevCS = new AutoCriticalSection(_device))
            {
                if (!autoDevCS.IsEnable())
                    return;

                // デバイス名を取得
                _device.GetModelName(out string name);
                // デバイスのIDを取得
                _device.GetAuthorID(out string authorId);
                // デバイス名とIDをルートノードとして表示
                deviceTreeView.Nodes.Add(string.Concat(name, "(", authorId, ")"));

                using (AutoCriticalSection autoStorageDevCS = new AutoCriticalSection(_device.storageDev))
                {
                    if (!autoStorageDevCS.IsEnable())
                        return;

                    // フォルダ名を取得し、ノードとして追加する。
                    for (int i = 0,f = 1; i < 5 && f < 7; i++,f++)
                    {
                        // Each pass asks for folder f = i + 1. The loop stops at i = 5, so f < 7
                        // never limits it, and five folders numbered 1 to 5 are added.
                        string strBuf = "";

                        // A nonzero return or an empty name falls back to the fixed name at the
                        // same position, for example DSS_FLDB for i = 1.
                        if (_device.storageDev.GetFolderName((DeviceVoiceFolderNo)f, ref strBuf) != 0 || strBuf == "")
                        {
                            strBuf = DEVICE_FOLDER[i];
                        }
                        {
                            deviceTreeView.Nodes[0].Nodes.Add(strBuf);
                            // For i = 2 this gives image 5, with image 6 as the selected image.
                            deviceTreeView.Nodes[0].Nodes[i].ImageIndex = i * 2 + 1;
                            deviceTreeView.Nodes[0].Nodes[i].SelectedImageIndex = i * 2 + 1 + 1;
                        }
                    }       
                                         
                    //全てのノードを開く
                    deviceTreeView.ExpandAll();
                    // Setting SelectedNode raises AfterSelect, which fills the list for folder 1
                    // before the check below.
                    deviceTreeView.SelectedNode = deviceTreeView.Nodes[0].FirstNode;
                    if (fileListView.Items.Count > 0)
                    {
                        fileListView.Items[0].Selected = true;
                    }
                }
            }
        }

        private void DeviceFileSelectDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The stop button is enabled only while playback runs, per this class's handlers, so
            // it serves as the is-playing flag.
            if (stopButton.Enabled)
            {
                _objSimplePlayer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // Disposes the designer container when one exists.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new DeviceEventBaseDialog.UpDownButton();
            this.okButton = new DeviceEventBaseDialog.UpDownButton();
            this.stopButton = new Button();
            this.playButton = new Button();
            this.fileListView = new ListView();
            this.deviceTreeView = new TreeView();
            this.SuspendLayout();

            // cancelButton
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(318, 173);
            this.cancelButton.Margin = new Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(87, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.UseVisualStyleBackColor = true;

            // okButton
            this.okButton.Location = new Point(225, 173);
            this.okButton.Margin = new Padding(3, 4, 3, 4);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(87, 23);
            this.okButton.TabIndex = 4;
            this.okButton.UseVisualStyleBackColor = true;

            //stopButton
            this.stopButton.Font = new Font("Arial",9F, FontStyle.Regular,GraphicsUnit.Point, ((byte)(128)));
            this.stopButton.Location = new Point(195, 139);
            this.stopButton.Margin = new Padding(2);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new Size(30, 24);
            this.stopButton.TabIndex = 3;
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);

            //playButton
            this.playButton.Font = new Font("Arial", 9F, FontStyle.Regular,GraphicsUnit.Point, ((byte)(128)));
            this.playButton.Location = new Point(161, 139);
            this.playButton.Margin = new Padding(2);
            this.playButton.Name = "playButton";
            this.playButton.Size = new Size(30, 24);
            this.playButton.TabIndex = 2;
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Click += new System.EventHandler(this.playButton_Click);

            //fileListView
            this.fileListView.Location = new Point(163, 12);
            this.fileListView.MultiSelect = false;
            this.fileListView.Name = "fileListView";
            this.fileListView.Size = new Size(242, 122);
            this.fileListView.TabIndex = 1;
            this.fileListView.UseCompatibleStateImageBehavior = false;

            //deviceTreeView
            this.deviceTreeView.Location = new Point(12, 12);
            this.deviceTreeView.Name = "deviceTreeView";
            this.deviceTreeView.Size = new Size(145, 151);
            this.deviceTreeView.TabIndex = 0;

            //DeviceFileSelectDialog
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(417, 209);
            this.Controls.Add(this.deviceTreeView);
            this.Controls.Add(this.fileListView);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.playButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Font = new Font("Arial", 9F, FontStyle.Regular,GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceFileSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DeviceFileSelectDialog";
            this.FormClosed += new FormClosedEventHandler(this.DeviceFileSelectDialog_FormClosed);
            this.Load += new System.EventHandler(this.DeviceFileSelectDialog_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
