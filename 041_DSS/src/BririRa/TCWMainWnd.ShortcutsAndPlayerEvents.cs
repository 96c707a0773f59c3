/*
 * Maps packed key codes to menu shortcuts and drives the transcription editor from the dictation
 * player. Menu, toolbar and device commands work out a text range from the editor caret and
 * selection and hand it to _oTWDictationOperations. Player callbacks come back through PlayerMode,
 * which sets the play/stop icon, the rewind and fast-forward check marks, control enabling and the
 * status text. The fields _oLastAudioTextMap, _bTextAreaSelected and isInVerbalCommentMode are
 * shared across these paths: play starts clear the last mapped word, position-stop and rewind read
 * it to place the caret, and pause, stop, end and stream-end callbacks close verbal comment mode.
 * Most methods that reach the player throw when _oTWDictationOperations is null, and catch and log
 * that exception themselves through VRLog rather than passing it on.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using DSS.GUIResourceLib;
using DSS.GUIControlLib;
using VRMCommon;

namespace BririRa
{
    /// <summary>
    /// Summary description for TCWMainWnd.
    /// </summary>
    public partial class TCWMainWnd : System.Windows.Forms.Form
    {
        #region Shortcut setting
        /// <summary>
        /// Gets the shift key and shortcutkey from the uint value and passes to the setting method.
        /// </summary>
        /// <param name="code">Unit value from the vfw</param>
        private KeyAndString ConvertKeyData(uint code)
        {
            // Created before the try, so if any step throws, this object is still returned but
            // KeyName and KeysList are left unset by this method.
            KeyAndString keyAndString = new KeyAndString();
            try
            {
               
                // The two lists are filled in step and in a fixed order: Ctrl, Shift, Alt, then
                // the main key. The display name therefore always lists modifiers in that order,
                // whatever order the bits were combined in.
                System.Collections.Generic.List<Keys> keysList = new System.Collections.Generic.List<Keys>();
                System.Collections.Generic.List<string> keysConvertedString = new System.Collections.Generic.List<string>();

                string strToAppend = "+";
                // The tested bits match the WinForms Keys.Control, Keys.Shift and Keys.Alt
                // modifier flags. Each flag found is subtracted so only the key part remains for
                // KeyEventArgs below. Example: 0x30053 has Ctrl and Shift set, leaves 0x53
                // (Keys.S) and yields the name "Ctrl+Shift+S".
                if ((code & 0x20000) == 0x20000)
                {
                    keysList.Add(Keys.Control);
                    keysConvertedString.Add("Ctrl");
                    code -= 0x20000;
                }
                if ((code & 0x10000) == 0x10000)
                {
                    keysList.Add(Keys.Shift);
                    keysConvertedString.Add("Shift");
                    code -= 0x10000;
                }
                if ((code & 0x40000) == 0x40000)
                {
                    keysList.Add(Keys.Alt);
                    keysConvertedString.Add("Alt");
                    code -= 0x40000;
                }
                // KeyEventArgs.KeyCode masks off modifier bits. A code that holds only modifier
                // flags leaves Keys.None and adds no main key, so 0x20000 alone gives just "Ctrl".
                KeyEventArgs key = new KeyEventArgs((Keys)code);
                if (key.KeyCode != Keys.None)
                {
                    keysList.Add(key.KeyCode);
                    keysConvertedString.Add(key.KeyCode.ToString());
                }
                //join all the strings to form the display name
                string[] keys = keysConvertedString.ToArray();
                // Joins the parts with "+". With no flags and a zero key code, both lists are
                // empty and the name has no parts.
                string fullString = string.Join(strToAppend, keys);
                keyAndString.KeyName = fullString;
                keyAndString.KeysList = keysList;
                
            }
            catch (Exception exp)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ConvertKeyData", string.Empty, exp);
            }
            return keyAndString;
        }

        /// <summary>
        /// Converts the values to Keys and declares the shortcutkeys for all the windows
        /// </summary>
        /// <param name="item">item</param>
        /// <param name="keysList">Keys</param>
        /// <param name="keyName">keyName</param>
        private void ShortCutSet(object item, System.Collections.Generic.List<Keys> keysList, string keyName)
        {
            try
            {
                // Only a ToolStripMenuItem can carry the shortcut; any other item makes menuItem
                // null, and the resulting exception is caught and logged below.
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                int keyInt = 0;
                // OR-ing the collected flags rebuilds a single Keys value. An empty list leaves
                // zero, which is Keys.None.
                for (int i = 0; i < keysList.Count; i++)
                {
                    keyInt = keyInt | (int)keysList[i];
                }
                // The ShortcutKeys setter throws InvalidEnumArgumentException for combinations it
                // does not accept as shortcuts. That exception is caught and logged below, and
                // because the display string is set afterwards it also stays unchanged.
                menuItem.ShortcutKeys = (Keys)keyInt;
                menuItem.ShortcutKeyDisplayString = keyName;
                
            }
            catch (InvalidEnumArgumentException e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ShortCutSet", string.Empty, e);
            }
            catch (Exception exp)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ShortCutSet", string.Empty, exp);
            }
        }

        #endregion

        #region voiceInfoButton events
        private void tcwVoiceInfoTBBtnInformationWindow_Click(object sender, EventArgs e)
        {
            // Clicking the toolbar button always opens the window in the non-foot-switch mode.
            ShowInformationWindow();
        }

        private void ShowInformationWindow(bool blnIsFootSwitchCmd = false)
        {
            try
            {
                System.Drawing.Point location;
                location = new System.Drawing.Point();
                // Screen X is the form's left edge plus the toolbar's left offset plus the
                // button's offset inside the toolbar, nudged two pixels to the right.
                location.X = this.Location.X + tcwVoiceInfoTBBtnInformationWindow.Bounds.X + tcwVoiceInfoToolbar.Bounds.Left + 2;
                // Screen Y adds the form top, the non-client height (form height minus client
                // height, which covers the title bar and borders), the menu strip, the toolbar's
                // top and the button's own height, so the point lies at the button's lower edge.
                location.Y = this.Location.Y + tcwVoiceInfoToolbar.Bounds.Top + tcwMenuStripMainWnd.Height
                    + (this.Height - this.ClientRectangle.Height) + tcwVoiceInfoTBBtnInformationWindow.Height;
                // The form itself is passed along with the computed point and the flag saying
                // whether a foot switch made the request.
                oVoiceInformationOperations.ShowInformationwindow(location, this, blnIsFootSwitchCmd);
            }
            catch (Exception e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ShowInformationWindow", string.Empty, e);

            }
        }
        #endregion
        #region TWPlayerOperation Events

        

        /// <summary>
        /// Each player callback turns the player's event into a _PlayerMode value and lets
        /// PlayerMode update the toolbar, menu and status bar.
        /// </summary>
        private void OnPlaying()
        {
            PlayerMode(_PlayerMode.Play);
        }

        private void OnPaused()
        {
            PlayerMode(_PlayerMode.Pause);
            // Pausing ends an active verbal comment, as stop, end and stream-end do below. Play,
            // forward, rewind, cue, review and home leave it active.
            if (isInVerbalCommentMode == true)
            {
                OnVerbalCommentEnd();
            }
        }

        private void OnForwarded()
        {
            PlayerMode(_PlayerMode.Forward);
        }

        private void OnRewinded()
        {
            PlayerMode(_PlayerMode.Rewind);
        }

        private void OnCued()
        {
            PlayerMode(_PlayerMode.Cue);
        }

        private void OnReviewed()
        {
            PlayerMode(_PlayerMode.Review);
        }

        private void OnStopped(AudioTextMap oCurrentWord)
        {
            // The word passed with the event is not used here; only the mode changes and verbal
            // comment handling apply.
            PlayerMode(_PlayerMode.Stop);
            if (isInVerbalCommentMode == true)
            {
                OnVerbalCommentEnd();
            }
        }

        private void OnHomed()
        {
            PlayerMode(_PlayerMode.Home);
        }

        private void OnEnded(AudioTextMap oCurrentWord)
        {
            // The selection is cleared first, so moving SelectionStart to the end of the text
            // cannot carry a selection length along with it.
            _orichTextBoxTCEditor.SelectionLength = 0;
            //focus on last character of editor
            _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Text.Length;
            _orichTextBoxTCEditor.SelectionLength = 0;

            // End is handled by PlayerMode exactly like Stop.
            PlayerMode(_PlayerMode.End);
            if (isInVerbalCommentMode == true)
            {
                OnVerbalCommentEnd();
            }
        }

        private void OnVolumeChanged(object sender, DSS.GUIControlLib.ValueChangedEventArgs e)
        {
            // Any volume change re-enables both the down and up menu items. The value is truncated
            // to int before it reaches the player.
            tcwDictationMIVolDown.Enabled = true;
            tcwDictationMIVolUp.Enabled = true;
            int nVolume = (int)e.Value;
            _oTWDictationOperations.SetVolume(nVolume);
        }

        private void OnSpeedChanged(object sender, DSS.GUIControlLib.ValueChangedEventArgs e)
        {
            // Speed changes are ignored until the dictation operations object exists.
            if (_oTWDictationOperations == null)
                return;

            tcwDictationMISpeedDown.Enabled = true;
            tcwDictationMISpeedUp.Enabled = true;
            int nSpeed = (int)e.Value;
            _oTWDictationOperations.SetSpeed(nSpeed);
        }

        private void OnToneChanged(object sender, DSS.GUIControlLib.ValueChangedEventArgs e)
        {
            // Works like the volume handler: both tone items are re-enabled and the truncated
            // value is passed to the player.
            tcwDictationMIToneDown.Enabled = true;
            tcwDictationMIToneUp.Enabled = true;
            int nTone = (int)e.Value;
            _oTWDictationOperations.SetTone(nTone);
        }

        private void OnVolumeMaximumReached()
        {
        }

        private void OnVolumeMinimumReached()
        {
        }

        private void OnSpeedMaximumReached()
        {
        }

        private void OnSpeedMinimumReached()
        {
        }

        private void OnToneMaximumReached()
        {
        }

        private void OnToneMinimumReached()
        {
        }

        private void OnStreamEnd(object sender, AudioEventArgs e)
        {
            // A real end of stream clears the selection and reports Stop. Any other stream event
            // is reported as Pause.
            if (e.IsStreamEnd == true)
            {
                _orichTextBoxTCEditor.SelectionLength = 0;
                PlayerMode(_PlayerMode.Stop);
            }
            else
                PlayerMode(_PlayerMode.Pause);

            if (isInVerbalCommentMode == true)
            {
                OnVerbalCommentEnd();
            }
        }
        #endregion
        #region _oTWDictationOperations Events

        private void _oTWDictationOperations_OnUpdatePositionStop(PlayerState oState)
        {
            try
            {
                // After a backward state the caret goes to the start of the last spoken word;
                // after any other state it goes just past that word. Example: TextPos 10 and
                // SelectionLength 5 give caret 10 after review or rewind, and 15 otherwise.
                if (oState == PlayerState.Review || oState == PlayerState.Rewind)
                {
                    if (_oLastAudioTextMap != null)
                    {
                        _orichTextBoxTCEditor.SelectionStart = _oLastAudioTextMap.TextPos;
                        _orichTextBoxTCEditor.SelectionLength = 0;
                    }
                }
                else
                {
                    if (_oLastAudioTextMap != null)
                    {
                        // With no last mapped word, the caret is left where it is in either
                        // branch.
                        _orichTextBoxTCEditor.SelectionStart = _oLastAudioTextMap.TextPos + _oLastAudioTextMap.SelectionLength;
                        _orichTextBoxTCEditor.SelectionLength = 0;
                    }
                }

                // Once the player stops, the editor no longer counts as holding a selection for
                // playback.
                _bTextAreaSelected = false;

                // A read-only editor keeps key input processing turned off after the player stops.
                if (_orichTextBoxTCEditor.ReadOnly == true)
                {
                    _orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                }



            }
            catch (Exception oException)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "_oTWDictationOperations_OnUpdatePositionStop", string.Empty, oException);
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Play the dictation either forwards from begining or forwards from cursor.
        /// </summary>
        private void PlayStop()
        {
            try
            {
                bool bAudioPlaying = false;
                // This throw is caught at the end of the method, so a missing player only produces
                // a log entry.
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                // Any active cue or review is stopped before the play/stop request goes to the
                // player.
                if (_oTWDictationOperations.IsSeeking() == true)
                {
                    SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();
                    StopSeek();
                }
                // Playback starts at the caret, unless only whitespace comes before it, in which
                // case it starts at 0. Example: with text "  Hello", caret 2 gives offset 0 and
                // caret 4 gives offset 4.
                int nOffset = _orichTextBoxTCEditor.SelectionStart;
                string Result = _orichTextBoxTCEditor.Text.Substring(0, nOffset);

                if (Result.Trim() == "")
                {
                    nOffset = 0;
                }

                // Selection tracking and the last mapped word are reset only when the player was
                // not running. Clearing _oLastAudioTextMap stops position-stop and rewind from
                // reusing a word from an earlier run.
                if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
                {
                    _bTextAreaSelected = _orichTextBoxTCEditor.SelectionLength == 0 ? false : true;
                    _oLastAudioTextMap = null;

                    if (_orichTextBoxTCEditor.ReadOnly == true)
                    {
                        _orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                    }
                }
                else
                {
                    // Remembers that audio was running before the call, so the caret can be
                    // resynced afterwards.
                    bAudioPlaying = true;
                }

                // The range ends at offset plus selection length. Example: caret 4 with a
                // 3-character selection sends 4 and 7; with no selection both values are 4.
                _oTWDictationOperations.PlayStop(nOffset, nOffset + _orichTextBoxTCEditor.SelectionLength);

                // When audio was running before the call, the caret moves to the text position the
                // player maps from its current audio position.
                if (bAudioPlaying == true)
                {
                    int result = _oTWDictationOperations.GetCurrentTextPosition((int)(_oTWDictationOperations.CurrentPosition));
                    _orichTextBoxTCEditor.Select(result, 0);
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "PlayStop", string.Empty, e);
            }
        }
        /// <summary>
        /// Pausing TC playback
        /// </summary>
        private bool PausePlayback()
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                // Returns the player's own result. Any exception, including the null check above,
                // makes the method return false.
                return _oTWDictationOperations.PausePlayback();


            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "PlayStop", string.Empty, e);
            }
            return false;
        }

        /// <summary>
        /// Called by RBA.
        /// Play the dictation either forwards from begining or forwards from cursor.
        /// </summary>
        private void DevicePlayStop()
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                // Uses the same seek stop and whitespace-prefix offset rule as PlayStop.
                if (_oTWDictationOperations.IsSeeking() == true)
                {
                    SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();

                    StopSeek();
                }

                int nOffset = _orichTextBoxTCEditor.SelectionStart;
                String sResult = _orichTextBoxTCEditor.Text.Substring(0, nOffset);
                if (sResult.Trim() == "")
                {
                    nOffset = 0;
                }
                if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
                {
                    // As in PlayStop, selection tracking, read-only key handling and the last
                    // mapped word are reset only when the player is not running.
                    _bTextAreaSelected = _orichTextBoxTCEditor.SelectionLength == 0 ? false : true;

                    if (_orichTextBoxTCEditor.ReadOnly == true)
                    {
                        _orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                    }

                    _oLastAudioTextMap = null;

                }


                // The range is not sent to the player here. It is wrapped in a TWPlayStop and
                // stored in hotkey, whether or not audio is running, and no caret resync follows.
                hotkey = new TWPlayStop(nOffset, nOffset + _orichTextBoxTCEditor.SelectionLength);

                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                if (_oTWDictationOperations.IsSeeking() == true)
                {
                    SeekState oSeekState = _oTWDictationOperations.GetCurrentSeekState();

                    StopSeek();
                }

            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "DevicePlayStop", string.Empty, e);
            }
        }

        /// <summary>
        /// Called by RBA.
        /// Play dictation from the cursor. 
        /// </summary>
        private void DevicePlay()
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                // A device play request while audio is running does nothing.
                if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
                {
                    if (_oTWDictationOperations.IsSeeking() == true)
                    {
                        StopSeek();
                    }

                    // Unlike PlayStop, the raw caret position is used, with no reset to 0 when
                    // only whitespace comes before it.
                    int nOffset = _orichTextBoxTCEditor.SelectionStart;

                    _bTextAreaSelected = _orichTextBoxTCEditor.SelectionLength == 0 ? false : true;

                    if (_orichTextBoxTCEditor.ReadOnly == true)
                    {
                        _orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                    }

                    _oLastAudioTextMap = null;

                    // The range from the caret to the selection end is stored in hotkey as a
                    // TWPlay rather than sent to the player directly.
                    hotkey = new TWPlay(nOffset, nOffset + _orichTextBoxTCEditor.SelectionLength);
                }


            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "DevicePlay", string.Empty, e);
            }
        }

        /// <summary>
        /// Toggles between play/Stop
        /// </summary>
        private void PlayStopToggle()
        {
            try
            {

                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                // If a seek is active, toggling ends it, leaves verbal comment mode, restores the
                // editor panel's white background and stops, without starting playback.
                if (_oTWDictationOperations.IsSeeking() == true)
                {
                    StopSeek();
                    // Wait for review to move to start position
                    System.Threading.Thread.Sleep(10);
                    isInVerbalCommentMode = false;
                    tcwPanelEditor.BackColor = Color.White;
                    Stop();
                    return;
                }

                // A None state is thrown as an error and only logged. Every other state that is
                // not Running takes the play branch, and Running takes the stop branch.
                PlayerState State = _oTWDictationOperations.GetCurrentState();

                if (State == PlayerState.None)
                {
                    throw new Exception("PlayerState is none");
                }
                // Play
                if (State == PlayerState.Paused || State == PlayerState.None || State != PlayerState.Running)
                {
                    // The offset follows the same whitespace-prefix rule as PlayStop.
                    int nOffset = _orichTextBoxTCEditor.SelectionStart;
                    String sResult = _orichTextBoxTCEditor.Text.Substring(0, nOffset);
                    if (sResult.Trim() == "")
                    {
                        nOffset = 0;
                    }

                    bool bAudioPlaying = false;

                    if (State != PlayerState.Running)
                    {
                        // Selection tracking and the last mapped word are reset before play, as in
                        // PlayStop.
                        _bTextAreaSelected = _orichTextBoxTCEditor.SelectionLength == 0 ? false : true;
                        _oLastAudioTextMap = null;

                        if (_orichTextBoxTCEditor.ReadOnly == true)
                        {
                            _orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                        }
                    }
                    else
                    {
                        bAudioPlaying = true;
                    }

                    // Sends the same caret-based range that PlayStop sends.
                    _oTWDictationOperations.PlayStop(nOffset, nOffset + _orichTextBoxTCEditor.SelectionLength);

                    if (bAudioPlaying == true)
                    {
                        int result = _oTWDictationOperations.GetCurrentTextPosition((int)(_oTWDictationOperations.CurrentPosition));
                        _orichTextBoxTCEditor.Select(result, 0);
                    }
                }
                else // Stop
                {
                    // Stopping from this toggle also leaves verbal comment mode and resets the
                    // editor panel to white.
                    isInVerbalCommentMode = false;
                    tcwPanelEditor.BackColor = Color.White;
                    Stop();
                }


            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "PlayStop", string.Empty, e);
            }
        }
        /// <summary>
        /// Sets the playing mode and their corresponding labels in the footer
        /// </summary>
        /// <param name="oState">Play mode</param>
        private void PlayerMode(_PlayerMode oState)
        {
            try
            {
                // Each mode sets some of the play/stop icon, control enabling, the seek check
                // marks and the status text. The toolbar icon uses the 22 or 32 variant according
                // to iconSize, while the menu item always uses the 22 variant.
                switch (oState)
                {
                    case _PlayerMode.Play:
                        // Play disables other controls, turns the play/stop button into a stop
                        // icon and clears both seek check marks.
                        EnableDisableControls(false);
                        if (iconSize == CommonMethods.IconSize.Small)
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_STOP_22");
                        }
                        else
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_STOP_32");
                        }
                        tcwDictationMIPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_STOP_22");
                        if (isInVerbalCommentMode == true)
                        {
                            // In verbal comment mode the state label is inserted into the
                            // glossary's verbal comment template instead of being shown alone.
                            tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1536));
                        }
                        else
                        {
                            tcwStatusLabelMessage.Text = Glossary.GetString(1536);//"Playing"                    
                        }
                        tcwDictationTBBtnRewind.Checked = false;
                        tcwDictationTBBtnFastForward.Checked = false;
                        break;

                    case _PlayerMode.Stop:
                    case _PlayerMode.End:
                        // Stop and End both restore the play icon, re-enable controls, clear both
                        // seek check marks and show the ready text.
                        EnableDisableControls(true);

                        if (iconSize == CommonMethods.IconSize.Small)
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_22");
                        }
                        else
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_32");
                        }
                        tcwDictationMIPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_22");
                        tcwDictationTBBtnRewind.Checked = false;
                        tcwDictationTBBtnFastForward.Checked = false;
                        tcwStatusLabelMessage.Text = Glossary.GetString(1140);// "Ready"

                        break;

                    case _PlayerMode.Home:
                    case _PlayerMode.Cue:
                    case _PlayerMode.Review:
                        // Home, Cue and Review all enable play/stop. Home only clears the check
                        // marks, while Review and Cue also set the label, disable other controls
                        // and check rewind or fast-forward.
                        tcwDictationMIPlayStop.Enabled = true;
                        tcwDictationTBBtnPlayStop.Enabled = true;
                        if (oState == _PlayerMode.Review)
                        {
                            if (isInVerbalCommentMode == true)
                            {
                                // When _nSupportPlayBckDrngCueRev equals 1 the backward label is
                                // used; any other value gives the review label. The cue branch
                                // below makes the same forward or cue choice.
                                if (_nSupportPlayBckDrngCueRev == 1)
                                {
                                    //"Verbal comment : Backward"
                                    tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1535));
                                }
                                else
                                {
                                    //"Verbal comment : Review"
                                    tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1533));
                                }
                            }
                            else
                            {
                                if (_nSupportPlayBckDrngCueRev == 1)
                                {
                                    tcwStatusLabelMessage.Text = Glossary.GetString(1535);// "Backward" 
                                }
                                else
                                {
                                    tcwStatusLabelMessage.Text = Glossary.GetString(1533);// "Review" 
                                }
                            }

                            // Review checks rewind and clears fast-forward so only one seek button
                            // shows as active.
                            tcwDictationTBBtnRewind.Checked = true;
                            tcwDictationTBBtnFastForward.Checked = false;
                            EnableDisableControls(false);
                        }
                        else if (oState == _PlayerMode.Cue)
                        {
                            if (isInVerbalCommentMode == true)
                            {
                                if (_nSupportPlayBckDrngCueRev == 1)
                                {
                                    //"Verbal comment : Forward"
                                    tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1201));
                                }
                                else
                                {
                                    //"Verbal comment : Cue"
                                    tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1534));
                                }
                            }
                            else
                            {
                                if (_nSupportPlayBckDrngCueRev == 1)
                                {
                                    tcwStatusLabelMessage.Text = Glossary.GetString(1201);// "Forward" 
                                }
                                else
                                {
                                    tcwStatusLabelMessage.Text = Glossary.GetString(1534);// "Cue" 
                                }
                            }
                            // Cue checks fast-forward and clears rewind.
                            EnableDisableControls(false);
                            tcwDictationTBBtnRewind.Checked = false;
                            tcwDictationTBBtnFastForward.Checked = true;
                        }
                        else
                        {
                            tcwDictationTBBtnRewind.Checked = false;
                            tcwDictationTBBtnFastForward.Checked = false;
                        }
                        break;

                    case _PlayerMode.Load:
                    case _PlayerMode.Pause:
                    case _PlayerMode.Rewind:
                        // Load, Pause and Rewind share the play icon and an enabled play/stop.
                        // Load stops there, while the two checks below add the extra work for
                        // Pause and Rewind.
                        if (iconSize == CommonMethods.IconSize.Small)
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_22");
                        }
                        else
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_32");
                        }
                        tcwDictationMIPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_22");
                        tcwDictationMIPlayStop.Enabled = true;
                        tcwDictationTBBtnPlayStop.Enabled = true;
                        if (oState == _PlayerMode.Pause)
                        {
                            // Pause shows the ready text, re-enables controls and clears both seek
                            // check marks.
                            tcwStatusLabelMessage.Text = Glossary.GetString(1140);// "Ready"
                            EnableDisableControls(true);
                            tcwDictationTBBtnRewind.Checked = false;
                            tcwDictationTBBtnFastForward.Checked = false;
                        }
                        if (oState == _PlayerMode.Rewind)
                        {
                            // Rewind always uses the review label, with no check of
                            // _nSupportPlayBckDrngCueRev.
                            if (isInVerbalCommentMode == true)
                            {
                                //"Verbal comment : Review"
                                tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1533));
                            }
                            else
                            {
                                tcwStatusLabelMessage.Text = Glossary.GetString(1533);// "Review" 
                            }
                            // Rewind disables other controls and checks the rewind button.
                            EnableDisableControls(false);
                            tcwDictationTBBtnRewind.Checked = true;
                            tcwDictationTBBtnFastForward.Checked = false;
                        }
                        break;

                    case _PlayerMode.Forward:
                        // Forward keeps the play icon, shows the cue label, disables other
                        // controls and checks fast-forward.
                        if (iconSize == CommonMethods.IconSize.Small)
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_22");
                        }
                        else
                        {
                            tcwDictationTBBtnPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_32");
                        }
                        tcwDictationMIPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_22");
                        if (isInVerbalCommentMode == true)
                        {
                            //"Verbal comment : Cue"
                            tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1534));
                        }
                        else
                        {
                            tcwStatusLabelMessage.Text = Glossary.GetString(1534);// "Cue" 
                        }
                        EnableDisableControls(false);
                        tcwDictationTBBtnRewind.Checked = false;
                        tcwDictationTBBtnFastForward.Checked = true;
                        break;
                }

            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "DevicePlay", string.Empty, e);
            }
        }
        /// <summary>
        /// Sets the cursor to the starting position of the line or starting of TC
        /// </summary>
        /// <param name="IsFTSW">Is Foot switch enabled?</param>
        private void Home(bool IsFTSW = false)
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                _bTextAreaSelected = false;
                // By default the target is the first character of the caret's line. A foot-switch
                // request goes to the very start of the text instead.
                int nPosition = _orichTextBoxTCEditor.GetFirstCharIndexOfCurrentLine();

                if (IsFTSW == true)
                {
                    nPosition = 0;
                }

                // The player is sent home before the caret moves. The last mapped word is cleared
                // so later position updates do not place the caret after an old word.
                _oTWDictationOperations.Home();

                _oLastAudioTextMap = null;

                _orichTextBoxTCEditor.SelectionStart = nPosition;
                // IsTCWClicked is set after each caret move in Home, End, JumpToEnd and
                // JumpToStart.
                _oTWDictationOperations.IsTCWClicked = true;

                

            }
            catch (Exception e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "Home", string.Empty, e);
            }
        }

        /// <summary>       
        /// Stops the audio file from playing
        /// </summary>
        private void Stop()
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    // The throw is caught below, so Stop only logs when there is no player.
                    throw new Exception("_oAudioPlayer variable is null");
                }

                _oTWDictationOperations.Stop();



            }
            catch (Exception e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "Stop", string.Empty, e);
            }
        }

        /// <summary>
        /// Sets the cursor to the near by end of line or end of TC
        /// </summary>
        /// <param name="IsFTSW">Is Foot switch enabled?</param>
        private void End(bool IsFTSW = false)
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }


                if (IsFTSW == false)
                {
                    int count = 0;
                    int start = 0;

                    foreach (string line in _orichTextBoxTCEditor.Lines)
                    {
                         // A caret exactly at a line's end stays on that line.
                         if(_orichTextBoxTCEditor.SelectionStart > line.Length+ start)
                            {
                                    count++;
                                    start = start+ line.Length +1;
                            }      
                        else if(_orichTextBoxTCEditor.SelectionStart <= line.Length +  start)
                            {
                                break;
                            }
                    }

                    // If the caret lies past every line, or the text has no lines at all, the
                    // caret goes to the end of the text.
                    if (_orichTextBoxTCEditor.Lines.Count() <= count)
                        _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Text.Length;
                    else
                        _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Lines[count].Length + start;
                }
                else
                {
                    // A foot-switch End always goes to the end of the text.
                    _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Text.Length;
                }

                // The selection is collapsed in both branches, so End never leaves text selected.
                _orichTextBoxTCEditor.SelectionLength = 0;

                _oTWDictationOperations.IsTCWClicked = true;

            }
            catch (Exception e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "End", string.Empty, e);
            }
        }

        /// <summary>
        /// Jump to end of text in TWC
        /// </summary>
        public void JumpToEnd()
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                System.Threading.Thread.Sleep(_nMaxTone);

                // The caret goes to the end with no selection, and the editor takes focus so
                // typing continues there.
                _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Text.Length;
                _orichTextBoxTCEditor.SelectionLength = 0;
                _orichTextBoxTCEditor.Focus();


                _oTWDictationOperations.IsTCWClicked = true;

            }
            catch (Exception e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "JumpToEnd", string.Empty, e);
            }
        }

        /// <summary>
        /// Jump to start of text in TWC
        /// </summary>
        public void JumpToStart()
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }

                // Unlike JumpToEnd, this also clears the selected-text flag before moving to the
                // start.
                _bTextAreaSelected = false;

                // Thread.Sleep(0) only gives up the rest of the current time slice; it adds no
                // fixed delay.
                System.Threading.Thread.Sleep(0);

                _orichTextBoxTCEditor.SelectionStart = 0;
                _orichTextBoxTCEditor.SelectionLength = 0;
                _orichTextBoxTCEditor.Focus();


                _oTWDictationOperations.IsTCWClicked = true;



            }
            catch (Exception e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "JumpToStart", string.Empty, e);
            }
        }

        /// <summary>
        /// Stops the audio file from playing
        /// </summary>
        public void StopSeek()
        {
            try
            {
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations is null");
                }


                // The player's seek is stopped first. If a verbal comment is in progress, the
                // caret then follows the audio position the player reports.
                _oTWDictationOperations.StopSeek();


                if (_oTWDictationOperations.IsInVerbalComment() == true)
                {
                    int result = _oTWDictationOperations.GetCurrentTextPosition((int)(_oTWDictationOperations.CurrentPosition));
                    _orichTextBoxTCEditor.Select(result, 0);
                }
            }
            catch (Exception e)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "StopSeek", string.Empty, e);
            }

        }

        #endregion

        #region Context Menu Handlers

        private void tcwDictationMIPlayStop_Click(object sender, EventArgs e)
        {
            PlayStop();
        }

        private void tcwDictationMIHome_Click(object sender, EventArgs e)
        {
            JumpToStart();
        }

        private void tcwDictationMIRewind_Click(object sender, EventArgs e)
        {
            try
            {
                // When playback during cue and review is supported and audio is running, this item
                // toggles review: it starts Review(true) and REWMITimer if review is not active,
                // or stops the seek and ends any verbal comment if it is.
                if (_nSupportPlayBckDrngCueRev == 1)
                {
                    if (_oTWDictationOperations == null)
                        return;

                    if (_oTWDictationOperations.GetCurrentState() == PlayerState.Running)
                    {
                        if (_oTWDictationOperations.GetCurrentSeekState() != SeekState.Review)
                        {
                            Review(true);
                            // Right after review starts, the audio control is marked as no longer
                            // at its start position.
                            _oTWDictationOperations._oTCAudioControl.IsAudioStartPosition = false;
                            REWMITimer.Start();
                        }
                        else
                        {
                            // Choosing rewind again during an active review ends it instead of
                            // restarting it.
                            StopSeek();
                            if (isInVerbalCommentMode == true)
                            {
                                OnVerbalCommentEnd();
                            }
                        }
                    }
                    else
                    {
                        // Without running audio, or without that support, a plain rewind is done.
                        Rewind();
                    }

                }
                else
                {
                    Rewind();
                }


                // Whichever branch ran, once the player is not running the caret moves to the text
                // position of the current audio position.
                if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
                {
                    int result = _oTWDictationOperations.GetCurrentTextPosition((int)(_oTWDictationOperations.CurrentPosition));
                    _orichTextBoxTCEditor.Select(result, 0);
                }


            }
            catch (Exception exp)
            {

                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "tcwDictationMIRewind_Click", string.Empty, exp);
            }
        }

        private void Rewind()
        {
            
                try
                {
                    if (_oTWDictationOperations == null)
                    {
                        throw new Exception("_oTWDictationOperations is null");
                    }

                    // Rewinding drops the selected-text flag; a read-only editor also keeps key
                    // input processing turned off.
                    _bTextAreaSelected = false;

                    if (_orichTextBoxTCEditor.ReadOnly == true)
                    {
                        _orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                    }

                    PlayerState oPlayerState = _oTWDictationOperations.GetCurrentState();

                    // A None state is thrown as an error and only logged.
                    if (oPlayerState == PlayerState.None)
                    {
                        throw new Exception("oPlayerState is none");
                    }

                    // If playback is ongoing
                    if (oPlayerState == PlayerState.Running)
                    {
                        // Running playback is stopped first, then rewound from the end of the last
                        // mapped word, or from 0 when none is known. Example: TextPos 10 and
                        // SelectionLength 5 send 15 as both arguments.
                        Stop();

                        // If Stopped in between a Macro or Wordmap unit then move the cursor near to the ending point and go for rewind
                        if (_oLastAudioTextMap != null)
                        {
                            int nEndPoint = _oLastAudioTextMap.TextPos + _oLastAudioTextMap.SelectionLength;
                            _oTWDictationOperations.Rewind(nEndPoint, nEndPoint);
                        }
                        else
                        {
                            _oTWDictationOperations.Rewind(0, 0);
                        }
                    }
                    else
                    {
                        // Otherwise the selection end is passed first and the selection start
                        // second. Example: start 20 with length 5 gives Rewind(25, 20); with no
                        // selection both are 20.
                        _oTWDictationOperations.Rewind(_orichTextBoxTCEditor.SelectionStart + _orichTextBoxTCEditor.SelectionLength, _orichTextBoxTCEditor.SelectionStart);
                    }
                }
                catch (Exception e)
                {

                    VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "Rewind", string.Empty, e);
                }
        }

        private void tcwDictationMIFastForward_Click(object sender, EventArgs e)
        {
            // Mirrors the rewind item. With support enabled and audio running, it starts Cue
            // unless cue is already active, in which case it stops the seek and ends any verbal
            // comment. In every other case FastForward runs.
            if (_nSupportPlayBckDrngCueRev == 1)
            {
                if (_oTWDictationOperations == null)
                    return;

                if (_oTWDictationOperations.GetCurrentState() == PlayerState.Running)
                {
                    if (_oTWDictationOperations.GetCurrentSeekState() != SeekState.Cue)
                    {
                        Cue();
                    }
                    else
                    {
                        // Choosing fast-forward again during an active cue ends it instead of
                        // restarting it.
                        StopSeek();
                        if (isInVerbalCommentMode == true)
                        {
                            OnVerbalCommentEnd();
                        }
                    }
                }
                else
                {
                    FastForward();
                }

            }
            else
            {
                FastForward();
            }

            // The caret is resynced to the audio position only when the player ends up not
            // running.
            if (_oTWDictationOperations.GetCurrentState() != PlayerState.Running)
            {
                int result = _oTWDictationOperations.GetCurrentTextPosition((int)(_oTWDictationOperations.CurrentPosition));
                _orichTextBoxTCEditor.Select(result, 0);
            }

        }

        #endregion
    }
}
