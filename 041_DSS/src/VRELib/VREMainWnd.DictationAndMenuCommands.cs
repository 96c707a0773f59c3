/*
 * Turns the editor's dictation, file, engine-tool and menu commands into calls on _oVRManager,
 * oFileOperations and the other operation objects, and mirrors the engine's reported state back
 * onto the form's buttons and menu items. The state methods such as RecordingStarted and
 * PlaybackStopped set shared flags (_bRecordingStarted, _bRecognitionSleeping, _bPlaybackStarted,
 * _bPlaybackSelection), which PlayStopDictation reads to choose between waking, stopping and
 * playing. Enabling is split into controls that change the document, gated on _bAllowModify, and
 * controls that don't, so a read-only document can still be played and closed. The file commands
 * stop the current engine activity first, raise isModalWindowShown while they run, and close the
 * form only on success. Most menu handlers forward to the matching toolbar handler, so both paths
 * share one behavior.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using VRModuleLib.Dictation;

namespace VRELib
{
    /// <summary>
    /// The editor's dictation commands (record, play, wind, jump), the engine's state shown on its
    /// controls, the file commands (send for correction, pending, cancel), the engine's tools, and
    /// the menu items that do what their toolbar buttons do.
    /// </summary>
    public partial class VREMainWnd : Form
    {
        /// <summary>
        /// Class name passed to VRLog.Output, so error entries logged from these methods name their
        /// source.
        /// </summary>
        private const string _sClassName = "VREMainWnd";

        #region Dictation commands
        /// <summary>
        /// A record request is dropped silently when the document may not be changed, because
        /// _bAllowModify gates the call.
        /// </summary>
        private void StartStopRecording()
        {
            if (_bAllowModify)
            {
                _oVRManager.StartStopRecording();
            }
        }

        /// <summary>
        /// Stops recording or playing; else plays the selection, or from the caret to the end.
        /// </summary>
        private void PlayStopDictation()
        {
            // Sleep is checked first because RecognitionSleeping sets _bRecognitionSleeping
            // without clearing _bRecordingStarted, so both can be true at once; a press then goes
            // to StartStopRecording rather than StopRecordingEx.
            if (_bRecognitionSleeping)
            {
                _oVRManager.StartStopRecording();
            }
            else if (_bRecordingStarted)
            {
                _oVRManager.StopRecordingEx();
            }
            else if (_oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED
                || _oVRManager.EngineState == EngineStateConstants.vreStatePlaying)
            {
                // Paused playback counts as playing here, so Play/Stop on a paused player stops it
                // instead of starting a new playback.
                _oVRManager.Stop();
            }
            else
            {
                // The flag is kept until PlaybackStopped clears it when playback ends.
                _bPlaybackSelection = _orichTextBoxVREditor.SelectionLength > 0;
                // The length is either the selection or everything from the caret to the end: with
                // 120 characters, the caret at 30 and nothing selected, playback starts at 30 with
                // a length of 90.
                int nLength = _bPlaybackSelection ? _orichTextBoxVREditor.SelectionLength
                    : _orichTextBoxVREditor.Text.Length - _orichTextBoxVREditor.SelectionStart;
                _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart, nLength);
                // Both buttons are shown released at this point; PlaybackStarted is what presses
                // Play/Stop.
                SetAudioControlState(false, false);
            }
        }

        /// <summary>
        /// Also runs after recording: RecordingStopped calls it when _nPendingTask is 2.
        /// </summary>
        private void JumpToStart()
        {
            StopPlayBackAction();
            _orichTextBoxVREditor.Select(0, 0);
            // Makes the view follow the caret to the top of the document.
            _orichTextBoxVREditor.ScrollToCaret();
        }

        private void JumpToEnd()
        {
            StopPlayBackAction();
            // TextLength puts the caret after the last character, with nothing selected.
            _orichTextBoxVREditor.Select(_orichTextBoxVREditor.TextLength, 0);
            _orichTextBoxVREditor.ScrollToCaret();
        }

        /// <summary>
        /// Goes back one word; while playing, plays on from there.
        /// </summary>
        private void RewindDictation()
        {
            Wind(SelectPreviousWord, EngineStateConstants.vreStateRewinding);
        }

        /// <summary>
        /// Goes on one word; while playing, plays on from there.
        /// </summary>
        private void ForwardDictation()
        {
            Wind(SelectNextWord, EngineStateConstants.vreStateForwarding);
        }

        /// <summary>
        /// Playback is stopped before the move and restarted after it, so the engine plays on from
        /// the new word rather than from where it was.
        /// </summary>
        private void Wind(Action moveWord, EngineStateConstants eWinding)
        {
            bool bPlaying = _oVRManager.EngineState == EngineStateConstants.vreStatePlaying;
            if (bPlaying)
            {
                _oVRManager.Stop();
            }
            // The state is read after Stop, so the state put back below is the stopped one;
            // playing resumes only through StartStopPlayback.
            EngineStateConstants eState = _oVRManager.EngineState;
            // moveWord runs while the engine is in the winding state, and the earlier state is set
            // back right after it, even when no word was passed.
            _oVRManager.ChangeState(eWinding);
            moveWord();
            _oVRManager.ChangeState(eState);
            if (bPlaying)
            {
                // Unlike PlayStopDictation, resuming always plays from the new caret to the end
                // and ignores any selection: with 200 characters and the caret now at 45, it plays
                // 155 characters.
                _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart, _orichTextBoxVREditor.Text.Length - _orichTextBoxVREditor.SelectionStart);
            }
        }

        private void VolumeUp()
        {
            _octlVolume.Value = _octlVolume.Value + 1;
        }

        private void VolumeDown()
        {
            _octlVolume.Value = _octlVolume.Value - 1;
        }
        #endregion

        #region The engine's state on the controls
        /// <summary>
        /// Shows the record and play/stop buttons pressed while recording or playing.
        /// </summary>
        private void SetAudioControlState(bool bRecording, bool bPlaying)
        {
            // Menu items and toolbar buttons are set together, so they show the same state
            // whichever one was used.
            vreDictationTBBtnRecord.Checked = bRecording;
            vreDictationMIRecord.Checked = bRecording;
            vreDictationTBBtnPlayStop.Checked = bPlaying;
            vreDictationMIPlayStop.Checked = bPlaying;
        }

        private void RecordingStarted()
        {
            _bRecordingStarted = true;
            _bRecognitionSleeping = false;
            SetAudioControlState(true, false);
            // The player commands stay disabled for the whole recording; RecordingStopped enables
            // them again.
            EnableDisablePlayerFuntions(false);
        }

        /// <summary>
        /// Recording ended; a command that waited for it (the jump to the start) runs now.
        /// </summary>
        private void RecordingStopped()
        {
            _bRecordingStarted = false;
            _bRecognitionPending = false;
            // All three flags are cleared so that the next press of Play/Stop takes the playback
            // branch of PlayStopDictation.
            _bRecognitionSleeping = false;
            SetAudioControlState(false, false);
            EnableDisablePlayerFuntions(true);
            // A value of 2 marks a jump to the start that had to wait for recording to end; it is
            // reset before JumpToStart so the jump runs only once.
            if (_nPendingTask == 2)
            {
                _nPendingTask = 0;
                JumpToStart();
            }
        }

        private void RecognitionPending()
        {
            // RecordingStopped is what clears this flag again.
            _bRecognitionPending = true;
        }

        private void RecognitionSleeping()
        {
            _bRecognitionSleeping = true;
            // The sleep menu item's check follows the flag; RecognitionWakeUp clears both.
            vreDictationMIMicSleepWakeUp.Checked = true;
        }

        private void RecognitionWakeUp()
        {
            _bRecognitionSleeping = false;
            vreDictationMIMicSleepWakeUp.Checked = false;
        }

        private void PlaybackStarted()
        {
            _bPlaybackStarted = true;
            SetAudioControlState(false, true);
        }

        private void PlaybackStopped()
        {
            // The selection flag is cleared after the shared reset; calling PlaybackStoppedEx
            // alone leaves it set.
            PlaybackStoppedEx();
            _bPlaybackSelection = false;
        }

        /// <summary>
        /// Playback stopped to wind.
        /// </summary>
        private void PlaybackStoppedEx()
        {
            _bPlaybackStarted = false;
            SetAudioControlState(false, false);
        }

        private void RewindStarted()
        {
            // The rewind button has CheckOnClick, so this method and RewindStopped set its check
            // directly, overriding the toggle that a click makes.
            vreDictationTBBtnRewind.Checked = true;
        }

        private void RewindStopped()
        {
            vreDictationTBBtnRewind.Checked = false;
        }

        private void ForwardStarted()
        {
            // Same as the rewind pair: the forward button's click toggle is overridden by
            // ForwardStarted and FastForwardStopped.
            vreDictationTBBtnFastForward.Checked = true;
        }

        private void FastForwardStopped()
        {
            vreDictationTBBtnFastForward.Checked = false;
        }

        private void PlayerStateIdle()
        {
            // Idle releases every pressed state: recording, playback, rewind and forward. It
            // leaves _bPlaybackSelection and the sleep flag as they are.
            _bPlaybackStarted = false;
            _bRecordingStarted = false;
            SetAudioControlState(false, false);
            RewindStopped();
            FastForwardStopped();
        }
        #endregion

        #region Enabling the controls
        /// <summary>
        /// The commands that change the document: editing, formatting, recording, templates and
        /// the engine's tools.
        /// </summary>
        private void EnableDisableControls_1(bool bEnable)
        {
            // Copy is not listed because it doesn't change the document; EditorSelectionChanged
            // alone drives it. The toolbars that hold the matching buttons are disabled as a whole
            // below.
            foreach (ToolStripItem item in new ToolStripItem[] { vreEditMIUndo, vreEditMIRedo, vreEditMICut, vreEditMIPaste,
                vreEditMISelectNextWord, vreEditMISelectPreviousWord, vreEditMICapitalizeWord, vreEditMINextField, vreEditMIPreviousField,
                vreEditMIClearFieldDelimiters, vreEditMICompoundWords, vreDictationMIRecord, vreDictationTBBtnRecord, vreFileMITemplate,
                vreDNSCommandsMICorrectionDialog, vreDNSCommandsMISpellDialog, vreDNSCommandsMITrainWord, vreDNSCommandsMIAddNewWord,
                vreDNSCommandsMICreateNewCommand })
            {
                item.Enabled = bEnable;
            }
            foreach (ToolStrip toolbar in new ToolStrip[] { vreEditToolbar, vreFontToolbar, vreTemplateToolbar, vreDNSCommandsToolbar })
            {
                toolbar.Enabled = bEnable;
            }
            // ReadOnly stops typing in the editor itself, which the menu and toolbar switches
            // don't cover.
            _orichTextBoxVREditor.ReadOnly = !bEnable;
            // Paste is recomputed last because it also depends on the clipboard and _bPasteEnable;
            // otherwise vreEditMIPaste would keep the plain bEnable set in the loop above.
            EnableDisablePasteButton();
        }

        /// <summary>
        /// The commands that don't change the document: the file, playback and voice information
        /// commands.
        /// </summary>
        private void EnableDisableControls_2(bool bEnable)
        {
            EnableDisableFileFuntions(bEnable);
            EnableDisablePlayerFuntions(bEnable);
            vreVoiceInfoToolbar.Enabled = bEnable;
            vreVoiceInfoMenu.Enabled = bEnable;
        }

        private void EnableDisableAllControls(bool bEnable)
        {
            // Editing controls need both the request and _bAllowModify, so a read-only document
            // keeps them off even when everything else is enabled.
            EnableDisableControls_1(bEnable && _bAllowModify);
            EnableDisableControls_2(bEnable);
            // The whole dictation and engine menus follow bEnable alone; the recording and tool
            // items inside them were already gated on _bAllowModify above.
            vreDictationMenu.Enabled = bEnable;
            vreDNSCommandsMenu.Enabled = bEnable;
        }

        private void EnableDisableFileFuntions(bool bEnable)
        {
            foreach (ToolStripItem item in new ToolStripItem[] { vreFileTBBtnSendForCorrection, vreFileTBBtnFinished, vreFileTBBtnPending,
                vreFileTBBtnCancel, vreFileMISendForCorrection, vreFileMIFinished, vreFileMIPending, vreFileMICancel })
            {
                item.Enabled = bEnable;
            }
        }

        private void EnableDisablePlayerFuntions(bool bEnable)
        {
            // The toolbar and menu forms of home, rewind, play/stop, forward and end always switch
            // together; RecordingStarted turns them off and RecordingStopped turns them on.
            foreach (ToolStripItem item in new ToolStripItem[] { vreDictationTBBtnHome, vreDictationTBBtnRewind, vreDictationTBBtnPlayStop,
                vreDictationTBBtnFastForward, vreDictationTBBtnEnd, vreDictationMIHome, vreDictationMIRewind, vreDictationMIPlayStop,
                vreDictationMIFastForward, vreDictationMIEnd })
            {
                item.Enabled = bEnable;
            }
        }

        /// <summary>
        /// Paste is offered while the clipboard holds text that may go into the document.
        /// </summary>
        private void EnableDisablePasteButton()
        {
            // All three must hold: a read-only document with text on the clipboard, for example,
            // still shows Paste disabled.
            bool bEnable = _bAllowModify && _bPasteEnable && Clipboard.ContainsText();
            vreEditTBBtnPaste.Enabled = bEnable;
            vreEditMIPaste.Enabled = bEnable;
        }

        /// <summary>
        /// Cut and copy follow the selection; the font toolbar shows the selection's font. Paste is
        /// checked again here too (no clipboard change message comes under Mono).
        /// </summary>
        private void EditorSelectionChanged()
        {
            EnableDisablePasteButton();
            bool bSelected = _orichTextBoxVREditor.SelectionLength > 0;
            vreEditTBBtnCopy.Enabled = bSelected;
            vreEditMICopy.Enabled = bSelected;
            // Copy needs only a selection; Cut also needs _bAllowModify because it removes text.
            vreEditTBBtnCut.Enabled = bSelected && _bAllowModify;
            vreEditMICut.Enabled = bSelected && _bAllowModify;
            UpdateFontToolbar();
        }

        /// <summary>
        /// Shows the selection's font face, size and style on the font toolbar (empty when mixed).
        /// </summary>
        public void UpdateFontToolbar()
        {
            // SelectionFont is null when the selection mixes fonts; that null is what blanks the
            // name and size and unchecks the style buttons below.
            Font font = _orichTextBoxVREditor.SelectionFont;
            vreFontTBCmbFontName.Text = (font == null) ? string.Empty : font.FontFamily.Name;
            // The size is printed in the current culture, so 10.5 points shows as 10.5 or as 10,5.
            vreFontTBCmbFontSize.Text = (font == null) ? string.Empty : font.SizeInPoints.ToString();
            vreFontTBBtnBold.Checked = font != null && font.Bold;
            vreFontTBBtnItalic.Checked = font != null && font.Italic;
            vreFontTBBtnUnderline.Checked = font != null && font.Underline;
        }
        #endregion

        #region File commands
        /// <summary>
        /// Copies the document to the clipboard as rich text and as plain text.
        /// </summary>
        private void CopyTextToClipboard()
        {
            try
            {
                string sText = _orichTextBoxVREditor.Text;
                // An empty document leaves the clipboard untouched instead of clearing it.
                if (sText.Length == 0)
                {
                    return;
                }
                DataObject oData = new DataObject();
                // Both formats go into one DataObject, so rich text targets can take the Rtf and
                // plain text targets the Unicode text.
                oData.SetText(_orichTextBoxVREditor.Rtf, TextDataFormat.Rtf);
                // The editor's Text uses bare \n line breaks; these become Environment.NewLine for
                // plain-text targets, so "a\nb" becomes "a\r\nb" on Windows.
                oData.SetText(sText.Replace("\n", Environment.NewLine), TextDataFormat.UnicodeText);
                Clipboard.Clear();
                // Clear first drops every earlier format; the true argument keeps the data on the
                // clipboard after the program exits.
                Clipboard.SetDataObject(oData, true);
            }
            catch (Exception ex)
            {
                // Clipboard failures, such as the clipboard being held by another process, are
                // only logged; the user sees no message.
                VRLog.Output(VRLog.LogType.Error, _sClassName, "CopyTextToClipboard", ex.Message);
            }
        }

        /// <summary>
        /// Keeps the dictation pending (the document saved, the job on hold); then closes the window
        /// when asked.
        /// </summary>
        private bool SaveAsPending(bool bCloseWindow)
        {
            bool bSaved = false;
            // The flag stays raised for the whole operation, including the error message box.
            isModalWindowShown = true;
            try
            {
                // Recording or playback is stopped and the buttons released before the document is
                // handed to oFileOperations.
                _oVRManager.StopCurrentActivity();
                SetAudioControlState(false, false);
                bSaved = oFileOperations.Pending();
                if (!bSaved)
                {
                    // Glossary entry 3928 is the same message that SendDictationForCorrection
                    // shows for status 2.
                    MessageBox.Show(Glossary.GetString(3928), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (bCloseWindow)
                {
                    bFinishFlg = true;
                    // The flag is cleared and bFinishFlg set before Close, so both already hold
                    // their new values during the closing events that Close raises.
                    isModalWindowShown = false;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // An exception thrown before Pending returns leaves bSaved false, so the caller
                // sees a failed save with no message box.
                VRLog.Output(VRLog.LogType.Error, _sClassName, "SaveAsPending", ex.Message);
            }
            // Cleared again on every path, including after an exception or after the window was
            // closed.
            isModalWindowShown = false;
            return bSaved;
        }

        /// <summary>
        /// Sends the dictation for correction (1: sent, 2: failed, else not sent); then closes the
        /// window when asked.
        /// </summary>
        private int SendDictationForCorrection(bool bCloseWindow)
        {
            // Starts at 2, so an exception thrown before SendForCorrection returns is reported to
            // the caller as a failure, though no message box is shown for it.
            int nStatus = 2;
            isModalWindowShown = true;
            try
            {
                _oVRManager.StopCurrentActivity();
                SetAudioControlState(false, false);
                nStatus = oFileOperations.SendForCorrection(this);
                // Only status 1 closes the window; any other value apart from 2, such as 0, leaves
                // the window open without a message.
                if (nStatus == 1 && bCloseWindow)
                {
                    bFinishFlg = true;
                    isModalWindowShown = false;
                    Close();
                }
                else if (nStatus == 2)
                {
                    MessageBox.Show(Glossary.GetString(3928), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "SendDictationForCorrection", ex.Message);
            }
            isModalWindowShown = false;
            return nStatus;
        }

        /// <summary>
        /// Cancels the editing (after confirmation); then closes the window when asked.
        /// </summary>
        private bool CancelDictation(bool bCloseWindow)
        {
            bool bCancelled = false;
            isModalWindowShown = true;
            try
            {
                _oVRManager.StopCurrentActivity();
                SetAudioControlState(false, false);
                // oFileOperations.Cancel receives this window; a false result leaves the window
                // open and nothing is shown here.
                bCancelled = oFileOperations.Cancel(this);
                if (bCancelled && bCloseWindow)
                {
                    bFinishFlg = true;
                    isModalWindowShown = false;
                    Close();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "CancelDictation", ex.Message);
            }
            isModalWindowShown = false;
            return bCancelled;
        }
        #endregion

        #region The engine's tools
        private void ShowCorrectionDialog()
        {
            // Every engine tool runs only after StopPlayBackAction has stopped playback, and each
            // receives this window's handle.
            StopPlayBackAction();
            oDragonCommandOperations.ShowCorrectionDialog(Handle.ToInt32());
        }

        private void ShowDragonSpellDialog()
        {
            StopPlayBackAction();
            oDragonCommandOperations.ShowSpellDialog(Handle.ToInt32());
        }

        private void ShowDragonTrainwordDialog()
        {
            StopPlayBackAction();
            // TrainWord and AddNewWord return a status that is passed to ShowEngineToolStatuMsg;
            // the correction and spell dialogs return nothing that gets checked.
            ShowEngineToolStatuMsg(oDragonCommandOperations.TrainWord(Handle.ToInt32()));
        }

        private void ShowDragonAddwordDialog()
        {
            StopPlayBackAction();
            ShowEngineToolStatuMsg(oDragonCommandOperations.AddNewWord(Handle.ToInt32()));
        }

        /// <summary>
        /// The engine's audio setup wizard; the editor waits for it to close.
        /// </summary>
        private void ShowAudioSetupWizardDialog()
        {
            StopPlayBackAction();
            // The flag is raised before the wizard starts and lowered here only when starting
            // fails; on OK it stays set while the wizard runs.
            _bAudioSetupWizardVisible = true;
            EngineToolStatus eStatus = oDragonCommandOperations.StartDragonAudioSetupWizard(Handle.ToInt32());
            if (eStatus != EngineToolStatus.OK)
            {
                _bAudioSetupWizardVisible = false;
                ShowEngineToolStatuMsg(eStatus);
            }
        }

        /// <summary>
        /// The engine's new command wizard; the editor waits for it to close.
        /// </summary>
        private void ShowCreateNewCommandDialog()
        {
            StopPlayBackAction();
            // The flag takes the wizard's start result, so it is true only when the wizard
            // actually started.
            _bCreateNewCommandShown = _oVRManager.StartNewCommandWizard(Handle.ToInt32());
        }
        #endregion

        #region Menu items
        /// <summary>
        /// The menu item and the toolbar button both close the window after a successful send.
        /// </summary>
        private void vreFileMISendForCorrection_Click(object sender, EventArgs e)
        {
            SendDictationForCorrection(true);
        }

        private void vreFileTBBtnSendForCorrection_Click(object sender, EventArgs e)
        {
            SendDictationForCorrection(true);
        }

        private void vreFileMIFinished_Click(object sender, EventArgs e)
        {
            FinishDictationProcess(true);
        }

        private void vreFileTBBtnFinished_Click(object sender, EventArgs e)
        {
            FinishDictationProcess(true);
        }

        private void vreFileMIPending_Click(object sender, EventArgs e)
        {
            SaveAsPending(true);
        }

        private void vreFileTBBtnPending_Click(object sender, EventArgs e)
        {
            SaveAsPending(true);
        }

        private void vreFileMICancel_Click(object sender, EventArgs e)
        {
            CancelDictation(true);
        }

        private void vreFileTBBtnCancel_Click(object sender, EventArgs e)
        {
            CancelDictation(true);
        }

        private void vreEditMIUndo_Click(object sender, EventArgs e)
        {
            // Each edit menu item runs its toolbar button's handler with the same sender and
            // arguments, so the two paths can't drift apart.
            vreEditTBBtnUndo_Click(sender, e);
        }

        private void vreEditMIRedo_Click(object sender, EventArgs e)
        {
            vreEditTBBtnRedo_Click(sender, e);
        }

        private void vreEditMICut_Click(object sender, EventArgs e)
        {
            vreEditTBBtnCut_Click(sender, e);
        }

        private void vreEditMICopy_Click(object sender, EventArgs e)
        {
            vreEditTBBtnCopy_Click(sender, e);
        }

        private void vreEditMIPaste_Click(object sender, EventArgs e)
        {
            vreEditTBBtnPaste_Click(sender, e);
        }

        private void vreEditMISelectNextWord_Click(object sender, EventArgs e)
        {
            vreEditTBBtnNextWord_Click(sender, e);
        }

        private void vreEditMISelectPreviousWord_Click(object sender, EventArgs e)
        {
            vreEditTBBtnPreviousWord_Click(sender, e);
        }

        private void vreEditMICapitalizeWord_Click(object sender, EventArgs e)
        {
            vreEditTBBtnCapitalizeWord_Click(sender, e);
        }

        private void vreViewMITBFile_Click(object sender, EventArgs e)
        {
            // ToggleToolbar flips the saved flag, and its result sets both the toolbar's
            // visibility and the menu check. The menu item also has CheckOnClick, but this
            // assignment overrides that toggle with the saved state.
            vreViewMITBFile.Checked = vreFileToolbar.Visible = ToggleToolbar(_oUsrWcVREOptionManager.clsTbFile.uiEnabled, v => _oUsrWcVREOptionManager.clsTbFile.uiEnabled = v);
        }

        private void vreViewMITBEdit_Click(object sender, EventArgs e)
        {
            vreViewMITBEdit.Checked = vreEditToolbar.Visible = ToggleToolbar(_oUsrWcVREOptionManager.clsTbEdit.uiEnabled, v => _oUsrWcVREOptionManager.clsTbEdit.uiEnabled = v);
        }

        private void vreViewMITBDictation_Click(object sender, EventArgs e)
        {
            vreViewMITBDictation.Checked = vreDictationToolbar.Visible = ToggleToolbar(_oUsrWcVREOptionManager.clsTbDictation.uiEnabled, v => _oUsrWcVREOptionManager.clsTbDictation.uiEnabled = v);
        }

        private void vreViewMITBDNSCommands_Click(object sender, EventArgs e)
        {
            vreViewMITBDNSCommands.Checked = vreDNSCommandsToolbar.Visible = ToggleToolbar(_oUsrWcVREOptionManager.clsTbDragonCommands.uiEnabled, v => _oUsrWcVREOptionManager.clsTbDragonCommands.uiEnabled = v);
        }

        private void vreViewMITBVoiceInfo_Click(object sender, EventArgs e)
        {
            vreViewMITBVoiceInfo.Checked = vreVoiceInfoToolbar.Visible = ToggleToolbar(_oUsrWcVREOptionManager.clsTbVoiceInfo.uiEnabled, v => _oUsrWcVREOptionManager.clsTbVoiceInfo.uiEnabled = v);
        }

        private void vreViewMITBFont_Click(object sender, EventArgs e)
        {
            // The font menu item has no CheckOnClick, so this assignment is the only thing that
            // keeps its check in step.
            vreViewMITBFont.Checked = vreFontToolbar.Visible = ToggleToolbar(_oUsrWcVREOptionManager.clsTbFormatting.uiEnabled, v => _oUsrWcVREOptionManager.clsTbFormatting.uiEnabled = v);
        }

        private void vreViewMIStatusBar_Click(object sender, EventArgs e)
        {
            // The status bar goes through the same helper, so showing it also runs
            // PerformToolstripLayout.
            vreViewMIStatusBar.Checked = vreStatusbarMainWnd.Visible = ToggleToolbar(_oUsrWcVREOptionManager.uiStatusBar, v => _oUsrWcVREOptionManager.uiStatusBar = v);
        }

        /// <summary>
        /// Turns a shown flag of the window settings over; the toolbars are laid out again when one
        /// is shown. Answers whether it is shown now.
        /// </summary>
        private bool ToggleToolbar(uint uiEnabled, Action<uint> setEnabled)
        {
            // Any nonzero value counts as shown: a flag of 0 gives bShow true and stores 1, while
            // 1 (or 2) gives false and stores 0.
            bool bShow = uiEnabled == 0;
            setEnabled(bShow ? 1u : 0u);
            if (bShow)
            {
                // Layout is redone only when something appears; hiding needs none here.
                PerformToolstripLayout();
            }
            return bShow;
        }

        /// <summary>
        /// The toolbar customizing dialog: the toolbars follow its changes, and a new icon size is
        /// kept in the window settings.
        /// </summary>
        private void vreViewMITBCustomize_Click(object sender, EventArgs e)
        {
            using (ToolbarCustomization oCustomize = new ToolbarCustomization(1))
            {
                // uiIconSize 0 stands for 22-pixel icons and any other value for 32-pixel ones;
                // the store below writes it back as 0 or 1.
                CommonMethods.IconSize eIconSize = (_oUsrWcVREOptionManager.uiIconSize == 0u) ? CommonMethods.IconSize.Size22 : CommonMethods.IconSize.Size32;
                oCustomize.Owner = this;
                // Every Custom event raised by the dialog runs RestoreToolBar, so the toolbars
                // follow each change.
                oCustomize.Custom += delegate { RestoreToolBar(); };
                oCustomize.IconSize = eIconSize;
                oCustomize.StartPosition = FormStartPosition.CenterParent;
                // The flag covers only ShowDialog, which blocks until the dialog closes.
                isModalWindowShown = true;
                oCustomize.ShowDialog(this);
                isModalWindowShown = false;
                // The icon size is changed and saved only when it differs from the one the dialog
                // started with.
                if (oCustomize.IconSize != eIconSize)
                {
                    ChangeIconSize(oCustomize.IconSize);
                    _oUsrWcVREOptionManager.uiIconSize = (oCustomize.IconSize == CommonMethods.IconSize.Size22) ? 0u : 1u;
                }
            }
        }

        private void vreDictationMIRecord_Click(object sender, EventArgs e)
        {
            vreDictationTBBtnRecord_Click(sender, e);
        }

        private void vreDictationMIPlayStop_Click(object sender, EventArgs e)
        {
            vreDictationTBBtnPlayStop_Click(sender, e);
        }

        private void vreDictationMIHome_Click(object sender, EventArgs e)
        {
            vreDictationTBBtnHome_Click(sender, e);
        }

        private void vreDictationMIRewind_Click(object sender, EventArgs e)
        {
            vreDictationTBBtnRewind_Click(sender, e);
        }

        private void vreDictationMIFastForward_Click(object sender, EventArgs e)
        {
            vreDictationTBBtnFastForward_Click(sender, e);
        }

        private void vreDictationMIEnd_Click(object sender, EventArgs e)
        {
            vreDictationTBBtnEnd_Click(sender, e);
        }

        private void vreDictationMIVolUp_Click(object sender, EventArgs e)
        {
            VolumeUp();
        }

        private void vreDictationMIVolDown_Click(object sender, EventArgs e)
        {
            VolumeDown();
        }

        private void vreDNSCommandsMICorrectionDialog_Click(object sender, EventArgs e)
        {
            ShowCorrectionDialog();
        }

        private void vreDNSCommandsMISpellDialog_Click(object sender, EventArgs e)
        {
            ShowDragonSpellDialog();
        }

        private void vreDNSCommandsMITrainWord_Click(object sender, EventArgs e)
        {
            ShowDragonTrainwordDialog();
        }

        private void vreDNSCommandsMIAddNewWord_Click(object sender, EventArgs e)
        {
            ShowDragonAddwordDialog();
        }

        private void vreDNSCommandsMIDragonAudioSetupWizard_Click(object sender, EventArgs e)
        {
            ShowAudioSetupWizardDialog();
        }

        private void vreVoiceInfoMICPHigh_Click(object sender, EventArgs e)
        {
            // ChangePriority is called for both directions, so each item first checks the current
            // priority; choosing High while already high does nothing.
            if (!vrEventOperation.IsHighPriority())
            {
                oVoiceInformationOperations.ChangePriority();
            }
        }

        private void vreVoiceInfoMICPNormal_Click(object sender, EventArgs e)
        {
            if (vrEventOperation.IsHighPriority())
            {
                oVoiceInformationOperations.ChangePriority();
            }
        }

        private void vreVoiceInfoMIInformationWindow_Click(object sender, EventArgs e)
        {
            vreVoiceInfoTBBtnInformationWindow_Click(sender, e);
        }

        private void vreVoiceInfoMIEditJobData_Click(object sender, EventArgs e)
        {
            vreVoiceInfoTBBtnEditJobData_Click(sender, e);
        }

        private void vreHelpMIContents_Click(object sender, EventArgs e)
        {
            CommonMethods.Contents(CommonMethods.HelpTopic.Common, this);
        }

        private void VREditor_TextChanged(object sender, EventArgs e)
        {
            // Any text change, including one made by code, marks the document modified; nothing
            // here clears the flag.
            _bTextModified = true;
        }
        #endregion
    }
}
