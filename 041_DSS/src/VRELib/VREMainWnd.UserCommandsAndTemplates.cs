/*
 * Runs configured user command scripts, switches and shows the speech engine's recognition mode,
 * keeps the template combo box in step with the template loaded in the editor, and passes cursor,
 * font-style, bullet and playback actions on to helper objects. A user command is fetched by index
 * from a config object, checked with the manager's CheckScript, and run only if that check passes;
 * _bExecutingCommand blocks a second command while one is running. Template handling shares state
 * across several handlers: combo index 0 is the none entry, index n maps to _olistTemplates[n -
 * 1], and _nOpenTemplateIndex holds the loaded entry. Most methods catch exceptions and log them
 * through VRLog instead of rethrowing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace VRELib
{
    public partial class VREMainWnd : Form
    {
        #region 標準功能


        /// <summary>
        /// Formats a date with the current culture's short date pattern, a space, then its long
        /// time pattern. A value whose date part equals that of a default-constructed DateTime
        /// gives an empty string, whatever its time of day.
        /// </summary>
        private string FormatDateTime(DateTime dtDate)
        {
            string sDate = string.Empty;
            try
            {
                DateTime dtEmpty = new DateTime();
                // Only the Date parts are compared, so a value that carries a time but falls on
                // the default date still counts as empty.
                if (dtDate.Date == dtEmpty.Date)
                {
                    return sDate;
                }
                System.Globalization.DateTimeFormatInfo oInfo = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                sDate = dtDate.ToString(oInfo.ShortDatePattern + " " + oInfo.LongTimePattern);
            }
            catch (Exception ex)
            {
                // On a formatting failure the error is logged and sDate is still empty, so the
                // caller gets an empty string rather than an exception.
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "FormatDateTime", ex.Message);
            }
            return sDate;
        }

        /// <summary>
        /// 執行使用者指令。
        /// 使用者指令可以用按鍵，鍵盤快速鍵或語音去執行
        /// </summary>
        /// <param name="uiIndex">此使用者指令的索引值</param>
        private void ExecuteUserCommand(uint uiIndex)
        {
            try
            {
                // Guards against re-entry: a second request that arrives while a command is
                // running, including one handled during the message loop of the error box below,
                // is dropped rather than queued.
                if (_bExecutingCommand)
                {
                    return;
                }
                _bExecutingCommand = true;
                // uiIndex is one-based here while GetUserCommand takes a zero-based slot, so
                // command 1 reads slot 0. A uiIndex of 0 wraps to uint.MaxValue under unchecked
                // uint arithmetic.
                string sScript = GetUserCommand(uiIndex - 1);

                // An empty script means nothing is configured for that slot or the lookup failed;
                // in both cases nothing runs.
                if (sScript != string.Empty)
                {
                    _orichTextBoxVREditor.Focus(); // 目的為了確保此程式碼在取得滑鼠焦點的視窗上執行。

                    int nLineNumber = 0;
                    string sMsg = string.Empty;
                    // The script is validated before anything runs; CheckScript fills sMsg through
                    // the ref parameter, and that message is shown next to the script text.
                    if (_oVRManager.CheckScript(sScript, ref nLineNumber, ref sMsg) != VRModuleLib.Dictation.ResultCode.S_OK)
                    {
                        // isModalWindowShown is raised only while the error box is open and
                        // lowered as soon as Show returns.
                        isModalWindowShown = true;
                        string sText = string.Format(Glossary.GetString(4529), sScript, sMsg);
                        MessageBox.Show(this, sText, _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        isModalWindowShown = false;
                        // The early return skips the reset at the end of the method, so the guard
                        // has to be released here or every later command would be ignored.
                        _bExecutingCommand = false;
                        return;
                    }

                    _oVRManager.ExecuteCommand(sScript, false);
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "ExecuteUserCommand", ex.Message);
            }
            // Reached after normal completion and after a logged exception, so an exception thrown
            // by CheckScript or ExecuteCommand still releases the guard.
            _bExecutingCommand = false;
        }

        /// <summary>
        /// 取得使用者指定的指令字串。
        /// </summary>
        /// <param name="uiIndex">索引值</param>
        /// <returns>指定的使用者指令字串</returns>
        private string GetUserCommand(uint uiIndex)
        {
            string sCommand = string.Empty;
            try
            {
                // With no config object there is nothing to look up, so an empty string is
                // returned.
                if (_objCfgWFVRDragonDnsUser == null)
                {
                    return sCommand;
                }
                sCommand = _objCfgWFVRDragonDnsUser.GetCommand(uiIndex);
                // A null from GetCommand becomes an empty string so callers need to test only
                // against string.Empty.
                if (sCommand == null)
                {
                    sCommand = string.Empty;
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "GetUserCommand", ex.Message);
            }
            return sCommand;
        }
        #endregion

        /// <summary>
        /// Each of the five toolbar mode items sets one engine mode directly; the check marks are
        /// rebuilt from the engine when the dropdown opens again.
        /// </summary>
        private void vreTBModesMIModeNormal_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Normal);
        }

        private void vreTBModesMIModeDictation_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Dictation);
        }

        private void vreTBModesMIModeCommand_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Command);
        }

        private void vreTBModesMIModeNumbers_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Numbers);
        }

        private void vreTBModesMIModeSpell_Click(object sender, EventArgs e)
        {
            // The Spell item maps to the Letters mode, not to a mode of the same name.
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Letters);
        }

        /// <summary>
        /// Rebuilds the check marks every time the menu opens, so they always reflect the engine's
        /// current mode even if it was changed some other way. All five items are cleared first, so
        /// at most one ends up checked; a mode outside these five leaves all of them unchecked.
        /// </summary>
        private void vreDictationMIModes_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                vreDictationMIModeNormal.Checked = false;
                vreDictationMIModeNormal.CheckState = CheckState.Unchecked;
                vreDictationMIModeDictation.Checked = false;
                vreDictationMIModeDictation.CheckState = CheckState.Unchecked;
                vreDictationMIModeCommand.Checked = false;
                vreDictationMIModeCommand.CheckState = CheckState.Unchecked;
                vreDictationMIModeNumbers.Checked = false;
                vreDictationMIModeNumbers.CheckState = CheckState.Unchecked;
                vreDictationMIModeSpell.Checked = false;
                vreDictationMIModeSpell.CheckState = CheckState.Unchecked;
                VRModuleLib.Dictation.RecognitionModes rmEngineMode = _oVRManager.GetEngineMode();
                if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Normal)
                {
                    vreDictationMIModeNormal.Checked = true;
                    vreDictationMIModeNormal.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Dictation)
                {
                    vreDictationMIModeDictation.Checked = true;
                    vreDictationMIModeDictation.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Command)
                {
                    vreDictationMIModeCommand.Checked = true;
                    vreDictationMIModeCommand.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Numbers)
                {
                    vreDictationMIModeNumbers.Checked = true;
                    vreDictationMIModeNumbers.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Letters)
                {
                    vreDictationMIModeSpell.Checked = true;
                    vreDictationMIModeSpell.CheckState = CheckState.Checked;
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "vreDictationMIModes_DropDownOpening", ex.Message);
            }
        }

        /// <summary>
        /// Same rebuild as for the menu above, applied to the toolbar dropdown's five items, which
        /// are the ones whose Click handlers set the mode.
        /// </summary>
        private void vreDictationTBBtnModes_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                vreTBModesMIModeNormal.Checked = false;
                vreTBModesMIModeNormal.CheckState = CheckState.Unchecked;                
                vreTBModesMIModeDictation.Checked = false;
                vreTBModesMIModeDictation.CheckState = CheckState.Unchecked;                
                vreTBModesMIModeCommand.Checked = false;
                vreTBModesMIModeCommand.CheckState = CheckState.Unchecked;                
                vreTBModesMIModeNumbers.Checked = false;
                vreTBModesMIModeNumbers.CheckState = CheckState.Unchecked;                
                vreTBModesMIModeSpell.Checked = false;
                vreTBModesMIModeSpell.CheckState = CheckState.Unchecked;
                VRModuleLib.Dictation.RecognitionModes rmEngineMode = _oVRManager.GetEngineMode();
                if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Normal)
                {
                    vreTBModesMIModeNormal.Checked = true;
                    vreTBModesMIModeNormal.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Dictation)
                {
                    vreTBModesMIModeDictation.Checked = true;
                    vreTBModesMIModeDictation.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Command)
                {
                    vreTBModesMIModeCommand.Checked = true;
                    vreTBModesMIModeCommand.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Numbers)
                {
                    vreTBModesMIModeNumbers.Checked = true;
                    vreTBModesMIModeNumbers.CheckState = CheckState.Checked;
                }
                else if (rmEngineMode == VRModuleLib.Dictation.RecognitionModes.Letters)
                {
                    vreTBModesMIModeSpell.Checked = true;
                    vreTBModesMIModeSpell.CheckState = CheckState.Checked;
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "vreDictationTBBtnModes_DropDownOpening", ex.Message);
            }
        }

        private void vreTemplateTBCmbTemplates_Enter(object sender, EventArgs e)
        {
            // Records the selection at the moment the combo box gets focus; later handlers compare
            // against this index to decide whether the user actually picked a different template.
            _nOpenTemplateIndex = vreTemplateTBCmbTemplates.SelectedIndex;
            // Arms the check on Leave; the flag is cleared once a selection is committed or
            // resolved, so Leave only validates text typed without a commit.
            _bCheckTemplateSelection = true;
        }

        private void vreTemplateTBCmbTemplates_Leave(object sender, EventArgs e)
        {            
            if (_bCheckTemplateSelection)
            {
                CheckTemplateSelection(true);                
            }
        }

        private void ToolStripComboBoxTemplates_MouseWheel(Object sender, MouseEventArgs e)
        {
            // The cast relies on WinForms delivering wheel events as HandledMouseEventArgs.
            // Marking the event handled while the list is closed stops the wheel from stepping
            // through items, which would otherwise change the loaded template.
            HandledMouseEventArgs ee = (HandledMouseEventArgs)e;
            if (!vreTemplateTBCmbTemplates.ComboBox.DroppedDown)
            {                
                ee.Handled = true;
            }            
        }

        private void Templates_SelectionChangeCommitted(object sender, EventArgs e)
        {
            TemplateSelectionChanged();
        }

        private void TemplateSelectionChanged()
        {
            try
            {
                // Nothing is done while a template change is flagged as in progress, or when no
                // item is selected.
                if (_bTempalteChanging)
                {
                    return;
                }
                if (_oCmbTemplates.SelectedItem == null)
                {
                    return;
                }
                int nIdex = vreTemplateTBCmbTemplates.SelectedIndex;
                // Re-picking the template that is already loaded does nothing, so the editor
                // content is not reloaded.
                if (nIdex == _nOpenTemplateIndex)
                {
                    return;
                }
                if (nIdex < 1)//10.1.2 --none--選項presentationCode為零
                {
                    ChangeTemplateToNone();
                    _orichTextBoxVREditor.Focus();
                    return;
                }
                // Example: picking combo index 3 loads _olistTemplates[2].
                string sPath = _olistTemplates[nIdex - 1];//10.1.2因為--none--它不在_olistTemplates裡，選nIdex相應的路徑需要-1。
                string sText = System.IO.Path.GetFileName(sPath);
                // Only the file name is shown, and only when ChangeTemplate reports success and
                // the name is not empty; a path ending in Chest\Movements.rtf shows as
                // Movements.rtf.
                if (ChangeTemplate(sPath, nIdex) && sText != string.Empty)
                {
                    vreTemplateTBCmbTemplates.Text = sText;
                }
                // Clearing the check flag stops the Leave handler from running
                // CheckTemplateSelection again for a selection already handled.
                _bCheckTemplateSelection = false;
                _bTempalteChanging = false;
                _orichTextBoxVREditor.Focus();
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "TemplateSelectionChanged", ex.Message);
            }
        }

        /// <summary>
        /// Resets to the none entry: clears the editor text and repaints it, then calls LoadNone.
        /// </summary>
        private void ChangeTemplateToNone()
        {
            _bCheckTemplateSelection = false;
            vreTemplateTBCmbTemplates.Text = _sStringNone;
            _orichTextBoxVREditor.ResetText();

            _orichTextBoxVREditor.Refresh();
            // Recording index 0 as the open template means a later pick of the none entry matches
            // and is ignored by TemplateSelectionChanged.
            _nOpenTemplateIndex = 0;
            _orichTextBoxVREditor.LoadNone();
            _bTempalteChanging = false;
        }

        /// <summary>
        /// 當我們覺得使用者選了換個範本時(例如剛從Templates取得焦點時的取得那一刻)
        /// 就會呼叫此函式來檢查及更換範本。
        /// 例如我輸入DS1這個會選CHEST的FILE，SelectionChangeCommitted事件不會被觸發，
        /// 其他情況下我只知道結果SelectedIndex, Text。
        /// 它顯示的结果是c 或c:。
        /// </summary>
        private void CheckTemplateSelection(bool bLeave = false)//wf.ve.17306
        {
            // Resolves whatever text is in the combo box when no selection was committed, for
            // example text typed by hand. Case 1 (no exact match) restores the loaded template,
            // case 2 (a match that differs) switches to it, case 3 (a match equal to the loaded
            // entry) only rewrites the displayed text.
            try
            {
                if (_bTempalteChanging)
                {
                    return;
                }
                _bCheckTemplateSelection = false;
                //----------------------------------------------
                int nIdex = -1; //10.1.1 使用者輸入的文字會去找有沒有一個篩選出來的路徑和它符合，如果沒找到相符的會回傳-1。
                string sCurrentText = string.Empty; //10.1.1 儲存使用者輸入的文字
                sCurrentText = vreTemplateTBCmbTemplates.ComboBox.Text; //10.1.1 讀取使用者在ComboBox所輸入的文字，例如c
                if (sCurrentText != string.Empty)
                {
                    // FindStringExact searches from item 0 and ignores case; it returns -1 when no
                    // item equals the whole text. Typing just c gives -1 unless an item is exactly
                    // c, and empty text never gets here, so it also stays at -1.
                    nIdex = vreTemplateTBCmbTemplates.FindStringExact(sCurrentText, 0);//10.1.1 這個方法會找看看有沒有ComboBox一個和它相符的值。
                }
                //----------------------------------------------
                //case 1

                if (nIdex < 0)
                {
                    // Puts the selection back to the loaded entry so a partial entry such as c
                    // does not stay in the box.
                    vreTemplateTBCmbTemplates.SelectedIndex = _nOpenTemplateIndex;
                    if (_nOpenTemplateIndex < 1)//10.1.2--none--選項presentationCode會為零會成為_nOpenTemplateIndex
                    {
                        ChangeTemplateToNone();
                    }
                    else
                    {
                        //因為文件顯示範本路徑方法可能不同調整此步驟，否則文字框結果會是Movements.rtf這樣的文字，10.1.2用Replace()不合意無法動態適應調整
                        string sFilePath = _olistTemplates[_nOpenTemplateIndex - 1];
                        vreTemplateTBCmbTemplates.Text = System.IO.Path.GetFileName(sFilePath);
                    }

                    // bLeave is true when called from the Leave handler; skipping Focus then keeps
                    // the focus move the user started instead of pulling focus back into the
                    // editor.
                    if (!bLeave)
                    {
                        _orichTextBoxVREditor.Focus();
                    }
                    return;
                }

                //case 2
                if (nIdex != _nOpenTemplateIndex)
                {
                    // A matched none entry resets the editor the same way as picking it from the
                    // list.
                    if (nIdex < 1)//10.1.2 --none--選項presentationCode為零
                    {
                        ChangeTemplateToNone();
                        if (!bLeave)
                        {
                            _orichTextBoxVREditor.Focus();
                        }
                        return;
                    }
                    // Example: typed text matching item 2 loads _olistTemplates[1].
                    string sTemplate = _olistTemplates[nIdex - 1];//10.1.2因為--none--它不在_olistTemplates裡，選nIdex相應的路徑需要-1。                    
                    // The display text is updated only when ChangeTemplate reports success.
                    if (ChangeTemplate(sTemplate, nIdex))
                    {
                        vreTemplateTBCmbTemplates.Text = System.IO.Path.GetFileName(sTemplate);
                    }
                    //並沒有刪除新檔再重打舊檔名的動作
                    if (!bLeave)
                    {
                        _orichTextBoxVREditor.Focus();
                    }
                }
                else //case 3
                {
                    // The match is the loaded entry, so nothing is reloaded from a file. The text
                    // is rewritten so differently cased input is replaced by the item's own name;
                    // for the none entry LoadNone runs again without clearing the editor.
                    if (nIdex < 1)
                    {
                        vreTemplateTBCmbTemplates.Text = _sStringNone;
                        _orichTextBoxVREditor.LoadNone();
                    }
                    else
                    {
                        //因為文件顯示範本路徑方法可能不同調整此步驟，否則文字框結果會是Movements.rtf這樣的文字，10.1.2用Replace()不合意無法動態適應調整
                        string sFilePath = _olistTemplates[nIdex - 1];
                        vreTemplateTBCmbTemplates.Text = System.IO.Path.GetFileName(sFilePath);
                    }
                    if (!bLeave)
                    {
                        _orichTextBoxVREditor.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "CheckTemplateSelection", ex.Message);
            }
        }

        /// <summary>
        /// 游標往前移動一個字。
        /// </summary>
        public void MoveCursorForward()
        {
            try
            {
                // Word movement is delegated to _oVRUtil; failures are logged and the cursor stays
                // where it was.
                _oVRUtil.SelectNextWord(false);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "MoveCursorForward", ex.Message);
            }
        }

        /// <summary>
        /// 游標往後移動一個字。
        /// </summary>
        public void MoveCursorBackward()
        {
            try
            {
                _oVRUtil.SelectPreviousWord(false);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "MoveCursorForward", ex.Message);
            }
        }
        /// <summary>
        /// 送 keyboard message 
        /// </summary>
        public void SendKeyboardMessage(string sKeys)
        {
            // sKeys uses SendKeys syntax, for example ^c for Ctrl+C, and the keys go to the active
            // window. There is no try block, so any exception reaches the caller.
            SendKeys.Send(sKeys);
        }

        /// <summary>
        /// 載入檔案 
        /// </summary>
        /// <param name="path">檔案路徑</param>
        /// <param name="fileType">檔案類型</param>
        public void LoadFileEx(string path, RichTextBoxStreamType fileType)
        {
            try
            {
                // LoadFile replaces the editor content with the file read in the given stream
                // format; failures such as a missing file are logged and not rethrown.
                _orichTextBoxVREditor.LoadFile(path, fileType);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "LoadFileEx", ex.Message);
            }
        }

        /// <summary>
        /// 粗體字功能。
        /// </summary>
        public void BoldText()
        {
            // 已經被 Disable
            if (!vreFontTBBtnBold.Enabled)
            {
                return;
            }

            // _bDNSVoiceCmd chooses the target state: when true the style is set to the opposite
            // of the button's Checked state; when false Checked is used as is. Example: with the
            // button unchecked and the flag true, Bold is switched on.
            if (_bDNSVoiceCmd)
            {
                _oTextEditorEx.ChangeFontStyle(FontStyle.Bold, !vreFontTBBtnBold.Checked);
            }
            else
            {
                _oTextEditorEx.ChangeFontStyle(FontStyle.Bold, vreFontTBBtnBold.Checked);
            }            

            // The flag is set back to true after every call, so the non-inverting branch applies
            // only to the one call made while it was false.
            _bDNSVoiceCmd = true;
            // Refreshes the toolbar so the buttons match the style just applied.
            UpdateFontToolbar();
        }

        /// <summary>
        /// 斜體字功能。
        /// </summary>
        public void ItalicizeText()
        {
            // 已經被 Disable
            if (!vreFontTBBtnItalic.Enabled)
            {
                return;
            }

            // Same toggle rule as BoldText, applied to the italic style and its button.
            if (_bDNSVoiceCmd)
            {
                _oTextEditorEx.ChangeFontStyle(FontStyle.Italic, !vreFontTBBtnItalic.Checked);
            }
            else
            {
                _oTextEditorEx.ChangeFontStyle(FontStyle.Italic, vreFontTBBtnItalic.Checked);
            }            

            _bDNSVoiceCmd = true;
            UpdateFontToolbar();
        }

        /// <summary>
        /// 底線功能。
        /// </summary>
        public void UnderlineText()
        {
            // 已經被 Disable
            if (!vreFontTBBtnUnderline.Enabled)
            {
                return;
            }

            // Same toggle rule as BoldText, applied to the underline style and its button.
            if (_bDNSVoiceCmd)
            {
                _oTextEditorEx.ChangeFontStyle(FontStyle.Underline, !vreFontTBBtnUnderline.Checked);
            }
            else
            {
                _oTextEditorEx.ChangeFontStyle(FontStyle.Underline, vreFontTBBtnUnderline.Checked);
            }          

            _bDNSVoiceCmd = true;
            UpdateFontToolbar();
        }

        /// <summary>
        /// 目錄編號功能。
        /// <remarks>
        /// 讓編號的目錄是在同一行中。
        /// </remarks>
        /// </summary>
        public void BulletText()
        {
            try
            {
                // Flips bullet formatting on the current selection: a bulleted selection loses its
                // bullets, any other selection gains them.
                _orichTextBoxVREditor.SelectionBullet = !_orichTextBoxVREditor.SelectionBullet;
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "BulletText", ex.Message);
            }
        }

        /// <summary>
        /// 停止播放。
        /// </summary>
        public void StopPlayBackAction()
        {
            // Selection font and color are cached before the initialization check, so they are
            // stored even when the window is not initialized yet and playback is not stopped.
            _FontCache = _orichTextBoxVREditor.SelectionFont;
            _colorCache = _orichTextBoxVREditor.SelectionColor;
            if (!_bWindowInitialized)
            {
                return;
            }
            _oVRManager.StopPlaybackAction();
        }

        /// <summary>
        /// 清理正在使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源為 true，反之則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-generated components are disposed only on an explicit Dispose, not from a
            // finalizer; the base Form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
