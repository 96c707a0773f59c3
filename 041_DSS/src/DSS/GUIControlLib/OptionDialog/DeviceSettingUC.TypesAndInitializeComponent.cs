/*
 * Declares the nested types that DeviceSettingUC uses and builds its control layout. DeviceType
 * numbers the device models in bands, each opened by a marker member. The delegates and
 * StatusLableEventArg carry the selected model, the top tree device, status text and title text to
 * handlers. One sub-category enum per model family numbers the settings pages in declaration
 * order. InitializeComponent suspends layout, creates the toolbars, combo boxes, buttons and
 * panels, wires their handlers, then resumes layout. It also sets properties on pnlSubCategory,
 * grpTreeView and trvSubCategory without creating them, so those must already exist when it runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DSS.DeviceOperation;
using System.Collections.Generic;
using System.Management;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class DeviceSettingUC : SettingUC
	{
		#region Delegate Definition

		/// <summary>
		/// Each marker member pins the base of a band, and the members after it count up from
		/// there. Here DS9500 is 0 and DS2400 is 12. Inserting a model renumbers every later member
		/// in the same band.
		/// </summary>
		public enum DeviceType
		{
			/// <summary>マークボイスレコーダー(DVE)</summary>
			MarkVoiceRecorder = -1,
			DS9500,
			DS9000,
			DS9100,
			DS7000,
			DS5500,
			DS5000,
			DS3500,
			DS3400,
			DS2800,
			DS2700,
			DS2600,
			DS2500,
			/// <summary>
			/// DS2400 is 12, and DS9000AC is fixed at 190, so this band can grow by 177 members
			/// before it reaches 190. C# allows duplicate enum values, so a member that reached 190
			/// would silently share DS9000AC's number.
			/// </summary>
			DS2400,
			/// <summary>DS-9000 のアクセスコントロール版</summary>
			DS9000AC = 190,
			/// <summary>マークダイレクトレック(DVE)</summary>
			MarkDirectrec = 199,
			/// <summary>
			/// DR2300 follows MarkDirectrec = 199, so it is 200. Counting on from there, DR1200 is
			/// 203 and RM4000P on the last line of this band is 208. The band can grow to 298
			/// before it reaches MarkFootSwitch at 299.
			/// </summary>
			DR2300,
			DR2200,
			DR2100,
			DR1200,
			RM4110S,
			RM4100S,
			RM4015P,
			RM4010P,
			RM4000P,
			/// <summary>マークフットスイッチ(DVE)</summary>
			MarkFootSwitch = 299,
			/// <summary>
			/// RS31 follows MarkFootSwitch = 299, so RS31 is 300, RS28 is 301 and RS27 is 302.
			/// </summary>
			RS31,
			RS28,
			RS27,
			/// <summary>
			/// This value is set explicitly, so it stays at 399 however many foot switches are
			/// added above it, as long as they stay below it.
			/// </summary>
			General = 399,
		}

		/// <summary>
		/// Passes the selected model's DeviceType, so handlers see the numeric band values above.
		/// </summary>
		public delegate void ChangeSelectDevice( object sender, DeviceType type );
        /// <summary>
        /// Returns the top device of the device tree. The result may be any Device, so callers
        /// should not assume a particular model.
        /// </summary>
        public delegate DSS.DeviceOperation.Device GetDeviceTreeTopDevice();

		#endregion

		#region Event Definition

        /// <summary>
        /// Receives the Directrec device whose button notify kind is being set.
        /// </summary>
        public delegate void DirectrecButtonNotifyKindSettingEventHandler( DSS.DeviceOperation.Device objDevice );

		/// <summary>
		/// Carries the text for a status label. The text is fixed at construction and exposed
		/// read-only through ViewString.
		/// </summary>
		public class StatusLableEventArg : System.EventArgs
		{
			private string showString;
			public StatusLableEventArg( string label )
			{
				// The label is stored unchanged, so a null label makes ViewString return null.
				showString = label;
			}

			public string ViewString
			{
				get { return showString; }
			}
		}

		/// <summary>
		/// Raised with a StatusLableEventArg holding the status text to show.
		/// </summary>
		public delegate void SetStatusLabel( object sender, StatusLableEventArg e );

		/// <summary>
		/// Passes the new title information as a plain string.
		/// </summary>
		public delegate void ChangeTitleInfomation( object sender, string info );

		#endregion

        #region SubCategoryType

        /// <summary>
        /// The sub-category enums below have no explicit values, so each member equals its
        /// position, starting at 0. Reordering or inserting a member shifts every later value.
        /// </summary>
        public enum SubCategoryTypeGeneralDevice
        {
            /// <summary>
            /// Basic is 0, Menu is 1 and General is 2. This General is unrelated to
            /// DeviceType.General at 399. Members of two different enums compare equal only after
            /// both are cast to int.
            /// </summary>
            Basic,
            Menu,
            General,
        }

        /// <summary>
        /// Customize is 0 and ApplicationControl is 1.
        /// </summary>
        public enum SubCategoryTypeDirectrec
        {
            Customize,
            ApplicationControl,
        }

        /// <summary>
        /// The members run from Recmic2Customize at 0 to Recmic2ApplicationControl at 3.
        /// </summary>
        public enum SubCategoryTypeRecmic2
        {
            Recmic2Customize,
            Recmic2General,
            Recmic2Recording,
            Recmic2ApplicationControl,
        }

        /// <summary>
        /// PedalCustomize is the only member, so it is 0. It is also the value of
        /// default(SubCategoryTypeFootSwitch).
        /// </summary>
        public enum SubCategoryTypeFootSwitch
        {
            PedalCustomize,
        }

        /// <summary>
        /// DS2400, DS2600 and DS2700 list the same members in the same order, so the same names
        /// share the same numbers across these three.
        /// </summary>
        public enum SubCategoryTypeDS2400
        {
            /// <summary>
            /// Counting from Basic at 0, CommonSettingsDisplay is 4, PCLink is 5 and
            /// PCLinkProgrammableButton is 6.
            /// </summary>
            Basic,
            CommonSettings,
            CommonSettingsGeneral,
            CommonSettingsRecording,
            CommonSettingsDisplay,
            PCLink,
            PCLinkProgrammableButton,
        }

        public enum SubCategoryTypeDS2600
        {
            Basic,
            CommonSettings,
            CommonSettingsGeneral,
            CommonSettingsRecording,
            CommonSettingsDisplay,
            PCLink,
            PCLinkProgrammableButton
        }

        public enum SubCategoryTypeDS2700
        {
            Basic,
            CommonSettings,
            CommonSettingsGeneral,
            CommonSettingsRecording,
            CommonSettingsDisplay,
            PCLink,
            PCLinkProgrammableButton
        }

        /// <summary>
        /// Unlike DS3500 and the later models, DS3400 has no HandsFree member. Its PCLink is
        /// therefore 14, not 15, and its ButtonFunction is 15, not 16.
        /// </summary>
        public enum SubCategoryTypeDS3400
        {
            /// <summary>
            /// Counting from StandAlone at 0, AdministrativeSetting is 5, Security is 8 and Button
            /// is 13. From here the next member is PCLink, with no HandsFree between them.
            /// </summary>
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            PCLink,
            ButtonFunction
        }

        /// <summary>
        /// HandsFree takes 14 here, right after Button at 13. This shifts PCLink and ButtonFunction
        /// up by one compared with DS3400.
        /// </summary>
        public enum SubCategoryTypeDS3500
        {
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            HandsFree,
            PCLink,
            ButtonFunction
        }

        /// <summary>
        /// This layout matches DS3500 member for member. A value such as HandsFree = 14 is
        /// therefore the same number in both enums.
        /// </summary>
        public enum SubCategoryTypeDS5000
        {
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            HandsFree,
            PCLink,
            ButtonFunction
        }

        /// <summary>
        /// This layout matches DS3500 and DS5000, so Security is 8 and PCLink is 15 in all three.
        /// </summary>
        public enum SubCategoryTypeDS5500
        {
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            HandsFree,
            PCLink,
            ButtonFunction
        }

        /// <summary>
        /// This layout matches the DS3500 layout, so ButtonFunction, the last member, is 16.
        /// </summary>
        public enum SubCategoryTypeDS7000
        {
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            HandsFree,
            PCLink,
            ButtonFunction
        }

        /// <summary>
        /// This layout matches the DS3500 layout, so WorktypeList is 9 and AuthorList is 10.
        /// </summary>
        public enum SubCategoryTypeDS9000
        {
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            HandsFree,
            PCLink,
            ButtonFunction
        }

        /// <summary>
        /// This layout matches the DS3500 layout, so Folder is 11 and Dictation is 12.
        /// </summary>
        public enum SubCategoryTypeDS9100
        {
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            HandsFree,
            PCLink,
            ButtonFunction
        }

        /// <summary>
        /// DS9500 repeats the DS3500 through DS9100 layout and adds four members at the end,
        /// starting with WirelessNetwork at 17. Appending keeps the shared members at the same
        /// values as in those enums.
        /// </summary>
        public enum SubCategoryTypeDS9500
        {
            StandAlone,
            CommonSettings,
            CommonSettingsGeneral,
            Recording,
            Display,
            AdministrativeSetting,
            AdministrativeSettingGeneral,
            AdministrativeSettingDisplay,
            Security,
            WorktypeList,
            AuthorList,
            Folder,
            Dictation,
            Button,
            HandsFree,
            PCLink,
            /// <summary>
            /// ButtonFunction is 16, the last value shared with the DS3500 through DS9100 enums.
            /// </summary>
            ButtonFunction,
            WirelessNetwork,
            WirelessDownload,
            CommonEmail,
            /// <summary>
            /// Counting on from WirelessNetwork at 17, WirelessDownload is 18, CommonEmail is 19
            /// and AdministrativeSettingsEmail is 20.
            /// </summary>
            AdministrativeSettingsEmail
        }

        #endregion

		#region 構成要素デザイナーで生成されたコード

		/// <summary> 
		/// デザイナーのサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSettingUC));
            this.pnlDeviceList = new System.Windows.Forms.Panel();
            this.toolStripDCP = new System.Windows.Forms.ToolStrip();
            this.toolStripDeviceComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cboDeviceCategory = new System.Windows.Forms.ComboBox();
            this.tspEdit = new System.Windows.Forms.ToolStrip();
            this.tsrddbLoad = new System.Windows.Forms.ToolStripDropDownButton();
            this.loadOnlyPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadAllPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsrddbUpdate = new System.Windows.Forms.ToolStripDropDownButton();
            this.updateOnlyPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateAllPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsrddbReset = new System.Windows.Forms.ToolStripDropDownButton();
            this.resetOnlyPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsrdSeparaterDS5000 = new System.Windows.Forms.ToolStripSeparator();
            this.tsrdbtnSetJobNumber = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnLoad = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnUpdate = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnReset = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnImport = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnExport = new System.Windows.Forms.ToolStripButton();
            this.cboDevice = new System.Windows.Forms.ComboBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.panelButton = new System.Windows.Forms.Panel();
            this.btnExport = new System.Windows.Forms.Button();
            this.pnlDeviceCategory = new System.Windows.Forms.Panel();
            this.cboDeviceMelon = new System.Windows.Forms.ComboBox();
            this.pnlDeviceList.SuspendLayout();
            this.toolStripDCP.SuspendLayout();
            this.tspEdit.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            this.pnlSubCategory.TabIndex = 3;
            this.grpTreeView.TabIndex = 1;
            this.trvSubCategory.LineColor = System.Drawing.Color.Black;
            this.trvSubCategory.Size = new System.Drawing.Size(184, 370);
            this.trvSubCategory.TabIndex = 2;
            this.trvSubCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSubCategory_AfterSelect);
            // 
            // pnlDeviceList
            // 
            this.pnlDeviceList.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDeviceList.Controls.Add(this.toolStripDCP);
            this.pnlDeviceList.Controls.Add(this.cboDeviceCategory);
            this.pnlDeviceList.Controls.Add(this.tspEdit);
            this.pnlDeviceList.Controls.Add(this.cboDevice);
            this.pnlDeviceList.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDeviceList.Location = new System.Drawing.Point(0, 0);
            this.pnlDeviceList.Name = "pnlDeviceList";
            this.pnlDeviceList.Size = new System.Drawing.Size(894, 36);
            this.pnlDeviceList.TabIndex = 0;
            // 
            // toolStripDCP
            // 
            this.toolStripDCP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDeviceComboBox,
            this.toolStripSeparator1});
            this.toolStripDCP.Location = new System.Drawing.Point(0, 0);
            this.toolStripDCP.Name = "toolStripDCP";
            this.toolStripDCP.Size = new System.Drawing.Size(894, 26);
            this.toolStripDCP.TabIndex = 2;
            this.toolStripDCP.Text = "toolStrip1";
            // 
            // toolStripDeviceComboBox
            // 
            this.toolStripDeviceComboBox.AutoSize = false;
            this.toolStripDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripDeviceComboBox.DropDownWidth = 194;
            this.toolStripDeviceComboBox.Name = "toolStripDeviceComboBox";
            this.toolStripDeviceComboBox.Size = new System.Drawing.Size(194, 26);
            this.toolStripDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripDeviceComboBox_SelectedIndexChanged);
            this.toolStripDeviceComboBox.MouseEnter += new System.EventHandler(this.toolStripMenu_MouseEnter);
            this.toolStripDeviceComboBox.MouseLeave += new System.EventHandler(this.toolStripMenu_MouseLeave);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // cboDeviceCategory
            // 
            this.cboDeviceCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeviceCategory.FormattingEnabled = true;
            this.cboDeviceCategory.Location = new System.Drawing.Point(10, 10);
            this.cboDeviceCategory.MaxDropDownItems = 12;
            this.cboDeviceCategory.Name = "cboDeviceCategory";
            this.cboDeviceCategory.Size = new System.Drawing.Size(194, 23);
            this.cboDeviceCategory.TabIndex = 0;
            this.cboDeviceCategory.Visible = false;
            this.cboDeviceCategory.SelectedIndexChanged += new System.EventHandler(this.cboDeviceCategory_SelectedIndexChanged);
            // 
            // tspEdit
            // 
            this.tspEdit.AutoSize = false;
            this.tspEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.tspEdit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tspEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrddbLoad,
            this.tsrddbUpdate,
            this.tsrddbReset,
            this.tsrdSeparaterDS5000,
            this.tsrdbtnSetJobNumber,
            this.tsrdbtnLoad,
            this.tsrdbtnUpdate,
            this.tsrdbtnReset,
            this.tsrdbtnImport,
            this.tsrdbtnExport});
            this.tspEdit.Location = new System.Drawing.Point(265, 5);
            this.tspEdit.Name = "tspEdit";
            this.tspEdit.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tspEdit.Size = new System.Drawing.Size(600, 25);
            this.tspEdit.TabIndex = 1;
            this.tspEdit.Text = "toolStrip1";
            // 
            // tsrddbLoad
            // 
            this.tsrddbLoad.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadOnlyPageButtonItem,
            this.loadAllPageButtonItem});
            this.tsrddbLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrddbLoad.Name = "tsrddbLoad";
            this.tsrddbLoad.Size = new System.Drawing.Size(13, 22);
            this.tsrddbLoad.DropDownClosed += new System.EventHandler(this.tsrddbLoad_DropDownClosed);
            // 
            // loadOnlyPageButtonItem
            // 
            this.loadOnlyPageButtonItem.Name = "loadOnlyPageButtonItem";
            this.loadOnlyPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.loadOnlyPageButtonItem.Click += new System.EventHandler(this.loadOnlyPageButtonItem_Click);
            // 
            // loadAllPageButtonItem
            // 
            this.loadAllPageButtonItem.Name = "loadAllPageButtonItem";
            this.loadAllPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.loadAllPageButtonItem.Click += new System.EventHandler(this.loadAllPageButtonItem_Click);
            // 
            // tsrddbUpdate
            // 
            this.tsrddbUpdate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateOnlyPageButtonItem,
            this.updateAllPageButtonItem});
            this.tsrddbUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrddbUpdate.Name = "tsrddbUpdate";
            this.tsrddbUpdate.Size = new System.Drawing.Size(13, 22);
            this.tsrddbUpdate.DropDownClosed += new System.EventHandler(this.tsrddbUpdate_DropDownClosed);
            // 
            // updateOnlyPageButtonItem
            // 
            this.updateOnlyPageButtonItem.Name = "updateOnlyPageButtonItem";
            this.updateOnlyPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.updateOnlyPageButtonItem.Click += new System.EventHandler(this.updateOnlyPageButtonItem_Click);
            // 
            // updateAllPageButtonItem
            // 
            this.updateAllPageButtonItem.Name = "updateAllPageButtonItem";
            this.updateAllPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.updateAllPageButtonItem.Click += new System.EventHandler(this.updateAllPageButtonItem_Click);
            // 
            // tsrddbReset
            // 
            this.tsrddbReset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetOnlyPageButtonItem,
            this.resetAllPageButtonItem});
            this.tsrddbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrddbReset.Name = "tsrddbReset";
            this.tsrddbReset.Size = new System.Drawing.Size(13, 22);
            // 
            // resetOnlyPageButtonItem
            // 
            this.resetOnlyPageButtonItem.Name = "resetOnlyPageButtonItem";
            this.resetOnlyPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.resetOnlyPageButtonItem.Click += new System.EventHandler(this.resetOnlyPageButtonItem_Click);
            // 
            // resetAllPageButtonItem
            // 
            this.resetAllPageButtonItem.Name = "resetAllPageButtonItem";
            this.resetAllPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.resetAllPageButtonItem.Click += new System.EventHandler(this.resetAllPageButtonItem_Click);
            // 
            // tsrdSeparaterDS5000
            // 
            this.tsrdSeparaterDS5000.Name = "tsrdSeparaterDS5000";
            this.tsrdSeparaterDS5000.Size = new System.Drawing.Size(6, 25);
            // 
            // tsrdbtnSetJobNumber
            // 
            this.tsrdbtnSetJobNumber.Image = ((System.Drawing.Image)(resources.GetObject("tsrdbtnSetJobNumber.Image")));
            this.tsrdbtnSetJobNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnSetJobNumber.Name = "tsrdbtnSetJobNumber";
            this.tsrdbtnSetJobNumber.Size = new System.Drawing.Size(122, 22);
            this.tsrdbtnSetJobNumber.Text = "Set Job Number";
            this.tsrdbtnSetJobNumber.Click += new System.EventHandler(this.tsrdbtnSetJobNumber_Click);
            // 
            // tsrdbtnLoad
            // 
            this.tsrdbtnLoad.Image = ((System.Drawing.Image)(resources.GetObject("tsrdbtnLoad.Image")));
            this.tsrdbtnLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnLoad.Name = "tsrdbtnLoad";
            this.tsrdbtnLoad.Size = new System.Drawing.Size(124, 22);
            this.tsrdbtnLoad.Text = "toolStripButton1";
            this.tsrdbtnLoad.Click += new System.EventHandler(this.tsrdbtnLoad_Click);
            // 
            // tsrdbtnUpdate
            // 
            this.tsrdbtnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("tsrdbtnUpdate.Image")));
            this.tsrdbtnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnUpdate.Name = "tsrdbtnUpdate";
            this.tsrdbtnUpdate.Size = new System.Drawing.Size(124, 22);
            this.tsrdbtnUpdate.Text = "toolStripButton2";
            this.tsrdbtnUpdate.Click += new System.EventHandler(this.tsrdbtnUpdate_Click);
            // 
            // tsrdbtnReset
            // 
            this.tsrdbtnReset.Image = ((System.Drawing.Image)(resources.GetObject("tsrdbtnReset.Image")));
            this.tsrdbtnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnReset.Name = "tsrdbtnReset";
            this.tsrdbtnReset.Size = new System.Drawing.Size(124, 22);
            this.tsrdbtnReset.Text = "toolStripButton3";
            this.tsrdbtnReset.Click += new System.EventHandler(this.tsrdbtnReset_Click);
            // 
            // tsrdbtnImport
            // 
            this.tsrdbtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tsrdbtnImport.Image")));
            this.tsrdbtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnImport.Name = "tsrdbtnImport";
            this.tsrdbtnImport.Size = new System.Drawing.Size(124, 22);
            this.tsrdbtnImport.Text = "toolStripButton5";
            this.tsrdbtnImport.Click += new System.EventHandler(this.tsrdbtnImport_Click);
            // 
            // tsrdbtnExport
            // 
            this.tsrdbtnExport.Image = ((System.Drawing.Image)(resources.GetObject("tsrdbtnExport.Image")));
            this.tsrdbtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnExport.Name = "tsrdbtnExport";
            this.tsrdbtnExport.Size = new System.Drawing.Size(124, 22);
            this.tsrdbtnExport.Text = "toolStripButton6";
            this.tsrdbtnExport.Click += new System.EventHandler(this.tsrdbtnExport_Click);
            // 
            // cboDevice
            // 
            this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice.FormattingEnabled = true;
            this.cboDevice.Location = new System.Drawing.Point(10, 10);
            this.cboDevice.MaxDropDownItems = 12;
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(194, 23);
            this.cboDevice.TabIndex = 0;
            this.cboDevice.SelectedIndexChanged += new System.EventHandler(this.cboDevice_SelectedIndexChanged);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(8, 16);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(104, 23);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.btnImport);
            this.panelButton.Controls.Add(this.btnExport);
            this.panelButton.Location = new System.Drawing.Point(8, 496);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(240, 44);
            this.panelButton.TabIndex = 4;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(128, 16);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(106, 23);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // pnlDeviceCategory
            // 
            this.pnlDeviceCategory.Location = new System.Drawing.Point(0, 40);
            this.pnlDeviceCategory.Name = "pnlDeviceCategory";
            this.pnlDeviceCategory.Size = new System.Drawing.Size(256, 32);
            this.pnlDeviceCategory.TabIndex = 1;
            // 
            // cboDeviceMelon
            // 
            this.cboDeviceMelon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeviceMelon.FormattingEnabled = true;
            this.cboDeviceMelon.Location = new System.Drawing.Point(0, 0);
            this.cboDeviceMelon.Name = "cboDeviceMelon";
            this.cboDeviceMelon.Size = new System.Drawing.Size(121, 23);
            this.cboDeviceMelon.TabIndex = 0;
            this.cboDeviceMelon.Visible = false;
            this.cboDeviceMelon.SelectedIndexChanged += new System.EventHandler(this.cboDeviceMelon_SelectedIndexChanged);
            // 
            // DeviceSettingUC
            // 
            this.Controls.Add(this.cboDeviceMelon);
            this.Controls.Add(this.pnlDeviceCategory);
            this.Controls.Add(this.panelButton);
            this.Controls.Add(this.pnlDeviceList);
            this.Name = "DeviceSettingUC";
            this.Controls.SetChildIndex(this.pnlDeviceList, 0);
            this.Controls.SetChildIndex(this.panelButton, 0);
            this.Controls.SetChildIndex(this.pnlDeviceCategory, 0);
            this.Controls.SetChildIndex(this.pnlSubCategory, 0);
            this.Controls.SetChildIndex(this.grpTreeView, 0);
            this.Controls.SetChildIndex(this.trvSubCategory, 0);
            this.Controls.SetChildIndex(this.cboDeviceMelon, 0);
            this.pnlDeviceList.ResumeLayout(false);
            this.pnlDeviceList.PerformLayout();
            this.toolStripDCP.ResumeLayout(false);
            this.toolStripDCP.PerformLayout();
            this.tspEdit.ResumeLayout(false);
            this.tspEdit.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
