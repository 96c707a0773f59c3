/*
 * Handles the transcription window's file commands (save, pending, finished, cancel), printing,
 * undo/redo, and notifications from devices, hotkeys and shortcut changes. Each notification
 * becomes an editor, player or file operation. Foot-switch and hotkey input share the hotkey
 * field: a handler clears it, may store a command object in it, attaches the operation objects
 * that command needs and runs it, while many commands act directly instead. Cancel and Finished
 * clear _bCanDisplayStatusChangeDlg while they run, and the button and hotkey handlers return
 * early while it is false, so input that arrives mid-operation is dropped. Finished, Pending,
 * Cancel and the foot-switch finish command end by closing the window after recording how it was
 * closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using DSS;
using DSS.GUIControlLib;
using ModuleType = OptionManagement.ModuleType;
using DSS.DeviceOperation;
using DSS.DssFormat;
using VRMCommon;
using DSS.GUIResourceLib;
using System.Linq;

#region TCWMainWnd
namespace BririRa
{
    partial class TCWMainWnd
    {
        /// <summary>
        /// 編集可否に応じてコントロールの有効/無効を切り替える
        /// </summary>
        private void EnableDisableControls(bool bEnable)
        {
            try
            {
                // Without time data nothing is changed at all: neither the controls nor
                // _bEditingAllowed move, so a later call with the same value still does the full
                // update.
                if (!_oTWDictationOperations.TimeDataExists)
                {
                    return;
                }

                // A finished transcript only ever toggles Find; every editing control keeps the
                // state it already has, and _bEditingAllowed is not updated.
                if (_bStatusFinished)
                {
                    tcwEditMIFind.Enabled = bEnable;
                    tcwEditTBBtnFind.Enabled = bEnable;
                    return;
                }

                // Repeating the current state is a no-op. This matters for the disable branch: a
                // second disable in a row would otherwise store the already-disabled Paste state
                // in _bPasteEnable, and Paste would stay off after the next enable.
                if (_bEditingAllowed == bEnable)
                {
                    return;
                }

                _bEditingAllowed = bEnable;

                // Shortcuts, read-only mode and the editor's own key processing are switched
                // together, so a disabled editor cannot be changed from the keyboard by any of
                // these routes.
                _orichTextBoxTCEditor.ShortcutsEnabled = bEnable;
                _orichTextBoxTCEditor.ReadOnly = !bEnable;
                _orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = !bEnable;

                tcwEditMIFind.Enabled = bEnable;
                tcwEditTBBtnFind.Enabled = bEnable;
                tcwFontTBBtnAlignCenter.Enabled = bEnable;
                tcwFontTBBtnAlignLeft.Enabled = bEnable;
                tcwFontTBBtnAlignRight.Enabled = bEnable;
                tcwFontTBBtnBold.Enabled = bEnable;
                tcwFontTBBtnItalic.Enabled = bEnable;
                tcwFontTBBtnUnderline.Enabled = bEnable;
                tcwFontTBBtnBullet.Enabled = bEnable;
                tcwFontTBBtnColor.Enabled = bEnable;
                tcwFontTBCmbFontName.Enabled = bEnable;
                tcwFontTBCmbFontSize.Enabled = bEnable;
                // Speaker selection is only touched when more than one speaker exists; otherwise
                // it is left as it is, and RefreshScreen keeps it disabled in that case.
                if (HasMultiSpeakers())
                {
                    tcwDictationMISpeaker.Enabled = bEnable;
                    tcwDictationTBBtnSelectSpeaker.Enabled = bEnable;
                }

                if (!bEnable)
                {
                    // Paste is the only edit command whose state is remembered, because the enable
                    // branch below restores it from this field while Cut, Copy, Undo and Redo are
                    // rebuilt from the editor.
                    _bPasteEnable = tcwEditMIPaste.Enabled;    // 貼り付け許可状態を保存

                    tcwEditTBBtnCut.Enabled = false;
                    tcwEditMICut.Enabled = false;
                    tcwEditTBBtnCopy.Enabled = false;
                    tcwEditMICopy.Enabled = false;
                    tcwEditTBBtnPaste.Enabled = false;
                    tcwEditMIPaste.Enabled = false;
                    tcwEditTBBtnUndo.Enabled = false;
                    tcwEditMIUndo.Enabled = false;
                    tcwEditTBBtnRedo.Enabled = false;
                    tcwEditMIRedo.Enabled = false;
                }
                else
                {
    				// Undo,Redo のチェック
                    tcwEditMIUndo.Enabled = _orichTextBoxTCEditor.CanUndo;
                    // Undo and Redo follow the editor's own history, so after re-enabling they
                    // reflect edits made before the disable.
                    tcwEditTBBtnUndo.Enabled = _orichTextBoxTCEditor.CanUndo;
                    tcwEditMIRedo.Enabled = _orichTextBoxTCEditor.CanRedo;
                    tcwEditTBBtnRedo.Enabled = _orichTextBoxTCEditor.CanRedo;

                    // 範囲選択（Select）が  OFF なら、「切り取り」「コピー」も  OFF にする
                    bool IsSelected = _orichTextBoxTCEditor.SelectedText != string.Empty;
                    // Cut and Copy depend on the current selection, e.g. a caret with nothing
                    // selected gives SelectedText == string.Empty and both stay off.
                    tcwEditMICut.Enabled = IsSelected;
                    tcwEditTBBtnCut.Enabled = IsSelected;
                    tcwEditMICopy.Enabled = IsSelected;
                    tcwEditTBBtnCopy.Enabled = IsSelected;

                    // Restores the Paste state saved by the last disable, so the value is only
                    // meaningful once a disable has run.
                    tcwEditMIPaste.Enabled = _bPasteEnable;
                    tcwEditTBBtnPaste.Enabled = _bPasteEnable;

                }
            }// end try
            catch (Exception ex)
            {
                // An exception part-way leaves the controls already set as they are; it is only
                // logged, and _bEditingAllowed may already hold the new value.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "EnableDisableControls", string.Empty, ex);
            }
        }// end メソッド： EnableDisableControls

        /// <summary>
        /// 印刷ページを開始します
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Each print job restarts at character 0; checkPrint carries the next start offset
            // from one PrintPage call to the next.
            checkPrint = 0;
        }

        /// <summary>
        /// 印刷処理を行います
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Print receives the current start offset and the editor length, and its return value
            // becomes the start for the next page. For example, with 5000 characters, a first page
            // returning 2100 requests another page starting at 2100, and pages stop once the
            // returned offset reaches 5000.
            checkPrint = _orichTextBoxTCEditor.Print(checkPrint, _orichTextBoxTCEditor.TextLength, e);
            if (checkPrint < _orichTextBoxTCEditor.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// 編集操作（元に戻す・やり直し・検索）を処理します
        /// </summary>
        private bool oEditOperations_OnEdit(EditorOperation action)
        {
            try
            {
                // Undo and Redo are ignored once the transcript is finished, but the method still
                // reports true, as every path here does.
                if (action == EditorOperation.Undo)
                {
                    if (_bStatusFinished)
                    {
                        return true;
                    }
                    // After an undo there is always something to redo, so Redo is enabled
                    // unconditionally while Undo follows CanUndo.
                    _orichTextBoxTCEditor.CustomUndo();
                    tcwEditTBBtnRedo.Enabled = true;
                    tcwEditMIRedo.Enabled = true;
                    if (!_orichTextBoxTCEditor.CanUndo)
                    {
                        tcwEditTBBtnUndo.Enabled = false;
                        tcwEditMIUndo.Enabled = false;
                    }
                    else
                    {
                        tcwEditTBBtnUndo.Enabled = true;
                        tcwEditMIUndo.Enabled = true;
                    }
                    // Re-runs the selection-changed handler with null sender and arguments after
                    // the text changed, so that handler must accept nulls.
                    TCWEditor_SelectionChanged(null, null);
                }
                else if (action == EditorOperation.Redo)
                {
                    if (_bStatusFinished)
                    {
                        return true;
                    }
                    // Mirror of Undo: after a redo Undo is always possible, and Redo follows
                    // CanRedo.
                    _orichTextBoxTCEditor.CustomRedo();
                    tcwEditTBBtnUndo.Enabled = true;
                    tcwEditMIUndo.Enabled = true;
                    if (!_orichTextBoxTCEditor.CanRedo)
                    {
                        tcwEditTBBtnRedo.Enabled = false;
                        tcwEditMIRedo.Enabled = false;
                    }
                    else
                    {
                        tcwEditTBBtnRedo.Enabled = true;
                        tcwEditMIRedo.Enabled = true;
                    }
                    TCWEditor_SelectionChanged(null, null);
                }
                else if (action == EditorOperation.Find)
                {
                    // Find opens the search window whatever the finished state is.
                    ShowFindWindow();
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "EnableDisableControls", string.Empty, e);
            }
            // The result is always true, including after a caught exception, so callers cannot use
            // it to detect failure.
            return true;
        }

        /// <summary>
        /// エディタの内容を保存する
        /// </summary>
        private bool SaveEditorContent(string sDocumentsavePath, bool bCheckEmptyDocument)
        {
            try
            {
                // Both the time-stamped document and the copy without time data are deleted first,
                // so neither can survive from an earlier save if writing fails later.
                if (File.Exists(sDocumentsavePath))
                {
                    File.Delete(sDocumentsavePath);
                }

                if (File.Exists(oFileOperations.DocumentSavePathWithoutTimeData))
                {
                    File.Delete(oFileOperations.DocumentSavePathWithoutTimeData);
                }

                bool bContentSaved = true;
                // With bCheckEmptyDocument set, an empty editor counts as nothing to save; without
                // it, content is written even when empty.
                if (bCheckEmptyDocument)
                    bContentSaved = _orichTextBoxTCEditor.Text != string.Empty;

                if (bContentSaved)
                {
                    // The empty-check mode writes with SaveDataEx and the other mode with
                    // SaveData.
                    if(bCheckEmptyDocument)
                        _orichTextBoxTCEditor.SaveDataEx(sDocumentsavePath);
                    else
                        _orichTextBoxTCEditor.SaveData(sDocumentsavePath);
                }


                // Insertheader writes the second file whatever the content. It must run before the
                // copy below, which uses that file as its source.
                _orichTextBoxTCEditor.Insertheader(oFileOperations.DocumentSavePathWithoutTimeData);

                // For an empty editor the main path receives a copy of the header file. E.g. Text
                // == "" with bCheckEmptyDocument true skips SaveDataEx, and both paths then hold
                // the same file.
                if (!bContentSaved)
                {
                    File.Copy(oFileOperations.DocumentSavePathWithoutTimeData, sDocumentsavePath);
                }
            }
            catch (IOException ex)
            {
                // Any failure is logged and reported as false; files deleted above are not
                // restored, so a failed save can leave either path missing.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "SaveEditorContent", string.Empty, ex);
                return false;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "SaveEditorContent", string.Empty, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 取り消し処理を行います
        /// </summary>
        private void tcwFileMICancel_Click(object sender, System.EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// 保留処理を行います
        /// </summary>
        private void tcwFileMIPending_Click(object sender, System.EventArgs e)
        {
            Pending();
        }

        /// <summary>
        /// 保留処理を行います
        /// </summary>
        private void tcwFileTBBtnPending_Click(object sender, System.EventArgs e)
        {
            Pending();
        }

        /// <summary>
        /// 保存の処理を行います
        /// </summary>
        private void tcwFileMISave_Click(object sender, System.EventArgs e)
        {
            SaveTranscript();
        }

        /// <summary>
        /// 保存の処理を行います
        /// </summary>
        private void tcwFileTBBtnSave_Click(object sender, System.EventArgs e)
        {
            SaveTranscript();
        }

        private void SaveTranscript()
        {
            // Save(false) failing shows a message box with a glossary error string; success gives
            // no feedback here.
            if (!oFileOperations.Save(false))
            {
                MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(3269), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 完了の処理を行います
        /// </summary>
        private void tcwFileMIFinished_Click(object sender, System.EventArgs e)
        {
            Finished();
        }

        /// <summary>
        /// 完了の処理を行います
        /// </summary>
        private void tcwFileTBBtnFinished_Click(object sender, System.EventArgs e)
        {
            Finished();
        }


        /// <summary>
        /// プロパティ変更通知イベント処理
        /// </summary>
        private void vrEventOperation_PropertyChangeNotify()
        {
            // A property change only refreshes the window title.
            UpdateAppTitle();
        }

        /// <summary>
        /// デバイス接続通知イベント処理
        /// </summary>
        private void vrEventOperation_DeviceConnectionNotify(DeviceTypeKind deviceType, DeviceController.DeviceConnectEvent connectEvent)
        {
            // Foot-switch notifications only update the foot-switch indicator; every other device
            // type re-checks the speaker controls through RefreshScreen.
            if (deviceType == DeviceTypeKind.FootSwitch)
            {
                ShowFootSwitchImage();
            }
            else
            {
                RefreshScreen();
            }
        }

        /// <summary>
        /// スピーカー切断検知時の画面更新処理
        /// </summary>
        public void RefreshScreen()
        {
            // Speaker selection is offered only when more than one speaker is present.
            if (HasMultiSpeakers() == false)
            {
                tcwDictationTBBtnSelectSpeaker.Enabled = false;
                tcwDictationMISpeaker.Enabled = false;
            }
            else
            {
                tcwDictationTBBtnSelectSpeaker.Enabled = true;
                tcwDictationMISpeaker.Enabled = true;
            }

            // デフォルトスピーカーを設定する
            if (HasSpeaker(_currentSpeakerName) == false)
            {
                // If the speaker in use is no longer listed, SetSpeakerDevice is called; a speaker
                // that is still present is kept.
                SetSpeakerDevice();
            }
        }

        /// <summary>
        /// デバイスのフットスイッチイメージを表示する
        /// </summary>
        private void ShowFootSwitchImage()
        {
            // The status-bar foot-switch indicator is shown only while CheckFootSwitch reports a
            // foot switch.
            if (VoiceRecognitionEventOperation.CheckFootSwitch())
            {

                tcwSLFootSwitch.Visible = true;
            }
            else
            {
                tcwSLFootSwitch.Visible = false;
            }
        }

        /// <summary>
        /// ボタン入力通知イベント処理
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="buttonType"></param>
        /// <param name="buttonEvent"></param>
        /// <param name="commandType"></param>
        private void vrEventOperation_ButtonEventNotify(DeviceTypeKind deviceType, ButtonType buttonType, ButtonNotifyEventKind buttonEvent, uint commandType)
        {
            // Pedal input is dropped while Cancel or Finished are running, and always in the VR
            // module.
            if (_bCanDisplayStatusChangeDlg == false)
            {
                return;
            }

            if (_oModuleType == ModuleType.VR)
            {
                return;
            }

            // commandType is reinterpreted as a PedalCommand by its numeric value.
            DSS.GUIControlLib.CommonMethods.PedalCommand fsCommand =
                (DSS.GUIControlLib.CommonMethods.PedalCommand)((int)commandType);

            // Only foot-switch events are acted on; other device types have no effect here.
            if (deviceType == DeviceTypeKind.FootSwitch)
            {
                // PlayStopToggle reacts only to a long push; its other events are discarded
                // instead of reaching the release handler.
                if (fsCommand == DSS.GUIControlLib.CommonMethods.PedalCommand.PlayStopToggle)
                {
                    if (buttonType == ButtonType.ButtonType && buttonEvent == ButtonNotifyEventKind.LongPush)
                    {
                        PlayStopToggle();
                        return;
                    }
                }
                else if (buttonType == ButtonType.ButtonType && buttonEvent == ButtonNotifyEventKind.PushButton)
                {
                    // For every other command a push runs the push action and any other event kind
                    // is treated as a release, e.g. an FF push creates a Cue command and the
                    // following release creates StopCue.
                    ExecuteFootSwitchActionOnPush(fsCommand);
                    return;
                }
                else
                {
                    ExecuteFootSwitchActionOnRelease(fsCommand);
                    return;
                }
            }
        }

        private void ProcessDeviceOperation()
        {
            // Runs the shared hotkey command through a VRMDeviceOperation; if no handler stored a
            // command, nothing happens.
            if (hotkey != null)
            {
                VRMDeviceOperation deviceOperation = new VRMDeviceOperation();
                deviceOperation.HotKey = hotkey;
                deviceOperation.Process();
            }
        }

        /// <summary>
        /// アプリケーションを取り消す
        /// </summary>
        public void Cancel()
        {
            try
            {
				// Blocks hotkey and pedal handlers while cancelling. Every path out of this method
				// sets the flag back to true, the Close paths doing so before Close.
				_bCanDisplayStatusChangeDlg = false;

				// A finished or unmodified transcript closes straight away without consulting
				// oFileOperations, unless CancelFromOperateDictationFile is set, in which case it
				// always goes through oFileOperations.Cancel.
				if (_bStatusFinished || _orichTextBoxTCEditor.Modified == false)
				{
					if (!CancelFromOperateDictationFile)
					{
						_bCanDisplayStatusChangeDlg = true;
						Close();
						return;
					}
				}

				// Only a true result from oFileOperations.Cancel closes the window, with
				// bFinishFlg set first; false keeps the window open.
				if (oFileOperations.Cancel(this))
				{
					bFinishFlg = true;
					_bCanDisplayStatusChangeDlg = true;
					Close();
				}
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "Cancel", string.Empty, ex);
            }
			// Also reached after a caught exception, so the handlers are not left blocked.
			_bCanDisplayStatusChangeDlg = true;
		}

		///<summary>
		/// 文字起こし完了処理
		///</summary>
		public void Finished()
		{
			try
			{
				_bCanDisplayStatusChangeDlg = false;

				// oFileOperations.Finished returns a code: 1 closes the window as Finished, 0 sets
				// CancellFinish and keeps it open, 2 shows the error message, and any other value
				// does nothing.
				int nRtn = oFileOperations.Finished(this);
				if (nRtn == 1)
				{
					// DictationStatus and bFinishFlg are set before Close so they are already in
					// place when the closing handlers run.
					DictationStatus = DictationStatus.Finished;
					bFinishFlg = true;
					_bCanDisplayStatusChangeDlg = true;
					Close();
				}
				else if (nRtn == 0)
				{
					CancellFinish = true;
				}
				else if (nRtn == 2)
				{
					// エラー発生
					MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(3269), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}

            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "Finished", string.Empty, ex);
            }
			_bCanDisplayStatusChangeDlg = true;
		}

		/// <summary>
		/// 文字起こし保留処理
		/// </summary>
		public void Pending()
		{
			try
			{
				// When IsTCWClicked, the resume position is taken from the caret and mapped to a
				// speech position; otherwise the player's current position is truncated to int.
				if (_oTWDictationOperations.IsTCWClicked)
				{
					CurrentPosition = _oTWDictationOperations.GetCurrentSpeechPosition(this._orichTextBoxTCEditor.SelectionStart);
				}
				else
				{
					CurrentPosition = (int)_oTWDictationOperations.CurrentPosition;
				}

VRLog.Output(VRLog.LogType.Info, "TCWMainWnd", "Pending", "CurrentPosition : " +  CurrentPosition.ToString());

				// Status Pending and bFinishFlg are set only when oFileOperations.Pending
				// succeeds; on failure the window stays open and shows the error message.
				if (oFileOperations.Pending())
				{
					DictationStatus = DictationStatus.Pending;
					bFinishFlg = true;
					Close();
				}
				else
				{
					MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(3269), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "Pending", string.Empty, ex);
			}
		}

        /// <summary>
        /// 空の赤ブックマークを削除する処理
        /// </summary>
        private void RemoveEmptyBookmarks()
        {
            try
            {
                // Bookmarks are only cleaned when the saved document can be opened exclusively;
                // when it cannot, the file is left alone and nothing is reported.
                if (!IsFileBeingUsedByAnotherProcess(oFileOperations.DocumentSavePath))
                {
                    _orichTextBoxTCEditor.RemoveEmptyBookmarksFromFile(oFileOperations.DocumentSavePath);

                    // The document is passed to SaveDocument only if it still exists after the
                    // cleanup.
                    if (File.Exists(oFileOperations.DocumentSavePath))
                    {
                        oFileOperations.VREventOperation.SaveDocument(oFileOperations.DocumentSavePath);
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "RemoveEmptyBookmarks", string.Empty, ex);
            }
        }

        /// <summary>
        /// ファイルが使われているかどうかを判定する
        /// </summary>
        /// <param name="sFileName">判定するファイル名</param>
        private bool IsFileBeingUsedByAnotherProcess(string sFileName)
        {
            bool bRet = false;
            FileStream fs = null;

            try
            {
                // Opening with FileShare.None fails with an IOException if any handle is open,
                // including one held by this process. FileNotFoundException is also an
                // IOException, so a missing file reports true as well.
                using (fs = File.Open(sFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    if (fs != null)
                        fs.Close();
                }
            }
            catch (IOException ex)
            {
                bRet = true;
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "IsFileBeingUsedByAnotherProcess", string.Empty, ex);
            }
            catch (Exception ex)
            {
                // Other failures, such as UnauthorizedAccessException when access is denied, are
                // logged and report false.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "IsFileBeingUsedByAnotherProcess", string.Empty, ex);
            }

            return bRet;
        }

        /// <summary>
        /// リードオンリーのファイルであるかどうかを判定する
        /// </summary>
        /// <param name="sFullFileName">判定するファイルのフルパス</param>
        private bool IsReadOnlyFile(string sFullFileName)
        {
            bool bRet = false;

            try
            {
                // A missing file or a failed attribute read gives false.
                if (File.Exists(sFullFileName))
                {
                    // Tests the ReadOnly bit alone, e.g. ReadOnly | Archive masked with ReadOnly
                    // equals ReadOnly, giving true.
                    bRet = (File.GetAttributes(sFullFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "IsReadOnlyFile", string.Empty, ex);
            }

            return bRet;
        }

        /// <summary>
        /// ホットキー通知処理
        /// </summary>
        /// <param name="commandType"></param>
        private void vrEventOperation_HotkeyEventNotify(uint commandType)
        {
            // 突発的状況発生時（ファイル操作時や外部通知ダイアログにてＯＫ選択時など）は呼び出し禁止
            if (_bCanDisplayStatusChangeDlg == false)
            {
                return;
            }

            // Clearing hotkey first keeps a command left from an earlier call from running again.
            // Only Undo and Redo store a new one; every other command acts inside
            // CreateHotKeyCommand.
            hotkey = null;
            CreateHotKeyCommand(commandType);
            if (hotkey != null)
            {
                hotkey.Process();
            }
        }

        private void CreateHotKeyCommand(uint nCommandType)
        {
            try
            {
                // The player state is read once before the switch and decides between cue/review
                // and plain fast forward/rewind.
                PlayerState state = _oTWDictationOperations.GetCurrentState();

                switch ((DSS.GUIControlLib.CommonMethods.HotkeyCommandType)((int)nCommandType))
                {
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.PlayStop:
                        // Each command first checks the enabled state of its toolbar button or
                        // menu item, so a hotkey cannot do what the UI currently forbids.
                        if (tcwDictationTBBtnPlayStop.Enabled == false)
                        {
                            break;
                        }
                        DevicePlayStop();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.FastForward:
                        if (tcwDictationTBBtnFastForward.Enabled == false)
                        {
                            break;
                        }
                        // The same FastForward key cues while playing and fast-forwards when
                        // stopped; Rewind below works the same way with review.
                        if (state == PlayerState.Running)
                            CueFromHotKey();        // Cue(キュー送り：早送り+PlayStop:(送り「＞＞」))
                        else
                            FastForwardFromHotKey();

                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Rewind:
                        if (tcwDictationTBBtnRewind.Enabled == false)
                        {
                            break;
                        }
                        if (state == PlayerState.Running)
                            ReviewFromHotKey();     // Review(コマ戻し：巻き戻し+PlayStop:（戻し「＜＜」))
                        else
                            RewindFromHotKey();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.JumpToTop:
                        if (tcwDictationTBBtnHome.Enabled == false)
                        {
                            break;
                        }
                        Home(false);
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.JumpToEnd:
                        if (tcwDictationTBBtnEnd.Enabled == false)
                        {
                            break;
                        }
                        End(false);
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.VolumeUp:
                        // Volume, speed and tone each check one menu item for both directions, so
                        // disabling that item blocks up and down together.
                        if (tcwDictationMIVolume.Enabled == false)
                        {
                            break;
                        }
                        VolumeUp();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.VolumeDown:
                        if (tcwDictationMIVolume.Enabled == false)
                        {
                            break;
                        }
                        VolumeDown();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.SpeedUp:
                        if (tcwDictationMISpeed.Enabled == false)
                        {
                            break;
                        }
                        SpeedUp();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.SpeedDown:
                        if (tcwDictationMISpeed.Enabled == false)
                        {
                            break;
                        }
                        SpeedDown();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.ToneUp:
                        if (tcwDictationMITone.Enabled == false)
                        {
                            break;
                        }
                        ToneUp();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.ToneDown:
                        if (tcwDictationMITone.Enabled == false)
                        {
                            break;
                        }
                        ToneDown();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Undo:
                        if (tcwEditTBBtnUndo.Enabled == false)
                        {
                            break;
                        }
                        // Undo and Redo are the only cases that create a command object; it runs
                        // in the caller after the operations below are attached.
                        hotkey = new VRMCommon.Undo();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Redo:
                        if (tcwEditTBBtnRedo.Enabled == false)
                        {
                            break;
                        }
                        hotkey = new VRMCommon.Redo();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.BackToTheMainWindow:
                        // BackToTheMainWindow runs the same Cancel as the menu, only while status
                        // changes are allowed.
                        if (_bCanDisplayStatusChangeDlg == true)
                        {
                            Cancel();
                        }
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.CopyToClipboard_TC:
                        if ((_bCanDisplayStatusChangeDlg) && (tcwFileTBBtnCopyToClipboard.Enabled))
                        {
                            CopyTextToClipboard();
                        }
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.CopyToClipboard_VR:
                        if ((_bCanDisplayStatusChangeDlg) && (tcwFileTBBtnCopyToClipboard.Enabled))
                        {
                            CopyTextToClipboard();
                        }
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Save:
                        if (tcwFileTBBtnSave.Enabled == false)
                        {
                            break;
                        }
                        SaveTranscript();
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Print:
                        if ((_bCanDisplayStatusChangeDlg) && (tcwFileTBBtnPrint.Enabled))
                        {
                            DoPrint();
                        }
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.PrintPreview:
                        if ((_bCanDisplayStatusChangeDlg) && (tcwFileTBBtnPrintPreview.Enabled))
                        {
                            ShowPrintPreview();
                        }
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Finished:
                        // Finished is skipped on an already finished transcript.
                        if ((_bStatusFinished == false) && (_bCanDisplayStatusChangeDlg == true))
                        {
                            Finished();
                        }
                        break;
                    case DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Pending:
                        if (_bStatusFinished == false)
                        {
                            Pending();
                        }
                        break;
                    default:
                        string.Format("UnKnown Command({0})", nCommandType);
                        break;
                }

                // operationを設定
                if (hotkey != null)
                {
                    // The command gets every operation object, and its WindowAction closes the
                    // window with bFinishFlg set, like the file commands do.
                    hotkey.FileOperation = oFileOperations;
                    hotkey.EditOperation = oEditOperations;
                    hotkey.DictationOperation = _oTWDictationOperations;
                    hotkey.VoiceInformationOperation = oVoiceInformationOperations;
                    hotkey.WindowAction += () =>
                    {
                        bFinishFlg = true;
                        Close();
                    };
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "CreateHotKeyCommand", string.Empty, ex);
            }
        }

        /// <summary>
        /// フットスイッチのコマンドを押し込みで実行
        /// </summary>
        /// <param name="FootSwitchCommand"></param>
        private void ExecuteFootSwitchActionOnPush(DSS.GUIControlLib.CommonMethods.PedalCommand FootSwitchCommand)
        {
            // _lock serialises push and release handling, which both reuse the shared hotkey
            // field.
            lock (_lock)
            {
                hotkey = null;
                try
                {
                    switch (FootSwitchCommand)
                    {
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.FF:
                            if (_orichTextBoxTCEditor != null)
                            {
                                //範囲選択解除(Stop:実行中コマ戻し・キュー送り条件を作るため)
                                _bTextAreaSelected = false;
                                // The cue range runs from the selection start to one past its end,
                                // e.g. start 10 with length 5 gives Cue(10, 16).
                                hotkey = new VRMCommon.Cue(_orichTextBoxTCEditor.SelectionStart, _orichTextBoxTCEditor.SelectionStart + _orichTextBoxTCEditor.SelectionLength + 1);
                            }
                            break;
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.PlayStop:
                            if (_oTWDictationOperations != null)
                            {
                                // A PlayStop push during cue or review stops playback; during any
                                // other seek, or when not seeking, it plays.
                                if (_oTWDictationOperations.IsSeeking())
                                {
                                    SeekState nowSeekState = _oTWDictationOperations.GetCurrentSeekState();
                                    if ((nowSeekState == SeekState.Cue) || (nowSeekState == SeekState.Review))
                                    {
                                        Stop();
                                    }
                                    else
                                    {
                                        DevicePlay();
                                    }
                                }
                                else
                                {
                                    DevicePlay();
                                }
                            }
                            break;
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.Rew:
                            if (_orichTextBoxTCEditor != null)
                            {
                                //範囲選択解除(Stop:実行中コマ戻し・キュー送り条件を作るため)
                                _bTextAreaSelected = false;
                                // Review gets the selection end first and the start second, e.g.
                                // start 10 with length 5 gives Review(15, 10).
                                hotkey = new VRMCommon.Review(_orichTextBoxTCEditor.SelectionStart + _orichTextBoxTCEditor.SelectionLength, _orichTextBoxTCEditor.SelectionStart);
                            }
                            break;
                    }
                    // Only FF and Rew leave a command here; PlayStop acts directly and other
                    // commands do nothing on push, so ProcessDeviceOperation then finds hotkey
                    // null.
                    if (hotkey != null)
                    {
                        hotkey.DictationOperation = _oTWDictationOperations;
                    }
                    // 実行ハンドル
                    ProcessDeviceOperation();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ExecuteFootSwitchActionOnPush", string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// フットスイッチのコマンドを戻しで実行
        /// </summary>
        /// <param name="FootSwitchCommand"></param>
        private void ExecuteFootSwitchActionOnRelease(DSS.GUIControlLib.CommonMethods.PedalCommand FootSwitchCommand)
        {
            lock (_lock)
            {
                hotkey = null;
                try
                {
                    switch (FootSwitchCommand)
                    {
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.FF:
                            // Releasing FF, PlayStop or Rew creates the matching stop command;
                            // Comment, EofBof and FinishTranscription act directly and leave
                            // hotkey null.
                            hotkey = new VRMCommon.StopCue(_oTWDictationOperations);
                            break;
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.PlayStop:
                            hotkey = new VRMCommon.StopWithSeek(_oTWDictationOperations);
                            break;
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.Rew:
                            hotkey = new VRMCommon.StopReview(_oTWDictationOperations);
                            break;
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.Comment:
                            ShowInformationWindow(true);
                            break;
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.EofBof:
                            // EofBof toggles the caret: anywhere before the end jumps to the end,
                            // at the end it jumps home, and empty text does nothing. E.g. with 120
                            // characters, caret 50 calls End(true) and caret 120 calls Home(true).
                            if (_orichTextBoxTCEditor != null && _orichTextBoxTCEditor.Text.Length != 0)
                            {
                                int caretPosition = _orichTextBoxTCEditor.SelectionStart;
                                if (caretPosition < _orichTextBoxTCEditor.Text.Length)
                                {
                                    End(true);
                                }
                                else if (caretPosition >= _orichTextBoxTCEditor.Text.Length)
                                {
                                    Home(true);
                                }
                            }
                            break;
                        case DSS.GUIControlLib.CommonMethods.PedalCommand.FinishTranscription:
                            // Playback is stopped before closing, with StopWithSeek if a seek is
                            // running, and IsFinishedFromFootSwitch records that the close came
                            // from the pedal.
                            if ((_bStatusFinished == false) && (_oTWDictationOperations != null))
                            {
                                if (_oTWDictationOperations.IsSeeking())
                                {
                                    _oTWDictationOperations.StopWithSeek();
                                }
                                else
                                {
                                    _oTWDictationOperations.Stop();
                                }
                                IsFinishedFromFootSwitch = true;
                                Close();
                            }
                            break;
                    }

                    // The stop command runs first, so the positions read below are those after
                    // stopping.
                    if (hotkey != null)
                    {
                        hotkey.DictationOperation = _oTWDictationOperations;

                        // 実行ハンドル
                        ProcessDeviceOperation();

                        // After PlayStop the caret always moves to the text position matching the
                        // player position, with no selection.
                        if (FootSwitchCommand == DSS.GUIControlLib.CommonMethods.PedalCommand.PlayStop)
                        {
                            int newPosition = _oTWDictationOperations.GetCurrentTextPosition((int)_oTWDictationOperations.CurrentPosition);
                            _orichTextBoxTCEditor.Select(newPosition, 0);
                        }
                        // After FF or Rew the caret moves only if playback is not running; while
                        // it keeps playing the caret stays where it was.
                        if (FootSwitchCommand == DSS.GUIControlLib.CommonMethods.PedalCommand.FF ||
                            FootSwitchCommand == DSS.GUIControlLib.CommonMethods.PedalCommand.Rew)
                        {
                            if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
                            {
                                int newPosition = _oTWDictationOperations.GetCurrentTextPosition((int)_oTWDictationOperations.CurrentPosition);
                                _orichTextBoxTCEditor.Select(newPosition, 0);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ExecuteFootSwitchActionOnRelease", string.Empty, ex);
                }
            }
        }

        /// <summary>
		/// ショートカット登録変更通知
		/// </summary>
		public void ShortcutRefreshEvent(UInt32 name, UInt32 stroke)
        {
            try
            {
                // ConvertKeyData splits the stroke into the key list and its display name, which
                // every case below passes on.
                KeyAndString keyStr = ConvertKeyData(stroke);

                List<Keys> keysList = keyStr.KeysList;
                string keyName = keyStr.KeyName;

                const uint attentionPleaseId = 213;

                if (name == attentionPleaseId)
                {
                    name.ToString();
                }
                // The command id picks the menu item whose shortcut is updated; ids without a case
                // change nothing.
                switch ((DSS.GUIControlLib.CommonMethods.HotkeyCommandType)name)
                {
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.FastForward):
                        ShortCutSet(tcwDictationMIFastForward, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Finished):
                        ShortCutSet(tcwFileMIFinished, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.JumpToEnd):
                        ShortCutSet(tcwDictationMIEnd, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.JumpToTop):
                        ShortCutSet(tcwDictationMIHome, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.CopyToClipboard_TC):
                        ShortCutSet(tcwFileMICopyToClipboard, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.CopyToClipboard_VR):
                        // Both clipboard commands update the same menu item, so whichever
                        // notification arrives last sets its shortcut.
                        ShortCutSet(tcwFileMICopyToClipboard, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Save):
                        ShortCutSet(tcwFileMISave, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Print):
                        ShortCutSet(tcwFileMIPrint, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.PrintPreview):
                        ShortCutSet(tcwFileMIPrintPreview, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Pending):
                        ShortCutSet(tcwFileMIPending, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.PlayStop):
                        ShortCutSet(tcwDictationMIPlayStop, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Redo):
                        ShortCutSet(tcwEditMIRedo, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Rewind):
                        ShortCutSet(tcwDictationMIRewind, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.Undo):
                        ShortCutSet(tcwEditMIUndo, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.VolumeUp):
                        ShortCutSet(tcwDictationMIVolUp, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.VolumeDown):
                        ShortCutSet(tcwDictationMIVolDown, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.ToneDown):
                        ShortCutSet(tcwDictationMIToneDown, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.ToneUp):
                        ShortCutSet(tcwDictationMIToneUp, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.SpeedDown):
                        ShortCutSet(tcwDictationMISpeedDown, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.SpeedUp):
                        ShortCutSet(tcwDictationMISpeedUp, keysList, keyName);
                        break;
                    case (DSS.GUIControlLib.CommonMethods.HotkeyCommandType.BackToTheMainWindow):
                        // BackToTheMainWindow maps to the Cancel item, matching the hotkey
                        // handler, which calls Cancel for that command.
                        ShortCutSet(tcwFileMICancel, keysList, keyName);
                        break;
                    default:

                        break;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ShortcutRefreshEvent", string.Empty, ex);
            }
        }

    }
    #endregion
}
