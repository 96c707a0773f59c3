/*
 * Keeps the main window's toolbar buttons, File, Folder and Edit menu items, and toggle icons in
 * step with the current selection and options. It also routes menu and button clicks to the event
 * objects held in wkaDataField (FileEvent, FolderEvent, EditEvent, PlayEvent, ViewEvent,
 * ToolsEvent). Toolbar enabling is centralised in ToolbarButtonEnableForSelectionChanged, which
 * asks one Check method per button. ToolItem_Enable runs that first, then reads keyboard and
 * filter options and swaps hot-key, filter, inline-edit and speaker images for the active icon
 * size. Each menu's opening handler recomputes Enabled for its items every time it opens, and the
 * click handlers log an INFORM entry, call the matching action, and for several actions then call
 * DisplayDeviceWizard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OptionManagement;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using DSS.WorkflowLib;

/*
 * 音声認識対応 2019/02/21 追加
 * 音声認識の結果にて録音をスタート 2019/02/21 追加
 * 音声認識の録音停止機能追加 2019/02/21 追加
 * 音声認識再開機能追加 2019/02/21 追加
 *
 * 音声認識対応 2019/02/26 追加
 *
 * 音声認識対応 2019/03/01 追加
 */
/*
 * 音声認識対応 2019/03/06 追加
 */
/*
 * 音声認識対応 2019/03/08 追加
 * 音声認識対応 2019/03/13 追加
 * 音声認識対応 2019/03/14 追加
 * 音声認識対応 2019/03/15 追加
 */
/*
 * 音声認識対応 2019/03/18 追加
 */
/*
 * 音声認識対応 2019/03/22 追加
 */


namespace DSS.App.DictationModule
{
	/// <summary>
	/// Summary description for MainWindow.
	/// </summary>
	public partial class MainWindow : System.Windows.Forms.Form
	{
		// -------------------------
		//    イベント処理
		// -------------------------
		/// <summary>
		/// SelectionによるStatusBar表示変更時のイベント処理
		/// </summary>
		// -------------------------
		//    メッセージ受信処理
		// -------------------------
		private void ToolbarButtonEnableForSelectionChanged()
		{
			// One local is reused for every button: each block fills it from a single Check method
			// and then compares it with the button's current state, so only buttons whose state
			// actually changed are written.
			bool enabled;
			// 新規ディクテーション
			enabled = wkaDataField.FileEvent.NewDictationCheck();
			// Every block below follows this pattern: write Enabled only when it differs from the
			// computed value, leaving unchanged buttons untouched.
			if (this.NewDictationButton.Enabled != enabled)
			{
				this.NewDictationButton.Enabled = enabled;
			}
			// 編集
			enabled = wkaDataField.FileEvent.EditDictationCheck();
			if (this.EditDictationButton.Enabled != enabled)
			{
				this.EditDictationButton.Enabled = enabled;
			}
			// 変換
			enabled = wkaDataField.FileEvent.ConvertDictationCheck();
			if (this.ConvertDictationButton.Enabled != enabled)
			{
				this.ConvertDictationButton.Enabled = enabled;
			}
			// インポート
			enabled = wkaDataField.FileEvent.ImportDictationCheck();
			if (this.ImportDictationButton.Enabled != enabled)
			{
				this.ImportDictationButton.Enabled = enabled;
			}
			// エクスポート
			enabled = wkaDataField.FileEvent.ExportDictationCheck();
			if (this.ExportDictationButton.Enabled != enabled)
			{
				this.ExportDictationButton.Enabled = enabled;
			}
			//分割
			enabled = wkaDataField.FileEvent.SplitCheck();
			// SpritButton takes its state from FileEvent.SplitCheck, the same check that
			// fileMenuItem_Click uses for splitMenuItem, so the toolbar button and the menu item
			// agree.
			if (this.SpritButton.Enabled != enabled)
			{
				this.SpritButton.Enabled = enabled;
			}
			//結合
			enabled = wkaDataField.FileEvent.joinCheck();
			if (this.JoinButton.Enabled != enabled)
			{
				this.JoinButton.Enabled = enabled;
			}
			//暗号化
			enabled = wkaDataField.FileEvent.EncryptCheck();
			if (this.EncryptButton.Enabled != enabled)
			{
				this.EncryptButton.Enabled = enabled;
			}
			//復号化
			enabled = wkaDataField.FileEvent.DecryptCheck();
			if (this.DecryptButton.Enabled != enabled)
			{
				this.DecryptButton.Enabled = enabled;
			}
			//インデックス挿入
			enabled = wkaDataField.PlayEvent.InsertIndexMarkCheck();
			// The index-mark and intro-scan buttons read PlayEvent rather than FileEvent.
			if (this.InsertIndexButton.Enabled != enabled)
			{
				this.InsertIndexButton.Enabled = enabled;
			}
			//インデックス削除
			enabled = wkaDataField.PlayEvent.DeleteIndexMarkCheck();
			if (this.DeleteIndexButton.Enabled != enabled)
			{
				this.DeleteIndexButton.Enabled = enabled;
			}
			//すべてのインデックス表示
			enabled = wkaDataField.PlayEvent.ViewAllIndexMarkCheck();
			if (this.ViewAllIndexButton.Enabled != enabled)
			{
				this.ViewAllIndexButton.Enabled = enabled;
			}
			//頭出し
			enabled = wkaDataField.PlayEvent.IntroScanCheck();
			if (this.introscanButton.Enabled != enabled)
			{
				this.introscanButton.Enabled = enabled;
			}
			//ジョブデータの変更
			enabled = wkaDataField.FileEvent.EditJobDataCheck();
			if (this.editJobDataButton.Enabled != enabled)
			{
				this.editJobDataButton.Enabled = enabled;
			}
			//ステータスの変更
			enabled = wkaDataField.FileEvent.ChangeStatusCheck();
			if (this.ChangeStatusButton.Enabled != enabled)
			{
				this.ChangeStatusButton.Enabled = enabled;
			}
			//エディットウィンドウへ切替
			enabled = wkaDataField.ViewEvent.SwitchToPlaybackControlWindowCheck();
			// SwichPlaybackButton is driven by ViewEvent, and HotKeyButton below by ToolsEvent;
			// the cut, copy, paste, delete and folder buttons after that read EditEvent.
			if (this.SwichPlaybackButton.Enabled != enabled)
			{
				this.SwichPlaybackButton.Enabled = enabled;
			}
			//ホットキーオン/オフ
			enabled = wkaDataField.ToolsEvent.hotKeysOnOffCheck();
			if (this.HotKeyButton.Enabled != enabled)
			{
				this.HotKeyButton.Enabled = enabled;
			}
			//切り取り
			enabled = wkaDataField.EditEvent.CutCheck();
			if (this.CutButton.Enabled != enabled)
			{
				this.CutButton.Enabled = enabled;
			}
			//コピー
			enabled = wkaDataField.EditEvent.CopyCheck();
			if (this.CopyButton.Enabled != enabled)
			{
				this.CopyButton.Enabled = enabled;
			}
			//貼り付け
			enabled = wkaDataField.EditEvent.PasteCheck();
			if (this.PasteButton.Enabled != enabled)
			{
				this.PasteButton.Enabled = enabled;
			}
			//リストから削除
			enabled = wkaDataField.EditEvent.DeleteCheck();
			if (this.DeleteButton.Enabled != enabled)
			{
				this.DeleteButton.Enabled = enabled;
			}
			//フォルダにコピー
			enabled = wkaDataField.EditEvent.CopyToFolderCheck();
			if (this.CopyToFolderButton.Enabled != enabled)
			{
				this.CopyToFolderButton.Enabled = enabled;
			}
			//フォルダに移動
			enabled = wkaDataField.EditEvent.MoveToFolderCheck();
			if (this.MoveToFolderButton.Enabled != enabled)
			{
				this.MoveToFolderButton.Enabled = enabled;
			}
			//Emailで送信
			enabled = wkaDataField.ToolsEvent.SubmitForEmailCheck();
			// SubmitEMailSplitButton and SendRecerveSplitButton are split buttons, but only their
			// own Enabled is set here; their drop-down items are not touched by this method.
			if (this.SubmitEMailSplitButton.Enabled != enabled)
			{
				this.SubmitEMailSplitButton.Enabled = enabled;
			}
			//FTPで送信
			enabled = wkaDataField.ToolsEvent.SubmitForFTPCheck();
			if (this.SubmitFTPButton.Enabled != enabled)
			{
				this.SubmitFTPButton.Enabled = enabled;
			}
			//ドキュメントを開く
			enabled = wkaDataField.FileEvent.OpenDocumentOrCorrectionCheck();
			if (this.openDocumentButton.Enabled != enabled)
			{
				this.openDocumentButton.Enabled = enabled;
			}
			//ドキュメントとの関連付け
			enabled = wkaDataField.FileEvent.AssociateWithDocumentCheck(true);
			// AssociateWithDocumentCheck and RemoveAssociationWithDocumentCheck are passed true,
			// the same argument fileMenuItem_Click passes, so both sources compute the same result
			// for the same selection.
			if (this.associateDocumentButton.Enabled != enabled)
			{
				this.associateDocumentButton.Enabled = enabled;
			}
			//ドキュメントとの関連付けを解除
			enabled = wkaDataField.FileEvent.RemoveAssociationWithDocumentCheck(true);
			if (this.removeAssociateDocumentButton.Enabled != enabled)
			{
				this.removeAssociateDocumentButton.Enabled = enabled;
			}
			//デバイス同期
			enabled = wkaDataField.ToolsEvent.SendAndReceiveCheck();
			if (this.SendRecerveSplitButton.Enabled != enabled)
			{
				this.SendRecerveSplitButton.Enabled = enabled;
			}
			// From here to the end of the method, the voice-recognition queue, adaptation,
			// check/uncheck-all and template buttons all take their state from FileEvent checks.
			enabled = wkaDataField.FileEvent.DoRealTimeVoiceRecognitionCheck();
			if (this.doRealTimeVoiceRecognitionBtn.Enabled != enabled)
			{
				this.doRealTimeVoiceRecognitionBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.AddToRecognitionQueueCheck();
			if (this.addToRecognitionQueueBtn.Enabled != enabled)
			{
				this.addToRecognitionQueueBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.StartVoiceRecognitionQueueCheck();
			if (this.startRecognitionQueueBtn.Enabled != enabled)
			{
				this.startRecognitionQueueBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.StopVoiceRecognitionQueueCheck();
			if (this.stopRecognitionQueueBtn.Enabled != enabled)
			{
				this.stopRecognitionQueueBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.RequeueCheck();
			if (this.requeueMenuItemBtn.Enabled != enabled)
			{
				this.requeueMenuItemBtn.Enabled = enabled;
			}
			// This check is named differently from the others (no Check suffix), but it is used in
			// exactly the same way to set addToAdaptationBtn.
			enabled = wkaDataField.FileEvent.EnablesAddToAdaptationWaitingList();
			if (this.addToAdaptationBtn.Enabled != enabled)
			{
				this.addToAdaptationBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.AdaptAllFilesCheck();
			if (this.adaptAllFilesBtn.Enabled != enabled)
			{
				this.adaptAllFilesBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.DoVocAdaptCheck();
			if (this.doVocabularyAdaptationBtn.Enabled != enabled)
			{
				this.doVocabularyAdaptationBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.DoAcoAdaptCheck();
			if (this.doAcousticAdaptationBtn.Enabled != enabled)
			{
				this.doAcousticAdaptationBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.RemoveFromQueueCheck();
			if (this.removeFromTheQueueBtn.Enabled != enabled)
			{
				this.removeFromTheQueueBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.CleartheQueueCheck();
			if (this.clearTheQueueBtn.Enabled != enabled)
			{
				this.clearTheQueueBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.CheckAllItemsCheck();
			if (this.checkAllItemsBtn.Enabled != enabled)
			{
				this.checkAllItemsBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.UncheckAllItemsCheck();
			if (this.uncheckAllItemsBtn.Enabled != enabled)
			{
				this.uncheckAllItemsBtn.Enabled = enabled;
			}
			enabled = wkaDataField.FileEvent.AddFieldsToTemplateCheck();
			if (this.addFieldsToTemplateBtn.Enabled != enabled)
			{
				this.addFieldsToTemplateBtn.Enabled = enabled;
			}
		}

        /// <summary>
        ///    [Tools]メニューのツールボタンの状態更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ToolItemDummy(object sender, EventArgs e)
		{
			// Has the (object, EventArgs) signature so it can be attached to an event; sender and
			// e are ignored and the work is delegated to ToolItem_Enable.
			ToolItem_Enable();
		}

		/// <summary>
		///    [Tools]メニューの使用可否の設定
		/// </summary>
		private void ToolItem_Enable()
		{
			// The toolbar's enabled states are refreshed before the options null check, so buttons
			// are updated even when the method returns early below.
			ToolbarButtonEnableForSelectionChanged();

			// These default to 0 but are only read after the options branch has filled them,
			// because the else branch returns.
			uint UIHotKeyEnabled = 0;
			uint UIFilter = 0;
			uint inlineEdit = 0;

			CfgUsKeyboard stKeyboard;
			// When OptionOtherData is null, nothing below runs: no image changes and no call to
			// inlineEditButton_Click.
			if (null != OptionOtherData)
			{
				// The hot-key flag comes from the keyboard config, the filter flag from
				// OptionOtherData, and the inline-edit flag from the content list; in each case 0
				// means off and any other value means on.
				optionManager.GetCfgUsKeyboard(out stKeyboard);
				UIHotKeyEnabled = stKeyboard.uiHotKeyEnabled;
				UIFilter = OptionOtherData.uiFilter;
				inlineEdit = wkaDataField.FileEvent.ContentList.InlineEditEnable;
			}
			else
			{
				return;
			}

			// Only View22 and View32 have image handling; for any other IconSize all image updates
			// are skipped, but the inlineEditButton_Click call at the end still runs.
			if (this.IconSize == CommonMethods.IconSize.View22)
			{

				if (UIHotKeyEnabled == 0)
				{
					// The != is a reference comparison between the menu item's current Image and
					// the object GetImage returns. The image is replaced only when they are not
					// the same object.
					if (this.hotkeyOnOffMenuItem.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_OFF_22, ToolBarInfo.IconSize.Icon22))
					{
						this.hotkeyOnOffMenuItem.Image = toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_OFF_22, ToolBarInfo.IconSize.Icon22);
						// The menu item's Image is set directly, while the toolbar button goes
						// through ChangeToolStripButtonImage so its size is recalculated around
						// the new image.
						this.ChangeToolStripButtonImage(HotKeyButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_OFF_22, ToolBarInfo.IconSize.Icon22));
					}
				}
				else
				{
					if (this.hotkeyOnOffMenuItem.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_ON_22, ToolBarInfo.IconSize.Icon22))
					{
						this.hotkeyOnOffMenuItem.Image = toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_ON_22, ToolBarInfo.IconSize.Icon22);
						this.ChangeToolStripButtonImage(HotKeyButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_ON_22, ToolBarInfo.IconSize.Icon22));
					}
				}

				// The filter and inline-edit icons are assigned without any change check, each to
				// both the menu item and the matching control in the contents grid, so the two
				// always show the same state.
				if (UIFilter == 0)
				{
					// 解除アイコンセット
					this.filterOnOffMenuItem.Image = Accessor.GetImage("DM_TM_Icon_FilterOff1_22");
					this.wkaDataField.ContentsListsGridlines.ContentsFilter.Image = Accessor.GetImage("DM_TM_Icon_FilterOff1_22");
				}
				else
				{
					// 有効アイコンセット
					this.filterOnOffMenuItem.Image = Accessor.GetImage("DM_TM_Icon_FilterOn1_22");
					this.wkaDataField.ContentsListsGridlines.ContentsFilter.Image = Accessor.GetImage("DM_TM_Icon_FilterOn1_22");
				}

				if (inlineEdit == 0)
				{
					// 解除アイコンセット
					this.inlineEditMenuItem.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOff_22");
					this.wkaDataField.ContentsListsGridlines.ContentsInline.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOff_22");
				}
				else
				{
					// 有効アイコンセット
					this.inlineEditMenuItem.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOn_22");
					this.wkaDataField.ContentsListsGridlines.ContentsInline.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOn_22");
				}

				// スピーカーの選択状態によって、表示を変更する
				if (wkaDataField.ToolsEvent.SelectSpearkerCheck() == DeviceType.Company)
				{
					// SelectSpearkerCheck is evaluated up to twice. Company shows the
					// microphone-off image and ticks the device speaker item; Other shows the
					// PC-on image and ticks the PC item. Any other DeviceType changes nothing. The
					// menu check marks are only rewritten when the button image changes, so they
					// stay correct only while the image and the marks are always changed together.
					if (this.SelectSperkerButton.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_DICTATION_MICRO_OFF_22, ToolBarInfo.IconSize.Icon22))
					{
						this.ChangeToolStripButtonImage(SelectSperkerButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_DICTATION_MICRO_OFF_22, ToolBarInfo.IconSize.Icon22));
						this.pCSpeakerMenuItem.Checked = false;
						this.minozaDeviceSpeakerMenuItem.Checked = true;
					}
				}
				else if (wkaDataField.ToolsEvent.SelectSpearkerCheck() == DeviceType.Other)
				{
					if (this.SelectSperkerButton.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_PC_ON_22, ToolBarInfo.IconSize.Icon22))
					{
						this.ChangeToolStripButtonImage(SelectSperkerButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_PC_ON_22, ToolBarInfo.IconSize.Icon22));
						this.pCSpeakerMenuItem.Checked = true;
						this.minozaDeviceSpeakerMenuItem.Checked = false;
					}
				}

			}
			else if (this.IconSize == CommonMethods.IconSize.View32)
			{

				// The 32-pixel branch uses the same *_22 ToolBarType values as the 22 branch and
				// differs only by passing IconSize.Icon32 to GetImage.
				if (UIHotKeyEnabled == 0)
				{
					if (this.hotkeyOnOffMenuItem.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_OFF_22, ToolBarInfo.IconSize.Icon32))
					{
						this.hotkeyOnOffMenuItem.Image = toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_OFF_22, ToolBarInfo.IconSize.Icon32);
						this.ChangeToolStripButtonImage(HotKeyButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_OFF_22, ToolBarInfo.IconSize.Icon32));
					}
				}
				else
				{
					if (this.hotkeyOnOffMenuItem.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_ON_22, ToolBarInfo.IconSize.Icon32))
					{
						this.hotkeyOnOffMenuItem.Image = toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_ON_22, ToolBarInfo.IconSize.Icon32);
						this.ChangeToolStripButtonImage(HotKeyButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.MENU_SETUP_KEYBOARD_ON_22, ToolBarInfo.IconSize.Icon32));
					}
				}

				// The filter and inline-edit resources requested here are the same *_22 names used
				// in the View22 branch; the same images are applied at both sizes.
				if (UIFilter == 0)
				{
					// 解除アイコンセット
					this.filterOnOffMenuItem.Image = Accessor.GetImage("DM_TM_Icon_FilterOff1_22");
					this.wkaDataField.ContentsListsGridlines.ContentsFilter.Image = Accessor.GetImage("DM_TM_Icon_FilterOff1_22");
				}
				else
				{
					// 有効アイコンセット
					this.filterOnOffMenuItem.Image = Accessor.GetImage("DM_TM_Icon_FilterOn1_22");
					this.wkaDataField.ContentsListsGridlines.ContentsFilter.Image = Accessor.GetImage("DM_TM_Icon_FilterOn1_22");
				}

				if (inlineEdit == 0)
				{
					// 解除アイコンセット
					this.inlineEditMenuItem.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOff_22");
					this.wkaDataField.ContentsListsGridlines.ContentsInline.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOff_22");
				}
				else
				{
					// 有効アイコンセット
					this.inlineEditMenuItem.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOn_22");
					this.wkaDataField.ContentsListsGridlines.ContentsInline.Image = Accessor.GetImage("DM_TM_Icon_InlineEditOn_22");
				}

				// スピーカーの選択状態によって、表示を変更する
				if (wkaDataField.ToolsEvent.SelectSpearkerCheck() == DeviceType.Company)
				{
					// This is the same Company/Other speaker logic as the View22 branch, with the
					// image requested at Icon32.
					if (this.SelectSperkerButton.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_DICTATION_MICRO_OFF_22, ToolBarInfo.IconSize.Icon32))
					{
						this.ChangeToolStripButtonImage(SelectSperkerButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_DICTATION_MICRO_OFF_22, ToolBarInfo.IconSize.Icon32));
						this.pCSpeakerMenuItem.Checked = false;
						this.minozaDeviceSpeakerMenuItem.Checked = true;
					}
				}
				else if (wkaDataField.ToolsEvent.SelectSpearkerCheck() == DeviceType.Other)
				{
					if (this.SelectSperkerButton.Image != toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_PC_ON_22, ToolBarInfo.IconSize.Icon32))
					{
						this.ChangeToolStripButtonImage(SelectSperkerButton, toolBarInfo.GetImage(ToolBarInfo.ToolBarType.SELECT_SPEAKER_PC_ON_22, ToolBarInfo.IconSize.Icon32));
						this.pCSpeakerMenuItem.Checked = true;
						this.minozaDeviceSpeakerMenuItem.Checked = false;
					}
				}

				// Only in the View32 branch is each non-null drop-down item of
				// SendRecerveSplitButton forced to 32x32; the View22 branch leaves these items at
				// whatever size they already have.
				foreach (ToolStripItem item in SendRecerveSplitButton.DropDownItems)
				{
					if (item != null)
					{
						item.Size = new Size(32, 32);
					}
				}
			}
			// This runs after either branch, or with no branch at all for other icon sizes, but
			// only when OptionOtherData was not null. It hands this window and a new EventArgs to
			// the content list's inline-edit click handler.
			this.wkaDataField.FileEvent.ContentList.inlineEditButton_Click(this, new EventArgs());
		}

		/// <summary>
		///    select_spekerbutton使用可否の設定
		/// </summary>
		private void SelectSpeakerButtonEnable()
		{
		}

		// 無操作によるWindow Close後もToolBarボタンの有効化を行います。
		// AudioDeviceによるNewDictationの有効化を行います。
		private void ToolBarEnableForAudioDevice()
		{
			// Refreshes only two buttons, New Dictation and real-time recognition; all other
			// toolbar buttons keep their current state.
			bool enabled;
			// 新規ディクテーション
			enabled = wkaDataField.FileEvent.NewDictationCheck();
			// Uses the same compare-then-assign step as ToolbarButtonEnableForSelectionChanged for
			// the New Dictation button.
			if (this.NewDictationButton.Enabled != enabled)
			{
				this.NewDictationButton.Enabled = enabled;
			}

			// Unlike the line above, this assigns Enabled directly without checking whether it has
			// changed.
			this.doRealTimeVoiceRecognitionBtn.Enabled = wkaDataField.FileEvent.DoRealTimeVoiceRecognitionCheck();
		}
		/// <summary>
		/// ToolBarのButtonを変更
		/// AutoSizeのbool値をfalseにして、ImageをToolbarのままで小さく表示させておく
		/// AutoSizeのbool値を戻して表示させる
		/// </summary>
		private void ChangeToolStripButtonImage(ToolStripButton toolStripButton, Image image)
		{
			// AutoSize is switched off while the image is replaced and then turned back on, which
			// makes the button size itself again around the new image.
			toolStripButton.AutoSize = false;
			toolStripButton.Image = image;
			toolStripButton.AutoSize = true;
		}

		//----------------------------------
		//    ファイルメニュー
		//----------------------------------
		private void fileMenuItem_Click(object sender, System.EventArgs e)
		{
			// 新規
			this.newDictationMenuItem.Enabled = this.wkaDataField.FileEvent.NewDictationCheck();
			// 編集
			this.editDictationMenuItem.Enabled = this.wkaDataField.FileEvent.EditDictationCheck();
			// 変換
			this.convertDictationMenuItem.Enabled = this.wkaDataField.FileEvent.ConvertDictationCheck();
			// インポート
			this.importDictationMenuItem.Enabled = this.wkaDataField.FileEvent.ImportDictationCheck();
			// エクスポート
			this.exportDictationMenuItem.Enabled = this.wkaDataField.FileEvent.ExportDictationCheck();
			//分割
			this.splitMenuItem.Enabled = this.wkaDataField.FileEvent.SplitCheck();
			//結合
			this.joinMenuItem.Enabled = this.wkaDataField.FileEvent.joinCheck();
			//暗号化
			this.encryptMenuItem.Enabled = this.wkaDataField.FileEvent.EncryptCheck();
			//復号化
			this.decryptMenuItem.Enabled = this.wkaDataField.FileEvent.DecryptCheck();
			//ドキュメントを開く
			this.openDocumentMenuItem.Enabled = this.wkaDataField.FileEvent.OpenDocumentOrCorrectionCheck();
			//ドキュメントとの関連付け
			this.associateWithDocumentMenuItem.Enabled = this.wkaDataField.FileEvent.AssociateWithDocumentCheck(true);
			//ドキュメントとの関連付けを解除
			this.removeAssociationWithDocumentMenuItem.Enabled = this.wkaDataField.FileEvent.RemoveAssociationWithDocumentCheck(true);
			//ステータスの変更
			this.changeStatusMenuItem.Enabled = this.wkaDataField.FileEvent.ChangeStatusCheck();
			//ジョブデータの変更
			this.editJobDataMenuItem.Enabled = this.wkaDataField.FileEvent.EditJobDataCheck();
			//終了
			this.exitMenuItem.Enabled = this.wkaDataField.FileEvent.ExitCheck();

			// The video-conference item is disabled whenever the remote session is not
			// TcpIpClient. This handler never enables it, so in TcpIpClient mode its Enabled value
			// is left as it already was.
			if (DSS.WorkflowLib.RemoteSession.Session != DSS.WorkflowLib.RemoteMode.TcpIpClient)
			{
				this.startVideoConferenceRecordingToolStripMenuItem.Enabled = false;
			}
		}

		// --------------------------
		//    ファイルメニュー・ボタン
		// --------------------------
		private void newDictationMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "newDictationMenuItem_Click", "NewDictation処理開始");
			wkaDataField.FileEvent.NewDictation();
			// Records whether FileEvent reports a window still running after NewDictation returns.
			// The edit handler sets the same flag, but the toolbar New handler does not.
			this.modelessDialogFlag = wkaDataField.FileEvent.IsExecutingSomeWindow;
		}

		private void newDictationButton_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "newDictationButton_Click", "DirectrecのNewButton押下処理開始");
			
			// If the direct-recording config exists, its uiNewButtonValue is 1, and real-time
			// recognition is allowed, the toolbar New button starts real-time recognition and
			// returns without creating a new dictation. A null config, any other value, or a false
			// check falls through to NewDictation.
			CfgWfDirectRecording stCfgDirectRecording = DSS.GUIControlLib.UtilDataManager.GetInstance().CfgDirectRecording;
			if (stCfgDirectRecording != null && stCfgDirectRecording.uiNewButtonValue == 1 && wkaDataField.FileEvent.DoRealTimeVoiceRecognitionCheck())
			{
				wkaDataField.FileEvent.DoRealTimeVoiceRecognition();//音声認識 (スピード優先)
				return;
			}

			wkaDataField.FileEvent.NewDictation();
		}

		private void EditDictationMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "EdutDictationMenuItem_Click", "EditDictation処理開始");
			wkaDataField.FileEvent.EditDictation();
			// Updates modelessDialogFlag the same way newDictationMenuItem_Click does, but after
			// EditDictation.
			this.modelessDialogFlag = wkaDataField.FileEvent.IsExecutingSomeWindow;
		}

		private void ConvertDictationMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "ConvertDictationMenuItem_Click", "ConvertDictation処理開始");
			wkaDataField.FileEvent.ConvertDictation();
		}

		// -----------------------------
		//    ファイルメニュー・オンラインミーティング
		// -----------------------------
		private void startVideoConferenceRecording_Click(object sender, System.EventArgs e)
		{
			// This is the only handler in the file that calls its action without logging first.
			wkaDataField.FileEvent.StartVideoConferenceRecording();
		}
		// --------------------------
		//    ファイルメニュー・ボタン
		// --------------------------
		private void importDictationMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "importDictationMenuItem_Click", "ImportDictation処理開始");
			// ImportDictation receives the window handle. DisplayDeviceWizard follows import,
			// export, split, join, job-data edit, status change and most folder actions, but not
			// encrypt, decrypt, open-document, association or rename.
			wkaDataField.FileEvent.ImportDictation(this.Handle);
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void exportDictationMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "exportDictationMenuItem_Click", "ExportDictation処理開始");
			wkaDataField.FileEvent.ExportDictation();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void splitMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "splitMenuItem_Click", "Split処理開始");
			wkaDataField.FileEvent.Split();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void joinMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "joinMenuItem_Click", "Join処理開始");
			wkaDataField.FileEvent.Join();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void encryptMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "encryptMenuItem_Click", "Encrypt処理開始");
			wkaDataField.FileEvent.Encrypt();
		}

		private void decryptMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "decryptMenuItem_Click", "Decrypt処理開始");
			wkaDataField.FileEvent.Decrypt();
		}

		private void openDocumentMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "openDocumentMenuItem_Click", "OpenDocument処理開始");
			wkaDataField.FileEvent.OpenDocumentOrCorrection();
		}

		private void associateWithDocumentMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "assoicateWithDocumentMenuItem_Click", "AssociateWithDocument処理開始");
			wkaDataField.FileEvent.AssociateWithDocument();
			// The view is refreshed after an association is added or removed, so the list shows
			// the new link state.
			wkaDataField.ViewEvent.Refresh();
		}

		private void removeAssociationWithDocumentMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "removeAssociationWithDocumentMenuItem_Click", "RemoveAssociationWithDocument処理開始");
			wkaDataField.FileEvent.RemoveAssociationWithDocument();
			wkaDataField.ViewEvent.Refresh();
		}

		private void editJobDataMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "EditJobDataMenuItem_Click", "EditJobData処理開始");
			wkaDataField.FileEvent.EditJobData();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void changeStatusMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "changeStatusMenuItem_Click", "ChangeStatus処理開始");
			wkaDataField.FileEvent.ChangeStatus();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void exitMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "exitMenuItem_Click", "Exit処理開始");
			// FileEvent.Exit runs before Close, so the exit action completes before the form
			// starts closing.
			wkaDataField.FileEvent.Exit();
			this.Close();
		}

		//----------------------------------
		//    ホルダーメニュー
		//----------------------------------
		private void folderMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "folderMenuItem_Click", "folderMenu有効無効チェック開始");
			// RightClickedFolderRefresh runs before any of the folder Check calls below, which
			// then evaluate against whatever state it leaves. The first four checks are passed
			// true; FolderSettingsCheck takes no argument.
			wkaDataField.DictationTreeObj.RightClickedFolderRefresh();
			//newFolder
			this.newFolderMenuItem.Enabled = this.wkaDataField.FolderEvent.NewFolderCheck(true);
			//addFolder
			this.addFolderMenuItem.Enabled = this.wkaDataField.FolderEvent.AddFolderCheck(true);
			//removeFolder
			this.removeFolderMenuItem.Enabled = this.wkaDataField.FolderEvent.RemoveFolderCheck(true);
			//rename
			this.renameFolderMenuItem.Enabled = this.wkaDataField.FolderEvent.RenameFolderCheck(true);
			//folderSettings
			this.folderSettingsMenuItem.Enabled = this.wkaDataField.FolderEvent.FolderSettingsCheck();
		}

		// --------------------------
		//    ホルダーメニュー・ボタン
		// --------------------------
		private void newFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "newFolderMenuItem_Click", "NewFolder処理開始");
			wkaDataField.FolderEvent.NewFolder();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void addFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "addFolderMenuItem_Click", "AddFolder処理開始");
			wkaDataField.FolderEvent.AddFolder();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void removeFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "removeFolderMenuItem_Click", "RemoveFolder処理開始");
			wkaDataField.FolderEvent.RemoveFolder();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		private void renameFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "renameFolderMenuItem_Click", "RenameFolder処理開始");
			wkaDataField.FolderEvent.RenameFolder();
		}

		private void folderSettingsMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "folderSettingMenuItem_Click", "FolderSetting処理開始");
			wkaDataField.FolderEvent.FolderSettings();
			//DeviceWizard表示
			this.DisplayDeviceWizard();
		}

		//----------------------------------
		//    編集メニュー
		//----------------------------------
		private void editMenuItem_Click(object sender, System.EventArgs e)
		{
			// Recomputes all seven edit items each time the menu opens.
			// editMenuItem_DropDownClosed changes them again when the menu closes, so their state
			// while closed differs from what is shown while open.
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "editMenuItem_Click", "EdtMenu有効無効チェック開始");
			// 切り取り
			this.cutMenuItem.Enabled = this.wkaDataField.EditEvent.CutCheck();
			// コピー
			this.copyMenuItem.Enabled = this.wkaDataField.EditEvent.CopyCheck();
			// 貼り付け
			this.pasteMenuItem.Enabled = this.wkaDataField.EditEvent.PasteCheck();
			// 削除
			this.deleteMenuItem.Enabled = this.wkaDataField.EditEvent.DeleteCheck();
			// すべて選択
			this.selectAllMenuItem.Enabled = this.wkaDataField.EditEvent.SelectAllCheck();
			// フォルダにコピー
			this.copyToFolderMenuItem.Enabled = this.wkaDataField.EditEvent.CopyToFolderCheck();
			// フォルダに移動
			this.moveToFolderMenuItem.Enabled = this.wkaDataField.EditEvent.MoveToFolderCheck();
		}

		private void editMenuItem_DropDownClosed(object sender, System.EventArgs e)
		{
			// When the menu closes, AllItemEnable is applied to every edit drop-down item, and
			// then cut, copy, paste and delete are explicitly disabled. The next opening
			// recomputes all seven items from EditEvent.
			AllItemEnable(this.editMenuItem.DropDownItems);
			//余分に有効としてあるのはここで無効とする
			this.cutMenuItem.Enabled = false;
			this.copyMenuItem.Enabled = false;
			this.pasteMenuItem.Enabled = false;
			this.deleteMenuItem.Enabled = false;
		}

		// --------------------------
		//    編集メニュー・ボタン
		// --------------------------
		private void cutMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "cutMenuItem_Click", "Cut処理開始");
			wkaDataField.EditEvent.Cut();
		}

		private void copyMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "copyMenuItem_Click", "copy処理開始");
			wkaDataField.EditEvent.Copy();
		}

		private void pasteMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "pasteMenuItem_Click", "paste処理開始");
			wkaDataField.EditEvent.Paste();
		}

		private void deleteMenuItem_Click()
		{
			// The parameterless overload holds the logging and the delete call, so delete can be
			// triggered without event arguments; the event handler below only forwards to it.
			Log.Output(Log.LogType.INFORM, "DictationModule.MainWindow", "deleteMenuItem_Click", "Delete処理開始");
			this.wkaDataField.EditEvent.Delete();
		}

		private void deleteMenuItem_Click(object sender, EventArgs e)
		{
			// Forwards to the parameterless overload; sender and e are not used.
			this.deleteMenuItem_Click();
		}
	}
}
