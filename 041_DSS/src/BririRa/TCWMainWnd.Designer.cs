namespace BririRa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class TCWMainWnd : System.Windows.Forms.Form
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码参数修改内容
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCWMainWnd));
            this.tcwMenuStripMainWnd = new System.Windows.Forms.MenuStrip();
            this.tcwFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwFileMICopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwFileMISave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwFileMIPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwFileMIPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwFileMICancel = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwEditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwEditMIUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwEditMIRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwEditMICut = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwEditMICopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwEditMIPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwEditMIFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwViewMIToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwViewMITBFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwViewMITBEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwViewMITBDictation = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwViewMITBVoiceInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwViewMITBCustomize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwViewMIStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIPlayStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwDictationMIHome = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIRewind = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIFastForward = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwDictationMIVolume = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMISpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMITone = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMISpeaker = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwVoiceInfoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwVoiceInfoMIInformationWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwFileMIFinished = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwFileMIPending = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIVolUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIVolDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMISpeedUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMISpeedDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIToneUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwDictationMIToneDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwHelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tcwHelpMIContents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tcwPanelEditor = new System.Windows.Forms.Panel();
            this.tcwContextMenuVoiceInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tcwContextMenuDictation = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tcwContextMenuFont = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tcwContextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tcwContextMenuFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tcwStatusbarMainWnd = new System.Windows.Forms.StatusStrip();
            this.tcwStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tcwSLFootSwitch = new System.Windows.Forms.ToolStripStatusLabel();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.REWtimer = new System.Windows.Forms.Timer(this.components);
            this.FFTimer = new System.Windows.Forms.Timer(this.components);
            this.REWMITimer = new System.Windows.Forms.Timer(this.components);
            this.FFMITimer = new System.Windows.Forms.Timer(this.components);
            this.tcwContextMenuEmpty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._orichTextBoxTCEditor = new TCWRichTextBox();
            this.tcwVoiceInfoToolbar = new VRMCommon.ToolStripEx();
            this.tcwVoiceInfoTBBtnInformationWindow = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationToolbar = new VRMCommon.ToolStripEx();
            this.tcwDictationTBBtnPlayStop = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnHome = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnRewind = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnFastForward = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnEnd = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnVolume = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnSpeed = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnTone = new System.Windows.Forms.ToolStripButton();
            this.tcwDictationTBBtnSelectSpeaker = new System.Windows.Forms.ToolStripButton();
            this.tcwFontToolbar = new VRMCommon.ToolStripEx();
            this.tcwFontTBCmbFontName = new System.Windows.Forms.ToolStripComboBox();
            this.tcwFontTBCmbFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.tcwFontTBBtnBold = new System.Windows.Forms.ToolStripButton();
            this.tcwFontTBBtnItalic = new System.Windows.Forms.ToolStripButton();
            this.tcwFontTBBtnUnderline = new System.Windows.Forms.ToolStripButton();
            this.tcwFontTBBtnAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.tcwFontTBBtnAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.tcwFontTBBtnAlignRight = new System.Windows.Forms.ToolStripButton();
            this.tcwFontTBBtnBullet = new System.Windows.Forms.ToolStripButton();
            this.tcwFontTBBtnColor = new System.Windows.Forms.ToolStripButton();
            this.tcwEditToolbar = new VRMCommon.ToolStripEx();
            this.tcwEditTBBtnUndo = new System.Windows.Forms.ToolStripButton();
            this.tcwEditTBBtnRedo = new System.Windows.Forms.ToolStripButton();
            this.tcwEditTBBtnCut = new System.Windows.Forms.ToolStripButton();
            this.tcwEditTBBtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tcwEditTBBtnPaste = new System.Windows.Forms.ToolStripButton();
            this.tcwEditTBBtnFind = new System.Windows.Forms.ToolStripButton();
            this.tcwFileToolbar = new VRMCommon.ToolStripEx();
            this.tcwFileTBBtnCopyToClipboard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tcwFileTBBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tcwFileTBBtnFinished = new System.Windows.Forms.ToolStripButton();
            this.tcwFileTBBtnPending = new System.Windows.Forms.ToolStripButton();
            this.tcwFileTBBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.tcwFileTBBtnPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.tcwFileTBBtnCancel = new System.Windows.Forms.ToolStripButton();
            this.tcwMenuStripMainWnd.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tcwPanelEditor.SuspendLayout();
            this.tcwStatusbarMainWnd.SuspendLayout();
            this.tcwVoiceInfoToolbar.SuspendLayout();
            this.tcwDictationToolbar.SuspendLayout();
            this.tcwFontToolbar.SuspendLayout();
            this.tcwEditToolbar.SuspendLayout();
            this.tcwFileToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcwMenuStripMainWnd
            // 
            this.tcwMenuStripMainWnd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwFileMenu,
            this.tcwEditMenu,
            this.tcwViewMenu,
            this.tcwDictationMenu,
            this.tcwVoiceInfoMenu});
            this.tcwMenuStripMainWnd.Location = new System.Drawing.Point(0, 0);
            this.tcwMenuStripMainWnd.Name = "tcwMenuStripMainWnd";
            this.tcwMenuStripMainWnd.Size = new System.Drawing.Size(886, 24);
            this.tcwMenuStripMainWnd.TabIndex = 1;
            this.tcwMenuStripMainWnd.Text = "MenuStripTCWMainWnd";
            // 
            // tcwFileMenu
            // 
            this.tcwFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwFileMICopyToClipboard,
            this.toolStripSeparator2,
            this.tcwFileMISave,
            this.toolStripSeparator10,
            this.tcwFileMIPrint,
            this.tcwFileMIPrintPreview,
            this.tcwFileMICancel});
            this.tcwFileMenu.Name = "tcwFileMenu";
            this.tcwFileMenu.Size = new System.Drawing.Size(37, 20);
            this.tcwFileMenu.Text = "File";
            // 
            // tcwFileMICopyToClipboard
            // 
            this.tcwFileMICopyToClipboard.Name = "tcwFileMICopyToClipboard";
            this.tcwFileMICopyToClipboard.Size = new System.Drawing.Size(67, 22);
            this.tcwFileMICopyToClipboard.Click += new System.EventHandler(this.tcwFileMICopyToClipboard_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(64, 6);
            // 
            // tcwFileMISave
            // 
            this.tcwFileMISave.Name = "tcwFileMISave";
            this.tcwFileMISave.Size = new System.Drawing.Size(67, 22);
            this.tcwFileMISave.Click += new System.EventHandler(this.tcwFileMISave_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(64, 6);
            // 
            // tcwFileMIPrint
            // 
            this.tcwFileMIPrint.Name = "tcwFileMIPrint";
            this.tcwFileMIPrint.Size = new System.Drawing.Size(67, 22);
            this.tcwFileMIPrint.Click += new System.EventHandler(this.tcwFileMIPrint_Click);
            // 
            // tcwFileMIPrintPreview
            // 
            this.tcwFileMIPrintPreview.Name = "tcwFileMIPrintPreview";
            this.tcwFileMIPrintPreview.Size = new System.Drawing.Size(67, 22);
            this.tcwFileMIPrintPreview.Click += new System.EventHandler(this.tcwFileMIPrintPreview_Click);
            // 
            // tcwFileMICancel
            // 
            this.tcwFileMICancel.Name = "tcwFileMICancel";
            this.tcwFileMICancel.Size = new System.Drawing.Size(67, 22);
            this.tcwFileMICancel.Click += new System.EventHandler(this.tcwFileMICancel_Click);
            // 
            // tcwEditMenu
            // 
            this.tcwEditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwEditMIUndo,
            this.tcwEditMIRedo,
            this.toolStripSeparator1,
            this.tcwEditMICut,
            this.tcwEditMICopy,
            this.tcwEditMIPaste,
            this.toolStripSeparator3,
            this.tcwEditMIFind});
            this.tcwEditMenu.Name = "tcwEditMenu";
            this.tcwEditMenu.Size = new System.Drawing.Size(39, 20);
            this.tcwEditMenu.Text = "Edit";
            // 
            // tcwEditMIUndo
            // 
            this.tcwEditMIUndo.Name = "tcwEditMIUndo";
            this.tcwEditMIUndo.Size = new System.Drawing.Size(142, 22);
            this.tcwEditMIUndo.Click += new System.EventHandler(this.tcwEditMIUndo_Click);
            // 
            // tcwEditMIRedo
            // 
            this.tcwEditMIRedo.Name = "tcwEditMIRedo";
            this.tcwEditMIRedo.Size = new System.Drawing.Size(142, 22);
            this.tcwEditMIRedo.Click += new System.EventHandler(this.tcwEditMIRedo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
            // 
            // tcwEditMICut
            // 
            this.tcwEditMICut.Name = "tcwEditMICut";
            this.tcwEditMICut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tcwEditMICut.Size = new System.Drawing.Size(142, 22);
            this.tcwEditMICut.Text = "Cut";
            this.tcwEditMICut.Click += new System.EventHandler(this.tcwEditMICut_Click);
            // 
            // tcwEditMICopy
            // 
            this.tcwEditMICopy.Name = "tcwEditMICopy";
            this.tcwEditMICopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tcwEditMICopy.Size = new System.Drawing.Size(142, 22);
            this.tcwEditMICopy.Text = "Copy";
            this.tcwEditMICopy.Click += new System.EventHandler(this.tcwEditMICopy_Click);
            // 
            // tcwEditMIPaste
            // 
            this.tcwEditMIPaste.Name = "tcwEditMIPaste";
            this.tcwEditMIPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tcwEditMIPaste.Size = new System.Drawing.Size(142, 22);
            this.tcwEditMIPaste.Text = "Paste";
            this.tcwEditMIPaste.Click += new System.EventHandler(this.tcwEditMIPaste_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(139, 6);
            // 
            // tcwEditMIFind
            // 
            this.tcwEditMIFind.Name = "tcwEditMIFind";
            this.tcwEditMIFind.Size = new System.Drawing.Size(142, 22);
            this.tcwEditMIFind.Click += new System.EventHandler(this.tcwEditMIFind_Click);
            // 
            // tcwViewMenu
            // 
            this.tcwViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwViewMIToolBar,
            this.toolStripSeparator5,
            this.tcwViewMIStatusBar});
            this.tcwViewMenu.Name = "tcwViewMenu";
            this.tcwViewMenu.Size = new System.Drawing.Size(44, 20);
            this.tcwViewMenu.Text = "View";
            // 
            // tcwViewMIToolBar
            // 
            this.tcwViewMIToolBar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwViewMITBFile,
            this.tcwViewMITBEdit,
            this.tcwViewMITBDictation,
            this.tcwViewMITBVoiceInformation,
            this.toolStripSeparator4,
            this.tcwViewMITBCustomize});
            this.tcwViewMIToolBar.Name = "tcwViewMIToolBar";
            this.tcwViewMIToolBar.Size = new System.Drawing.Size(67, 22);
            // 
            // tcwViewMITBFile
            // 
            this.tcwViewMITBFile.Checked = true;
            this.tcwViewMITBFile.CheckOnClick = true;
            this.tcwViewMITBFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcwViewMITBFile.Name = "tcwViewMITBFile";
            this.tcwViewMITBFile.Size = new System.Drawing.Size(67, 22);
            this.tcwViewMITBFile.Click += new System.EventHandler(this.tcwViewMITBFile_Click);
            // 
            // tcwViewMITBEdit
            // 
            this.tcwViewMITBEdit.Checked = true;
            this.tcwViewMITBEdit.CheckOnClick = true;
            this.tcwViewMITBEdit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcwViewMITBEdit.Name = "tcwViewMITBEdit";
            this.tcwViewMITBEdit.Size = new System.Drawing.Size(67, 22);
            this.tcwViewMITBEdit.Click += new System.EventHandler(this.tcwViewMITBEdit_Click);
            // 
            // tcwViewMITBDictation
            // 
            this.tcwViewMITBDictation.Checked = true;
            this.tcwViewMITBDictation.CheckOnClick = true;
            this.tcwViewMITBDictation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcwViewMITBDictation.Name = "tcwViewMITBDictation";
            this.tcwViewMITBDictation.Size = new System.Drawing.Size(67, 22);
            this.tcwViewMITBDictation.Click += new System.EventHandler(this.tcwViewMITBDictation_Click);
            // 
            // tcwViewMITBVoiceInformation
            // 
            this.tcwViewMITBVoiceInformation.Checked = true;
            this.tcwViewMITBVoiceInformation.CheckOnClick = true;
            this.tcwViewMITBVoiceInformation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcwViewMITBVoiceInformation.Name = "tcwViewMITBVoiceInformation";
            this.tcwViewMITBVoiceInformation.Size = new System.Drawing.Size(67, 22);
            this.tcwViewMITBVoiceInformation.Click += new System.EventHandler(this.tcwViewMITBVoiceInformation_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(64, 6);
            // 
            // tcwViewMITBCustomize
            // 
            this.tcwViewMITBCustomize.Name = "tcwViewMITBCustomize";
            this.tcwViewMITBCustomize.Size = new System.Drawing.Size(67, 22);
            this.tcwViewMITBCustomize.Click += new System.EventHandler(this.tcwViewMITBCustomize_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(64, 6);
            // 
            // tcwViewMIStatusBar
            // 
            this.tcwViewMIStatusBar.Checked = true;
            this.tcwViewMIStatusBar.CheckOnClick = true;
            this.tcwViewMIStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcwViewMIStatusBar.Name = "tcwViewMIStatusBar";
            this.tcwViewMIStatusBar.Size = new System.Drawing.Size(67, 22);
            this.tcwViewMIStatusBar.Click += new System.EventHandler(this.tcwViewMIStatusBar_Click);
            // 
            // tcwDictationMenu
            // 
            this.tcwDictationMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwDictationMIPlayStop,
            this.toolStripSeparator9,
            this.tcwDictationMIHome,
            this.tcwDictationMIRewind,
            this.tcwDictationMIFastForward,
            this.tcwDictationMIEnd,
            this.toolStripSeparator7,
            this.tcwDictationMIVolume,
            this.tcwDictationMISpeed,
            this.tcwDictationMITone,
            this.tcwDictationMISpeaker});
            this.tcwDictationMenu.Name = "tcwDictationMenu";
            this.tcwDictationMenu.Size = new System.Drawing.Size(67, 20);
            this.tcwDictationMenu.Text = "Dictation";
            // 
            // tcwDictationMIPlayStop
            // 
            this.tcwDictationMIPlayStop.Name = "tcwDictationMIPlayStop";
            this.tcwDictationMIPlayStop.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMIPlayStop.Click += new System.EventHandler(this.tcwDictationMIPlayStop_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(64, 6);
            // 
            // tcwDictationMIHome
            // 
            this.tcwDictationMIHome.Name = "tcwDictationMIHome";
            this.tcwDictationMIHome.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMIHome.Click += new System.EventHandler(this.tcwDictationMIHome_Click);
            // 
            // tcwDictationMIRewind
            // 
            this.tcwDictationMIRewind.Name = "tcwDictationMIRewind";
            this.tcwDictationMIRewind.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMIRewind.Click += new System.EventHandler(this.tcwDictationMIRewind_Click);
            // 
            // tcwDictationMIFastForward
            // 
            this.tcwDictationMIFastForward.Name = "tcwDictationMIFastForward";
            this.tcwDictationMIFastForward.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMIFastForward.Click += new System.EventHandler(this.tcwDictationMIFastForward_Click);
            // 
            // tcwDictationMIEnd
            // 
            this.tcwDictationMIEnd.Name = "tcwDictationMIEnd";
            this.tcwDictationMIEnd.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMIEnd.Click += new System.EventHandler(this.tcwDictationMIEnd_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(64, 6);
            // 
            // tcwDictationMIVolume
            // 
            this.tcwDictationMIVolume.Name = "tcwDictationMIVolume";
            this.tcwDictationMIVolume.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMIVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationMIVolume_MouseDown);
            // 
            // tcwDictationMISpeed
            // 
            this.tcwDictationMISpeed.Name = "tcwDictationMISpeed";
            this.tcwDictationMISpeed.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMISpeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationMISpeed_MouseDown);
            // 
            // tcwDictationMITone
            // 
            this.tcwDictationMITone.Name = "tcwDictationMITone";
            this.tcwDictationMITone.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMITone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationMITone_MouseDown);
            // 
            // tcwDictationMISpeaker
            // 
            this.tcwDictationMISpeaker.Name = "tcwDictationMISpeaker";
            this.tcwDictationMISpeaker.Size = new System.Drawing.Size(67, 22);
            this.tcwDictationMISpeaker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationMISpeaker_MouseDown);
            // 
            // tcwVoiceInfoMenu
            // 
            this.tcwVoiceInfoMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwVoiceInfoMIInformationWindow});
            this.tcwVoiceInfoMenu.Name = "tcwVoiceInfoMenu";
            this.tcwVoiceInfoMenu.Size = new System.Drawing.Size(112, 20);
            this.tcwVoiceInfoMenu.Text = "Voice Information";
            // 
            // tcwVoiceInfoMIInformationWindow
            // 
            this.tcwVoiceInfoMIInformationWindow.Name = "tcwVoiceInfoMIInformationWindow";
            this.tcwVoiceInfoMIInformationWindow.Size = new System.Drawing.Size(67, 22);
            this.tcwVoiceInfoMIInformationWindow.Click += new System.EventHandler(this.tcwVoiceInfoMIInformationWindow_Click);
            // 
            // tcwFileMIFinished
            // 
            this.tcwFileMIFinished.Name = "tcwFileMIFinished";
            this.tcwFileMIFinished.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwFileMIPending
            // 
            this.tcwFileMIPending.Name = "tcwFileMIPending";
            this.tcwFileMIPending.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwDictationMIVolUp
            // 
            this.tcwDictationMIVolUp.Name = "tcwDictationMIVolUp";
            this.tcwDictationMIVolUp.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwDictationMIVolDown
            // 
            this.tcwDictationMIVolDown.Name = "tcwDictationMIVolDown";
            this.tcwDictationMIVolDown.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwDictationMISpeedUp
            // 
            this.tcwDictationMISpeedUp.Name = "tcwDictationMISpeedUp";
            this.tcwDictationMISpeedUp.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwDictationMISpeedDown
            // 
            this.tcwDictationMISpeedDown.Name = "tcwDictationMISpeedDown";
            this.tcwDictationMISpeedDown.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwDictationMIToneUp
            // 
            this.tcwDictationMIToneUp.Name = "tcwDictationMIToneUp";
            this.tcwDictationMIToneUp.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwDictationMIToneDown
            // 
            this.tcwDictationMIToneDown.Name = "tcwDictationMIToneDown";
            this.tcwDictationMIToneDown.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwHelpMenu
            // 
            this.tcwHelpMenu.Name = "tcwHelpMenu";
            this.tcwHelpMenu.Size = new System.Drawing.Size(32, 19);
            // 
            // tcwHelpMIContents
            // 
            this.tcwHelpMIContents.Name = "tcwHelpMIContents";
            this.tcwHelpMIContents.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tcwPanelEditor);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(886, 287);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(886, 387);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tcwVoiceInfoToolbar);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tcwDictationToolbar);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tcwEditToolbar);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tcwFontToolbar);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tcwFileToolbar);
            // 
            // tcwPanelEditor
            // 
            this.tcwPanelEditor.BackColor = System.Drawing.Color.White;
            this.tcwPanelEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tcwPanelEditor.Controls.Add(this._orichTextBoxTCEditor);
            this.tcwPanelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcwPanelEditor.Location = new System.Drawing.Point(0, 0);
            this.tcwPanelEditor.Name = "tcwPanelEditor";
            this.tcwPanelEditor.Padding = new System.Windows.Forms.Padding(4);
            this.tcwPanelEditor.Size = new System.Drawing.Size(886, 287);
            this.tcwPanelEditor.TabIndex = 0;
            // 
            // tcwContextMenuVoiceInfo
            // 
            this.tcwContextMenuVoiceInfo.Name = "tcwContextMenuVoiceInfo";
            this.tcwContextMenuVoiceInfo.ShowCheckMargin = true;
            this.tcwContextMenuVoiceInfo.Size = new System.Drawing.Size(83, 4);
            // 
            // tcwContextMenuDictation
            // 
            this.tcwContextMenuDictation.Name = "tcwContextMenuDictation";
            this.tcwContextMenuDictation.ShowCheckMargin = true;
            this.tcwContextMenuDictation.Size = new System.Drawing.Size(83, 4);
            // 
            // tcwContextMenuFont
            // 
            this.tcwContextMenuFont.Name = "tcwContextMenuFont";
            this.tcwContextMenuFont.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tcwContextMenuFont.ShowCheckMargin = true;
            this.tcwContextMenuFont.Size = new System.Drawing.Size(83, 4);
            // 
            // tcwContextMenuEdit
            // 
            this.tcwContextMenuEdit.Name = "tcwContextMenuEdit";
            this.tcwContextMenuEdit.ShowCheckMargin = true;
            this.tcwContextMenuEdit.Size = new System.Drawing.Size(83, 4);
            // 
            // tcwContextMenuFile
            // 
            this.tcwContextMenuFile.Name = "tcwContextMenuFile";
            this.tcwContextMenuFile.ShowCheckMargin = true;
            this.tcwContextMenuFile.Size = new System.Drawing.Size(83, 4);
            // 
            // tcwStatusbarMainWnd
            // 
            this.tcwStatusbarMainWnd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwStatusLabelMessage,
            this.tcwSLFootSwitch});
            this.tcwStatusbarMainWnd.Location = new System.Drawing.Point(0, 411);
            this.tcwStatusbarMainWnd.Name = "tcwStatusbarMainWnd";
            this.tcwStatusbarMainWnd.Size = new System.Drawing.Size(886, 22);
            this.tcwStatusbarMainWnd.TabIndex = 1;
            // 
            // tcwStatusLabelMessage
            // 
            this.tcwStatusLabelMessage.Name = "tcwStatusLabelMessage";
            this.tcwStatusLabelMessage.Size = new System.Drawing.Size(821, 17);
            this.tcwStatusLabelMessage.Spring = true;
            this.tcwStatusLabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tcwSLFootSwitch
            // 
            this.tcwSLFootSwitch.AutoSize = false;
            this.tcwSLFootSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwSLFootSwitch.Name = "tcwSLFootSwitch";
            this.tcwSLFootSwitch.Size = new System.Drawing.Size(50, 17);
            this.tcwSLFootSwitch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pageSetupDialog
            // 
            this.pageSetupDialog.Document = this.printDocument;
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.UseEXDialog = true;
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(398, 298);
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // REWtimer
            // 
            this.REWtimer.Tick += new System.EventHandler(this.REWtimer_Tick);
            // 
            // FFTimer
            // 
            this.FFTimer.Tick += new System.EventHandler(this.FFTimer_Tick);
            // 
            // REWMITimer
            // 
            this.REWMITimer.Tick += new System.EventHandler(this.REWMITimer_Tick);
            // 
            // FFMITimer
            // 
            this.FFMITimer.Tick += new System.EventHandler(this.FFMITimer_Tick);
            // 
            // tcwContextMenuEmpty
            // 
            this.tcwContextMenuEmpty.Name = "contextMenuEmpty";
            this.tcwContextMenuEmpty.Size = new System.Drawing.Size(61, 4);
            // 
            // _orichTextBoxTCEditor
            // 
            this._orichTextBoxTCEditor.AcceptsTab = true;
            this._orichTextBoxTCEditor.BackColor = System.Drawing.Color.White;
            this._orichTextBoxTCEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._orichTextBoxTCEditor.Dictation = null;
            this._orichTextBoxTCEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this._orichTextBoxTCEditor.EnableAutoDragDrop = true;
            this._orichTextBoxTCEditor.HideSelection = false;
            this._orichTextBoxTCEditor.Location = new System.Drawing.Point(4, 4);
            this._orichTextBoxTCEditor.Name = "_orichTextBoxTCEditor";
            this._orichTextBoxTCEditor.RightIndent = 0;
            this._orichTextBoxTCEditor.Size = new System.Drawing.Size(876, 277);
            this._orichTextBoxTCEditor.TabIndex = 0;
            this._orichTextBoxTCEditor.Text = "";
            this._orichTextBoxTCEditor.SelectionChanged += new EventHandler(this.TCWEditor_SelectionChanged);
            this._orichTextBoxTCEditor.MouseClick += new System.Windows.Forms.MouseEventHandler(this._orichTextBoxTCEditor_MouseClick);
            this._orichTextBoxTCEditor.TextChanged += new EventHandler(this.TCWEditor_TextChanged);
            // 
            // tcwVoiceInfoToolbar
            // 
            this.tcwVoiceInfoToolbar.ClickThrough = true;
            this.tcwVoiceInfoToolbar.ContextMenuStrip = this.tcwContextMenuVoiceInfo;
            this.tcwVoiceInfoToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.tcwVoiceInfoToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwVoiceInfoTBBtnInformationWindow});
            this.tcwVoiceInfoToolbar.Location = new System.Drawing.Point(115, 0);
            this.tcwVoiceInfoToolbar.Margin = new System.Windows.Forms.Padding(1);
            this.tcwVoiceInfoToolbar.Name = "tcwVoiceInfoToolbar";
            this.tcwVoiceInfoToolbar.Size = new System.Drawing.Size(35, 25);
            this.tcwVoiceInfoToolbar.TabIndex = 6;
            this.tcwVoiceInfoToolbar.Text = "Voice Information";
            // 
            // tcwVoiceInfoTBBtnInformationWindow
            // 
            this.tcwVoiceInfoTBBtnInformationWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwVoiceInfoTBBtnInformationWindow.Image = ((System.Drawing.Image)(resources.GetObject("tcwVoiceInfoTBBtnInformationWindow.Image")));
            this.tcwVoiceInfoTBBtnInformationWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwVoiceInfoTBBtnInformationWindow.Name = "tcwVoiceInfoTBBtnInformationWindow";
            this.tcwVoiceInfoTBBtnInformationWindow.Size = new System.Drawing.Size(23, 22);
            this.tcwVoiceInfoTBBtnInformationWindow.Click += new System.EventHandler(this.tcwVoiceInfoTBBtnInformationWindow_Click);
            // 
            // tcwDictationToolbar
            // 
            this.tcwDictationToolbar.ClickThrough = true;
            this.tcwDictationToolbar.ContextMenuStrip = this.tcwContextMenuDictation;
            this.tcwDictationToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.tcwDictationToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwDictationTBBtnPlayStop,
            this.tcwDictationTBBtnHome,
            this.tcwDictationTBBtnRewind,
            this.tcwDictationTBBtnFastForward,
            this.tcwDictationTBBtnEnd,
            this.tcwDictationTBBtnVolume,
            this.tcwDictationTBBtnSpeed,
            this.tcwDictationTBBtnTone,
            this.tcwDictationTBBtnSelectSpeaker});
            this.tcwDictationToolbar.Location = new System.Drawing.Point(3, 25);
            this.tcwDictationToolbar.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.tcwDictationToolbar.Name = "tcwDictationToolbar";
            this.tcwDictationToolbar.Size = new System.Drawing.Size(250, 25);
            this.tcwDictationToolbar.TabIndex = 7;
            this.tcwDictationToolbar.Text = "Dictation";
            // 
            // tcwDictationTBBtnPlayStop
            // 
            this.tcwDictationTBBtnPlayStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnPlayStop.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnPlayStop.Image")));
            this.tcwDictationTBBtnPlayStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnPlayStop.Name = "tcwDictationTBBtnPlayStop";
            this.tcwDictationTBBtnPlayStop.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnPlayStop.Click += new System.EventHandler(this.tcwDictationTBBtnPlayStop_Click);
            // 
            // tcwDictationTBBtnHome
            // 
            this.tcwDictationTBBtnHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnHome.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnHome.Image")));
            this.tcwDictationTBBtnHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnHome.Name = "tcwDictationTBBtnHome";
            this.tcwDictationTBBtnHome.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnHome.Click += new System.EventHandler(this.tcwDictationTBBtnHome_Click);
            // 
            // tcwDictationTBBtnRewind
            // 
            this.tcwDictationTBBtnRewind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnRewind.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnRewind.Image")));
            this.tcwDictationTBBtnRewind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnRewind.Name = "tcwDictationTBBtnRewind";
            this.tcwDictationTBBtnRewind.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnRewind.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnRewind_MouseDown);
            this.tcwDictationTBBtnRewind.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnRewind_MouseUp);
            // 
            // tcwDictationTBBtnFastForward
            // 
            this.tcwDictationTBBtnFastForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnFastForward.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnFastForward.Image")));
            this.tcwDictationTBBtnFastForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnFastForward.Name = "tcwDictationTBBtnFastForward";
            this.tcwDictationTBBtnFastForward.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnFastForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnFastForward_MouseDown);
            this.tcwDictationTBBtnFastForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnFastForward_MouseUp);
            // 
            // tcwDictationTBBtnEnd
            // 
            this.tcwDictationTBBtnEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnEnd.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnEnd.Image")));
            this.tcwDictationTBBtnEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnEnd.Name = "tcwDictationTBBtnEnd";
            this.tcwDictationTBBtnEnd.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnEnd.Click += new System.EventHandler(this.tcwDictationTBBtnEnd_Click);
            // 
            // tcwDictationTBBtnVolume
            // 
            this.tcwDictationTBBtnVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnVolume.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnVolume.Image")));
            this.tcwDictationTBBtnVolume.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnVolume.Name = "tcwDictationTBBtnVolume";
            this.tcwDictationTBBtnVolume.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnVolume_MouseDown);
            // 
            // tcwDictationTBBtnSpeed
            // 
            this.tcwDictationTBBtnSpeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnSpeed.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnSpeed.Image")));
            this.tcwDictationTBBtnSpeed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnSpeed.Name = "tcwDictationTBBtnSpeed";
            this.tcwDictationTBBtnSpeed.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnSpeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnSpeed_MouseDown);
            // 
            // tcwDictationTBBtnTone
            // 
            this.tcwDictationTBBtnTone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnTone.Image = ((System.Drawing.Image)(resources.GetObject("tcwDictationTBBtnTone.Image")));
            this.tcwDictationTBBtnTone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnTone.Name = "tcwDictationTBBtnTone";
            this.tcwDictationTBBtnTone.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnTone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnTone_MouseDown);
            // 
            // tcwDictationTBBtnSelectSpeaker
            // 
            this.tcwDictationTBBtnSelectSpeaker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwDictationTBBtnSelectSpeaker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwDictationTBBtnSelectSpeaker.Name = "tcwDictationTBBtnSelectSpeaker";
            this.tcwDictationTBBtnSelectSpeaker.Size = new System.Drawing.Size(23, 22);
            this.tcwDictationTBBtnSelectSpeaker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tcwDictationTBBtnSelectSpeaker_MouseDown);
            // 
            // tcwFontToolbar
            // 
            this.tcwFontToolbar.ClickThrough = true;
            this.tcwFontToolbar.ContextMenuStrip = this.tcwContextMenuFont;
            this.tcwFontToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.tcwFontToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwFontTBCmbFontName,
            this.tcwFontTBCmbFontSize,
            this.tcwFontTBBtnBold,
            this.tcwFontTBBtnItalic,
            this.tcwFontTBBtnUnderline,
            this.tcwFontTBBtnAlignLeft,
            this.tcwFontTBBtnAlignCenter,
            this.tcwFontTBBtnAlignRight,
            this.tcwFontTBBtnBullet,
            this.tcwFontTBBtnColor});
            this.tcwFontToolbar.Location = new System.Drawing.Point(153, 50);
            this.tcwFontToolbar.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.tcwFontToolbar.Name = "tcwFontToolbar";
            this.tcwFontToolbar.Size = new System.Drawing.Size(396, 25);
            this.tcwFontToolbar.TabIndex = 8;
            this.tcwFontToolbar.Text = "Font";
            // 
            // tcwFontTBCmbFontName
            // 
            this.tcwFontTBCmbFontName.DropDownWidth = 180;
            this.tcwFontTBCmbFontName.IntegralHeight = false;
            this.tcwFontTBCmbFontName.MaxDropDownItems = 30;
            this.tcwFontTBCmbFontName.Name = "tcwFontTBCmbFontName";
            this.tcwFontTBCmbFontName.Size = new System.Drawing.Size(121, 25);
            this.tcwFontTBCmbFontName.DropDownClosed += new System.EventHandler(this.tcwFontTBCmbFontName_DropDownClosed);
            this.tcwFontTBCmbFontName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tcwFontTBCmbFontName_KeyPress);
            // 
            // tcwFontTBCmbFontSize
            // 
            this.tcwFontTBCmbFontSize.DropDownWidth = 25;
            this.tcwFontTBCmbFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.tcwFontTBCmbFontSize.MaxDropDownItems = 30;
            this.tcwFontTBCmbFontSize.Name = "tcwFontTBCmbFontSize";
            this.tcwFontTBCmbFontSize.Size = new System.Drawing.Size(75, 25);
            this.tcwFontTBCmbFontSize.DropDownClosed += new System.EventHandler(this.tcwFontTBCmbFontSize_DropDownClosed);
            this.tcwFontTBCmbFontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tcwFontTBCmbFontSize_KeyPress);
            // 
            // tcwFontTBBtnBold
            // 
            this.tcwFontTBBtnBold.CheckOnClick = true;
            this.tcwFontTBBtnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnBold.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnBold.Image")));
            this.tcwFontTBBtnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnBold.Name = "tcwFontTBBtnBold";
            this.tcwFontTBBtnBold.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnBold.Click += new System.EventHandler(this.tcwFontTBBtnBold_Click);
            // 
            // tcwFontTBBtnItalic
            // 
            this.tcwFontTBBtnItalic.CheckOnClick = true;
            this.tcwFontTBBtnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnItalic.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnItalic.Image")));
            this.tcwFontTBBtnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnItalic.Name = "tcwFontTBBtnItalic";
            this.tcwFontTBBtnItalic.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnItalic.Click += new System.EventHandler(this.tcwFontTBBtnItalic_Click);
            // 
            // tcwFontTBBtnUnderline
            // 
            this.tcwFontTBBtnUnderline.CheckOnClick = true;
            this.tcwFontTBBtnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnUnderline.Image")));
            this.tcwFontTBBtnUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnUnderline.Name = "tcwFontTBBtnUnderline";
            this.tcwFontTBBtnUnderline.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnUnderline.Click += new System.EventHandler(this.tcwFontTBBtnUnderline_Click);
            // 
            // tcwFontTBBtnAlignLeft
            // 
            this.tcwFontTBBtnAlignLeft.CheckOnClick = true;
            this.tcwFontTBBtnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnAlignLeft.Image")));
            this.tcwFontTBBtnAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnAlignLeft.Name = "tcwFontTBBtnAlignLeft";
            this.tcwFontTBBtnAlignLeft.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnAlignLeft.Click += new System.EventHandler(this.tcwFontTBBtnAlignLeft_Click);
            // 
            // tcwFontTBBtnAlignCenter
            // 
            this.tcwFontTBBtnAlignCenter.CheckOnClick = true;
            this.tcwFontTBBtnAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnAlignCenter.Image")));
            this.tcwFontTBBtnAlignCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnAlignCenter.Name = "tcwFontTBBtnAlignCenter";
            this.tcwFontTBBtnAlignCenter.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnAlignCenter.Click += new System.EventHandler(this.tcwFontTBBtnAlignCenter_Click);
            // 
            // tcwFontTBBtnAlignRight
            // 
            this.tcwFontTBBtnAlignRight.CheckOnClick = true;
            this.tcwFontTBBtnAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnAlignRight.Image")));
            this.tcwFontTBBtnAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnAlignRight.Name = "tcwFontTBBtnAlignRight";
            this.tcwFontTBBtnAlignRight.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnAlignRight.Click += new System.EventHandler(this.tcwFontTBBtnAlignRight_Click);
            // 
            // tcwFontTBBtnBullet
            // 
            this.tcwFontTBBtnBullet.CheckOnClick = true;
            this.tcwFontTBBtnBullet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnBullet.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnBullet.Image")));
            this.tcwFontTBBtnBullet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnBullet.Name = "tcwFontTBBtnBullet";
            this.tcwFontTBBtnBullet.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnBullet.Click += new System.EventHandler(this.tcwFontTBBtnBullet_Click);
            // 
            // tcwFontTBBtnColor
            // 
            this.tcwFontTBBtnColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFontTBBtnColor.Image = ((System.Drawing.Image)(resources.GetObject("tcwFontTBBtnColor.Image")));
            this.tcwFontTBBtnColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFontTBBtnColor.Name = "tcwFontTBBtnColor";
            this.tcwFontTBBtnColor.Size = new System.Drawing.Size(23, 22);
            this.tcwFontTBBtnColor.Click += new System.EventHandler(this.tcwFontTBBtnColor_Click);
            // 
            // tcwEditToolbar
            // 
            this.tcwEditToolbar.ClickThrough = true;
            this.tcwEditToolbar.ContextMenuStrip = this.tcwContextMenuEdit;
            this.tcwEditToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.tcwEditToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwEditTBBtnUndo,
            this.tcwEditTBBtnRedo,
            this.tcwEditTBBtnCut,
            this.tcwEditTBBtnCopy,
            this.tcwEditTBBtnPaste,
            this.tcwEditTBBtnFind});
            this.tcwEditToolbar.Location = new System.Drawing.Point(3, 50);
            this.tcwEditToolbar.Margin = new System.Windows.Forms.Padding(1);
            this.tcwEditToolbar.Name = "tcwEditToolbar";
            this.tcwEditToolbar.Size = new System.Drawing.Size(150, 25);
            this.tcwEditToolbar.TabIndex = 9;
            this.tcwEditToolbar.Text = "Edit";
            // 
            // tcwEditTBBtnUndo
            // 
            this.tcwEditTBBtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwEditTBBtnUndo.Enabled = false;
            this.tcwEditTBBtnUndo.Image = ((System.Drawing.Image)(resources.GetObject("tcwEditTBBtnUndo.Image")));
            this.tcwEditTBBtnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwEditTBBtnUndo.Name = "tcwEditTBBtnUndo";
            this.tcwEditTBBtnUndo.Size = new System.Drawing.Size(23, 22);
            this.tcwEditTBBtnUndo.Click += new System.EventHandler(this.tcwEditTBBtnUndo_Click);
            // 
            // tcwEditTBBtnRedo
            // 
            this.tcwEditTBBtnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwEditTBBtnRedo.Enabled = false;
            this.tcwEditTBBtnRedo.Image = ((System.Drawing.Image)(resources.GetObject("tcwEditTBBtnRedo.Image")));
            this.tcwEditTBBtnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwEditTBBtnRedo.Name = "tcwEditTBBtnRedo";
            this.tcwEditTBBtnRedo.Size = new System.Drawing.Size(23, 22);
            this.tcwEditTBBtnRedo.Click += new System.EventHandler(this.tcwEditTBBtnRedo_Click);
            // 
            // tcwEditTBBtnCut
            // 
            this.tcwEditTBBtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwEditTBBtnCut.Enabled = false;
            this.tcwEditTBBtnCut.Image = ((System.Drawing.Image)(resources.GetObject("tcwEditTBBtnCut.Image")));
            this.tcwEditTBBtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwEditTBBtnCut.Name = "tcwEditTBBtnCut";
            this.tcwEditTBBtnCut.Size = new System.Drawing.Size(23, 22);
            this.tcwEditTBBtnCut.Click += new System.EventHandler(this.tcwEditTBBtnCut_Click);
            // 
            // tcwEditTBBtnCopy
            // 
            this.tcwEditTBBtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwEditTBBtnCopy.Enabled = false;
            this.tcwEditTBBtnCopy.Image = ((System.Drawing.Image)(resources.GetObject("tcwEditTBBtnCopy.Image")));
            this.tcwEditTBBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwEditTBBtnCopy.Name = "tcwEditTBBtnCopy";
            this.tcwEditTBBtnCopy.Size = new System.Drawing.Size(23, 22);
            this.tcwEditTBBtnCopy.Click += new System.EventHandler(this.tcwEditTBBtnCopy_Click);
            // 
            // tcwEditTBBtnPaste
            // 
            this.tcwEditTBBtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwEditTBBtnPaste.Enabled = false;
            this.tcwEditTBBtnPaste.Image = ((System.Drawing.Image)(resources.GetObject("tcwEditTBBtnPaste.Image")));
            this.tcwEditTBBtnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwEditTBBtnPaste.Name = "tcwEditTBBtnPaste";
            this.tcwEditTBBtnPaste.Size = new System.Drawing.Size(23, 22);
            this.tcwEditTBBtnPaste.Click += new System.EventHandler(this.tcwEditTBBtnPaste_Click);
            // 
            // tcwEditTBBtnFind
            // 
            this.tcwEditTBBtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwEditTBBtnFind.Image = ((System.Drawing.Image)(resources.GetObject("tcwEditTBBtnFind.Image")));
            this.tcwEditTBBtnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwEditTBBtnFind.Name = "tcwEditTBBtnFind";
            this.tcwEditTBBtnFind.Size = new System.Drawing.Size(23, 22);
            this.tcwEditTBBtnFind.Click += new System.EventHandler(this.tcwEditTBBtnFind_Click);
            // 
            // tcwFileToolbar
            // 
            this.tcwFileToolbar.ClickThrough = true;
            this.tcwFileToolbar.ContextMenuStrip = this.tcwContextMenuFile;
            this.tcwFileToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.tcwFileToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcwFileTBBtnCopyToClipboard,
            this.toolStripSeparator6,
            this.tcwFileTBBtnSave,
            this.tcwFileTBBtnFinished,
            this.tcwFileTBBtnPending,
            this.tcwFileTBBtnPrint,
            this.tcwFileTBBtnPrintPreview,
            this.tcwFileTBBtnCancel});
            this.tcwFileToolbar.Location = new System.Drawing.Point(3, 75);
            this.tcwFileToolbar.Margin = new System.Windows.Forms.Padding(1);
            this.tcwFileToolbar.Name = "tcwFileToolbar";
            this.tcwFileToolbar.Size = new System.Drawing.Size(179, 25);
            this.tcwFileToolbar.TabIndex = 5;
            this.tcwFileToolbar.Text = "File";
            // 
            // tcwFileTBBtnCopyToClipboard
            // 
            this.tcwFileTBBtnCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFileTBBtnCopyToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("tcwFileTBBtnCopyToClipboard.Image")));
            this.tcwFileTBBtnCopyToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFileTBBtnCopyToClipboard.Name = "tcwFileTBBtnCopyToClipboard";
            this.tcwFileTBBtnCopyToClipboard.Size = new System.Drawing.Size(23, 22);
            this.tcwFileTBBtnCopyToClipboard.Click += new System.EventHandler(this.tcwFileTBBtnCopyToClipboard_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tcwFileTBBtnSave
            // 
            this.tcwFileTBBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFileTBBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tcwFileTBBtnSave.Image")));
            this.tcwFileTBBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFileTBBtnSave.Name = "tcwFileTBBtnSave";
            this.tcwFileTBBtnSave.Size = new System.Drawing.Size(23, 22);
            this.tcwFileTBBtnSave.Click += new System.EventHandler(this.tcwFileTBBtnSave_Click);
            // 
            // tcwFileTBBtnFinished
            // 
            this.tcwFileTBBtnFinished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFileTBBtnFinished.Image = ((System.Drawing.Image)(resources.GetObject("tcwFileTBBtnFinished.Image")));
            this.tcwFileTBBtnFinished.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFileTBBtnFinished.Name = "tcwFileTBBtnFinished";
            this.tcwFileTBBtnFinished.Size = new System.Drawing.Size(23, 22);
            this.tcwFileTBBtnFinished.Click += new System.EventHandler(this.tcwFileTBBtnFinished_Click);
            // 
            // tcwFileTBBtnPending
            // 
            this.tcwFileTBBtnPending.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFileTBBtnPending.Image = ((System.Drawing.Image)(resources.GetObject("tcwFileTBBtnPending.Image")));
            this.tcwFileTBBtnPending.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFileTBBtnPending.Name = "tcwFileTBBtnPending";
            this.tcwFileTBBtnPending.Size = new System.Drawing.Size(23, 22);
            this.tcwFileTBBtnPending.Click += new System.EventHandler(this.tcwFileTBBtnPending_Click);
            // 
            // tcwFileTBBtnPrint
            // 
            this.tcwFileTBBtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFileTBBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("tcwFileTBBtnPrint.Image")));
            this.tcwFileTBBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFileTBBtnPrint.Name = "tcwFileTBBtnPrint";
            this.tcwFileTBBtnPrint.Size = new System.Drawing.Size(23, 22);
            this.tcwFileTBBtnPrint.Click += new System.EventHandler(this.tcwFileTBBtnPrint_Click);
            // 
            // tcwFileTBBtnPrintPreview
            // 
            this.tcwFileTBBtnPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFileTBBtnPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("tcwFileTBBtnPrintPreview.Image")));
            this.tcwFileTBBtnPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFileTBBtnPrintPreview.Name = "tcwFileTBBtnPrintPreview";
            this.tcwFileTBBtnPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.tcwFileTBBtnPrintPreview.Click += new System.EventHandler(this.tcwFileTBBtnPrintPreview_Click);
            // 
            // tcwFileTBBtnCancel
            // 
            this.tcwFileTBBtnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcwFileTBBtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("tcwFileTBBtnCancel.Image")));
            this.tcwFileTBBtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcwFileTBBtnCancel.Name = "tcwFileTBBtnCancel";
            this.tcwFileTBBtnCancel.Size = new System.Drawing.Size(23, 22);
            this.tcwFileTBBtnCancel.Click += new System.EventHandler(this.tcwFileTBBtnCancel_Click);
            // 
            // TCWMainWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(886, 433);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.tcwMenuStripMainWnd);
            this.Controls.Add(this.tcwStatusbarMainWnd);
            this.Name = "TCWMainWnd";
            this.Text = "Transcription Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TCWMainWnd_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TCWMainWnd_FormClosed);
            this.Load += new System.EventHandler(this.TCWMainWnd_Load);
            this.Shown += new System.EventHandler(this.TCWMainWnd_Shown);
            this.ResizeEnd += new System.EventHandler(this.TCWMainWnd_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(TCWRichTextBox_KeyDown);
            this.Resize += new System.EventHandler(this.TCWMainWnd_Resize);
            this.tcwMenuStripMainWnd.ResumeLayout(false);
            this.tcwMenuStripMainWnd.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tcwPanelEditor.ResumeLayout(false);
            this.tcwStatusbarMainWnd.ResumeLayout(false);
            this.tcwStatusbarMainWnd.PerformLayout();
            this.tcwVoiceInfoToolbar.ResumeLayout(false);
            this.tcwVoiceInfoToolbar.PerformLayout();
            this.tcwDictationToolbar.ResumeLayout(false);
            this.tcwDictationToolbar.PerformLayout();
            this.tcwFontToolbar.ResumeLayout(false);
            this.tcwFontToolbar.PerformLayout();
            this.tcwEditToolbar.ResumeLayout(false);
            this.tcwEditToolbar.PerformLayout();
            this.tcwFileToolbar.ResumeLayout(false);
            this.tcwFileToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
