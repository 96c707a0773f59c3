/*
 * Builds the editor window's menus, eight toolbars, a rich text editor and a status bar, and wires
 * their events to handlers.
 */
namespace VRELib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using VRMCommon;
    using System.Security.Principal;
    using System.Data.OleDb;
    using System.ServiceProcess;
    using System.Management;
    using System.Collections.Generic;

    /// <summary>
    /// This is the main window of the VR Editor. It contains a menubar,
    /// toolbars and a RichTextBox.
    /// </summary>
    public partial class VREMainWnd : System.Windows.Forms.Form
    {
	#region Custom code

    /// <summary>
    /// Layout is suspended on the strips and panels first and resumed at the end, so layout runs
    /// once after all items are added.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VREMainWnd));
        this.vreMenuStripMainWnd = new System.Windows.Forms.MenuStrip();
        this.vreFileMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.vreFileMITemplate = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
        this.vreFileMICopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
        this.vreFileMISendForCorrection = new System.Windows.Forms.ToolStripMenuItem();
        this.vreFileMIFinished = new System.Windows.Forms.ToolStripMenuItem();
        this.vreFileMIPending = new System.Windows.Forms.ToolStripMenuItem();
        this.vreFileMICancel = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMIUndo = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMIRedo = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.vreEditMICut = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMICopy = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMIPaste = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.vreEditMISelectNextWord = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMISelectPreviousWord = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.vreEditMINextField = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMIPreviousField = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMIClearFieldDelimiters = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
        this.vreEditMICapitalizeWord = new System.Windows.Forms.ToolStripMenuItem();
        this.vreEditMICompoundWords = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMIToolBar = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBFile = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBEdit = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBDictation = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBDNSCommands = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBVoiceInfo = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBTemplate = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBDeviceButtons = new System.Windows.Forms.ToolStripMenuItem();
        this.vreViewMITBFont = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.vreViewMITBCustomize = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.vreViewMIStatusBar = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIRecord = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIMicSleepWakeUp = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIPlayStop = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        this.vreDictationMIHome = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIRewind = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIFastForward = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIEnd = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.vreDictationMIVolume = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIVolUp = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIVolDown = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIModes = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIModeNormal = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIModeDictation = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIModeCommand = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIModeNumbers = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDictationMIModeSpell = new System.Windows.Forms.ToolStripMenuItem();
        
        this.vreDNSCommandsMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDNSCommandsMICorrectionDialog = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDNSCommandsMISpellDialog = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDNSCommandsMITrainWord = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDNSCommandsMIAddNewWord = new System.Windows.Forms.ToolStripMenuItem();
        this.vreDNSCommandsMIDragonAudioSetupWizard = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
        this.vreDNSCommandsMICreateNewCommand = new System.Windows.Forms.ToolStripMenuItem();

        this.vreVoiceInfoMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.vreVoiceInfoMIChangePriority = new System.Windows.Forms.ToolStripMenuItem();
        this.vreVoiceInfoMICPHigh = new System.Windows.Forms.ToolStripMenuItem();
        this.vreVoiceInfoMICPNormal = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.vreVoiceInfoMIInformationWindow = new System.Windows.Forms.ToolStripMenuItem();
        this.vreVoiceInfoMIEditJobData = new System.Windows.Forms.ToolStripMenuItem();
        this.vreHelpMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.vreHelpMIContents = new System.Windows.Forms.ToolStripMenuItem();
        this.vreToolStripContainerMainWnd = new System.Windows.Forms.ToolStripContainer();
        this.vrePanelEditor = new System.Windows.Forms.Panel();
        this._orichTextBoxVREditor = new VRERichTextBox();
        this.vreEditToolbar = new VRMCommon.ToolStripEx();
        this.vreContextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreEditTBBtnUndo = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnRedo = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnCut = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnCopy = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnPaste = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnPreviousWord = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnNextWord = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnMoveCursorBackward = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnMoveCursorForward = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnCapitalizeWord = new System.Windows.Forms.ToolStripButton();
        this.vreEditTBBtnCompoundWords = new System.Windows.Forms.ToolStripButton();
        this.vreDictationToolbar = new VRMCommon.ToolStripEx();
        this.vreContextMenuDictation = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreDictationTBBtnRecord = new System.Windows.Forms.ToolStripButton();
        this.vreDictationTBBtnPlayStop = new System.Windows.Forms.ToolStripButton();
        this.vreDictationTBBtnHome = new System.Windows.Forms.ToolStripButton();
        this.vreDictationTBBtnRewind = new System.Windows.Forms.ToolStripButton();
        this.vreDictationTBBtnFastForward = new System.Windows.Forms.ToolStripButton();
        this.vreDictationTBBtnEnd = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.vreDictationTBBtnVolume = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
        this.vreDictationTBBtnModes = new System.Windows.Forms.ToolStripDropDownButton();
        this.vreTBModesMIModeNormal = new System.Windows.Forms.ToolStripMenuItem();
        this.vreTBModesMIModeDictation = new System.Windows.Forms.ToolStripMenuItem();
        this.vreTBModesMIModeCommand = new System.Windows.Forms.ToolStripMenuItem();
        this.vreTBModesMIModeNumbers = new System.Windows.Forms.ToolStripMenuItem();
        this.vreTBModesMIModeSpell = new System.Windows.Forms.ToolStripMenuItem();
        this.vreFontToolbar = new VRMCommon.ToolStripEx();
        this.vreContextMenuFont = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreFontTBCmbFontName = new System.Windows.Forms.ToolStripComboBox();
        this.vreFontTBCmbFontSize = new System.Windows.Forms.ToolStripComboBox();
        this.vreFontTBBtnBold = new System.Windows.Forms.ToolStripButton();
        this.vreFontTBBtnItalic = new System.Windows.Forms.ToolStripButton();
        this.vreFontTBBtnUnderline = new System.Windows.Forms.ToolStripButton();
        this.vreFontTBBtnAlignLeft = new System.Windows.Forms.ToolStripButton();
        this.vreFontTBBtnAlignCenter = new System.Windows.Forms.ToolStripButton();
        this.vreFontTBBtnAlignRight = new System.Windows.Forms.ToolStripButton();
        this.vreFontTBBtnBullet = new System.Windows.Forms.ToolStripButton();
        this.vreFontTBBtnColor = new System.Windows.Forms.ToolStripButton();
        this.vreDNSCommandsToolbar = new VRMCommon.ToolStripEx();
        this.vreContextMenuDNSCommands = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreDNSCommandsTBBtnCorrectionDialog = new System.Windows.Forms.ToolStripButton();
        this.vreDNSCommandsTBBtnSpellDialog = new System.Windows.Forms.ToolStripButton();
        this.vreDNSCommandsTBBtnTrainWord = new System.Windows.Forms.ToolStripButton();
        this.vreDNSCommandsTBBtnAddNewWord = new System.Windows.Forms.ToolStripButton();
        this.vreDNSCommandsTBBtnDragonAudioSetupWizard = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
        this.vreDNSCommandsTBBtnCreateNewCommand = new System.Windows.Forms.ToolStripButton();
        this.vreDeviceCommandsToolbar = new VRMCommon.ToolStripEx();
        this.vreTemplateToolbar = new VRMCommon.ToolStripEx();
        this.vreContextMenuTemplate = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreTemplateTBCmbTemplates = new System.Windows.Forms.ToolStripComboBox();
        this.vreTemplateTBBtnPreviousField = new System.Windows.Forms.ToolStripButton();
        this.vreTemplateTBBtnNextField = new System.Windows.Forms.ToolStripButton();
        this.vreTemplateTBBtnClearFieldDelimiters = new System.Windows.Forms.ToolStripButton();
        this.vreVoiceInfoToolbar = new VRMCommon.ToolStripEx();
        this.vreContextMenuVoiceInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreVoiceInfoTBBtnChangePriority = new System.Windows.Forms.ToolStripButton();
        this.vreVoiceInfoTBBtnInformationWindow = new System.Windows.Forms.ToolStripButton();
        this.vreVoiceInfoTBBtnEditJobData = new System.Windows.Forms.ToolStripButton();
        this.vreFileToolbar = new VRMCommon.ToolStripEx();
        this.vreContextMenuFile = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreFileTBBtnCopyToClipboard = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
        this.vreFileTBBtnSendForCorrection = new System.Windows.Forms.ToolStripButton();
        this.vreFileTBBtnFinished = new System.Windows.Forms.ToolStripButton();
        this.vreFileTBBtnPending = new System.Windows.Forms.ToolStripButton();
        this.vreFileTBBtnCancel = new System.Windows.Forms.ToolStripButton();
        this.vreStatusbarMainWnd = new System.Windows.Forms.StatusStrip();
        this.statusbarMessage = new System.Windows.Forms.ToolStripStatusLabel();
        this.vretoolStripStatusMainWnd = new System.Windows.Forms.ToolStripStatusLabel();
        this.vreContextMenuEmpty = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.vreMenuStripMainWnd.SuspendLayout();
        this.vreToolStripContainerMainWnd.ContentPanel.SuspendLayout();
        this.vreToolStripContainerMainWnd.TopToolStripPanel.SuspendLayout();
        this.vreToolStripContainerMainWnd.SuspendLayout();
        this.vrePanelEditor.SuspendLayout();
        this.vreEditToolbar.SuspendLayout();
        this.vreDictationToolbar.SuspendLayout();
        this.vreFontToolbar.SuspendLayout();
        this.vreDNSCommandsToolbar.SuspendLayout();
        this.vreTemplateToolbar.SuspendLayout();
        this.vreVoiceInfoToolbar.SuspendLayout();
        this.vreFileToolbar.SuspendLayout();
        this.vreStatusbarMainWnd.SuspendLayout();
        this.SuspendLayout();
        // 
        // vreMenuStripMainWnd
        // 
        this.vreMenuStripMainWnd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreFileMenu,
            this.vreEditMenu,
            this.vreViewMenu,
            this.vreDictationMenu,
            this.vreDNSCommandsMenu,
            this.vreVoiceInfoMenu,
            this.vreHelpMenu});
        this.vreMenuStripMainWnd.Location = new System.Drawing.Point(0, 0);
        this.vreMenuStripMainWnd.Name = "vreMenuStripMainWnd";
        this.vreMenuStripMainWnd.Size = new System.Drawing.Size(804, 24);
        this.vreMenuStripMainWnd.TabIndex = 1;
        this.vreMenuStripMainWnd.Text = "MenuStripVREMainWnd";
        // 
        // vreFileMenu
        // 
        this.vreFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreFileMITemplate,
            this.toolStripSeparator15,
            this.vreFileMICopyToClipboard,
            this.toolStripSeparator10,
            this.vreFileMISendForCorrection,
            this.vreFileMIFinished,
            this.vreFileMIPending,
            this.vreFileMICancel});
        this.vreFileMenu.Name = "vreFileMenu";
        this.vreFileMenu.Size = new System.Drawing.Size(35, 20);
        this.vreFileMenu.Text = "File";
        // 
        // vreFileMITemplate
        // 
        this.vreFileMITemplate.Name = "vreFileMITemplate";
        this.vreFileMITemplate.Size = new System.Drawing.Size(78, 22);
        this.vreFileMITemplate.Click += new System.EventHandler(this.vreFileMITemplate_Click);
        // 
        // toolStripSeparator15
        // 
        this.toolStripSeparator15.Name = "toolStripSeparator15";
        this.toolStripSeparator15.Size = new System.Drawing.Size(75, 6);
        // 
        // vreFileMICopyToClipboard
        // 
        this.vreFileMICopyToClipboard.Name = "vreFileMICopyToClipboard";
        this.vreFileMICopyToClipboard.Size = new System.Drawing.Size(78, 22);
        this.vreFileMICopyToClipboard.Click += new System.EventHandler(this.vreFileMICopyToClipboard_Click);
        // 
        // toolStripSeparator10
        // 
        this.toolStripSeparator10.Name = "toolStripSeparator10";
        this.toolStripSeparator10.Size = new System.Drawing.Size(75, 6);
        // 
        // vreFileMISendForCorrection
        // 
        this.vreFileMISendForCorrection.Enabled = false;
        this.vreFileMISendForCorrection.Name = "vreFileMISendForCorrection";
        this.vreFileMISendForCorrection.Size = new System.Drawing.Size(78, 22);
        this.vreFileMISendForCorrection.Click += new System.EventHandler(this.vreFileMISendForCorrection_Click);
        // 
        // vreFileMIFinished
        // 
        this.vreFileMIFinished.Enabled = false;
        this.vreFileMIFinished.Name = "vreFileMIFinished";
        this.vreFileMIFinished.Size = new System.Drawing.Size(78, 22);
        this.vreFileMIFinished.Click += new System.EventHandler(this.vreFileMIFinished_Click);
        // 
        // vreFileMIPending
        // 
        this.vreFileMIPending.Enabled = false;
        this.vreFileMIPending.Name = "vreFileMIPending";
        this.vreFileMIPending.Size = new System.Drawing.Size(78, 22);
        this.vreFileMIPending.Click += new System.EventHandler(this.vreFileMIPending_Click);
        // 
        // vreFileMICancel
        // 
        this.vreFileMICancel.Name = "vreFileMICancel";
        this.vreFileMICancel.Size = new System.Drawing.Size(78, 22);
        this.vreFileMICancel.Click += new System.EventHandler(this.vreFileMICancel_Click);
        // 
        // vreEditMenu
        // 
        this.vreEditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreEditMIUndo,
            this.vreEditMIRedo,
            this.toolStripSeparator1,
            this.vreEditMICut,
            this.vreEditMICopy,
            this.vreEditMIPaste,
            this.toolStripSeparator2,
            this.vreEditMISelectNextWord,
            this.vreEditMISelectPreviousWord,
            this.toolStripSeparator3,
            this.vreEditMINextField,
            this.vreEditMIPreviousField,
            this.vreEditMIClearFieldDelimiters,
            this.toolStripSeparator13,
            this.vreEditMICapitalizeWord,
            this.vreEditMICompoundWords});
        this.vreEditMenu.Name = "vreEditMenu";
        this.vreEditMenu.Size = new System.Drawing.Size(37, 20);
        this.vreEditMenu.Text = "Edit";
        // 
        // vreEditMIUndo
        // 
        this.vreEditMIUndo.Enabled = false;
        this.vreEditMIUndo.Name = "vreEditMIUndo";
        this.vreEditMIUndo.Size = new System.Drawing.Size(150, 22);
        this.vreEditMIUndo.Click += new System.EventHandler(this.vreEditMIUndo_Click);
        // 
        // vreEditMIRedo
        // 
        this.vreEditMIRedo.Enabled = false;
        this.vreEditMIRedo.Name = "vreEditMIRedo";
        this.vreEditMIRedo.Size = new System.Drawing.Size(150, 22);
        this.vreEditMIRedo.Click += new System.EventHandler(this.vreEditMIRedo_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(147, 6);
        // 
        // vreEditMICut
        // 
        this.vreEditMICut.Enabled = false;
        this.vreEditMICut.Name = "vreEditMICut";
        this.vreEditMICut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
        this.vreEditMICut.Size = new System.Drawing.Size(150, 22);
        this.vreEditMICut.Text = "Cut";
        this.vreEditMICut.Click += new System.EventHandler(this.vreEditMICut_Click);
        // 
        // vreEditMICopy
        // 
        this.vreEditMICopy.Enabled = false;
        this.vreEditMICopy.Name = "vreEditMICopy";
        this.vreEditMICopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
        this.vreEditMICopy.Size = new System.Drawing.Size(150, 22);
        this.vreEditMICopy.Text = "Copy";
        this.vreEditMICopy.Click += new System.EventHandler(this.vreEditMICopy_Click);
        // 
        // vreEditMIPaste
        // 
        this.vreEditMIPaste.Enabled = false;
        this.vreEditMIPaste.Name = "vreEditMIPaste";
        this.vreEditMIPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
        this.vreEditMIPaste.Size = new System.Drawing.Size(150, 22);
        this.vreEditMIPaste.Text = "Paste";
        this.vreEditMIPaste.Click += new System.EventHandler(this.vreEditMIPaste_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(147, 6);
        // 
        // vreEditMISelectNextWord
        // 
        this.vreEditMISelectNextWord.Name = "vreEditMISelectNextWord";
        this.vreEditMISelectNextWord.Size = new System.Drawing.Size(150, 22);
        this.vreEditMISelectNextWord.Click += new System.EventHandler(this.vreEditMISelectNextWord_Click);
        // 
        // vreEditMISelectPreviousWord
        // 
        this.vreEditMISelectPreviousWord.Name = "vreEditMISelectPreviousWord";
        this.vreEditMISelectPreviousWord.Size = new System.Drawing.Size(150, 22);
        this.vreEditMISelectPreviousWord.Click += new System.EventHandler(this.vreEditMISelectPreviousWord_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(147, 6);
        // 
        // vreEditMINextField
        // 
        this.vreEditMINextField.Name = "vreEditMINextField";
        this.vreEditMINextField.Size = new System.Drawing.Size(150, 22);
        this.vreEditMINextField.Click += new System.EventHandler(this.vreEditMINextField_Click);
        // 
        // vreEditMIPreviousField
        // 
        this.vreEditMIPreviousField.Name = "vreEditMIPreviousField";
        this.vreEditMIPreviousField.Size = new System.Drawing.Size(150, 22);
        this.vreEditMIPreviousField.Click += new System.EventHandler(this.vreEditMIPreviousField_Click);
        // 
        // vreEditMIClearFieldDelimiters
        // 
        this.vreEditMIClearFieldDelimiters.Name = "vreEditMIClearFieldDelimiters";
        this.vreEditMIClearFieldDelimiters.Size = new System.Drawing.Size(150, 22);
        this.vreEditMIClearFieldDelimiters.Click += new System.EventHandler(this.vreEditMIClearFieldDelimiters_Click);
        // 
        // toolStripSeparator13
        // 
        this.toolStripSeparator13.Name = "toolStripSeparator13";
        this.toolStripSeparator13.Size = new System.Drawing.Size(147, 6);
        // 
        // vreEditMICapitalizeWord
        // 
        this.vreEditMICapitalizeWord.DoubleClickEnabled = true;
        this.vreEditMICapitalizeWord.Name = "vreEditMICapitalizeWord";
        this.vreEditMICapitalizeWord.Size = new System.Drawing.Size(150, 22);
        this.vreEditMICapitalizeWord.Click += new System.EventHandler(this.vreEditMICapitalizeWord_Click);
        // 
        // vreEditMICompoundWords
        // 
        this.vreEditMICompoundWords.Name = "vreEditMICompoundWords";
        this.vreEditMICompoundWords.Size = new System.Drawing.Size(150, 22);
        this.vreEditMICompoundWords.Click += new System.EventHandler(this.vreEditMICompoundWords_Click);
        // 
        // vreViewMenu
        // 
        this.vreViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreViewMIToolBar,
            this.toolStripSeparator5,
            this.vreViewMIStatusBar});
        this.vreViewMenu.Name = "vreViewMenu";
        this.vreViewMenu.Size = new System.Drawing.Size(41, 20);
        this.vreViewMenu.Text = "View";
        // 
        // vreViewMIToolBar
        // 
        this.vreViewMIToolBar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreViewMITBFile,
            this.vreViewMITBEdit,
            this.vreViewMITBDictation,
            this.vreViewMITBDNSCommands,
            this.vreViewMITBVoiceInfo,
            this.vreViewMITBTemplate,
            this.vreViewMITBDeviceButtons,
            this.vreViewMITBFont,
            this.toolStripSeparator4,
            this.vreViewMITBCustomize});
        this.vreViewMIToolBar.Name = "vreViewMIToolBar";
        this.vreViewMIToolBar.Size = new System.Drawing.Size(78, 22);
        // 
        // vreViewMITBFile
        // 
        this.vreViewMITBFile.Checked = true;
        this.vreViewMITBFile.CheckOnClick = true;
        this.vreViewMITBFile.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBFile.Name = "vreViewMITBFile";
        this.vreViewMITBFile.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBFile.Click += new System.EventHandler(this.vreViewMITBFile_Click);
        // 
        // vreViewMITBEdit
        // 
        this.vreViewMITBEdit.Checked = true;
        this.vreViewMITBEdit.CheckOnClick = true;
        this.vreViewMITBEdit.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBEdit.Name = "vreViewMITBEdit";
        this.vreViewMITBEdit.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBEdit.Click += new System.EventHandler(this.vreViewMITBEdit_Click);
        // 
        // vreViewMITBDictation
        // 
        this.vreViewMITBDictation.Checked = true;
        this.vreViewMITBDictation.CheckOnClick = true;
        this.vreViewMITBDictation.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBDictation.Name = "vreViewMITBDictation";
        this.vreViewMITBDictation.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBDictation.Click += new System.EventHandler(this.vreViewMITBDictation_Click);
        // 
        // vreViewMITBDNSCommands
        // 
        this.vreViewMITBDNSCommands.Checked = true;
        this.vreViewMITBDNSCommands.CheckOnClick = true;
        this.vreViewMITBDNSCommands.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBDNSCommands.Name = "vreViewMITBDNSCommands";
        this.vreViewMITBDNSCommands.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBDNSCommands.Click += new System.EventHandler(this.vreViewMITBDNSCommands_Click);
        // 
        // vreViewMITBVoiceInfo
        // 
        this.vreViewMITBVoiceInfo.Checked = true;
        this.vreViewMITBVoiceInfo.CheckOnClick = true;
        this.vreViewMITBVoiceInfo.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBVoiceInfo.Name = "vreViewMITBVoiceInfo";
        this.vreViewMITBVoiceInfo.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBVoiceInfo.Click += new System.EventHandler(this.vreViewMITBVoiceInfo_Click);
        // 
        // vreViewMITBTemplate
        // 
        this.vreViewMITBTemplate.Checked = true;
        this.vreViewMITBTemplate.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBTemplate.Name = "vreViewMITBTemplate";
        this.vreViewMITBTemplate.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBTemplate.Click += new System.EventHandler(this.vreViewMITBTemplate_Click);
        // 
        // vreViewMITBDeviceButtons
        // 
        this.vreViewMITBDeviceButtons.Checked = true;
        this.vreViewMITBDeviceButtons.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBDeviceButtons.Name = "vreViewMITBDeviceButtons";
        this.vreViewMITBDeviceButtons.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBDeviceButtons.Click += new System.EventHandler(this.vreViewMITBDeviceButtons_Click);
        // 
        // vreViewMITBFont
        // 
        this.vreViewMITBFont.Checked = true;
        this.vreViewMITBFont.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMITBFont.Name = "vreViewMITBFont";
        this.vreViewMITBFont.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBFont.Click += new System.EventHandler(this.vreViewMITBFont_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(75, 6);
        // 
        // vreViewMITBCustomize
        // 
        this.vreViewMITBCustomize.Name = "vreViewMITBCustomize";
        this.vreViewMITBCustomize.Size = new System.Drawing.Size(78, 22);
        this.vreViewMITBCustomize.Click += new System.EventHandler(this.vreViewMITBCustomize_Click);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(75, 6);
        // 
        // vreViewMIStatusBar
        // 
        this.vreViewMIStatusBar.Checked = true;
        this.vreViewMIStatusBar.CheckOnClick = true;
        this.vreViewMIStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreViewMIStatusBar.Name = "vreViewMIStatusBar";
        this.vreViewMIStatusBar.Size = new System.Drawing.Size(78, 22);
        this.vreViewMIStatusBar.Click += new System.EventHandler(this.vreViewMIStatusBar_Click);
        // 
        // vreDictationMenu
        // 
        this.vreDictationMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreDictationMIRecord,
            this.vreDictationMIMicSleepWakeUp,
            this.vreDictationMIPlayStop,
            this.toolStripSeparator9,
            this.vreDictationMIHome,
            this.vreDictationMIRewind,
            this.vreDictationMIFastForward,
            this.vreDictationMIEnd,
            this.toolStripSeparator7,
            this.vreDictationMIVolume,
            this.vreDictationMIModes});
        this.vreDictationMenu.Name = "vreDictationMenu";
        this.vreDictationMenu.Size = new System.Drawing.Size(61, 20);
        this.vreDictationMenu.Text = "Dictation";
        // 
        // vreDictationMIRecord
        // 
        this.vreDictationMIRecord.Name = "vreDictationMIRecord";
        this.vreDictationMIRecord.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIRecord.Click += new System.EventHandler(this.vreDictationMIRecord_Click);
        // 
        // vreDictationMIMicSleepWakeUp
        // 
        this.vreDictationMIMicSleepWakeUp.Name = "vreDictationMIMicSleepWakeUp";
        this.vreDictationMIMicSleepWakeUp.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIMicSleepWakeUp.Click += new System.EventHandler(this.vreDictationMIMicSleepWakeUp_Click);
        // 
        // vreDictationMIPlayStop
        // 
        this.vreDictationMIPlayStop.Name = "vreDictationMIPlayStop";
        this.vreDictationMIPlayStop.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIPlayStop.Click += new System.EventHandler(this.vreDictationMIPlayStop_Click);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        this.toolStripSeparator9.Size = new System.Drawing.Size(75, 6);
        // 
        // vreDictationMIHome
        // 
        this.vreDictationMIHome.Name = "vreDictationMIHome";
        this.vreDictationMIHome.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIHome.Click += new System.EventHandler(this.vreDictationMIHome_Click);
        // 
        // vreDictationMIRewind
        // 
        this.vreDictationMIRewind.Name = "vreDictationMIRewind";
        this.vreDictationMIRewind.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIRewind.Click += new System.EventHandler(this.vreDictationMIRewind_Click);
        // 
        // vreDictationMIFastForward
        // 
        this.vreDictationMIFastForward.Name = "vreDictationMIFastForward";
        this.vreDictationMIFastForward.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIFastForward.Click += new System.EventHandler(this.vreDictationMIFastForward_Click);
        // 
        // vreDictationMIEnd
        // 
        this.vreDictationMIEnd.Name = "vreDictationMIEnd";
        this.vreDictationMIEnd.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIEnd.Click += new System.EventHandler(this.vreDictationMIEnd_Click);
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new System.Drawing.Size(75, 6);
        // 
        // vreDictationMIVolume
        // 
        this.vreDictationMIVolume.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreDictationMIVolUp,
            this.vreDictationMIVolDown});
        this.vreDictationMIVolume.Name = "vreDictationMIVolume";
        this.vreDictationMIVolume.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIVolume.DropDownClosed += new System.EventHandler(this.vreDictationMIVolume_DropDownClosed);
        this.vreDictationMIVolume.DropDownOpening += new System.EventHandler(this.vreDictationMIVolume_DropDownOpening);
        // 
        // vreDictationMIVolUp
        // 
        this.vreDictationMIVolUp.Name = "vreDictationMIVolUp";
        this.vreDictationMIVolUp.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIVolUp.Click += new System.EventHandler(this.vreDictationMIVolUp_Click);
        // 
        // vreDictationMIVolDown
        // 
        this.vreDictationMIVolDown.Name = "vreDictationMIVolDown";
        this.vreDictationMIVolDown.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIVolDown.Click += new System.EventHandler(this.vreDictationMIVolDown_Click);
        // 
        // vreDictationMIModes
        // 
        this.vreDictationMIModes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreDictationMIModeNormal,
            this.vreDictationMIModeDictation,
            this.vreDictationMIModeCommand,
            this.vreDictationMIModeNumbers,
            this.vreDictationMIModeSpell});
        this.vreDictationMIModes.Name = "vreDictationMIModes";
        this.vreDictationMIModes.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIModes.DropDownOpening += new System.EventHandler(this.vreDictationMIModes_DropDownOpening);
        // 
        // vreDictationMIModeNormal
        // 
        this.vreDictationMIModeNormal.CheckOnClick = true;
        this.vreDictationMIModeNormal.Name = "vreDictationMIModeNormal";
        this.vreDictationMIModeNormal.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIModeNormal.Click += new System.EventHandler(this.vreDictationMINormal_Click);
        // 
        // vreDictationMIModeDictation
        // 
        this.vreDictationMIModeDictation.CheckOnClick = true;
        this.vreDictationMIModeDictation.Name = "vreDictationMIModeDictation";
        this.vreDictationMIModeDictation.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIModeDictation.Click += new System.EventHandler(this.vreDictationMIDictation_Click);
        // 
        // vreDictationMIModeCommand
        // 
        this.vreDictationMIModeCommand.CheckOnClick = true;
        this.vreDictationMIModeCommand.Name = "vreDictationMIModeCommand";
        this.vreDictationMIModeCommand.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIModeCommand.Click += new System.EventHandler(this.vreDictationMICommand_Click);
        // 
        // vreDictationMIModeNumbers
        // 
        this.vreDictationMIModeNumbers.CheckOnClick = true;
        this.vreDictationMIModeNumbers.Name = "vreDictationMIModeNumbers";
        this.vreDictationMIModeNumbers.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIModeNumbers.Click += new System.EventHandler(this.vreDictationMINumbers_Click);
        // 
        // vreDictationMIModeSpell
        // 
        this.vreDictationMIModeSpell.CheckOnClick = true;
        this.vreDictationMIModeSpell.Name = "vreDictationMIModeSpell";
        this.vreDictationMIModeSpell.Size = new System.Drawing.Size(78, 22);
        this.vreDictationMIModeSpell.Click += new System.EventHandler(this.vreDictationMISpell_Click);
        // 
        // vreDNSCommandsMenu
        // 
        this.vreDNSCommandsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreDNSCommandsMICorrectionDialog,
            this.vreDNSCommandsMISpellDialog,
            this.vreDNSCommandsMITrainWord,
            this.vreDNSCommandsMIAddNewWord,
            this.vreDNSCommandsMIDragonAudioSetupWizard,
            this.toolStripSeparator14,
            this.vreDNSCommandsMICreateNewCommand});
        this.vreDNSCommandsMenu.Name = "vreDNSCommandsMenu";
        this.vreDNSCommandsMenu.Size = new System.Drawing.Size(109, 20);
        this.vreDNSCommandsMenu.Text = "Dragon Commands";
        // 
        // vreDNSCommandsMICorrectionDialog
        // 
        this.vreDNSCommandsMICorrectionDialog.Name = "vreDNSCommandsMICorrectionDialog";
        this.vreDNSCommandsMICorrectionDialog.Size = new System.Drawing.Size(192, 22);
        this.vreDNSCommandsMICorrectionDialog.Click += new System.EventHandler(this.vreDNSCommandsMICorrectionDialog_Click);
        // 
        // vreDNSCommandsMISpellDialog
        // 
        this.vreDNSCommandsMISpellDialog.Name = "vreDNSCommandsMISpellDialog";
        this.vreDNSCommandsMISpellDialog.Size = new System.Drawing.Size(192, 22);
        this.vreDNSCommandsMISpellDialog.Click += new System.EventHandler(this.vreDNSCommandsMISpellDialog_Click);
        // 
        // vreDNSCommandsMITrainWord
        // 
        this.vreDNSCommandsMITrainWord.Name = "vreDNSCommandsMITrainWord";
        this.vreDNSCommandsMITrainWord.Size = new System.Drawing.Size(192, 22);
        this.vreDNSCommandsMITrainWord.Click += new System.EventHandler(this.vreDNSCommandsMITrainWord_Click);
        // 
        // vreDNSCommandsMIAddNewWord
        // 
        this.vreDNSCommandsMIAddNewWord.Name = "vreDNSCommandsMIAddNewWord";
        this.vreDNSCommandsMIAddNewWord.Size = new System.Drawing.Size(192, 22);
        this.vreDNSCommandsMIAddNewWord.Click += new System.EventHandler(this.vreDNSCommandsMIAddNewWord_Click);
        // 
        // vreDNSCommandsMIDragonAudioSetupWizard
        // 
        this.vreDNSCommandsMIDragonAudioSetupWizard.Name = "vreDNSCommandsMIDragonAudioSetupWizard";
        this.vreDNSCommandsMIDragonAudioSetupWizard.Size = new System.Drawing.Size(192, 22);
        this.vreDNSCommandsMIDragonAudioSetupWizard.Click += new System.EventHandler(this.vreDNSCommandsMIDragonAudioSetupWizard_Click);
        // 
        // toolStripSeparator14
        // 
        this.toolStripSeparator14.Name = "toolStripSeparator14";
        this.toolStripSeparator14.Size = new System.Drawing.Size(189, 6);
        // 
        // vreDNSCommandsMICreateNewCommand
        // 
        this.vreDNSCommandsMICreateNewCommand.Name = "vreDNSCommandsMICreateNewCommand";
        this.vreDNSCommandsMICreateNewCommand.Size = new System.Drawing.Size(192, 22);
        this.vreDNSCommandsMICreateNewCommand.Text = "Create New Command";
        this.vreDNSCommandsMICreateNewCommand.Click += new System.EventHandler(this.vreDNSCommandsMICreateNewCommand_Click);
        // 
        // vreVoiceInfoMenu
        // 
        this.vreVoiceInfoMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreVoiceInfoMIChangePriority,
            this.toolStripSeparator8,
            this.vreVoiceInfoMIInformationWindow,
            this.vreVoiceInfoMIEditJobData});
        this.vreVoiceInfoMenu.Name = "vreVoiceInfoMenu";
        this.vreVoiceInfoMenu.Size = new System.Drawing.Size(103, 20);
        this.vreVoiceInfoMenu.Text = "Voice Information";
        // 
        // vreVoiceInfoMIChangePriority
        // 
        this.vreVoiceInfoMIChangePriority.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreVoiceInfoMICPHigh,
            this.vreVoiceInfoMICPNormal});
        this.vreVoiceInfoMIChangePriority.Name = "vreVoiceInfoMIChangePriority";
        this.vreVoiceInfoMIChangePriority.Size = new System.Drawing.Size(78, 22);
        // 
        // vreVoiceInfoMICPHigh
        // 
        this.vreVoiceInfoMICPHigh.Checked = true;
        this.vreVoiceInfoMICPHigh.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreVoiceInfoMICPHigh.Name = "vreVoiceInfoMICPHigh";
        this.vreVoiceInfoMICPHigh.Size = new System.Drawing.Size(78, 22);
        this.vreVoiceInfoMICPHigh.Click += new System.EventHandler(this.vreVoiceInfoMICPHigh_Click);
        // 
        // vreVoiceInfoMICPNormal
        // 
        this.vreVoiceInfoMICPNormal.Checked = true;
        this.vreVoiceInfoMICPNormal.CheckState = System.Windows.Forms.CheckState.Checked;
        this.vreVoiceInfoMICPNormal.Name = "vreVoiceInfoMICPNormal";
        this.vreVoiceInfoMICPNormal.Size = new System.Drawing.Size(78, 22);
        this.vreVoiceInfoMICPNormal.Click += new System.EventHandler(this.vreVoiceInfoMICPNormal_Click);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(75, 6);
        // 
        // vreVoiceInfoMIInformationWindow
        // 
        this.vreVoiceInfoMIInformationWindow.BackColor = System.Drawing.SystemColors.Control;
        this.vreVoiceInfoMIInformationWindow.Name = "vreVoiceInfoMIInformationWindow";
        this.vreVoiceInfoMIInformationWindow.Size = new System.Drawing.Size(78, 22);
        this.vreVoiceInfoMIInformationWindow.Click += new System.EventHandler(this.vreVoiceInfoMIInformationWindow_Click);
        // 
        // vreVoiceInfoMIEditJobData
        // 
        this.vreVoiceInfoMIEditJobData.Name = "vreVoiceInfoMIEditJobData";
        this.vreVoiceInfoMIEditJobData.Size = new System.Drawing.Size(78, 22);
        this.vreVoiceInfoMIEditJobData.Click += new System.EventHandler(this.vreVoiceInfoMIEditJobData_Click);
        // 
        // vreHelpMenu
        // 
        this.vreHelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreHelpMIContents});
        this.vreHelpMenu.Name = "vreHelpMenu";
        this.vreHelpMenu.Size = new System.Drawing.Size(40, 20);
        this.vreHelpMenu.Text = "Help";
        // 
        // vreHelpMIContents
        // 
        this.vreHelpMIContents.BackColor = System.Drawing.SystemColors.Control;
        this.vreHelpMIContents.Name = "vreHelpMIContents";
        this.vreHelpMIContents.Size = new System.Drawing.Size(78, 22);
        this.vreHelpMIContents.Click += new System.EventHandler(this.vreHelpMIContents_Click);
        // 
        // vreToolStripContainerMainWnd
        // 
        // 
        // vreToolStripContainerMainWnd.BottomToolStripPanel
        // 
        this.vreToolStripContainerMainWnd.BottomToolStripPanelVisible = false;
        // 
        // vreToolStripContainerMainWnd.ContentPanel
        // 
        this.vreToolStripContainerMainWnd.ContentPanel.Controls.Add(this.vrePanelEditor);
        this.vreToolStripContainerMainWnd.ContentPanel.Size = new System.Drawing.Size(804, 282);
        this.vreToolStripContainerMainWnd.Dock = System.Windows.Forms.DockStyle.Fill;
        // 
        // vreToolStripContainerMainWnd.LeftToolStripPanel
        // 
        this.vreToolStripContainerMainWnd.LeftToolStripPanelVisible = false;
        this.vreToolStripContainerMainWnd.Location = new System.Drawing.Point(0, 24);
        this.vreToolStripContainerMainWnd.Name = "vreToolStripContainerMainWnd";
        // 
        // vreToolStripContainerMainWnd.RightToolStripPanel
        // 
        this.vreToolStripContainerMainWnd.RightToolStripPanelVisible = false;
        this.vreToolStripContainerMainWnd.Size = new System.Drawing.Size(804, 432);
        this.vreToolStripContainerMainWnd.TabIndex = 2;
        this.vreToolStripContainerMainWnd.Text = "ToolStripContainerMainWnd";
        // 
        // vreToolStripContainerMainWnd.TopToolStripPanel
        // 
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreEditToolbar);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreDictationToolbar);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreFontToolbar);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreDNSCommandsToolbar);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreDeviceCommandsToolbar);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreTemplateToolbar);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreVoiceInfoToolbar);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreFileToolbar);
        // 
        // vrePanelEditor
        // 
        this.vrePanelEditor.BackColor = System.Drawing.Color.White;
        this.vrePanelEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.vrePanelEditor.Controls.Add(this._orichTextBoxVREditor);
        this.vrePanelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
        this.vrePanelEditor.Location = new System.Drawing.Point(0, 0);
        this.vrePanelEditor.Name = "vrePanelEditor";
        this.vrePanelEditor.Padding = new System.Windows.Forms.Padding(4);
        this.vrePanelEditor.Size = new System.Drawing.Size(804, 282);
        this.vrePanelEditor.TabIndex = 0;
        // 
        // _orichTextBoxVREditor
        // 
        this._orichTextBoxVREditor.AcceptsTab = true; // Need it for dictation of 'tab'
        this._orichTextBoxVREditor.BackColor = System.Drawing.Color.White;
        this._orichTextBoxVREditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this._orichTextBoxVREditor.DetectUrls = false; // Some cpu time is saved if detecting URLs is turned off.
        this._orichTextBoxVREditor.Dock = System.Windows.Forms.DockStyle.Fill;		
        this._orichTextBoxVREditor.EnableAutoDragDrop = true; // Add dragdrop feature for moving text
        this._orichTextBoxVREditor.HideSelection = false;
        this._orichTextBoxVREditor.Location = new System.Drawing.Point(4, 4);
        this._orichTextBoxVREditor.Name = "_orichTextBoxVREditor";
        this._orichTextBoxVREditor.Size = new System.Drawing.Size(794, 272);
        this._orichTextBoxVREditor.TabIndex = 0;
        this._orichTextBoxVREditor.Text = "";
        this._orichTextBoxVREditor.SelectionChanged += new System.EventHandler(this.VREditor_SelectionChanged);
        this._orichTextBoxVREditor.TextChanged += new System.EventHandler(this.VREditor_TextChanged);
        // 
        // vreEditToolbar
        // 
        this.vreEditToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreEditToolbar.ClickThrough = true;
        this.vreEditToolbar.ContextMenuStrip = this.vreContextMenuEdit;
        this.vreEditToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreEditToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreEditTBBtnUndo,
            this.vreEditTBBtnRedo,
            this.vreEditTBBtnCut,
            this.vreEditTBBtnCopy,
            this.vreEditTBBtnPaste,
            this.vreEditTBBtnPreviousWord,
            this.vreEditTBBtnNextWord,
            this.vreEditTBBtnMoveCursorBackward,
            this.vreEditTBBtnMoveCursorForward,
            this.vreEditTBBtnCapitalizeWord,
            this.vreEditTBBtnCompoundWords});
        this.vreEditToolbar.Location = new System.Drawing.Point(3, 0);
        this.vreEditToolbar.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
        this.vreEditToolbar.Name = "vreEditToolbar";
        this.vreEditToolbar.Padding = new System.Windows.Forms.Padding(0);
        this.vreEditToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreEditToolbar.Size = new System.Drawing.Size(262, 25);
        this.vreEditToolbar.TabIndex = 10;
        this.vreEditToolbar.Text = "Edit";
        // 
        // vreContextMenuEdit
        // 
        this.vreContextMenuEdit.Name = "contextMenuStrip1";
        this.vreContextMenuEdit.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreContextMenuEdit.ShowCheckMargin = true;
        this.vreContextMenuEdit.Size = new System.Drawing.Size(83, 4);
        // 
        // vreEditTBBtnUndo
        // 
        this.vreEditTBBtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnUndo.Enabled = false;
        this.vreEditTBBtnUndo.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnUndo.Image")));
        this.vreEditTBBtnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnUndo.Name = "vreEditTBBtnUndo";
        this.vreEditTBBtnUndo.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnUndo.Click += new System.EventHandler(this.vreEditTBBtnUndo_Click);
        // 
        // vreEditTBBtnRedo
        // 
        this.vreEditTBBtnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnRedo.Enabled = false;
        this.vreEditTBBtnRedo.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnRedo.Image")));
        this.vreEditTBBtnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnRedo.Name = "vreEditTBBtnRedo";
        this.vreEditTBBtnRedo.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnRedo.Click += new System.EventHandler(this.vreEditTBBtnRedo_Click);
        // 
        // vreEditTBBtnCut
        // 
        this.vreEditTBBtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnCut.Enabled = false;
        this.vreEditTBBtnCut.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnCut.Image")));
        this.vreEditTBBtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnCut.Name = "vreEditTBBtnCut";
        this.vreEditTBBtnCut.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnCut.Click += new System.EventHandler(this.vreEditTBBtnCut_Click);
        // 
        // vreEditTBBtnCopy
        // 
        this.vreEditTBBtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnCopy.Enabled = false;
        this.vreEditTBBtnCopy.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnCopy.Image")));
        this.vreEditTBBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnCopy.Name = "vreEditTBBtnCopy";
        this.vreEditTBBtnCopy.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnCopy.Click += new System.EventHandler(this.vreEditTBBtnCopy_Click);
        // 
        // vreEditTBBtnPaste
        // 
        this.vreEditTBBtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnPaste.Enabled = false;
        this.vreEditTBBtnPaste.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnPaste.Image")));
        this.vreEditTBBtnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnPaste.Name = "vreEditTBBtnPaste";
        this.vreEditTBBtnPaste.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnPaste.Click += new System.EventHandler(this.vreEditTBBtnPaste_Click);
        // 
        // vreEditTBBtnPreviousWord
        this.vreEditTBBtnPreviousWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnPreviousWord.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnPreviousWord.Image")));
        this.vreEditTBBtnPreviousWord.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnPreviousWord.Name = "vreEditTBBtnPreviousWord";
        this.vreEditTBBtnPreviousWord.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnPreviousWord.Click += new System.EventHandler(this.vreEditTBBtnPreviousWord_Click);
        // 
        // vreEditTBBtnNextWord
        // 
        this.vreEditTBBtnNextWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnNextWord.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnNextWord.Image")));
        this.vreEditTBBtnNextWord.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnNextWord.Name = "vreEditTBBtnNextWord";
        this.vreEditTBBtnNextWord.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnNextWord.Click += new System.EventHandler(this.vreEditTBBtnNextWord_Click);
        // 
        // vreEditTBBtnMoveCursorBackward
        // 
        this.vreEditTBBtnMoveCursorBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnMoveCursorBackward.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnMoveCursorBackward.Image")));
        this.vreEditTBBtnMoveCursorBackward.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnMoveCursorBackward.Name = "vreEditTBBtnMoveCursorBackward";
        this.vreEditTBBtnMoveCursorBackward.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnMoveCursorBackward.Click += new System.EventHandler(this.vreEditTBBtnMoveCursorBackward_Click);
        // 
        // vreEditTBBtnMoveCursorForward
        // 
        this.vreEditTBBtnMoveCursorForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnMoveCursorForward.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnMoveCursorForward.Image")));
        this.vreEditTBBtnMoveCursorForward.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnMoveCursorForward.Name = "vreEditTBBtnMoveCursorForward";
        this.vreEditTBBtnMoveCursorForward.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnMoveCursorForward.Click += new System.EventHandler(this.vreEditTBBtnMoveCursorForward_Click);
        // 
        // vreEditTBBtnCapitalizeWord
        // 
        this.vreEditTBBtnCapitalizeWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnCapitalizeWord.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnCapitalizeWord.Image")));
        this.vreEditTBBtnCapitalizeWord.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnCapitalizeWord.Name = "vreEditTBBtnCapitalizeWord";
        this.vreEditTBBtnCapitalizeWord.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnCapitalizeWord.Click += new System.EventHandler(this.vreEditTBBtnCapitalizeWord_Click);
        // 
        // vreEditTBBtnCompoundWords
        // 
        this.vreEditTBBtnCompoundWords.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreEditTBBtnCompoundWords.Image = ((System.Drawing.Image)(resources.GetObject("vreEditTBBtnCompoundWords.Image")));
        this.vreEditTBBtnCompoundWords.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreEditTBBtnCompoundWords.Name = "vreEditTBBtnCompoundWords";
        this.vreEditTBBtnCompoundWords.Size = new System.Drawing.Size(23, 22);
        this.vreEditTBBtnCompoundWords.Click += new System.EventHandler(this.vreEditTBBtnCompoundWords_Click);
        // 
        // vreDictationToolbar
        // 
        this.vreDictationToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreDictationToolbar.ClickThrough = true;
        this.vreDictationToolbar.ContextMenuStrip = this.vreContextMenuDictation;
        this.vreDictationToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreDictationToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreDictationTBBtnRecord,
            this.vreDictationTBBtnPlayStop,
            this.vreDictationTBBtnHome,
            this.vreDictationTBBtnRewind,
            this.vreDictationTBBtnFastForward,
            this.vreDictationTBBtnEnd,
            this.toolStripSeparator6,
            this.vreDictationTBBtnVolume,
            this.toolStripSeparator12,
            this.vreDictationTBBtnModes});
        this.vreDictationToolbar.Location = new System.Drawing.Point(3, 25);
        this.vreDictationToolbar.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
        this.vreDictationToolbar.Name = "vreDictationToolbar";
        this.vreDictationToolbar.Padding = new System.Windows.Forms.Padding(0);
        this.vreDictationToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreDictationToolbar.Size = new System.Drawing.Size(211, 25);
        this.vreDictationToolbar.TabIndex = 8;
        this.vreDictationToolbar.Text = "Dictation";
        // 
        // vreContextMenuDictation
        // 
        this.vreContextMenuDictation.Name = "contextMenuStrip1";
        this.vreContextMenuDictation.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreContextMenuDictation.ShowCheckMargin = true;
        this.vreContextMenuDictation.Size = new System.Drawing.Size(83, 4);
        // 
        // vreDictationTBBtnRecord
        // 
        this.vreDictationTBBtnRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnRecord.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnRecord.Image")));
        this.vreDictationTBBtnRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnRecord.Name = "vreDictationTBBtnRecord";
        this.vreDictationTBBtnRecord.Size = new System.Drawing.Size(23, 22);
        this.vreDictationTBBtnRecord.Click += new System.EventHandler(this.vreDictationTBBtnRecord_Click);
        // 
        // vreDictationTBBtnPlayStop
        // 
        this.vreDictationTBBtnPlayStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnPlayStop.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnPlayStop.Image")));
        this.vreDictationTBBtnPlayStop.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnPlayStop.Name = "vreDictationTBBtnPlayStop";
        this.vreDictationTBBtnPlayStop.Size = new System.Drawing.Size(23, 22);
        this.vreDictationTBBtnPlayStop.Click += new System.EventHandler(this.vreDictationTBBtnPlayStop_Click);
        // 
        // vreDictationTBBtnHome
        // 
        this.vreDictationTBBtnHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnHome.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnHome.Image")));
        this.vreDictationTBBtnHome.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnHome.Name = "vreDictationTBBtnHome";
        this.vreDictationTBBtnHome.Size = new System.Drawing.Size(23, 22);
        this.vreDictationTBBtnHome.Click += new System.EventHandler(this.vreDictationTBBtnHome_Click);
        // 
        // vreDictationTBBtnRewind
        // 
        this.vreDictationTBBtnRewind.CheckOnClick = true;
        this.vreDictationTBBtnRewind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnRewind.DoubleClickEnabled = true;
        this.vreDictationTBBtnRewind.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnRewind.Image")));
        this.vreDictationTBBtnRewind.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnRewind.Name = "vreDictationTBBtnRewind";
        this.vreDictationTBBtnRewind.Size = new System.Drawing.Size(23, 22);
        this.vreDictationTBBtnRewind.Click += new System.EventHandler(this.vreDictationTBBtnRewind_Click);
        this.vreDictationTBBtnRewind.DoubleClick += new System.EventHandler(this.vreDictationTBBtnRewind_DoubleClick);
        // 
        // vreDictationTBBtnFastForward
        // 
        this.vreDictationTBBtnFastForward.CheckOnClick = true;
        this.vreDictationTBBtnFastForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnFastForward.DoubleClickEnabled = true;
        this.vreDictationTBBtnFastForward.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnFastForward.Image")));
        this.vreDictationTBBtnFastForward.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnFastForward.Name = "vreDictationTBBtnFastForward";
        this.vreDictationTBBtnFastForward.Size = new System.Drawing.Size(23, 22);
        this.vreDictationTBBtnFastForward.Click += new System.EventHandler(this.vreDictationTBBtnFastForward_Click);
        this.vreDictationTBBtnFastForward.DoubleClick += new System.EventHandler(this.vreDictationTBBtnFastForward_DoubleClick);
        // 
        // vreDictationTBBtnEnd
        // 
        this.vreDictationTBBtnEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnEnd.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnEnd.Image")));
        this.vreDictationTBBtnEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnEnd.Name = "vreDictationTBBtnEnd";
        this.vreDictationTBBtnEnd.Size = new System.Drawing.Size(23, 22);
        this.vreDictationTBBtnEnd.Click += new System.EventHandler(this.vreDictationTBBtnEnd_Click);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
        // 
        // vreDictationTBBtnVolume
        // 
        this.vreDictationTBBtnVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnVolume.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnVolume.Image")));
        this.vreDictationTBBtnVolume.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnVolume.Name = "vreDictationTBBtnVolume";
        this.vreDictationTBBtnVolume.Size = new System.Drawing.Size(23, 22);
        this.vreDictationTBBtnVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vreDictationTBBtnVolume_MouseDown);
        // 
        // toolStripSeparator12
        // 
        this.toolStripSeparator12.Name = "toolStripSeparator12";
        this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
        // 
        // vreDictationTBBtnModes
        // 
        this.vreDictationTBBtnModes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDictationTBBtnModes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreTBModesMIModeNormal,
            this.vreTBModesMIModeDictation,
            this.vreTBModesMIModeCommand,
            this.vreTBModesMIModeNumbers,
            this.vreTBModesMIModeSpell});
        this.vreDictationTBBtnModes.Image = ((System.Drawing.Image)(resources.GetObject("vreDictationTBBtnModes.Image")));
        this.vreDictationTBBtnModes.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDictationTBBtnModes.Name = "vreDictationTBBtnModes";
        this.vreDictationTBBtnModes.Size = new System.Drawing.Size(29, 22);
        this.vreDictationTBBtnModes.DropDownOpening += new System.EventHandler(this.vreDictationTBBtnModes_DropDownOpening);
        // 
        // vreTBModesMIModeNormal
        // 
        this.vreTBModesMIModeNormal.CheckOnClick = true;
        this.vreTBModesMIModeNormal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.vreTBModesMIModeNormal.Name = "vreTBModesMIModeNormal";
        this.vreTBModesMIModeNormal.Size = new System.Drawing.Size(78, 22);
        this.vreTBModesMIModeNormal.Click += new System.EventHandler(this.vreTBModesMIModeNormal_Click);
        // 
        // vreTBModesMIModeDictation
        // 
        this.vreTBModesMIModeDictation.CheckOnClick = true;
        this.vreTBModesMIModeDictation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.vreTBModesMIModeDictation.Name = "vreTBModesMIModeDictation";
        this.vreTBModesMIModeDictation.Size = new System.Drawing.Size(78, 22);
        this.vreTBModesMIModeDictation.Click += new System.EventHandler(this.vreTBModesMIModeDictation_Click);
        // 
        // vreTBModesMIModeCommand
        // 
        this.vreTBModesMIModeCommand.CheckOnClick = true;
        this.vreTBModesMIModeCommand.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.vreTBModesMIModeCommand.Name = "vreTBModesMIModeCommand";
        this.vreTBModesMIModeCommand.Size = new System.Drawing.Size(78, 22);
        this.vreTBModesMIModeCommand.Click += new System.EventHandler(this.vreTBModesMIModeCommand_Click);
        // 
        // vreTBModesMIModeNumbers
        // 
        this.vreTBModesMIModeNumbers.CheckOnClick = true;
        this.vreTBModesMIModeNumbers.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.vreTBModesMIModeNumbers.Name = "vreTBModesMIModeNumbers";
        this.vreTBModesMIModeNumbers.Size = new System.Drawing.Size(78, 22);
        this.vreTBModesMIModeNumbers.Click += new System.EventHandler(this.vreTBModesMIModeNumbers_Click);
        // 
        // vreTBModesMIModeSpell
        // 
        this.vreTBModesMIModeSpell.CheckOnClick = true;
        this.vreTBModesMIModeSpell.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.vreTBModesMIModeSpell.Name = "vreTBModesMIModeSpell";
        this.vreTBModesMIModeSpell.Size = new System.Drawing.Size(78, 22);
        this.vreTBModesMIModeSpell.Click += new System.EventHandler(this.vreTBModesMIModeSpell_Click);
        // 
        // vreFontToolbar
        // 
        this.vreFontToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreFontToolbar.ClickThrough = true;
        this.vreFontToolbar.ContextMenuStrip = this.vreContextMenuFont;
        this.vreFontToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreFontToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreFontTBCmbFontName,
            this.vreFontTBCmbFontSize,
            this.vreFontTBBtnBold,
            this.vreFontTBBtnItalic,
            this.vreFontTBBtnUnderline,
            this.vreFontTBBtnAlignLeft,
            this.vreFontTBBtnAlignCenter,
            this.vreFontTBBtnAlignRight,
            this.vreFontTBBtnBullet,
            this.vreFontTBBtnColor});
        this.vreFontToolbar.Location = new System.Drawing.Point(3, 50);
        this.vreFontToolbar.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
        this.vreFontToolbar.Name = "vreFontToolbar";
        this.vreFontToolbar.Padding = new System.Windows.Forms.Padding(0);
        this.vreFontToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreFontToolbar.Size = new System.Drawing.Size(393, 25);
        this.vreFontToolbar.TabIndex = 9;
        this.vreFontToolbar.Text = "Font";
        // 
        // vreContextMenuFont
        // 
        this.vreContextMenuFont.Name = "vreContextMenuFont";
        this.vreContextMenuFont.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreContextMenuFont.ShowCheckMargin = true;
        this.vreContextMenuFont.Size = new System.Drawing.Size(83, 4);
        // 
        // vreFontTBCmbFontName
        // 
        this.vreFontTBCmbFontName.AutoToolTip = true;
        this.vreFontTBCmbFontName.DropDownWidth = 180;
        this.vreFontTBCmbFontName.MaxDropDownItems = 30;
        this.vreFontTBCmbFontName.Name = "vreFontTBCmbFontName";
        this.vreFontTBCmbFontName.Size = new System.Drawing.Size(121, 25);
        this.vreFontTBCmbFontName.DropDownClosed += new System.EventHandler(this.vreFontTBCmbFontName_DropDownClosed);
        this.vreFontTBCmbFontName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vreFontTBCmbFontName_KeyPress);
        // 
        // vreFontTBCmbFontSize
        // 
        this.vreFontTBCmbFontSize.AutoToolTip = true;
        this.vreFontTBCmbFontSize.DropDownWidth = 25;
        this.vreFontTBCmbFontSize.Items.AddRange(new object[] {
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
        this.vreFontTBCmbFontSize.MaxDropDownItems = 30;
        this.vreFontTBCmbFontSize.Name = "vreFontTBCmbFontSize";
        this.vreFontTBCmbFontSize.Size = new System.Drawing.Size(75, 25);
        this.vreFontTBCmbFontSize.DropDownClosed += new System.EventHandler(this.vreFontTBCmbFontSize_DropDownClosed);
        this.vreFontTBCmbFontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vreFontTBCmbFontSize_KeyPress);
        // 
        // vreFontTBBtnBold
        // 
        this.vreFontTBBtnBold.CheckOnClick = true;
        this.vreFontTBBtnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnBold.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnBold.Image")));
        this.vreFontTBBtnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnBold.Name = "vreFontTBBtnBold";
        this.vreFontTBBtnBold.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnBold.Click += new System.EventHandler(this.vreFontTBBtnBold_Click);
        // 
        // vreFontTBBtnItalic
        // 
        this.vreFontTBBtnItalic.CheckOnClick = true;
        this.vreFontTBBtnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnItalic.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnItalic.Image")));
        this.vreFontTBBtnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnItalic.Name = "vreFontTBBtnItalic";
        this.vreFontTBBtnItalic.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnItalic.Click += new System.EventHandler(this.vreFontTBBtnItalic_Click);
        // 
        // vreFontTBBtnUnderline
        // 
        this.vreFontTBBtnUnderline.CheckOnClick = true;
        this.vreFontTBBtnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnUnderline.Image")));
        this.vreFontTBBtnUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnUnderline.Name = "vreFontTBBtnUnderline";
        this.vreFontTBBtnUnderline.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnUnderline.Click += new System.EventHandler(this.vreFontTBBtnUnderline_Click);
        // 
        // vreFontTBBtnAlignLeft
        // 
        this.vreFontTBBtnAlignLeft.CheckOnClick = true;
        this.vreFontTBBtnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnAlignLeft.Image")));
        this.vreFontTBBtnAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnAlignLeft.Name = "vreFontTBBtnAlignLeft";
        this.vreFontTBBtnAlignLeft.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnAlignLeft.Click += new System.EventHandler(this.vreFontTBBtnAlignLeft_Click);
        // 
        // vreFontTBBtnAlignCenter
        // 
        this.vreFontTBBtnAlignCenter.CheckOnClick = true;
        this.vreFontTBBtnAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnAlignCenter.Image")));
        this.vreFontTBBtnAlignCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnAlignCenter.Name = "vreFontTBBtnAlignCenter";
        this.vreFontTBBtnAlignCenter.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnAlignCenter.Click += new System.EventHandler(this.vreFontTBBtnAlignCenter_Click);
        // 
        // vreFontTBBtnAlignRight
        // 
        this.vreFontTBBtnAlignRight.CheckOnClick = true;
        this.vreFontTBBtnAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnAlignRight.Image")));
        this.vreFontTBBtnAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnAlignRight.Name = "vreFontTBBtnAlignRight";
        this.vreFontTBBtnAlignRight.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnAlignRight.Click += new System.EventHandler(this.vreFontTBBtnAlignRight_Click);
        // 
        // vreFontTBBtnBullet
        // 
        this.vreFontTBBtnBullet.CheckOnClick = true;
        this.vreFontTBBtnBullet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnBullet.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnBullet.Image")));
        this.vreFontTBBtnBullet.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnBullet.Name = "vreFontTBBtnBullet";
        this.vreFontTBBtnBullet.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnBullet.Click += new System.EventHandler(this.vreFontTBBtnBullet_Click);
        // 
        // vreFontTBBtnColor
        // 
        this.vreFontTBBtnColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFontTBBtnColor.Image = ((System.Drawing.Image)(resources.GetObject("vreFontTBBtnColor.Image")));
        this.vreFontTBBtnColor.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFontTBBtnColor.Name = "vreFontTBBtnColor";
        this.vreFontTBBtnColor.Size = new System.Drawing.Size(23, 22);
        this.vreFontTBBtnColor.Click += new System.EventHandler(this.vreFontTBBtnColor_Click);
        // 
        // vreDNSCommandsToolbar
        // 
        this.vreDNSCommandsToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreDNSCommandsToolbar.ClickThrough = true;
        this.vreDNSCommandsToolbar.ContextMenuStrip = this.vreContextMenuDNSCommands;
        this.vreDNSCommandsToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreDNSCommandsToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreDNSCommandsTBBtnCorrectionDialog,
            this.vreDNSCommandsTBBtnSpellDialog,
            this.vreDNSCommandsTBBtnTrainWord,
            this.vreDNSCommandsTBBtnAddNewWord,
            this.vreDNSCommandsTBBtnDragonAudioSetupWizard,
            this.toolStripSeparator16,
            this.vreDNSCommandsTBBtnCreateNewCommand});
        this.vreDNSCommandsToolbar.Location = new System.Drawing.Point(3, 75);
        this.vreDNSCommandsToolbar.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
        this.vreDNSCommandsToolbar.Name = "vreDNSCommandsToolbar";
        this.vreDNSCommandsToolbar.Padding = new System.Windows.Forms.Padding(0);
        this.vreDNSCommandsToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreDNSCommandsToolbar.Size = new System.Drawing.Size(153, 25);
        this.vreDNSCommandsToolbar.TabIndex = 6;
        this.vreDNSCommandsToolbar.Text = "Dragon Commands";
        // 
        // vreContextMenuDNSCommands
        // 
        this.vreContextMenuDNSCommands.Name = "contextMenuStrip1";
        this.vreContextMenuDNSCommands.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreContextMenuDNSCommands.ShowCheckMargin = true;
        this.vreContextMenuDNSCommands.Size = new System.Drawing.Size(83, 4);
        // 
        // vreDNSCommandsTBBtnCorrectionDialog
        // 
        this.vreDNSCommandsTBBtnCorrectionDialog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDNSCommandsTBBtnCorrectionDialog.Image = ((System.Drawing.Image)(resources.GetObject("vreDNSCommandsTBBtnCorrectionDialog.Image")));
        this.vreDNSCommandsTBBtnCorrectionDialog.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDNSCommandsTBBtnCorrectionDialog.Name = "vreDNSCommandsTBBtnCorrectionDialog";
        this.vreDNSCommandsTBBtnCorrectionDialog.Size = new System.Drawing.Size(23, 22);
        this.vreDNSCommandsTBBtnCorrectionDialog.Click += new System.EventHandler(this.vreDNSCommandsTBBtnCorrectionDialog_Click);
        // 
        // vreDNSCommandsTBBtnSpellDialog
        // 
        this.vreDNSCommandsTBBtnSpellDialog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDNSCommandsTBBtnSpellDialog.Image = ((System.Drawing.Image)(resources.GetObject("vreDNSCommandsTBBtnSpellDialog.Image")));
        this.vreDNSCommandsTBBtnSpellDialog.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDNSCommandsTBBtnSpellDialog.Name = "vreDNSCommandsTBBtnSpellDialog";
        this.vreDNSCommandsTBBtnSpellDialog.Size = new System.Drawing.Size(23, 22);
        this.vreDNSCommandsTBBtnSpellDialog.Click += new System.EventHandler(this.vreDNSCommandsTBBtnSpellDialog_Click);
        // 
        // vreDNSCommandsTBBtnTrainWord
        // 
        this.vreDNSCommandsTBBtnTrainWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDNSCommandsTBBtnTrainWord.Image = ((System.Drawing.Image)(resources.GetObject("vreDNSCommandsTBBtnTrainWord.Image")));
        this.vreDNSCommandsTBBtnTrainWord.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDNSCommandsTBBtnTrainWord.Name = "vreDNSCommandsTBBtnTrainWord";
        this.vreDNSCommandsTBBtnTrainWord.Size = new System.Drawing.Size(23, 22);
        this.vreDNSCommandsTBBtnTrainWord.Click += new System.EventHandler(this.vreDNSCommandsTBBtnTrainWord_Click);
        // 
        // vreDNSCommandsTBBtnAddNewWord
        // 
        this.vreDNSCommandsTBBtnAddNewWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDNSCommandsTBBtnAddNewWord.Image = ((System.Drawing.Image)(resources.GetObject("vreDNSCommandsTBBtnAddNewWord.Image")));
        this.vreDNSCommandsTBBtnAddNewWord.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDNSCommandsTBBtnAddNewWord.Name = "vreDNSCommandsTBBtnAddNewWord";
        this.vreDNSCommandsTBBtnAddNewWord.Size = new System.Drawing.Size(23, 22);
        this.vreDNSCommandsTBBtnAddNewWord.Click += new System.EventHandler(this.vreDNSCommandsTBBtnAddNewWord_Click);
        // 
        // vreDNSCommandsTBBtnDragonAudioSetupWizard
        // 
        this.vreDNSCommandsTBBtnDragonAudioSetupWizard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Image = ((System.Drawing.Image)(resources.GetObject("vreDNSCommandsTBBtnDragonAudioSetupWizard.Image")));
        this.vreDNSCommandsTBBtnDragonAudioSetupWizard.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Name = "vreDNSCommandsTBBtnDragonAudioSetupWizard";
        this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Size = new System.Drawing.Size(23, 22);
        this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Click += new System.EventHandler(this.vreDNSCommandsTBBtnDragonAudioSetupWizard_Click);
        // 
        // toolStripSeparator16
        // 
        this.toolStripSeparator16.Name = "toolStripSeparator16";
        this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
        // 
        // vreDNSCommandsTBBtnCreateNewCommand
        // 
        this.vreDNSCommandsTBBtnCreateNewCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreDNSCommandsTBBtnCreateNewCommand.Image = ((System.Drawing.Image)(resources.GetObject("vreDNSCommandsTBBtnCreateNewCommand.Image")));
        this.vreDNSCommandsTBBtnCreateNewCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreDNSCommandsTBBtnCreateNewCommand.Name = "vreDNSCommandsTBBtnCreateNewCommand";
        this.vreDNSCommandsTBBtnCreateNewCommand.Size = new System.Drawing.Size(23, 22);
        this.vreDNSCommandsTBBtnCreateNewCommand.Text = "toolStripButton1";
        this.vreDNSCommandsTBBtnCreateNewCommand.Click += new System.EventHandler(this.vreDNSCommandsTBBtnCreateNewCommand_Click);
        // 
        // vreDeviceCommandsToolbar
        // 
        this.vreDeviceCommandsToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreDeviceCommandsToolbar.ClickThrough = true;
        this.vreDeviceCommandsToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreDeviceCommandsToolbar.Location = new System.Drawing.Point(205, 100);
        this.vreDeviceCommandsToolbar.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
        this.vreDeviceCommandsToolbar.Name = "vreDeviceCommandsToolbar";
        this.vreDeviceCommandsToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreDeviceCommandsToolbar.Size = new System.Drawing.Size(109, 25);
        this.vreDeviceCommandsToolbar.TabIndex = 12;
        this.vreDeviceCommandsToolbar.Text = "Device Commands";
        // 
        // vreTemplateToolbar
        // 
        this.vreTemplateToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreTemplateToolbar.ClickThrough = true;
        this.vreTemplateToolbar.ContextMenuStrip = this.vreContextMenuTemplate;
        this.vreTemplateToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreTemplateToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreTemplateTBCmbTemplates,
            this.vreTemplateTBBtnPreviousField,
            this.vreTemplateTBBtnNextField,
            this.vreTemplateTBBtnClearFieldDelimiters});
        this.vreTemplateToolbar.Location = new System.Drawing.Point(3, 100);
        this.vreTemplateToolbar.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
        this.vreTemplateToolbar.Name = "vreTemplateToolbar";
        this.vreTemplateToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreTemplateToolbar.Size = new System.Drawing.Size(202, 25);
        this.vreTemplateToolbar.TabIndex = 11;
        this.vreTemplateToolbar.Text = "Template";
        // 
        // vreContextMenuTemplate
        // 
        this.vreContextMenuTemplate.Name = "vreContextMenuTemplate";
        this.vreContextMenuTemplate.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreContextMenuTemplate.ShowCheckMargin = true;
        this.vreContextMenuTemplate.Size = new System.Drawing.Size(83, 4);
        // 
        // vreTemplateTBCmbTemplates
        // 
        this.vreTemplateTBCmbTemplates.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
        this.vreTemplateTBCmbTemplates.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.vreTemplateTBCmbTemplates.AutoSize = false;
        this.vreTemplateTBCmbTemplates.AutoToolTip = true;
        this.vreTemplateTBCmbTemplates.DropDownWidth = 100;
        this.vreTemplateTBCmbTemplates.IntegralHeight = false;
        this.vreTemplateTBCmbTemplates.MaxDropDownItems = 10;
        this.vreTemplateTBCmbTemplates.Name = "vreTemplateTBCmbTemplates";
        this.vreTemplateTBCmbTemplates.Size = new System.Drawing.Size(121, 21);
        this.vreTemplateTBCmbTemplates.Enter += new System.EventHandler(this.vreTemplateTBCmbTemplates_Enter);
        this.vreTemplateTBCmbTemplates.Leave += new System.EventHandler(this.vreTemplateTBCmbTemplates_Leave);
        // 
        // vreTemplateTBBtnPreviousField
        // 
        this.vreTemplateTBBtnPreviousField.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreTemplateTBBtnPreviousField.Image = ((System.Drawing.Image)(resources.GetObject("vreTemplateTBBtnPreviousField.Image")));
        this.vreTemplateTBBtnPreviousField.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreTemplateTBBtnPreviousField.Name = "vreTemplateTBBtnPreviousField";
        this.vreTemplateTBBtnPreviousField.Size = new System.Drawing.Size(23, 22);
        this.vreTemplateTBBtnPreviousField.Click += new System.EventHandler(this.vreTemplateTBBtnPreviousField_Click);
        // 
        // vreTemplateTBBtnNextField
        // 
        this.vreTemplateTBBtnNextField.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreTemplateTBBtnNextField.Image = ((System.Drawing.Image)(resources.GetObject("vreTemplateTBBtnNextField.Image")));
        this.vreTemplateTBBtnNextField.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreTemplateTBBtnNextField.Name = "vreTemplateTBBtnNextField";
        this.vreTemplateTBBtnNextField.Size = new System.Drawing.Size(23, 22);
        this.vreTemplateTBBtnNextField.Click += new System.EventHandler(this.vreTemplateTBBtnNextField_Click);
        // 
        // vreTemplateTBBtnClearFieldDelimiters
        // 
        this.vreTemplateTBBtnClearFieldDelimiters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreTemplateTBBtnClearFieldDelimiters.Image = ((System.Drawing.Image)(resources.GetObject("vreTemplateTBBtnClearFieldDelimiters.Image")));
        this.vreTemplateTBBtnClearFieldDelimiters.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreTemplateTBBtnClearFieldDelimiters.Name = "vreTemplateTBBtnClearFieldDelimiters";
        this.vreTemplateTBBtnClearFieldDelimiters.Size = new System.Drawing.Size(23, 22);
        this.vreTemplateTBBtnClearFieldDelimiters.Click += new System.EventHandler(this.vreTemplateTBBtnClearFieldDelimiters_Click);
        // 
        // vreVoiceInfoToolbar
        // 
        this.vreVoiceInfoToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreVoiceInfoToolbar.ClickThrough = true;
        this.vreVoiceInfoToolbar.ContextMenuStrip = this.vreContextMenuVoiceInfo;
        this.vreVoiceInfoToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreVoiceInfoToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreVoiceInfoTBBtnChangePriority,
            this.vreVoiceInfoTBBtnInformationWindow,
            this.vreVoiceInfoTBBtnEditJobData});
        this.vreVoiceInfoToolbar.Location = new System.Drawing.Point(3, 125);
        this.vreVoiceInfoToolbar.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
        this.vreVoiceInfoToolbar.Name = "vreVoiceInfoToolbar";
        this.vreVoiceInfoToolbar.Padding = new System.Windows.Forms.Padding(0);
        this.vreVoiceInfoToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreVoiceInfoToolbar.Size = new System.Drawing.Size(78, 25);
        this.vreVoiceInfoToolbar.TabIndex = 7;
        this.vreVoiceInfoToolbar.Text = "Voice Information";
        // 
        // vreContextMenuVoiceInfo
        // 
        this.vreContextMenuVoiceInfo.Name = "contextMenuStrip1";
        this.vreContextMenuVoiceInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreContextMenuVoiceInfo.ShowCheckMargin = true;
        this.vreContextMenuVoiceInfo.Size = new System.Drawing.Size(83, 4);
        // 
        // vreVoiceInfoTBBtnChangePriority
        // 
        this.vreVoiceInfoTBBtnChangePriority.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreVoiceInfoTBBtnChangePriority.Image = ((System.Drawing.Image)(resources.GetObject("vreVoiceInfoTBBtnChangePriority.Image")));
        this.vreVoiceInfoTBBtnChangePriority.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreVoiceInfoTBBtnChangePriority.Name = "vreVoiceInfoTBBtnChangePriority";
        this.vreVoiceInfoTBBtnChangePriority.Size = new System.Drawing.Size(23, 22);
        this.vreVoiceInfoTBBtnChangePriority.Click += new System.EventHandler(this.vreVoiceInfoTBBtnChangePriority_Click);
        // 
        // vreVoiceInfoTBBtnInformationWindow
        // 
        this.vreVoiceInfoTBBtnInformationWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreVoiceInfoTBBtnInformationWindow.Image = ((System.Drawing.Image)(resources.GetObject("vreVoiceInfoTBBtnInformationWindow.Image")));
        this.vreVoiceInfoTBBtnInformationWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreVoiceInfoTBBtnInformationWindow.Name = "vreVoiceInfoTBBtnInformationWindow";
        this.vreVoiceInfoTBBtnInformationWindow.Size = new System.Drawing.Size(23, 22);
        this.vreVoiceInfoTBBtnInformationWindow.Click += new System.EventHandler(this.vreVoiceInfoTBBtnInformationWindow_Click);
        // 
        // vreVoiceInfoTBBtnEditJobData
        // 
        this.vreVoiceInfoTBBtnEditJobData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreVoiceInfoTBBtnEditJobData.Image = ((System.Drawing.Image)(resources.GetObject("vreVoiceInfoTBBtnEditJobData.Image")));
        this.vreVoiceInfoTBBtnEditJobData.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreVoiceInfoTBBtnEditJobData.Name = "vreVoiceInfoTBBtnEditJobData";
        this.vreVoiceInfoTBBtnEditJobData.Size = new System.Drawing.Size(23, 22);
        this.vreVoiceInfoTBBtnEditJobData.Click += new System.EventHandler(this.vreVoiceInfoTBBtnEditJobData_Click);
        // 
        // vreFileToolbar
        // 
        this.vreFileToolbar.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.vreFileToolbar.ClickThrough = true;
        this.vreFileToolbar.ContextMenuStrip = this.vreContextMenuFile;
        this.vreFileToolbar.Dock = System.Windows.Forms.DockStyle.None;
        this.vreFileToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vreFileTBBtnCopyToClipboard,
            this.toolStripSeparator11,
            this.vreFileTBBtnSendForCorrection,
            this.vreFileTBBtnFinished,
            this.vreFileTBBtnPending,
            this.vreFileTBBtnCancel});
        this.vreFileToolbar.Location = new System.Drawing.Point(81, 125);
        this.vreFileToolbar.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
        this.vreFileToolbar.Name = "vreFileToolbar";
        this.vreFileToolbar.Padding = new System.Windows.Forms.Padding(0);
        this.vreFileToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreFileToolbar.Size = new System.Drawing.Size(130, 25);
        this.vreFileToolbar.TabIndex = 5;
        this.vreFileToolbar.Text = "File";
        // 
        // vreContextMenuFile
        // 
        this.vreContextMenuFile.Name = "vreContextMenuFile";
        this.vreContextMenuFile.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.vreContextMenuFile.ShowCheckMargin = true;
        this.vreContextMenuFile.Size = new System.Drawing.Size(83, 4);
        // 
        // vreFileTBBtnCopyToClipboard
        // 
        this.vreFileTBBtnCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFileTBBtnCopyToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("vreFileTBBtnCopyToClipboard.Image")));
        this.vreFileTBBtnCopyToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFileTBBtnCopyToClipboard.Name = "vreFileTBBtnCopyToClipboard";
        this.vreFileTBBtnCopyToClipboard.Size = new System.Drawing.Size(23, 22);
        this.vreFileTBBtnCopyToClipboard.Click += new System.EventHandler(this.vreFileTBBtnCopyToClipboard_Click);
        // 
        // toolStripSeparator11
        // 
        this.toolStripSeparator11.Name = "toolStripSeparator11";
        this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
        // 
        // vreFileTBBtnSendForCorrection
        // 
        this.vreFileTBBtnSendForCorrection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFileTBBtnSendForCorrection.Enabled = false;
        this.vreFileTBBtnSendForCorrection.Image = ((System.Drawing.Image)(resources.GetObject("vreFileTBBtnSendForCorrection.Image")));
        this.vreFileTBBtnSendForCorrection.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFileTBBtnSendForCorrection.Name = "vreFileTBBtnSendForCorrection";
        this.vreFileTBBtnSendForCorrection.Size = new System.Drawing.Size(23, 22);
        this.vreFileTBBtnSendForCorrection.Click += new System.EventHandler(this.vreFileTBBtnSendForCorrection_Click);
        // 
        // vreFileTBBtnFinished
        // 
        this.vreFileTBBtnFinished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFileTBBtnFinished.Enabled = false;
        this.vreFileTBBtnFinished.Image = ((System.Drawing.Image)(resources.GetObject("vreFileTBBtnFinished.Image")));
        this.vreFileTBBtnFinished.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFileTBBtnFinished.Name = "vreFileTBBtnFinished";
        this.vreFileTBBtnFinished.Size = new System.Drawing.Size(23, 22);
        this.vreFileTBBtnFinished.Click += new System.EventHandler(this.vreFileTBBtnFinished_Click);
        // 
        // vreFileTBBtnPending
        // 
        this.vreFileTBBtnPending.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFileTBBtnPending.Enabled = false;
        this.vreFileTBBtnPending.Image = ((System.Drawing.Image)(resources.GetObject("vreFileTBBtnPending.Image")));
        this.vreFileTBBtnPending.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFileTBBtnPending.Name = "vreFileTBBtnPending";
        this.vreFileTBBtnPending.Size = new System.Drawing.Size(23, 22);
        this.vreFileTBBtnPending.Click += new System.EventHandler(this.vreFileTBBtnPending_Click);
        // 
        // vreFileTBBtnCancel
        // 
        this.vreFileTBBtnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.vreFileTBBtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("vreFileTBBtnCancel.Image")));
        this.vreFileTBBtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.vreFileTBBtnCancel.Name = "vreFileTBBtnCancel";
        this.vreFileTBBtnCancel.Size = new System.Drawing.Size(23, 22);
        this.vreFileTBBtnCancel.Click += new System.EventHandler(this.vreFileTBBtnCancel_Click);
        // 
        // vreStatusbarMainWnd
        // 
        this.vreStatusbarMainWnd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusbarMessage,
            this.vretoolStripStatusMainWnd});
        this.vreStatusbarMainWnd.Location = new System.Drawing.Point(0, 456);
        this.vreStatusbarMainWnd.Name = "vreStatusbarMainWnd";
        this.vreStatusbarMainWnd.Size = new System.Drawing.Size(804, 22);
        this.vreStatusbarMainWnd.TabIndex = 1;
        // 
        // statusbarMessage
        // 
        this.statusbarMessage.Name = "statusbarMessage";
        this.statusbarMessage.Size = new System.Drawing.Size(0, 17);
        // 
        // vretoolStripStatusMainWnd
        // 
        this.vretoolStripStatusMainWnd.Name = "vretoolStripStatusMainWnd";
        this.vretoolStripStatusMainWnd.Size = new System.Drawing.Size(0, 17);
        // 
        // vreContextMenuEmpty
        // 
        this.vreContextMenuEmpty.Name = "vreContextMenuEmpty";
        this.vreContextMenuEmpty.Size = new System.Drawing.Size(153, 26);
        // 
        // VREMainWnd
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(804, 478);
        this.Controls.Add(this.vreToolStripContainerMainWnd);
        this.Controls.Add(this.vreMenuStripMainWnd);
        this.Controls.Add(this.vreStatusbarMainWnd);
        this.Name = "VREMainWnd";
        this.Opacity = 0;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "VR Editor";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VREMainWnd_FormClosing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VREMainWnd_FormClosed);
        this.Load += new System.EventHandler(this.VREMainWnd_Load);
        // Shown comes once, the first time the form is shown; Mono marks it raised only after its
        // handlers, so this handler, which hides and shows the form again, would be raised again.
        System.EventHandler shown = null;
        shown = (sender, e) => { this.Shown -= shown; this.VREMainWnd_Shown(sender, e); };
        this.Shown += shown;
        this.ResizeEnd += new System.EventHandler(this.VREMainWnd_ResizeEnd);
        this.Resize += new System.EventHandler(this.VREMainWnd_Resize);
        this.vreMenuStripMainWnd.ResumeLayout(false);
        this.vreMenuStripMainWnd.PerformLayout();
        this.vreToolStripContainerMainWnd.ContentPanel.ResumeLayout(false);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.ResumeLayout(false);
        this.vreToolStripContainerMainWnd.TopToolStripPanel.PerformLayout();
        this.vreToolStripContainerMainWnd.ResumeLayout(false);
        this.vreToolStripContainerMainWnd.PerformLayout();
        this.vrePanelEditor.ResumeLayout(false);
        this.vreEditToolbar.ResumeLayout(false);
        this.vreEditToolbar.PerformLayout();
        this.vreDictationToolbar.ResumeLayout(false);
        this.vreDictationToolbar.PerformLayout();
        this.vreFontToolbar.ResumeLayout(false);
        this.vreFontToolbar.PerformLayout();
        this.vreDNSCommandsToolbar.ResumeLayout(false);
        this.vreDNSCommandsToolbar.PerformLayout();
        this.vreTemplateToolbar.ResumeLayout(false);
        this.vreTemplateToolbar.PerformLayout();
        this.vreVoiceInfoToolbar.ResumeLayout(false);
        this.vreVoiceInfoToolbar.PerformLayout();
        this.vreFileToolbar.ResumeLayout(false);
        this.vreFileToolbar.PerformLayout();
        this.vreStatusbarMainWnd.ResumeLayout(false);
        this.vreStatusbarMainWnd.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
	#endregion
    }
}
