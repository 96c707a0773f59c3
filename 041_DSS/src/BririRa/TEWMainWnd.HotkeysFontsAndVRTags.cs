/*
 * Routes hotkey and foot-pedal commands to editor actions, keeps menu shortcut keys in step with
 * configured key strokes, handles the font name and size boxes, and fills date-time tags in the
 * transcript text. A hotkey notification clears the shared hotkey field, lets CreateHotKeyCommand
 * either act at once or build an undo or redo command object, and then processes that object. The
 * foot-switch handlers reset the same field while holding _lock. Caret moves, clipboard copy and
 * tag replacement all work on the rich text editor _orichTextBoxTCEditor. Most methods catch
 * exceptions and log them through VRLog instead of rethrowing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSS.GUIControlLib;
using OptionManagement;
using VRMCommon;
using Keys = System.Windows.Forms.Keys;

namespace BririRa
{ 
    public partial class TEWMainWnd : Form
    {
        /// <summary>
        /// Returns true when the file cannot be opened for exclusive reading. The open throws an
        /// IOException if another handle is open. FileNotFoundException is also an IOException, so
        /// a missing file reports true as well. Any other exception, such as a denied access, is
        /// logged and the result stays false.
        /// </summary>
        private bool IsFileBeingUsedByAnotherProcess(string sFileName)
        {
            bool bInUse = false;
            FileStream stream = null;
            try
            {
                // FileShare.None makes the open fail whenever any other handle to the file exists.
                // The using block releases the stream at once, so the check does not keep the file
                // locked.
                using (stream = File.Open(sFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    if (stream != null) stream.Close();
                }                
            }
            catch (IOException ex)
            {
                bInUse = true;
                VRLog.Output(VRLog.LogType.Error, ModuleName, "IsFileBeingUsedByAnotherProcess", ex.Message);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "IsFileBeingUsedByAnotherProcess", ex.Message);
            }
            return bInUse;
        }

        /// <summary>
        /// True only when the file exists and its attributes include the ReadOnly bit. For example,
        /// ReadOnly|Archive masked with ReadOnly leaves ReadOnly, giving true. A missing file gives
        /// false, and so does an error while reading attributes, which is logged.
        /// </summary>
        private bool IsReadOnlyFile(string sFullFileName)
        {
            bool bReadOnlyFile = false;
            try
            {
                if (File.Exists(sFullFileName))
                    bReadOnlyFile = ((File.GetAttributes(sFullFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);                   
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "IsReadOnlyFile", ex.Message);
            }
            return bReadOnlyFile;
        }

        /// <summary>
        /// Ignores all hotkeys while _bCanDisplayStatusChangeDlg is false. The hotkey field is
        /// cleared first so that a command object from an earlier call is never processed again.
        /// Only undo and redo leave a command object behind. Every other command acts directly
        /// inside CreateHotKeyCommand and leaves hotkey null.
        /// </summary>
        private void vrEventOperation_HotkeyEventNotify(uint commandType)
        {
            if (!_bCanDisplayStatusChangeDlg)
                return;
            hotkey = null;

            CreateHotKeyCommand(commandType);
            if (hotkey != null)
            {
                hotkey.Process();
            }
        }

        /// <summary>
        /// Casts the numeric command to HotkeyCommandType and runs the matching action. Each action
        /// runs only while its toolbar button is enabled, so a hotkey cannot trigger what the
        /// toolbar currently disables. Some actions also require _bCanDisplayStatusChangeDlg. All
        /// exceptions are logged.
        /// </summary>
        private void CreateHotKeyCommand(uint nCommandType)
        {
            try
            {
                switch ((CommonMethods.HotkeyCommandType)nCommandType)
                {
                    // Home() and End() called without the foot-switch flag move within the caret's
                    // current line. The menu and toolbar buttons use JumpToStart and JumpToEnd
                    // instead, which move to the document's start and end.
                    case CommonMethods.HotkeyCommandType.JumpToTop:
                        if (tcwDictationTBBtnHome.Enabled)
                            Home();
                        break;
                    case CommonMethods.HotkeyCommandType.JumpToEnd:
                        if (tcwDictationTBBtnEnd.Enabled)
                            End();
                        break;
                    case CommonMethods.HotkeyCommandType.Undo:
                        if (tcwEditTBBtnUndo.Enabled)
                            hotkey = new VRMCommon.Undo();
                        break;
                    case CommonMethods.HotkeyCommandType.Redo:
                        if (tcwEditTBBtnRedo.Enabled)
                            hotkey = new VRMCommon.Redo();
                        break;
                    case CommonMethods.HotkeyCommandType.BackToTheMainWindow:
                        if (_bCanDisplayStatusChangeDlg)
                            Cancel();
                        break;
                    // Both clipboard command types lead to the same copy of RTF plus plain text.
                    case CommonMethods.HotkeyCommandType.CopyToClipboard_TC:
                        if (_bCanDisplayStatusChangeDlg && tcwFileTBBtnCopyToClipboard.Enabled)
                            CopyTextToClipboard();
                        break;
                    case CommonMethods.HotkeyCommandType.CopyToClipboard_VR:
                        if (_bCanDisplayStatusChangeDlg && tcwFileTBBtnCopyToClipboard.Enabled)
                            CopyTextToClipboard();
                        break;
                    case CommonMethods.HotkeyCommandType.Save:
                        if (tcwFileTBBtnSave.Enabled)
                            SaveTranscript();
                        break;
                    case CommonMethods.HotkeyCommandType.Print:
                        if (_bCanDisplayStatusChangeDlg && tcwFileTBBtnPrint.Enabled)
                            DoPrint();
                        break;
                    case CommonMethods.HotkeyCommandType.PrintPreview:
                        if (_bCanDisplayStatusChangeDlg && tcwFileTBBtnPrintPreview.Enabled)
                            ShowPrintPreview();
                        break;
                    // Finished is offered only while the transcript is not already finished.
                    // Pending has no dialog-flag check here, because the caller has already
                    // required that flag.
                    case CommonMethods.HotkeyCommandType.Finished:
                        if (!_bStatusFinished && _bCanDisplayStatusChangeDlg)
                            Finished();
                        break;
                    case CommonMethods.HotkeyCommandType.Pending:
                        if (!_bStatusFinished)
                            Pending();
                        break;
                    // Playback, volume, speed and tone commands reach this window but produce no
                    // action in it.
                    case CommonMethods.HotkeyCommandType.PlayStop:
                        break;
                    case CommonMethods.HotkeyCommandType.FastForward:
                        break;
                    case CommonMethods.HotkeyCommandType.Rewind:
                        break;
                    case CommonMethods.HotkeyCommandType.VolumeUp:
                        break;
                    case CommonMethods.HotkeyCommandType.VolumeDown:
                        break;
                    case CommonMethods.HotkeyCommandType.SpeedUp:
                        break;
                    case CommonMethods.HotkeyCommandType.SpeedDown:
                        break;
                    case CommonMethods.HotkeyCommandType.ToneUp:
                        break;
                    case CommonMethods.HotkeyCommandType.ToneDown:
                        break;
                    default:
                        string.Format("UnKnown Command({0})", nCommandType);
                        break;
                }
                // A new command object gets the file and edit operation helpers it works on. Its
                // WindowAction callback sets bFinishFlg before closing the form.
                if (hotkey != null)
                {
                    hotkey.FileOperation = oFileOperations;
                    hotkey.EditOperation = oEditOperations;
                    hotkey.WindowAction += () => { bFinishFlg = true; this.Close(); };
                }
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "CreateHotKeyCommand", ex.Message);
            }
        }

        /// <summary>
        /// Clears the shared hotkey field under _lock and then calls ProcessDeviceOperation. It
        /// does so for every pushed pedal, whatever FootSwitchCommand holds. Exceptions are logged
        /// inside the lock.
        /// </summary>
        private void ExecuteFootSwitchActionOnPush(CommonMethods.PedalCommand FootSwitchCommand)
        {
            // Both pedal handlers take _lock, so a push and a release cannot interleave their
            // reset and use of the shared hotkey field.
            lock (_lock)
            {
                hotkey = null;
                try
                {
                    ProcessDeviceOperation();
                }
                catch(Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, ModuleName, "ExecuteFootSwitchActionOnPush", ex.Message);
                }
            }
        }
        
        /// <summary>
        /// Acts on a released pedal. EofBof toggles the caret between the ends of the text.
        /// FinishTranscription closes the form if the transcript is not yet finished. The other
        /// pedal commands do nothing here. ProcessDeviceOperation runs only if hotkey is non-null
        /// after the switch.
        /// </summary>
        private void ExecuteFootSwitchActionOnRelease(CommonMethods.PedalCommand FootSwitchCommand)
        {
            lock (_lock)
            {
                hotkey = null;
                try
                {
                    switch (FootSwitchCommand)
                    {
                        case CommonMethods.PedalCommand.EofBof:
                            // Skipped when the editor is missing or empty. Example with 10
                            // characters: a caret at 4 is before the end, so End(true) moves it to
                            // 10. A second release sees 10 >= 10, and Home(true) moves the caret
                            // to 0.
                            if (_orichTextBoxTCEditor != null && _orichTextBoxTCEditor.Text.Length != 0)
                            {
                                int startIndex = _orichTextBoxTCEditor.SelectionStart;
                                if (startIndex < _orichTextBoxTCEditor.Text.Length)
                                    End(true);
                                else if (startIndex >= _orichTextBoxTCEditor.Text.Length)
                                    Home(true);
                            }                           
                            break;
                        case CommonMethods.PedalCommand.FinishTranscription:
                            if (!_bStatusFinished)
                            {
                                // The flag is set before Close() so that it is already in place
                                // while the form is closing.
                                IsFinishedFromFootSwitch = true;
                                Close();
                            }
                            break;
                        case CommonMethods.PedalCommand.Rew:
                            break;
                        case CommonMethods.PedalCommand.FF:
                            break;
                        case CommonMethods.PedalCommand.PlayStop:
                            break;
                        case CommonMethods.PedalCommand.Disable:
                            break;
                        case CommonMethods.PedalCommand.Index:
                            break;
                        case CommonMethods.PedalCommand.Comment:
                            break;
                    }
                    if (hotkey != null)
                    {
                        ProcessDeviceOperation();
                    }
                }
                catch(Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, ModuleName, "ExecuteFootSwitchActionOnRelease", ex.Message);
                }
            }
        }

        /// <summary>
        /// Applies a reconfigured key stroke to the menu item for a command. The packed stroke is
        /// split into a key list and a display name, such as "Ctrl+S". Commands with no menu item
        /// in this window are ignored. Both clipboard command types write to the same menu item, so
        /// the later call wins.
        /// </summary>
        public void ShortcutRefreshEvent(uint name, uint stroke)
        {
            try
            {
                KeyAndString key_str = ConvertKeyData(stroke);
                List<Keys> key = key_str.KeysList;
                string s = key_str.KeyName;

                if(name == 213)
                {
                    name.ToString();
                }

                switch ((CommonMethods.HotkeyCommandType)name)
                {
                    case CommonMethods.HotkeyCommandType.PlayStop:
                        break;
                    case CommonMethods.HotkeyCommandType.Stop:
                        break;
                    case CommonMethods.HotkeyCommandType.FastForward:
                        break;
                    case CommonMethods.HotkeyCommandType.Rewind:
                        break;
                    case CommonMethods.HotkeyCommandType.NextIndexMark:
                        break;
                    case CommonMethods.HotkeyCommandType.PreviousIndexMark:
                        break;
                    case CommonMethods.HotkeyCommandType.NextVerbalComment:
                        break;
                    case CommonMethods.HotkeyCommandType.PreviousVerbalComment:
                        break;
                    case CommonMethods.HotkeyCommandType.JumpToTop:
                        ShortCutSet(tcwDictationMIHome, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.JumpToEnd:
                        ShortCutSet(tcwDictationMIEnd, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.VolumeUp:
                        break;
                    case CommonMethods.HotkeyCommandType.VolumeDown:
                        break;
                    case CommonMethods.HotkeyCommandType.SpeedUp:
                        break;
                    case CommonMethods.HotkeyCommandType.SpeedDown:
                        break;
                    case CommonMethods.HotkeyCommandType.ToneUp:
                        break;
                    case CommonMethods.HotkeyCommandType.ToneDown:
                        break;
                    case CommonMethods.HotkeyCommandType.NoiseCancellationLevel:
                        break;
                    case CommonMethods.HotkeyCommandType.InsertIndexMark:
                        break;
                    case CommonMethods.HotkeyCommandType.DeleteIndexMark:
                        break;
                    case CommonMethods.HotkeyCommandType.DictationInstructionComment:
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchToPlayBack:
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchRemain:
                        break;
                    case CommonMethods.HotkeyCommandType.BackToTheMainWindow:
                        ShortCutSet(tcwFileMICancel, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.Finished:
                        ShortCutSet(tcwFileMIFinished, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.Pending:
                        ShortCutSet(tcwFileMIPending, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.Undo:
                        ShortCutSet(tcwEditMIUndo, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.CopyToClipboard_TC:
                        ShortCutSet(tcwFileMICopyToClipboard, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.CopyToClipboard_VR:
                        ShortCutSet(tcwFileMICopyToClipboard, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.Save:
                        ShortCutSet(tcwFileMISave, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.Print:
                        ShortCutSet(tcwFileMIPrint, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.PrintPreview:
                        ShortCutSet(tcwFileMIPrintPreview, key, s);
                        break;
                    case CommonMethods.HotkeyCommandType.Redo:
                        ShortCutSet(tcwEditMIRedo, key, s);
                        break;
                    default:
                        break;
                }
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ShortcutRefreshEvent", ex.Message);
            }
        }

        /// <summary>
        /// Splits a packed Keys value into its modifier flags and its key code. Each modifier found
        /// is added to both lists and subtracted from code, leaving only the key code. Example:
        /// Control|S gives the list [Control, S] and the name "Ctrl+S". Modifiers always come in
        /// the order Ctrl, Shift, Alt. Both fields are assigned only at the end, so a failure
        /// returns them at their defaults.
        /// </summary>
        private KeyAndString ConvertKeyData(uint code)
        {           
            KeyAndString key_str = new KeyAndString();
            try
            {
                List<Keys> key = new List<Keys>();
                List<string> str = new List<string>();
                string plus = "+";

                if ((code & (uint)Keys.Control) == (uint)Keys.Control)
                {
                    key.Add(Keys.Control);
                    str.Add("Ctrl");
                    code -= (uint)Keys.Control;
                }

                if ((code & (uint)Keys.Shift) == (uint)Keys.Shift)
                {
                    key.Add(Keys.Shift);
                    str.Add("Shift");
                    code -= (uint)Keys.Shift;
                }

                if ((code & (uint)Keys.Alt) == (uint)Keys.Alt)
                {
                    key.Add(Keys.Alt);
                    str.Add("Alt");
                    code -= (uint)Keys.Alt;
                }

                // KeyEventArgs.KeyCode masks the value with Keys.KeyCode, dropping any leftover
                // modifier bits. If only modifiers were pressed it is None, and the name stays,
                // for example, "Ctrl+Shift".
                KeyEventArgs e = new KeyEventArgs((Keys)code);
                if (e.KeyCode != Keys.None)
                {
                    key.Add(e.KeyCode);
                    str.Add(e.KeyCode.ToString());
                }

                string[] ss = str.ToArray();
                string s = string.Join(plus, ss);

                key_str.KeyName = s;
                key_str.KeysList = key;
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ConvertKeyData", ex.Message);
            }

            return key_str;
        }

        /// <summary>
        /// ORs the key list back into one Keys value and assigns it to the menu item, for example
        /// [Control, S] becomes Control|S. An empty list gives Keys.None, which clears the
        /// shortcut. ShortcutKeys throws InvalidEnumArgumentException for a combination it does not
        /// accept. The display string is set afterwards, so a rejected combination leaves the old
        /// display text. An item that is not a ToolStripMenuItem ends in a logged exception.
        /// </summary>
        private void ShortCutSet(object item, List<Keys> keysList, string keyName)
        {
            try
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                int key = 0;
                for (int i = 0; i < keysList.Count; i++)
                {
                    key |= (int)keysList[i];
                }

                menuItem.ShortcutKeys = (Keys)key;
                menuItem.ShortcutKeyDisplayString = keyName;
            }
            catch(InvalidEnumArgumentException ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ShortCutSet", ex.Message);
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ShortCutSet", ex.Message);
            }
        }

        /// <summary>
        /// Puts the caret at the first character of its current line. With IsFTSW it goes to
        /// position 0 instead. The selection length is not changed here.
        /// </summary>
        private void Home(bool IsFTSW = false)
        {
            try
            {
                int StartPosition = _orichTextBoxTCEditor.GetFirstCharIndexOfCurrentLine();
                if (IsFTSW)
                    StartPosition = 0;
                _orichTextBoxTCEditor.SelectionStart = StartPosition;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "Home", ex.Message);
            }       
        }

        /// <summary>
        /// Without IsFTSW, walks Lines and adds up each line's length plus one for its newline to
        /// find the line that holds the caret, then moves to that line's end. Example with lines
        /// "ab" and "cde" and the caret at 4: 4 &gt; 2, so LineIndex becomes 1 and the offset 3.
        /// Then 4 &lt;= 3 + 3, so the loop stops and the caret goes to 6. With IsFTSW the caret
        /// goes to the end of the text.
        /// </summary>
        private void End(bool IsFTSW = false)
        {
            try
            {
                if (!IsFTSW)
                {
                    int LineIndex = 0;
                    int LastLinePositionNum = 0;
                    foreach (string Line in _orichTextBoxTCEditor.Lines)
                    {
                        // A caret exactly at a line's end counts as inside that line, so End on a
                        // line whose end the caret already sits at leaves it there.
                        if (_orichTextBoxTCEditor.SelectionStart > Line.Length + LastLinePositionNum)
                        {
                            LineIndex++;
                            LastLinePositionNum = LastLinePositionNum + Line.Length + 1;
                        }
                        else if (_orichTextBoxTCEditor.SelectionStart <= Line.Length + LastLinePositionNum)
                        {
                            break;
                        }
                    }
                    // A caret past every counted line goes to the end of the text.
                    if (_orichTextBoxTCEditor.Lines.Count() <= LineIndex)
                        _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Text.Length;
                    else
                        _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Lines[LineIndex].Length + LastLinePositionNum;
                }
                else
                    _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Text.Length;

                // Collapsing the selection keeps the moved caret from leaving text highlighted.
                _orichTextBoxTCEditor.SelectionLength = 0;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "End", ex.Message);
            }
        }

        /// <summary>
        /// Always goes to the end of the whole text, unlike End(), and gives the editor focus back.
        /// The menu and toolbar End handlers use it.
        /// </summary>
        public void JumpToEnd()
        {
            try
            {
                _orichTextBoxTCEditor.SelectionStart = _orichTextBoxTCEditor.Text.Length;
                _orichTextBoxTCEditor.SelectionLength = 0;
                _orichTextBoxTCEditor.Focus();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "JumpToEnd", ex.Message);
            }
        }

        /// <summary>
        /// Always goes to offset 0 of the whole text with nothing selected and refocuses the
        /// editor. The menu and toolbar Home handlers use it.
        /// </summary>
        public void JumpToStart()
        {
            try
            {
                _orichTextBoxTCEditor.SelectionStart = 0;
                _orichTextBoxTCEditor.SelectionLength = 0;
                _orichTextBoxTCEditor.Focus();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "JumpToStart", ex.Message);
            }
        }

        private void tcwDictationMIHome_Click(object sender, EventArgs e)
        {
            JumpToStart();
        }

        private void tcwDictationMIEnd_Click(object sender, EventArgs e)
        {
            JumpToEnd();
        }

        private void tcwDictationTBBtnHome_Click(object sender, EventArgs e)
        {
            JumpToStart();
        }

        private void tcwDictationTBBtnEnd_Click(object sender, EventArgs e)
        {
            JumpToEnd();
        }

        /// <summary>
        /// On Enter, the typed font name is applied to the selection only if it matches a list
        /// entry. FindStringExact ignores case. An unknown name clears the box and leaves the
        /// editor's font unchanged.
        /// </summary>
        private void tcwFontTBCmbFontName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13) //enter
                {
                    if (tcwFontTBCmbFontName.FindStringExact(tcwFontTBCmbFontName.Text) > -1)
                    {
                        _orichTextBoxTCEditor.SelectionFontName = tcwFontTBCmbFontName.Text;
                        _orichTextBoxTCEditor.Focus();
                    }
                    else
                    { 
                        tcwFontTBCmbFontName.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "tcwFontTBCmbFontName_KeyPress", ex.Message);
            }
        }

        /// <summary>
        /// Returns focus to the editor once the font list closes, so typing continues in the text.
        /// </summary>
        private void tcwFontTBCmbFontName_DropDownClosed(object sender, EventArgs e)
        {
            _orichTextBoxTCEditor.Focus();
        }

        /// <summary>
        /// On Enter, applies a size that parses as a float in the current culture and lies between
        /// 1 and 1638 inclusive. A valid entry is written back in normalized form, for example
        /// "12.0" shows as "12". An invalid entry makes the box show the selection's current size
        /// truncated to an integer, so 10.5 shows as 10. If SelectionFont is null, the typed text
        /// stays as it is.
        /// </summary>
        private void tcwFontTBCmbFontSize_KeyPress(object sender, KeyPressEventArgs e)
        {            
            try
            {
                if (e.KeyChar == 13) //enter
                {
                    float fFontSize;

                    if (!float.TryParse(tcwFontTBCmbFontSize.Text, out fFontSize) || fFontSize < 1 || fFontSize > 1638)
                    {
                        if (_orichTextBoxTCEditor.SelectionFont != null)
                        {
                            fFontSize = (int)_orichTextBoxTCEditor.SelectionFont.Size;
                            if (fFontSize != 13) //Default font size
                                tcwFontTBCmbFontSize.Text = fFontSize.ToString();
                            else
                                tcwFontTBCmbFontSize.Text = "";
                            tcwFontTBCmbFontSize.Text = fFontSize.ToString();
                            _orichTextBoxTCEditor.Focus();
                        }
                    }
                    else
                    {
                        _orichTextBoxTCEditor.SelectionFontSize = fFontSize;
                        tcwFontTBCmbFontSize.Text = fFontSize.ToString();
                        _orichTextBoxTCEditor.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "tcwFontTBCmbFontSize_KeyPress", ex.Message);
            }            
        }

        private void tcwFontTBCmbFontSize_DropDownClosed(object sender, EventArgs e)
        {
            _orichTextBoxTCEditor.Focus();
        }

        /// <summary>
        /// Applies the chosen font name from _oCmbFonts to the selection and mirrors it into the
        /// toolbar name box. Nothing happens while no item is selected.
        /// </summary>
        private void Fonts_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_oCmbFonts.SelectedItem != null)
            {
                _orichTextBoxTCEditor.SelectionFontName = _oCmbFonts.SelectedItem.ToString();
                tcwFontTBCmbFontName.Text = _oCmbFonts.SelectedItem.ToString();
            }
        }


        /// <summary>
        /// Applies the chosen size only when the selected item parses as a float. A non-numeric
        /// item is ignored and the toolbar size box keeps its text.
        /// </summary>
        private void FontSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            float fFontSize;

            if (_oCmbFontSize.SelectedItem != null && float.TryParse(_oCmbFontSize.SelectedItem.ToString(), out fFontSize))
            {
                _orichTextBoxTCEditor.SelectionFontSize = fFontSize;
                tcwFontTBCmbFontSize.Text = _oCmbFontSize.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Brings the window to the front when first shown. Setting TopMost to true and then false
        /// raises it above other windows without keeping it topmost. Modified is reset so changes
        /// made during setup do not count as user edits. _bWindowInitialized is set before
        /// EditorSelectionChanged runs.
        /// </summary>
        private void TEWMainWnd_Shown(object sender, EventArgs e)
        {
            try
            {
                Activate();

                TopMost = true;
                TopMost = false;
                Focus();

                _orichTextBoxTCEditor.Focus();
                _orichTextBoxTCEditor.Modified = false;

                _bWindowInitialized = true;
                EditorSelectionChanged();
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "TEWMainWnd_Shown", ex.Message);
            }
        }
        /// <summary>
        /// While minimized there is no visible area to scroll. Otherwise the editor scrolls so the
        /// caret stays in view after the resize.
        /// </summary>
        private void TEWMainWnd_Resize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                _orichTextBoxTCEditor.ScrollToCaret();
            }
        }

        private void _orichTextBoxTCEditor_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// ResizeEnd is raised after a move as well as after a resize. The stored normal size and
        /// location therefore follow both.
        /// </summary>
        private void TEWMainWnd_ResizeEnd(object sender, EventArgs e)
        {
            _windowNormalSize = this.Size;
            _windowNormalLocation = this.Location;
        }

        /// <summary>
        /// Reads the FastForward and Rewind key strokes from keyboard configuration category "1"
        /// into fastForwardKeys and rewindKeys. It returns early, leaving both fields unchanged,
        /// when the configuration or the category is missing. A command absent from the category
        /// keeps its previous value.
        /// </summary>
        public void InitPlayKeys()
        {
            CfgUsKeyboard KeyboardCfg = UtilDataManager.GetInstance().CfgKeyboard;

            if(KeyboardCfg == null)
                return;

            CfgUsKeyboardCommand cfgcmd = null;

            ArrayList oKeyboardCategory = (ArrayList)KeyboardCfg.cntCategory["1"];

            if (oKeyboardCategory == null)
                return;

            int nFinishedInitCommandCount = 0;
            for (int i = 0; i < oKeyboardCategory.Count; i++)
            {
                cfgcmd = (CfgUsKeyboardCommand)oKeyboardCategory[i];
                if (((uint)cfgcmd.uiName == (uint)KeyboardCommand.FastForward))
                {
                    fastForwardKeys = (Keys)cfgcmd.uiStorake;
                    nFinishedInitCommandCount++;
                }

                if ((uint)cfgcmd.uiName == (uint)KeyboardCommand.Rewind)
                {
                    rewindKeys = (Keys)cfgcmd.uiStorake;
                    nFinishedInitCommandCount++;
                }
                // Every match adds one, including a repeat of the same command. The scan stops as
                // soon as the count reaches cNUM_OF_DOWN_ON_PLAY_HOT_KEYS.
                if (nFinishedInitCommandCount >= cNUM_OF_DOWN_ON_PLAY_HOT_KEYS)
                    break;
            }
        }

        private void tcwFileTBBtnCopyToClipboard_Click(object sender, EventArgs e)
        {
            CopyTextToClipboard();
        }

        private void tcwFileMICopyToClipboard_Click(object sender, EventArgs e)
        {
            CopyTextToClipboard();
        }

        /// <summary>
        /// Copies the whole transcript, not just the selection, as RTF and as Unicode plain text in
        /// one DataObject, so each paste target can choose a format. Empty text returns early and
        /// leaves the clipboard as it was. Bare "\n" breaks become Environment.NewLine in the
        /// plain-text copy only.
        /// </summary>
        private void CopyTextToClipboard()
        {
            try
            {
                string txt = _orichTextBoxTCEditor.Text;

                if (txt == "")
                    return;
                else
                    txt = txt.Replace("\n", Environment.NewLine);

                DataObject obj = new DataObject();
                obj.SetText(_orichTextBoxTCEditor.Rtf, TextDataFormat.Rtf);
                obj.SetText(txt, TextDataFormat.UnicodeText);

                Clipboard.Clear();
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(obj, true);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "CopyTextToClipboard", ex.Message);
            }
        }

        /// <summary>
        /// Replaces every occurrence of sTag in the editor with sValue. An empty or null sValue
        /// leaves the tags in place unless bDeleteTag is set, in which case they are replaced with
        /// an empty string. Each pass replaces the current match, so Find eventually finds no more
        /// and the loop ends.
        /// </summary>
        private void ReplaceTag(string sTag, string sValue, bool bDeleteTag = false)
        {
            try
            {
                string sReplace = String.Empty;
                if (string.IsNullOrEmpty(sValue))
                {
                    if (!bDeleteTag)
                        return;
                }
                else
                    sReplace = sValue;

                while (_orichTextBoxTCEditor.Find(sTag) >= 0)
                {
                    _orichTextBoxTCEditor.UpdateTextChange(sReplace);
                    _orichTextBoxTCEditor.SelectedText = sReplace;
                    _orichTextBoxTCEditor.SelectionLength = 0;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "ReplaceTag", ex.Message);
            }
        }

        /// <summary>
        /// Formats a date with the current culture's short date and long time patterns, joined by a
        /// space, for example "M/d/yyyy h:mm:ss tt" under en-US. Any value whose date equals
        /// default(DateTime).Date returns an empty string. An exception is logged and also yields
        /// an empty string.
        /// </summary>
        private string FormatDateTime(DateTime dtDate)
        {
            string sData = String.Empty;
            try
            {
                DateTime dt = dtDate;
                if (dt.Date == default(DateTime).Date)
                    return sData;

                DateTimeFormatInfo dtFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                sData = dt.ToString(dtFormatInfo.ShortDatePattern + " " + dtFormatInfo.LongTimePattern);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FormatDateTime", ex.Message);
            }
            return sData;
        }

        /// <summary>
        /// Fills the transcription date-time tags, but only when _bAutoReplaceFields is on. In
        /// state 2, FinishDateTime is recorded for every module type, while tags are touched only
        /// for TCW. In state 2 the finish tag is replaced or deleted. The start tag gets the
        /// current time on every call. bDeleteTag matters for it only when formatting yields an
        /// empty string: then the tag is deleted in state 2 and kept otherwise.
        /// </summary>
        public void SetVRTagValues(int nState)
        {
            try
            {
                if (!_bAutoReplaceFields)
                    return;

                bool bDeleteTag = false;
                // Status Finished
                if (nState == 2)
                {
                    bDeleteTag = true;

                    this.FinishDateTime = DateTime.Now;
                    string sFinishedDateTime = FormatDateTime(this.FinishDateTime);

                    if(_oModuleType == ModuleType.TCW)
                        ReplaceTag("[TRANSCRIPTION_FINISH_DATE_TIME]", sFinishedDateTime, true);
                }

                if(_oModuleType == ModuleType.TCW)
                {
                    string sStartTime = FormatDateTime(DateTime.Now);
                    ReplaceTag("[TRANSCRIPTION_START_DATE_TIME]", sStartTime, bDeleteTag);
                }                
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "FormatDateTime", ex.Message);
            }
        }

        /// <summary>
        /// Copies AuthorID and FileName into the file record and sets the remaining fields to empty
        /// strings, zeros, "0" or the current time. The three date fields each read DateTime.Now
        /// separately. A null record makes the first assignment throw, and the exception is logged.
        /// </summary>
        public void FillFileDetails(ref VRMCommon.DORVETROFile oDORVETROFile)
        {
            try
            {
                oDORVETROFile.AuthorID = AuthorID;
                oDORVETROFile.FileName = FileName;
                oDORVETROFile.WorkTypeID = "";
                oDORVETROFile.Comment = "";
                oDORVETROFile.Priority = "";
                oDORVETROFile.PriorityLevel = 0;
                oDORVETROFile.JobNumber = 0;
                oDORVETROFile.CreateDate = DateTime.Now;
                oDORVETROFile.CompletedDate = DateTime.Now;
                oDORVETROFile.DownloadDate = DateTime.Now;
                oDORVETROFile.RecordingTime = "0";
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "FillFileDetails", ex.Message);
            }
        }

        private void TCWRichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.B:
                        break;
                    case Keys.I:
                        e.SuppressKeyPress = true;
                        break;
                    default:
                        break;
                }
            }

            else if (e.Modifiers == (Keys.Shift | Keys.Control))
            {
                switch (e.KeyCode)
                {
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Disposes the designer components container only when called from Dispose(), not from the
        /// finalizer path. The base Form then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
