/*
 * Connects the voice-recognition editor's toolbar and menu clicks to local editing actions,
 * recognition-engine modes and spoken engine commands, and fills bracketed tags in the editor text
 * with job, recognition and user details. A spoken command goes from a click to ExecuteDNSCommand,
 * which gets a phrase for the profile's language from ConvertDNSCommandToUserLanguage.
 * ExecuteCommand then switches the engine to command mode through ChangeEngineMode, runs the
 * phrase and puts back the mode that ChangeEngineMode saved. Template selection runs from
 * ShowTemplateChangeDialog into ChangeTemplate, and these paths share the isModalWindowShown,
 * _bTemplateChangeDlgVisible and _bTempalteChanging flags. SetVRTagValues gathers file,
 * recognition and user data through the Fill methods and writes each value into the editor with
 * ReplaceTag, formatting times with GetRecordingTimeString and FormatDateTime.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Timers;
using OptionManagement;
using VRMCommon;
using WordController;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.DssFormat;

namespace VRELib
{
    public partial class VREMainWnd : Form
    {
        #region -------------- Edit Toolbar events

        /// <summary>
        /// Word selection is handled locally by oEditOperations, without going through the speech
        /// engine.
        /// </summary>
        private void vreEditTBBtnPreviousWord_Click(object sender, EventArgs e)
        {
            oEditOperations.SelectPreviousWord();
        }

        private void vreEditTBBtnNextWord_Click(object sender, EventArgs e)
        {
            oEditOperations.SelectNextWord();
        }

        /// <summary>
        /// Cursor moves call this class's MoveCursorBackward and MoveCursorForward rather than
        /// speaking a command, even though the phrase table also holds the word-move commands 422
        /// and 423.
        /// </summary>
        private void vreEditTBBtnMoveCursorBackward_Click(object sender, EventArgs e)
        {
            MoveCursorBackward();
        }

        private void vreEditTBBtnMoveCursorForward_Click(object sender, EventArgs e)
        {
            MoveCursorForward();
        }
        /// <summary>
        /// Capitalization is also done locally by oEditOperations, with no engine mode change.
        /// </summary>
        private void vreEditTBBtnCapitalizeWord_Click(object sender, EventArgs e)
        {
            oEditOperations.CaptilazeWord();
        }

        /// <summary>
        /// Command 418 is spoken as the profile language's compound phrase, for example "compound
        /// that" for English. For French and for languages without a phrase table the user gets an
        /// error box instead.
        /// </summary>
        private void vreEditTBBtnCompoundWords_Click(object sender, EventArgs e)
        {
            // Display the DNS command "compound"
            ExecuteDNSCommand(418);
        }

        #endregion

        #region -------------- Edit Menu Events

        /// <summary>
        /// Same path as the toolbar's compound button, so both entries behave alike for every
        /// profile language.
        /// </summary>
        private void vreEditMICompoundWords_Click(object sender, EventArgs e)
        {
            // Display the DNS command "compound"
            ExecuteDNSCommand(418);
        }

        #endregion

        #region -------------- Utility Methods

        /// <summary>
        /// Maps a command ID and the engine's speaker language to the phrase the engine should run.
        /// It returns true with the phrase in sCommand when the pair is supported, and false with a
        /// user message in sCommand when it is not. An ID with no case under a supported language
        /// returns true with sCommand empty, which ExecuteDNSCommand reads as nothing to do.
        /// </summary>
        private bool ConvertDNSCommandToUserLanguage(int nCommandID, ref string sCommand)
        {
            bool ret = true;
            // Cleared first so an unmatched ID leaves an empty string rather than the caller's
            // earlier value.
            sCommand = string.Empty;
            try
            {
                switch (_oVRManager.SpeakerLanguage)
                {
                    // All six English variants share one phrase table.
                    case VRModuleLib.Dictation.EngineLanguages.LangUSEnglish:
                    case VRModuleLib.Dictation.EngineLanguages.LangAustralianEnglish:
                    case VRModuleLib.Dictation.EngineLanguages.LangUKEnglish:
                    case VRModuleLib.Dictation.EngineLanguages.LangEnglish:
                    case VRModuleLib.Dictation.EngineLanguages.LangSingaporeanEnglish:
                    case VRModuleLib.Dictation.EngineLanguages.LangIndianEnglish:
                        switch (nCommandID)
                        {
                            case 414:
                                sCommand = "next field";
                                break;
                            case 415:
                                sCommand = "previous field";
                                break;
                            case 416:
                                sCommand = "clear field delimiters";
                                break;
                            case 418:
                                sCommand = "compound that";
                                break;
                            case 422:
                                sCommand = "move backward one word";
                                break;
                            case 423:
                                sCommand = "move forward one word";
                                break;
                        }
                        break;
                    case VRModuleLib.Dictation.EngineLanguages.LangFrench:
                        switch (nCommandID)
                        {
                            case 414:
                                sCommand = "champ suivant";
                                break;
                            case 415:
                                sCommand = "champ précédent";
                                break;
                            case 416:
                                sCommand = "effacer les séparateurs de champs";
                                break;
                            case 418:
                                // French has no compound phrase: the call fails and sCommand
                                // carries the glossary string with ID 4530, which the caller shows
                                // as the error text.
                                ret = false;
                                sCommand = Glossary.GetString(4530);
                                break;
                            case 422:
                                sCommand = "aller un mot à gauche";
                                break;
                            case 423:
                                sCommand = "aller un mot à droite";
                                break;
                        }
                        break;
                    case VRModuleLib.Dictation.EngineLanguages.LangSpanish:
                    case VRModuleLib.Dictation.EngineLanguages.LangLatinAmericanSpanish:
                    case VRModuleLib.Dictation.EngineLanguages.LangCastilianSpanish:
                        switch (nCommandID)
                        {
                            case 414:
                                sCommand = "campo siguiente";
                                break;
                            case 415:
                                sCommand = "campo anterior";
                                break;
                            case 416:
                                sCommand = "borrar delimitadores de campo";
                                break;
                            case 418:
                                sCommand = "juntar eso";
                                break;
                            case 422:
                                sCommand = "ir una palabra atrás";
                                break;
                            case 423:
                                sCommand = "ir una palabra adelante";
                                break;
                        }
                        break;
                    case VRModuleLib.Dictation.EngineLanguages.LangGerman:
                        switch (nCommandID)
                        {
                            case 414:
                                sCommand = "nächstes Feld";
                                break;
                            case 415:
                                sCommand = "vorheriges Feld";
                                break;
                            case 416:
                                sCommand = "Feld-Trennzeichen löschen";
                                break;
                            case 418:
                                sCommand = "Auswahl verbinden";
                                break;
                            case 422:
                                sCommand = "gehe ein Wort nach links";
                                break;
                            case 423:
                                sCommand = "gehe ein Wort nach rechts";
                                break;
                        }
                        break;
                    // These languages have no phrase table, so every command ID fails with the
                    // same message as the default case.
                    case VRModuleLib.Dictation.EngineLanguages.LangItalian:
                    case VRModuleLib.Dictation.EngineLanguages.LangDutch:
                    case VRModuleLib.Dictation.EngineLanguages.LangJapanese:
                    case VRModuleLib.Dictation.EngineLanguages.LangPortuguese:
                        ret = false;
                        sCommand = "This command is not supported for the language of the opened Dragon user profile.";
                        break;
                    default:
                        ret = false;
                        sCommand = "This command is not supported for the language of the opened Dragon user profile.";
                        break;
                }
            }
            catch (Exception ex)
            {
                // After an exception the result keeps its last value: true if reading the speaker
                // language threw, false if the glossary lookup in the French branch threw. In the
                // second case the caller shows an error box with empty text.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ConvertDNSCommandToUserLanguage", ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Speak Standalone command
        /// </summary>
        /// <param name="nCommandID"></param>
        private bool ExecuteDNSCommand(int nCommandID)
        {
            // The result is true only when a phrase was found and ExecuteCommand returned true;
            // unsupported languages and IDs with no phrase give false.
            bool bRet = false;
            try
            {
                string sCommand = string.Empty;
                // Convert command to user language and check if it is supported or not
                if (!ConvertDNSCommandToUserLanguage(nCommandID, ref sCommand))
                {
                    // isModalWindowShown is raised around the message box so
                    // ShowTemplateChangeDialog refuses to open while the box is up.
                    isModalWindowShown = true;
                    MessageBox.Show(this, sCommand, _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isModalWindowShown = false;
                    return false;
                }
                // An empty phrase means the ID has no entry for this language, so playback is not
                // stopped and nothing is spoken. Otherwise playback is stopped before the command
                // runs.
                if (sCommand != string.Empty)
                {
                    // Stop playback - if running
                    StopPlayBackAction();
                    // Speak the command through Standalone
                    bRet = ExecuteCommand(sCommand);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ExecuteDNSCommand", ex.Message);
            }
            return bRet;
        }

        /// <summary>
        /// Speak commands through Dgt Engine
        /// </summary>
        /// <param name="sCommand"></param>
        /// <returns></returns>
        private bool ExecuteCommand(string sCommand)
        {
            // Runs one phrase in command mode and then restores the mode saved by
            // ChangeEngineMode. It returns false only when the switch to command mode fails. A
            // call made while another is still running returns true at once without running
            // anything, and a logged exception also yields true.
            try
            {
                // Check whether...executing command
                if (_bExecutingCommand)
                {
                    // Reentry guard: _bExecutingCommand is set for the whole run, so a second
                    // click before the first finishes is reported as done without speaking.
                    return true;
                }
                _bExecutingCommand = true;
                // The editor gets focus before the mode switch so it holds focus while the phrase
                // runs.
                _orichTextBoxVREditor.Focus();

                // ChangeEngineMode must come first because it stores the current mode in
                // _oLastEngineMode, which the restore step below uses. This failure path returns
                // before the common reset, so the guard flag is cleared here.
                if (!ChangeEngineMode(VRModuleLib.Dictation.RecognitionModes.Command))
                {
                    _bExecutingCommand = false;
                    return false;
                }

                _oVRManager.ExecuteCommand(sCommand, true);

                // Puts back the mode saved by ChangeEngineMode; if the engine was already in
                // command mode, this sets command mode again.
                _oVRManager.SetEngineMode(_oLastEngineMode);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ExecuteCommand", ex.Message);
            }

            // Reached after success or after a logged exception, so the guard is cleared on both
            // paths.
            _bExecutingCommand = false;
            return true;
        }

        /// <summary>
        /// Change the Engine mode to mentioned mode
        /// </summary>
        /// <param name="oEngineMode"></param>
        /// <returns></returns>
        private bool ChangeEngineMode(VRModuleLib.Dictation.RecognitionModes oEngineMode)
        {
            // Saves the engine's current mode in _oLastEngineMode on every call, then switches
            // only if the mode differs. Example: with the engine in Dictation and Command
            // requested, Dictation is saved and SetEngineMode's result is returned; with the
            // engine already in Command it returns true without a set call. An exception is logged
            // and gives false.
            try
            {
                _oLastEngineMode = _oVRManager.GetEngineMode();
                if (_oLastEngineMode == oEngineMode)
                {
                    return true;
                }

                return _oVRManager.SetEngineMode(oEngineMode);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ChangeEngineMode", ex.Message);
            }
            return false;
        }

        #endregion

        #region -------------- View Menu Events

        // These eventhandlers needs to be in common GUI for standalone and integrated VR
        private void vreViewMITBTemplate_Click(object sender, EventArgs e)
        {
            // Reading VRETemplateToolbarVisibleStatus flips the stored option, so this single read
            // both toggles the setting and yields the new state used for the menu check mark and
            // the toolbar's visibility.
            bool retValue = VRETemplateToolbarVisibleStatus;
            vreViewMITBTemplate.Checked = retValue;
            vreTemplateToolbar.Visible = retValue;
        }

        public bool VRETemplateToolbarVisibleStatus
        {
            get
            {
                // This getter writes as well as reads: uiEnabled 0 becomes 1 and returns true, and
                // any other value becomes 0 and returns false. The toolstrip layout is redone only
                // when the toolbar is being turned on.
                if (0 == _oUsrWcVREOptionManager.clsTbTemplate.uiEnabled)
                {
                    _oUsrWcVREOptionManager.clsTbTemplate.uiEnabled = 1;
                    PerformToolstripLayout();
                    return true;
                }
                else
                {
                    _oUsrWcVREOptionManager.clsTbTemplate.uiEnabled = 0;
                    return false;
                }
            }
        }

        private void vreViewMITBDeviceButtons_Click(object sender, EventArgs e)
        {
            // Same toggle-on-read pattern as the template toolbar, using the device buttons
            // option.
            bool retValue = VREDeviceCommandsToolbarVisibleStatus;
            vreViewMITBDeviceButtons.Checked = retValue;
            vreDeviceCommandsToolbar.Visible = retValue;
        }

        public bool VREDeviceCommandsToolbarVisibleStatus
        {
            get
            {
                // uiEnabled 0 turns the device toolbar on and relayouts; any nonzero value, not
                // just 1, turns it off.
                if (0 == _oUsrWcVREOptionManager.clsTbDeviceButtons.uiEnabled)
                {
                    _oUsrWcVREOptionManager.clsTbDeviceButtons.uiEnabled = 1;
                    PerformToolstripLayout();
                    return true;
                }
                else
                {
                    _oUsrWcVREOptionManager.clsTbDeviceButtons.uiEnabled = 0;
                    return false;
                }
            }
        }

        #endregion

        #region -------------- Dictation Menu Events

        // These eventhandlers needs to be in common GUI for standalone and integrated VR
        private void vreDictationMINormal_Click(object sender, EventArgs e)
        {
            // The dictation menu items set the engine mode directly rather than through
            // ChangeEngineMode, so _oLastEngineMode is left unchanged.
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Normal);
        }

        private void vreDictationMIDictation_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Dictation);
        }
        private void vreDictationMICommand_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Command);
        }

        private void vreDictationMINumbers_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Numbers);
        }

        /// <summary>
        /// The Spell item selects the Letters recognition mode.
        /// </summary>
        private void vreDictationMISpell_Click(object sender, EventArgs e)
        {
            _oVRManager.SetEngineMode(VRModuleLib.Dictation.RecognitionModes.Letters);
        }

        // These eventhandlers needs to be in common GUI for standalone and integrated VR
        private void vreDictationMIMicSleepWakeUp_Click(object sender, EventArgs e)
        {
            // Toggling between microphone sleep and wake is handled entirely by _oVRManager.
            _oVRManager.MicSleepWakeUp();
        }

        #endregion

        #region -------------- DNS Commands Menu Events

        // These eventhandlers needs to be in common GUI for standalone and integrated VR
        private void vreDNSCommandsMICreateNewCommand_Click(object sender, EventArgs e)
        {
           ShowCreateNewCommandDialog();
        }

        #endregion

        #region -------------- File Menu Events

        // Template List related methods
        private void vreFileMITemplate_Click(object sender, EventArgs e)
        {
            ShowTemplateChangeDialog();
        }

        /// <summary>
        /// Lets the user pick a template in a modal dialog and applies it. Combo index 0 is the
        /// None entry and index n maps to _olistTemplates[n - 1], so picking index 3 opens
        /// _olistTemplates[2]. Cancel, Abort, or picking the index already selected changes
        /// nothing.
        /// </summary>
        private void ShowTemplateChangeDialog()
        {
            try
            {
                // Returns without showing a dialog while isModalWindowShown is set, so this dialog
                // does not open over a message box flagged by this window.
                if (isModalWindowShown)//check if any message dialog is shown
                {
                    return;
                }

                isModalWindowShown = true;//set the modal window shown flag

                // _bTemplateChangeDlgVisible stays true until one of the exits below clears it,
                // including the common exit after a logged exception.
                _bTemplateChangeDlgVisible = true;
                // Get the focus to text box
                if (vreTemplateTBCmbTemplates.Focused)
                {
                    _orichTextBoxVREditor.Focus();
                }
                //update the cbTemplate with Current Template
                int nSelectedIndex = vreTemplateTBCmbTemplates.SelectedIndex;
                // With no combo selection, the dialog starts on the open template if its index is
                // above 0, and on None otherwise. The combo is set to match, so the later
                // same-index check compares against it. Example: nothing selected and
                // _nOpenTemplateIndex 2 gives index 2.
                if (-1 == nSelectedIndex)
                {
                    nSelectedIndex = 0;
                    if (_nOpenTemplateIndex > 0)
                    {
                        nSelectedIndex = _nOpenTemplateIndex;
                    }
                    vreTemplateTBCmbTemplates.SelectedIndex = nSelectedIndex;
                    // _oCmbTemplates supplies the display text for that index, so it needs at
                    // least nSelectedIndex + 1 items.
                    vreTemplateTBCmbTemplates.Text = _oCmbTemplates.Items[nSelectedIndex].ToString();
                }

                TemplateChangeDialog oTemplateChangeDlg = new TemplateChangeDialog();
                oTemplateChangeDlg.StartPosition = FormStartPosition.CenterParent;
                // Only the first device in the list is handed to the dialog; with a null or empty
                // list the dialog's Device is left unset.
                if (vrEventOperation.DeviceList != null && vrEventOperation.DeviceList.Count > 0)
                {
                    oTemplateChangeDlg.Device = vrEventOperation.DeviceList[0];
                }
                //pass part of VREMain window data
                oTemplateChangeDlg._sAppName = _sAppName;
                oTemplateChangeDlg._sStringNone = _sStringNone;
                // The dialog opens on nSelectedIndex, which may be the fallback chosen above.
                oTemplateChangeDlg._nSelectedIndex = nSelectedIndex;
                //fill template list
                oTemplateChangeDlg.FillTemplateList(_olistTemplates);
                //show dialog box
                DialogResult dlgRslt = oTemplateChangeDlg.ShowDialog(this);
                // Cancel and Abort dispose the dialog and clear both flags before returning,
                // leaving the combo and the editor untouched.
                if (dlgRslt == DialogResult.Cancel || dlgRslt == DialogResult.Abort)
                {
                    oTemplateChangeDlg.Dispose();

                    isModalWindowShown = false;
                    _bTemplateChangeDlgVisible = false;
                    return;
                }
                //retrieve data
                nSelectedIndex = oTemplateChangeDlg._nSelectedIndex;

                oTemplateChangeDlg.Dispose();

                // Picking the index already selected in the combo is a no-op apart from clearing
                // the flags.
                if (nSelectedIndex == vreTemplateTBCmbTemplates.SelectedIndex)
                {
                    isModalWindowShown = false;
                    _bTemplateChangeDlgVisible = false;
                    //Template selection is same; do nothing.
                    return;
                }
                // Index 0 is None: the editor is emptied and the combo is set to 0 while
                // _bTempalteChanging is true. LoadNone runs only after both window flags are
                // cleared.
                if (nSelectedIndex == 0)
                {
                    //logical None
                    _orichTextBoxVREditor.ResetText();
                    _orichTextBoxVREditor.Refresh();
                    _orichTextBoxVREditor.Focus();
                    _bTempalteChanging = true;
                    vreTemplateTBCmbTemplates.SelectedIndex = 0;
                    Thread.Sleep(10);
                    _bTempalteChanging = false;
                    isModalWindowShown = false;
                    _bTemplateChangeDlgVisible = false;
                    _orichTextBoxVREditor.LoadNone();
                    return;
                }

                // The -1 offset skips the None entry, so combo index 1 is the first template file.
                string sTemplateFile = _olistTemplates[nSelectedIndex - 1];
                string sTemplateName = Path.GetFileName(sTemplateFile);
                // The combo text shows the file name only after ChangeTemplate succeeds; on
                // failure ChangeTemplate resets the combo itself.
                if (ChangeTemplate(sTemplateFile, nSelectedIndex))
                {
                    if (sTemplateName != string.Empty)
                    {
                        vreTemplateTBCmbTemplates.Text = sTemplateName;
                    }
                }
                    
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ShowTemplateChangeDialog", ex.Message);
            }

            // Common exit after a successful change or a logged exception.
            isModalWindowShown = false;
            _bTemplateChangeDlgVisible = false;
        }

        /// <summary>
        /// Change Template
        /// </summary>
        /// <param name="sTemplateFile"></param>
        /// <param name="nSelectedIndex"></param>
        /// <returns></returns>
        private bool ChangeTemplate(string sTemplateFile, int nSelectedIndex)
        {
            // Validates a template file and opens it into the editor, returning true only when
            // OpenTemplateFile succeeds. _bTempalteChanging stays true for the whole call and is
            // cleared on every exit. A failed check and a failed open show the same error box, and
            // the combo returns to _nOpenTemplateIndex unless that index is -1.
            bool retValue = false;

            _bTempalteChanging = true;
            
            try
            {
                string sTemplateName = Path.GetFileName(sTemplateFile);
                // A failed check returns before the editor is cleared, so the current text stays.
                // This path resets both the combo index and its text, while the failed-open path
                // below resets only the index.
                if (!CheckTemplateFile(sTemplateFile))
                {
                    isModalWindowShown = true;//set the modal window shown flag
                    MessageBox.Show(string.Format(Glossary.GetString(4444), sTemplateName), 
                        Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isModalWindowShown = false;//reset the modal window shown flag
                    if (-1 != _nOpenTemplateIndex)
                    {
                        vreTemplateTBCmbTemplates.SelectedIndex = _nOpenTemplateIndex;
                        vreTemplateTBCmbTemplates.Text = _oCmbTemplates.Items[_nOpenTemplateIndex].ToString();
                    }
                    _bTempalteChanging = false;
                    return false;
                }

                // The editor is emptied and redrawn before the open, so the template is loaded
                // into an empty control.
                _orichTextBoxVREditor.ResetText();
                _orichTextBoxVREditor.Refresh();
                retValue = OpenTemplateFile(sTemplateFile, nSelectedIndex);

                if (!retValue)
                {
                    isModalWindowShown = true;//set the modal window shown flag
                    MessageBox.Show(string.Format(Glossary.GetString(4444), sTemplateName), 
                        Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isModalWindowShown = false;//reset the modal window shown flag
                    if(-1 != _nOpenTemplateIndex)
                    {
                        vreTemplateTBCmbTemplates.SelectedIndex = _nOpenTemplateIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ChangeTemplate", ex.Message);
            }

            // Reached after success, a failed open or a logged exception.
            _bTempalteChanging = false;
            return retValue;
        }
       
        #endregion

        /// <summary>
        /// Get the details from VR dll and set the VR tag values
        /// </summary>
        /// <param name="nState">int nState:(0/1)-Save or Complete the document in standalone,(2)-Finish recording in standalone and VR is LockWait or Completed State,
        /// (3)-Finsh recording in standalone and VR is not LockWait or Completed State</param>
        public void SetVRTagValues(int nState)
        {
            // Collects file, recognition and user details and writes them into the editor's
            // bracketed tags. States 0 and 1 fill only the shared tags. State 2 also adds the file
            // name, duration and VR completion time, and state 3 adds transcriptionist details and
            // the finish time and blanks several tags. Elapsed milliseconds for the file lookup
            // and for the whole call are logged.
            int nStartTime = Environment.TickCount;
            try
            {
                DORVETROFile oDORVETROFile = new DORVETROFile();
                ODMSVRDetails oODMSVRDetails = new ODMSVRDetails();
                DORVETROUser oDORVETROUser = new DORVETROUser();
                Helper oHelper = new Helper();
                int nStartFileDetails = Environment.TickCount;
                // Each Fill method logs and swallows its own exceptions, so a failure leaves some
                // fields at their defaults while tag filling carries on.
                FillFileDetails(ref oDORVETROFile);
                int nTimeTakenForFileDetails = Environment.TickCount - nStartFileDetails;
                VRLog.Output(VRLog.LogType.Info, "VREMainWnd****", "FillFileDetails", "Read File details to fill in VR Tags: " + nTimeTakenForFileDetails);
                FillVRDetails(ref oODMSVRDetails);
                // Standalone mode takes all user details from Helper. Otherwise the identity comes
                // from the workgroup author settings, and only Company is taken from Helper.
                if (_bStandalone)
                {
                    oHelper.FillUserDetailsStandalone(ref oDORVETROUser);
                }
                else
                {
                    FillUserDetailsWorkgroup(ref oDORVETROUser);
                    DORVETROUser tmpDORVETROUser = new DORVETROUser();
                    oHelper.FillUserDetailsStandalone(ref tmpDORVETROUser);
                    oDORVETROUser.Company = tmpDORVETROUser.Company;
                }

                // Only state 3 sets this, and it changes every ReplaceTag call that passes it:
                // with false an empty value leaves the tag in the text, with true the tag is
                // removed.
                bool bReplaceWithBlank = false;

                if (nState > 1)
                {
                    string strFinishDateTime = String.Empty;
                    if (3 == nState)
                    {
                        // update details which are captured
                        bReplaceWithBlank = true;
                        // State 3 fills the transcriptionist tags from the same user details that
                        // later fill the author tags.
                        ReplaceTag("[TRANSCRIPTIONIST_LOGIN_ID]", oDORVETROUser.UserName, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTIONIST_FULL_NAME]", oDORVETROUser.FullName, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTIONIST_LAST_NAME]", oDORVETROUser.LastName, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTIONIST_FIRST_NAME]", oDORVETROUser.FirstName, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTIONIST_DEPARTMENT]", oDORVETROUser.Department, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTIONIST_COMPANY]", oDORVETROUser.Company, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTIONIST_TEL]", oDORVETROUser.Telephone, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTIONIST_EMAIL]", oDORVETROUser.Email, bReplaceWithBlank);
                        ReplaceTag("[TRANSCRIPTION_START_DATE_TIME]", FormatDateTime(oDORVETROFile.CreateDate), bReplaceWithBlank);
                        // FinishDateTime is kept on the window, and its formatted text is reused
                        // below for the VR completion tag.
                        FinishDateTime = DateTime.Now;
                        strFinishDateTime = FormatDateTime(FinishDateTime);
                        // Always deleted when the formatted value is empty, whatever
                        // bReplaceWithBlank says.
                        ReplaceTag("[TRANSCRIPTION_FINISH_DATE_TIME]", strFinishDateTime, true);
                        // clear other tags
                        ReplaceTag("[DOWNLOADED_DATE_TIME]", "", true);
                        ReplaceTag("[EMAIL_FTP_SENDER]", "", true);
                        ReplaceTag("[EMAIL_FTP_RECEIVER]", "", true);
                        ReplaceTag("[EMAIL_FTP_RECEIVE_DATE_TIME]", "", true);
                        ReplaceTag("[VR_START_POSITION]", "", true);
                    }
                    ReplaceTag("[FILE_NAME]", oDORVETROFile.FileName, bReplaceWithBlank);
                    ReplaceTag("[DURATION]", oDORVETROFile.RecordingTime, bReplaceWithBlank);
                    // In state 2 no finish time was captured, so the VR completion tag gets the
                    // current time.
                    if (strFinishDateTime == String.Empty)
                    {
                        strFinishDateTime = FormatDateTime(DateTime.Now);
                    }
                    ReplaceTag("[VR_COMPLETED_DATE_TIME]", strFinishDateTime, bReplaceWithBlank);
                    // A completed date still at DateTime.MinValue is replaced by the current time
                    // before the completed-date tag below is filled. In states 0 and 1 the date is
                    // left as read from the recording.
                    if (oDORVETROFile.CompletedDate == DateTime.MinValue)
                    {
                        oDORVETROFile.CompletedDate = DateTime.Now;
                    }
                }
                ReplaceTag("[AUTHOR_ID]", oDORVETROFile.AuthorID, bReplaceWithBlank);
                ReplaceTag("[WORKTYPE_ID]", oDORVETROFile.WorkTypeID, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_1]", oDORVETROFile.OptionItemName1, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_1]", oDORVETROFile.OptionItemValue1, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_2]", oDORVETROFile.OptionItemName2, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_2]", oDORVETROFile.OptionItemValue2, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_3]", oDORVETROFile.OptionItemName3, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_3]", oDORVETROFile.OptionItemValue3, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_4]", oDORVETROFile.OptionItemName4, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_4]", oDORVETROFile.OptionItemValue4, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_5]", oDORVETROFile.OptionItemName5, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_5]", oDORVETROFile.OptionItemValue5, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_6]", oDORVETROFile.OptionItemName6, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_6]", oDORVETROFile.OptionItemValue6, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_7]", oDORVETROFile.OptionItemName7, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_7]", oDORVETROFile.OptionItemValue7, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_8]", oDORVETROFile.OptionItemName8, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_8]", oDORVETROFile.OptionItemValue8, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_9]", oDORVETROFile.OptionItemName9, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_9]", oDORVETROFile.OptionItemValue9, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_NAME_10]", oDORVETROFile.OptionItemName10, bReplaceWithBlank);
                ReplaceTag("[OPTION_ITEM_VALUE_10]", oDORVETROFile.OptionItemValue10, bReplaceWithBlank);
                ReplaceTag("[COMMENT]", oDORVETROFile.Comment, bReplaceWithBlank);
                ReplaceTag("[PRIORITY]", oDORVETROFile.Priority, bReplaceWithBlank);
                // The priority level is written only for 0 to 15; anything else is passed as an
                // empty value, which removes the tag in state 3 and leaves it otherwise. Example:
                // level 16 in state 0 keeps [PRIORITY_LEVEL] in the text.
                if ((oDORVETROFile.PriorityLevel >= 0) && (oDORVETROFile.PriorityLevel < 16))
                {
                    ReplaceTag("[PRIORITY_LEVEL]", oDORVETROFile.PriorityLevel.ToString(), bReplaceWithBlank);
                }
                else
                {
                    ReplaceTag("[PRIORITY_LEVEL]", "", bReplaceWithBlank);
                }
                // Job numbers 1 through 99999999 are written. Zero, negative or larger values are
                // treated like an empty value, with the same state-dependent result as the
                // priority level.
                if ((oDORVETROFile.JobNumber > 0) && (oDORVETROFile.JobNumber <= 99999999))
                {
                    ReplaceTag("[JOB_NUMBER]", oDORVETROFile.JobNumber.ToString(), bReplaceWithBlank);
                }
                else
                {
                    ReplaceTag("[JOB_NUMBER]", "", bReplaceWithBlank);
                }
                ReplaceTag("[CREATED_DATE_TIME]", FormatDateTime(oDORVETROFile.CreateDate), bReplaceWithBlank);
                ReplaceTag("[COMPLETED_DATE_TIME]", FormatDateTime(oDORVETROFile.CompletedDate), bReplaceWithBlank);
                ReplaceTag("[VR_DNS_VERSION]", oODMSVRDetails.DNSVersion, bReplaceWithBlank);
                ReplaceTag("[VR_DNS_USER_PROFILE]", oODMSVRDetails.DNSUserName, bReplaceWithBlank);
                ReplaceTag("[VR_PERFORMED_BY]", oODMSVRDetails.VRPerformedUser, bReplaceWithBlank);
                ReplaceTag("[VR_DNS_VOCABULARY]", oODMSVRDetails.DNSVocabulary, bReplaceWithBlank);
                ReplaceTag("[VR_DNS_DICTATION_SOURCE]", oODMSVRDetails.DNSDictationSource, bReplaceWithBlank);
                ReplaceTag("[VR_WORKSTATION]", oODMSVRDetails.VRWorkstation, bReplaceWithBlank);
                // The author tags use the same user object as the transcriptionist tags in state
                // 3.
                ReplaceTag("[AUTHOR_LOGIN_ID]", oDORVETROUser.UserName, bReplaceWithBlank);
                ReplaceTag("[AUTHOR_FULL_NAME]", oDORVETROUser.FullName, bReplaceWithBlank);
                ReplaceTag("[AUTHOR_LAST_NAME]", oDORVETROUser.LastName, bReplaceWithBlank);
                ReplaceTag("[AUTHOR_FIRST_NAME]", oDORVETROUser.FirstName, bReplaceWithBlank);
                ReplaceTag("[AUTHOR_COMPANY]", oDORVETROUser.Company, bReplaceWithBlank);
                ReplaceTag("[AUTHOR_DEPARTMENT]", oDORVETROUser.Department, bReplaceWithBlank);
                ReplaceTag("[AUTHOR_TEL]", oDORVETROUser.Telephone, bReplaceWithBlank);
                ReplaceTag("[AUTHOR_EMAIL]", oDORVETROUser.Email, bReplaceWithBlank);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "SetVRTagValues", ex.Message);
            }
            // Logged after the catch so the timing is recorded even when filling fails partway.
            int nTimeTaken = Environment.TickCount - nStartTime;
            VRLog.Output(VRLog.LogType.Info, "VREMainWnd****", "SetVRTagValues", "Update values in VR Tags: " + nTimeTaken);
        }

        /// <summary>
        /// This Method is used to fill the all Dictation VR details
        /// </summary>
        /// <param name="oODMSVRDetails"></param>
        public void FillVRDetails(ref ODMSVRDetails oODMSVRDetails)
        {
            // Fills recognition details from the user mapping rule, the engine and the process
            // environment. The version is joined as major.minor.revision, so 15, 3 and 0 give
            // "15.3.0". If a step throws, later fields keep their previous values.
            try
            {
                oODMSVRDetails.DNSUserName = _oCfgWfVRUserMapRule.strDnsProfile;
                oODMSVRDetails.DNSVocabulary = _oCfgWfVRUserMapRule.strVocabulary;
                oODMSVRDetails.DNSDictationSource = VRModuleLib.Dictation.DictationSource.GetFriendlyName(_oCfgWfVRUserMapRule.uiDicSourceRT);
                oODMSVRDetails.VRCompletedDate = DateTime.Now;
                short nMajorVer = 0;
                short nMinorVer = 0;
                short nRevision = 0;
                _oVRManager.GetEngineVersion(ref nMajorVer, ref nMinorVer, ref nRevision);
                oODMSVRDetails.DNSVersion = nMajorVer.ToString() + "." + nMinorVer.ToString() + "." + nRevision.ToString();
                oODMSVRDetails.VRPerformedUser = Environment.UserName;
                oODMSVRDetails.VRWorkstation = Environment.MachineName;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FillVRDetails", ex.Message);
            }
        }

        /// <summary>
        /// This Method is used to fill the all Dictation File details
        /// </summary>
        /// <param name="oDORVETROFile"></param>
        public void FillFileDetails(ref DORVETROFile oDORVETROFile)
        {
            // Copies the current dictation's header fields into oDORVETROFile. The create and
            // completed dates come from the recording start and end times held by
            // vrEventOperation.
            try
            {
                oDORVETROFile.AuthorID = vrEventOperation.CurrentDictation.AuthorID;
                oDORVETROFile.FileName = vrEventOperation.CurrentDictation.FileName;
                oDORVETROFile.WorkTypeID = vrEventOperation.CurrentDictation.WorkTypeID;
                oDORVETROFile.Comment = vrEventOperation.CurrentDictation.Notes;
                // The priority text is one of two glossary strings, chosen by whether the status
                // is Urgency.
                oDORVETROFile.Priority = (vrEventOperation.CurrentDictation.PriorityStatus == DssPriorityStatus.Urgency) ? Glossary.GetString(1153) : Glossary.GetString(1108);
                oDORVETROFile.PriorityLevel = vrEventOperation.CurrentDictation.PriorityLevel;
                int nNextNumber = 0;
                // A job number is requested from JobNumber on every call, so each SetVRTagValues
                // run asks for one.
                JobNumber.GetNextNumber(out nNextNumber);
                oDORVETROFile.JobNumber = nNextNumber;
                oDORVETROFile.CreateDate = vrEventOperation.recStartTime;
                oDORVETROFile.CompletedDate = vrEventOperation.recEndTime;
                // Only the first ten option items reach the file object; FillOptionItemData has no
                // slot for the rest.
                DssOptionItem[] optionItems = vrEventOperation.CurrentDictation.OptionItemData.ToArray();
                FillOptionItemData(optionItems, ref oDORVETROFile);
                // The recording length is read from the header of the file at DictationSavePath.
                // If no header control is returned, RecordingTime stays unset and the duration tag
                // is handled as empty.
                DssHeaderControl tmpDssHeaderControl = DssHeaderControl.GetHeaderControl(oFileOperations.DictationSavePath, false);
                if (tmpDssHeaderControl != null)
                {
                    oDORVETROFile.RecordingTime = GetRecordingTimeString(tmpDssHeaderControl.RecTimeLength);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FillFileDetails", ex.Message);
            }
        }

        /// <summary>
        /// This Method is used to fill the Option Item Data
        /// </summary>
        /// <param name="optionItems"></param>
        /// <param name="oDORVETROFile"></param>
        public void FillOptionItemData(DssOptionItem[] optionItems, ref DORVETROFile oDORVETROFile)
        {
            // Copies option items by position into the ten numbered name and value slots, taking
            // each value from the item's Id. Items past the tenth are looped over but match no
            // case, and with fewer items the remaining slots are left as they were. Example: three
            // items fill slots 1 to 3.
            try
            {
                for (int i = 0; i < optionItems.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            oDORVETROFile.OptionItemName1 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue1 = optionItems[i].Id;
                            break;
                        case 1:
                            oDORVETROFile.OptionItemName2 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue2 = optionItems[i].Id;
                            break;
                        case 2:
                            oDORVETROFile.OptionItemName3 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue3 = optionItems[i].Id;
                            break;
                        case 3:
                            oDORVETROFile.OptionItemName4 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue4 = optionItems[i].Id;
                            break;
                        case 4:
                            oDORVETROFile.OptionItemName5 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue5 = optionItems[i].Id;
                            break;
                        case 5:
                            oDORVETROFile.OptionItemName6 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue6 = optionItems[i].Id;
                            break;
                        case 6:
                            oDORVETROFile.OptionItemName7 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue7 = optionItems[i].Id;
                            break;
                        case 7:
                            oDORVETROFile.OptionItemName8 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue8 = optionItems[i].Id;
                            break;
                        case 8:
                            oDORVETROFile.OptionItemName9 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue9 = optionItems[i].Id;
                            break;
                        case 9:
                            oDORVETROFile.OptionItemName10 = optionItems[i].Name;
                            oDORVETROFile.OptionItemValue10 = optionItems[i].Id;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FillOptionItemData", ex.Message);
            }
        }

        /// <summary>
        /// This Method is used to fill the User data for Workgroup
        /// </summary>
        /// <param name="oDORVETROUser"></param>
        public void FillUserDetailsWorkgroup(ref DORVETROUser oDORVETROUser)
        {
            // Domain, login name and workstation come from the process environment, and names,
            // department, phone and email come from the author identifier in the option manager.
            // If that identifier comes back null, the first access throws and is logged, and the
            // remaining fields stay unset. Company is not set here; SetVRTagValues takes it from
            // Helper.
            try
            {
                oDORVETROUser.UserDomain = Environment.UserDomainName;
                oDORVETROUser.UserName = Environment.UserName;
                oDORVETROUser.Workstation = Environment.MachineName;
                CfgIdAuthorIdentifier oCfgAuthIdfier = null;
                _oIOptionManager.GetCfgIdAuthorIdentifier(out oCfgAuthIdfier);
                oDORVETROUser.FullName = oCfgAuthIdfier.strFullName;
                oDORVETROUser.LastName = oCfgAuthIdfier.strLastName;
                oDORVETROUser.FirstName = oCfgAuthIdfier.strFirstName;
                oDORVETROUser.Department = oCfgAuthIdfier.strDepartment;
                oDORVETROUser.Telephone = oCfgAuthIdfier.strPhoneNumber;
                oDORVETROUser.Email = oCfgAuthIdfier.strEmailAddress;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FillUserDetailsWorkgroup", ex.Message);
            }
        }

        /// <summary>
        /// Format and return the recordingTime.
        /// </summary>
        /// <param name="recordingTime"></param>
        /// <returns></returns>
        private string GetRecordingTimeString(int recordingTime)
        {
            // Turns milliseconds into hh:mm:ss, dropping leftover milliseconds. Example: 3725400
            // becomes 3725 seconds, then 1 hour with 125 seconds left, then 2 minutes and 5
            // seconds, giving "01:02:05". Hours are padded to two digits but not capped, so 100
            // hours shows as "100".
            string RecTimeStr = String.Empty;
            try
            {
                int hour = 0, minute = 0, second = 0;
                recordingTime /= 1000;
                hour = recordingTime / 3600;
                recordingTime = recordingTime % 3600;
                minute = recordingTime / 60;
                second = recordingTime % 60;

                RecTimeStr = string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "GetRecordingTimeString", ex.Message);
            }

            return RecTimeStr;
        }

        /// <summary>
        /// Replaces every occurrence of sTag in the editor with sValue. A null or empty value
        /// removes the tag only when bDeleteTag is true; otherwise the tag is left in place.
        /// </summary>
        private void ReplaceTag(string sTag, string sValue, bool bDeleteTag = false)
        {
            try
            {
                string sReplaceWith = string.Empty;

                if (string.IsNullOrEmpty(sValue))
                {
                    if (!bDeleteTag)
                    {
                        return;
                    }
                }
                else
                {
                    sReplaceWith = sValue;
                }

                // RichTextBox.Find searches the whole text and selects the match, so assigning
                // SelectedText overwrites the tag. The loop ends when Find returns -1.
                while (_orichTextBoxVREditor.Find(sTag) >= 0)
                {
                    _orichTextBoxVREditor.SelectedText = sReplaceWith;
                    _orichTextBoxVREditor.SelectionLength = 0;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReplaceTag", ex.Message);
            }
        }

        private string FormatDateTime(string strDate)
        {
            // Parses the string with Convert.ToDateTime under the current culture and prints it
            // with that culture's short date pattern and long time pattern joined by a space, for
            // example "M/d/yyyy h:mm:ss tt" under en-US. A null string parses to
            // DateTime.MinValue, whose date equals default(DateTime), so the result is empty. A
            // string that fails to parse is logged and also gives an empty result.
            string retValue = string.Empty;

            try
            {
                DateTime oCompliedDate = Convert.ToDateTime(strDate);
                //compare the date with default value initialized by Helper class
                if (oCompliedDate.Date == default(DateTime).Date)
                {
                    return retValue;
                }
                DateTimeFormatInfo oDtiFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                retValue = oCompliedDate.ToString(oDtiFormatInfo.ShortDatePattern + " " + oDtiFormatInfo.LongTimePattern);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FormatDateTime", ex.Message);
            }

            return retValue;
        }
    }
}
