/*
 * Fills the main window's toolbars with localized labels and with icons at one of two sizes, then
 * fixes each toolbar's height to match. SetToolbarText gives each item it covers a tooltip from
 * Glossary by numeric id and, for all but the template combo box, copies that same string into the
 * item's Text. SetToolbarIcon_22 and SetToolbarIcon_32 set each toolbar's ImageScalingSize and
 * load icons from Accessor by keys ending in the matching _22 or _32 suffix. ChangeIconSize is the
 * public entry: it records the size in the shared iconSize field, runs the matching icon method,
 * rebuilds the device commands toolbar, then sizes every toolbar. Each method catches its own
 * exceptions and logs them through VRLog rather than throwing.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Timers;
using System.Windows.Forms;

using VRELib;
using DSS.GUIResourceLib;
using DSS.GUIControlLib;

namespace VRELib
{
	public partial class VREMainWnd : System.Windows.Forms.Form
	{
		/// <summary>
		/// Items are handled toolbar by toolbar: File, DNS commands, voice info, dictation, font,
		/// edit, template. For each item the tooltip is fetched first and Text is then read back
		/// from ToolTipText, so Glossary is queried once per item and both properties hold the same
		/// string. Nothing here depends on iconSize, so labels are unaffected by ChangeIconSize.
		/// </summary>
		private void SetToolbarText()
		{
			// A single try block covers every assignment: if any lookup or assignment throws, the
			// items before it already hold new labels while those after it keep their earlier
			// ones, and the method returns normally after logging.
			try
			{
				//=== ファイルツールバー =======================================================
				//クリップボードにコピー
				this.vreFileTBBtnCopyToClipboard.ToolTipText = Glossary.GetStringTrimAccesskey( 4242 );
				// Copying from ToolTipText instead of calling Glossary a second time keeps label
				// and tooltip identical; the same pattern repeats for each item below.
				this.vreFileTBBtnCopyToClipboard.Text        = this.vreFileTBBtnCopyToClipboard.ToolTipText;
				//校正へ送る
				this.vreFileTBBtnSendForCorrection.ToolTipText = Glossary.GetStringTrimAccesskey( 3501 );
				this.vreFileTBBtnSendForCorrection.Text        = this.vreFileTBBtnSendForCorrection.ToolTipText;
				//完了
				this.vreFileTBBtnFinished.ToolTipText = Glossary.GetStringTrimAccesskey( 3502 );
				this.vreFileTBBtnFinished.Text        = this.vreFileTBBtnFinished.ToolTipText;
				//保留
				this.vreFileTBBtnPending.ToolTipText = Glossary.GetStringTrimAccesskey( 3503 );
				this.vreFileTBBtnPending.Text        = this.vreFileTBBtnPending.ToolTipText;
				//キャンセル
				this.vreFileTBBtnCancel.ToolTipText = Glossary.GetStringTrimAccesskey( 3504 );
				this.vreFileTBBtnCancel.Text        = this.vreFileTBBtnCancel.ToolTipText;
				//=== DNSコマンドツールバー ====================================================
				//（DNS）代替候補リスト
				this.vreDNSCommandsTBBtnCorrectionDialog.ToolTipText = Glossary.GetStringTrimAccesskey( 3535 );
				this.vreDNSCommandsTBBtnCorrectionDialog.Text        = this.vreDNSCommandsTBBtnCorrectionDialog.ToolTipText;
				//（DNS）スペルチェッカーダイアログ
				this.vreDNSCommandsTBBtnSpellDialog.ToolTipText = Glossary.GetStringTrimAccesskey( 3536 );
				this.vreDNSCommandsTBBtnSpellDialog.Text        = this.vreDNSCommandsTBBtnSpellDialog.ToolTipText;
				//学習
				this.vreDNSCommandsTBBtnTrainWord.ToolTipText = Glossary.GetStringTrimAccesskey( 3537 );
				this.vreDNSCommandsTBBtnTrainWord.Text        = this.vreDNSCommandsTBBtnTrainWord.ToolTipText;
				//新規語句追加
				this.vreDNSCommandsTBBtnAddNewWord.ToolTipText = Glossary.GetStringTrimAccesskey( 3538 );
				this.vreDNSCommandsTBBtnAddNewWord.Text        = this.vreDNSCommandsTBBtnAddNewWord.ToolTipText;
				//（DNS）初回診断ウィザード
				this.vreDNSCommandsTBBtnDragonAudioSetupWizard.ToolTipText = Glossary.GetStringTrimAccesskey( 3539 );
				this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Text        = this.vreDNSCommandsTBBtnDragonAudioSetupWizard.ToolTipText;
				//新規音声入力コマンドの作成
				this.vreDNSCommandsTBBtnCreateNewCommand.ToolTipText = Glossary.GetStringTrimAccesskey( 4525 );
				this.vreDNSCommandsTBBtnCreateNewCommand.Text        = this.vreDNSCommandsTBBtnCreateNewCommand.ToolTipText;
				//=== 情報表示ツールバー =======================================================
				//優先順位の変更
				this.vreVoiceInfoTBBtnChangePriority.ToolTipText = Glossary.GetStringTrimAccesskey( 3541 );
				this.vreVoiceInfoTBBtnChangePriority.Text        = this.vreVoiceInfoTBBtnChangePriority.ToolTipText;
				//情報ウィンドウ
				this.vreVoiceInfoTBBtnInformationWindow.ToolTipText = Glossary.GetStringTrimAccesskey( 3544 );
				this.vreVoiceInfoTBBtnInformationWindow.Text        = this.vreVoiceInfoTBBtnInformationWindow.ToolTipText;
				//口述情報の編集
				this.vreVoiceInfoTBBtnEditJobData.ToolTipText = Glossary.GetStringTrimAccesskey( 3545 );
				this.vreVoiceInfoTBBtnEditJobData.Text        = this.vreVoiceInfoTBBtnEditJobData.ToolTipText;
				//=== 口述操作ツールバー =======================================================
				//口述開始
				this.vreDictationTBBtnRecord.ToolTipText = Glossary.GetStringTrimAccesskey( 3525 );
				this.vreDictationTBBtnRecord.Text        = this.vreDictationTBBtnRecord.ToolTipText;
				//停止
				this.vreDictationTBBtnPlayStop.ToolTipText = Glossary.GetStringTrimAccesskey( 3526 );
				this.vreDictationTBBtnPlayStop.Text        = this.vreDictationTBBtnPlayStop.ToolTipText;
				//頭出し
				this.vreDictationTBBtnHome.ToolTipText = Glossary.GetStringTrimAccesskey( 3527 );
				this.vreDictationTBBtnHome.Text        = this.vreDictationTBBtnHome.ToolTipText;
				//巻戻し
				this.vreDictationTBBtnRewind.ToolTipText = Glossary.GetStringTrimAccesskey( 3528 );
				this.vreDictationTBBtnRewind.Text        = this.vreDictationTBBtnRewind.ToolTipText;
				//早送り
				this.vreDictationTBBtnFastForward.ToolTipText = Glossary.GetStringTrimAccesskey( 3529 );
				this.vreDictationTBBtnFastForward.Text        = this.vreDictationTBBtnFastForward.ToolTipText;
				//終端
				this.vreDictationTBBtnEnd.ToolTipText = Glossary.GetStringTrimAccesskey( 3530 );
				this.vreDictationTBBtnEnd.Text        = this.vreDictationTBBtnEnd.ToolTipText;
				//音量
				this.vreDictationTBBtnVolume.ToolTipText = Glossary.GetStringTrimAccesskey( 3531 );
				this.vreDictationTBBtnVolume.Text        = this.vreDictationTBBtnVolume.ToolTipText;
				//コマンドモード
				this.vreDictationTBBtnModes.ToolTipText = Glossary.GetStringTrimAccesskey( 4519 );
				this.vreDictationTBBtnModes.Text        = this.vreDictationTBBtnModes.ToolTipText;
				//=== フォントツールバー =======================================================
				//フォント名
				this.vreFontTBCmbFontName.ToolTipText = Glossary.GetStringTrimAccesskey( 3548 );
				// For the two font combo boxes, Text is the content of the box's edit area, so
				// this puts the glossary string into the box itself rather than into a caption.
				this.vreFontTBCmbFontName.Text        = this.vreFontTBCmbFontName.ToolTipText;
				//フォントサイズ
				this.vreFontTBCmbFontSize.ToolTipText = Glossary.GetStringTrimAccesskey( 3549 );
				// Same as the font name box: the glossary string becomes the text shown inside the
				// font size box.
				this.vreFontTBCmbFontSize.Text        = this.vreFontTBCmbFontSize.ToolTipText;
				//太字
				this.vreFontTBBtnBold.ToolTipText = Glossary.GetStringTrimAccesskey( 3550 );
				this.vreFontTBBtnBold.Text        = this.vreFontTBBtnBold.ToolTipText;
				//斜体
				this.vreFontTBBtnItalic.ToolTipText = Glossary.GetStringTrimAccesskey( 3551 );
				this.vreFontTBBtnItalic.Text        = this.vreFontTBBtnItalic.ToolTipText;
				//下線
				this.vreFontTBBtnUnderline.ToolTipText = Glossary.GetStringTrimAccesskey( 3552 );
				this.vreFontTBBtnUnderline.Text        = this.vreFontTBBtnUnderline.ToolTipText;
				//文字色
				this.vreFontTBBtnColor.ToolTipText = Glossary.GetStringTrimAccesskey( 3557 );
				this.vreFontTBBtnColor.Text        = this.vreFontTBBtnColor.ToolTipText;
				//左揃え
				this.vreFontTBBtnAlignLeft.ToolTipText = Glossary.GetStringTrimAccesskey( 3553 );
				this.vreFontTBBtnAlignLeft.Text        = this.vreFontTBBtnAlignLeft.ToolTipText;
				//中央揃え
				this.vreFontTBBtnAlignCenter.ToolTipText = Glossary.GetStringTrimAccesskey( 3554 );
				this.vreFontTBBtnAlignCenter.Text        = this.vreFontTBBtnAlignCenter.ToolTipText;
				//右揃え
				this.vreFontTBBtnAlignRight.ToolTipText = Glossary.GetStringTrimAccesskey( 3555 );
				this.vreFontTBBtnAlignRight.Text        = this.vreFontTBBtnAlignRight.ToolTipText;
				//箇条書き
				this.vreFontTBBtnBullet.ToolTipText = Glossary.GetStringTrimAccesskey( 3556 );
				this.vreFontTBBtnBullet.Text        = this.vreFontTBBtnBullet.ToolTipText;
				//=== 編集ツールバー ===========================================================
				//1つ前の状態に戻す。
				this.vreEditTBBtnUndo.ToolTipText = Glossary.GetStringTrimAccesskey( 3506 );
				this.vreEditTBBtnUndo.Text        = this.vreEditTBBtnUndo.ToolTipText;
				//Undo の取消し
				this.vreEditTBBtnRedo.ToolTipText = Glossary.GetStringTrimAccesskey( 3507 );
				this.vreEditTBBtnRedo.Text        = this.vreEditTBBtnRedo.ToolTipText;
				//カット
				this.vreEditTBBtnCut.ToolTipText = Glossary.GetStringTrimAccesskey( 3508 );
				this.vreEditTBBtnCut.Text        = this.vreEditTBBtnCut.ToolTipText;
				//コピー
				this.vreEditTBBtnCopy.ToolTipText = Glossary.GetStringTrimAccesskey( 3509 );
				this.vreEditTBBtnCopy.Text        = this.vreEditTBBtnCopy.ToolTipText;
				//貼り付け
				this.vreEditTBBtnPaste.ToolTipText = Glossary.GetStringTrimAccesskey( 3510 );
				this.vreEditTBBtnPaste.Text        = this.vreEditTBBtnPaste.ToolTipText;
				//左へ単語を選択
				this.vreEditTBBtnPreviousWord.ToolTipText = Glossary.GetStringTrimAccesskey( 3512 );
				this.vreEditTBBtnPreviousWord.Text        = this.vreEditTBBtnPreviousWord.ToolTipText;
				//右へ単語を選択
				this.vreEditTBBtnNextWord.ToolTipText = Glossary.GetStringTrimAccesskey( 3511 );
				this.vreEditTBBtnNextWord.Text        = this.vreEditTBBtnNextWord.ToolTipText;
				//左へカーソル移動（VC++のみ有効）
				this.vreEditTBBtnMoveCursorBackward.ToolTipText = Glossary.GetStringTrimAccesskey( 4526 );
				this.vreEditTBBtnMoveCursorBackward.Text        = this.vreEditTBBtnMoveCursorBackward.ToolTipText;
				//右へカーソル移動（VC++のみ有効）
				this.vreEditTBBtnMoveCursorForward.ToolTipText = Glossary.GetStringTrimAccesskey( 4527 );
				this.vreEditTBBtnMoveCursorForward.Text        = this.vreEditTBBtnMoveCursorForward.ToolTipText;
				//単語を大文字にする
				this.vreEditTBBtnCapitalizeWord.ToolTipText = Glossary.GetStringTrimAccesskey( 3513 );
				this.vreEditTBBtnCapitalizeWord.Text        = this.vreEditTBBtnCapitalizeWord.ToolTipText;
				//複合語
				this.vreEditTBBtnCompoundWords.ToolTipText = Glossary.GetStringTrimAccesskey( 4515 );
				this.vreEditTBBtnCompoundWords.Text        = this.vreEditTBBtnCompoundWords.ToolTipText;
				//=== テンプレートツールバー ===================================================
				//テンプレートコンボボックス
				this.vreTemplateTBCmbTemplates.ToolTipText = Glossary.GetStringTrimAccesskey( 4445 );
				//次のフィールド
				this.vreTemplateTBBtnNextField.ToolTipText = Glossary.GetStringTrimAccesskey( 4512 );
				// Unlike the font combo boxes, the template combo box above receives only a
				// tooltip, so its Text is left untouched by this method.
				this.vreTemplateTBBtnNextField.Text        = this.vreTemplateTBBtnNextField.ToolTipText;
				//前のフィールド
				this.vreTemplateTBBtnPreviousField.ToolTipText = Glossary.GetStringTrimAccesskey( 4513 );
				this.vreTemplateTBBtnPreviousField.Text        = this.vreTemplateTBBtnPreviousField.ToolTipText;
				//フィールドの区切りの解除
				this.vreTemplateTBBtnClearFieldDelimiters.ToolTipText = Glossary.GetStringTrimAccesskey( 4514 );
				this.vreTemplateTBBtnClearFieldDelimiters.Text        = this.vreTemplateTBBtnClearFieldDelimiters.ToolTipText;
			}
			catch( Exception Exc )
			{
				// Only Exc.Message is logged, with the class and method names as fixed strings, so
				// the exception type and stack trace are not recorded; the exception is swallowed
				// and the caller carries on.
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "SetToolbarText", Exc.Message);
			}
		}

		/// <summary>
		/// Called from ChangeIconSize after iconSize has been set to Size22. For each toolbar the
		/// ImageScalingSize is set to 22 by 22 before that toolbar's images are assigned, so items
		/// using the default SizeToFit scaling draw at 22 pixels square. The priority button gets
		/// no direct image here; ShowPriorityImage is called for it once the voice info toolbar's
		/// scaling size is set.
		/// </summary>
		private void SetToolbarIcon_22()
		{
			// A failure in any GetImage call abandons the remaining toolbars, which keep whatever
			// images they held before, possibly those of the other size.
			try
			{
				//ImageListサイズを設定
				this.vreFileToolbar.ImageScalingSize       = new System.Drawing.Size( 22 , 22 ); 

				// Each key is passed to Accessor as written, so renaming an image resource means
				// editing both this method and SetToolbarIcon_32.
				this.vreFileTBBtnCopyToClipboard.Image     = Accessor.GetImage("VRE_TB_CopyToClipboard_22");
				this.vreFileTBBtnSendForCorrection.Image   = Accessor.GetImage("VRE_TB_SendforCorrection_22");
				this.vreFileTBBtnFinished.Image            = Accessor.GetImage("VRE_TB_Finished_22");
				this.vreFileTBBtnPending.Image             = Accessor.GetImage("VRE_TB_Pending_22");			
				this.vreFileTBBtnCancel.Image              = Accessor.GetImage("VRE_TB_Cancel_22");

				//=== DNSコマンドツールバー ====================================================
				//ImageListサイズを設定
				this.vreDNSCommandsToolbar.ImageScalingSize       = new System.Drawing.Size( 22 , 22 ); 
				// The DNS commands toolbar is rescaled before its six images are replaced, keeping
				// scaling size and image set in step.
				this.vreDNSCommandsTBBtnCorrectionDialog.Image    = Accessor.GetImage("VRE_TB_ShowCorrectionDialog_22");
				this.vreDNSCommandsTBBtnSpellDialog.Image         = Accessor.GetImage("VRE_TB_ShowSpellDialog_22");
				this.vreDNSCommandsTBBtnTrainWord.Image           = Accessor.GetImage("VRE_TB_TrainWord_22") ;
				this.vreDNSCommandsTBBtnAddNewWord.Image          = Accessor.GetImage("VRE_TB_AddNewWord_22");
				this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Image = Accessor.GetImage("VRE_TB_DNSStartUpWizard_22");
				this.vreDNSCommandsTBBtnCreateNewCommand.Image       = Accessor.GetImage("DM_TM_Icon_VR_CreateNewCommand_22");



				//ImageListサイズを設定
				this.vreVoiceInfoToolbar.ImageScalingSize   = new System.Drawing.Size( 22 , 22 ); 
				
				//優先順位の変更
				this.ShowPriorityImage();
				//情報ウィンドウ
				this.vreVoiceInfoTBBtnInformationWindow.Image = Accessor.GetImage("VRE_TB_Information_22");
				//口述情報の編集
				this.vreVoiceInfoTBBtnEditJobData.Image = Accessor.GetImage("DM_TM_Icon_TB_EditJobData_22");
			
				//ImageListサイズを設定
				this.vreDictationToolbar.ImageScalingSize   = new System.Drawing.Size( 22 , 22 ); 
				
				//口述開始
				this.vreDictationTBBtnRecord.Image    = Accessor.GetImage("VRE_TB_REC_22");
				//停止
				this.vreDictationTBBtnPlayStop.Image         = Accessor.GetImage("VRE_TB_PLAY_22");
				//頭出し
				this.vreDictationTBBtnHome.Image        = Accessor.GetImage("VRE_TB_HOME_22");
				//巻戻し
				this.vreDictationTBBtnRewind.Image     = Accessor.GetImage("VRE_TB_REW_22");
				//早送り
				this.vreDictationTBBtnFastForward.Image       = Accessor.GetImage("VRE_TB_FF_22");
				//終端
				this.vreDictationTBBtnEnd.Image     = Accessor.GetImage("VRE_TB_END_22");
				//音量
				this.vreDictationTBBtnVolume.Image     = Accessor.GetImage("VRE_TB_Volume_22");
				this.vreEditTBBtnCompoundWords.Text = this.vreEditTBBtnCompoundWords.ToolTipText;
				//コマンドモード
				this.vreDictationTBBtnModes.Image   = Accessor.GetImage("DM_TM_Icon_VR_VRModes_22");

				//ImageListサイズを設定
				this.vreFontToolbar.ImageScalingSize     = new System.Drawing.Size( 22 , 22 ); 

				//フォント（Editコントロール）
				//太字
				this.vreFontTBBtnBold.Image      = Accessor.GetImage("VRE_TB_Bold_22");
				//斜体
				this.vreFontTBBtnItalic.Image    = Accessor.GetImage("VRE_TB_Italic_22");
				//下線
				this.vreFontTBBtnUnderline.Image = Accessor.GetImage("VRE_TB_Underbar_22");
				//文字色
				this.vreFontTBBtnColor.Image     = Accessor.GetImage("VRE_TB_Color_22");
				//左揃え
				this.vreFontTBBtnAlignLeft.Image   = Accessor.GetImage("VRE_TB_Left_22");
				//中央揃え
				this.vreFontTBBtnAlignCenter.Image = Accessor.GetImage("VRE_TB_Central_22");
				//右揃え
				this.vreFontTBBtnAlignRight.Image  = Accessor.GetImage("VRE_TB_Right_22");
				//箇条書き
				this.vreFontTBBtnBullet.Image = Accessor.GetImage("VRE_TB_Bullet_22");

				//ImageListサイズを設定
				this.vreEditToolbar.ImageScalingSize     = new System.Drawing.Size( 22 , 22 ); 

				//編集（Editコントロール）
				//1つ前の操作に戻す。
				this.vreEditTBBtnUndo.Image = Accessor.GetImage("VRE_TB_Undo_22");
				//Undo の取消し
				this.vreEditTBBtnRedo.Image = Accessor.GetImage("VRE_TB_Redo_22");
				//カット
				this.vreEditTBBtnCut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
				//コピー
				this.vreEditTBBtnCopy.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_22");
				//貼り付け
				this.vreEditTBBtnPaste.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_22");
				//左へ単語を選択
				this.vreEditTBBtnPreviousWord.Image = Accessor.GetImage("DM_TM_Icon_VR_SelectPreviousWord_22");
				//右へ単語を選択
				this.vreEditTBBtnNextWord.Image = Accessor.GetImage("DM_TM_Icon_VR_SelectNextWord_22");
				//左へカーソル移動（VC++のみ有効）
				this.vreEditTBBtnMoveCursorBackward.Image = Accessor.GetImage("DM_TM_Icon_VR_MoveCursorBackward_22");
				//右へカーソル移動（VC++のみ有効）
				this.vreEditTBBtnMoveCursorForward.Image = Accessor.GetImage("DM_TM_Icon_VR_MoveCursorForward_22");
				//単語を大文字にする
				this.vreEditTBBtnCapitalizeWord.Image = Accessor.GetImage("DM_TM_Icon_VR_CapitalizeWord_22");
				//複合語
				this.vreEditTBBtnCompoundWords.Image = Accessor.GetImage("DM_TM_Icon_VR_CompoundWords_22");

				//ImageListサイズを設定
				this.vreTemplateToolbar.ImageScalingSize = new System.Drawing.Size( 22 , 22 ); 
				//次のフィールド
				this.vreTemplateTBBtnNextField.Image = Accessor.GetImage("DM_TM_Icon_VR_NextField_22");
				//前のフィールド
				this.vreTemplateTBBtnPreviousField.Image = Accessor.GetImage("DM_TM_Icon_VR_PreviousField_22");
				//フィールドの区切りの解除
				this.vreTemplateTBBtnClearFieldDelimiters.Image = Accessor.GetImage("DM_TM_Icon_VR_ClearFieldDelimiters_22");
			}
			catch( Exception Exc )
			{
				// Logged under this method's own name so failures from the two icon methods can be
				// told apart in the log.
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "SetToolbarIcon_22", Exc.Message);
			}
		}

		/// <summary>
		/// Mirror of SetToolbarIcon_22 with 32-pixel scaling and _32 keys, covering the same
		/// buttons in the same order and calling ShowPriorityImage the same way. A button added to
		/// one method needs the matching line in the other, or it keeps its image from the previous
		/// size after a switch.
		/// </summary>
		private void SetToolbarIcon_32()
		{
			try
			{
				// The File toolbar is switched to 32-pixel scaling before its five images are
				// replaced.
				this.vreFileToolbar.ImageScalingSize       = new System.Drawing.Size( 32 , 32 ); 
				this.vreFileTBBtnCopyToClipboard.Image     = Accessor.GetImage("VRE_TB_CopyToClipboard_32");
				this.vreFileTBBtnSendForCorrection.Image   = Accessor.GetImage("VRE_TB_SendforCorrection_32");
				this.vreFileTBBtnFinished.Image            = Accessor.GetImage("VRE_TB_Finished_32");
				this.vreFileTBBtnPending.Image             = Accessor.GetImage("VRE_TB_Pending_32");			
				this.vreFileTBBtnCancel.Image              = Accessor.GetImage("VRE_TB_Cancel_32");

				// As in every other toolbar here, the scaling size is changed ahead of the images,
				// so both refer to the same size once the block completes.
				this.vreDNSCommandsToolbar.ImageScalingSize = new System.Drawing.Size( 32 , 32 );
				//=== DNSコマンドツールバー ====================================================
				//（DNS）代替候補リスト
				this.vreDNSCommandsTBBtnCorrectionDialog.Image = Accessor.GetImage("VRE_TB_ShowCorrectionDialog_32");
				//（DNS）スペルチェッカーダイアログ
				this.vreDNSCommandsTBBtnSpellDialog.Image      = Accessor.GetImage("VRE_TB_ShowSpellDialog_32");  
				//学習
				this.vreDNSCommandsTBBtnTrainWord.Image        = Accessor.GetImage("VRE_TB_TrainWord_32");
				//新規語句追加
				this.vreDNSCommandsTBBtnAddNewWord.Image       = Accessor.GetImage("VRE_TB_AddNewWord_32");
				//（DNS）初回診断ウィザード
				this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Image = Accessor.GetImage("VRE_TB_DNSStartUpWizard_32");
				//新規音声入力コマンドの作成
				this.vreDNSCommandsTBBtnCreateNewCommand.Image       = Accessor.GetImage("DM_TM_Icon_VR_CreateNewCommand_32");

				//ImageListサイズを設定
				this.vreVoiceInfoToolbar.ImageScalingSize   = new System.Drawing.Size( 32 , 32 ); 

				//優先順位の変更
				this.ShowPriorityImage();
				//情報ウィンドウ
				this.vreVoiceInfoTBBtnInformationWindow.Image = Accessor.GetImage("VRE_TB_Information_32");
				//口述情報の編集
				this.vreVoiceInfoTBBtnEditJobData.Image = Accessor.GetImage("DM_TM_Icon_TB_EditJobData_32");

				//ImageListサイズを設定
				this.vreDictationToolbar.ImageScalingSize   = new System.Drawing.Size( 32 , 32 ); 

				//口述開始
				this.vreDictationTBBtnRecord.Image    = Accessor.GetImage("VRE_TB_REC_32");
				//停止
				this.vreDictationTBBtnPlayStop.Image         = Accessor.GetImage("VRE_TB_PLAY_32");
				//頭出し
				this.vreDictationTBBtnHome.Image        = Accessor.GetImage("VRE_TB_HOME_32");
				//巻戻し
				this.vreDictationTBBtnRewind.Image     = Accessor.GetImage("VRE_TB_REW_32");
				//早送り
				this.vreDictationTBBtnFastForward.Image       = Accessor.GetImage("VRE_TB_FF_32");
				//終端
				this.vreDictationTBBtnEnd.Image     = Accessor.GetImage("VRE_TB_END_32");
				//音量
				this.vreDictationTBBtnVolume.Image     = Accessor.GetImage("VRE_TB_Volume_32");
				//コマンドモード
				this.vreDictationTBBtnModes.Image   = Accessor.GetImage("DM_TM_Icon_VR_VRModes_32");

				//ImageListサイズを設定
				this.vreFontToolbar.ImageScalingSize     = new System.Drawing.Size( 32 , 32 ); 

				//フォント（Editコントロール）
				//太字
				this.vreFontTBBtnBold.Image      = Accessor.GetImage("VRE_TB_Bold_32");
				//斜体
				this.vreFontTBBtnItalic.Image    = Accessor.GetImage("VRE_TB_Italic_32");
				//下線
				this.vreFontTBBtnUnderline.Image = Accessor.GetImage("VRE_TB_Underbar_32");
				//文字色
				this.vreFontTBBtnColor.Image     = Accessor.GetImage("VRE_TB_Color_32");
				//左揃え
				this.vreFontTBBtnAlignLeft.Image   = Accessor.GetImage("VRE_TB_Left_32");
				//中央揃え
				this.vreFontTBBtnAlignCenter.Image = Accessor.GetImage("VRE_TB_Central_32");
				//右揃え
				this.vreFontTBBtnAlignRight.Image  = Accessor.GetImage("VRE_TB_Right_32");
				//箇条書き
				this.vreFontTBBtnBullet.Image = Accessor.GetImage("VRE_TB_Bullet_32");

				//ImageListサイズを設定
				this.vreEditToolbar.ImageScalingSize     = new System.Drawing.Size( 32 , 32 ); 

				//編集（Editコントロール）
				//1つ前の操作に戻す。
				this.vreEditTBBtnUndo.Image = Accessor.GetImage("VRE_TB_Undo_32");
				//Undo の取消し
				this.vreEditTBBtnRedo.Image = Accessor.GetImage("VRE_TB_Redo_32");
				//カット
				this.vreEditTBBtnCut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_32");
				//コピー
				this.vreEditTBBtnCopy.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_32");
				//貼り付け
				this.vreEditTBBtnPaste.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_32");
				//左へ単語を選択
				this.vreEditTBBtnPreviousWord.Image = Accessor.GetImage("DM_TM_Icon_VR_SelectPreviousWord_32");
				//右へ単語を選択
				this.vreEditTBBtnNextWord.Image = Accessor.GetImage("DM_TM_Icon_VR_SelectNextWord_32");
				//左へカーソル移動（VC++のみ有効）
				this.vreEditTBBtnMoveCursorBackward.Image = Accessor.GetImage("DM_TM_Icon_VR_MoveCursorBackward_32");
				//右へカーソル移動（VC++のみ有効）
				this.vreEditTBBtnMoveCursorForward.Image = Accessor.GetImage("DM_TM_Icon_VR_MoveCursorForward_32");
				//単語を大文字にする
				this.vreEditTBBtnCapitalizeWord.Image = Accessor.GetImage("DM_TM_Icon_VR_CapitalizeWord_32");
				//複合語
				this.vreEditTBBtnCompoundWords.Image = Accessor.GetImage("DM_TM_Icon_VR_CompoundWords_32");

				//ImageListサイズを設定
				this.vreTemplateToolbar.ImageScalingSize = new System.Drawing.Size( 32 , 32 ); 
				//次のフィールド
				this.vreTemplateTBBtnNextField.Image = Accessor.GetImage("DM_TM_Icon_VR_NextField_32");
				//前のフィールド
				this.vreTemplateTBBtnPreviousField.Image = Accessor.GetImage("DM_TM_Icon_VR_PreviousField_32");
				//フィールドの区切りの解除
				this.vreTemplateTBBtnClearFieldDelimiters.Image = Accessor.GetImage("DM_TM_Icon_VR_ClearFieldDelimiters_32");
			}
			catch( Exception Exc )
			{
				// Exception is logged and swallowed; ChangeIconSize continues to the toolbar
				// rebuild and sizing steps as if icons had loaded.
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "SetToolbarIcon_32", Exc.Message);
			}
		}

		/// <summary>
		/// Switches every toolbar between 22- and 32-pixel icons and recomputes toolbar sizes. The
		/// order matters: size stored, icons loaded, device commands toolbar rebuilt, then heights
		/// fixed from the final item counts.
		/// </summary>
		public void ChangeIconSize( CommonMethods.IconSize size )
		{	
			// Any exception is logged and swallowed, so a failure partway through can leave
			// new-size icons with stale toolbar sizes, or the device commands toolbar emptied but
			// not rebuilt.
			try
			{				
				// Stored before the icon methods run so any code that reads iconSize during them,
				// such as ShowPriorityImage, sees the new value; it also stays changed even if a
				// later step throws.
				this.iconSize = size;

				// Only Size22 and Size32 have branches; any other value loads no icons, yet the
				// device commands toolbar is still rebuilt and the height below becomes 39 because
				// only Size22 maps to 29.
				switch (size)
				{
					case CommonMethods.IconSize.Size22:
						this.SetToolbarIcon_22();
						break;
					case CommonMethods.IconSize.Size32:
						this.SetToolbarIcon_32();
						break;
				}

				//「音声入力コマンド」のツールバーの「音声入力コマンド」リストのボタンを消す。
				{
					// Count is read once before the loop and each pass removes index 0, so the
					// loop empties the collection while items shift down: with 3 items,
					// RemoveAt(0) runs three times and leaves none. Testing Items.Count in the
					// loop condition instead would stop early, after 2 of 3 removals.
					int Count = this.vreDeviceCommandsToolbar.Items.Count;
					for(int Idx = 0; Idx < Count; Idx++ )
					{
						this.vreDeviceCommandsToolbar.Items.RemoveAt(0);	
					}					
				}
				// Rebuilt after iconSize is updated and the other toolbars have their icons, and
				// before the size checks below, so the Items.Count test for this toolbar sees
				// whatever the rebuild added.
				this.InitializeDeviceCommandsToolbar();

				// Row height used only for empty toolbars: 29 for 22-pixel icons and 39 otherwise,
				// in both cases 7 pixels above the icon size (22 + 7 = 29, 32 + 7 = 39).
				int Height = 0;
				// Both sides are compared as int; Size32 or any other value falls to the else
				// branch.
				if( ( int )this.iconSize == ( int )CommonMethods.IconSize.Size22 )
				{
					Height = 29;
				}
				else
				{
					Height = 39;
				}

				// An empty toolbar with AutoSize on would size itself to no content; turning
				// AutoSize off and fixing it at 5 wide by Height tall keeps it as a thin
				// placeholder matching the current row height. With at least one item, AutoSize is
				// turned back on so the strip fits its items and their new icons. The same rule is
				// applied to each toolbar below.
				if( this.vreFileToolbar.Items.Count < 1 )
				{
					// AutoSize is turned off before Size is assigned, otherwise automatic sizing
					// would recompute the size and discard the fixed one.
					this.vreFileToolbar.AutoSize = false;
					this.vreFileToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					// Also undoes a fixed placeholder size left by an earlier call made while this
					// toolbar was empty.
					this.vreFileToolbar.AutoSize = true;
				}

				if( this.vreEditToolbar.Items.Count < 1 )
				{
					this.vreEditToolbar.AutoSize = false;
					this.vreEditToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					this.vreEditToolbar.AutoSize = true;
				}

				if( this.vreVoiceInfoToolbar.Items.Count < 1 )
				{
					this.vreVoiceInfoToolbar.AutoSize = false;
					this.vreVoiceInfoToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					this.vreVoiceInfoToolbar.AutoSize = true;
				}

				if( this.vreDictationToolbar.Items.Count < 1 )
				{
					this.vreDictationToolbar.AutoSize = false;
					this.vreDictationToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					this.vreDictationToolbar.AutoSize = true;
				}

				if( this.vreDNSCommandsToolbar.Items.Count < 1 )
				{
					this.vreDNSCommandsToolbar.AutoSize = false;
					this.vreDNSCommandsToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					this.vreDNSCommandsToolbar.AutoSize = true;
				}

				if( this.vreFontToolbar.Items.Count < 1 )
				{
					this.vreFontToolbar.AutoSize = false;
					this.vreFontToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					this.vreFontToolbar.AutoSize = true;
				}

				if( this.vreTemplateToolbar.Items.Count < 1 )
				{
					this.vreTemplateToolbar.AutoSize = false;
					this.vreTemplateToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					this.vreTemplateToolbar.AutoSize = true;
				}

				// Checked last, after the rebuild above, so a device commands toolbar that the
				// rebuild leaves empty still gets the placeholder height for the current icon
				// size.
				if( this.vreDeviceCommandsToolbar.Items.Count < 1 )
				{
					this.vreDeviceCommandsToolbar.AutoSize = false;
					this.vreDeviceCommandsToolbar.Size = new System.Drawing.Size( 5 , Height );
				}
				else
				{
					this.vreDeviceCommandsToolbar.AutoSize = true;
				}
			}
			catch( Exception Exc )
			{
				// Logs only the message; the fields and toolbars changed before the failure keep
				// their new values.
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ChangeIconSize", Exc.Message);
			}
		}
	}
}
