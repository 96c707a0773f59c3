/*
 * Connects the transcription window's playback controls and font toolbar to the dictation player
 * object `_oTWDictationOperations` and to the rich-text editor `_orichTextBoxTCEditor`. Menu
 * items, toolbar buttons and hot keys read the editor selection, turn it into text positions, and
 * pass them to the player for fast forward, rewind, cue, review, volume, speed and tone. The
 * player reports word positions back through `_oTWDictationOperations_OnPostionChanged`, which
 * moves the highlight and enters or leaves verbal comment mode. That mode changes the panel colour
 * and the status text. The handlers share `_oLastAudioTextMap`, `_bTextAreaSelected`,
 * `_bHighLightEnabled` and `isInVerbalCommentMode`. Hot-key seeks start a timer that polls whether
 * the key is still held, so `InitPlayKeys` must have loaded `rewindKeys` and `fastForwardKeys`
 * first. The file also copies text to the clipboard, formats times and dates, and replaces tags in
 * the editor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using System.Linq;

using OptionManagement;

namespace BririRa
{
	#region TCWMainWnd
	/// <summary>
	/// TCWMainWnd의 요약 설명입니다.
	/// </summary>
	public partial class TCWMainWnd  : System.Windows.Forms.Form
	{
        #region methods

        /// <summary>
        /// Starts a fast-forward seek whose starting text position depends on the player state: the
        /// end of the last spoken word while playing, or the current editor selection otherwise.
        /// </summary>
        private void FastForward()
        {
            try
            {
                // A missing player is raised as an exception, so it ends in the log entry at the
                // bottom of the method rather than in a `NullReferenceException` from deeper
                // calls.
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                // Clearing this flag lets later position callbacks move the editor selection
                // again, because they only highlight while `_bTextAreaSelected` is false.
                _bTextAreaSelected = false;
                // Key input processing on the editor content is only switched off when the editor
                // is read-only; an editable editor is left unchanged here.
                if (this._orichTextBoxTCEditor.ReadOnly)
                    this._orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;

                // Only three cases are handled below: None aborts through the logged exception,
                // Running stops playback first, and every other state seeks from the selection.
                PlayerState oPlayerState = this._oTWDictationOperations.GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("oPlayerState is none");
                }
                else if (oPlayerState == PlayerState.Running)
                {
                    // Playback is stopped before seeking. The seek then starts from the end of the
                    // last mapped word; for example, `TextPos` 20 and `SelectionLength` 5 give
                    // `FastForward(25, 26)`. If no word has been mapped yet, it seeks with (0, 0).
                    this.Stop();
                    if (_oLastAudioTextMap != null)
                    {
                        long nEndPistion = _oLastAudioTextMap.TextPos + _oLastAudioTextMap.SelectionLength;
                        this._oTWDictationOperations.FastForward(nEndPistion, nEndPistion + 1);
                    }
                    else this._oTWDictationOperations.FastForward(0, 0);
                }
                else
                {

                    // The second argument is one past the selection end; for example, start 10 and
                    // length 3 give `FastForward(10, 14)`. With an empty selection at 10 it
                    // becomes (10, 11).
                    this._oTWDictationOperations.FastForward(
                    this._orichTextBoxTCEditor.SelectionStart,
                    this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength + 1);
                }
            }
            catch (Exception oEx)
            {
                // Every failure in this method, including the two thrown checks, is logged and
                // swallowed, so the caller never sees an exception.
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "FastForward", string.Empty, oEx);
            }
        }


        #region tcwDictationMIEnd_Click
        /// <summary>
        /// The End menu item shares `JumpToEnd` with the End toolbar button.
        /// </summary>
        private void tcwDictationMIEnd_Click(object sender, System.EventArgs e)
        {
            this.JumpToEnd();
        }
        #endregion

        #region tcwDictationMIVolUp_Click
        private void tcwDictationMIVolUp_Click(object sender, System.EventArgs e)
        {
            this.VolumeUp();
        }
        #endregion

        #region VolumeUp
        /// <summary>
        /// Raises the volume by writing one more than the player's current volume into the volume
        /// control; the player itself is not called here.
        /// </summary>
        private void VolumeUp()
        {
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                // The new value is based on the player's `CurrentVolume`, not on the control's own
                // value, so repeated presses step from what the player reports.
                _octlVolume.Value = this._oTWDictationOperations.CurrentVolume + 1;
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "VolumeUp", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwDictationMIVolDown_Click
        private void tcwDictationMIVolDown_Click(object sender, System.EventArgs e)
        {
            this.VolumeDown();
        }
        #endregion

        #region VolumeDown
        /// <summary>
        /// Mirror of `VolumeUp`: it writes the player's current volume minus one into the volume
        /// control.
        /// </summary>
        private void VolumeDown()
        {
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                _octlVolume.Value = this._oTWDictationOperations.CurrentVolume - 1;
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "VolumeDown", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwDictationMISpeedUp_Click
        private void tcwDictationMISpeedUp_Click(object sender, System.EventArgs e)
        {
            this.SpeedUp();
        }
        #endregion

        #region SpeedUp
        /// <summary>
        /// Moves to the next entry in the player's list of speed values and writes that value into
        /// the speed control.
        /// </summary>
        private void SpeedUp()
        {
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                // The index is only advanced while it stays inside the list. With 5 entries, index
                // 3 moves to 4, while index 4 gives 5 > 4 and nothing changes; an empty list never
                // passes.
                if (this._oTWDictationOperations.SpeedValueIndex + 1 <=
                    this._oTWDictationOperations.SpeedChangeValues.Count - 1)
                {
                    _octlSpeed.Value =
                        this._oTWDictationOperations.SpeedChangeValues[
                        this._oTWDictationOperations.SpeedValueIndex + 1];
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "SpeedUp", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwDictationMISpeedDown_Click
        private void tcwDictationMISpeedDown_Click(object sender, System.EventArgs e)
        {
            this.SpeedDown();
        }
        #endregion

        #region SpeedDown
        /// <summary>
        /// Moves to the previous entry in the player's speed list. At index 0 the check fails and
        /// the control keeps its value.
        /// </summary>
        private void SpeedDown()
        {
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                if (this._oTWDictationOperations.SpeedValueIndex - 1 >= 0)
                {
                    _octlSpeed.Value =
                        this._oTWDictationOperations.SpeedChangeValues[
                        this._oTWDictationOperations.SpeedValueIndex - 1];
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "SpeedDown", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwDictationMIToneUp_Click
        private void tcwDictationMIToneUp_Click(object sender, System.EventArgs e)
        {
            this.ToneUp();
        }
        #endregion

        #region ToneUp
        /// <summary>
        /// Raises the tone by a fixed step of 10, writing the result into the tone control.
        /// </summary>
        private void ToneUp()
        {
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                int nTempValue = this._oTWDictationOperations.CurrentTone + 10;
                // An out-of-range result is rejected rather than clamped. For example, with
                // `_nMaxTone` 100, a current tone of 95 gives 105, so the tone stays at 95.
                if (nTempValue >= _nMinTone && nTempValue <= _nMaxTone)
                {
                    _octlTone.Value = nTempValue;
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "ToneUp", string.Empty, oEx);
            }
        }
        #endregion

        #region ToneDown
        /// <summary>
        /// Lowers the tone by 10 under the same rule: a result below `_nMinTone` leaves the control
        /// unchanged instead of stopping at the minimum.
        /// </summary>
        private void ToneDown()
        {
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                int nTempValue = this._oTWDictationOperations.CurrentTone - 10;
                if (nTempValue >= _nMinTone && nTempValue <= _nMaxTone)
                {
                    _octlTone.Value = nTempValue;
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "ToneDown", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwDictationMIToneDown_Click
        private void tcwDictationMIToneDown_Click(object sender, System.EventArgs e)
        {
            this.ToneDown();
        }
        #endregion

        #region tcwDictationTBBtnHome_Click
        private void tcwDictationTBBtnHome_Click(object sender, System.EventArgs e)
        {
            this.JumpToStart();
        }
        #endregion

        #region tcwDictationTBBtnRewind_MouseDown
        /// <summary>
        /// One press of the rewind button starts a review; a double or later click in the same
        /// gesture (`Clicks` &gt; 1) calls `Home(false)` instead.
        /// </summary>
        private void tcwDictationTBBtnRewind_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Clicks == 1) //single click
                this.Review();
            else
                this.Home(false);
        }
        #endregion

        #region Review
        /// <summary>
        /// Review
        /// </summary>
        private void Review(bool bReviewFromMenu = false)
        {
            // Starts a review seek from the editor selection; the optional flag is forwarded
            // unchanged to the player.
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                _bTextAreaSelected = false;
                // The end of the selection is passed first and the start second. For example,
                // start 10 and length 3 give `Review(13, 10, ...)`, so the backward seek starts at
                // the far end of the selection.
                this._oTWDictationOperations.Review(
                    this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength,
                    this._orichTextBoxTCEditor.SelectionStart, bReviewFromMenu);
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "Review", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwDictationTBBtnRewind_MouseUp
        private void tcwDictationTBBtnRewind_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Releasing the rewind button ends the seek that `MouseDown` started; verbal comment
            // mode is closed afterwards so its colour and status text do not stay behind.
            this.StopSeek();

            //when stop verbal comment mode during cue or rewind
            if (this.isInVerbalCommentMode)
            {
                this.OnVerbalCommentEnd();
            }

            // In case that the player is in the stop mode, move cursor to the only current position
            if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
            {
                // When the player is not playing, the player's audio position is mapped back to a
                // text index and the caret is placed there with an empty selection. The position
                // is cast to int before the lookup.
                int current = _oTWDictationOperations.GetCurrentTextPosition((int)_oTWDictationOperations.CurrentPosition);
                this._orichTextBoxTCEditor.Select(current, 0);
            }
        }
        #endregion

        #region tcwDictationTBBtnPlayStop_Click
        private void tcwDictationTBBtnPlayStop_Click(object sender, System.EventArgs e)
        {
            this.PlayStop();
        }
        #endregion

        #region tcwDictationTBBtnFastForward_MouseDown
        private void tcwDictationTBBtnFastForward_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same click rule as rewind: a single press cues forward, and a repeated click calls
            // `End(false)`.
            if (e.Clicks == 1) //singleClick
                this.Cue();
            else
                this.End(false);
        }
        #endregion

        #region Cue
        /// <summary>
        /// Cue
        /// </summary>
        private void Cue()
        {
            // Starts a cue from the current selection; `_bTextAreaSelected` is cleared so the
            // highlight follows playback again.
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                _bTextAreaSelected = false;
                // Uses the same range as the non-playing fast forward: start 10 and length 3 give
                // `Cue(10, 14)`.
                this._oTWDictationOperations.Cue(this._orichTextBoxTCEditor.SelectionStart,
                    this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength + 1);
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "Cue", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwDictationTBBtnFastForward_MouseUp
        private void tcwDictationTBBtnFastForward_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Mirror of the rewind `MouseUp` handler: it stops seeking, closes verbal comment mode
            // if it is active, and, when the player is not running, puts the caret at the text
            // position of the audio.
            this.StopSeek();

            // when stop verbal comment mode during cue or rewind
            if (this.isInVerbalCommentMode)
            {
                this.OnVerbalCommentEnd();
            }

            // In case that the player is in the stop mode, move cursor to the only current position
            if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
            {
                int current = _oTWDictationOperations.GetCurrentTextPosition((int)_oTWDictationOperations.CurrentPosition);
                this._orichTextBoxTCEditor.Select(current, 0);
            }
        }
        #endregion

        #region tcwDictationTBBtnEnd_Click
        private void tcwDictationTBBtnEnd_Click(object sender, System.EventArgs e)
        {
            this.JumpToEnd();
        }
        #endregion

        #region _oTWDictationOperations_OnPostionChanged
        /// <summary>
        /// Player callback for each new audio position. It records the last mapped word, highlights
        /// it in the editor, and decides whether verbal comment mode starts or ends.
        /// </summary>
        private void _oTWDictationOperations_OnPostionChanged(AudioTextMap oCurrentWord, bool isVerbalComment)
        {
            try
            {
                // The seek state is read once at the start, so every branch below judges direction
                // from the same snapshot.
                SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();

                // When both the stored word and the new word have an `AudioEndPosition` of 0, the
                // callback returns without doing anything. So a run of such entries keeps the
                // first one as `_oLastAudioTextMap`, and the selection and comment mode are left
                // untouched.
                if (_oLastAudioTextMap != null && _oLastAudioTextMap.AudioEndPosition == 0 && oCurrentWord != null && oCurrentWord.AudioEndPosition == 0)
                    return;

                // Is not valid word position, continue last audio text mapping

                if (oCurrentWord != null)
                {
                    // `_oLastAudioTextMap` keeps the last non-null word. The fast-forward and
                    // rewind paths use it while playing, and the branch below uses it when the
                    // callback has no word.
                    _oLastAudioTextMap = oCurrentWord;
                }

                #region OnPostionChanged for updating position
                if (oCurrentWord != null)
                {
                    if (!_bTextAreaSelected && _bHighLightEnabled)
                    {
                        // The spoken word is only selected while the user has not taken over the
                        // selection and highlighting is enabled. For example, `TextPos` 40 and
                        // `SelectionLength` 6 select characters 40 to 45.
                        this._orichTextBoxTCEditor.Select(oCurrentWord.TextPos, oCurrentWord.SelectionLength);
                    }

                    // Comment mode is switched with the word itself, so `SwitchVerbalCommentMode`
                    // can inspect its `AudioEndPosition`.
                    SwitchVerbalCommentMode(isVerbalComment, oCurrentWord);
                }
                else if (this._orichTextBoxTCEditor.SelectionLength > 0)
                {
                    // With no word and a visible selection, forward-type seeks and normal playback
                    // move the caret to just after the last word. For example, `TextPos` 40 and
                    // length 6 put the caret at 46 with no selection.
                    if (oSeekState == SeekState.None || oSeekState == SeekState.Forward || oSeekState == SeekState.Cue)
                    {
                        if (_oLastAudioTextMap != null && !_bTextAreaSelected && _bHighLightEnabled)
                        {
                            this._orichTextBoxTCEditor.SelectionStart =
                                _oLastAudioTextMap.TextPos + _oLastAudioTextMap.SelectionLength;
                            this._orichTextBoxTCEditor.SelectionLength = 0;
                        }

                        SwitchVerbalCommentMode(isVerbalComment, null);
                    }
                    else if (oSeekState == SeekState.Rewind || oSeekState == SeekState.Review)
                    {
                        // Backward seeks collapse the selection where it starts instead of jumping
                        // past the word.
                        if (!_bTextAreaSelected && _bHighLightEnabled)
                        {
                            this._orichTextBoxTCEditor.SelectionLength = 0;
                        }

                        SwitchVerbalCommentMode(isVerbalComment, null);
                    }
                }
                else
                {
                    // With no word and no selection, only the comment mode is updated.
                    SwitchVerbalCommentMode(isVerbalComment, null);
                }
                #endregion
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "_oTWDictationOperations_OnPostionChanged", string.Empty, oEx);
            }
        }
        #endregion

        /// <summary>
        /// Three cases are handled. It enters comment mode when asked to and not already in it. It
        /// leaves comment mode when not asked to and currently in it. It also leaves comment mode
        /// when asked to stay in it but the current word has an `AudioEndPosition` of 0. Every
        /// other combination leaves the mode unchanged.
        /// </summary>
        private void SwitchVerbalCommentMode(bool blnSwitchToVerbalCommentMode, AudioTextMap oCurrentWord)
        {
            // Switch the verbal comment mode.
            if (blnSwitchToVerbalCommentMode && !this.isInVerbalCommentMode)
            {
                this.OnVerbalCommentStart(oCurrentWord);
            }
            else if (!blnSwitchToVerbalCommentMode && this.isInVerbalCommentMode)
            {
                this.OnVerbalCommentEnd();
            }
            else if (blnSwitchToVerbalCommentMode && oCurrentWord != null && oCurrentWord.AudioEndPosition == 0
                     && this.isInVerbalCommentMode)
            {
                this.OnVerbalCommentEnd();
            }
        }

        #region OnVerbalCommentStart
        /// <summary>
        /// Start the verbal comment mode.
        /// </summary>
        public void OnVerbalCommentStart(AudioTextMap oCurrentWord)
        {
            // Enters verbal comment mode. It collapses the highlight according to the seek
            // direction, tints the editor panel, and writes a state-specific status message.
            try
            {
                // The seek state and the player state are both read once here and used for the
                // selection and status branches below.
                SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();
                PlayerState oPlayerState = _oTWDictationOperations.GetCurrentState();

                switch (oSeekState)
                {
                    case SeekState.None:
                        if (this._oTWDictationOperations.GetCurrentState() == PlayerState.Running &&
                            !_bTextAreaSelected && _bHighLightEnabled)
                        {
                            // During normal playback, the selection is collapsed to its end; for
                            // example, start 40 and length 6 become caret 46 with length 0.
                            this._orichTextBoxTCEditor.SelectionStart =
                                this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength;
                            this._orichTextBoxTCEditor.SelectionLength = 0;
                        }
                        break;

                    case SeekState.Rewind:
                    case SeekState.Review:
                        // Backward seeks only drop the selection length, so the caret stays at the
                        // start of the word.
                        if (!_bTextAreaSelected && _bHighLightEnabled) this._orichTextBoxTCEditor.SelectionLength = 0;
                        break;

                    case SeekState.Forward:
                    case SeekState.Cue:
                        // Forward seeks collapse to the end, like normal playback, but without
                        // requiring the player to be running.
                        if (!_bTextAreaSelected && _bHighLightEnabled)
                        {
                            this._orichTextBoxTCEditor.SelectionStart =
                                this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength;
                            this._orichTextBoxTCEditor.SelectionLength = 0;
                        }
                        break;
                }

                // set the title
                if (oSeekState != SeekState.None || oPlayerState == PlayerState.Running)
                {
                    // The panel colour is set, and the mode flag further down is set, only while
                    // seeking or playing. A stopped player with no seek leaves
                    // `isInVerbalCommentMode` false, so the next callback will try to start the
                    // mode again.
                    this.tcwPanelEditor.BackColor = this._oHighlightBorderColor;
                    if (oSeekState == SeekState.Forward)
                    {
                        // Each status text uses glossary entry 3271 as a format string, with a
                        // second glossary entry chosen by the seek state as its argument.
                        tcwStatusLabelMessage.Text = string.Format(
                            DSS.GUIResourceLib.Glossary.GetString(3271),
                            DSS.GUIResourceLib.Glossary.GetString(1534));
                    }
                    else if (oSeekState == SeekState.Cue)
                    {
                        // When `_nSupportPlayBckDrngCueRev` is 1, cue shows its own entry. Any
                        // other value reuses the entry shown for forward.
                        if (_nSupportPlayBckDrngCueRev == 1)
                        {
                            tcwStatusLabelMessage.Text = string.Format(
                                DSS.GUIResourceLib.Glossary.GetString(3271),
                                DSS.GUIResourceLib.Glossary.GetString(1201));
                        }
                        else
                        {
                            tcwStatusLabelMessage.Text = string.Format(
                                DSS.GUIResourceLib.Glossary.GetString(3271),
                                DSS.GUIResourceLib.Glossary.GetString(1534));
                        }
                    }
                    else if (oSeekState == SeekState.Rewind)
                    {
                        tcwStatusLabelMessage.Text = string.Format(
                            DSS.GUIResourceLib.Glossary.GetString(3271),
                            DSS.GUIResourceLib.Glossary.GetString(1533));
                    }
                    else if (oSeekState == SeekState.Review)
                    {
                        // Review follows the same rule: its own entry when
                        // `_nSupportPlayBckDrngCueRev` is 1, otherwise the entry used for rewind.
                        if (_nSupportPlayBckDrngCueRev == 1)
                        {
                            tcwStatusLabelMessage.Text = string.Format(
                                DSS.GUIResourceLib.Glossary.GetString(3271),
                                DSS.GUIResourceLib.Glossary.GetString(1535));
                        }
                        else
                        {
                            tcwStatusLabelMessage.Text = string.Format(
                                DSS.GUIResourceLib.Glossary.GetString(3271),
                                DSS.GUIResourceLib.Glossary.GetString(1533));
                        }
                    }
                    else if (oPlayerState == PlayerState.Running)
                    {
                        // sleep for waiting title change when play command accur together after LeakTime stop playback.
                        System.Threading.Thread.Sleep(10);

                        tcwStatusLabelMessage.Text = string.Format(DSS.GUIResourceLib.Glossary.GetString(3271), DSS.GUIResourceLib.Glossary.GetString(1536));
                    }

                    // The flag is set last, so an exception in the status text code leaves the
                    // window outside comment mode.
                    this.isInVerbalCommentMode = true;
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "OnVerbalCommentStart", string.Empty, oEx);
            }
        }

        #endregion

        #region OnVerbalCommentEnd
        /// <summary>
        /// End the verbal comment mode.
        /// </summary>
        public void OnVerbalCommentEnd()
        {
            try
            {
                // The flag is cleared and the panel reset to white before anything that can throw,
                // so a logging failure below still leaves comment mode closed.
                this.isInVerbalCommentMode = false;
                this.tcwPanelEditor.BackColor = Color.White;

                SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();
                // The player-mode display is restored to match the current seek state; a state not
                // listed here leaves the mode unchanged.
                switch (oSeekState)
                {
                    case SeekState.None:
                        PlayerState oPlayerState = this._oTWDictationOperations.GetCurrentState();
                        if (oPlayerState == PlayerState.Running)
                        {
                            // With no seek, a running player returns to Play mode, and the player
                            // state whose numeric value is 0 returns to Stop mode. Other states
                            // change nothing.
                            PlayerMode(_PlayerMode.Play);
                        }
                        else if ((int)oPlayerState == 0)
                        {
                            PlayerMode(_PlayerMode.Stop);
                        }
                        break;
                    case SeekState.Cue:
                        PlayerMode(_PlayerMode.Cue);
                        break;
                    case SeekState.Review:
                        PlayerMode(_PlayerMode.Review);
                        break;
                    case SeekState.Forward:
                        PlayerMode(_PlayerMode.Forward);
                        break;
                    case SeekState.Rewind:
                        PlayerMode(_PlayerMode.Rewind);
                        break;
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "OnVerbalCommentEnd", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwFontTBCmbFontName_KeyPress
        /// <summary>
        /// Applies a typed font name when Enter is pressed, but only if the name exactly matches an
        /// entry in the combo list.
        /// </summary>
        private void tcwFontTBCmbFontName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    // `FindStringExact` returns -1 when there is no match. A matching name is
                    // applied to the selection and focus returns to the editor, while an unknown
                    // name just clears the box.
                    if (tcwFontTBCmbFontName.FindStringExact(tcwFontTBCmbFontName.Text) > -1)
                    {
                        this._orichTextBoxTCEditor.SelectionFontName = tcwFontTBCmbFontName.Text;
                        this._orichTextBoxTCEditor.Focus();
                    }
                    else
                    {
                        tcwFontTBCmbFontName.Text = "";
                    }
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "tcwFontTBCmbFontName_KeyPress", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwFontTBCmbFontName_DropDownClosed
        private void tcwFontTBCmbFontName_DropDownClosed(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.Focus();
        }
        #endregion

        #region tcwFontTBCmbFontSize_KeyPress
        /// <summary>
        /// Applies a typed font size on Enter. Only numbers from 1 to 1638 inclusive are accepted.
        /// </summary>
        private void tcwFontTBCmbFontSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    float fFontSize;
                    // Text that is not a number, such as "abc", or out of range, such as 0 or
                    // 2000, takes the first branch. Nothing is applied to the editor there.
                    if (!float.TryParse(tcwFontTBCmbFontSize.Text, out fFontSize) || fFontSize < 1 || fFontSize > 1638)
                    {
                        if (this._orichTextBoxTCEditor.SelectionFont != null)
                        {
                            // The rejected text is replaced by the selection's current size with
                            // the fraction dropped; for example, 12.5 is shown as 12. If the
                            // selection has no single font, the box keeps what was typed.
                            fFontSize = (int)this._orichTextBoxTCEditor.SelectionFont.Size;

                            if (fFontSize != 13)
                                tcwFontTBCmbFontSize.Text = fFontSize.ToString();
                            else
                                tcwFontTBCmbFontSize.Text = "";

                            tcwFontTBCmbFontSize.Text = fFontSize.ToString();
                            this._orichTextBoxTCEditor.Focus();
                        }
                    }
                    else
                    {
                        // The accepted size is applied and written back in `float.ToString` form;
                        // for example, "012" becomes "12" and "10.50" becomes "10.5".
                        this._orichTextBoxTCEditor.SelectionFontSize = fFontSize;
                        tcwFontTBCmbFontSize.Text = fFontSize.ToString();
                        this._orichTextBoxTCEditor.Focus();
                    }
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "tcwFontTBCmbFontSize_KeyPress", string.Empty, oEx);
            }
        }
        #endregion

        #region tcwFontTBCmbFontSize_DropDownClosed
        private void tcwFontTBCmbFontSize_DropDownClosed(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.Focus();
        }
        #endregion

        #region Fonts_SelectionChangeCommitted
        /// <summary>
        /// Choosing a font from the combo list applies it to the selection and copies its name into
        /// the toolbar's name box, so both controls show the same font.
        /// </summary>
        private void Fonts_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (this._oCmbFonts.SelectedItem != null)
            {
                this._orichTextBoxTCEditor.SelectionFontName = this._oCmbFonts.SelectedItem.ToString();
                tcwFontTBCmbFontName.Text = this._oCmbFonts.SelectedItem.ToString();
            }
        }
        #endregion

        #region FontSize_SelectionChangeCommitted
        private void FontSize_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            float fTempFontSize;

            // The chosen size is only applied if its text parses as a float. An item that does not
            // parse is ignored and neither the editor nor the size box changes.
            if (this._oCmbFontSize.SelectedItem != null &&
                float.TryParse((string)this._oCmbFontSize.SelectedItem.ToString(), out fTempFontSize))
            {
                this._orichTextBoxTCEditor.SelectionFontSize = fTempFontSize;
                tcwFontTBCmbFontSize.Text = this._oCmbFontSize.SelectedItem.ToString();
            }
        }
        #endregion

        #region TCWMainWnd_Shown
        /// <summary>
        /// Runs once the form is first displayed. The order matters: the editor gets focus and its
        /// modified flag is reset before the window is marked initialized and the
        /// selection-dependent state is refreshed.
        /// </summary>
        private void TCWMainWnd_Shown(object sender, System.EventArgs e)
        {
            try
            {
                this.Activate();
                // Turning `TopMost` on and then off brings the window in front of other windows
                // without leaving it always on top.
                this.TopMost = true;
                this.TopMost = false;
                this.Focus();
                this._orichTextBoxTCEditor.Focus();
                // The modified flag is reset so that changes made while the window was being set
                // up are not counted as user edits.
                this._orichTextBoxTCEditor.Modified = false;
                // `_bWindowInitialized` is set before `EditorSelectionChanged` runs, so that call
                // sees the window as ready.
                this._bWindowInitialized = true;
                this.EditorSelectionChanged();
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCMainWnd", "TCWMainWnd_Shown", string.Empty, oEx);
            }
        }
        #endregion

        #region TCWMainWnd_Resize
        private void TCWMainWnd_Resize(object sender, System.EventArgs e)
        {
            // A minimized window is skipped; otherwise the editor scrolls so the caret stays
            // visible after the size change.
            if (this.WindowState != FormWindowState.Minimized)
                this._orichTextBoxTCEditor.ScrollToCaret();
        }
        #endregion

        #region _orichTextBoxTCEditor_MouseClick
        /// <summary>
        /// A click in the editor during playback pauses it and moves the caret to the clicked
        /// character; in any other player state the click is left to the editor alone.
        /// </summary>
        private void _orichTextBoxTCEditor_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (this._oTWDictationOperations == null)
                    return;

                if (_oTWDictationOperations.GetCurrentState() == PlayerState.Running)
                {
                    PausePlayback();

                    // The click point is turned into a character index in the editor text.
                    int nTextPos = this._orichTextBoxTCEditor.GetCharIndexFromPosition(e.Location);

                    // A click that resolves to the last character puts the caret after it. For
                    // example, with 50 characters an index of 49 becomes `SelectionStart` 50,
                    // while index 20 stays 20.
                    if (this._orichTextBoxTCEditor.Text.Length != nTextPos + 1)
                    {
                        this._orichTextBoxTCEditor.SelectionStart = nTextPos;
                    }
                    else
                    {
                        this._orichTextBoxTCEditor.SelectionStart = this._orichTextBoxTCEditor.Text.Length;
                    }

                    // Controls are re-enabled once playback is paused.
                    EnableDisableControls(true);
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCMainWnd", "_orichTextBoxTCEditor_MouseClick", string.Empty, oEx);
            }
        }
        #endregion

        #region TCWMainWnd_ResizeEnd
        private void TCWMainWnd_ResizeEnd(object sender, System.EventArgs e)
        {
            // Stores the size and location after every completed move or resize, whatever the
            // window state.
            this._windowNormalSize = this.Size;
            this._windowNormalLocation = this.Location;
        }
        #endregion

        #region InitPlayKeys
        /// <summary>
        /// Loads the key codes that the hot-key seek timers poll. If the keyboard configuration or
        /// category "1" is missing, it returns early and the previous key values stay in place.
        /// </summary>
        public void InitPlayKeys()
        {
            CfgUsKeyboard cfgKeyboard = DSS.GUIControlLib.UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgKeyboard == null)
                return;

            CfgUsKeyboardCommand oKeyCommand = null;
            ArrayList oCategory = (ArrayList)cfgKeyboard.cntCategory[(Object)"1"];
            if (oCategory == null)
                return;

            int nKeySetCount = 0;
            int nCount = oCategory.Count;
            // Each entry with `uiName` 103 sets `fastForwardKeys`, and each entry with 104 sets
            // `rewindKeys`; both are taken from `uiStorake` cast to `Keys`.
            for (int i = 0; i < nCount; i++)
            {
                oKeyCommand = (CfgUsKeyboardCommand)oCategory[i];
                if (oKeyCommand.uiName == 103)
                {
                    this.fastForwardKeys = (Keys)oKeyCommand.uiStorake;
                    nKeySetCount++;
                }

                if (oKeyCommand.uiName == 104)
                {
                    this.rewindKeys = (Keys)oKeyCommand.uiStorake;
                    nKeySetCount++;
                }

                // The scan ends once `cNUM_OF_DOWN_ON_PLAY_HOT_KEYS` matches have been counted, so
                // later entries in the category are not read.
                if (nKeySetCount >= this.cNUM_OF_DOWN_ON_PLAY_HOT_KEYS)
                {
                    break;
                }
            }
        }
        #endregion

        #region ReviewFromHotKey
        /// <summary>
        /// Review - from hot key tab
        /// </summary>
        private void ReviewFromHotKey()
        {
            // Same review seek as `Review(false)`, followed by starting `REWtimer`, which ends the
            // seek once the rewind key is released.
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                _bTextAreaSelected = false;
                // The selection end is passed first and the start second; for example, start 10
                // and length 3 give `Review(13, 10, false)`.
                this._oTWDictationOperations.Review(
                    this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength,
                    this._orichTextBoxTCEditor.SelectionStart, false);

                // The timer is only started after the review call returns, so a failed seek never
                // leaves a polling timer running.
                this.REWtimer.Start();
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "Review", string.Empty, oEx);
            }
        }
        #endregion

        #region RewindFromHotKey
        /// <summary>
        /// Rewind - from hot key tab
        /// </summary>
        private void RewindFromHotKey()
        {
            // Starts a rewind seek from a hot key and then starts `REWtimer`. The player-state
            // handling matches `FastForward`, but the direction is reversed.
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                _bTextAreaSelected = false;

                // As in `FastForward`, key input processing on the editor content is only disabled
                // when the editor is read-only.
                if (this._orichTextBoxTCEditor.ReadOnly)
                    this._orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                PlayerState oPlayerState = this._oTWDictationOperations.GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("oPlayerState is none");
                }
                else if (oPlayerState == PlayerState.Running)
                {
                    // While playing, playback stops and the rewind starts at the end of the last
                    // word, passed twice; for example, `TextPos` 20 and length 5 give `Rewind(25,
                    // 25)`. With no mapped word it uses (0, 0).
                    this.Stop();
                    if (_oLastAudioTextMap != null)
                    {
                        int nEndPistion = _oLastAudioTextMap.TextPos + _oLastAudioTextMap.SelectionLength;
                        this._oTWDictationOperations.Rewind(nEndPistion, nEndPistion);
                    }
                    else this._oTWDictationOperations.Rewind(0, 0);
                }
                else
                {
                    // When not playing, it rewinds from the selection end back toward its start;
                    // for example, start 10 and length 3 give `Rewind(13, 10)`.
                    this._oTWDictationOperations.Rewind(this._orichTextBoxTCEditor.SelectionStart +
                        this._orichTextBoxTCEditor.SelectionLength, this._orichTextBoxTCEditor.SelectionStart);
                }
                // The timer is reached only if no exception was thrown above, so a player state of
                // None leaves `REWtimer` stopped.
                this.REWtimer.Start();
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "Rewind", string.Empty, oEx);
            }
        }
        #endregion

        #region FastForwardFromHotKey
        /// <summary>
        /// Fast Forward - from hot key tab
        /// </summary>
        private void FastForwardFromHotKey()
        {
            // Hot-key version of `FastForward`. It computes the same positions and then starts
            // `FFTimer` to watch for the key release.
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                _bTextAreaSelected = false;

                if (this._orichTextBoxTCEditor.ReadOnly)
                    this._orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                PlayerState oPlayerState = this._oTWDictationOperations.GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("oPlayerState is none");
                }
                else if (oPlayerState == PlayerState.Running)
                {
                    this.Stop();
                    if (_oLastAudioTextMap != null)
                    {
                        // While playing, the end of the last word plus one is passed as the second
                        // position, as in `FastForward`; for example, 25 gives (25, 26).
                        int nEndPistion = _oLastAudioTextMap.TextPos + _oLastAudioTextMap.SelectionLength;
                        this._oTWDictationOperations.FastForward(nEndPistion, nEndPistion + 1);
                    }
                    else this._oTWDictationOperations.FastForward(0, 0);
                }
                else
                {
                    // When not playing, start 10 and length 3 give `FastForward(10, 14)`.
                    this._oTWDictationOperations.FastForward(this._orichTextBoxTCEditor.SelectionStart,
                        this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength + 1);
                }
                this.FFTimer.Start();
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "FastForward", string.Empty, oEx);
            }
        }
        #endregion

        #region CueFromHotKey
        /// <summary>
        /// Cue - from hot key tab
        /// </summary>
        private void CueFromHotKey()
        {
            // Hot-key cue: the same range as `Cue`, with start 10 and length 3 giving (10, 14),
            // then `FFTimer` watches for the key release.
            try
            {
                if (this._oTWDictationOperations == null)
                    throw new Exception("_oTWDictationOperations is null");

                _bTextAreaSelected = false;
                this._oTWDictationOperations.Cue(this._orichTextBoxTCEditor.SelectionStart,
                    this._orichTextBoxTCEditor.SelectionStart + this._orichTextBoxTCEditor.SelectionLength + 1);
                this.FFTimer.Start();
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "Cue", string.Empty, oEx);
            }
        }
        #endregion

        #region REWtimer_Tick
        /// <summary>
        /// Rewind Timer
        /// </summary>
        private void REWtimer_Tick(object sender, System.EventArgs e)
        {
            // Polls the rewind hot key on each tick. While the key is held it does nothing; the
            // first tick after release ends the seek and stops the timer.
            try
            {
                SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();

                // `rewindKeys` comes from `InitPlayKeys`, so the timer checks whichever key the
                // keyboard configuration assigned.
                if (!VRMNative.NativeMethods.IsKeyPushing(this.rewindKeys))
                {
                    // A plain rewind, or no seek at all, is ended by the player's `StopWithSeek`.
                    // A review is ended through the form's `StopSeek` and also closes comment
                    // mode. Any other seek state is left running, but the timer still stops.
                    if(oSeekState == SeekState.Rewind || oSeekState == SeekState.None)
                    {
                        _oTWDictationOperations.StopWithSeek();
                    }
                    else if (oSeekState == SeekState.Review)
                    {
                        this.StopSeek();

                        if (isInVerbalCommentMode)
                        {
                            OnVerbalCommentEnd();
                        }
                    }
                    // The timer stops on the first tick after release in every seek state, so each
                    // hot-key press produces at most one stop action.
                    this.REWtimer.Stop();
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "REWtimer_Tick", string.Empty, oEx);
            }
        }
        #endregion

        #region FFTimer_Tick
        /// <summary>
        /// Fast Forward Timer 
        /// </summary>
        private void FFTimer_Tick(object sender, System.EventArgs e)
        {
            // Fast-forward counterpart of `REWtimer_Tick`. It polls `fastForwardKeys`, ends a
            // forward seek with `StopWithSeek` or a cue with `StopSeek`, and stops itself once the
            // key is up.
            try
            {
                SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();

                if (!VRMNative.NativeMethods.IsKeyPushing(this.fastForwardKeys))
                {
                    if (oSeekState == SeekState.Forward || oSeekState == SeekState.None)
                    {
                        _oTWDictationOperations.StopWithSeek();
                    }
                    else if (oSeekState == SeekState.Cue)
                    {
                        this.StopSeek();

                        if (isInVerbalCommentMode)
                        {
                            OnVerbalCommentEnd();
                        }
                    }

                    this.FFTimer.Stop();
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "FFTimer_Tick", string.Empty, oEx);
            }
        }
        #endregion

        #region REWMITimer_Tick
        /// <summary>
        /// Polls during a review that may reach the start of the audio. `IsAudioStartPosition` on
        /// the player's audio control decides which branch runs.
        /// </summary>
        private void REWMITimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (_oTWDictationOperations._oTCAudioControl.IsAudioStartPosition)
                {
                    // At the start of the audio, the timer keeps waiting while the rewind key is
                    // still held; it only finishes after release.
                    if (VRMNative.NativeMethods.IsKeyPushing(this.rewindKeys))
                        return;

                    // The timer is stopped first so that a later tick cannot repeat the stop
                    // sequence while the 10 ms sleep blocks this thread.
                    this.REWMITimer.Stop();

                    System.Threading.Thread.Sleep(10);

                    this.StopSeek();
                    if (this.isInVerbalCommentMode)
                    {
                        OnVerbalCommentEnd();
                    }
                    // The start-position flag is cleared last, after the seek and comment mode
                    // have ended, so the next review begins from a cleared flag.
                    _oTWDictationOperations._oTCAudioControl.IsAudioStartPosition = false;
                }
                else
                {
                    // Away from the start, the timer only finishes once the seek state is no
                    // longer Review. It then clears the flag without calling `StopSeek`.
                    if (this._oTWDictationOperations.GetCurrentSeekState() != SeekState.Review)
                    {
                        this.REWMITimer.Stop();

                        System.Threading.Thread.Sleep(10);
                        _oTWDictationOperations._oTCAudioControl.IsAudioStartPosition = false;
                    }
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "REWMITimer_Tick", string.Empty, oEx);
            }
        }
        #endregion

        #region FFMITimer_Tick
        private void FFMITimer_Tick(object sender, System.EventArgs e)
        {
        }
        #endregion
        #endregion

        #region 텍스트 복사

        #region tcwFileTBBtnCopyToClipboard_Click
        private void tcwFileTBBtnCopyToClipboard_Click(object sender, System.EventArgs e)
        {
            CopyTextToClipboard();
        }
        #endregion

        #region tcwFileMICopyToClipboard_Click
        private void tcwFileMICopyToClipboard_Click(object sender, System.EventArgs e)
        {
            CopyTextToClipboard();
        }
        #endregion

        #region CopyTextToClipboard
        /// <summary>
        /// Copy text to clipboard
        /// </summary>
        private void CopyTextToClipboard()
        {
            // Puts the editor content on the clipboard in two formats. An empty editor returns at
            // once and leaves the existing clipboard contents unchanged.
            try
            {
                string oResultText = this._orichTextBoxTCEditor.Text;

                if (oResultText == "")
                    return;

                // Bare line feeds become the platform newline in the plain-text copy only; the RTF
                // copy is taken unchanged from the editor.
                oResultText = oResultText.Replace("\n", Environment.NewLine);

                DataObject iDataObject = new DataObject();
                // Both RTF and Unicode text go into one data object, so the program receiving the
                // paste can pick formatted or plain text.
                iDataObject.SetText(this._orichTextBoxTCEditor.Rtf, TextDataFormat.Rtf);
                iDataObject.SetText(oResultText, TextDataFormat.UnicodeText);

                Clipboard.Clear();
                // Passing true asks Windows Forms to keep the data on the clipboard after the
                // application exits.
                Clipboard.SetDataObject(iDataObject, true);
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "CopyTextToClipboard", string.Empty, oEx);
            }
        }
        #endregion
        #endregion

        #region 기타처리

        #region GetRecordingTimeString
        /// <summary>
        /// Turns milliseconds into an "HH:MM:SS" string. Zero or negative input gives an empty
        /// string.
        /// </summary>
        private string GetRecordingTimeString(int recordingTime)
        {
            string Time = string.Empty;
            try
            {
                if (recordingTime > 0)
                {
                    int nHour = 0;
                    int nMunite = 0;
                    int nSecond = 0;

                    // Integer division drops the sub-second part. For example, 3725400 ms becomes
                    // 3725 s, which gives 1 hour, a remainder of 125, 2 minutes and 5 seconds,
                    // formatted as "01:02:05".
                    recordingTime /= 1000;

                    nHour = recordingTime / 3600;
                    int nTemp = recordingTime % 3600;

                    nMunite = nTemp / 60;

                    nSecond = nTemp % 60;

                    // The "00" format pads to at least two digits, so 100 or more hours still
                    // prints in full, for example "123:00:00".
                    Time = String.Format("{0:00}:{1:00}:{2:00}", nHour, nMunite, nSecond);
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "GetRecordingTimeString", string.Empty, oEx);
            }

            return Time;
        }
        #endregion

        #region ReplaceTag
        /// <summary>
        /// Replaces every occurrence of `sTag` in the editor with `sValue`. An empty or null value
        /// only deletes the tags when `bDeleteTag` is true; otherwise the method returns without
        /// searching.
        /// </summary>
        private void ReplaceTag(string sTag, string sValue, bool bDeleteTag = false)
        {
            try
            {
                string sReplaceValue = string.Empty;

                if (string.IsNullOrEmpty(sValue))
                {
                    if (!bDeleteTag)
                        return;
                }
                else
                {
                    sReplaceValue = sValue;
                }

                // The loop relies on `Find` leaving the found match selected. Each pass overwrites
                // that selection and collapses it, and the loop runs until `Find` returns a
                // negative index.
                while (_orichTextBoxTCEditor.Find(sTag) >= 0)
                {
                    // `UpdateTextChange` is called with the replacement before the selected text
                    // is overwritten.
                    this._orichTextBoxTCEditor.UpdateTextChange(sReplaceValue);
                    this._orichTextBoxTCEditor.SelectedText = sReplaceValue;
                    this._orichTextBoxTCEditor.SelectionLength = 0;
                }
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCMainWnd", "ReplaceTag", string.Empty, oEx);
            }
        }
        #endregion

        #region FormatDateTime
        /// <summary>
        /// Formats a date and time with the current culture. Any value on the minimum date returns
        /// an empty string, whatever its time part.
        /// </summary>
        private string FormatDateTime(DateTime dtDate)
        {
            string sDateTime = string.Empty;
            try
            {
                DateTime dtValue = dtDate;
                if (dtValue.Date == DateTime.MinValue.Date)
                {
                    return sDateTime;
                }

                System.Globalization.DateTimeFormatInfo inf = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                // The pattern joins the culture's short date pattern and long time pattern with a
                // space, so the output follows the user's regional settings.
                sDateTime = dtValue.ToString(inf.ShortDatePattern + " " + inf.LongTimePattern);
            }
            catch (Exception oEx)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "FormatDateTime", string.Empty, oEx);
            }

            return sDateTime;
        }
        #endregion
        #endregion
    }
    #endregion
}
