/*
 * Builds the dictation module's main form from shared singletons: settings come from
 * UtilDataManager, text from Glossary by number, and images from Accessor. The constructor first
 * runs its gates, then creates the designer controls, applies localized text and images, and wires
 * work-area, playback, file-operation and device events back to this form's handlers. Each stage
 * is timed with a Stopwatch and logged, and the splash progress advances between stages. The
 * handlers called directly near the end, such as SendAndReceiveCheckOn, rely on the controls and
 * wiring above already existing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIControlLib;
using DSS.UtilityLib;
using OptionManagement;
using DSS.GUIResourceLib;
using DSS.DeviceOperation;
using DSS.WorkflowLib;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;


namespace DSS.App.DictationModule
{
	public partial class MainWindow : Form
	{
		#region コンストラクタ
        /// <summary>
        /// Builds the whole main window in fixed stages. Each gate that fails calls Close() and
        /// returns at once: special folders, main-window position, glossary, licence, settings
        /// data, option data, auto update and remote-session rules. Every later step is then
        /// skipped, including InitializeComponent. The splash progress moves through 1, 3, 5, 10,
        /// 45, 65, 70, 90 and 100.
        /// </summary>
        public MainWindow(ConnectionPlaybackControl connection)
        {
            // These three fields are set before the first early return, so they hold defined
            // values even when construction stops at a gate.
            connectDevices = new List<DeviceController.DeviceConnectEventArgs>();
            nowProcess = WaitProcess.NonProcess;
            isFinishedVRManagerCleanUp = true;

            // sw is reset and restarted at the start of each stage and stopped just before that
            // stage's log entry. Each entry therefore holds only that stage's own time, not a
            // running total.
            Stopwatch sw = new Stopwatch();
            int runCount = 1;

            sw.Reset();
            sw.Start();

            // アクセシビリティ対応準備
            SetAccessibility();

            // IsSpecialFolderAvailable fills msg with the detail text that is shown under string
            // 3407 when the check fails.
            string msg = null;
            if (!this.IsSpecialFolderAvailable(out msg))
            {
                // The error text comes from the glossary, so the box is shown only if the glossary
                // loads. Otherwise the window closes with no message.
                if (this.InitGlossary())
                {
                    // The box shows string 3407, a line break and then the detail from msg, under
                    // caption 1038.
                    MessageBox.Show(Glossary.GetString(3407) + "\r\n" + msg, Glossary.GetString(1038),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // After this return, every field set later in the constructor stays unassigned,
                // including the designer controls.
                Close();
                return;
            }

            // The connection is stored only once the folder check has passed, so a window closed
            // at that gate holds no playback connection.
            connectionPlayBack = connection;

            // The splash is created before the position check, so if that check fails it exists
            // but is never shown.
            splush = new DSS.GUIControlLib.Splush(ModuleType.DM);
            try
            {
                // The RichTextBox is created and disposed at once, only to see whether creation
                // throws. A failure is logged and start-up goes on.
                RichTextBox rtb = new RichTextBox();
                rtb.Dispose();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "MainWindow", "RichTextBoxのインスタンス化に失敗した。", ex);
            }

            // This is the value GetPointForMainWindow returns when no main-window information
            // exists. The result is cast to int, and only this exact value aborts start-up; any
            // other result is used as the splash position.
            const int mainWindowInfoNotFound = -100000;
            // spLocation starts empty and is filled through ref by GetPointForMainWindow.
            Point spLocation = Point.Empty;
            if ((int)CommonMethods.GetPointForMainWindow(ModuleType.DM, ref spLocation) == mainWindowInfoNotFound)
            {
                Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "MainWindow", "MainWindow情報を取得できない。アプリを起動しない");
                if (this.InitGlossary())
                {
                    MessageBox.Show( Glossary.GetString(3406), Glossary.GetString(1038),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Close();
                return;
            }
            // The position is applied before Show, so the splash first appears at the stored
            // main-window point.
            splush.SetSplashPosition(spLocation);
            splush.Show();

            sw.Stop();
            // runCount is post-incremented in every stage log, so the entries are numbered 1, 2, 3
            // and so on in stage order.
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            // The first timed stage, which started before the accessibility setup, ends here after
            // the splash is shown.
            SetProgressPos(ref splush, 1);

            sw.Reset();
            sw.Start();

            // Without glossary strings no message can be shown, so this failure is only logged
            // before closing.
            if (!this.InitGlossary())
            {
                Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "MainWindow", "取得した文字列が空文字。アプリを起動しない");
                Close();
                return;
            }

            // A failed licence check closes here without a message of its own.
            if (!CommonMethods.StartLicenseCheck(ModuleType.DM))
            {
                Close();
                return;
            }

            // This stage covers only the glossary load and the licence check.
            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            SetProgressPos(ref splush, 3);

            // The settings stage starts here and ends after the window-visibility decision below.
            sw.Reset();
            sw.Start();

            try
            {
                // Any exception while creating the settings instance is fatal. The message is
                // shown only if the glossary loads.
                UtilDataManager.CreateInstance(ModuleType.DM, true, true); 
            }
            catch (Exception)
            {
                if (this.InitGlossary())
                {
                    MessageBox.Show(Glossary.GetString(3406), Glossary.GetString(1038),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Close();
                return;
            }

            // Read from the instance created just above, so this line needs CreateInstance to have
            // succeeded.
            CfgApplicationStatus cfgApplicationStatus = UtilDataManager.GetInstance().CfgApplicationStatus;

            if (cfgApplicationStatus != null)
            {
                cfgApplicationStatus.strModuleVersion = Application.ProductVersion;
                cfgApplicationStatus.dtLastStartedDateTime = System.DateTime.Now;
                // Records the module version, the start time and the patch version, then writes
                // the status back. This is skipped when the status object is null.
                cfgApplicationStatus.uiPatchVersion = (UInt32)DSS.DSSLogger.Diagnosis.PatchVersion.GetPatchVersion(true);
                // SetApplicationStatus writes the updated version, start-time and patch fields
                // back.
                UtilDataManager.GetInstance().SetApplicationStatus();
            }
            // The glossary is initialised again now that UtilDataManager exists. A failure here
            // aborts start-up the same way as the first check.
            if (!this.InitGlossary())
            {
                Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "MainWindow", "取得した文字列が空文字。アプリを起動しない");
                Close();
                return;
            }
            
            // The helper is created with false, and CloseDCT is called before the info check and
            // the folder-name update run.
            DSS.UtilityLib.DirectrecConfigurationToolHelper directrecConfigurationToolHelper = new DirectrecConfigurationToolHelper(false);
            directrecConfigurationToolHelper.CloseDCT();
            // ShowInfIfThereis and UpdateFolderDefaultName run once per start, before the option
            // data is read below.
            UtilDataManager.GetInstance().ShowInfIfThereis();
            UtilDataManager.GetInstance().UpdateFolderDefaultName();

            // ツールバー情報を初期化

            toolBarInfo = new ToolBarInfo();

            // Both settings objects are required; if either is null, start-up stops.
            optionMainData = UtilDataManager.GetInstance().UserMainWindow;
            OptionOtherData = UtilDataManager.GetInstance().UserOtherSettings;
            // If either object is null, start-up stops with message 3406, the same text the
            // position gate uses.
            if ((optionMainData == null) || (OptionOtherData == null))
            {
                Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "MainWindow", "OptionManager情報を取得できない。アプリを起動しない");
                // No InitGlossary guard is needed here, because the check above has already
                // succeeded.
                MessageBox.Show(Glossary.GetString(3406), Glossary.GetString(1038),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // A null option manager skips both warnings below and leaves CanWriteProfile as it
            // was.
            OptionManagement.OptionManager optionManager = UtilDataManager.GetInstance().OptionManager;
            //OM限定オプション設定の初期化完了後
            if (optionManager != null)
            {
                // The two checks exclude each other. The profile-write warning appears only when
                // the SCP server is connected, and CanWriteProfile is cleared only on that path.
                if (!optionManager.SCPServerSuccess) //SCPサーバー未接続
                {
                    // The warning joins strings GID02894 and GID03891 with a new line under
                    // caption GID02804, and start-up continues afterward.
                    MessageBox.Show(Glossary.GetString(GuiResIndex.GID02894) + Environment.NewLine +
                                    Glossary.GetString(GuiResIndex.GID03891),
                                    Glossary.GetString(GuiResIndex.GID02804),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!optionManager.WriteOpenFileSuccess) //OM書き込みファイル（opening.txt・THUMBS.DB）作成不可
                {
                    MessageBox.Show(Glossary.GetString(GuiResIndex.GID03347),
                                    Glossary.GetString(GuiResIndex.GID02804),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Clearing this static flag is the only lasting effect of the write check, and
                    // start-up continues.
                    CommonMethods.CanWriteProfile = false;
                }
            }

            // Device相関 START
            
            // ユーザー設定読み込み
            CfgWfDownload cfgWfDownload = UtilDataManager.GetInstance().CfgDownload;            
            // 自動ダウンロードオプション設定の取得から通知
            if ((CommonMethods.GetCallingModule() == CommonMethods.CallingModule.Playback)
                && (cfgWfDownload.uiAutoDownloadOptionDoNotDisplayTheMainWindow == 1)
                && CommonMethods.StorageExistenceCheck())
            {
                // All three conditions must hold: start from Playback, the auto-download option
                // equal to 1, and storage present. Only then does the main window start hidden.
                CommonMethods.ShowMainWindow = false;
            }

            // ShowMainWindow is read apart from the block above, so the window is also hidden
            // whenever the flag is already false on entry. It starts minimized and off the
            // taskbar.
            if (!CommonMethods.ShowMainWindow)
            {
                // The window starts minimized and off the taskbar, and nothing later in the
                // constructor restores it.
                base.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }

            // Device相関 END

            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            // Progress 5 marks the end of the settings and visibility stage.
            SetProgressPos(ref splush, 5);

            // 自動アップデートチェック

            sw.Reset();
            sw.Start();

            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "自動アップデートチェック");
            // Both strings start null and are filled by ref by the update check. fileName then
            // decides below whether a patch is launched.
            string fileName = null, strArguments = null;
            // OptionOtherData is passed by ref, so the update check may replace the object that is
            // used later for the icon size.
            if (AutoUpdater.ExecuteAutoSoftwareUpdate(ModuleType.DM, ref OptionOtherData, (int)DSS.DSSLogger.Diagnosis.PatchVersion.GetPatchVersion(true), ref fileName, ref strArguments))
            {
                Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "自動アップデートのためアプリケーション終了");
                // Close comes before the patch is launched. The patch runs only when a file name
                // came back, and the constructor returns in either case.
                Close();
                if (!string.IsNullOrEmpty(fileName))
                {
                    // ExecutePatch receives the file name and arguments exactly as the update
                    // check returned them.
                    AutoUpdater.ExecutePatch(fileName, strArguments);
                }
                return;
            }

            // The firmware requests are reached only when no software update ended start-up, and
            // they run before the remote-session gate.
            RequestToUpdateFirmware();
            AutoUpdater.RequestToDownloadLatestFirmware();

            //実行環境チェック
            if (RemoteSession.Session == RemoteMode.Local)
            {
                // A local session is only logged. The licence and driver checks apply to the two
                // remote modes, and any other mode passes without a check.
                Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "RemoteSession=Local");
            }
            else if (RemoteSession.Session == RemoteMode.Citrix)
            {
                // This branch logs first, so the session type is recorded even when the licence
                // check below closes the window.
                Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "RemoteSession=Citrix");
                //起動可能バージョンになっていない場合は起動不可とする
                //スタンドアロン起動が有効な場合はスタンドアロンの起動を不可とする
                if (CommonMethods.LicenseType != CommonMethods.LicenseCheckType.ldOK)
                {
                    // Under Citrix, any licence other than ldOK blocks start-up unless the
                    // external setting allows standalone use in remote sessions. The
                    // terminal-service branch below tests the same two conditions in the opposite
                    // order with the same outcome; only the message ids differ.
                    if ( ExternalSettings.IsEnabledStandaloneRemoteEnv())
                    {
                        Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "特殊設定によりRemote環境下でのStandalone起動を許可");
                    }
                    else
                    {
                        Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "MainWindow", "仮想環境ではStandaloneアプリを起動しない");
                        MessageBox.Show(Glossary.GetString(GuiResIndex.GID03930), Glossary.GetString(GuiResIndex.GID01028), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                        return;
                    }
                }
                // This is a warning only and start-up continues. It appears when neither the
                // client driver nor the server virtual driver is enabled and the session is not
                // Linux.
                if (!RemoteSession.EnableClientDriver && !RemoteSession.EnableServerVD && !RemoteSession.IsLinuxSession)
                {
                    // This warning uses caption GID01038, while the blocking error above uses
                    // GID01028.
                    MessageBox.Show(Glossary.GetString(GuiResIndex.GID02994), Glossary.GetString(GuiResIndex.GID01038), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (RemoteSession.Session == RemoteMode.TerminalService)
            {
                // The standalone setting is checked first here, so when it is on the licence type
                // is never read.
                Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "RemoteSession=TerminalService");
                //特殊設定でRemote環境下のStandalone起動を許可する場合は、起動許可とする
                if ( ExternalSettings.IsEnabledStandaloneRemoteEnv())
                {
                    Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "特殊設定によりRemote環境下でのStandalone起動を許可");
                }
                else if (CommonMethods.LicenseType != CommonMethods.LicenseCheckType.ldOK)
                {
                    Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "MainWindow", "仮想環境ではStandaloneアプリを起動しない");
                    MessageBox.Show(Glossary.GetString(GuiResIndex.GID03931), Glossary.GetString(GuiResIndex.GID01028), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                }
                // This is the same driver warning as in the other remote branch, with message
                // GID02995 in place of GID02994.
                if (!RemoteSession.EnableClientDriver && !RemoteSession.EnableServerVD && !RemoteSession.IsLinuxSession)
                {
                    MessageBox.Show(Glossary.GetString(GuiResIndex.GID02995), Glossary.GetString(GuiResIndex.GID01038), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            // Progress 10 closes the update and remote-session stage. The next stage runs through
            // the wizards and InitializeComponent.
            SetProgressPos(ref splush, 10);

            // デバイス接続通知

            Stopwatch swSub = new Stopwatch();
            // This stage also contains any wizard shown below, so its logged time includes the
            // time the user spends in that wizard.
            sw.Reset();
            sw.Start();
            
            swSub.Reset();
            swSub.Start();

            // A missing DeviceController gives a warning only. The controller is fetched again
            // near the end, and device notification starts only if it exists there.
            if (DeviceController.GetInstance(false) == null)
            {
                // The warning shows message GID03112 under caption GID02784.
                MessageBox.Show(Glossary.GetString(GuiResIndex.GID03112), Glossary.GetString(GuiResIndex.GID02784),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // swSub times sub-steps inside the current stage. These entries carry no runCount
            // number.
            swSub.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測(Sub):{0}", swSub.Elapsed) );                



            // Device相関 END

            swSub.Reset();
            swSub.Start();


            // The codec and filter check runs as its own timed sub-step, before the launch
            // settings.
            CodecFilterChecker.CheckCodecAndFilterRegistered();

            swSub.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測(Sub):{0}", swSub.Elapsed));
            
            swSub.Reset();
            swSub.Start();

            // The launch settings are initialised before the wizard checks that follow.
            this.InitializeLaunchDmSetting();

            swSub.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測(Sub):{0}", swSub.Elapsed));

            // CopyToDefaultTemplateFile runs every time, before the wizard checks.
            DSS.GUIControlLib.Wizard.DragonTemplateSettingsControl.SRTemplatesManager.CopyToDefaultTemplateFile();

            var isModified = false;
            // The start-up wizard or the device wizard runs, never both, and only in
            // wizard-feasible mode. The result is kept in isModified and saved once at the end of
            // the constructor.
            if (this.IsWizardFeasibleMode())
            {
                if (this.IsStartupWizard())
                {
                    // StartWizard returns whether any settings changed, and the device wizard
                    // below reports its result the same way.
                    isModified = this.StartWizard();
                }
                else
                {
                    isModified = this.StartDeviceWizard();
                }
            }

            swSub.Reset();
            swSub.Start();

            // Device相関 START
            CustomToolList = new List<CustomToolStlipMenuItem>();

            // Controls are created only here, after all start-up gates and the wizards. Menu
            // items, toolbars and wkaDataField are used from this line on, so nothing above it may
            // touch a designer control.
            this.InitializeComponent();
            swSub.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測(Sub):{0}", swSub.Elapsed));

            // This is set after InitializeComponent, so it wins over any name the designer
            // assigns.
            this.Name = "MainWindow";

            // This log closes the stage that began before the device check, and progress then
            // jumps to 45.
            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            SetProgressPos(ref splush, 45);

            sw.Reset();
            sw.Start();
            
            // The debug flag is stored before the title string is built and applied.
            this.isDebugMode = IsDebugMode();
            string titleString = this.GetTitleBaseString();
            SetWindowTitle(titleString);

            // Error messages are created after the glossary has loaded, which every path that
            // reaches this line guarantees.
            CommonMethods.CreateErrorMessages();

            #region メニューの設定

            // Each item takes its label from the glossary by number. Where a "..." follows a
            // label, the code appends it here; it is not read from the glossary.
            this.fileMenuItem.Text = Glossary.GetString(1610);// "ファイル(&E)";
            this.newDictationMenuItem.Text = Glossary.GetString(1211);// "新規作成(&N)...";
            this.newDictationMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_NewDictation_22");
            // This item gets its transparent colour now, and the file-menu loop further down sets
            // the same colour on it again.
            this.newDictationMenuItem.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.editDictationMenuItem.Text = Glossary.GetString(1043) + "...";// "編集(&I)...";
            this.editDictationMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_EditDictation_22");
            this.startVideoConferenceRecordingToolStripMenuItem.Text = Glossary.GetString(GuiResIndex.GID04962) + "...";
            this.startVideoConferenceRecordingToolStripMenuItem.Image = Accessor.GetImage("DM_TM_Icon_WebConfRecording_22");
            this.convertDictationMenuItem.Text = Glossary.GetString(1071) + "...";// "ファイル形式変換(&O)...";
            this.convertDictationMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_ConvertFileFormat_22");
            this.importDictationMenuItem.Text = Glossary.GetString(1086) + "...";// "取り込み(&P)...";
            this.importDictationMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Import_22");
            this.exportDictationMenuItem.Text = Glossary.GetString(1082) + "...";// "書き出し(&X)...";
            this.exportDictationMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Export_22");
            this.splitMenuItem.Text = Glossary.GetString(1098) + "...";// "分割(&L)...";
            this.splitMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Split_22");
            this.joinMenuItem.Text = Glossary.GetString(1089) + "...";// "結合(&N)...";
            this.joinMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Join_22");
            // The encrypt and decrypt items use strings 1081 and 1075, and their toolbar buttons
            // below use the same numbers with the access keys removed.
            this.encryptMenuItem.Text = Glossary.GetString(1081);// "暗号化(&T)";
            this.encryptMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Encrypt_22");
            this.decryptMenuItem.Text = Glossary.GetString(1075);// "復号化(&K)";
            this.decryptMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Decrypt_22");
            this.openDocumentMenuItem.Text = Glossary.GetString(1627); //文書を開く(&P)
            this.openDocumentMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_OpenDocumet_22");
            this.associateWithDocumentMenuItem.Text = Glossary.GetString(1589) + "...";// "文書とのリンクを作成(&Z)...";
            this.associateWithDocumentMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_AssociateDocument_22");
            this.removeAssociationWithDocumentMenuItem.Text = Glossary.GetString(1636);// "文書とのリンクを解除(&U)";
            this.removeAssociationWithDocumentMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_RemoveAssosiation_22");
            this.editJobDataMenuItem.Text = Glossary.GetString(1034) + "...";// "ジョブデータを編集(&D)...";
            this.editJobDataMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_EditJobData_22");
            this.changeStatusMenuItem.Text = Glossary.GetString(1069) + "...";// "状態を変更(&C)...";
            this.changeStatusMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_ChangeStatus_22");
            // The exit item gets text only and no image.
            this.exitMenuItem.Text = Glossary.GetString(1608);// "終了(&X)";

            this.folderMenuItem.Text = Glossary.GetString(1563);// "フォルダ(&F)";
            // The folder items use strings 1621, 1588, 1637, 1639 and 1083, each with its own
            // toolbar image.
            this.newFolderMenuItem.Text = Glossary.GetString(1621) + "...";// "新規作成(&N)...";
            this.newFolderMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_NewFolder_22");
            this.addFolderMenuItem.Text = Glossary.GetString(1588) + "...";// "追加(&A)...";
            this.addFolderMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_AddFolder_22");
            this.removeFolderMenuItem.Text = Glossary.GetString(1637);// "削除(&R)";
            this.removeFolderMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_RemoveFolder_22");
            this.renameFolderMenuItem.Text = Glossary.GetString(1639);// "名前変更(&M)";
            this.renameFolderMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_RenameFolder_22");
            this.folderSettingsMenuItem.Text = Glossary.GetString(1083) + "...";// "プロパティ(&P)...";
            this.folderSettingsMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_FolderSettings_22");

            // String 1079 labels both this menu and the edit-toolbar toggle in the view menu.
            this.editMenuItem.Text = Glossary.GetString(1079);// "編集(&E)";
            this.cutMenuItem.Text = Glossary.GetString(1074);// "切り取り(&T)";
            this.cutMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
            this.copyMenuItem.Text = Glossary.GetString(1072);// "コピー(&C)";
            this.copyMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_22");
            this.pasteMenuItem.Text = Glossary.GetString(1093);// "貼り付け(&P)";
            this.pasteMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_22");
            this.deleteMenuItem.Text = Glossary.GetString(1076);// "削除(&D)";
            this.deleteMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Delete_22");
            // Select all has no image, so only its text is set.
            this.selectAllMenuItem.Text = Glossary.GetString(1642);// "すべて選択(&A)";
            this.copyToFolderMenuItem.Text = Glossary.GetString(1073) + "...";// "フォルダへコピー(&B)...";
            this.copyToFolderMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_CopyToFolder_22");
            this.moveToFolderMenuItem.Text = Glossary.GetString(1091) + "...";// "フォルダへ移動(&O)...";
            this.moveToFolderMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_MoveToFolder_22");

            this.viewMenuItem.Text = Glossary.GetString(1652);// "表示(&V)";
            // String 1168 is also the label of the playback-switch toolbar button further down.
            this.switchToPlaybackControlWindowMenuItem.Text = Glossary.GetString(1168);// "リモコンウィンドウに切り替え...";
            this.switchToPlaybackControlWindowMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_ViewPlaybackWindow_22");
            this.folderNavigationMenuItem.Text = Glossary.GetString(1612);// "フォルダナビゲータ(&F)";
            this.propertyWindowMenuItem.Text = Glossary.GetString(1634);// "プロパティウィンドウ(&R)";
            this.informationWindowMenuItem.Text = Glossary.GetString(1615);// "インフォメーションウィンドウ(&I)";
            this.toolBarMenuItem.Text = Glossary.GetString(1648);// "ツールバー(&T)";
            this.statusBarMenuItem.Text = Glossary.GetString(1645);// "ステータスバー(&S)";
            this.playbackControlBarMenuItem.Text = Glossary.GetString(1631);// "ディクテーションコントロールバー(&B)";
            this.gridlinesMenuItem.Text = Glossary.GetString(1613);// "グリッド線の表示(&G)";
            this.columnToDisplayMenuItem.Text = Glossary.GetString(1070) + "...";// "表示する列の選択(&C)...";

            // The labels follow the size order: 20 takes 4551, 18 takes 4552, and so on down to 7,
            // which takes 4560.
            this.fontSizeMenuItem.Text = Glossary.GetString(4549);
            this.fontSize20MenuItem.Text = Glossary.GetString(4551); 
            // Tag holds the font size as a float matching the item name. Only the 9 entry appends
            // the text of string 4550 to its label.
            this.fontSize20MenuItem.Tag = 20.0f;
            this.fontSize18MenuItem.Text = Glossary.GetString(4552);  
            this.fontSize18MenuItem.Tag = 18.0f;
            this.fontSize16MenuItem.Text = Glossary.GetString(4553);  
            this.fontSize16MenuItem.Tag = 16.0f;
            this.fontSize14MenuItem.Text = Glossary.GetString(4554);  
            this.fontSize14MenuItem.Tag = 14.0f;
            this.fontSize12MenuItem.Text = Glossary.GetString(4555);  
            this.fontSize12MenuItem.Tag = 12.0f;
            this.fontSize11MenuItem.Text = Glossary.GetString(4556);  
            this.fontSize11MenuItem.Tag = 11.0f;
            this.fontSize10MenuItem.Text = Glossary.GetString(4557);  
            this.fontSize10MenuItem.Tag = 10.0f;
            this.fontSize9MenuItem.Text = Glossary.GetString(4558)+" "+ Glossary.GetString(4550);  
            this.fontSize9MenuItem.Tag = 9.0f;
            this.fontSize8MenuItem.Text = Glossary.GetString(4559);  
            this.fontSize8MenuItem.Tag = 8.0f;
            this.fontSize7MenuItem.Text = Glossary.GetString(4560);  
            this.fontSize7MenuItem.Tag = 7.0f;

            this.sortByMenuItem.Text = Glossary.GetString(1643);// "並べ替え(&S)";
            this.filterOnOffMenuItem.Text = Glossary.GetString(1611);// "フィルタをかける(&L)";
            this.filterOnOffMenuItem.Image = Accessor.GetImage("FilterOnOff");
            this.inlineEditMenuItem.Text = Glossary.GetString(1616);// "インライン編集(&E)";
            this.inlineEditMenuItem.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOn_22");
            this.refreshMenuItem.Text = Glossary.GetString(1094);// "再表示(&R)";
            this.refreshMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Refresh_22");
            this.standardMenuItem.Text = Glossary.GetString(1099);// "標準ツールバー(&D)";
            this.editToolbarMenuItem.Text = Glossary.GetString(1079);// "編集(&E)";
            this.emailFTPMenuItem.Text = Glossary.GetString(1080);// "メール/ＦＴＰ(&M)";
            // String 3682 labels both this toolbar toggle and the voice-recognition menu under
            // tools.
            this.voiceMenuItem.Text = Glossary.GetString(3682);// "音声認識(&C)";
            this.toolBarCustomizeMenuItem.Text = Glossary.GetString(1593) + "...";// "ユーザー設定(&C)...";

            this.playMenuItem.Text = Glossary.GetString(1629);// "再生(&L)";
            this.playStopMenuItem.Text = Glossary.GetString(1630);// "再生/一時停止(&S)";
            this.fastForwardMenuItem.Text = Glossary.GetString(1609);// "早送り(&F)";
            this.rewindMenuItem.Text = Glossary.GetString(1640);// "巻戻し(&E)";
            this.nextIndexMarkMenuItem.Text = Glossary.GetString(1622);// "次のインデックスに移動(&T)";
            this.previousIndexMarkMenuItem.Text = Glossary.GetString(1632);// "前のインデックスに移動(&R)";
            this.volumeMenuItem.Text = Glossary.GetString(1653);// "音量(&L)";
            this.speedMenuItem.Text = Glossary.GetString(1644);// "速度(&S)";
            this.toneMenuItem.Text = Glossary.GetString(1647);// "トーン(&N)";
            this.noiseCancellationMenuItem.Text = Glossary.GetString(1624);// "ノイズキャンセル(&C)";
            this.insertIndexMarkMenuItem.Text = Glossary.GetString(1087);// "インデックスの追加(&I)";
            this.insertIndexMarkMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_AddIndex_22");
            this.deleteIndexMarkMenuItem.Text = Glossary.GetString(1077);// "インデックスの削除(&D)";
            this.deleteIndexMarkMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_DeleteIndex_22");
            this.viewAllIndexMarkMenuItem.Text = Glossary.GetString(1103);// "インデックス一覧(&L)";
            this.viewAllIndexMarkMenuItem.Image = Accessor.GetImage("View_All_Index_Mark");
            this.nextVerbalCommentMenuItem.Text = Glossary.GetString(1623);// "次の口述コメント(&T)";
            this.previousVerbalCommentMenuItem.Text = Glossary.GetString(1633);// "前の口述コメント(&R)";
            this.dictationInstructionCommentModeMenuItem.Text = Glossary.GetString(1596);// "ディクテーション指示コメントモード(&I)";
            this.introScanMenuItem.Text = Glossary.GetString(1088);// "頭だし再生(&I)";
            this.introScanMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_IntroScan_22");
            // Strings 1213 and 1078 are reused as the up and down labels for volume, speed and
            // tone alike.
            this.volumeupMenuItem.Text = Glossary.GetString(1213);// "大きくする";
            this.volumedownMenuItem.Text = Glossary.GetString(1078);// "小さくする";
            this.speedupMenuItem.Text = Glossary.GetString(1213);// "速くする";
            this.speeddownMenuItem.Text = Glossary.GetString(1078);// "遅くする";
            this.toneupMenuItem.Text = Glossary.GetString(1213);// "強くする";
            this.tonedownMenuItem.Text = Glossary.GetString(1078);// "弱くする";
            // The four noise-cancellation levels take consecutive strings 1734 to 1737, in order.
            this.noiseOffMenuItem.Text = Glossary.GetString(1734);// "OFF";
            this.noiseOneMenuItem.Text = Glossary.GetString(1735);// "1";
            this.noiseTwoMenuItem.Text = Glossary.GetString(1736);// "2";
            this.noiseThreeMenuItem.Text = Glossary.GetString(1737);// "3";

            this.toolsMenuItem.Text = Glossary.GetString(1649);// "ツール(&T)";
            this.selectSpeakerMenuItem.Text = Glossary.GetString(1095);// "話者選択(&S)";
            this.submitForEmailMenuItem.Text = Glossary.GetString(1102) + "...";// "メール送信(&E)...";
            this.submitForEmailMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_SubmitEmail_22");
            this.submitForFTPMenuItem.Text = Glossary.GetString(1212) + "...";// "ＦＴＰ送信(&F)...";
            this.submitForFTPMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_SubmitFTP_22");
            this.sendAndReceiveMenuItem.Text = Glossary.GetString(1097);// "送信と受信(&R)";
            this.sendAndReceiveMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_SendReceive_22");
            this.hotkeyOnOffMenuItem.Text = Glossary.GetString(1085);// "ホットキー有効(&H)";
            this.hotkeyOnOffMenuItem.Image = Accessor.GetImage("HotkeysOnOFF");
            this.keyboardSettingMenuItem.Text = Glossary.GetString(1090) + "...";// "キーボード割当(&K)...";
            this.keyboardSettingMenuItem.Image = Accessor.GetImage("KeyboardSettings");
            this.oleSettingsMenuItem.Text = Glossary.GetString(1625);// "機能割当(&O)";
            this.optionsMenuItem.Text = Glossary.GetString(1092) + "...";// "オプション(&O)...";
            this.optionsMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_OptionSettings_22");
            // This label comes from a GuiResIndex constant instead of a literal number, but the
            // suffix is added the same way.
            this.setupWizardMenuItem.Text = Glossary.GetString(GuiResIndex.GID04064) + "...";// ウィザード設定(&W)...;
            this.pCSpeakerMenuItem.Text = Glossary.GetString(1628);// "PCスピーカー(&A)";
            this.pCSpeakerMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_PCSpeaker_22");
            this.minozaDeviceSpeakerMenuItem.Text = Glossary.GetString(1626);// "MINOZAデバイススピーカー(&O)";
            this.minozaDeviceSpeakerMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_DeviceSpeaker_22");
            // String 1692 is reused as the first entry of the send-and-receive split button below.
            this.dropDownsendAndReceiveMenuItem.Text = Glossary.GetString(1692);// "送受信(&R)";
            this.sendMenuItem.Text = Glossary.GetString(1096);// "送信(&S)";
            this.receiveStripMenuItem.Text = Glossary.GetString(1635);// "受信(&R)";
            // Only the labels of the linked and embedded items are set here. Their starting state
            // is set when OLE_Setting_ItemClick is called directly near the end.
            this.linkedMenuItem.Text = Glossary.GetString(1618);// "リンク(&K)";
            this.embeddedMenuItem.Text = Glossary.GetString(1607);// "埋め込み(&W)";
            this.voiceRecognitionMenuItem.Text = Glossary.GetString(3682);// "音声認識(&C)";
            this.doRealTimeVoiceRecognitionMenuItem.Text = Glossary.GetString(3683);// "リアルタイム処理を開始(&B)";
            this.doRealTimeVoiceRecognitionMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoOnlineVR_22");
            this.addToRecognitionQueueMenuItem.Text = Glossary.GetString(4232); //音声認識待ちリストに追加(&D)
            this.addToRecognitionQueueMenuItem.Image = Accessor.GetImage("DM_TM_Icon_AddToVRWaitingList_22");
            // The queue and adaptation commands take consecutive strings 3684 to 3693, in the
            // order they are set here.
            this.startRecognitionQueueMenuItem.Text = Glossary.GetString(3684);// "待機リストの処理を開始(&X)";
            this.startRecognitionQueueMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_StartQueue_22");
            this.stopRecognitionQueueMenuItem.Text = Glossary.GetString(3685);// "待機リストの処理を停止(&Y)";
            this.stopRecognitionQueueMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_StopQueue_22");
            this.moveToTheTopPositionMenuItem.Text = Glossary.GetString(3686);// "選択したファイルを待機リストの先頭へ移動(&V)";
            this.requeueMenuItem.Text = Glossary.GetString(3687);// "選択したファイルを音声認識の待ちリストに追加する";
            this.requeueMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_Requeue_22");
            this.detailsMenuItem.Text = Glossary.GetString(3688);// "詳細設定(&W)";
            this.addToAdaptationDataMenuItem.Text = Glossary.GetString(4254);// "適応データ作成(&P)";
            this.addToAdaptationDataMenuItem.Image = Accessor.GetImage("DM_TM_Icon_AddToAdaptationWaitingList_22");
            this.adaptAllFilesMenuItem.Text = Glossary.GetString(3689) + "...";// "適応処理(&Q)...";
            this.adaptAllFilesMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_AdaptAll_22");
            this.doVocabularyAdaptationMenuItem.Text = Glossary.GetString(3690);// "語彙適応処理を行う(&E)";
            this.doVocabularyAdaptationMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoVocAdapt_22");
            this.doAcousticAdaptationMenuItem.Text = Glossary.GetString(3691);// "音響適応処理を行う(&F)";
            this.doAcousticAdaptationMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22");
            this.removeFromTheQueueMenuItem.Text = Glossary.GetString(3692);// "選択したファイルを待機リストから削除(&Z)";
            this.removeFromTheQueueMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22");
            this.clearTheQueueMenuItem.Text = Glossary.GetString(3693);// "待機リストを空にする(&[)";
            this.clearTheQueueMenuItem.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_ClearQueue_22");
            // The check and uncheck items use 4233 and 4234, next to 4232, which is used for
            // adding to the queue.
            this.checkAllItemsMenuItem.Text = Glossary.GetString(4233);// "すべてのファイルにチェックをつける(&A)";
            this.checkAllItemsMenuItem.Image = Accessor.GetImage("DM_TM_Icon_CheckAllItems_22");
            this.uncheckAllItemsMenuItem.Text = Glossary.GetString(4234);// "チェックをはずす(&U)";
            this.uncheckAllItemsMenuItem.Image = Accessor.GetImage("DM_TM_Icon_UncheckAllItems_22");
            // Strings 4436 and 3468 are joined with no separator, and the toolbar button below
            // uses the same pair.
            this.addFieldsToTemplateMenuItem.Text = Glossary.GetString(4436) + Glossary.GetString(3468);// 認識用定型文に追加(&T)
            this.addFieldsToTemplateMenuItem.Image = Accessor.GetImage("DM_TM_Icon_AddFieldsToTemplate_16");
            this.voiceRecognitionSettingsMenuItem.Text = Glossary.GetString(3694) + "...";// "音声認識オプション設定(&G)...";

            this.deviceToolStripMenuItem.Text = Glossary.GetString(1594);// "デバイス(&D)";
            // Download folders A to G take consecutive strings 1599 to 1605.
            this.downloadFolderAMenuItem.Text = Glossary.GetString(1599);// "A（基本）(&A)";
            this.downloadFolderBMenuItem.Text = Glossary.GetString(1600);// "B（予備１）(&B)";
            this.downloadFolderCMenuItem.Text = Glossary.GetString(1601);// "C（予備２）(&C)";
            this.downloadFolderDMenuItem.Text = Glossary.GetString(1602);// "D（予備３）(&D)";
            this.downloadFolderEMenuItem.Text = Glossary.GetString(1603);// "E（予備４）(&E)";
            this.downloadFolderFMenuItem.Text = Glossary.GetString(1604);// "F（予備５）(&F)";
            this.downloadFolderGMenuItem.Text = Glossary.GetString(1605);// "G（予備６）(&G)";
            // The download and upload items get images, while the seven folder entries above get
            // none.
            this.downloadSelectedFilesMenuItem.Text = Glossary.GetString(1606);// "選択したファイルをダウンロード(&J)"; 
            this.downloadSelectedFilesMenuItem.Image = Accessor.GetImage("DM_TM_TB_DownloadSelectedFile");
            this.downloadAllMenuItem.Text = Glossary.GetString(1598); // "すべてのファイルをダウンロード(&I)"; 
            this.downloadAllMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_DownladAll_22");
            this.uploadSelectedFilesMenuItem.Text = Glossary.GetString(1651); // "選択したファイルをアップロード(&U)";
            this.uploadSelectedFilesMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_Upload_22");
            this.changeDeviceModeMenuItem.Text = Glossary.GetString(1460); // "Device モード変更(&M)...";
            this.changeDeviceModeMenuItem.Image = Accessor.GetImage("Change_Device_Mode");
            this.changeStorageMedia.Text = Glossary.GetString(1729);// "メディア切り替え(&H)";
            this.changeStorageMedia.Image = Accessor.GetImage("DM_TM_Icon_TB_ChangeMedia_22");
            this.syncronizeDateTimeMenuItem.Text = Glossary.GetString(1689);// "PC の日時をデバイスに転送(&T)";
            this.syncronizeDateTimeMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_SyncDateTime_22");
            this.deviceSettingsMenuItem.Text = Glossary.GetString(1546) + "...";// "Device 設定(&S)...";
            this.deviceSettingsMenuItem.Image = Accessor.GetImage("DM_TM_Icon_TB_DeviceSettings_22");
            this.deviceWizardMenuItem.Text = Glossary.GetString(GuiResIndex.GID04758) + "...";// デバイスウィザード(&W)...;

            this.helpMenuItem.Text = Glossary.GetString(1614);// "ヘルプ(&H)";
            // The contents item sets its image before its text, the reverse of the other items;
            // the order has no effect.
            this.contentsMenuItem.Image = Accessor.GetImage("Contents");
            this.contentsMenuItem.Text = Glossary.GetString(1592);// "コンテンツ(&U)";
            // The legal, trademark and third-party items take consecutive ids GID04303 to
            // GID04305.
            this.legalNoticeMenuItem.Text = Glossary.GetString(GuiResIndex.GID04303);//"法的通知";
            this.trademarksMenuItem.Text = Glossary.GetString(GuiResIndex.GID04304);// 商標と著作権
            this.thirdPartySoftwareMenuItem.Text = Glossary.GetString(GuiResIndex.GID04305);// サードバーティソフトウェアについて
            this.aboutDictationModuleMenuItem.Text = Glossary.GetString(2691);//"このアプリケーションについて(&A)";
            this.helpCheckUpdate.Text = Glossary.GetString(1591);// "更新プログラムの確認(&G)";
            this.helpCheckUpdate.Image = Accessor.GetImage("DM_TM_Icon_Updates_22");
            this.helpDeviceFirmware.Text = Glossary.GetString(1595);// "Device ファームウェアの更新(&D)";
            this.helpDictationModule.Text = Glossary.GetString(1597);// "MINOZA Dictation Module について(&A)";
            this.launchLogToolMenuItem.Text = Glossary.GetString(4590); //&S"MINOZA サポートツール起動";
            this.deviceManualDownloadSiteMenuItem.Text = Glossary.GetString(3678);// "マニュアルダウンロードサイト(&M)";

            #endregion

            #region ツールバーの設定

            // The toolbar buttons reuse the menu string numbers, so changing a glossary entry
            // changes both a menu item and its button.
            this.NewDictationButton.Text = Glossary.GetString(1211);// "新規作成";
            this.EditDictationButton.Text = Glossary.GetString(1043) + "...";// "編集...";
            // Some toolbar labels use GetStringTrimAccesskey, which drops the menu access key that
            // the matching menu item keeps.
            this.ConvertDictationButton.Text = Glossary.GetStringTrimAccesskey(1071);// "ファイル形式変換";
            this.ImportDictationButton.Text = Glossary.GetStringTrimAccesskey(1086);// "取り込み";
            this.ExportDictationButton.Text = Glossary.GetString(1082);// "書き出し";
            this.SpritButton.Text = Glossary.GetStringTrimAccesskey(1098);// "分割";
            this.JoinButton.Text = Glossary.GetStringTrimAccesskey(1089);// "結合";
            this.EncryptButton.Text = Glossary.GetStringTrimAccesskey(1081);// "暗号化";
            this.DecryptButton.Text = Glossary.GetStringTrimAccesskey(1075);// "復号化";

            this.InsertIndexButton.Text = Glossary.GetStringTrimAccesskey(1087);// "インデックスの追加";
            this.DeleteIndexButton.Text = Glossary.GetStringTrimAccesskey(1077);// "インデックスの削除";
            // The index-list and intro-scan buttons keep the full string, access key included.
            this.ViewAllIndexButton.Text = Glossary.GetString(1103);// "インデックス一覧";
            this.introscanButton.Text = Glossary.GetString(1088);// "頭だし再生";

            this.editJobDataButton.Text = Glossary.GetStringTrimAccesskey(1034);// "ジョブ編集";
            this.ChangeStatusButton.Text = Glossary.GetStringTrimAccesskey(1069);// "状態変更";
            this.RefreshButton.Text = Glossary.GetStringTrimAccesskey(1094);// "再表示";
            this.SwichPlaybackButton.Text = Glossary.GetString(1168);// "リモコンウィンドウに切り替え";
            this.HotKeyButton.Text = Glossary.GetStringTrimAccesskey(1085);// "ホットキー";
            this.SelectSperkerButton.Text = Glossary.GetString(1095);// "話者選択";

            this.openDocumentButton.Text = Glossary.GetString(1627);//文書を開く
            this.associateDocumentButton.Text = Glossary.GetString(1589) + "...";// "文書とのリンクを作成...";
            this.removeAssociateDocumentButton.Text = Glossary.GetString(1636);// "文書とのリンクを解除";

            this.CutButton.Text = Glossary.GetString(1074);// "切り取り";
            this.CopyButton.Text = Glossary.GetString(1072);// "コピー";
            this.PasteButton.Text = Glossary.GetString(1093);// "貼り付け";
            this.DeleteButton.Text = Glossary.GetStringTrimAccesskey(1076);// "削除";
            this.CopyToFolderButton.Text = Glossary.GetString(1073);// "フォルダへコピー";
            this.MoveToFolderButton.Text = Glossary.GetString(1091);// "フォルダへ移動";

            // The submit buttons keep the "..." suffix on the toolbar too.
            this.SubmitEMailSplitButton.Text = Glossary.GetString(1102) + "...";// "メール送信...";
            this.SubmitFTPButton.Text = Glossary.GetString(1212) + "...";// "ＦＴＰ送信...";
            this.SendRecerveSplitButton.Text = Glossary.GetString(1097);// "送信と受信";
            // The entries are added in this order, so index 0 is string 1692, index 1 is 1096 and
            // index 2 is 1635.
            this.SendRecerveSplitButton.DropDownItems.Add(Glossary.GetString(1692), null, sendAndReceiveCheck_Click);//送受信
            this.SendRecerveSplitButton.DropDownItems.Add(Glossary.GetString(1096), null, sendAndReceiveCheck_Click);//送信
            // The three drop-down entries share one handler, and entry 0 (string 1692) starts
            // checked. SendAndReceiveCheckOn is called again near the end of the constructor.
            this.SendRecerveSplitButton.DropDownItems.Add(Glossary.GetString(1635), null, sendAndReceiveCheck_Click);//受信
            ((ToolStripMenuItem)this.SendRecerveSplitButton.DropDownItems[0]).Checked = true;

            // The voice toolbar buttons use the same strings as the voice-recognition menu items,
            // and only the adaptation button drops its access key.
            this.doRealTimeVoiceRecognitionBtn.Text = Glossary.GetString(3683);// "リアルタイム処理を開始";
            this.addToRecognitionQueueBtn.Text = Glossary.GetString(4232);// "音声認識待ちリストに追加";
            this.startRecognitionQueueBtn.Text = Glossary.GetString(3684);// "待機リストの処理を開始";
            this.stopRecognitionQueueBtn.Text = Glossary.GetString(3685);// "待機リストの処理を停止";
            this.requeueMenuItemBtn.Text = Glossary.GetString(3687);// "音声認識待ちリストに追加";
            this.addToAdaptationBtn.Text = Glossary.GetStringTrimAccesskey(4254);// "適応データ作成";
            this.adaptAllFilesBtn.Text = Glossary.GetString(3689);// "適応処理...";
            this.doVocabularyAdaptationBtn.Text = Glossary.GetString(3690);// "語彙適応処理を行う";
            this.doAcousticAdaptationBtn.Text = Glossary.GetString(3691);// "音響適応処理を行う";
            this.removeFromTheQueueBtn.Text = Glossary.GetString(3692);// "待機リストから削除";
            this.clearTheQueueBtn.Text = Glossary.GetString(3693);// "待機リストを空にする";
            this.checkAllItemsBtn.Text = Glossary.GetString(4233);// "すべてにチェック";
            this.uncheckAllItemsBtn.Text = Glossary.GetString(4234);// "チェックをはずす";
            this.addFieldsToTemplateBtn.Text = Glossary.GetString(4436) + Glossary.GetString(3468);// 認識用定型文に追加
            
            #endregion

            // ToolbarRefresh and the view toolbarRefresh event route back into ToolItem_Enable and
            // ChangeIconSize on this form.
            this.wkaDataField.ToolbarRefresh += new PaneBase.ToolbarRefreshEvent(this.ToolItem_Enable);
            this.wkaDataField.ViewEvent.toolbarRefresh += this.ChangeIconSize;
            // Clicks on the list's filter and inline controls are handled by this form.
            this.wkaDataField.ContentsListsGridlines.ContentsFilter.Click += new EventHandler(ContentsFilter_Click);
            this.wkaDataField.ContentsListsGridlines.ContentsInline.Click += new EventHandler(ContentsInline_Click);

            #region メニューサブアイテムの設定をする

            // The drop-down handler is called directly so the sort submenu is filled before the
            // user first opens it.
            this.sortByMenuItem_DropDownOpening(this, new EventArgs());

            #endregion

            ((ListPaneBase)this.wkaDataField.ContentsListsGridlines).EditDictationHandler = new EventHandler(this.EditDictationMenuItem_Click);

            // SetMailProfile runs once here and again whenever ProfileRefresh or XMLChange fires;
            // both events are wired further down.
            this.SetMailProfile();

            #region ToolstripMenuItemの背景灰色化対策

            // Every item in each menu and toolbar gets the same transparent colour, 192, 192, 192,
            // so its grey image background is not drawn. Only items present now are covered; items
            // added later do not get it.
            for (int i = 0; i < this.folderMenuItem.DropDown.Items.Count; i++)
            {
                this.folderMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.fileMenuItem.DropDown.Items.Count; i++)
            {
                this.fileMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.editMenuItem.DropDown.Items.Count; i++)
            {
                this.editMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.viewMenuItem.DropDown.Items.Count; i++)
            {
                this.viewMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.playMenuItem.DropDown.Items.Count; i++)
            {
                this.playMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.toolsMenuItem.DropDown.Items.Count; i++)
            {
                this.toolsMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.deviceToolStripMenuItem.DropDown.Items.Count; i++)
            {
                this.deviceToolStripMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.helpMenuItem.DropDown.Items.Count; i++)
            {
                this.helpMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.selectSpeakerMenuItem.DropDown.Items.Count; i++)
            {
                this.selectSpeakerMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }
            
            for (int i = 0; i < this.voiceRecognitionMenuItem.DropDown.Items.Count; i++)
            {
                this.voiceRecognitionMenuItem.DropDown.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.StandardToolbar.Items.Count; i++)
            {
                this.StandardToolbar.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.editToolbar.Items.Count; i++)
            {
                this.editToolbar.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.MailToolbar.Items.Count; i++)
            {
                this.MailToolbar.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            for (int i = 0; i < this.VoiceToolbar.Items.Count; i++)
            {
                this.VoiceToolbar.Items[i].ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }

            #endregion

            // デフォルトアイコンサイズ設定
            if (OptionOtherData.uiIconSize == 0)
            {
                // A uiIconSize of 0 selects small icons; any other value selects large.
                this.IconSize = CommonMethods.IconSize.Small;
            }
            else
            {
                this.IconSize = CommonMethods.IconSize.Large;
            }

            #region ControlPanel

            Create_Context();
            // Create_Context builds _controlPanel, and controlPanel refers to the same object.
            this.controlPanel = this._controlPanel;

            // The panel is marked as hosted by the main window before its buttons are configured.
            this._controlPanel.IsCallFromMainWindow = true;
            // Every button flag below is set to false, so the main window's panel shows none of
            // these buttons.
            this.controlPanel.ShowInsertOverButton = false;
            this.controlPanel.ShowMicButton = false;

            this.controlPanel.ShowToolButton = false;
            this.controlPanel.ShowStatusButton = false;
            this.controlPanel.ShowRecodeButton = false;
            this.controlPanel.ShowRecodeVerbalButton = false;
            this.controlPanel.ShowFinifshedButton = false;
            this.controlPanel.ShowPendingButton = false;
            this.controlPanel.ShowCancelButton = false;
            this.controlPanel.ShowUserCustomizeButton = false;
            this.controlPanel.ShowTransciribeBarButton = false;
            this.controlPanel.ShowInstructionCommentButton = false;
            this.controlPanel.ShowStopButton = false;
            // Command keys pressed in the control panel are passed on to this form's
            // ProcessCmdKey.
            this.controlPanel.ProcessCmdKeyToDivert = new DSS.GUIControlLib.ControlPanel.ProcessCmdKeyToDivertDelegate(this.ProcessCmdKey);

            // The form icon is set here, after InitializeComponent, so it replaces any icon
            // assigned earlier.
            this.Icon = DSS.GUIResourceLib.Accessor.GetIcon("Icon_DM");

            #endregion
            // The play, file and view operations all share this one control panel.
            this.wkaDataField.PlayEvent.ControlPanel = this.controlPanel;
            this.wkaDataField.FileEvent.ControlPanel = this.controlPanel;
            this.wkaDataField.ViewEvent.ControlPanel = this.controlPanel;
            // This stage log closes the menu, toolbar and control-panel setup, and progress moves
            // to 65 after the images load.
            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));

            //読込
            playbackctrlBackImg = Accessor.GetImage("TimeBar_Panel");
            // Both playback background images are loaded once and kept in fields.
            playbackctrlBackImg2 = Accessor.GetImage("TimeBar_Panel_R");
            SetProgressPos(ref splush, 65);

            sw.Reset();
            sw.Start();

            // ツリービューの選択状態変更通知を登録
            this.wkaDataField.AfterSelectEvent = new System.Windows.Forms.TreeViewEventHandler(this.DSSTreeView_AfterSelect);
            this.wkaDataField.ToolBarCustomized += new System.EventHandler(this.wkaDataField_ToolBarCustomized);


            // RestoreToolBar runs after the toolbar-customized handler is attached.
            RestoreToolBar();

            // フォルダ・グリッド切り替えツールバーの通知を登録
            this.SetContextMenuHandler();

            if (CommonMethods.ShowMainWindow)
            {
                // Device相関 START
                // 利用者設定を保存
                RestoreOptionManagerData();
                // Option-manager data is restored and OptionDataUpdated is subscribed only when
                // the main window is shown. A hidden start gets neither.
                UtilDataManager.OptionDataUpdated += this.OptionManagerUploaded;
                // Device相関 END
            }

            // WKA通知を登録
            this.wkaDataField.FileEvent.SelectSpeaekerEvent += new EventHandler(this.selectSpeakerEvent);
            // The status bar is handed to the work area before the new and edit events are wired
            // to the same handlers as the menu items.
            this.wkaDataField.StatusStripBar = this.dmStatusbar;
            this.wkaDataField.NewDictationEvent += new EventHandler(this.newDictationButton_Click);
            this.wkaDataField.EditDictationEvent += new EventHandler(this.EditDictationMenuItem_Click);
            // Selection changes in both the contents list and the information list run one
            // toolbar-enable handler.
            wkaDataField.ContentsListsGridlines.selectionChangedEvent += ToolbarButtonEnableForSelectionChanged;
            wkaDataField.InformationGridlines.selectionChangedEvent += ToolbarButtonEnableForSelectionChanged;

            /// 排他処理で戻れなかったときの回復処理
            this.invokeControl = new Control("DictationModule");

            if (this.connectionPlayBack != null)
            {
                // The playback connection is optional. When it is null, the show, hide and restore
                // requests are not wired and RequestCloseWindow below is not called.
                this.connectionPlayBack.DemandedShowWindow += new System.EventHandler(this.connectionPlayBack_DemandedShowWindow);
                this.connectionPlayBack.DemandedHideWindow += new System.EventHandler(this.connectionPlayBack_DemandedHideWindow);
                this.connectionPlayBack.DemandedRestoreWindow += new System.EventHandler(this.connectionPlayBack_DemandedRestoreWindow);
            }

            // Work-area requests for hotkeys, download all, PC time and direct recording reuse the
            // menu click handlers.
            this.wkaDataField.HotkeysOnOffEvent += new EventHandler(this.hotkeyOnOffMenuItem_Click);
            this.wkaDataField.DownloadAllEvent += new System.EventHandler(this.downloadAllMenuItem_Click);
            this.wkaDataField.GetPCTimeEvent += new System.EventHandler(this.syncronizeDateTimeMenuItem_Click);
            this.wkaDataField.DirectRecordingEvent += this.newDictationMenuItem_Click;
            this.wkaDataField.PlayBackFormClose += new EventHandler(this.playback_FormClose);
            //ツールバー表示制御(ユーザー設定後の物はContentsEmbeddedEndedで、DMに保存する場合)
            this.wkaDataField.ToolsEvent.toolItemRefreshEvent += new ToolsEventOperation.ToolItemEvent(this.ToolItem_Enable);

            this.wkaDataField.AddDevice += this.MainWindow_AddDevice;
            this.wkaDataField.DeleteDevice += this.MainWindow_DeleteDevice;

            //ビューツールバー通知登録
            this.wkaDataField.informationWindowVisibleChanged += this.ToolItemDummy;

            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            // Progress 70 follows the work-area and playback event wiring.
            SetProgressPos(ref splush, 70);

            sw.Reset();
            sw.Start();

            if (this.connectionPlayBack != null)
            {
                // This is called only after the show, hide and restore handlers above are
                // attached.
                this.connectionPlayBack.RequestCloseWindow(); // for Playback app
            }

            // The work area gets this form as its parent before the mail and file-operation
            // handlers are attached.
            this.wkaDataField.ParentFormMain = this;

            #region メールワーカブルメソッド初期登録
            //Network変化通知登録
            System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(wkaDataField.ToolsEvent.ChangeNetWork);
            // The network-availability handler registered just above is on a static event. It
            // stays registered until it is removed, independent of this form.
            this.wkaDataField.ToolsEvent.MailStart += new ToolsEventOperation.MailEvent(MailStartControl);
            this.wkaDataField.ToolsEvent.MailEnd += new ToolsEventOperation.MailEvent(MailEndControl);
            #endregion メールワーカブルメソッド初期登録

            fileOperation = AppCoreModule.GetFileOperation();

            // 非同期ファイル操作の完了を受け取るハンドラを登録する
            if( fileOperation != null )
            {
                // 非同期処理：各ワーカブルの各コマンド通知先をFileOperationに登録する
                this.fileOperation.AsyncCommandConmpleted += new FileOperationLib.AsyncCommandCompletedEventHandler(this.wkaDataField.FileEvent.ComandSpecEvent);
                // Every work-area event group receives each async completion, but only the file
                // events receive SyncCommandError. When there is no file operation, none of these
                // are wired.
                this.fileOperation.AsyncCommandConmpleted += new FileOperationLib.AsyncCommandCompletedEventHandler(this.wkaDataField.EditEvent.ComandSpecEvent);
                this.fileOperation.AsyncCommandConmpleted += new FileOperationLib.AsyncCommandCompletedEventHandler(this.wkaDataField.ViewEvent.ComandSpecEvent);
                this.fileOperation.AsyncCommandConmpleted += new FileOperationLib.AsyncCommandCompletedEventHandler(this.wkaDataField.ToolsEvent.ComandSpecEvent);
                this.fileOperation.AsyncCommandConmpleted += new FileOperationLib.AsyncCommandCompletedEventHandler(this.wkaDataField.DeviceEvent.ComandSpecEvent);
                this.fileOperation.AsyncCommandConmpleted += new FileOperationLib.AsyncCommandCompletedEventHandler(this.wkaDataField.FolderEvent.ComandSpecEvent);
                this.fileOperation.AsyncCommandConmpleted += new FileOperationLib.AsyncCommandCompletedEventHandler(this.wkaDataField.HelpEvent.ComandSpecEvent);

                // 同期処理:各ワーカブルの各コマンドの通知先をFileOpを追加する
                this.fileOperation.SyncCommandError += new FileOperationLib.SyncCommandErrorEventHandler( this.wkaDataField.FileEvent.SyncComandErrorEvent );
            }

            // ツリービューフォルダ変更通知
            this.wkaDataField.ChangeFolder += new WorkArea.ChangeFolderEvent(this.ToolItem_Enable);
            // ChangeFolder also ends in ToolItem_Enable, the same handler that ToolbarRefresh
            // uses.
            this.wkaDataField.ToolsEvent.ProfileRefresh += new ToolsEventOperation.MailEvent(SetMailProfile);

            // Initialize runs after the handlers above are attached, and the tree-view handlers
            // that follow are attached only after it.
            this.wkaDataField.Initialize();

                    this.wkaDataField.ViewEvent.dictationTreeView.ChangeFolder += new WorkArea.ChangeFolderEvent(this.dictationTreeView_ChangeFolder);
                    // デバイスビューのドラッグ&ドロップ終了時にドロップダウンを閉じるイベントを受けるメソッドを登録
                    this.wkaDataField.ViewEvent.deviceTreeView.DeleteDeviceEvent += new DeviceTreeView.DeleteDeviceEventHandler(DropDownCancell);
                    // Both the add and the delete event go to the one DropDownCancell handler.
                    this.wkaDataField.ViewEvent.deviceTreeView.AddDeviceEvent += new DeviceTreeView.AddDeviceEventHandler(DropDownCancell);

            #region SendToHostApplication
            this.wkaDataField.mainHide += new EventHandler(wkaDataField_MainHide);
            #endregion

            #region 標準ツールバー通知

            //ドラックドロップを許可
            StandardToolbar.AllowItemReorder = true;
            // Reordering is allowed on all four toolbars, so users can drag items within each of
            // them.
            editToolbar.AllowItemReorder = true;
            MailToolbar.AllowItemReorder = true;
            VoiceToolbar.AllowItemReorder = true;

            #endregion

            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            // Progress 90 closes the file-operation and toolbar stage.
            SetProgressPos(ref splush, 90);

            sw.Reset();
            sw.Start();

            // ヘルプモジュールから必要なデータを取得する
            this.wkaDataField.HelpEvent.GetHelpTextPath();

            // Any early Close() in the gates above happens before this handler is attached.
            this.FormClosing += new FormClosingEventHandler(this.MainWindow_FormClosing);
            // resetCheck, the file toolItemRefreshEvent and the tools refresh event all end in
            // ToolItem_Enable.
            this.wkaDataField.PlayEvent.resetCheck += ToolItem_Enable;

            ((PlayEventOperation)this.wkaDataField.PlayEvent).PlayButtonEventOperation.ParentControl = playbackControlPanel; // for Playback app
            this.wkaDataField.FileEvent.toolItemRefreshEvent += new FileEventOperation.ToolItemRefreshEvent(this.ToolItem_Enable);
            this.wkaDataField.StatusBarChange += new FileOperationLib.ItemStatusChangedEventHandler(this.wkaDataField_StatusBarChange);
            ((PlayEventOperation)this.wkaDataField.PlayEvent).PlayButtonEventOperation.InformationWindow_Closed += new EventHandler(this.PlayButtonEventOperation_InformationWindowClosed);
            // Device相関 START
            this.wkaDataField.ToolsEvent.toolItemRefreshEvent += new ToolsEventOperation.ToolItemEvent(this.ToolItem_Enable);
            // Device相関 END

            dmStatusbar.IDWrite();

            // リモコン操作通知を登録
            ((PlayEventOperation)this.wkaDataField.PlayEvent).PlayButtonEventOperation.UpdateStateWrapper += new EventHandler(this.MainWindow_SelectSpeakerDisplaySwitch); // for Playback app
            ((PlayEventOperation)this.wkaDataField.PlayEvent).PlayButtonEventOperation.UpdateInstructionCommentPlay += new EventHandler(this.playButtonEvent_UpdateInstructionCommentPlay);


            // Device相関 START
            this.wkaDataField.XMLChange += new WorkArea.xmlChange(this.SetMailProfile);
            // Profile changes and send-and-receive completion reuse the two handlers that are also
            // called directly below.
            this.wkaDataField.ToolsEvent.SelectProfileChange += new ToolsEventOperation.ToolItemEvent(this.ToolsEvent_SelectProfileChange);
            this.wkaDataField.ToolsEvent.SendAndreceiveCompEvent += new ToolsEventOperation.ToolItemEvent(this.SendAndReceiveCheckOn);
            this.wkaDataField.ViewEvent.PropertyViewEvent += new EventHandler(this.propertyWindowMenuItem_Click);
            this.wkaDataField.UpdateDevcieEvent += new WorkArea.UpdateDevice(this.ToolBarEnableForAudioDevice);
            // Device相関 END

            this.OLE_Setting_ItemClick(null, null);
            // These handlers are called directly to set the initial state of the OLE, send/receive
            // and profile items. OLE_Setting_ItemClick gets a null sender and null args.
            this.SendAndReceiveCheckOn();
            // ToolsEvent_SelectProfileChange runs after SendAndReceiveCheckOn, the same order in
            // which their events are wired above.
            this.ToolsEvent_SelectProfileChange();

            #region 編集メニュー初期設定
            //一旦Falseに設定してグレーで初期化、Tab遷移等で自動的に変更される
            this.cutMenuItem.Enabled = false;
            this.copyMenuItem.Enabled = false;
            this.pasteMenuItem.Enabled = false;
            #endregion

            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            // Progress reaches 100 here, before the hotkeys, Init and device notification are set
            // up.
            SetProgressPos(ref splush, 100);

            sw.Reset();
            sw.Start();

            // The start-up hotkeys are set before Init runs.
            this.wkaDataField.ToolsEvent.SetStartHotkey();

            // Init runs after the splash reaches 100, inside the last timed stage.
            Init();

            // The visibility changes of the three panes are wired after Init.
            this.wkaDataField.FolderNavigationVisibleChange += new WorkArea.VisibleChangeEventHandler(this.WorkArea_FolderNavigationVisibleChange);
            this.wkaDataField.PropertyWindowVisibleChange += new WorkArea.VisibleChangeEventHandler(this.WorkArea_PropertyWindowVisibleChange);
            this.wkaDataField.InformationWindowVisibleChange += new WorkArea.VisibleChangeEventHandler(this.WorkArea_InformationWindowVisibleChange);

            //SendToHostApplication
            initWindowState = this.WindowState;
            // Both values are captured after the possible minimise above, so both hold Minimized
            // when the window starts hidden.
            preMinimizeState = this.WindowState;
            startRecordingWindow = false;
            // SizeChanged and Activated are attached last, so the earlier minimise does not reach
            // MainWindow_Size.
            this.SizeChanged += new EventHandler(MainWindow_Size);
            this.Activated += new EventHandler(this.activated_Form);
            // The controller is fetched again here and stored in a field; the earlier fetch only
            // decided whether to warn.
            this.deviceController = DeviceController.GetInstance(false);
            if (this.deviceController != null)
            {
                // The handler is attached before StartDeviceNotify, so no notification is raised
                // while no handler exists.
                this.deviceController.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(this.DeviceController_DeviceConnectionNotify);
                this.deviceController.StartDeviceNotify();
            }
            // ウィザードで設定が変更された場合は保存する
            if (isModified)
            {
                // Wizard changes are saved only after every handler and device notification is in
                // place. Nothing is saved when no wizard ran or it changed nothing.
                UtilDataManager.UpdateData();
            }

            // The last stage log covers the hotkeys, Init, the handlers, device notification and
            // any save.
            sw.Stop();
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow",
                string.Format("起動時間計測:{0} = {1}", runCount++, sw.Elapsed));
            // This final log line marks that construction reached its end, and none of the early
            // returns write it.
            Log.Output(Log.LogType.INFORMATION, "DictationModule.MainWindow", "MainWindow", "メインコンストラクタ終了");
        }
		#endregion
	}
}
