/*
 * Sets up the dictation module's main form: it holds the layout constants, the option, device and
 * busy-state fields, and the menu, toolbar and context-menu controls. It also declares the Win32
 * calls PostMessage and GetWindow, and three start-up helpers. InitGlossary picks the UI language,
 * publishes it in CommonData.DefaultLanguage and then loads the glossary for it. SetProgressPos
 * moves a splash window's progress bar and logs each step. IsSpecialFolderAvailable checks that
 * the system folders the module needs resolve to non-empty paths, and gathers the name of every
 * missing one into a single error string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using DSS.CommonGUILib;
using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.WorkflowLib;
using OptionManagement;
namespace DSS.App.DictationModule
{
    public partial class MainWindow : Form
    {
        #region 定数
        /// <summary>
        /// 再生コントロールのデフォルト座標
        /// </summary>
        private const int cPLAYBACK_DEFAULT_X = 3;
        /// <summary>
        /// Together with cPLAYBACK_DEFAULT_X this gives the default point (3, 39) for the playback
        /// control.
        /// </summary>
        private const int cPLAYBACK_DEFAULT_Y = 39;
        /// <summary>
        /// ツールバーのデフォルト座標
        /// </summary>
        private const int StandardToolbarDefaultY = 0;
        /// <summary>
        /// The edit toolbar is the only toolbar with a default X here, and it is 3, the same as the
        /// playback control's X.
        /// </summary>
        private const int EditToolbarDefaultX = 3;
        /// <summary>
        /// Every toolbar default Y declared here is 0, so the toolbars differ only where an X is
        /// given.
        /// </summary>
        private const int EditToolbarDefaultY = 0;
        /// <summary>
        /// Like the standard and voice toolbars, the mail toolbar's default Y is 0 and it has no
        /// default X constant.
        /// </summary>
        private const int MailToolbarDefaultY = 0;
        /// <summary>
        /// The last toolbar default; no default X is declared for it.
        /// </summary>
        private const int VoiceRecognitionToolbarDefaultY = 0;
        /// <summary>
        /// WM_USERメッセージ
        /// </summary>
        private const int WM_USER = 0x400;
        /// <summary>
        /// ウィンドウを表示した後の実行を要求する
        /// </summary>
        private const int WM_EXCUTE_AFTER_VISIBLE_ACTION = WM_USER + 0x4000;
        #endregion 定数

        #region PrivateMemberVariables
        /// <summary>
        /// This ControlPanel field starts null and is a separate field from the designer field
        /// _controlPanel, so assigning one does not set the other.
        /// </summary>
        private ControlPanel controlPanel = null;
        /// <summary>
        /// Holds the "other settings" option data; it stays null until loaded, so any reader must
        /// allow for null.
        /// </summary>
        private UsrOtherSettings OptionOtherData = null;
        /// <summary>
        /// Option data for the main window; null until assigned.
        /// </summary>
        private UsrWcMainWindow optionMainData = null;
        /// <summary>
        /// Custom tool menu entries; the list itself is null until created, not merely empty.
        /// </summary>
        private List<CustomToolStlipMenuItem> CustomToolList = null;
        /// <summary>
        /// The splash window. SetProgressPos takes a Splush by ref, so progress steps must be given
        /// a variable such as this field, not a property or expression.
        /// </summary>
        private Splush splush = null;
        /// <summary>
        /// A spare Control reference, null until assigned.
        /// </summary>
        private System.Windows.Forms.Control invokeControl = null;
        /// <summary>
        /// Connection playback object from WorkflowLib; null until one is created.
        /// </summary>
        private WorkflowLib.ConnectionPlaybackControl connectionPlayBack = null;
        /// <summary>
        /// This field has no initializer, so like the fields above it is null until assigned.
        /// </summary>
        private OptionManager optionManager;
        #endregion

        #region private属性
        /// <summary>
        /// Icon size setting, of a type nested in GUIControlLib's CommonMethods.
        /// </summary>
        private DSS.GUIControlLib.CommonMethods.IconSize iconSize;

        /// <summary>
        /// Toolbar layout information, of GUIControlLib's ToolBarInfo type.
        /// </summary>
        private DSS.GUIControlLib.ToolBarInfo toolBarInfo;

        /// <summary>
        /// Size and location of the form in its normal state, held in fields of their own beside
        /// the form's current bounds.
        /// </summary>
        private Size windowNormalSize;

        /// <summary>
        /// Pairs with windowNormalSize to make up the normal-state bounds.
        /// </summary>
        private Point windowNormalLocation;

        /// <summary>
        /// File operation helper; null until assigned.
        /// </summary>
        private FileOperation fileOperation = null;

        /// <summary>
        /// No initializer, so it reads as FormWindowState.Normal (value 0) until set.
        /// </summary>
        private FormWindowState initWindowState;

        /// <summary>
        /// デバイス入力待受状態
        /// </summary>
        private bool startRecordingWindow;

        /// <summary>
        /// FormWindowState.Normal is the enum's zero value, so this initializer only makes the
        /// default explicit.
        /// </summary>
        private FormWindowState preMinimizeState = FormWindowState.Normal;
        /// <summary>
        /// Two separate playback-control background images; both are null until loaded.
        /// </summary>
        private System.Drawing.Image playbackctrlBackImg;
        private System.Drawing.Image playbackctrlBackImg2;
        /// <summary>
        /// Device controller; null until created, so device calls must check it first.
        /// </summary>
        private DSS.DeviceOperation.DeviceController deviceController = null;

        /// <summary>
        /// デバイスウィザード表示中か判定する
        /// </summary>
        private bool isDisplayDeviceWizard = false;

        /// <summary>
        /// A public list, so code outside the form can read or replace it. Its items are
        /// DeviceConnectEventArgs values from DeviceController, and the list is null until created.
        /// </summary>
        public List<DeviceController.DeviceConnectEventArgs> connectDevices;


        #region メッセジボックスを表示中かの判定フラグ

        //常に手前に表示するかどうかの判定
        private bool modelessDialogFlag = false;

        /// <summary>
        /// 無効でポップアップウィンドウの場合に使用する
        /// </summary>
        private const int GW_ENABLEDPOPUP = 6;

        /// <summary>
        /// PostMessage puts a message on the target window's queue and returns at once without
        /// waiting for it to be handled. The Win32 BOOL result comes back as an int, 0 on failure.
        /// Values from WM_USER (0x400) up to 0x7FFF are free for a window's own use;
        /// WM_EXCUTE_AFTER_VISIBLE_ACTION is WM_USER + 0x4000 = 0x4400, inside that range.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Unicode)]
        public static extern int PostMessage([In]IntPtr hWnd, [In, MarshalAs(UnmanagedType.U4)] uint Msg, [In, MarshalAs(UnmanagedType.U4)] uint wParam, [In, MarshalAs(UnmanagedType.U4)] uint lParam);

        /// <summary>
        /// With uCmd = GW_ENABLEDPOPUP (6), Win32 returns an enabled popup owned by hWnd, or hWnd
        /// itself when there is none. SetLastError = true lets Marshal.GetLastWin32Error read the
        /// failure code afterwards.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

        #endregion

        /// <summary>
        /// Wait dialog shown during long operations; null while none exists.
        /// </summary>
        private PopupProcess waitProcessDialog = null;

        /// <summary>
        /// 処理待ち解除用タイマー
        /// </summary>
        private System.Windows.Forms.Timer _closeWaitTimer;

        /// <summary>
        /// デバイスへ送信、デバイスから受信フラグ
        /// </summary>
        private bool sendReceiveFlg = false;
        /// <summary>
        /// ファイルアップロードフラグ
        /// </summary>
        private bool uploadFlg = false;
        /// <summary>
        /// ファイル終了フラグ
        /// </summary>
        private bool fileOperationEndFlg = false;
        /// <summary>
        /// adaptationDataの移動
        /// </summary>
        private bool isAdaptationDataMoving = false;
        /// <summary>
        /// 認証キューに追加するために
        /// </summary>
        private bool isAddingToRecognitionQueue = false;
        /// <summary>
        /// Busy flag like the ones above it, but without a summary; false until set.
        /// </summary>
        private bool isAddingDictationProperty = false;
        /// <summary>
        /// 処理状態
        /// </summary>
        private WaitProcess nowProcess = WaitProcess.NonProcess;

        /// <summary>
        /// Internetへのアップロードの有無
        /// </summary>
        private bool uploadCheck = false;
        #endregion
        #region Sprint15追加
        /// <summary>
        /// Flag to check for cases that VRManager is not closed properly.
        /// </summary>
        private volatile bool isFinishedVRManagerCleanUp = false;

        /// <summary>
        ///  Flag to check for cases that VRManager::cleanup is not called multiple times.
        /// </summary>
        private bool isVRManagerCleanUpCalledOnce = false;

        /// <summary>
        /// Starts false; nothing here sets it.
        /// </summary>
        private bool isDebugMode = false;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Component container for designer-created parts; it has no initializer and is null until
        /// assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The main menu bar. The fields below are its top-level menus and their items, in the same
        /// order as the menus.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem voiceRecognitionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newDictationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editDictationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startVideoConferenceRecordingToolStripMenuItem;
        #region Sprint15Merge追加分
        /// <summary>
        /// Convert-dictation menu item, matched by ConvertDictationButton on the standard toolbar.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem convertDictationMenuItem;
        #endregion
        /// <summary>
        /// The menu items from here down to addFieldsToTemplateMenuItem make up the voice
        /// recognition menu, split into groups by separators VR1 to VR7.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem doRealTimeVoiceRecognitionMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVR1;
        private System.Windows.Forms.ToolStripMenuItem addToRecognitionQueueMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startRecognitionQueueMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopRecognitionQueueMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToTheTopPositionMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVR2;
        private System.Windows.Forms.ToolStripMenuItem requeueMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVR3;
        private System.Windows.Forms.ToolStripMenuItem addToAdaptationDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adaptAllFilesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doVocabularyAdaptationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doAcousticAdaptationMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVR4;
        private System.Windows.Forms.ToolStripMenuItem removeFromTheQueueMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearTheQueueMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkAllItemsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllItemsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVR5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVR6;
        private System.Windows.Forms.ToolStripMenuItem voiceRecognitionSettingsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVR7;
        private System.Windows.Forms.ToolStripMenuItem addFieldsToTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importDictationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDictationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem joinMenuItem;
        private System.Windows.Forms.ToolStripMenuItem encryptMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decryptMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDocumentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAssociationWithDocumentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeStatusMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem associateWithDocumentMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem copyToFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchToPlaybackControlWindowMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem folderNavigationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyWindowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informationWindowMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem toolBarMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusBarMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playbackControlBarMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridlinesMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem columnToDisplayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSizeMenuItem;
        /// <summary>
        /// Ten font size items in all, from 20 down to 7, skipping 17, 15, 13 and the odd sizes
        /// above 11.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem fontSize20MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize18MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize16MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize14MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize12MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize11MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize10MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize9MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize8MenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSize7MenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortByMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterOnOffMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inlineEditMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem standardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolbarMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailFTPMenuItem;
        private System.Windows.Forms.ToolStripMenuItem voiceMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolBarCustomizeMenuItem;
        /// <summary>
        /// Play menu items: playback movement, index marks, volume, speed, tone and noise
        /// cancellation, each with up/down or level items.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem playStopMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fastForwardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rewindMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextIndexMarkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousIndexMarkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem volumeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speedMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toneMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noiseCancellationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertIndexMarkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteIndexMarkMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem volumeupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem volumedownMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speedupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speeddownMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toneupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tonedownMenuItem;
        /// <summary>
        /// Noise cancellation has four choices: off and levels one, two and three.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem noiseOffMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noiseOneMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noiseTwoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noiseThreeMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem viewAllIndexMarkMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem nextVerbalCommentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousVerbalCommentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dictationInstructionCommentModeMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem introScanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectSpeakerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pCSpeakerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minozaDeviceSpeakerMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        /// <summary>
        /// Email, FTP and send/receive items; the same actions appear on MailToolbar as
        /// SubmitEMailSplitButton, SubmitFTPButton and SendRecerveSplitButton.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem submitForEmailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem submitForFTPMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendAndReceiveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dropDownsendAndReceiveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receiveStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem hotkeyOnOffMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyboardSettingMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem oleSettingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linkedMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripWizardSeparator;
        private System.Windows.Forms.ToolStripMenuItem setupWizardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem embeddedMenuItem;
        /// <summary>
        /// Seven download-folder items, A to G, next to items for downloading selected files or all
        /// files.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderAMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderBMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderDMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderEMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderFMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderGMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadSelectedFilesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadSelectedFilesMenuItem;
        /// <summary>
        /// Device-side menu items for mode, date/time sync and settings.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem changeDeviceModeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncronizeDateTimeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceSettingsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        /// <summary>
        /// Help menu items; helpCheckUpdate, helpDictationModule and helpDeviceFirmware further
        /// down belong with them.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem contentsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem launchLogToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem legalNoticeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trademarksMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thirdPartySoftwareMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutDictationModuleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceManualDownloadSiteMenuItem;
        /// <summary>
        /// Standard toolbar. Its buttons mirror menu items above, such as new, edit, convert,
        /// import/export, split, join and encrypt/decrypt.
        /// </summary>
        private System.Windows.Forms.ToolStrip StandardToolbar;
        private System.Windows.Forms.ToolStripButton NewDictationButton;
        private System.Windows.Forms.ToolStripButton EditDictationButton;
        #region Sprint15Merge追加分
        private System.Windows.Forms.ToolStripButton ConvertDictationButton;
        #endregion
        private System.Windows.Forms.ToolStripButton StartVoiceRecognitionButton;
        private System.Windows.Forms.ToolStripButton ImportDictationButton;
        private System.Windows.Forms.ToolStripButton ExportDictationButton;
        private System.Windows.Forms.ToolStripButton SpritButton;
        private System.Windows.Forms.ToolStripButton JoinButton;
        private System.Windows.Forms.ToolStripButton EncryptButton;
        private System.Windows.Forms.ToolStripButton DecryptButton;
        private System.Windows.Forms.ToolStripButton InsertIndexButton;
        private System.Windows.Forms.ToolStripButton DeleteIndexButton;
        private System.Windows.Forms.ToolStripButton ViewAllIndexButton;
        private System.Windows.Forms.ToolStripButton ChangeStatusButton;
        private System.Windows.Forms.ToolStripButton RefreshButton;
        private System.Windows.Forms.ToolStripButton SwichPlaybackButton;
        private System.Windows.Forms.ToolStripButton HotKeyButton;
        private System.Windows.Forms.ToolStripButton SelectSperkerButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
        /// <summary>
        /// Edit toolbar with cut, copy, paste, delete and copy/move-to-folder buttons.
        /// </summary>
        private System.Windows.Forms.ToolStrip editToolbar;
        private System.Windows.Forms.ToolStripButton CutButton;
        private System.Windows.Forms.ToolStripButton CopyButton;
        private System.Windows.Forms.ToolStripButton PasteButton;
        private System.Windows.Forms.ToolStripButton DeleteButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private System.Windows.Forms.ToolStripButton CopyToFolderButton;
        private System.Windows.Forms.ToolStripButton MoveToFolderButton;
        /// <summary>
        /// Mail toolbar.
        /// </summary>
        private System.Windows.Forms.ToolStrip MailToolbar;
        /// <summary>
        /// A ToolStripSplitButton has a main part that runs a default action and an arrow part that
        /// opens a drop-down.
        /// </summary>
        private ToolStripSplitButton SubmitEMailSplitButton;
        private System.Windows.Forms.ToolStripButton SubmitFTPButton;
        /// <summary>
        /// Split button for send/receive, with the same main and drop-down parts as the email
        /// button.
        /// </summary>
        private ToolStripSplitButton SendRecerveSplitButton;
        /// <summary>
        /// Voice toolbar. Its buttons match the voice recognition menu items, from real-time
        /// recognition to adding fields to a template.
        /// </summary>
        private System.Windows.Forms.ToolStrip VoiceToolbar;
        private System.Windows.Forms.ToolStripButton doRealTimeVoiceRecognitionBtn;
        private System.Windows.Forms.ToolStripButton addToRecognitionQueueBtn;
        private System.Windows.Forms.ToolStripButton startRecognitionQueueBtn;
        private System.Windows.Forms.ToolStripButton stopRecognitionQueueBtn;
        private System.Windows.Forms.ToolStripButton requeueMenuItemBtn;
        private System.Windows.Forms.ToolStripButton addToAdaptationBtn;
        private System.Windows.Forms.ToolStripButton adaptAllFilesBtn;
        private System.Windows.Forms.ToolStripButton doVocabularyAdaptationBtn;
        private System.Windows.Forms.ToolStripButton doAcousticAdaptationBtn;
        private System.Windows.Forms.ToolStripButton removeFromTheQueueBtn;
        private System.Windows.Forms.ToolStripButton clearTheQueueBtn;
        private System.Windows.Forms.ToolStripButton checkAllItemsBtn;
        private System.Windows.Forms.ToolStripButton uncheckAllItemsBtn;
        private System.Windows.Forms.ToolStripButton addFieldsToTemplateBtn;
        /// <summary>
        /// ToolStripContainer gives panels along the form's four edges that hold tool strips, plus
        /// a content panel in the middle.
        /// </summary>
        private ToolStripContainer toolStripContainer1;
        /// <summary>
        /// Shared open and save file dialogs.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// WorkArea control holding the main data view.
        /// </summary>
        private WorkArea wkaDataField;
        /// <summary>
        /// One context menu each for the standard, edit, mail and voice toolbars.
        /// </summary>
        private ContextMenuStrip StandardContext;
        private ToolStripSeparator toolStripSeparator29;
        private ContextMenuStrip Editcontext;
        private ContextMenuStrip Mailcontext;
        private ContextMenuStrip Voicecontext;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripMenuItem helpCheckUpdate;
        private ToolStripMenuItem helpDictationModule;
        private ToolStripMenuItem helpDeviceFirmware;
        /// <summary>
        /// Panel that holds the playback control, with the designer-created ControlPanel below.
        /// </summary>
        private Panel playbackControlPanel;
        private DSS.GUIControlLib.ControlPanel _controlPanel;
        /// <summary>
        /// HelpProvider that links controls to help content.
        /// </summary>
        private System.Windows.Forms.HelpProvider ContentsHelp;
        private System.Windows.Forms.ToolStripMenuItem folderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem folderSettingsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// First label on the status strip, and the DSSStatusStrip that holds it.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel firstStatusLabel;
        private DSSStatusStrip dmStatusbar;
        /// <summary>
        /// Job data editing and storage media items, followed by the separator named seperretor53.
        /// </summary>
        private ToolStripMenuItem editJobDataMenuItem;
        private ToolStripMenuItem changeStorageMedia;
        private ToolStripSeparator seperretor53;

        #endregion

        #region 多言語化対応 AddGloassary
        /// <summary>
        /// Chooses the UI language and loads the glossary for it. A value stored in the general
        /// config takes priority over the system locale, and true is returned only if the glossary
        /// loads.
        /// </summary>
        private bool InitGlossary()
        {
            // Default from the system locale. It is used only when no general config is available.
            string defaultLang = CommonMethods.GetDefaultLanguageBySystemLocale();

			// 言語選択（デフォルト）に保存されている値を取得
			CfgUsGeneral cfgGeneral = UtilDataManager.GetInstance()?.CfgGeneral;
            // This is null when GetInstance() returns null or its CfgGeneral is null, because ?.
            // stops at the first null. In that case the locale default stays.
            if (cfgGeneral != null)
            {
                // Any config object present wins, whatever string it holds in
                // strLanguageSelectionLanguage.
                defaultLang = cfgGeneral.strLanguageSelectionLanguage;
            }

            // The chosen language is published before the glossary is loaded, and it stays set
            // even if loading then fails.
            CommonData.DefaultLanguage = defaultLang;
            // Logs the chosen language, passed as a format argument, at debug level.
            Log.Output(Log.LogType.Debug, "DictationModule.MainWindow", "MainWindow", "言語取得（{0}）", new object[] { defaultLang });

            // GlossaryInitializeResult turns the result of Glossary.Initialize for the "app" set
            // into a bool. The if/return pair below simply returns that bool.
            if (CommonMethods.GlossaryInitializeResult(DSS.GUIResourceLib.Glossary.Initialize("app", defaultLang)))
            {
                return true;
            }
            return false;
        }
        #endregion AddGloassary

        #region スプラッシュウィンドウ処理ステップアップ
        /// <summary>
        /// Moves the splash progress to pos and logs it. The ref keyword does not let this method
        /// swap the caller's splash, as it only calls a method on sp. A null sp throws before
        /// anything is logged.
        /// </summary>
        private void SetProgressPos(ref Splush sp, int pos)
        {
            // The progress is updated first, so the debug line is written only if StepUpProgress
            // returns normally.
            sp.StepUpProgress(pos);
            // Logs the position by string concatenation rather than format arguments.
            Log.Output(Log.LogType.Debug, "DictationModule.MainWindow", "MainWindow", "プログレス更新 " + pos.ToString());
        }
        #endregion スプラッシュウィンドウ処理ステップアップ


        /// <summary>
        /// 必要な特殊フォルダのパスを確認する
        /// PVSのアプリケーション起動時にフォルダパスが
        /// 取得できなくなるケースがあったため
        /// 初期化前に確認する
        /// </summary>
        /// <param name="errcode">取得できないフォルダパスの一覧</param>
        /// <returns>すべてのフォルダパスを取得できる（true）</returns>
        private bool IsSpecialFolderAvailable(out String errcode)
        {
            // errcode starts null, and += on a null string treats it as empty. The first missing
            // folder therefore gives "\r\nTemplates" with no leading text. If only Templates and
            // Startup are missing, the result is "\r\nTemplates\r\nStartup".
            errcode = null;

            // Each check is independent and all of them run, so one call reports every missing
            // folder, not just the first.
            if (string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.Templates)))
                errcode += "\r\nTemplates";

            if (string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)))
                errcode += "\r\nLocalApplicationData";

            // SpecialFolder.Personal is checked here under the label MyDocuments and again below
            // under Personal. The two enum names share one value, so an empty path gives both
            // labels.
            if (string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.Personal)))
                errcode += "\r\nMyDocuments";

            // Machine-wide application data folder, shared by all users.
            if (string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)))
                errcode += "\r\nCommonApplicationData";

            // The physical desktop directory, not the virtual desktop.
            if (string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)))
                errcode += "\r\nDesktopDirectory";

            // Second look at the same folder as the MyDocuments check, under its own label.
            if (string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.Personal)))
                errcode += "\r\nPersonal";

            // The system folder and the start-up menu are Windows' own: Mono answers them empty
            // on Linux, where there are none to lose, so they are looked at on Windows only.
            bool windows = Environment.OSVersion.Platform != PlatformID.Unix;
            // && stops early, so on Unix GetFolderPath is never called for System or Startup.
            if (windows && string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.System)))
                errcode += "\r\nSystem";

            // The start-up menu check is also skipped on Unix.
            if (windows && string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.Startup)))
                errcode += "\r\nStartup";

            // Returns true only when no label was added, so errcode stays null. Callers can then
            // show errcode as a list of missing folders, one per line.
            return string.IsNullOrEmpty(errcode);

        }

    }
}
