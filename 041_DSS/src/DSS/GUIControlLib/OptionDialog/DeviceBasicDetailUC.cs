/*
 * Shows an editable author ID and a list of voice folder names, and moves those values between the
 * controls, a per-device cache held by the parent DeviceSettingUC's DeviceInfoManager, and a
 * connected Device. LoadOptions fills the controls from the cache, and WriteBackOptions copies
 * them back into it. LoadDataFromDevice reads the author ID and folder names from the device and
 * then writes them to the cache, while UpdateDataToDevice sends them to the device. Folder names
 * are renamed through a floating text box laid over the selected row. Its text is filtered on
 * every change and is committed to the row when the box loses focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// This class describes device basic setting.
    /// </summary>
    public class DeviceBasicDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Holds seven folder icons in order; SetListView passes each row's index as its image
        /// index, so row i shows icon i.
        /// </summary>
        private System.Windows.Forms.ImageList _imglstFolderIcon;
        /// <summary>
        /// Cache entry for the current DeviceName, fetched in LoadOptions; the methods that write
        /// into it return early when it is null.
        /// </summary>
        private DeviceInformationManager.DeviceBasicData _deviceBasicData;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtAuthorID;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.ListView lvwFolderName;
        private System.Windows.Forms.GroupBox grpAuthorID;
        private System.Windows.Forms.GroupBox grpFolderName;
        /// <summary>
        /// Rename editor, hidden except while a row is being renamed; it is a child of this
        /// control, not of the list or group box, so btnRename_Click must add their offsets when
        /// placing it.
        /// </summary>
        private System.Windows.Forms.TextBox listEditTextBox;

        /// <summary>
        /// Default caption for each row position; SetListView takes the text of each row it adds
        /// from here, and SetDataFromCacheDeviceBasic overwrites entries with cached names.
        /// </summary>
        private string[] deviceFolderNameList;
        /// <summary>
        /// Index of the row that last lost selection, paired with selectStatus so
        /// lvwFolderName_MouseUp can reselect it after a click that selects nothing.
        /// </summary>
        private int selectedIndex;
        private Boolean selectStatus = true;

        /// <summary>
        /// InitializeComponent must run first because the later steps and handlers use its
        /// controls; the icons and default names are built here so they exist before SetControls or
        /// SetListView read them.
        /// </summary>
        public DeviceBasicDetailUC()
        {
            InitializeComponent();
            InitializeDeviceBasicDetailUC();
            CreateFolderNameList();
        }

        private void InitializeDeviceBasicDetailUC()
        {
            this._imglstFolderIcon = new System.Windows.Forms.ImageList();
            this._imglstFolderIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this._imglstFolderIcon.Images.Add(DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderA_22"));
            this._imglstFolderIcon.Images.Add(DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderB_22"));
            this._imglstFolderIcon.Images.Add(DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderC_22"));
            this._imglstFolderIcon.Images.Add(DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderD_22"));
            this._imglstFolderIcon.Images.Add(DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderE_22"));
            this._imglstFolderIcon.Images.Add(DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderF_22"));
            this._imglstFolderIcon.Images.Add(DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderG_22"));
        }

        private void SetControls()
        {
            // Right edge captured before the caption changes; with AutoSize on, the new text may
            // resize the button, and shifting left by the new width keeps that right edge in
            // place.
            int top = btnRename.Right;
            this.grpAuthorID.Text = DSS.GUIResourceLib.Glossary.GetString(1004);          // Display Device author ID.
            this.grpFolderName.Text = DSS.GUIResourceLib.Glossary.GetString(1042);         // Display Device folder list.
            this.btnRename.Text = DSS.GUIResourceLib.Glossary.GetString(1120);             // Display Device folder name editer.
            this.btnRename.Location = new System.Drawing.Point(top - this.btnRename.Width, btnRename.Top);
            this.lvwFolderName.Columns.Clear();
            // A width of -2 asks the ListView to size the column to its header.
            this.lvwFolderName.Columns.Add(DSS.GUIResourceLib.Glossary.GetString(1042), -2);
            this.lvwFolderName.SmallImageList = _imglstFolderIcon;
        }
        private void CreateFolderNameList()
        {
            deviceFolderNameList = new string[] {
                DSS.GUIResourceLib.Glossary.GetString(1035),
                DSS.GUIResourceLib.Glossary.GetString(1036),
                DSS.GUIResourceLib.Glossary.GetString(1037),
                DSS.GUIResourceLib.Glossary.GetString(1038),
                DSS.GUIResourceLib.Glossary.GetString(1039),
                DSS.GUIResourceLib.Glossary.GetString(1040),
                DSS.GUIResourceLib.Glossary.GetString(1041) };
        }
        /// <summary>
        /// Sizes the folder list to the largest folder count that any reachable device reports,
        /// with a minimum of five rows.
        /// </summary>
        public void SetDeviceFolderList(List<Device> deviceList)
        {
            int maxFolder = this.CountFolderConnectedDevice(deviceList);
            this.SetListView(maxFolder);
        }

        /// <summary>
        /// Starts at five and raises the count to the largest maxVoiceFolder found. Devices whose
        /// critical section cannot be entered, that lack storage or recorder info, or that return
        /// no core info are skipped. Devices reporting 4 and 7 give 7, and an empty list gives 5.
        /// </summary>
        private int CountFolderConnectedDevice(List<Device> deviceList)
        {
            int iFolder = 5; // default;
            foreach (Device dev in deviceList)
            {
                using (AutoCriticalSection acs = new AutoCriticalSection(dev))
                {
                    if (!acs.IsEnable()) continue;
                    if(dev.storageDev != null && dev.storageDev.odiDev != null && dev.storageDev.odiDev.recorderInfo!=null)
                    {
                        RecorderCoreInfo coreInfo = null;
                        dev.storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out coreInfo);
                        if (coreInfo == null) continue;
                        int iTmp = coreInfo.maxVoiceFolder;
                        if (iFolder < iTmp)
                        {
                            iFolder = iTmp;
                        }
                    }
                }
            }
            return iFolder;
        }
        /// <summary>
        /// Adds or removes rows at the end only, so names already in the kept rows survive. Going
        /// from 5 to 7 rows adds rows 5 and 6 with captions deviceFolderNameList[5] and [6] and
        /// icons 5 and 6. Going from 7 to 5 removes row 6 and then row 5; removing from the end
        /// keeps the lower indexes stable during the loop. When the count is unchanged it returns
        /// without reselecting.
        /// </summary>
        private void SetListView(int maxFolder) 
        {
            int cnt = this.lvwFolderName.Items.Count;
            if (cnt == maxFolder)
            {
                return;
            }
            else if (maxFolder > cnt)
            {
                for (int i = cnt; i < maxFolder; i++)
                {
                    this.lvwFolderName.Items.Add(deviceFolderNameList[i], i);
                }
            }
            else
            {
                for (int i = (cnt - 1); i >= maxFolder; i--)
                {
                    this.lvwFolderName.Items.RemoveAt(i);
                }
            }
            if (this.lvwFolderName.Items.Count > 0)
            {
                this.lvwFolderName.Items[0].Selected = true;
            }
        }

        // override methods
        public override bool WriteBackOptions()
        {
            // A failed base check returns false before the cache or the manager is touched.
            if (!base.WriteBackOptions())
            {
                return false;
            }
            SetDataToCacheDeviceBasic(ref _deviceBasicData);

            // Matches the exact DeviceSettingUC type only; a subclass of it would not receive the
            // data.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                ((DeviceSettingUC)parentSettingUC).DeviceInfoManager.SetDeviceBasicData(this.DeviceName, this._deviceBasicData);
            }
            return true;
        }

        /// <summary>
        /// Writes into the existing folderNameList array for indexes below both FolderEndNo and the
        /// row count. Cache slots beyond the row count keep their old names.
        /// </summary>
        private void SetDataToCacheDeviceBasic(ref DeviceInformationManager.DeviceBasicData deviceBasicData)
        {
            if (deviceBasicData == null) return;

            deviceBasicData.authorID = txtAuthorID.Text;

            for (int i = 0; i < (int)DSS.DeviceOperation.DeviceVoiceFolderNo.FolderEndNo; i++)
            {
                if (i < lvwFolderName.Items.Count)
                {
                    deviceBasicData.folderNameList[i] = lvwFolderName.Items[i].Text;
                }
            }
        }

        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        protected override void LoadOptions()
        {
            // The flag is raised before Clear because Clear fires txtAuthorID_TextChanged, which
            // calls ApplySetting.
            this._blnDataLoading = true;

            // Cleared first so that an empty cached ID leaves the box blank instead of showing the
            // previous device's ID.
            txtAuthorID.Clear();
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                ((DeviceSettingUC)parentSettingUC).DeviceInfoManager.GetDeviceBasicData(this.DeviceName, out _deviceBasicData);
                // Cached folder names reach deviceFolderNameList only; existing rows keep their
                // text, and only rows that SetListView adds afterwards show these names.
                SetDataFromCacheDeviceBasic();

            }
            if (lvwFolderName.Items.Count > 0)
                lvwFolderName.Items[0].Selected = true;
            this._blnDataLoading = false;
            base.LoadOptions();
        }

        private void SetDataFromCacheDeviceBasic()
        {
            SetDefaultAuthorID();

            // Copies up to the shorter of the two arrays; a 7-name cache into the 7-entry default
            // list copies all seven.
            for (int i = 0; i < (_deviceBasicData.folderNameList.Length) && i < (deviceFolderNameList.Length); i++)
            {
                this.deviceFolderNameList[i] = _deviceBasicData.folderNameList[i];
            }
        }

        // interface methods
        public override void CallLoadOptions()
        {
            LoadOptions();
        }

        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        private void SetDefaultAuthorID()
        {
            // Only a non-empty cached ID replaces the box text; an empty one keeps the box as
            // LoadOptions left it.
            if (_deviceBasicData.authorID != String.Empty)
            {
                txtAuthorID.Text = _deviceBasicData.authorID;
                return;
            }
        }

        private void WriteDeviceInfoData(ref DeviceInformationManager.DeviceBasicData deviceBasicInfo)
        {
            if (deviceBasicInfo == null)
                return;
            deviceBasicInfo.authorID = this.txtAuthorID.Text;
            // Unlike SetDataToCacheDeviceBasic, this replaces the array with a new one sized
            // exactly to the current row count.
            deviceBasicInfo.folderNameList = new String[this.lvwFolderName.Items.Count];
            for (int i = 0; i < lvwFolderName.Items.Count; i++)
            {
                deviceBasicInfo.folderNameList[i] = lvwFolderName.Items[i].Text;
            }
        }

        private void LoadDeviceInfoData(DeviceInformationManager.DeviceBasicData deviceBasicInfo)
        {
            if (deviceBasicInfo == null)
                return;

            this.txtAuthorID.Text = deviceBasicInfo.authorID;

            // Updates existing rows only, up to the shorter of the row count and the supplied
            // names; it never adds rows.
            for (int i = 0; i < lvwFolderName.Items.Count && i < deviceBasicInfo.folderNameList.Length; i++)
            {
                this.lvwFolderName.Items[i].Text = deviceBasicInfo.folderNameList[i];
            }
        }

        #region ILoadableFromDevice //interface methods

        public void LoadDataFromDevice(Device targetDevice)
        {
            // Raised for the whole read and cleared in finally, including on the early return and
            // on exceptions.
            SkipOnOptionEdit = true;

            try
            {
                // 内部でSetListView()を呼びlvwFolderName.Itemsの一部を削除することがあり、
                // listEditTextBoxにフォーカスがあれば(ユーザが編集中なら)、
                // 参照できなくなりアプリケーションが例外で終了する場合あり。
                // 強制的にフォーカスを外してしまう。
                if (listEditTextBox.Focused)
                {
                    lvwFolderName.Focus();
                }

                using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice))
                {
                    // Returning here also skips WriteBackOptions, so the cache stays as it was
                    // when the device cannot be entered.
                    if (!acs.IsEnable()) return;

                    string authorID = "";

                    targetDevice.GetAuthorID(out authorID);
                    this.txtAuthorID.Text = authorID;
                    // Device folders are numbered from 1 while rows start at 0, so row i gets
                    // folder i+1. Reading stops at whichever ends first, the rows or FolderEndNo.
                    for (int i = 0, voiceFolderNo = 1; i < lvwFolderName.Items.Count && voiceFolderNo <= (int)DSS.DeviceOperation.DeviceVoiceFolderNo.FolderEndNo; i++, voiceFolderNo++)
                    {
                        String fname = "";
                        // A row changes only when the read succeeds, returns a non-empty name and
                        // that name differs from the row text; otherwise the row keeps its current
                        // name.
                        if (targetDevice.storageDev.GetFolderName((DeviceVoiceFolderNo)(voiceFolderNo), out fname) == (int)ResultCode.UDC_SUCCESS && fname != "")
                        {
                            if (fname.CompareTo(this.lvwFolderName.Items[i].Text) != 0)
                            {
                                this.lvwFolderName.Items[i].Text = fname;
                            }
                        }
                    }
                }

                // Pushes the values just read from the device into the per-device cache.
                WriteBackOptions();
            }
            finally
            {
                SkipOnOptionEdit = false;
            }
        }

        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice)
        {
            // NextTimeShooting is the only option under which the author ID is also written to the
            // device.
            return UpdateDataToDevice(ref targetDevice, UpdateOption.NextTimeShooting);
        }

        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(ref Device targetDevice, UpdateOption uoption)
        {
            // Moving focus raises Leave on the rename box, which commits its text to the selected
            // row before the rows are read below.
            if (listEditTextBox.Focused)
            {
                lvwFolderName.Focus();
            }
            bool isCanceled = false;

            // An empty author ID aborts the update with an error box and a single NoUpdate result
            // with an empty name. Both the unavailable-device path and a completed send return
            // null instead.
            if (string.IsNullOrEmpty(txtAuthorID.Text))
            {
                MessageBox.Show(GUIResourceLib.Glossary.GetString(2041), GUIResourceLib.Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Error);
                isCanceled = true;
            }

            if (isCanceled)
            {
                List<DeviceSettingResult.DeviceUpdateResult> ret_Page0 = new List<DeviceSettingResult.DeviceUpdateResult>();
                DeviceSettingResult.DeviceUpdateResult page0 = new DeviceSettingResult.DeviceUpdateResult("", DeviceSettingResult.DeviceUpdateResult.UpdateResult.NoUpdate);
                ret_Page0.Add(page0);
                return ret_Page0.ToArray();
            }

            using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice))
            {
                if (!acs.IsEnable()) return null;

                if (uoption == UpdateOption.NextTimeShooting)
                {
                    targetDevice.SetAuthorID(this.txtAuthorID.Text);
                }

                List<String> dirList = new List<string>();
                // Names are sent in row order, at most FolderEndNo of them, matching the numbering
                // used by LoadDataFromDevice.
                for (int i = 0, voiceFolderNo = 1; i < lvwFolderName.Items.Count && voiceFolderNo <= (int)DSS.DeviceOperation.DeviceVoiceFolderNo.FolderEndNo; i++, voiceFolderNo++)
                {
                    dirList.Add(lvwFolderName.Items[i].Text);
                }

                targetDevice.storageDev.SetFolderNames(dirList, uoption);
            }
            return null;
        }

        /// <summary>
        /// Returns the device's result code, or UDC_SUCCESS_WITHOUT_OPERATION when the critical
        /// section cannot be entered.
        /// </summary>
        public ResultCode UpdateAuthorID(ref Device targetDevice)
        {
            using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice))
            {
                if (acs.IsEnable())
                {
                    return targetDevice.SetAuthorID(this.txtAuthorID.Text);
                }
            }

            return ResultCode.UDC_SUCCESS_WITHOUT_OPERATION;
        }

        #endregion ILoadableFromDevice //interface methods

        #region handlers

        private void txtAuthorID_TextChanged(object sender, EventArgs e)
        {
            // The text is replaced only when the filter changed it, with the caret and selection
            // taken from the result. Assigning Text raises this handler again with the filtered
            // text. ApplySetting then runs on every change.
            StringCheck.CheckStringResult checkStringResult = StringCheck.CheckAuthorIDString(this.txtAuthorID.Text, this.txtAuthorID.SelectionStart);
            // if the reslut is different from text box's text, use the new reslt.
            if (checkStringResult.resultCheckStr.CompareTo(this.txtAuthorID.Text) != 0)
            {
                this.txtAuthorID.Text = checkStringResult.resultCheckStr;
                this.txtAuthorID.SelectionStart = checkStringResult.resultSelectStart;
                this.txtAuthorID.SelectionLength = checkStringResult.resultSelectLen;
            }
            base.ApplySetting();
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected row. Otherwise it covers the row's caption, starting
            // 8 px right of the icon. With group box (16,96), list (16,24), row bounds X=0 and
            // Y=20, and icon width w, the box goes to (40+w, 140). Its width is the row width
            // minus w minus 8. All text is preselected, and showing the box raises VisibleChanged,
            // which focuses it.
            if (this.lvwFolderName.SelectedItems.Count != 0)
            {
                int x = _imglstFolderIcon.Images[this.lvwFolderName.SelectedItems[0].ImageIndex].Width;
                Size txtSize = new Size(this.lvwFolderName.SelectedItems[0].Bounds.Width - x - 8,
                    this.lvwFolderName.SelectedItems[0].Bounds.Bottom - this.lvwFolderName.SelectedItems[0].Bounds.Top);
                this.listEditTextBox.Size = txtSize;
                Point txtLocation = new Point(grpFolderName.Location.X + this.lvwFolderName.Location.X + this.lvwFolderName.SelectedItems[0].Bounds.X + x + 8,
                    grpFolderName.Location.Y + this.lvwFolderName.Location.Y + this.lvwFolderName.SelectedItems[0].Bounds.Y);
                this.listEditTextBox.Location = txtLocation;
                this.listEditTextBox.Text = this.lvwFolderName.SelectedItems[0].Text;
                this.listEditTextBox.SelectionStart = 0;
                this.listEditTextBox.SelectionLength = this.listEditTextBox.Text.Length;
                this.listEditTextBox.Visible = true;
            }
        }

        private void listEditTextBox_TextChanged(object sender, EventArgs e)
        {
            // Filters folder names the same way as the author ID but does not call ApplySetting;
            // the change is applied when the box is left.
            StringCheck.CheckStringResult checkDirResult = StringCheck.CheckDeviceFolderNameString(this.listEditTextBox.Text, this.listEditTextBox.SelectionStart);
            if (this.listEditTextBox.Text.CompareTo(checkDirResult.resultCheckStr) != 0)
            {
                this.listEditTextBox.Text = checkDirResult.resultCheckStr;
                this.listEditTextBox.SelectionStart = checkDirResult.resultSelectStart;
                this.listEditTextBox.SelectionLength = checkDirResult.resultSelectLen;
            }
        }
        private void listEditTextBox_Leave(object sender, EventArgs e)
        {
            // Blank or whitespace-only text is discarded, so the row keeps its previous name. The
            // write relies on a row still being selected.
            if (listEditTextBox.Text.Length > 0 && listEditTextBox.Text.Trim() != "")
            {
                lvwFolderName.SelectedItems[0].Text = listEditTextBox.Text;
            }
            listEditTextBox.Visible = false;
            ApplySetting();
        }
        private void listEditTextBox_VisibleChanged(object sender, EventArgs e)
        {
            if (this.listEditTextBox.Visible)
            {
                listEditTextBox.Focus();
            }
        }
        private void listEditTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter commits by moving focus to the list, which raises Leave and writes the box
                // text into the row.
                case ((char)0x0d):
                    lvwFolderName.Focus();
                    break;
                // Escape saves the row text, lets Leave write the box text, then restores the
                // saved text, so the edit is discarded.
                case ((char)0x1b):
                    // Escape key pressed, the Edit was Cancelled.
                    string bkupTxt = lvwFolderName.SelectedItems[0].Text;
                    lvwFolderName.Focus();
                    lvwFolderName.SelectedItems[0].Text = bkupTxt;
                    break;
            }

        }

        private void DeviceBasicDetailUC_Leave(object sender, EventArgs e)
        {
            // 編集のため表示したテキストボックスにフォーカスが当たっていた場合、
            // 設定画面から離れる際にフォーカスを外す。
            if (listEditTextBox.Focused)
            {
                lvwFolderName.Focus();
            }
        }
        #endregion handlers

        private void lvwFolderName_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // A click on empty space deselects a row without selecting another, leaving
            // selectStatus false with the lost row's index recorded.
            if (e.IsSelected == false)
            {
                selectedIndex = e.ItemIndex;
                selectStatus = false;
            }
            else
            {
                selectStatus = true;
            }
        }

        private void lvwFolderName_MouseUp(object sender, MouseEventArgs e)
        {
            // Reselects and focuses the remembered row, so a click on empty space does not leave
            // the list without a selection for the rename handlers.
            if (selectStatus == false)
            {
                lvwFolderName.Items[selectedIndex].Selected = true;
                lvwFolderName.Items[selectedIndex].Focused = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAuthorID = new System.Windows.Forms.TextBox();
            this.btnRename = new System.Windows.Forms.Button();
            this.lvwFolderName = new System.Windows.Forms.ListView();
            this.grpAuthorID = new System.Windows.Forms.GroupBox();
            this.grpFolderName = new System.Windows.Forms.GroupBox();
            this.listEditTextBox = new System.Windows.Forms.TextBox();
            this.grpAuthorID.SuspendLayout();
            this.grpFolderName.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAuthorID
            // 
            this.txtAuthorID.Location = new System.Drawing.Point(12, 28);
            this.txtAuthorID.MaxLength = 16;
            this.txtAuthorID.Name = "txtAuthorID";
            this.txtAuthorID.Size = new System.Drawing.Size(232, 21);
            this.txtAuthorID.TabIndex = 0;
            this.txtAuthorID.TextChanged += new System.EventHandler(this.txtAuthorID_TextChanged);
            // 
            // btnRename
            // 
            this.btnRename.AutoSize = true;
            this.btnRename.Location = new System.Drawing.Point(169, 184);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(75, 23);
            this.btnRename.TabIndex = 1;
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // lvwFolderName
            // 
            this.lvwFolderName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwFolderName.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwFolderName.HideSelection = false;
            this.lvwFolderName.Location = new System.Drawing.Point(16, 24);
            this.lvwFolderName.MultiSelect = false;
            this.lvwFolderName.Name = "lvwFolderName";
            this.lvwFolderName.Size = new System.Drawing.Size(232, 150);
            this.lvwFolderName.TabIndex = 0;
            this.lvwFolderName.UseCompatibleStateImageBehavior = false;
            this.lvwFolderName.View = System.Windows.Forms.View.Details;
            this.lvwFolderName.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvwFolderName_ItemSelectionChanged);
            this.lvwFolderName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwFolderName_MouseUp);
            // 
            // grpAuthorID
            // 
            this.grpAuthorID.Controls.Add(this.txtAuthorID);
            this.grpAuthorID.Location = new System.Drawing.Point(16, 8);
            this.grpAuthorID.Margin = new System.Windows.Forms.Padding(2);
            this.grpAuthorID.Name = "grpAuthorID";
            this.grpAuthorID.Padding = new System.Windows.Forms.Padding(2);
            this.grpAuthorID.Size = new System.Drawing.Size(264, 72);
            this.grpAuthorID.TabIndex = 0;
            this.grpAuthorID.TabStop = false;
            // 
            // grpFolderName
            // 
            this.grpFolderName.Controls.Add(this.lvwFolderName);
            this.grpFolderName.Controls.Add(this.btnRename);
            this.grpFolderName.Location = new System.Drawing.Point(16, 96);
            this.grpFolderName.Margin = new System.Windows.Forms.Padding(2);
            this.grpFolderName.Name = "grpFolderName";
            this.grpFolderName.Padding = new System.Windows.Forms.Padding(2);
            this.grpFolderName.Size = new System.Drawing.Size(264, 224);
            this.grpFolderName.TabIndex = 1;
            this.grpFolderName.TabStop = false;
            // 
            // listEditTextBox
            // 
            this.listEditTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listEditTextBox.Location = new System.Drawing.Point(304, 152);
            this.listEditTextBox.MaxLength = 16;
            this.listEditTextBox.Name = "listEditTextBox";
            this.listEditTextBox.Size = new System.Drawing.Size(100, 21);
            this.listEditTextBox.TabIndex = 2;
            this.listEditTextBox.Visible = false;
            this.listEditTextBox.TextChanged += new System.EventHandler(this.listEditTextBox_TextChanged);
            this.listEditTextBox.VisibleChanged += new System.EventHandler(this.listEditTextBox_VisibleChanged);
            this.listEditTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listEditTextBox_KeyPress);
            this.listEditTextBox.Leave += new System.EventHandler(this.listEditTextBox_Leave);
            // 
            // DeviceBasicDetailUC
            // 
            this.Controls.Add(this.listEditTextBox);
            this.Controls.Add(this.grpFolderName);
            this.Controls.Add(this.grpAuthorID);
            this.Name = "DeviceBasicDetailUC";
            this.Leave += new System.EventHandler(this.DeviceBasicDetailUC_Leave);
            this.grpAuthorID.ResumeLayout(false);
            this.grpAuthorID.PerformLayout();
            this.grpFolderName.ResumeLayout(false);
            this.grpFolderName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
