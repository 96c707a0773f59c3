/*
 * Translates numeric hotkey command codes from device buttons, slider positions and keyboard
 * hotkeys into dictation actions on the main editor window. Each dispatch method casts the uint to
 * CommonCode.HotkeyCommandType, returns early while isModalWindowShown is set (except for the mode
 * and user commands in CreateGeneralCommand), and then checks either the engine state reported by
 * _oVRManager or the form's own recording and playback flags before calling recording, playback,
 * positioning or editing routines. Playback ranges come from the rich text editor: a non-empty
 * selection with the mic closed plays only that span, otherwise playback runs from the caret to
 * the end of the text. Each dispatch method catches any exception and logs only its message to
 * VRLog under its own method name, so a failing action never reaches the caller.
 */
using System;
using System.Management;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using DSS.GUIControlLib;
using VRMCommon;
using VRModuleLib;
using VRModuleLib.Dictation;
using CommonCode = DSS.GUIControlLib.CommonMethods;

namespace VRELib
{
    public partial class VREMainWnd : Form
    {
        /// <summary>
        /// Handles the press edge of a device button. Only FastForward and Rewind act here; every
        /// other code falls through the switch and does nothing. Press and release are split by
        /// engine state: FastForward runs on press when the mic is closed, playback is paused or
        /// playback is pending, and on release only while playing. Rewind runs on press when the
        /// mic is closed, playing, pending or the mic is open, and on release only while paused.
        /// Because the two state sets don't overlap, one button cycle calls each action at most
        /// once unless the state changes between press and release.
        /// </summary>
        private void ExecutePlayerCommandsOnButtonPush(uint nCommnadType)
        {
            // Dont allow if wizard is running
            if (isModalWindowShown == true)
                return;

            // Any exception from the manager or the positioning routines is caught below, logged
            // with its message only, and the method returns normally.
            try
            {
                switch ((CommonCode.HotkeyCommandType)nCommnadType)
                {
                    case CommonCode.HotkeyCommandType.FastForward:
                        // vreStatePlaying is deliberately absent here; in that state forwarding is
                        // handled by the release handler instead.
                        if (_oVRManager.EngineState == EngineStateConstants.vreStateMicClosed ||
                                _oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED ||
                                _oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PENDING)
                            ForwardDictation();
                        break;
                    case CommonCode.HotkeyCommandType.Rewind:
                        if (_oVRManager.EngineState == EngineStateConstants.vreStateMicClosed ||
                                _oVRManager.EngineState == EngineStateConstants.vreStatePlaying ||
                                _oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PENDING ||
                                _oVRManager.EngineState == EngineStateConstants.vreStateMicOpen)
                            RewindDictation();
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Only Ex.Message is logged, so the stack trace is lost; the class and method
                // names passed here are what identify the failure in the log.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ExecutePlayerCommandsOnButtonPush", Ex.Message);
            }
        }

        /// <summary>
        /// Handles the release edge of a device button, which carries most of the transport logic:
        /// record toggling, play/stop, stop while sleeping, the release half of forward/rewind, and
        /// jumps to the start or end of the text. The index-mark and verbal-comment codes match a
        /// case but perform no action.
        /// </summary>
        private void ExecutePlayerCommandsOnButtonRelease(uint nCommnadType)
        {
            // Dont allow if wizard is running
            if (isModalWindowShown == true)
                return;

            try
            {
                switch ((CommonCode.HotkeyCommandType)nCommnadType)
                {
                    case CommonCode.HotkeyCommandType.Record:
                        // Recording is only toggled when the dictation may be modified; with
                        // _bAllowModify false the button release is silently ignored.
                        if (_bAllowModify == true)
                            StartStopRecording();
                        break;
                    case CommonCode.HotkeyCommandType.PlayStop:
                        // While recognition is sleeping, play/stop goes straight to the manager's
                        // StartStopRecording rather than the form's StartStopRecording, and it
                        // doesn't consult _bAllowModify.
                        if (_bRecognitionSleeping == true)
                        {
                            _oVRManager.StartStopRecording();
                        }
                        else
                        {
                            // When recording is active, play/stop ends it with StopRecordingEx,
                            // and SetAudioControlState is not called on this path; it only runs in
                            // the playback branch below.
                            if (_bRecordingStarted == true)
                                _oVRManager.StopRecordingEx();
                            else
                            {
                                // A paused or running playback is stopped rather than restarted,
                                // so play/stop acts as a toggle for playback.
                                if (_oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED ||
                                            _oVRManager.EngineState == EngineStateConstants.vreStatePlaying)
                                {
                                    _oVRManager.Stop();

                                }
                                else if (_oVRManager.EngineState == EngineStateConstants.vreStateMicClosed && _orichTextBoxVREditor.SelectionLength > 0)
                                {
                                    // The flag is set before playback starts so it is already true
                                    // while the selected span plays; the whole-text branch below
                                    // leaves it unchanged.
                                    _bPlaybackSelection = true;
                                    _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart,
                                                                    _orichTextBoxVREditor.SelectionLength);
                                }
                                else
                                {
                                    // Plays from the caret to the end of the text. Example: with
                                    // 120 characters and SelectionStart at 30, this calls
                                    // StartStopPlayback(30, 90). With the caret at the end the
                                    // length passed is 0; unlike the slider push path, this branch
                                    // doesn't test for that.
                                    _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart,
                                    _orichTextBoxVREditor.Text.Length - _orichTextBoxVREditor.SelectionStart);
                                }
                                // Runs after the stop, the selection-playback and the whole-text
                                // branches alike, so the audio controls are reset whichever
                                // playback action was taken.
                                SetAudioControlState(false, false);
                            }
                        }
                        break;
                    // Stop acts only while recognition is sleeping, where it toggles recording on
                    // the manager; in every other state the release is ignored.
                    case CommonCode.HotkeyCommandType.Stop:
                        if (_bRecognitionSleeping == true)
                            _oVRManager.StartStopRecording();
                        break;
                    case CommonCode.HotkeyCommandType.FastForward:
                        // Release half of FastForward: fires only while playing, complementing the
                        // press handler, which excludes that state.
                        if (_oVRManager.EngineState == EngineStateConstants.vreStatePlaying)
                            ForwardDictation();
                        break;
                    case CommonCode.HotkeyCommandType.Rewind:
                        // Release half of Rewind: fires only while playback is paused, the single
                        // state the press handler leaves out.
                        if (_oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED)
                            RewindDictation();
                        break;
                    case CommonCode.HotkeyCommandType.JumpToTop:
                        //JumpToTop
                        JumpToStart();
                        break;
                    case CommonCode.HotkeyCommandType.JumpToEnd:
                        //JumpToEnd
                        JumpToEnd();
                        break;
                    case CommonCode.HotkeyCommandType.NextIndexMark:
                        break;
                    case CommonCode.HotkeyCommandType.PreviousIndexMark:
                        break;
                    case CommonCode.HotkeyCommandType.NextVerbalComment:
                        break;
                    case CommonCode.HotkeyCommandType.PreviousVerbalComment:
                        break;
                }
            }
            catch (Exception Ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ExecutePlayerCommandsOnButtonRelease", Ex.Message);
            }
        }

        /// <summary>
        /// Handles a slider returning from a position. Releasing from Record ends recording with
        /// StopRecordingEx, pairing with the slider push, which starts it; both halves require
        /// _bAllowModify. PlayStop and Stop have no release action; forward, rewind and the jumps
        /// use the same state rules as the button release handler.
        /// </summary>
        private void ExecutePlayerCommandsOnSliderRelease(uint nCommnadType)
        {
            // Dont allow if wizard is running
            if (isModalWindowShown == true)
                return;

            try
            {
                switch ((CommonCode.HotkeyCommandType)nCommnadType)
                {
                    case CommonCode.HotkeyCommandType.Record:
                        // Without _bAllowModify, neither the push nor the release touches
                        // recording, so a slider cycle on a read-only dictation does nothing.
                        if (_bAllowModify == true)
                            _oVRManager.StopRecordingEx();
                        break;
                    case CommonCode.HotkeyCommandType.FastForward:
                        if (_oVRManager.EngineState == EngineStateConstants.vreStatePlaying)
                            ForwardDictation();
                        break;
                    case CommonCode.HotkeyCommandType.Rewind:
                        if (_oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED)
                            RewindDictation();
                        break;
                    case CommonCode.HotkeyCommandType.JumpToTop:
                        //JumpToTop
                        JumpToStart();
                        break;
                    case CommonCode.HotkeyCommandType.JumpToEnd:
                        //JumpToEnd
                        JumpToEnd();
                        break;
                }
            }
            catch (Exception Ex)
            {
                VRLog.Output(VRLog.LogType.Error,
                                "VREMainWnd", "ExecutePlayerCommandsOnSliderRelease", Ex.Message);
            }
        }

        /// <summary>
        /// Handles a slider moving into a position. Unlike the button handlers, the slider push
        /// carries the full play/stop and stop behaviour, while forward and rewind use the same
        /// state sets as the button press handler.
        /// </summary>
        private void ExecutePlayerCommandsOnSliderPush(uint nCommnadType)
        {
            // Dont allow if wizard is running
            if (isModalWindowShown == true)
                return;

            try
            {
                switch ((CommonCode.HotkeyCommandType)nCommnadType)
                {
                    case CommonCode.HotkeyCommandType.Record:
                        {
                            if (_bAllowModify == true)
                                StartStopRecording();
                            break;
                        }
                    case CommonCode.HotkeyCommandType.PlayStop:
                        {
                            // Pending playback or paused recording makes play/stop a no-op. The
                            // return also skips SetAudioControlState, because it leaves the whole
                            // method from inside the switch.
                            if (_oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PENDING ||
                                _oVRManager.EngineState == EngineStateConstants.VR_STATE_RECORD_PAUSED)
                                return;

                            // Playback of selected text
                            if (_oVRManager.EngineState == EngineStateConstants.vreStateMicClosed &&
                                _orichTextBoxVREditor.SelectionLength > 0)
                            {
                                // With the mic closed and text selected, only the selection plays,
                                // and the flag marks this as selection playback.
                                _bPlaybackSelection = true;
                                _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart,
                                                                _orichTextBoxVREditor.SelectionLength);
                            }
                            else
                            {
                                // Remaining length from the caret. Example: with 50 characters and
                                // the caret at 50, nPlaybackLength is 0, so no playback starts. If
                                // the mic is open at that point, recording is stopped instead;
                                // otherwise nothing happens apart from the control reset below.
                                int nPlaybackLength = _orichTextBoxVREditor.Text.Length - _orichTextBoxVREditor.SelectionStart;
                                if (nPlaybackLength > 0)
                                {
                                    _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart, nPlaybackLength);
                                }
                                else if (_oVRManager.EngineState == EngineStateConstants.vreStateMicOpen)
                                {// It's recording
                                    _oVRManager.StopRecordingEx();
                                }
                            }
                            // Reached from both playback branches and from the zero-length case,
                            // so the audio controls are reset even when nothing was started.
                            SetAudioControlState(false, false);
                            break;
                        }
                    case CommonCode.HotkeyCommandType.Stop:
                        {
                            // Stop on the slider depends on state. A sleeping recognizer is
                            // started with StartRecording, an open mic is stopped with
                            // StopRecordingEx, and pending, running or paused playback is ended
                            // with StopCurrentActivity. Any other state changes nothing except the
                            // control reset.
                            if (_oVRManager.EngineState == EngineStateConstants.vreStateRecognitionSleeping)
                            {
                                _oVRManager.StartRecording();
                            }
                            else if (_oVRManager.EngineState == EngineStateConstants.vreStateMicOpen)
                            {
                                // It's recording
                                _oVRManager.StopRecordingEx();
                            }
                            else if (_oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PENDING ||
                                        _oVRManager.EngineState == EngineStateConstants.vreStatePlaying ||
                                        _oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED)
                            {
                                _oVRManager.StopCurrentActivity();
                            }
                            // Runs for every Stop push, including states where none of the
                            // branches above applied.
                            SetAudioControlState(false, false);
                            break;
                        }
                    case CommonCode.HotkeyCommandType.FastForward:
                        if (_oVRManager.EngineState == EngineStateConstants.vreStateMicClosed ||
                            _oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED
                            || _oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PENDING
                            )
                            ForwardDictation();
                        break;
                    case CommonCode.HotkeyCommandType.Rewind:
                        if (_oVRManager.EngineState == EngineStateConstants.vreStateMicClosed
                            || _oVRManager.EngineState == EngineStateConstants.vreStatePlaying
                            || _oVRManager.EngineState == EngineStateConstants.VR_STATE_PLAYBACK_PENDING
                            || _oVRManager.EngineState == EngineStateConstants.vreStateMicOpen
                            )
                            RewindDictation();
                        break;
                }
            }
            catch (Exception Ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ExecutePlayerCommandsOnSliderPush", Ex.Message);
            }
        }

        /// <summary>
        /// Dispatches general hotkeys in two stages. The first switch handles recognition mode
        /// changes and user commands 1 to 10 and returns right away, so these work even while a
        /// modal window is shown. Every other code passes a special case for the audio setup
        /// wizard, then the modal-window guard, then a second switch in which each action is gated
        /// by the Enabled state of its matching toolbar button or menu item, so a hotkey can't do
        /// what the UI currently disallows. When that point is reached, the hotkey object is also
        /// given the form's operation objects.
        /// </summary>
        private void CreateGeneralCommand(uint nCommandType)
        {
            try
            {
                // normal hotkeys
                bool bIsNotGlobalCommand = true;
                // The flag stays true for each case matched here; only the default branch clears
                // it and lets the code go on to the remaining checks.
                switch ((CommonCode.HotkeyCommandType)nCommandType)
                {
                    case CommonCode.HotkeyCommandType.SwitchToNormalMode:
                        ChangeEngineMode(RecognitionModes.Normal);
                        break;
                    case CommonCode.HotkeyCommandType.SwitchToDictationMode:
                        ChangeEngineMode(RecognitionModes.Dictation);
                        break;
                    case CommonCode.HotkeyCommandType.SwitchToCommandMode:
                        ChangeEngineMode(RecognitionModes.Command);
                        break;
                    case CommonCode.HotkeyCommandType.SwitchToSpellMode:
                        ChangeEngineMode(RecognitionModes.Letters);
                        break;
                    case CommonCode.HotkeyCommandType.SwitchToNumbersMode:
                        ChangeEngineMode(RecognitionModes.Numbers);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand1:
                        ExecuteUserCommand(1);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand2:
                        ExecuteUserCommand(2);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand3:
                        ExecuteUserCommand(3);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand4:
                        ExecuteUserCommand(4);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand5:
                        ExecuteUserCommand(5);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand6:
                        ExecuteUserCommand(6);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand7:
                        ExecuteUserCommand(7);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand8:
                        ExecuteUserCommand(8);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand9:
                        ExecuteUserCommand(9);
                        break;
                    case CommonCode.HotkeyCommandType.UserCommand10:
                        ExecuteUserCommand(10);
                        break;
                    default:
                        bIsNotGlobalCommand = false;
                        break;
                }

                // Allow these commands if they are part of hotkey only 
                if (bIsNotGlobalCommand == true) { return; }

                // While the audio setup wizard flag is set, the command whose code equals 407 is
                // handled here before the modal guard would block it: it copies the text when the
                // customize-toolbar window isn't visible and the copy button is enabled, and
                // otherwise returns without acting. Any other code continues to the modal check
                // below.
                if ((_bAudioSetupWizardVisible) && (407 == nCommandType))
                {
                    if (_bCustomizeToolbarWindowVisible == false)
                    {
                        if (vreFileTBBtnCopyToClipboard.Enabled == true)
                            CopyTextToClipboard();
                    }
                    return;
                }

                // Dont allow rest of the commands if wizard is running 
                if (isModalWindowShown == true) { return; }

                // Each case checks the Enabled property of the control that offers the same
                // action, so hotkeys follow the availability the UI already shows; a disabled
                // control turns its hotkey into a no-op.
                switch ((CommonCode.HotkeyCommandType)nCommandType)
                {
                    case CommonCode.HotkeyCommandType.VolumeUp:
                        VolumeUp();
                        break;
                    case CommonCode.HotkeyCommandType.VolumeDown:
                        if (vreDictationTBBtnVolume.Enabled == true)
                            VolumeDown();
                        break;
                    case CommonCode.HotkeyCommandType.SwitchPriority:
                        if (vreVoiceInfoTBBtnChangePriority.Enabled == true)
                            oVoiceInformationOperations.ChangePriority();
                        break;
                    case CommonCode.HotkeyCommandType.PendingDictation:
                        if (vreFileTBBtnPending.Enabled == true)
                            SaveAsPending(true);
                        break;
                    case CommonCode.HotkeyCommandType.FinishDictation:
                        if (vreFileTBBtnFinished.Enabled == true)
                            FinishDictationProcess(true);
                        break;
                    case CommonCode.HotkeyCommandType.Undo:
                        if (vreEditTBBtnUndo.Enabled == true)
                        {
                            // CanUndo is checked as well as the button state, because the toolbar
                            // button being enabled doesn't guarantee that the editor has an undo
                            // step.
                            if (_orichTextBoxVREditor.CanUndo)
                            {
                                _orichTextBoxVREditor.Undo();
                                // Undo changes text and caret without a user selection event, so
                                // the selection-changed handler is called directly to update state
                                // that depends on the selection. It gets null for both sender and
                                // args, so that handler must not dereference them.
                                VREditor_SelectionChanged(null /* object sender */, null /* EventArgs e */);
                            }
                        }
                        break;
                    case CommonCode.HotkeyCommandType.Redo:
                        if (vreEditTBBtnRedo.Enabled == true)
                        {
                            // Same pattern as Undo: redo only when the editor reports a redo step,
                            // then refresh through the selection-changed handler with null
                            // arguments.
                            if (_orichTextBoxVREditor.CanRedo)
                            {
                                _orichTextBoxVREditor.Redo();
                                VREditor_SelectionChanged(null /* object sender */, null /* EventArgs e */);
                            }
                        }
                        break;

                    case CommonCode.HotkeyCommandType.CopyToClipboard_VR:
                        if (vreFileTBBtnCopyToClipboard.Enabled == true)
                            CopyTextToClipboard();
                        break;
                    case CommonCode.HotkeyCommandType.Cancel:
                        if (vreFileTBBtnCancel.Enabled == true)
                            CancelDictation(true);
                        break;
                    case CommonCode.HotkeyCommandType.SendForCorrection:
                        if (vreFileTBBtnSendForCorrection.Enabled == true)
                            SendDictationForCorrection(true);
                        break;
                    case CommonCode.HotkeyCommandType.ShowCorrectionDialog:
                        if (vreDNSCommandsTBBtnCorrectionDialog.Enabled == true)
                            ShowCorrectionDialog();
                        break;
                    case CommonCode.HotkeyCommandType.ShowSpellDialog:
                        if (vreDNSCommandsTBBtnSpellDialog.Enabled == true)
                            ShowDragonSpellDialog();
                        break;
                    case CommonCode.HotkeyCommandType.TrainWord:
                        if (vreDNSCommandsTBBtnTrainWord.Enabled == true)
                            ShowDragonTrainwordDialog();
                        break;
                    case CommonCode.HotkeyCommandType.AddNewWord:
                        if (vreDNSCommandsMIAddNewWord.Enabled == true)
                            ShowDragonAddwordDialog();
                        break;
                    case CommonCode.HotkeyCommandType.StartDragonAudioSetupWizard:
                        if (vreDNSCommandsMIDragonAudioSetupWizard.Enabled == true)
                            ShowAudioSetupWizardDialog();
                        break;
                    case CommonCode.HotkeyCommandType.CreateNewCommand:
                        if (vreDNSCommandsMICreateNewCommand.Enabled == true)
                            ShowCreateNewCommandDialog();
                        break;
                    case CommonCode.HotkeyCommandType.NextField:
                        // The field-navigation and edit commands below forward fixed numeric codes
                        // to ExecuteDNSCommand; each runs only when its toolbar button is enabled.
                        if (vreTemplateTBBtnNextField.Enabled == true)
                            ExecuteDNSCommand(414);
                        break;
                    case CommonCode.HotkeyCommandType.PreviousField:
                        if (vreTemplateTBBtnPreviousField.Enabled == true)
                            ExecuteDNSCommand(415);
                        break;
                    case CommonCode.HotkeyCommandType.ClearFieldDelimiters:
                        if (vreTemplateTBBtnClearFieldDelimiters.Enabled == true)
                            ExecuteDNSCommand(416);
                        break;
                    case CommonCode.HotkeyCommandType.CompoundWords:
                        if (vreEditTBBtnCompoundWords.Enabled == true)
                            ExecuteDNSCommand(418);
                        break;
                    case CommonCode.HotkeyCommandType.CapitalizeWord:
                        if (vreEditTBBtnCapitalizeWord.Enabled == true)
                            oEditOperations.CaptilazeWord();
                        break;
                    case CommonCode.HotkeyCommandType.MicrophoneSleepOn:
                        if (vreDictationMIMicSleepWakeUp.Enabled == true)
                            _oVRManager.MicSleepWakeUp();
                        break;
                    case CommonCode.HotkeyCommandType.SelectNextWord:
                        if (vreEditTBBtnNextWord.Enabled == true)
                            oEditOperations.SelectNextWord();
                        break;
                    case CommonCode.HotkeyCommandType.SelectPreviousWord:
                        if (vreEditTBBtnPreviousWord.Enabled == true)
                            oEditOperations.SelectPreviousWord();
                        break;
                    case CommonCode.HotkeyCommandType.MoveCursorBackward:
                        if (vreEditTBBtnMoveCursorBackward.Enabled == true)
                            MoveCursorBackward();
                        break;
                    case CommonCode.HotkeyCommandType.MoveCursorForward:
                        if (vreEditTBBtnMoveCursorForward.Enabled == true)
                            MoveCursorForward();
                        break;
                    case CommonCode.HotkeyCommandType.Cut:
                        if (vreEditTBBtnCut.Enabled == true)
                            _orichTextBoxVREditor.Cut();
                        break;
                    case CommonCode.HotkeyCommandType.Copy:
                        if (vreEditTBBtnCopy.Enabled == true)
                            _orichTextBoxVREditor.Copy();
                        break;
                    case CommonCode.HotkeyCommandType.Paste:
                        if (vreEditTBBtnPaste.Enabled == true)
                            _orichTextBoxVREditor.Paste();
                        break;
                    case CommonCode.HotkeyCommandType.Template:
                        if (vreFileMITemplate.Enabled == true)
                            ShowTemplateChangeDialog();
                        break;
                    default:
                        break;
                }

                // Reached only by codes that got past the modal guard, whichever of them matched.
                // The operation objects are reassigned each time, so hotkey always holds the
                // form's current instances.
                if (hotkey != null)
                {
                    hotkey.VREventOperation = this.VoiceRecognitionEventOperation;
                    hotkey.FileOperation = this.oFileOperations;
                    hotkey.DragonOperation = this.oDragonCommandOperations;
                    hotkey.EditOperation = this.oEditOperations;
                    hotkey.VoiceInformationOperation = this.oVoiceInformationOperations;
                    // Removing the handler before adding it keeps exactly one subscription of
                    // CloseFromHotkeyWindowAction, however many hotkeys have been processed;
                    // without the removal, each call would add another copy and Close would run
                    // repeatedly.
                    hotkey.WindowAction -= CloseFromHotkeyWindowAction;
                    hotkey.WindowAction += CloseFromHotkeyWindowAction;
                }
            }
            catch (Exception Ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "CreateGeneralCommand", Ex.Message);
            }
        }

        /// <summary>
        /// Invoked through hotkey.WindowAction. bFinishFlg is set before Close so that any closing
        /// logic run by Close already sees the finish flag as true.
        /// </summary>
        private void CloseFromHotkeyWindowAction()
        {
            this.bFinishFlg = true;
            this.Close();
        }

        /// <summary>
        /// Keyboard hotkey version of the player commands. Unlike the device handlers, it decides
        /// mostly from the form's own _bRecordingStarted and _bPlaybackStarted flags rather than
        /// only from the engine state, and it acts on a single key event instead of a press/release
        /// pair.
        /// </summary>
        void CreateHotKeyCommandForPlayer(uint nCommandType)
        {
            // Dont allow if wizard is running
            if (isModalWindowShown == true) { return; }

            try
            {
                switch ((CommonCode.HotkeyCommandType)nCommandType)
                {
                    case CommonCode.HotkeyCommandType.Record:
                        if (_bAllowModify == true)
                        {
                            if (isModalWindowShown == false)
                            {
                                // Recording can't be toggled while playback is pending, running or
                                // paused, so the record hotkey never interrupts playback.
                                if (_oVRManager.EngineState != EngineStateConstants.VR_STATE_PLAYBACK_PENDING &&
                                    _oVRManager.EngineState != EngineStateConstants.vreStatePlaying &&
                                    _oVRManager.EngineState != EngineStateConstants.VR_STATE_PLAYBACK_PAUSED)
                                    StartStopRecording();
                            }
                        }
                        break;
                    case CommonCode.HotkeyCommandType.PlayStop:
                        {
                            // During recording, play/stop acts as a stop for recording through
                            // StartStopRecording, except when recording is paused, where the key
                            // is ignored.
                            if (_bRecordingStarted == true)
                            {
                                if (_oVRManager.EngineState != EngineStateConstants.VR_STATE_RECORD_PAUSED)
                                    StartStopRecording();
                            }
                            else
                            {
                                // Playback of selected text
                                if (_oVRManager.EngineState == EngineStateConstants.vreStateMicClosed &&
                                    _orichTextBoxVREditor.SelectionLength > 0)
                                {
                                    // Mic closed with a selection: play just the selected span and
                                    // mark it as selection playback.
                                    _bPlaybackSelection = true;
                                    _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart,
                                                                    _orichTextBoxVREditor.SelectionLength);
                                }
                                else
                                {
                                    // Otherwise play from the caret to the end of the text, for
                                    // example StartStopPlayback(10, 40) for 50 characters with the
                                    // caret at 10; the audio controls are reset afterwards in both
                                    // cases.
                                    _oVRManager.StartStopPlayback(_orichTextBoxVREditor.SelectionStart,
                                    _orichTextBoxVREditor.Text.Length - _orichTextBoxVREditor.SelectionStart);

                                }
                                SetAudioControlState(false, false);
                            }
                        }
                        break;
                    case CommonCode.HotkeyCommandType.Stop:
                        //Playback via hotkeys needs to stop
                        if (_bRecordingStarted == true)
                        {
                            // Stop ends recording through the same toggle as play/stop, again
                            // ignored while recording is paused.
                            if (_oVRManager.EngineState != EngineStateConstants.VR_STATE_RECORD_PAUSED)
                                StartStopRecording();
                        }
                        else if (_bPlaybackStarted == true)
                        {
                            // Playback is ended by clearing the selection flag and calling
                            // StartStopPlayback with a zero start and length; this only runs when
                            // _bPlaybackStarted is set, and with neither flag set Stop does
                            // nothing.
                            _bPlaybackSelection = false;
                            _oVRManager.StartStopPlayback(0, 0);
                            SetAudioControlState(false, false);
                        }

                        break;
                    case CommonCode.HotkeyCommandType.FastForward:
                        // Forward and rewind through the keyboard are blocked only while
                        // recording; there is no engine state check here, unlike the device button
                        // and slider handlers.
                        if (_bRecordingStarted == false)
                            ForwardDictation();
                        break;
                    case CommonCode.HotkeyCommandType.Rewind:
                        if (_bRecordingStarted == false)
                            RewindDictation();
                        break;
                    case CommonCode.HotkeyCommandType.JumpToTop:
                        //JumpToTop
                        JumpToStart();
                        break;
                    case CommonCode.HotkeyCommandType.JumpToEnd:
                        //JumpToEnd
                        JumpToEnd();
                        break;
                    case CommonCode.HotkeyCommandType.NextIndexMark:
                        break;
                    case CommonCode.HotkeyCommandType.PreviousIndexMark:
                        break;
                    case CommonCode.HotkeyCommandType.NextVerbalComment:
                        break;
                    case CommonCode.HotkeyCommandType.PreviousVerbalComment:
                        break;
                }
            }
            catch (Exception Ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "CreateHotKeyCommandForPlayer", Ex.Message);
            }
        }
    }
}
