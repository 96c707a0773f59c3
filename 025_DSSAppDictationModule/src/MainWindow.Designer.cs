#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIControlLib;
using DSS.GUIResourceLib;

#endregion

namespace DSS.App.DictationModule
{
    /// <summary>
    /// Dictation Module main windows.
    /// </summary>
    public partial class MainWindow : System.Windows.Forms.Form
		{
			#region Windows Form Designer generated code

			/// <summary>
			/// Required method for Designer support - do not modify the contents 
			/// of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
				this.menuStrip1 = new System.Windows.Forms.MenuStrip();
				this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.newDictationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.editDictationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.startVideoConferenceRecordingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.convertDictationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
				this.importDictationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.exportDictationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
				this.splitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.joinMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
				this.encryptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.decryptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
				this.openDocumentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.associateWithDocumentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.removeAssociationWithDocumentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
				this.editJobDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.changeStatusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
				this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.folderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.newFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.addFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.removeFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.renameFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
				this.folderSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
				this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
				this.copyToFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.moveToFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.switchToPlaybackControlWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
				this.folderNavigationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.propertyWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.informationWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
				this.toolBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.standardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.editToolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.emailFTPMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.voiceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
				this.toolBarCustomizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.statusBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.playbackControlBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.gridlinesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
				this.columnToDisplayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize20MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize18MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize16MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize14MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize12MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize11MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize10MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize9MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize8MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fontSize7MenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.sortByMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.filterOnOffMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.inlineEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
				this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.playMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.playStopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.fastForwardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.rewindMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.nextIndexMarkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.previousIndexMarkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
				this.volumeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.volumeupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.volumedownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.speedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.speedupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.speeddownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toneupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.tonedownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.noiseCancellationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.noiseOffMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.noiseOneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.noiseTwoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.noiseThreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
				this.insertIndexMarkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.deleteIndexMarkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.viewAllIndexMarkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
				this.nextVerbalCommentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.previousVerbalCommentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.dictationInstructionCommentModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
				this.introScanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.voiceRecognitionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.doRealTimeVoiceRecognitionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparatorVR1 = new System.Windows.Forms.ToolStripSeparator();
				this.addToRecognitionQueueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.startRecognitionQueueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.stopRecognitionQueueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.moveToTheTopPositionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparatorVR2 = new System.Windows.Forms.ToolStripSeparator();
				this.requeueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.detailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparatorVR3 = new System.Windows.Forms.ToolStripSeparator();
				this.addToAdaptationDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.adaptAllFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.doVocabularyAdaptationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.doAcousticAdaptationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparatorVR4 = new System.Windows.Forms.ToolStripSeparator();
				this.removeFromTheQueueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.clearTheQueueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparatorVR5 = new System.Windows.Forms.ToolStripSeparator();
				this.checkAllItemsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.uncheckAllItemsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparatorVR6 = new System.Windows.Forms.ToolStripSeparator();
				this.voiceRecognitionSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparatorVR7 = new System.Windows.Forms.ToolStripSeparator();
				this.addFieldsToTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.submitForEmailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.selectSpeakerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.pCSpeakerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.minozaDeviceSpeakerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
				this.submitForFTPMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.sendAndReceiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.dropDownsendAndReceiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.sendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.receiveStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
				this.hotkeyOnOffMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.keyboardSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
				this.oleSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.linkedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.embeddedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
				this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();

				this.toolStripWizardSeparator = new System.Windows.Forms.ToolStripSeparator();
				this.setupWizardMenuItem = new System.Windows.Forms.ToolStripMenuItem();

				this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadFolderAMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadFolderBMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadFolderCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadFolderDMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadFolderEMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadFolderFMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadFolderGMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadSelectedFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.downloadAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
				this.uploadSelectedFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
				this.changeDeviceModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.changeStorageMedia  = new System.Windows.Forms.ToolStripMenuItem();
				this.syncronizeDateTimeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.deviceSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.contentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
				this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
				this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
				this.helpCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
				this.helpDictationModule = new System.Windows.Forms.ToolStripMenuItem();
				this.helpDeviceFirmware = new System.Windows.Forms.ToolStripMenuItem();
				this.launchLogToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.legalNoticeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.trademarksMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.thirdPartySoftwareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.aboutDictationModuleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.deviceManualDownloadSiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();

				this.StandardToolbar = new System.Windows.Forms.ToolStrip();
				this.StandardContext = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.NewDictationButton = new System.Windows.Forms.ToolStripButton();
				this.EditDictationButton = new System.Windows.Forms.ToolStripButton();
				this.ConvertDictationButton = new System.Windows.Forms.ToolStripButton();
				this.StartVoiceRecognitionButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
				this.ImportDictationButton = new System.Windows.Forms.ToolStripButton();
				this.ExportDictationButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
				this.SpritButton = new System.Windows.Forms.ToolStripButton();
				this.JoinButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
				this.EncryptButton = new System.Windows.Forms.ToolStripButton();
				this.DecryptButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
				this.InsertIndexButton = new System.Windows.Forms.ToolStripButton();
				this.DeleteIndexButton = new System.Windows.Forms.ToolStripButton();
				this.ViewAllIndexButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
				this.ChangeStatusButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
				this.RefreshButton = new System.Windows.Forms.ToolStripButton();
				this.SwichPlaybackButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
				this.HotKeyButton = new System.Windows.Forms.ToolStripButton();
				this.SelectSperkerButton = new System.Windows.Forms.ToolStripButton();

				this.editToolbar = new System.Windows.Forms.ToolStrip();
				this.Editcontext = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.CopyButton = new System.Windows.Forms.ToolStripButton();
				this.CutButton = new System.Windows.Forms.ToolStripButton();
				this.PasteButton = new System.Windows.Forms.ToolStripButton();
				this.DeleteButton = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
				this.CopyToFolderButton = new System.Windows.Forms.ToolStripButton();
				this.MoveToFolderButton = new System.Windows.Forms.ToolStripButton();

				this.MailToolbar = new System.Windows.Forms.ToolStrip();
				this.Mailcontext = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.SubmitEMailSplitButton = new System.Windows.Forms.ToolStripSplitButton();
				this.SubmitFTPButton = new System.Windows.Forms.ToolStripButton();
				this.SendRecerveSplitButton = new System.Windows.Forms.ToolStripSplitButton();

				this.VoiceToolbar = new System.Windows.Forms.ToolStrip();
				this.Voicecontext = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.doRealTimeVoiceRecognitionBtn = new System.Windows.Forms.ToolStripButton();
				this.addToRecognitionQueueBtn = new System.Windows.Forms.ToolStripButton();
				this.startRecognitionQueueBtn = new System.Windows.Forms.ToolStripButton();
				this.stopRecognitionQueueBtn = new System.Windows.Forms.ToolStripButton();
				this.requeueMenuItemBtn = new System.Windows.Forms.ToolStripButton();
				this.addToAdaptationBtn = new System.Windows.Forms.ToolStripButton();
				this.adaptAllFilesBtn = new System.Windows.Forms.ToolStripButton();
				this.doVocabularyAdaptationBtn = new System.Windows.Forms.ToolStripButton();
				this.doAcousticAdaptationBtn = new System.Windows.Forms.ToolStripButton();
				this.removeFromTheQueueBtn = new System.Windows.Forms.ToolStripButton();
				this.clearTheQueueBtn = new System.Windows.Forms.ToolStripButton();
				this.checkAllItemsBtn = new System.Windows.Forms.ToolStripButton();
				this.uncheckAllItemsBtn = new System.Windows.Forms.ToolStripButton();
				this.addFieldsToTemplateBtn = new System.Windows.Forms.ToolStripButton();

				this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
				this.wkaDataField = new WorkArea();
				this.dmStatusbar = new DSSStatusStrip();
				this.firstStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
				this.playbackControlPanel = new System.Windows.Forms.Panel();
				this._controlPanel = new ControlPanel();
				this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
				this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			    this.ContentsHelp = new System.Windows.Forms.HelpProvider();
                this.introscanButton = new System.Windows.Forms.ToolStripButton();
                this.editJobDataButton = new System.Windows.Forms.ToolStripButton();
                this.openDocumentButton = new System.Windows.Forms.ToolStripButton();
			    this.toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
                this.JumpToEndMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.JumpToTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.NoiseCancellationLevelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.StopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.associateDocumentButton = new System.Windows.Forms.ToolStripButton();
                this.removeAssociateDocumentButton = new System.Windows.Forms.ToolStripButton();
			    this.seperretor53 = new System.Windows.Forms.ToolStripSeparator();
                this.deviceWizardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripDeviceWizardSeparator = new System.Windows.Forms.ToolStripSeparator();
				this.menuStrip1.SuspendLayout();
				this.StandardToolbar.SuspendLayout();
				this.editToolbar.SuspendLayout();
				this.MailToolbar.SuspendLayout();
				this.toolStripContainer1.ContentPanel.SuspendLayout();
				this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
				this.toolStripContainer1.SuspendLayout();
				this.dmStatusbar.SuspendLayout();
				this.playbackControlPanel.SuspendLayout();
				this.SuspendLayout();

				this.splush.StepUpProgress(30);

					/////////////////////////////////////////////////
					// menuStrip1
					/////////////////////////////////////////////////
					/// 
				    this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				        this.fileMenuItem,
				        this.folderMenuItem,
				        this.editMenuItem,
				        this.viewMenuItem,
				        this.playMenuItem,
				        this.toolsMenuItem,
				       this.voiceRecognitionMenuItem,
                        this.deviceToolStripMenuItem,
				        this.helpMenuItem
				    });
				    this.menuStrip1.Location = new System.Drawing.Point(0, 0);
				    this.menuStrip1.Name = "menuStrip1";
				    this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
				this.ContentsHelp.SetShowHelp(this.menuStrip1, true);
				    this.menuStrip1.Size = new System.Drawing.Size(1015, 24);
				    this.menuStrip1.TabIndex = 0;
				    this.menuStrip1.Text = "menuStrip";


					                /////////////////////////////////////////////////
					                // fileMenuItem
					                /////////////////////////////////////////////////
					                /// 
					                    this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.newDictationMenuItem,
					                this.editDictationMenuItem, this.startVideoConferenceRecordingToolStripMenuItem,
					                this.convertDictationMenuItem,
					                this.toolStripSeparator1,
					                this.importDictationMenuItem,
					                this.exportDictationMenuItem,
					                this.toolStripSeparator2,
					                this.splitMenuItem,
					                this.joinMenuItem,
					                this.toolStripSeparator3,
					                this.encryptMenuItem,
					                this.decryptMenuItem,
					                this.toolStripSeparator5,
					                this.openDocumentMenuItem,
					                this.associateWithDocumentMenuItem,
					                this.removeAssociationWithDocumentMenuItem,
					                this.toolStripSeparator4,
                            this.editJobDataMenuItem,
					                this.changeStatusMenuItem,
					                this.toolStripSeparator6,
					                this.exitMenuItem});
					                    this.fileMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
					                    this.fileMenuItem.Name = "fileMenuItem";
					                    this.fileMenuItem.Size = new System.Drawing.Size(12, 20);
					this.fileMenuItem.DropDownOpened += new System.EventHandler(this.fileMenuItem_Click);
					this.fileMenuItem.DropDownClosed += new System.EventHandler(this.MenuItem_DropDownClosed);
					                        /////////////////////////////////////////////////
					                        // newDictationMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.newDictationMenuItem.Name = "newDictationMenuItem";
					                            this.newDictationMenuItem.Size = new System.Drawing.Size(133, 22);
					                            this.newDictationMenuItem.Click += new System.EventHandler(this.newDictationMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // editDictationMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.editDictationMenuItem.Name = "editDictationMenuItem";
					                            this.editDictationMenuItem.Size = new System.Drawing.Size(133, 22);
					            this.editDictationMenuItem.Click += new System.EventHandler(this.EditDictationMenuItem_Click);
					                            /////////////////////////////////////////////////
					                        // convertDictationMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.convertDictationMenuItem.Name = "convertDictationMenuItem";
					                            this.convertDictationMenuItem.Size = new System.Drawing.Size(133, 22);
					                            this.convertDictationMenuItem.Click += new System.EventHandler(this.ConvertDictationMenuItem_Click);

                            /////////////////////////////////////////////////
                            // startWebConferenceRecordingToolStripMenuItem
                            /////////////////////////////////////////////////
                            /// 
                            this.startVideoConferenceRecordingToolStripMenuItem.Name = "startWebConferenceRecordingToolStripMenuItem";
                            this.startVideoConferenceRecordingToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
                            this.startVideoConferenceRecordingToolStripMenuItem.Click += new System.EventHandler(this.startVideoConferenceRecording_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator1
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator1.Name = "toolStripSeparator1";
					                            this.toolStripSeparator1.Size = new System.Drawing.Size(130, 6);

					                        /////////////////////////////////////////////////
					                        // importDictationMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.importDictationMenuItem.Name = "importDictationMenuItem";
					                            this.importDictationMenuItem.Size = new System.Drawing.Size(133, 22);
					            this.importDictationMenuItem.Click += new System.EventHandler(this.importDictationMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // exportDictationMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.exportDictationMenuItem.Name = "exportDictationMenuItem";
					                            this.exportDictationMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.exportDictationMenuItem.Click += new System.EventHandler(this.exportDictationMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator2
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator2.Name = "toolStripSeparator2";
					                            this.toolStripSeparator2.Size = new System.Drawing.Size(130, 6);

					                        /////////////////////////////////////////////////
					                        // splitMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.splitMenuItem.Name = "splitMenuItem";
					                            this.splitMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+S";
					                            this.splitMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
					                            this.splitMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.splitMenuItem.Click += new System.EventHandler(this.splitMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // joinMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.joinMenuItem.Name = "joinMenuItem";
					                            this.joinMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+J";
					                            this.joinMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.J | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
					                            this.joinMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.joinMenuItem.Click += new System.EventHandler(this.joinMenuItem_Click);

					            /////////////////////////////////////////////////
					                        // toolStripSeparator3
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator3.Name = "toolStripSeparator3";
					                            this.toolStripSeparator3.Size = new System.Drawing.Size(130, 6);

					                        /////////////////////////////////////////////////
					                        // encryptMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.encryptMenuItem.Name = "encryptMenuItem";
					                            this.encryptMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+E";
					                            this.encryptMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
					                            this.encryptMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.encryptMenuItem.Click += new System.EventHandler(this.encryptMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // decryptMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.decryptMenuItem.Name = "decryptMenuItem";
					                            this.decryptMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+D";
					                            this.decryptMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
					                            this.decryptMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.decryptMenuItem.Click += new System.EventHandler(this.decryptMenuItem_Click);
					                            /////////////////////////////////////////////////
					                        // toolStripSeparator5
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator5.Name = "toolStripSeparator5";
					                            this.toolStripSeparator5.Size = new System.Drawing.Size(130, 6);

                    /////////////////////////////////////////////////
                    // Document /////////////////////////////////
                    /////////////////////////////////////////////////
                    /// 
                    this.openDocumentMenuItem.Name = "openDocumentMenuItem";
                    this.openDocumentMenuItem.Size = new System.Drawing.Size(133, 22);
                    this.openDocumentMenuItem.Click += new System.EventHandler(this.openDocumentMenuItem_Click);

                    this.associateWithDocumentMenuItem.Name = "associateWithDocumentMenuItem";
                    this.associateWithDocumentMenuItem.Size = new System.Drawing.Size(133, 22);
                    this.associateWithDocumentMenuItem.Click += new System.EventHandler(this.associateWithDocumentMenuItem_Click);
                    
                    this.removeAssociationWithDocumentMenuItem.Name = "removeAssociationWithDocumentMenuItem";
                    this.removeAssociationWithDocumentMenuItem.Size = new System.Drawing.Size(133, 22);
                    this.removeAssociationWithDocumentMenuItem.Click += new System.EventHandler(this.removeAssociationWithDocumentMenuItem_Click);

                    this.toolStripSeparator4.Name = "toolStripSeparator4";
                    this.toolStripSeparator4.Size = new System.Drawing.Size(130, 6);

                    /////////////////////////////////////////////////
                    // editJobDataMenuItem
                    /////////////////////////////////////////////////
                    /// 
                    this.editJobDataMenuItem.Name = "editJobDataMenuItem";
                    this.editJobDataMenuItem.Size = new System.Drawing.Size(133, 22);
					this.editJobDataMenuItem.Click += new System.EventHandler(this.editJobDataMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // changeStatusMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.changeStatusMenuItem.Name = "changeStatusMenuItem";
					                            this.changeStatusMenuItem.Size = new System.Drawing.Size(133, 22);
					                    this.changeStatusMenuItem.Click += new System.EventHandler(this.changeStatusMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator6
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator6.Name = "toolStripSeparator6";
					                            this.toolStripSeparator6.Size = new System.Drawing.Size(130, 6);

					                        /////////////////////////////////////////////////
					                        // exitMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.exitMenuItem.Name = "exitMenuItem";
					                            this.exitMenuItem.ShortcutKeyDisplayString = "Ctrl+W";
					                            this.exitMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
					                            this.exitMenuItem.Size = new System.Drawing.Size(133, 22);
					                    this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);

				    /////////////////////////////////////////////////
					                /// folderMenuItem
					                /////////////////////////////////////////////////
				    /// 
				        this.folderMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				    this.newFolderMenuItem,
				    this.addFolderMenuItem,
					    this.removeFolderMenuItem,
					    this.renameFolderMenuItem,
				    this.toolStripSeparator7,
				    this.folderSettingsMenuItem});
				    this.folderMenuItem.Name = "folderMenuItem";
				    this.folderMenuItem.Size = new System.Drawing.Size(12, 20);
				    this.folderMenuItem.DropDownOpened += new System.EventHandler(this.folderMenuItem_Click);
				    this.folderMenuItem.DropDownClosed += new System.EventHandler(this.MenuItem_DropDownClosed);
						                /////////////////////////////////////////////////
					                        // newFolderMenuItem
					                        /////////////////////////////////////////////////
				                        /// 
				                        this.newFolderMenuItem.Name = "newFolderMenuItem";
				                        this.newFolderMenuItem.Size = new System.Drawing.Size(65, 22);
				                        this.newFolderMenuItem.Click += new System.EventHandler(this.newFolderMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // addFolderMenuItem
					                        /////////////////////////////////////////////////
				                        /// 
				                            this.addFolderMenuItem.Name = "addFolderMenuItem";
				                            this.addFolderMenuItem.Size = new System.Drawing.Size(65, 22);
				                            this.addFolderMenuItem.Click += new System.EventHandler(this.addFolderMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // removeFolderMenuItem
					                        /////////////////////////////////////////////////
				                        /// 
				                            this.removeFolderMenuItem.Name = "removeFolderMenuItem";
					                            this.removeFolderMenuItem.Size = new System.Drawing.Size(65, 22);
				                            this.removeFolderMenuItem.Click += new System.EventHandler(this.removeFolderMenuItem_Click);

				                        /////////////////////////////////////////////////
					                        // renameFolderMenuItem
				                        /////////////////////////////////////////////////
				                        /// 
				                            this.renameFolderMenuItem.Name = "renameFolderMenuItem";
				                            this.renameFolderMenuItem.Size = new System.Drawing.Size(65, 22);
				                            this.renameFolderMenuItem.Click += new System.EventHandler(this.renameFolderMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator7
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator7.Name = "toolStripSeparator7";
					                            this.toolStripSeparator7.Size = new System.Drawing.Size(62, 6);

					                        /////////////////////////////////////////////////
					                        // folderSettingsMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.folderSettingsMenuItem.Name = "folderSettingsMenuItem";
					                            this.folderSettingsMenuItem.Size = new System.Drawing.Size(65, 22);
					                    this.folderSettingsMenuItem.Click += new System.EventHandler(this.folderSettingsMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // editMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.cutMenuItem,
					                this.copyMenuItem,
					                this.pasteMenuItem,
					                this.deleteMenuItem,
					                this.toolStripSeparator8,
					                this.selectAllMenuItem,
					                this.toolStripSeparator9,
					                this.copyToFolderMenuItem,
					                this.moveToFolderMenuItem});
					                                this.editMenuItem.Name = "editMenuItem";
					                                this.editMenuItem.Size = new System.Drawing.Size(12, 20);
					                this.editMenuItem.DropDownOpened += new System.EventHandler(this.editMenuItem_Click);
					this.editMenuItem.DropDownClosed += new System.EventHandler(this.editMenuItem_DropDownClosed);
					                        /////////////////////////////////////////////////
					                        // cutMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.cutMenuItem.Name = "cutMenuItem";
					                            this.cutMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
					                            this.cutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
					                            this.cutMenuItem.Size = new System.Drawing.Size(103, 22);
					                this.cutMenuItem.Click += new System.EventHandler(this.cutMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // copyMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.copyMenuItem.Name = "copyMenuItem";
					                            this.copyMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
					                            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
					                            this.copyMenuItem.Size = new System.Drawing.Size(103, 22);
					                this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // pasteMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.pasteMenuItem.Name = "pasteMenuItem";
					                            this.pasteMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
					                            this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
					                            this.pasteMenuItem.Size = new System.Drawing.Size(103, 22);
					                this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // deleteMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.deleteMenuItem.Name = "deleteMenuItem";
					            this.deleteMenuItem.ShortcutKeyDisplayString = "Ctrl+D";
					                            this.deleteMenuItem.Size = new System.Drawing.Size(103, 22);
					                this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator8
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator8.Name = "toolStripSeparator8";
					                            this.toolStripSeparator8.Size = new System.Drawing.Size(100, 6);

					                        /////////////////////////////////////////////////
					                        // selectAllMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.selectAllMenuItem.Name = "selectAllMenuItem";
					                            this.selectAllMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
					                            this.selectAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
					                            this.selectAllMenuItem.Size = new System.Drawing.Size(103, 22);
					                this.selectAllMenuItem.Click += new System.EventHandler(this.selectAllMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator9
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator9.Name = "toolStripSeparator9";
					                            this.toolStripSeparator9.Size = new System.Drawing.Size(100, 6);

					                        /////////////////////////////////////////////////
					                        // copyToFolderMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.copyToFolderMenuItem.Name = "copyToFolderMenuItem";
					                            this.copyToFolderMenuItem.Size = new System.Drawing.Size(103, 22);
					                this.copyToFolderMenuItem.Click += new System.EventHandler(this.copyToFolderMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // moveToFolderMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.moveToFolderMenuItem.Name = "moveToFolderMenuItem";
					                            this.moveToFolderMenuItem.Size = new System.Drawing.Size(103, 22);
					                this.moveToFolderMenuItem.Click += new System.EventHandler(this.moveToFolderMenuItem_Click);

				    /////////////////////////////////////////////////
					                /// viewMenuItem
					                /////////////////////////////////////////////////
				    /// 
				        this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				    this.switchToPlaybackControlWindowMenuItem,
				    this.toolStripSeparator10,
				    this.folderNavigationMenuItem,
				    this.propertyWindowMenuItem,
				    this.informationWindowMenuItem,
				    this.toolStripSeparator11,
				    this.toolBarMenuItem,
				    this.statusBarMenuItem,
				    this.playbackControlBarMenuItem,
				    this.gridlinesMenuItem,
				    this.toolStripSeparator12,
				    this.columnToDisplayMenuItem,
				    this.fontSizeMenuItem,
				    this.sortByMenuItem,
				    this.filterOnOffMenuItem,
					this.inlineEditMenuItem,
					this.toolStripSeparator13,
				    this.refreshMenuItem});
				    this.viewMenuItem.Name = "viewMenuItem";
				    this.viewMenuItem.Size = new System.Drawing.Size(12, 20);
				    	this.viewMenuItem.DropDownOpened += new System.EventHandler(this.WindowStatusCatch_DropDown);

				    this.viewMenuItem.DropDownClosed += new System.EventHandler(this.MenuItem_DropDownClosed);
					                        /////////////////////////////////////////////////
					                        // switchToPlaybackControlWindowMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.switchToPlaybackControlWindowMenuItem.Name = "switchToPlaybackControlWindowMenuItem";
					                            this.switchToPlaybackControlWindowMenuItem.ShortcutKeyDisplayString = "Ctrl+M";
					                            this.switchToPlaybackControlWindowMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
					                            this.switchToPlaybackControlWindowMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.switchToPlaybackControlWindowMenuItem.Click += new System.EventHandler(this.switchToPlaybackControlWindowMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator10
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator10.Name = "toolStripSeparator10";
					                            this.toolStripSeparator10.Size = new System.Drawing.Size(101, 6);

					                        /////////////////////////////////////////////////
					                        // folderNavigationMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                        this.folderNavigationMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
					                            this.folderNavigationMenuItem.Name = "folderNavigationMenuItem";
					                            this.folderNavigationMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.folderNavigationMenuItem.Click += new System.EventHandler(this.folderNavigationMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // propertyWindowMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.propertyWindowMenuItem.Name = "propertyWindowMenuItem";
					                            this.propertyWindowMenuItem.Size = new System.Drawing.Size(104, 22);
					                            this.propertyWindowMenuItem.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
					                this.propertyWindowMenuItem.Click += new System.EventHandler(this.propertyWindowMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // informationWindowMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.informationWindowMenuItem.Name = "informationWindowMenuItem";
					                            this.informationWindowMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.informationWindowMenuItem.Click += new System.EventHandler(this.informationWindowMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator11
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator11.Name = "toolStripSeparator11";
					                            this.toolStripSeparator11.Size = new System.Drawing.Size(101, 6);

					                        /////////////////////////////////////////////////
					                        // toolBarMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolBarMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.standardMenuItem,
					                this.editToolbarMenuItem,
					                this.emailFTPMenuItem,
					                this.voiceMenuItem,
					                this.toolStripSeparator14,
					                this.toolBarCustomizeMenuItem});
					                                this.toolBarMenuItem.Name = "toolBarMenuItem";
					                                this.toolBarMenuItem.Size = new System.Drawing.Size(104, 22);

					                        /////////////////////////////////////////////////
					                            // standardMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.standardMenuItem.Checked = true;
					                            this.standardMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
					                            this.standardMenuItem.Name = "standardMenuItem";
					                            this.standardMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.standardMenuItem.Click += new System.EventHandler(this.standardToolbarMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // editToolbarMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.editToolbarMenuItem.Checked = true;
					                            this.editToolbarMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
					                            this.editToolbarMenuItem.Name = "editToolbarMenuItem";
					                            this.editToolbarMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.editToolbarMenuItem.Click += new System.EventHandler(this.editToolbarMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // emailFTPMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.emailFTPMenuItem.Checked = true;
					                            this.emailFTPMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
					                            this.emailFTPMenuItem.Name = "emailFTPMenuItem";
					                            this.emailFTPMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.emailFTPMenuItem.Click += new System.EventHandler(this.emailFTPToolbarMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // voiceMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.voiceMenuItem.Checked = true;
					                            this.voiceMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
					                            this.voiceMenuItem.Name = "voiceMenuItem";
					                            this.voiceMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.voiceMenuItem.Click += new System.EventHandler(this.voiceToolbarMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator14
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator14.Name = "toolStripSeparator14";
					                            this.toolStripSeparator14.Size = new System.Drawing.Size(62, 6);

					                        /////////////////////////////////////////////////
					                        // toolBarCustomizeMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolBarCustomizeMenuItem.Name = "toolBarCustomizeMenuItem";
					                            this.toolBarCustomizeMenuItem.Size = new System.Drawing.Size(65, 22);
					                    this.toolBarCustomizeMenuItem.Click += new System.EventHandler(this.toolBarCustomizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // statusBarMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.statusBarMenuItem.Name = "statusBarMenuItem";
					                            this.statusBarMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.statusBarMenuItem.Click += new System.EventHandler(this.statusBarMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // playbackControlBarMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.playbackControlBarMenuItem.Name = "playbackControlBarMenuItem";
					                            this.playbackControlBarMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.playbackControlBarMenuItem.Click += new System.EventHandler(this.playbackControlBarMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // gridlinesMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.gridlinesMenuItem.Name = "gridlinesMenuItem";
					                            this.gridlinesMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.gridlinesMenuItem.Click += new System.EventHandler(this.gridlinesMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator12
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator12.Name = "toolStripSeparator12";
					                            this.toolStripSeparator12.Size = new System.Drawing.Size(101, 6);

					                        /////////////////////////////////////////////////
					                        // columnstToDisplayMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.columnToDisplayMenuItem.Name = "columnToDisplayMenuItem";
					                            this.columnToDisplayMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.columnToDisplayMenuItem.Click += new System.EventHandler(this.columnstToDisplayMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // fontSizeMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSizeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.fontSize20MenuItem,
					                this.fontSize18MenuItem,
					                this.fontSize16MenuItem,
					                this.fontSize14MenuItem,
					                this.fontSize12MenuItem,
					                this.fontSize11MenuItem,
					                this.fontSize10MenuItem,
					                this.fontSize9MenuItem,
					                this.fontSize8MenuItem,
					                this.fontSize7MenuItem});
					                                this.fontSizeMenuItem.Name = "fontMenuItem";
					                                this.fontSizeMenuItem.Size = new System.Drawing.Size(104, 22);

					                        /////////////////////////////////////////////////
					                            // fontSize20MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize20MenuItem.Name = "fontSize20MenuItem";
					                            this.fontSize20MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize20MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize18MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize18MenuItem.Name = "fontSize18MenuItem";
					                            this.fontSize18MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize18MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize16MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize16MenuItem.Name = "fontSize16MenuItem";
					                            this.fontSize16MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize16MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize14MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize14MenuItem.Name = "fontSize14MenuItem";
					                            this.fontSize14MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize14MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize12MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize12MenuItem.Name = "fontSize12MenuItem";
					                            this.fontSize12MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize12MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize11MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize11MenuItem.Name = "fontSize11MenuItem";
					                            this.fontSize11MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize11MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize10MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize10MenuItem.Name = "fontSize10MenuItem";
					                            this.fontSize10MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize10MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize9MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize9MenuItem.Name = "fontSize9MenuItem";
					                            this.fontSize9MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize9MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize8MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize8MenuItem.Name = "fontSize8MenuItem";
					                            this.fontSize8MenuItem.Size = new System.Drawing.Size(104, 22);
					                this.fontSize8MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // fontSize7MenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fontSize7MenuItem.Name = "fontSize7MenuItem";
					                            this.fontSize7MenuItem.Size = new System.Drawing.Size(104, 22);
					            this.fontSize7MenuItem.Click += new System.EventHandler(this.fontSizeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // sortByMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.sortByMenuItem.Name = "sortByMenuItem";
					                            this.sortByMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.sortByMenuItem.DropDownOpening += new System.EventHandler(this.sortByMenuItem_DropDownOpening);

					                        /////////////////////////////////////////////////
					                        // filterOnOffMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.filterOnOffMenuItem.Name = "filterOnOffMenuItem";
					                            this.filterOnOffMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.filterOnOffMenuItem.Click += new System.EventHandler(this.filterOnOffMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // inlineEditMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.inlineEditMenuItem.Name = "inlineEditMenuItem";
					                            this.inlineEditMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.inlineEditMenuItem.Click += new System.EventHandler(this.inlineEditMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator13
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator13.Name = "toolStripSeparator13";
					                            this.toolStripSeparator13.Size = new System.Drawing.Size(101, 6);

					                        /////////////////////////////////////////////////
					                        // refreshMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.refreshMenuItem.Name = "refreshMenuItem";
					                            this.refreshMenuItem.ShortcutKeyDisplayString = "F5";
					                            this.refreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
					                            this.refreshMenuItem.Size = new System.Drawing.Size(104, 22);
					                this.refreshMenuItem.Click += new System.EventHandler(this.refreshMenuItem_Click);

				    /////////////////////////////////////////////////
					                /// playMenuItem
					                /////////////////////////////////////////////////
				    /// 
				        this.playMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				    this.playStopMenuItem,
				    this.fastForwardMenuItem,
				    this.rewindMenuItem,
				    this.nextIndexMarkMenuItem,
				    this.previousIndexMarkMenuItem,
				    this.toolStripSeparator15,
				    this.volumeMenuItem,
				    this.speedMenuItem,
				    this.toneMenuItem,
				    this.noiseCancellationMenuItem,
				    this.toolStripSeparator16,
				    this.insertIndexMarkMenuItem,
				    this.deleteIndexMarkMenuItem,
				    this.viewAllIndexMarkMenuItem,
				    this.toolStripSeparator17,
				    this.nextVerbalCommentMenuItem,
				    this.previousVerbalCommentMenuItem,
				    this.dictationInstructionCommentModeMenuItem,
				    this.toolStripSeparator18,
				    this.introScanMenuItem,
                    this.JumpToTopMenuItem,
                    this.JumpToEndMenuItem,
                    this.NoiseCancellationLevelMenuItem,
                    this.StopMenuItem });
				    this.playMenuItem.Name = "playMenuItem";
				    this.playMenuItem.Size = new System.Drawing.Size(12, 20);
				    this.playMenuItem.DropDownOpened += new System.EventHandler(this.playMenuItem_DropDownOpened);
				    this.playMenuItem.DropDownClosed += new System.EventHandler(this.MenuItem_DropDownClosed);
					                        /////////////////////////////////////////////////
					                        // playStopMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.playStopMenuItem.Name = "playStopMenuItem";
					                            this.playStopMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.playStopMenuItem.Click += new System.EventHandler(this.playStopMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // fastForwardMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.fastForwardMenuItem.Name = "fastForwardMenuItem";
					                            this.fastForwardMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.fastForwardMenuItem.Click += new System.EventHandler(this.fastForwardMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // rewindMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.rewindMenuItem.Name = "rewindMenuItem";
					                            this.rewindMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.rewindMenuItem.Click += new System.EventHandler(this.rewindMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // nextIndexMarkMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.nextIndexMarkMenuItem.Name = "nextIndexMarkMenuItem";
					                            this.nextIndexMarkMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.nextIndexMarkMenuItem.Click += new System.EventHandler(this.nextIndexMarkMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // previousIndexMarkMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.previousIndexMarkMenuItem.Name = "previousIndexMarkMenuItem";
					                            this.previousIndexMarkMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.previousIndexMarkMenuItem.Click += new System.EventHandler(this.previousIndexMarkMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator15
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator15.Name = "toolStripSeparator15";
					                            this.toolStripSeparator15.Size = new System.Drawing.Size(86, 6);

					                        /////////////////////////////////////////////////
					                        // volumeMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.volumeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.volumeupMenuItem,
					                this.volumedownMenuItem});
					                                this.volumeMenuItem.Name = "volumeMenuItem";
					                                this.volumeMenuItem.Size = new System.Drawing.Size(89, 22);

					                        /////////////////////////////////////////////////
					                            // volumeupMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.volumeupMenuItem.Name = "volumeupMenuItem";
					                            this.volumeupMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.volumeupMenuItem.Click += new System.EventHandler(this.volumeupMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // volumedownMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.volumedownMenuItem.Name = "volumedownMenuItem";
					                            this.volumedownMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.volumedownMenuItem.Click += new System.EventHandler(this.volumedownMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // speedMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.speedMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.speedupMenuItem,
					                this.speeddownMenuItem});
					                                this.speedMenuItem.Name = "speedMenuItem";
					                                this.speedMenuItem.Size = new System.Drawing.Size(89, 22);

					                        /////////////////////////////////////////////////
					                            // speedupMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.speedupMenuItem.Name = "speedupMenuItem";
					                            this.speedupMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.speedupMenuItem.Click += new System.EventHandler(this.speedupMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // speeddownMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.speeddownMenuItem.Name = "speeddownMenuItem";
					                            this.speeddownMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.speeddownMenuItem.Click += new System.EventHandler(this.speeddownMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toneMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toneMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.toneupMenuItem,
					                this.tonedownMenuItem});
					                                this.toneMenuItem.Name = "toneMenuItem";
					                                this.toneMenuItem.Size = new System.Drawing.Size(89, 22);

					                        /////////////////////////////////////////////////
					                            // toneupMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toneupMenuItem.Name = "toneupMenuItem";
					                            this.toneupMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.toneupMenuItem.Click += new System.EventHandler(this.toneupMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // tonedownMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.tonedownMenuItem.Name = "tonedownMenuItem";
					                            this.tonedownMenuItem.Size = new System.Drawing.Size(65, 22);
					            this.tonedownMenuItem.Click += new System.EventHandler(this.tonedownMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // noiseCancellationMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.noiseCancellationMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.noiseOffMenuItem,
					                this.noiseOneMenuItem,
					                this.noiseTwoMenuItem,
					                this.noiseThreeMenuItem});
					                                this.noiseCancellationMenuItem.Name = "noiseCancellationMenuItem";
					                                this.noiseCancellationMenuItem.Size = new System.Drawing.Size(89, 22);

					                        /////////////////////////////////////////////////
					                            // noiseupMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.noiseOffMenuItem.Name = "noiseupMenuItem";
  					                            this.noiseOffMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.noiseOffMenuItem.Click += new System.EventHandler(this.noiseOffMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // noisedownMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.noiseOneMenuItem.Name = "noisedownMenuItem";
					                            this.noiseOneMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.noiseOneMenuItem.Click += new System.EventHandler(this.noiseOneMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // noiseTwoMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.noiseTwoMenuItem.Name = "noiseTwoMenuItem";
					                            this.noiseTwoMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.noiseTwoMenuItem.Click += new System.EventHandler(this.noiseTwoMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // noiseThreeMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.noiseThreeMenuItem.Name = "noiseThreeMenuItem";
					                            this.noiseThreeMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.noiseThreeMenuItem.Click += new System.EventHandler(this.noiseThreeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator16
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator16.Name = "toolStripSeparator16";
					                            this.toolStripSeparator16.Size = new System.Drawing.Size(86, 6);

					                        /////////////////////////////////////////////////
					                        // insertIndexMarkMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.insertIndexMarkMenuItem.Name = "insertIndexMarkMenuItem";
					                            this.insertIndexMarkMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.insertIndexMarkMenuItem.Click += new System.EventHandler(this.insertIndexMarkMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // deleteIndexMarkMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.deleteIndexMarkMenuItem.Name = "deleteIndexMarkMenuItem";
					                            this.deleteIndexMarkMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.deleteIndexMarkMenuItem.Click += new System.EventHandler(this.deleteIndexMarkMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // viewAllIndexMarkMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.viewAllIndexMarkMenuItem.Name = "viewAllIndexMarkMenuItem";
					                            this.viewAllIndexMarkMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.viewAllIndexMarkMenuItem.Click += new System.EventHandler(this.viewAllIndexMarkMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator17
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator17.Name = "toolStripSeparator17";
					                            this.toolStripSeparator17.Size = new System.Drawing.Size(86, 6);

					                        /////////////////////////////////////////////////
					                        // nextVerbalCommentMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.nextVerbalCommentMenuItem.Name = "nextVerbalCommentMenuItem";
					                            this.nextVerbalCommentMenuItem.Size = new System.Drawing.Size(89, 22);
					                            this.nextVerbalCommentMenuItem.Click += new System.EventHandler(this.nextVerbalCommentMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // previousVerbalCommentMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.previousVerbalCommentMenuItem.Name = "previousVerbalCommentMenuItem";
					                            this.previousVerbalCommentMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.previousVerbalCommentMenuItem.Click += new System.EventHandler(this.previousVerbalCommentMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // dictationInstructionCommentModeMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.dictationInstructionCommentModeMenuItem.Name = "dictationInstructionCommentModeMenuItem";
					                            this.dictationInstructionCommentModeMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.dictationInstructionCommentModeMenuItem.Click += new System.EventHandler(this.dictationInstructionCommentModeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator18
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator18.Name = "toolStripSeparator18";
					                            this.toolStripSeparator18.Size = new System.Drawing.Size(86, 6);

					                        /////////////////////////////////////////////////
					                        // introScanMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.introScanMenuItem.Name = "introScanMenuItem";
					                            this.introScanMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.introScanMenuItem.Click += new System.EventHandler(this.introScanMenuItem_Click);

                    /////////////////////////////////////////////////
                    // JumpToEndMenuItem
                    /////////////////////////////////////////////////
                    // 
                    this.JumpToEndMenuItem.Name = "JumpToEnd";
                    this.JumpToEndMenuItem.Size = new System.Drawing.Size(89, 22);
                    this.JumpToEndMenuItem.Click += new System.EventHandler(this.JumpToEnd_Click);
                    this.JumpToEndMenuItem.Visible = false;

                    /////////////////////////////////////////////////
                    // JumpToTopMenuItem
                    /////////////////////////////////////////////////
                    // 
                    this.JumpToTopMenuItem.Name = "JumpToTopMenuItem";
                    this.JumpToTopMenuItem.Size = new System.Drawing.Size(89, 22);
                    this.JumpToTopMenuItem.Click += new System.EventHandler(this.JumpToTop_Click);
                    this.JumpToTopMenuItem.Visible = false;

                    /////////////////////////////////////////////////
                    // NoiseCancellationLevelMenuItem
                    /////////////////////////////////////////////////
                    // 
                    this.NoiseCancellationLevelMenuItem.Name = "NoiseCancellationLevelMenuItem";
                    this.NoiseCancellationLevelMenuItem.Size = new System.Drawing.Size(89, 22);
                    this.NoiseCancellationLevelMenuItem.Click += new System.EventHandler(this.NoiseCancellationLevel_Click);
                    this.NoiseCancellationLevelMenuItem.Visible = false;

                    /////////////////////////////////////////////////
                    // StopMenuItem
                    /////////////////////////////////////////////////
                    // 
                    this.StopMenuItem.Name = "StopMenuItem";
                    this.StopMenuItem.Size = new System.Drawing.Size(89, 22);
                    this.StopMenuItem.Click += new System.EventHandler(this.Stop_Click);
                    this.StopMenuItem.Visible = false;

					            /////////////////////////////////////////////////
					                /// toolsMenuItem
					                /////////////////////////////////////////////////
					            /// 
					                this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					            this.selectSpeakerMenuItem,
					            this.toolStripSeparator19,
							                this.submitForEmailMenuItem,
							                this.submitForFTPMenuItem,
					            this.sendAndReceiveMenuItem,
					            this.toolStripSeparator20,					                                                        
							                this.hotkeyOnOffMenuItem,
					            this.keyboardSettingMenuItem,
					            this.toolStripSeparator21,
					                this.oleSettingsMenuItem,
					            this.toolStripSeparator22,
							                this.optionsMenuItem,
									        this.toolStripWizardSeparator,
					                this.setupWizardMenuItem});
					            this.toolsMenuItem.Name = "toolsMenuItem";
					                this.toolsMenuItem.Size = new System.Drawing.Size(12, 20);
					            this.toolsMenuItem.DropDownOpened += new System.EventHandler(this.toolsMenuItem_Click);
					this.toolsMenuItem.DropDownClosed += new System.EventHandler(this.MenuItem_DropDownClosed);
					                            /////////////////////////////////////////////////
					                            // submitForEmailMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.submitForEmailMenuItem.Name = "submitForEmailMenuItem";
					                                this.submitForEmailMenuItem.Size = new System.Drawing.Size(89, 22);

					                        /////////////////////////////////////////////////
					                            // selectSpeakerMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.selectSpeakerMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
					                {
					                this.pCSpeakerMenuItem,
					                this.minozaDeviceSpeakerMenuItem
					                });
					                                this.selectSpeakerMenuItem.Name = "selectSpeakerMenuItem";
					                                this.selectSpeakerMenuItem.Size = new System.Drawing.Size(89, 22);
					                                this.selectSpeakerMenuItem.DropDownOpened += new System.EventHandler(this.selectSpeakerMenuItem_DropDownOpened);

					                        /////////////////////////////////////////////////
					                            // pCSpeakerMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.pCSpeakerMenuItem.Name = "pCSpeakerMenuItem";
					                            this.pCSpeakerMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.pCSpeakerMenuItem.Click += new System.EventHandler(this.selectSpeakerMenuItem_Click);

					                        /////////////////////////////////////////////////
					                            // minozaDeviceSpeakerMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.minozaDeviceSpeakerMenuItem.Name = "minozaDeviceSpeakerMenuItem";
					                            this.minozaDeviceSpeakerMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.minozaDeviceSpeakerMenuItem.Click += new System.EventHandler(this.selectSpeakerMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator19
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator19.Name = "toolStripSeparator19";
					                            this.toolStripSeparator19.Size = new System.Drawing.Size(86, 6);

					                            /////////////////////////////////////////////////
					                            // submitForFTPMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.submitForFTPMenuItem.Name = "submitForFTPMenuItem";
					                                this.submitForFTPMenuItem.Size = new System.Drawing.Size(89, 22);
					                    this.submitForFTPMenuItem.Click += new System.EventHandler(this.submitForFTPMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // sendAndReceiveMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.sendAndReceiveMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.dropDownsendAndReceiveMenuItem,
					                this.sendMenuItem,
					                this.receiveStripMenuItem});
					                                this.sendAndReceiveMenuItem.Name = "sendAndReceiveMenuItem";
					                                this.sendAndReceiveMenuItem.Size = new System.Drawing.Size(89, 22);

					                        /////////////////////////////////////////////////
					                            // dropDownsendAndReceiveMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.dropDownsendAndReceiveMenuItem.Checked = true;
					                            this.dropDownsendAndReceiveMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
					                            this.dropDownsendAndReceiveMenuItem.Name = "dropDownsendAndReceiveMenuItem";
					                            this.dropDownsendAndReceiveMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.dropDownsendAndReceiveMenuItem.Click += new System.EventHandler(this.sendAndReceiveCheck_Click);

					                        /////////////////////////////////////////////////
					                            // sendMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.sendMenuItem.Name = "sendMenuItem";
					                            this.sendMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.sendMenuItem.Click += new System.EventHandler(this.sendAndReceiveCheck_Click);

					                        /////////////////////////////////////////////////
					                            // receiveStripMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.receiveStripMenuItem.Name = "receiveStripMenuItem";
					                            this.receiveStripMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.receiveStripMenuItem.Click += new System.EventHandler(this.sendAndReceiveCheck_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator20
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator20.Name = "toolStripSeparator20";
					                            this.toolStripSeparator20.Size = new System.Drawing.Size(86, 6);

					                        /////////////////////////////////////////////////
					                        // hotkeyOnOffMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.hotkeyOnOffMenuItem.Name = "hotkeyOnOffMenuItem";
					                            this.hotkeyOnOffMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.hotkeyOnOffMenuItem.Click += new System.EventHandler(this.hotkeyOnOffMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // keyboardSettingMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.keyboardSettingMenuItem.Name = "keyboardSettingMenuItem";
					                            this.keyboardSettingMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.keyboardSettingMenuItem.Click += new System.EventHandler(this.keyboardSettingMenuItem_Click);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator21
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator21.Name = "toolStripSeparator21";
					                            this.toolStripSeparator21.Size = new System.Drawing.Size(86, 6);

					                        /////////////////////////////////////////////////
					                        // oleSettingsMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.oleSettingsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.linkedMenuItem,
					                this.embeddedMenuItem});
					                                this.oleSettingsMenuItem.Name = "oleSettingsMenuItem";
					                                this.oleSettingsMenuItem.Size = new System.Drawing.Size(89, 22);

					                        /////////////////////////////////////////////////
					                            // linkedMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.linkedMenuItem.Name = "linkedMenuItem";
					                            this.linkedMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.linkedMenuItem.Click += new System.EventHandler(this.OLE_Setting_ItemClick);

					                        /////////////////////////////////////////////////
					                            // embeddedMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.embeddedMenuItem.Checked = true;
					                            this.embeddedMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
					                            this.embeddedMenuItem.Name = "embeddedMenuItem";
					                            this.embeddedMenuItem.Size = new System.Drawing.Size(65, 22);
					                this.embeddedMenuItem.Click += new System.EventHandler(this.OLE_Setting_ItemClick);

					                        /////////////////////////////////////////////////
					                        // toolStripSeparator22
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripSeparator22.Name = "toolStripSeparator22";
					                            this.toolStripSeparator22.Size = new System.Drawing.Size(86, 6);

					                        /////////////////////////////////////////////////
					                        // optionsMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.optionsMenuItem.Name = "optionsMenuItem";
					                            this.optionsMenuItem.Size = new System.Drawing.Size(89, 22);
					                this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);

                    		                        /////////////////////////////////////////////////
					                        // toolStripWizardSeparator
					                        /////////////////////////////////////////////////
					                        /// 
					                            this.toolStripWizardSeparator.Name = "toolStripWizardSeparator";
					                            this.toolStripWizardSeparator.Size = new System.Drawing.Size(86, 6);

		                        /////////////////////////////////////////////////
					                        // setupWizardMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
					            this.setupWizardMenuItem.Name = "setupWizardMenuItem";
					            this.setupWizardMenuItem.Size = new System.Drawing.Size(89, 22);
					            this.setupWizardMenuItem.Click += new System.EventHandler(this.setupWizardMenuItem_Click);

	                               

				    /////////////////////////////////////////////////
					                /// voiceRecognitionMenuItem
					                /////////////////////////////////////////////////
					            /// 
					                this.voiceRecognitionMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					    this.doRealTimeVoiceRecognitionMenuItem,
					    this.toolStripSeparatorVR1,
					    this.addToRecognitionQueueMenuItem,
					    this.startRecognitionQueueMenuItem,
					    this.stopRecognitionQueueMenuItem,
					    this.moveToTheTopPositionMenuItem,
					    this.toolStripSeparatorVR2,
					    this.requeueMenuItem,
					    this.detailsMenuItem,
					    this.toolStripSeparatorVR3,
					    this.addToAdaptationDataMenuItem,
					    this.adaptAllFilesMenuItem,
					    this.doVocabularyAdaptationMenuItem,
					    this.doAcousticAdaptationMenuItem,
					    this.toolStripSeparatorVR4,
					    this.removeFromTheQueueMenuItem,
					    this.clearTheQueueMenuItem,
					    this.toolStripSeparatorVR5,
					    this.checkAllItemsMenuItem,
					    this.uncheckAllItemsMenuItem,
					    this.toolStripSeparatorVR6,
					    this.addFieldsToTemplateMenuItem,
					    this.toolStripSeparatorVR7,
					    this.voiceRecognitionSettingsMenuItem});
					    this.voiceRecognitionMenuItem.Name = "voiceRecognitionMenuItem";
					    this.voiceRecognitionMenuItem.Size = new System.Drawing.Size(12, 20);
					    this.voiceRecognitionMenuItem.DropDownOpened += new System.EventHandler(this.voiceRecognitionMenuItem_Click);
					this.voiceRecognitionMenuItem.DropDownClosed += new System.EventHandler(this.MenuItem_DropDownClosed);
					                            /////////////////////////////////////////////////
					                                // doRealTimeVoiceRecognitionMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.doRealTimeVoiceRecognitionMenuItem.Name = "doRealTimeVoiceRecognitionMenuItem";
					                                this.doRealTimeVoiceRecognitionMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.doRealTimeVoiceRecognitionMenuItem.Click += new System.EventHandler(this.DoRealTimeVoiceRecognitionMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // toolStripSeparatorVR1
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparatorVR1.Name = "toolStripSeparatorVR1";
					                                this.toolStripSeparatorVR1.Size = new System.Drawing.Size(133, 6);

					                            /////////////////////////////////////////////////
					                                // addToRecognitionQueueMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.addToRecognitionQueueMenuItem.Name = "addToRecognitionQueueMenuItem";
					                                this.addToRecognitionQueueMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.addToRecognitionQueueMenuItem.Click += new System.EventHandler(this.AddToRecognitionQueueMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // startRecognitionQueueMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.startRecognitionQueueMenuItem.Name = "startRecognitionQueueMenuItem";
					                                this.startRecognitionQueueMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.startRecognitionQueueMenuItem.Click += new System.EventHandler(this.StartRecognitionQueueMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // stopRecognitionQueueMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.stopRecognitionQueueMenuItem.Name = "stopRecognitionQueueMenuItem";
					                                this.stopRecognitionQueueMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.stopRecognitionQueueMenuItem.Click += new System.EventHandler(this.StopRecognitionQueueMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // moveToTheTopPositionMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.moveToTheTopPositionMenuItem.Name = "moveToTheTopPositionMenuItem";
					                                this.moveToTheTopPositionMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.moveToTheTopPositionMenuItem.Click += new System.EventHandler(this.MoveToTheTopPositionMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // toolStripSeparatorVR2
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparatorVR2.Name = "toolStripSeparatorVR2";
					                                this.toolStripSeparatorVR2.Size = new System.Drawing.Size(133, 6);

					                            /////////////////////////////////////////////////
					                                // requeueMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.requeueMenuItem.Name = "requeueMenuItem";
					                                this.requeueMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.requeueMenuItem.Click += new System.EventHandler(this.RequeueMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // detailsMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.detailsMenuItem.Name = "detailsMenuItem";
					                                this.detailsMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.detailsMenuItem.Click += new System.EventHandler(this.DetailsMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // toolStripSeparatorVR3
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparatorVR3.Name = "toolStripSeparatorVR3";
					                                this.toolStripSeparatorVR3.Size = new System.Drawing.Size(133, 6);
					                        /////////////////////////////////////////////////
					                                // adaptAllFilesMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.adaptAllFilesMenuItem.Name = "adaptAllFilesMenuItem";
					                                this.adaptAllFilesMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.adaptAllFilesMenuItem.Click += new System.EventHandler(this.AdaptAllFilesMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // addToAdaptationDataMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.addToAdaptationDataMenuItem.Name = "addToAdaptationDataMenuItem";
					                                this.addToAdaptationDataMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.addToAdaptationDataMenuItem.Click += new System.EventHandler(this.AddToAdaptationDataMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // doVocabularyAdaptationMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.doVocabularyAdaptationMenuItem.Name = "doVocabularyAdaptationMenuItem";
					                                this.doVocabularyAdaptationMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.doVocabularyAdaptationMenuItem.Click += new System.EventHandler(this.DoVocabularyAdaptationMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // doAcousticAdaptationMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.doAcousticAdaptationMenuItem.Name = "doAcousticAdaptationMenuItem";
					                                this.doAcousticAdaptationMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.doAcousticAdaptationMenuItem.Click += new System.EventHandler(this.DoAcousticAdaptationMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // toolStripSeparatorVR4
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparatorVR4.Name = "toolStripSeparatorVR4";
					                                this.toolStripSeparatorVR4.Size = new System.Drawing.Size(133, 6);
					                        /////////////////////////////////////////////////
					                                // removeFromTheQueueMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.removeFromTheQueueMenuItem.Name = "removeFromTheQueueMenuItem";
					                                this.removeFromTheQueueMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.removeFromTheQueueMenuItem.Click += new System.EventHandler(this.RemoveFromTheQueueMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // clearTheQueueMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.clearTheQueueMenuItem.Name = "clearTheQueueMenuItem";
					                                this.clearTheQueueMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.clearTheQueueMenuItem.Click += new System.EventHandler(this.ClearTheQueueMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // toolStripSeparatorVR5
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparatorVR5.Name = "toolStripSeparatorVR5";
					                                this.toolStripSeparatorVR5.Size = new System.Drawing.Size(133, 6);
					                        /////////////////////////////////////////////////
					                                // checkAllItemsMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.checkAllItemsMenuItem.Name = "checkAllItemsMenuItem";
					                                this.checkAllItemsMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.checkAllItemsMenuItem.Click += new System.EventHandler(this.CheckAllItemsInVRQueueMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // uncheckAllItemsMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.uncheckAllItemsMenuItem.Name = "uncheckAllItemsMenuItem";
					                                this.uncheckAllItemsMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.uncheckAllItemsMenuItem.Click += new System.EventHandler(this.UncheckAllItemsInVRQueueMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // toolStripSeparatorVR6
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparatorVR6.Name = "toolStripSeparatorVR6";
					                                this.toolStripSeparatorVR6.Size = new System.Drawing.Size(133, 6);

					                        /////////////////////////////////////////////////
					                                // vrSettings
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.voiceRecognitionSettingsMenuItem.Name = "voiceRecognitionSettingsMenuItem";
					                                this.voiceRecognitionSettingsMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.voiceRecognitionSettingsMenuItem.Click += new System.EventHandler(this.VoiceRecognitionSettingsMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // toolStripSeparatorVR7
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparatorVR7.Name = "toolStripSeparatorVR7";
					                                this.toolStripSeparatorVR7.Size = new System.Drawing.Size(133, 6);
					                            /////////////////////////////////////////////////
					                                // addFieldsToTemplateMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.addFieldsToTemplateMenuItem.Name = "addFieldsToTemplateMenuItem";
					                                this.addFieldsToTemplateMenuItem.Size = new System.Drawing.Size(133, 22);
					                this.addFieldsToTemplateMenuItem.Click += new System.EventHandler(this.AddFieldsToTemplateMenuItem_Click);

				    /////////////////////////////////////////////////
					                /// deviceToolStripMenuItem
					                /////////////////////////////////////////////////
				    /// 
				    this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				    this.downloadFolderAMenuItem,
				    this.downloadFolderBMenuItem,
				    this.downloadFolderCMenuItem,
				    this.downloadFolderDMenuItem,
				    this.downloadFolderEMenuItem,
				    this.downloadFolderFMenuItem,
				    this.downloadFolderGMenuItem,
				    this.downloadSelectedFilesMenuItem,
				    this.downloadAllMenuItem,
				    this.toolStripSeparator23,
				    this.uploadSelectedFilesMenuItem,
				    this.toolStripSeparator24,
				    this.changeDeviceModeMenuItem,
				    this.changeStorageMedia,
				    this.syncronizeDateTimeMenuItem,
				    this.deviceSettingsMenuItem,
				    this.toolStripDeviceWizardSeparator,
				    this.deviceWizardMenuItem });
				    this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
				    this.deviceToolStripMenuItem.Size = new System.Drawing.Size(12, 20);
				    this.deviceToolStripMenuItem.DropDownOpened += new System.EventHandler(this.deviceMenuItem_Click);
				    this.deviceToolStripMenuItem.DropDownClosed += new System.EventHandler(this.MenuItem_DropDownClosed);
					                                /////////////////////////////////////////////////
					                                // downloadFolderAMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadFolderAMenuItem.Name = "downloadFolderAMenuItem";
					                                    this.downloadFolderAMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadFolderAMenuItem.Click += new System.EventHandler(this.downloadFolderAMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadFolderBMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadFolderBMenuItem.Name = "downloadFolderBMenuItem";
					                                    this.downloadFolderBMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadFolderBMenuItem.Click += new System.EventHandler(this.downloadFolderBMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadFolderCMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadFolderCMenuItem.Name = "downloadFolderCMenuItem";
					                                    this.downloadFolderCMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadFolderCMenuItem.Click += new System.EventHandler(this.downloadFolderCMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadFolderDMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadFolderDMenuItem.Name = "downloadFolderDMenuItem";
					                                    this.downloadFolderDMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadFolderDMenuItem.Click += new System.EventHandler(this.downloadFolderDMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadFolderEMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadFolderEMenuItem.Name = "downloadFolderEMenuItem";
					                                    this.downloadFolderEMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadFolderEMenuItem.Click += new System.EventHandler(this.downloadFolderEMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadFolderFMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadFolderFMenuItem.Name = "downloadFolderFMenuItem";
					                                    this.downloadFolderFMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadFolderFMenuItem.Click += new System.EventHandler(this.downloadFolderFMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadFolderGMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadFolderGMenuItem.Name = "downloadFolderGMenuItem";
					                                    this.downloadFolderGMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadFolderGMenuItem.Click += new System.EventHandler(this.downloadFolderGMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadSelectedFilesMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadSelectedFilesMenuItem.Name = "downloadSelectedFilesMenuItem";
					                                    this.downloadSelectedFilesMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadSelectedFilesMenuItem.Click += new System.EventHandler(this.downloadSelectedFilesMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // downloadAllMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.downloadAllMenuItem.Name = "downloadAllMenuItem";
					                                    this.downloadAllMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.downloadAllMenuItem.Click += new System.EventHandler(this.downloadAllMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // toolStripSeparator23
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.toolStripSeparator23.Name = "toolStripSeparator23";
					                                    this.toolStripSeparator23.Size = new System.Drawing.Size(131, 6);

					                                /////////////////////////////////////////////////
					                                // uploadSelectedFilesMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.uploadSelectedFilesMenuItem.Name = "uploadSelectedFilesMenuItem";
					                                    this.uploadSelectedFilesMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.uploadSelectedFilesMenuItem.Click += new System.EventHandler(this.uploadSelectedFilesMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // toolStripSeparator24
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.toolStripSeparator24.Name = "toolStripSeparator24";
					                                    this.toolStripSeparator24.Size = new System.Drawing.Size(131, 6);

					                                /////////////////////////////////////////////////
					                                // changeDeviceModeMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.changeDeviceModeMenuItem.Name = "changeDeviceModeMenuItem";
					                                    this.changeDeviceModeMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.changeDeviceModeMenuItem.Click += new System.EventHandler(this.changeDeviceModeMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // changeStorageMedia
					                                /////////////////////////////////////////////////
					                                /// 
					                                this.changeStorageMedia.Name = "changeStorageMediaMenuItem";
					                                this.changeStorageMedia.Size = new System.Drawing.Size(134, 22);
					                                this.changeStorageMedia.Click += new System.EventHandler(this.changeStorageMediaMenuItem_Click);
                    
					                        /////////////////////////////////////////////////
					                                // syncronizeDateTimeMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.syncronizeDateTimeMenuItem.Name = "syncronizeDateTimeMenuItem";
					                                    this.syncronizeDateTimeMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.syncronizeDateTimeMenuItem.Click += new System.EventHandler(this.syncronizeDateTimeMenuItem_Click);

					                        /////////////////////////////////////////////////
					                                // deviceSettingsMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.deviceSettingsMenuItem.Name = "deviceSettingsMenuItem";
					                                    this.deviceSettingsMenuItem.Size = new System.Drawing.Size(134, 22);
					                    this.deviceSettingsMenuItem.Click += new System.EventHandler(this.deviceSettingsMenuItem_Click);

					                        /////////////////////////////////////////////////
					        // deviceWizardMenuItem
					        /////////////////////////////////////////////////
					        /// 
					        this.deviceWizardMenuItem.Name = "deviceWizardMenuItem";
					        this.deviceWizardMenuItem.Size = new System.Drawing.Size(134, 22);
					        this.deviceWizardMenuItem.Click += new System.EventHandler(this.deviceWizardMenuItem_Click);

					                /////////////////////////////////////////////////
					                // helpMenuItem
					                /////////////////////////////////////////////////
					                /// 
					                    this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                this.contentsMenuItem,
					                this.toolStripSeparator33,
					                this.helpCheckUpdate,
                                    this.deviceManualDownloadSiteMenuItem,
					                this.toolStripSeparator35,					                
					                this.launchLogToolMenuItem,
					                this.toolStripSeparator36,
					                this.legalNoticeMenuItem,
					                this.aboutDictationModuleMenuItem});
					                                this.helpMenuItem.Name = "helpMenuItem";
					                                this.helpMenuItem.Size = new System.Drawing.Size(12, 20);
					                this.helpMenuItem.DropDownOpened += new System.EventHandler(this.helpMenuItem_Click);


					                            /////////////////////////////////////////////////
					                                // contentsMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.contentsMenuItem.Name = "contentsMenuItem";
					                                this.contentsMenuItem.ShortcutKeyDisplayString = "F1";
					                                this.contentsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
					                                this.contentsMenuItem.Size = new System.Drawing.Size(83, 22);
					                this.contentsMenuItem.Click += new System.EventHandler(this.contentsMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // toolStripSeparator33
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparator33.Name = "toolStripSeparator33";
					                                this.toolStripSeparator33.Size = new System.Drawing.Size(80, 6);

					                            /////////////////////////////////////////////////
					                                // toolStripSeparator35
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparator35.Name = "toolStripSeparator35";
					                                this.toolStripSeparator35.Size = new System.Drawing.Size(80, 6);

					                            /////////////////////////////////////////////////
					                                // toolStripSeparator36
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.toolStripSeparator36.Name = "toolStripSeparator36";
					                                this.toolStripSeparator36.Size = new System.Drawing.Size(80, 6);

					                            /////////////////////////////////////////////////
					                                // helpCheckUpdate
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.helpCheckUpdate.Name = "helpCheckUpdate";
					                                this.helpCheckUpdate.Size = new System.Drawing.Size(83, 22);
					                this.helpCheckUpdate.Click += new System.EventHandler(this.helpDictationModule_Click);

					                            /////////////////////////////////////////////////
					                            // helpDictationModule
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.helpDictationModule.Name = "helpDictationModule";
					                                this.helpDictationModule.Size = new System.Drawing.Size(65, 22);
					                this.helpDictationModule.Click += new System.EventHandler(this.helpDictationModule_Click);

					                            /////////////////////////////////////////////////
					                            // helpDeviceFirmware
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.helpDeviceFirmware.Name = "helpDeviceFirmware";
					                                this.helpDeviceFirmware.Size = new System.Drawing.Size(65, 22);
					                this.helpDeviceFirmware.Click += new System.EventHandler(this.helpDeviceFirmware_Click);

					                        /////////////////////////////////////////////////
					                            // launchLogToolMenuItem
					                        /////////////////////////////////////////////////
					                        /// 
										            this.launchLogToolMenuItem.Name = "launchLogToolMenuItem";
					                                this.launchLogToolMenuItem.Size = new System.Drawing.Size(65, 22);
					                            this.launchLogToolMenuItem.Click += new System.EventHandler(this.launchLogToolMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                // legalNoticeMenuItem
					                            /////////////////////////////////////////////////
					                            /// 
					                                this.legalNoticeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					                    this.trademarksMenuItem,
					                    this.thirdPartySoftwareMenuItem});
					                                    this.legalNoticeMenuItem.Name = "legalNoticeMenuItem";
					                                    this.legalNoticeMenuItem.Size = new System.Drawing.Size(65, 22);

					                            /////////////////////////////////////////////////
					                                    // trademarksMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.trademarksMenuItem.Name = "trademarksMenuItem";
					                                    this.trademarksMenuItem.Size = new System.Drawing.Size(65, 22);
					                    this.trademarksMenuItem.Click += new System.EventHandler(this.trademarksMenuItem_Click);

					                            /////////////////////////////////////////////////
					                                    // thirdPartySoftwareMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.thirdPartySoftwareMenuItem.Name = "thirdPartySoftwareMenuItem";
					                                    this.thirdPartySoftwareMenuItem.Size = new System.Drawing.Size(65, 22);
					                    this.thirdPartySoftwareMenuItem.Click += new System.EventHandler(this.thirdPartySoftwareMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // aboutDictationModuleMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.aboutDictationModuleMenuItem.Name = "aboutDictationModuleMenuItem";
					                                    this.aboutDictationModuleMenuItem.Size = new System.Drawing.Size(83, 22);
					                    this.aboutDictationModuleMenuItem.Click += new System.EventHandler(this.aboutDictationModuleMenuItem_Click);

					                                /////////////////////////////////////////////////
					                                // deviceManualDownloadSiteMenuItem
					                                /////////////////////////////////////////////////
					                                /// 
					                                    this.deviceManualDownloadSiteMenuItem.Name = "deviceManualDownloadSiteMenuItem";
					                                    this.deviceManualDownloadSiteMenuItem.Size = new System.Drawing.Size(83, 22);
					                    this.deviceManualDownloadSiteMenuItem.Click += new System.EventHandler(this.deviceManualDownloadSiteMenuItem_Click);

					/////////////////////////////////////////////////
					// StandardToolbar
					/////////////////////////////////////////////////
					// 
					this.StandardToolbar.Anchor = ((AnchorStyles)(AnchorStyles.Left));
					this.StandardToolbar.ContextMenuStrip = StandardContext;
					this.StandardToolbar.Dock = System.Windows.Forms.DockStyle.None;
					this.StandardToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.NewDictationButton,
					this.EditDictationButton,
					this.ConvertDictationButton,
					this.StartVoiceRecognitionButton,
					this.toolStripSeparator25,
					this.ImportDictationButton,
					this.ExportDictationButton,
					this.toolStripSeparator26,
					this.SpritButton,
					this.JoinButton,
					this.toolStripSeparator27,
					this.EncryptButton,
					this.DecryptButton,
					this.toolStripSeparator28,
					this.openDocumentButton,
					this.associateDocumentButton,
					this.removeAssociateDocumentButton,
			        this.toolStripSeparator50,
					this.InsertIndexButton,
					this.DeleteIndexButton,
					this.ViewAllIndexButton,
			        this.introscanButton,
					this.toolStripSeparator30,
                    this.editJobDataButton,
					this.ChangeStatusButton,
					this.toolStripSeparator29,
					this.RefreshButton,
					this.SwichPlaybackButton,
					this.toolStripSeparator31,
					this.HotKeyButton,
					this.SelectSperkerButton});
					this.StandardToolbar.Location = new System.Drawing.Point(0, 0);
					this.StandardToolbar.Name = "StandardToolbar";
					this.StandardToolbar.Padding = new Padding(0);
					this.StandardToolbar.RenderMode = ToolStripRenderMode.ManagerRenderMode;
					this.StandardToolbar.BackColor = Color.FromArgb(0xFF,0xFF,0xFF);

                    this.StandardToolbar.Size = new System.Drawing.Size(544, 25);
				this.StandardToolbar.MinimumSize = new Size(5, 25);
					this.StandardToolbar.TabIndex = 2;
				this.StandardToolbar.Text = "toolStrip1";

					/////////////////////////////////////////////////
					// ToolBarContext
					/////////////////////////////////////////////////
					// 
				this.StandardContext.Name = "ToolBarContext";
				this.StandardContext.ShowCheckMargin = true;
					this.StandardContext.Size = new System.Drawing.Size(83, 4);

					/////////////////////////////////////////////////
					// NewDictationButton
					/////////////////////////////////////////////////
					// 
					this.NewDictationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.NewDictationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.NewDictationButton.Name = "NewDictationButton";
					this.NewDictationButton.Size = new System.Drawing.Size(23, 22);
					this.NewDictationButton.Click += new System.EventHandler(this.newDictationMenuItem_Click);

					/////////////////////////////////////////////////
					// EditDictationButton
					/////////////////////////////////////////////////
					// 
					this.EditDictationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.EditDictationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.EditDictationButton.Name = "EditDictationButton";
					this.EditDictationButton.Size = new System.Drawing.Size(23, 22);
					this.EditDictationButton.Click += new System.EventHandler(this.EditDictationMenuItem_Click);
					/////////////////////////////////////////////////
					// ConvertDictationButton
					/////////////////////////////////////////////////
					// 
					this.ConvertDictationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.ConvertDictationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.ConvertDictationButton.Name = "ConvertDictationButton";
					this.ConvertDictationButton.Size = new System.Drawing.Size(23, 22);
					this.ConvertDictationButton.Click += new System.EventHandler(this.ConvertDictationMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator25
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator25.Name = "toolStripSeparator25";
					this.toolStripSeparator25.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// ImportDictationButton
					/////////////////////////////////////////////////
					// 
					this.ImportDictationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.ImportDictationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.ImportDictationButton.Name = "ImportDictationButton";
					this.ImportDictationButton.Size = new System.Drawing.Size(23, 22);
					this.ImportDictationButton.Click += new System.EventHandler(this.importDictationMenuItem_Click);

					/////////////////////////////////////////////////
					// ExportDictationButton
					/////////////////////////////////////////////////
					// 
					this.ExportDictationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.ExportDictationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.ExportDictationButton.Name = "ExportDictationButton";
					this.ExportDictationButton.Size = new System.Drawing.Size(23, 22);
					this.ExportDictationButton.Click += new System.EventHandler(this.exportDictationMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator26
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator26.Name = "toolStripSeparator26";
					this.toolStripSeparator26.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// SpritButton
					/////////////////////////////////////////////////
					// 
					this.SpritButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.SpritButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.SpritButton.Name = "SpritButton";
					this.SpritButton.Size = new System.Drawing.Size(23, 22);
					this.SpritButton.Click += new System.EventHandler(this.splitMenuItem_Click);

					/////////////////////////////////////////////////
					// JoinButton
					/////////////////////////////////////////////////
					// 
					this.JoinButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.JoinButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.JoinButton.Name = "JoinButton";
					this.JoinButton.Size = new System.Drawing.Size(23, 22);
					this.JoinButton.Click += new System.EventHandler(this.joinMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator27
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator27.Name = "toolStripSeparator27";
					this.toolStripSeparator27.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// EncryptButton
					/////////////////////////////////////////////////
					// 
					this.EncryptButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.EncryptButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.EncryptButton.Name = "EncryptButton";
					this.EncryptButton.Size = new System.Drawing.Size(23, 22);
					this.EncryptButton.Click += new System.EventHandler(this.encryptMenuItem_Click);

					/////////////////////////////////////////////////
					// DecryptButton
					/////////////////////////////////////////////////
					// 
					this.DecryptButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.DecryptButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.DecryptButton.Name = "DecryptButton";
					this.DecryptButton.Size = new System.Drawing.Size(23, 22);
					this.DecryptButton.Click += new System.EventHandler(this.decryptMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator28
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator28.Name = "toolStripSeparator28";
					this.toolStripSeparator28.Size = new System.Drawing.Size(6, 25);

				/////////////////////////////////////////////////
				// OpenDocumentButton
				/////////////////////////////////////////////////
				// 
				this.openDocumentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.openDocumentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.openDocumentButton.Name = "OpenDocumentButton";
				this.openDocumentButton.Size = new System.Drawing.Size(23, 22);
				this.openDocumentButton.Click += new System.EventHandler(this.openDocumentMenuItem_Click);

				/////////////////////////////////////////////////
				// associateDocumentButton
				/////////////////////////////////////////////////
				// 
				this.associateDocumentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.associateDocumentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.associateDocumentButton.Name = "associateDocumentButton";
				this.associateDocumentButton.Size = new System.Drawing.Size(23, 22);
				this.associateDocumentButton.Click += new System.EventHandler(this.associateWithDocumentMenuItem_Click);

				/////////////////////////////////////////////////
				// removeAssociateDocumentButton
				/////////////////////////////////////////////////
				// 
				this.removeAssociateDocumentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.removeAssociateDocumentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.removeAssociateDocumentButton.Name = "removeAssociateDocumentButton";
				this.removeAssociateDocumentButton.Size = new System.Drawing.Size(23, 22);
				this.removeAssociateDocumentButton.Click += new System.EventHandler(this.removeAssociationWithDocumentMenuItem_Click);

                    /////////////////////////////////////////////////
                    // toolStripSeparator50
                    /////////////////////////////////////////////////
                    // 
                    this.toolStripSeparator50.Name = "toolStripSeparator50";
                    this.toolStripSeparator50.Size = new System.Drawing.Size(6, 25);
					/////////////////////////////////////////////////
					// toolStripSeparator28
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator28.Name = "toolStripSeparator28";
					this.toolStripSeparator28.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// InsertIndexButton
					/////////////////////////////////////////////////
					// 
					this.InsertIndexButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.InsertIndexButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.InsertIndexButton.Name = "InsertIndexButton";
					this.InsertIndexButton.Size = new System.Drawing.Size(23, 22);
					this.InsertIndexButton.Click += new System.EventHandler(this.insertIndexMarkMenuItem_Click);

					/////////////////////////////////////////////////
					// DeleteIndexButton
					/////////////////////////////////////////////////
					// 
					this.DeleteIndexButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.DeleteIndexButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.DeleteIndexButton.Name = "DeleteIndexButton";
					this.DeleteIndexButton.Size = new System.Drawing.Size(23, 22);
					this.DeleteIndexButton.Click += new System.EventHandler(this.deleteIndexMarkMenuItem_Click);

					/////////////////////////////////////////////////
					// ViewAllIndexButton
					/////////////////////////////////////////////////
					// 
					this.ViewAllIndexButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.ViewAllIndexButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.ViewAllIndexButton.Name = "ViewAllIndexButton";
					this.ViewAllIndexButton.Size = new System.Drawing.Size(23, 22);
					this.ViewAllIndexButton.Click += new System.EventHandler(this.viewAllIndexMarkMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator30
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator30.Name = "toolStripSeparator30";
					this.toolStripSeparator30.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// ChangeStatusButton
					/////////////////////////////////////////////////
					// 
					this.ChangeStatusButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.ChangeStatusButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.ChangeStatusButton.Name = "ChangeStatusButton";
					this.ChangeStatusButton.Size = new System.Drawing.Size(23, 22);
					this.ChangeStatusButton.Click += new System.EventHandler(this.changeStatusMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator29
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator29.Name = "toolStripSeparator29";
					this.toolStripSeparator29.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// RefreshButton
					/////////////////////////////////////////////////
					// 
					this.RefreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.RefreshButton.Name = "RefreshButton";
					this.RefreshButton.Size = new System.Drawing.Size(23, 22);
					this.RefreshButton.Click += new System.EventHandler(this.refreshMenuItem_Click);

					/////////////////////////////////////////////////
					// SwichPlaybackButton
					/////////////////////////////////////////////////
					// 
					this.SwichPlaybackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.SwichPlaybackButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.SwichPlaybackButton.Name = "SwichPlaybackButton";
					this.SwichPlaybackButton.Size = new System.Drawing.Size(23, 22);
					this.SwichPlaybackButton.Click += new System.EventHandler(this.switchToPlaybackControlWindowMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator31
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator31.Name = "toolStripSeparator31";
					this.toolStripSeparator31.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// HotKeyButton
					/////////////////////////////////////////////////
					// 
					this.HotKeyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.HotKeyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.HotKeyButton.Name = "HotKeyButton";
					this.HotKeyButton.Size = new System.Drawing.Size(23, 22);
					this.HotKeyButton.Click += new System.EventHandler(this.hotkeyOnOffMenuItem_Click);

					/////////////////////////////////////////////////
					// SelectSperkerButton
					/////////////////////////////////////////////////
					// 
					this.SelectSperkerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.SelectSperkerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.SelectSperkerButton.Name = "SelectSperkerButton";
					this.SelectSperkerButton.Size = new System.Drawing.Size(23, 22);
					this.SelectSperkerButton.Enabled = false;
					this.SelectSperkerButton.Click += new System.EventHandler(this.SelectSpeakerButton_Click);

					/////////////////////////////////////////////////
					// editToolbar
					/////////////////////////////////////////////////
					// 
					this.editToolbar.Anchor = ((AnchorStyles)(AnchorStyles.Left));
					this.editToolbar.ContextMenuStrip = Editcontext;
					this.editToolbar.Dock = System.Windows.Forms.DockStyle.None;
					this.editToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.CutButton,
					this.CopyButton,
					this.PasteButton,
					this.DeleteButton,
					this.toolStripSeparator32,
					this.CopyToFolderButton,
					this.MoveToFolderButton});
					this.editToolbar.Location = new System.Drawing.Point(0, 0);
					this.editToolbar.Name = "editToolbar";
					this.editToolbar.Size = new System.Drawing.Size(156, 25);
					this.editToolbar.RenderMode = ToolStripRenderMode.ManagerRenderMode;
					this.editToolbar.BackColor = Color.FromArgb(0xFF,0xFF,0xFF);
					this.editToolbar.TabIndex = 3;
					this.editToolbar.Text = "toolStrip1";

					/////////////////////////////////////////////////
					// Editcontext
					/////////////////////////////////////////////////
					// 
					this.Editcontext.Name = "Editcontext";
					this.Editcontext.ShowCheckMargin = true;
					this.Editcontext.Size = new System.Drawing.Size(83, 4);

					/////////////////////////////////////////////////
					// CopyButton
					/////////////////////////////////////////////////
					// 
					this.CopyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.CopyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.CopyButton.Name = "CopyButton";
					this.CopyButton.Size = new System.Drawing.Size(23, 22);
					this.CopyButton.Click += new System.EventHandler(this.copyMenuItem_Click);

					/////////////////////////////////////////////////
					// CutButton
					/////////////////////////////////////////////////
					// 
					this.CutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.CutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.CutButton.Name = "CutButton";
					this.CutButton.Size = new System.Drawing.Size(23, 22);
					this.CutButton.Click += new System.EventHandler(this.cutMenuItem_Click);

					/////////////////////////////////////////////////
					// PasteButton
					/////////////////////////////////////////////////
					// 
					this.PasteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.PasteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.PasteButton.Name = "PasteButton";
					this.PasteButton.Size = new System.Drawing.Size(23, 22);
					this.PasteButton.Click += new System.EventHandler(this.pasteMenuItem_Click);

					/////////////////////////////////////////////////
					// DeleteButton
					/////////////////////////////////////////////////
					// 
					this.DeleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.DeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.DeleteButton.Name = "DeleteButton";
					this.DeleteButton.Size = new System.Drawing.Size(23, 22);
					this.DeleteButton.Click += new System.EventHandler(this.deleteMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripSeparator32
					/////////////////////////////////////////////////
					// 
					this.toolStripSeparator32.Name = "toolStripSeparator32";
					this.toolStripSeparator32.Size = new System.Drawing.Size(6, 25);

					/////////////////////////////////////////////////
					// CopyToFolderButton
					/////////////////////////////////////////////////
					// 
					this.CopyToFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.CopyToFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.CopyToFolderButton.Name = "CopyToFolderButton";
					this.CopyToFolderButton.Size = new System.Drawing.Size(23, 22);
					this.CopyToFolderButton.Click += new System.EventHandler(this.copyToFolderMenuItem_Click);

					/////////////////////////////////////////////////
					// MoveToFolderButton
					/////////////////////////////////////////////////
					// 
					this.MoveToFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.MoveToFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.MoveToFolderButton.Name = "MoveToFolderButton";
					this.MoveToFolderButton.Size = new System.Drawing.Size(23, 22);
					this.MoveToFolderButton.Click += new System.EventHandler(this.moveToFolderMenuItem_Click);

					/////////////////////////////////////////////////
					// MailToolbar
					/////////////////////////////////////////////////
					//
					this.MailToolbar.Anchor = ((AnchorStyles)(AnchorStyles.Left));
					this.MailToolbar.ContextMenuStrip = Mailcontext;
					this.MailToolbar.Dock = System.Windows.Forms.DockStyle.None;
			this.MailToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.SubmitEMailSplitButton,
					this.SubmitFTPButton,
					this.SendRecerveSplitButton});
					this.MailToolbar.Location = new System.Drawing.Point(0, 0);
					this.MailToolbar.Name = "MailToolbar";
					this.MailToolbar.Size = new System.Drawing.Size(5, 25);
					this.MailToolbar.RenderMode = ToolStripRenderMode.ManagerRenderMode;
					this.MailToolbar.BackColor = Color.FromArgb(0xFF,0xFF,0xFF);
					this.MailToolbar.TabIndex = 4;
					this.MailToolbar.Text = "toolStrip1";

					/////////////////////////////////////////////////
					// Mailcontext
					/////////////////////////////////////////////////
					// 
					this.Mailcontext.Name = "Mailcontext";
			this.Mailcontext.ShowCheckMargin = true;
					this.Mailcontext.Size = new System.Drawing.Size(83, 4);

					/////////////////////////////////////////////////
					// SubmitEMailButton
					/////////////////////////////////////////////////
					// 
					this.SubmitEMailSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.SubmitEMailSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.SubmitEMailSplitButton.Name = "SubmitEMailSplitButton";
					this.SubmitEMailSplitButton.Size = new System.Drawing.Size(16, 22);
					this.SubmitEMailSplitButton.ImageScaling = ToolStripItemImageScaling.None;
					this.SubmitEMailSplitButton.ButtonClick += new System.EventHandler(this.SubmitEMailSplitButton_ButtonClick);

					/////////////////////////////////////////////////
					// SubmitFTPButton
					/////////////////////////////////////////////////
					// 
					this.SubmitFTPButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.SubmitFTPButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.SubmitFTPButton.Name = "SubmitFTPButton";
					this.SubmitFTPButton.Size = new System.Drawing.Size(23, 22);
					this.SubmitFTPButton.ImageScaling = ToolStripItemImageScaling.None;
					this.SubmitFTPButton.Click += new System.EventHandler(this.submitForFTPMenuItem_Click);

					/////////////////////////////////////////////////
					// SendRecerveButton
					/////////////////////////////////////////////////
					// 
					this.SendRecerveSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.SendRecerveSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.SendRecerveSplitButton.Name = "SendRecerveSplitButton";
					this.SendRecerveSplitButton.Size = new System.Drawing.Size(16, 22);
					this.SendRecerveSplitButton.ImageScaling = ToolStripItemImageScaling.None; 
					this.SendRecerveSplitButton.ButtonClick += new System.EventHandler(this.SendRecerveSplitButton_Click);

					/////////////////////////////////////////////////
					// VoiceToolbar
					/////////////////////////////////////////////////
					//
					this.VoiceToolbar.Anchor = ((AnchorStyles)(AnchorStyles.Left));
		this.VoiceToolbar.ContextMenuStrip = Voicecontext;
		this.VoiceToolbar.Dock = System.Windows.Forms.DockStyle.None;
					this.VoiceToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.doRealTimeVoiceRecognitionBtn,
					this.addToRecognitionQueueBtn,
					this.startRecognitionQueueBtn,
					this.stopRecognitionQueueBtn,
					this.requeueMenuItemBtn,
					this.addToAdaptationBtn,
					this.adaptAllFilesBtn,
					this.doVocabularyAdaptationBtn,
					this.doAcousticAdaptationBtn,
					this.removeFromTheQueueBtn,
					this.clearTheQueueBtn,
					this.checkAllItemsBtn,
					this.uncheckAllItemsBtn,
					this.addFieldsToTemplateBtn});
					this.VoiceToolbar.Location = new System.Drawing.Point(0, 0);
					this.VoiceToolbar.Name = "VoiceToolbar";
					this.VoiceToolbar.Padding = new Padding(0);
					this.VoiceToolbar.RenderMode = ToolStripRenderMode.ManagerRenderMode;
					this.VoiceToolbar.BackColor = Color.FromArgb(0xFF,0xFF,0xFF);
					this.VoiceToolbar.Size = new System.Drawing.Size(544, 25);
			this.VoiceToolbar.MinimumSize = new Size(5, 25);
			this.VoiceToolbar.TabIndex = 5;


			this.VoiceToolbar.Text = "VoiceToolbar";

					/////////////////////////////////////////////////
					// Voicecontext
					/////////////////////////////////////////////////
					// 
			this.Voicecontext.Name = "VoiceContext";
			this.Voicecontext.ShowCheckMargin = true;
					this.Voicecontext.Size = new System.Drawing.Size(83, 4);

					/////////////////////////////////////////////////
					// doRealTimeVoiceRecognitionBtn
					/////////////////////////////////////////////////
					// 
					this.doRealTimeVoiceRecognitionBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.doRealTimeVoiceRecognitionBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.doRealTimeVoiceRecognitionBtn.Name = "doRealTimeVoiceRecognitionBtn";
					this.doRealTimeVoiceRecognitionBtn.Size = new System.Drawing.Size(23, 22);
					this.doRealTimeVoiceRecognitionBtn.Click += new System.EventHandler(this.DoRealTimeVoiceRecognitionMenuItem_Click);

					/////////////////////////////////////////////////
					// addToRecognitionQueueBtn
					/////////////////////////////////////////////////
					// 
					this.addToRecognitionQueueBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.addToRecognitionQueueBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.addToRecognitionQueueBtn.Name = "addToRecognitionQueueBtn";
					this.addToRecognitionQueueBtn.Size = new System.Drawing.Size(23, 22);
					this.addToRecognitionQueueBtn.Click += new System.EventHandler(this.AddToRecognitionQueueMenuItem_Click);

					/////////////////////////////////////////////////
					// startRecognitionQueueBtn
					/////////////////////////////////////////////////
					// 
					this.startRecognitionQueueBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.startRecognitionQueueBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.startRecognitionQueueBtn.Name = "startRecognitionQueueBtn";
					this.startRecognitionQueueBtn.Size = new System.Drawing.Size(23, 22);
					this.startRecognitionQueueBtn.Click += new System.EventHandler(this.StartRecognitionQueueMenuItem_Click);

					/////////////////////////////////////////////////
					// stopRecognitionQueueBtn
					/////////////////////////////////////////////////
					// 
					this.stopRecognitionQueueBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.stopRecognitionQueueBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.stopRecognitionQueueBtn.Name = "stopRecognitionQueueBtn";
					this.stopRecognitionQueueBtn.Size = new System.Drawing.Size(23, 22);
					this.stopRecognitionQueueBtn.Click += new System.EventHandler(this.StopRecognitionQueueMenuItem_Click);

					/////////////////////////////////////////////////
					// requeueMenuItemBtn
					/////////////////////////////////////////////////
					// 
					this.requeueMenuItemBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.requeueMenuItemBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.requeueMenuItemBtn.Name = "requeueMenuItemBtn";
					this.requeueMenuItemBtn.Size = new System.Drawing.Size(23, 22);
					this.requeueMenuItemBtn.Click += new System.EventHandler(this.RequeueMenuItem_Click);

					/////////////////////////////////////////////////
					// addToAdaptationBtn
					/////////////////////////////////////////////////
					// 
					this.addToAdaptationBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.addToAdaptationBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.addToAdaptationBtn.Name = "addToAdaptationBtn";
					this.addToAdaptationBtn.Size = new System.Drawing.Size(23, 22);
					this.addToAdaptationBtn.Click += new System.EventHandler(this.AddToAdaptationDataMenuItem_Click);

					/////////////////////////////////////////////////
					// adaptAllFilesBtn
					/////////////////////////////////////////////////
					// 
					this.adaptAllFilesBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.adaptAllFilesBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.adaptAllFilesBtn.Name = "adaptAllFilesBtn";
					this.adaptAllFilesBtn.Size = new System.Drawing.Size(23, 22);
					this.adaptAllFilesBtn.Click += new System.EventHandler(this.AdaptAllFilesMenuItem_Click);

					/////////////////////////////////////////////////
					// doVocabularyAdaptationBtn
					/////////////////////////////////////////////////
					// 
					this.doVocabularyAdaptationBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.doVocabularyAdaptationBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.doVocabularyAdaptationBtn.Name = "adaptAllFilesBtn";
					this.doVocabularyAdaptationBtn.Size = new System.Drawing.Size(23, 22);
					this.doVocabularyAdaptationBtn.Click += new System.EventHandler(this.DoVocabularyAdaptationMenuItem_Click);

					/////////////////////////////////////////////////
					// doAcousticAdaptationBtn
					/////////////////////////////////////////////////
					// 
					this.doAcousticAdaptationBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.doAcousticAdaptationBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.doAcousticAdaptationBtn.Name = "adaptAllFilesBtn";
					this.doAcousticAdaptationBtn.Size = new System.Drawing.Size(23, 22);
					this.doAcousticAdaptationBtn.Click += new System.EventHandler(this.DoAcousticAdaptationMenuItem_Click);

					/////////////////////////////////////////////////
					// removeFromTheQueueBtn
					/////////////////////////////////////////////////
					// 
					this.removeFromTheQueueBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.removeFromTheQueueBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.removeFromTheQueueBtn.Name = "removeFromTheQueueBtn";
					this.removeFromTheQueueBtn.Size = new System.Drawing.Size(23, 22);
					this.removeFromTheQueueBtn.Click += new System.EventHandler(this.RemoveFromTheQueueMenuItem_Click);

					/////////////////////////////////////////////////
					// clearTheQueueBtn
					/////////////////////////////////////////////////
					// 
					this.clearTheQueueBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.clearTheQueueBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.clearTheQueueBtn.Name = "clearTheQueueBtn";
					this.clearTheQueueBtn.Size = new System.Drawing.Size(23, 22);
					this.clearTheQueueBtn.Click += new System.EventHandler(this.ClearTheQueueMenuItem_Click);

					/////////////////////////////////////////////////
					// checkAllItemsBtn
					/////////////////////////////////////////////////
					// 
					this.checkAllItemsBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.checkAllItemsBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.checkAllItemsBtn.Name = "checkAllItemsBtn";
					this.checkAllItemsBtn.Size = new System.Drawing.Size(23, 22);
					this.checkAllItemsBtn.Click += new System.EventHandler(this.CheckAllItemsInVRQueueMenuItem_Click);

					/////////////////////////////////////////////////
					// uncheckAllItemsBtn
					/////////////////////////////////////////////////
					// 
					this.uncheckAllItemsBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.uncheckAllItemsBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.uncheckAllItemsBtn.Name = "uncheckAllItemsBtn";
					this.uncheckAllItemsBtn.Size = new System.Drawing.Size(23, 22);
					this.uncheckAllItemsBtn.Click += new System.EventHandler(this.UncheckAllItemsInVRQueueMenuItem_Click);

					/////////////////////////////////////////////////
					// addFieldsToTemplateBtn
					/////////////////////////////////////////////////
					// 
					this.addFieldsToTemplateBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
					this.addFieldsToTemplateBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
					this.addFieldsToTemplateBtn.Name = "addFieldsToTemplateBtn";
					this.addFieldsToTemplateBtn.Size = new System.Drawing.Size(23, 22);
					this.addFieldsToTemplateBtn.Click += new System.EventHandler(this.AddFieldsToTemplateMenuItem_Click);

					/////////////////////////////////////////////////
					// toolStripContainer1
					/////////////////////////////////////////////////
					// 
					this.toolStripContainer1.BottomToolStripPanelVisible = false;
					// 
					// toolStripContainer1.ContentPanel
					// 
					this.toolStripContainer1.ContentPanel.AllowDrop = true;
					this.toolStripContainer1.ContentPanel.Controls.Add(this.dmStatusbar);
					this.toolStripContainer1.ContentPanel.Controls.Add(this.playbackControlPanel);
					this.toolStripContainer1.ContentPanel.Controls.Add(this.wkaDataField);
					this.toolStripContainer1.ContentPanel.Margin = new System.Windows.Forms.Padding(2);
					this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(866, 514);
					this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
					this.toolStripContainer1.LeftToolStripPanelVisible = false;
					this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
					this.toolStripContainer1.Margin = new System.Windows.Forms.Padding(2);
					this.toolStripContainer1.Name = "toolStripContainer1";
					this.toolStripContainer1.RightToolStripPanelVisible = false;
					this.toolStripContainer1.Size = new System.Drawing.Size(866, 710);
					this.toolStripContainer1.TabIndex = 6;
					this.toolStripContainer1.Text = "toolStripContainer1";
					// 
					// toolStripContainer1.TopToolStripPanel
					// 
					this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.VoiceToolbar);
					this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.StandardToolbar);
					this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.editToolbar);
					this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.MailToolbar);
		this.toolStripContainer1.TopToolStripPanel.BackColor = Color.FromArgb(0xFF,0xFF,0xFF);

                    /////////////////////////////////////////////////
					// playbackControlPanel
					/////////////////////////////////////////////////
					// 
					this.playbackControlPanel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
					this.playbackControlPanel.Dock = System.Windows.Forms.DockStyle.None;
					this.playbackControlPanel.Location = new System.Drawing.Point(0, 0);
					this.playbackControlPanel.Name = "playbackControlPanel";
					this.playbackControlPanel.Padding = new Padding(0,0,0,0);
					this.playbackControlPanel.Size = new System.Drawing.Size(866, 95);
					this.playbackControlPanel.TabIndex = 0;
					this.playbackControlPanel.Paint += new global::System.Windows.Forms.PaintEventHandler(this.playbackctrlpanel_paint);
					this.playbackControlPanel.BackColor = Color.FromArgb(0xFF,0xFF,0xFF);
					this.playbackControlPanel.Controls.Add(this._controlPanel);

					/////////////////////////////////////////////////
					// WorkArea
					/////////////////////////////////////////////////
					// 
					this.wkaDataField.DisplayInformationPane = false;
					this.wkaDataField.DisplayNavigationPane = false;
					this.wkaDataField.DisplayPropertyPane = false;
					this.wkaDataField.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
					this.wkaDataField.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
					this.wkaDataField.Location = new System.Drawing.Point(0, this.playbackControlPanel.Size.Height + 0);
					this.wkaDataField.Margin = new System.Windows.Forms.Padding(4);
					this.wkaDataField.Name = "wkaDataField";
					this.wkaDataField.Size = new System.Drawing.Size(866, 400);
					this.wkaDataField.TabIndex = 6;

					/////////////////////////////////////////////////
					// dmStatusbar
					/////////////////////////////////////////////////
					// 
					this.dmStatusbar.ContentList = null;
					this.dmStatusbar.Location = new System.Drawing.Point(0, 519);
					this.dmStatusbar.Name = "dmStatusbar";
					this.dmStatusbar.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
					this.dmStatusbar.Size = new System.Drawing.Size(866, 22);
					this.dmStatusbar.ShowItemToolTips = true;
					this.dmStatusbar.TabIndex = 7;
					this.dmStatusbar.Text = "statusStrip1";
					this.dmStatusbar.BackColor = Color.FromArgb(0xFF,0xFF,0xFF);

					// 
					// firstStatusLabel
					// 
					this.firstStatusLabel.Name = "firstStatusLabel";
					this.firstStatusLabel.Size = new System.Drawing.Size(0, 17);

					/////////////////////////////////////////////////
					// _controlPanel
					/////////////////////////////////////////////////
					// 
					this._controlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
					this._controlPanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
					this._controlPanel.Name = "_controlPanel";
					this._controlPanel.Size = new System.Drawing.Size(775, 88);

					/////////////////////////////////////////////////
					// openFileDialog1
					/////////////////////////////////////////////////
					// 
					this.openFileDialog1.FileName = "openFileDialog1";

                    /////////////////////////////////////////////////
                    // introscanButton
                    /////////////////////////////////////////////////
                    // 
                    this.introscanButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                    this.introscanButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                    this.introscanButton.Name = "introscanButton";
                    this.introscanButton.Size = new System.Drawing.Size(23, 22);
			        this.introscanButton.Click += new System.EventHandler(this.introScanMenuItem_Click);

                    /////////////////////////////////////////////////
                    // editJobDataButton
                    /////////////////////////////////////////////////
                    // 
                    this.editJobDataButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                    this.editJobDataButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                    this.editJobDataButton.Name = "editJobDataButton";
                    this.editJobDataButton.Size = new System.Drawing.Size(23, 22);
                    this.editJobDataButton.Click += new System.EventHandler(this.editJobDataMenuItem_Click);
				//////////////////////////////////////////////////
				// MainWindow
				/////////////////////////////////////////////////
				// 
				this.Load += new System.EventHandler(this.MainWindow_Load);
                this.Shown += new System.EventHandler(this.MainWindow_Shown);
				this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_FormClosed);
				this.ResizeEnd += new System.EventHandler(this.MainWindow_ResizeEnd);
				this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainWindow_Paint);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
				this.ClientSize = new System.Drawing.Size(1016, 734);
				this.Controls.Add(this.toolStripContainer1);
				this.Controls.Add(this.menuStrip1);
				this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
				this.MainMenuStrip = this.menuStrip1;
				this.MinimumSize = new System.Drawing.Size(866, 599);
				this.Name = "MainWindow";
                this.Padding = new Padding(0, 0, 1, 0);
			    this.ContentsHelp.SetShowHelp(this, true);
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				this.menuStrip1.ResumeLayout(false);
				this.menuStrip1.PerformLayout();
				this.StandardToolbar.ResumeLayout(false);
				this.StandardToolbar.PerformLayout();
				this.editToolbar.ResumeLayout(false);
				this.editToolbar.PerformLayout();
				this.MailToolbar.ResumeLayout(false);
				this.MailToolbar.PerformLayout();
				this.VoiceToolbar.ResumeLayout(false);
				this.VoiceToolbar.PerformLayout();
				this.toolStripContainer1.ContentPanel.ResumeLayout(false);
				this.toolStripContainer1.ContentPanel.PerformLayout();
				this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
				this.toolStripContainer1.TopToolStripPanel.PerformLayout();
				this.toolStripContainer1.ResumeLayout(false);
				this.toolStripContainer1.PerformLayout();
				this.dmStatusbar.ResumeLayout(false);
				this.dmStatusbar.PerformLayout();
				this.playbackControlPanel.ResumeLayout(false);
				this.playbackControlPanel.PerformLayout();
				this.ResumeLayout(false);
				this.PerformLayout();

			}
			#endregion

				/// <summary>
				/// These four sit at the end of the Play menu but are created with Visible = false;
				/// their Click handlers are wired all the same.
				/// </summary>
				private System.Windows.Forms.ToolStripMenuItem JumpToEndMenuItem;
				private System.Windows.Forms.ToolStripMenuItem JumpToTopMenuItem;
				private System.Windows.Forms.ToolStripMenuItem NoiseCancellationLevelMenuItem;
				private System.Windows.Forms.ToolStripMenuItem StopMenuItem;

				/// <summary>
				/// These Standard toolbar buttons reuse the matching menu items' Click handlers, so
				/// the toolbar and the menu run the same action.
				/// </summary>
				private System.Windows.Forms.ToolStripButton introscanButton;
            private System.Windows.Forms.ToolStripButton editJobDataButton;
				private System.Windows.Forms.ToolStripButton openDocumentButton;
				private System.Windows.Forms.ToolStripButton associateDocumentButton;
				private System.Windows.Forms.ToolStripButton removeAssociateDocumentButton;
				private System.Windows.Forms.ToolStripSeparator toolStripSeparator50;
                /// <summary>
                /// Last entry of the Device menu, placed after toolStripDeviceWizardSeparator.
                /// </summary>
                private System.Windows.Forms.ToolStripMenuItem deviceWizardMenuItem;
				private System.Windows.Forms.ToolStripSeparator toolStripDeviceWizardSeparator;
    }
}
