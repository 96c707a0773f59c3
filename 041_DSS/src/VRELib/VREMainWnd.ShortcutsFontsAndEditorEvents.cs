/*
 * Runs the main editor window's runtime behaviour: it maps hotkey settings onto menu shortcuts,
 * starts the recognition engine when the form is first shown, handles training and the
 * shared-usage warning, and handles font, volume, edit and toolbar events. Start-up is staged.
 * VREMainWnd_Shown keeps the form hidden, brings up the engine and editor, and then either calls
 * ActivateVRE or starts the audio setup wizard and returns early. In the wizard case
 * CompleteTraining later calls ActivateVRE because _bWindowInitialized is still false. The flags
 * isModalWindowShown, _bAudioSetupWizardVisible and _nTrainingStatus are shared with other parts
 * of the class that read them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using VREngineLib;
using VRMCommon;
using DSS.GUIResourceLib;
using DictationModuleLib = VRModuleLib.Dictation;
using VRModuleLib;

using DSS.GUIControlLib;
using static DSS.GUIControlLib.CommonMethods;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Button;
using Microsoft.Win32;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO.Pipes;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
namespace VRELib
{
	public partial class VREMainWnd : Form
	{
		#region Global Hotkey Events
		/// <summary>
		/// Responding message by changing the hotkey in option.
		/// </summary>
		public void ShortcutRefreshEvent(uint name, uint stroke)
        {
            try
            {
                // If ConvertKeyData fails it returns null, so reading KeysList on the next line
                // throws and is logged by this method's catch.
                KeyAndString curHotkey = ConvertKeyData(stroke);
                List<Keys> keyList = curHotkey.KeysList;
                string keyDisplayName = curHotkey.KeyName;

                switch ((CommonMethods.HotkeyCommandType)name)
                {
                    case CommonMethods.HotkeyCommandType.FastForward:
                        ShortCutSet(vreDictationMIFastForward, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.FinishDictation:
                        ShortCutSet(vreFileMIFinished, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.Cancel:
                        ShortCutSet(vreFileMICancel, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.JumpToEnd:
                        ShortCutSet(vreDictationMIEnd, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.JumpToTop:
                        ShortCutSet(vreDictationMIHome, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.PendingDictation:
                        ShortCutSet(vreFileMIPending, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.PlayStop:
                        ShortCutSet(vreDictationMIPlayStop, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.Record:
                        ShortCutSet(vreDictationMIRecord, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.Redo:
                        ShortCutSet(vreEditMIRedo, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.Rewind:
                        ShortCutSet(vreDictationMIRewind, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchPriority:
                        ShortCutSet(vreVoiceInfoMICPHigh, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.Undo:
                        ShortCutSet(vreEditMIUndo, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.VolumeUp:
                        ShortCutSet(vreDictationMIVolUp, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.VolumeDown:
                        ShortCutSet(vreDictationMIVolDown, keyList, keyDisplayName);
                        break;

                    case CommonMethods.HotkeyCommandType.CopyToClipboard_VR:
                        ShortCutSet(vreFileMICopyToClipboard, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.SendForCorrection:
                        ShortCutSet(vreFileMISendForCorrection, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.ShowCorrectionDialog:
                        ShortCutSet(vreDNSCommandsMICorrectionDialog, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.ShowSpellDialog:
                        ShortCutSet(vreDNSCommandsMISpellDialog, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.TrainWord:
                        ShortCutSet(vreDNSCommandsMITrainWord, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.AddNewWord:
                        ShortCutSet(vreDNSCommandsMIAddNewWord, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.StartDragonAudioSetupWizard:
                        ShortCutSet(vreDNSCommandsMIDragonAudioSetupWizard, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.CreateNewCommand:
                        ShortCutSet(vreDNSCommandsMICreateNewCommand, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchToNormalMode:
                        ShortCutSet(vreDictationMIModeNormal, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchToDictationMode:
                        ShortCutSet(vreDictationMIModeDictation, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchToCommandMode:
                        ShortCutSet(vreDictationMIModeCommand, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchToSpellMode:
                        ShortCutSet(vreDictationMIModeSpell, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchToNumbersMode:
                        ShortCutSet(vreDictationMIModeNumbers, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.NextField:
                        ShortCutSet(vreEditMINextField, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.PreviousField:
                        ShortCutSet(vreEditMIPreviousField, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.ClearFieldDelimiters:
                        ShortCutSet(vreEditMIClearFieldDelimiters, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.CompoundWords:
                        ShortCutSet(vreEditMICompoundWords, keyList, keyDisplayName);
                        break;                    	
                    case CommonMethods.HotkeyCommandType.CapitalizeWord:
                        ShortCutSet(vreEditMICapitalizeWord, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.MicrophoneSleepOn:
                        ShortCutSet(vreDictationMIMicSleepWakeUp, keyList, keyDisplayName);
                        break;
                    case CommonMethods.HotkeyCommandType.Template:
                        ShortCutSet(vreFileMITemplate, keyList, keyDisplayName);
                        break;
                    // The remaining command types get no menu update here, so their strokes leave
                    // every menu shortcut unchanged.
                    case CommonMethods.HotkeyCommandType.Stop:
                        break;
                    case CommonMethods.HotkeyCommandType.NextIndexMark:
                        break;
                    case CommonMethods.HotkeyCommandType.PreviousIndexMark:
                        break;
                    case CommonMethods.HotkeyCommandType.NextVerbalComment:
                        break;
                    case CommonMethods.HotkeyCommandType.PreviousVerbalComment:
                        break;
                    case CommonMethods.HotkeyCommandType.RecordVerbalComment:
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchConferenceDictation:
                        break;
                    case CommonMethods.HotkeyCommandType.SwitchInsertOverwrite:
                        break;
                    case CommonMethods.HotkeyCommandType.ChangeSavingFolder:
                        break;
                    case CommonMethods.HotkeyCommandType.SendnotSendFinished:
                        break;
                    case CommonMethods.HotkeyCommandType.DeleteInstruction:
                        break;
                    case CommonMethods.HotkeyCommandType.SelectNextWord:
                        break;
                    case CommonMethods.HotkeyCommandType.SelectPreviousWord:
                        break;
                    case CommonMethods.HotkeyCommandType.MoveCursorBackward:
                        break;
                    case CommonMethods.HotkeyCommandType.MoveCursorForward:
                        break;
                    case CommonMethods.HotkeyCommandType.Cut:
                        break;
                    case CommonMethods.HotkeyCommandType.Copy:
                        break;
                    case CommonMethods.HotkeyCommandType.Paste:
                        break;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "ShortcutRefreshEvent", ex.Message);
            }
        }

        /// <summary>
        /// Splits a packed key value into a Keys list and a display string. The bits 0x20000,
        /// 0x10000 and 0x40000 are the WinForms Keys.Control, Keys.Shift and Keys.Alt flags. The
        /// display order is always Ctrl, Shift, Alt, then the key, whatever order the bits are in.
        /// </summary>
        private KeyAndString ConvertKeyData(uint code)
        {
            try
            {
                KeyAndString curHotkey = new KeyAndString();
                List<Keys> curKeyList = new List<Keys>();
                List<string> curStringList = new List<string>();
                const string spliter = "+";
                // Each modifier bit is subtracted once it is recorded, so only the plain key code
                // is left for KeyEventArgs. For example, 0x20053 gives [Control, S] and "Ctrl+S",
                // and 0x70070 gives "Ctrl+Shift+Alt+F1".
                if ((code & 0x20000) == 0x20000)
                {
                    curKeyList.Add(Keys.Control);
                    curStringList.Add("Ctrl");
                    code -= 0x20000;
                }
                if ((code & 0x10000) == 0x10000)
                {
                    curKeyList.Add(Keys.Shift);
                    curStringList.Add("Shift");
                    code -= 0x10000;
                }
                if ((code & 0x40000) == 0x40000)
                {
                    curKeyList.Add(Keys.Alt);
                    curStringList.Add("Alt");
                    code -= 0x40000;
                }
                // KeyEventArgs.KeyCode masks off any remaining modifier bits. If only modifiers
                // were set, KeyCode is None and only the modifier names are joined, for example
                // "Ctrl+Shift".
                KeyEventArgs hkArgs = new KeyEventArgs((Keys)code);

                if (hkArgs.KeyCode != Keys.None)
                {
                    curKeyList.Add(hkArgs.KeyCode);
                    curStringList.Add(hkArgs.KeyCode.ToString());
                }
                string[] stringList = curStringList.ToArray();
                string keyName = string.Join(spliter, stringList);
                curHotkey.KeyName = keyName;
                curHotkey.KeysList = curKeyList;
                return curHotkey;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "ConvertKeyData", ex.Message);
            }
            // Reached only after an exception, so callers get null instead of a partial result.
            return null;
        }

        /// <summary>
        /// ShortCutSet for Menu Item
        /// </summary>
        private void ShortCutSet(object item, List<Keys> keysList, string keyName)
        {
            try
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                int curHotkeyKeys = 0;
                for (int i = 0; i < keysList.Count; i++)
                    curHotkeyKeys = curHotkeyKeys | (int)keysList[i];
                // ToolStripMenuItem.ShortcutKeys rejects values that are not valid shortcuts, such
                // as a bare letter or a modifier with no key, with InvalidEnumArgumentException.
                // In that case the display string below is not updated either.
                menuItem.ShortcutKeys = (Keys)curHotkeyKeys;
                menuItem.ShortcutKeyDisplayString = keyName;
            }
            catch(InvalidEnumArgumentException iex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "ShortCutSet", iex.Message);

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "ShortCutSet", ex.Message);
            }
        }

        #endregion
        #region Window Event Methods

        /// <summary>
        /// Applies a typed font name only when Enter is pressed and the text exactly matches an
        /// entry in the list. Any other typed text is cleared instead of being applied.
        /// </summary>
        private void vreFontTBCmbFontName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == '\r')
				{
					if (vreFontTBCmbFontName.FindStringExact(vreFontTBCmbFontName.Text) > -1)
					{
						this._oTextEditorEx.SelectionFontName = vreFontTBCmbFontName.Text;
						// Focus goes back to the editor so typing continues in the document after
						// the font is chosen.
						this._orichTextBoxVREditor.Focus();
					}
					else
						vreFontTBCmbFontName.Text = "";
				}
			}
			catch(Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "vreFontTBCmbFontName_KeyPress", ex.Message);
			}
		}

		/// <summary>
		/// Applies a typed font size when Enter is pressed. The value must parse as a float within
		/// 1 to 1638 inclusive, so "0", "2000" or "abc" fall into the restore branch below.
		/// </summary>
		private void vreFontTBCmbFontSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == '\r')
				{
					float fsize;
					if (!float.TryParse(vreFontTBCmbFontSize.Text, out fsize) || fsize < 1 || fsize > 1638)
					{
						// SelectionFont is null when the selection mixes fonts. Then nothing is
						// restored, and the rejected text stays in the box.
						if (_orichTextBoxVREditor.SelectionFont != null)
						{
							fsize = _orichTextBoxVREditor.SelectionFont.Size;
							if (fsize != System.Convert.ToInt32(13))
								vreFontTBCmbFontSize.Text = fsize.ToString();
							else
								vreFontTBCmbFontSize.Text = "";
							vreFontTBCmbFontSize.Text = fsize.ToString();
							this._orichTextBoxVREditor.Focus();
						}
					}
					else
					{
						// Writing fsize back normalises the shown text, so "12.0" is shown as
						// "12".
						this._oTextEditorEx.SelectionFontSize = System.Convert.ToSingle(fsize);
						vreFontTBCmbFontSize.Text = fsize.ToString();
						this._orichTextBoxVREditor.Focus();
					}
				}
			}
			catch(Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "vreFontTBCmbFontSize_KeyPress", ex.Message);
			}
		}

		/// <summary>
		/// Runs once when the form first appears and drives the whole engine start-up while the
		/// window stays hidden. Each failure step closes the loading screen, logs, shows an error
		/// and closes the form, so the editor never appears half-initialised.
		/// </summary>
		private void VREMainWnd_Shown(object sender, EventArgs e)
		{
			try
			{
				this.Hide();		//protect form from opening till complete loading
				LoadingStatusScreen.ScreenMode = LoadingStatusScreen.Mode.Normal;	// Set Screen mode
				LoadingStatusScreen.ScreenTitle = _sAppName; // Set application name on  Status Sscreen.
				LoadingStatusScreen.ShowScreen(); // show loading screen.
				// DoEvents lets the loading screen paint before the blocking start-up calls below.
				Application.DoEvents();
				LoadingStatusScreen.SetNormalMsg(Glossary.GetString(3926));

                if (!VoiceRecognitionEventOperation.ModeChange())
                {
                    LoadingStatusScreen.CloseScreen();
                    VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VREMainWnd_Shown",
                                                "VoiceRecognitionEventOperation::ModeChange function failed");
                    MessageBox.Show("Failed to load real-time voice recognition module.", _sAppName,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                // InitializeEditor is timed in milliseconds with Environment.TickCount, and the
                // time is logged on both the failure and success paths.
                int start1 = Environment.TickCount;
				if (!this._oVRManager.InitializeEditor(this.Handle, this._orichTextBoxVREditor))
				{
                    int time1 = Environment.TickCount - start1;
                    VRLog.Output(VRLog.LogType.Info, "VRManager****", "InitializeEditor", "InitializeEditor: " + time1.ToString());
                    LoadingStatusScreen.CloseScreen();
					VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VREMainWnd_Shown", "VRManager::InitializeEditor function failed");
                    MessageBox.Show("Failed to load real-time voice recognition module.", _sAppName,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
                int time = Environment.TickCount -  start1;
                VRLog.Output(VRLog.LogType.Info, "VRManager****", "InitializeEditor", "InitializeEditor: " + time.ToString());

                // OpenSpeaker is only attempted after the editor is bound to this window handle.
                if (!this._oVRManager.OpenSpeaker())
                {
                    LoadingStatusScreen.CloseScreen();
                    VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VREMainWnd_Shown", "VRManager::OpenSpeaker function failed");
                    MessageBox.Show(Glossary.GetString(4192), _sAppName,
                                                    MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
                this._oVRManager.SubscribeDNSEvents();
				this._oVRManager.SetDNSResultBoxOption(true);
                // A per-user folder under the system temp path is created if absent, before later
                // steps that may write there.
                string sTempPath = System.IO.Path.GetTempPath() + "Minoza\\VRModule\\";
                if (!Directory.Exists(sTempPath))
                {
                    Directory.CreateDirectory(sTempPath);
                }
                this.SubscribeDNSEvents();
				// The file and command helper objects get the engine reference only after it has
				// opened successfully.
				this.oFileOperations.VREngine = this._oVRManager;
				oDragonCommandOperations.VREngine = _oVRManager;
				oDragonCommandOperations.AppName = _sAppName;
                LoadingStatusScreen.CloseScreen();
                // The YesNo prompt is only shown when the dictation source is untrained, because
                // && short-circuits. A trained source goes straight to ActivateVRE.
                if (!_oVRManager.IsDictationSourceTrained() && MessageBox.Show(Glossary.GetString(4019), _sAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					if (_oVRManager.StartDNSAudioSetupWizard(this.Handle.ToInt32()))
					{
						// When the wizard starts, the method returns with the window still hidden.
						// _nTrainingStatus 1 marks this stage, and CompleteTraining later
						// activates the window. The load-time log below is skipped on this path.
						_bAudioSetupWizardVisible = true;
						_nTrainingStatus = 1;
						return;
					}
					else
						ActivateVRE();
				}
				else
					ActivateVRE();

                // nVREStart is read here as the start tick of the whole load, so the logged figure
                // covers more than this method.
                int TimeTakenForLoad = Environment.TickCount - nVREStart;
                VRLog.Output(VRLog.LogType.Info, "VREMainWnd****", "VREMainWnd_Shown", "****Time taken to load VRE (Millisecons): " + TimeTakenForLoad.ToString());
			}
			catch(Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "VREMainWnd_Shown", ex.Message);
                MessageBox.Show("Failed to load real-time voice recognition module.", _sAppName,
                                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
		}

		/// <summary>
		/// Makes the window usable after start-up or after training. The font combos are disabled
		/// while LoadDictation runs and re-enabled afterwards. Menu and toolbar states are then
		/// derived from the loaded text.
		/// </summary>
		private void ActivateVRE()
		{
			try
			{
				vreFontTBCmbFontName.Text = "";
				vreFontTBCmbFontSize.Text = "";
				vreFontTBCmbFontName.Enabled = false;
				vreFontTBCmbFontSize.Enabled = false;
				System.Threading.Thread.Sleep(0);

				LoadDictation();
				this.Opacity = 100;
				vreFileMICopyToClipboard.Enabled = false;
				vreFileTBBtnCopyToClipboard.Enabled = false;
				this.Visible = true;
				this.Activate();
				// Setting TopMost on and then off brings the window to the front without leaving
				// it pinned above other windows.
				this.TopMost = true;
				this.TopMost = false;
				this.Focus();
				ShowDragonSharedUsageWarning();
				vretoolStripStatusMainWnd.Text = "";		//clear status bar
				// Once this is true, CompleteTraining does not call ActivateVRE a second time.
				this._bWindowInitialized = true;
				vreFontTBCmbFontName.Enabled = true;
				vreFontTBCmbFontSize.Enabled = true;
				EditorSelectionChanged();
				// Cleared after loading so that the loaded content is not treated as a user
				// change.
				this._bTextModified = false;
				this._orichTextBoxVREditor.Focus();

				// Whitespace-only text counts as empty for the word commands. Copy to clipboard
				// below only needs the untrimmed text to be non-empty, so text of "   " enables
				// copy but not capitalise or next/previous word.
				bool textOk = this._orichTextBoxVREditor.Text.TrimEnd() != string.Empty ? true : false;

				this.vreEditMICapitalizeWord.Enabled = this._bEditingEnabled && this._bAllowModify && textOk;
				this.vreEditTBBtnCapitalizeWord.Enabled = this._bEditingEnabled && this._bAllowModify && textOk;

				this.vreEditMISelectNextWord.Enabled = textOk && this._bEditingEnabled == true;
				this.vreEditTBBtnNextWord.Enabled = textOk && this._bEditingEnabled == true;

				this.vreEditMISelectPreviousWord.Enabled = textOk && this._bEditingEnabled == true;
				this.vreEditTBBtnPreviousWord.Enabled = textOk && this._bEditingEnabled == true;

				vreFileMICopyToClipboard.Enabled = this._orichTextBoxVREditor.Text != string.Empty ? true : false;
				vreFileTBBtnCopyToClipboard.Enabled = vreFileMICopyToClipboard.Enabled;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "ActivateVRE", ex.Message);
			}
		}

		/// <summary>
		/// Starts the engine's general training window (_nTrainingStatus 2) and shows an
		/// informational prompt. After a one-second wait, a sleeping engine means training has
		/// returned control. In that case the modal flags are cleared and the microphone state is
		/// reopened.
		/// </summary>
		private void ShowGeneralTrainingWindow()
		{
			try
			{
				if (_oVRManager.StartGeneralTrainingWindow(this.Handle.ToInt32()))
				{
					isModalWindowShown = true;
					_bAudioSetupWizardVisible = true;
					_nTrainingStatus = 2;
					string sPromptText = string.Format(Glossary.GetString(4060), Glossary.GetString(3705) + Glossary.GetString(4063));
					System.Windows.Forms.MessageBox.Show(this, sPromptText, _sAppName, System.Windows.Forms.MessageBoxButtons.OK);
					//It must wait the Dragon GeneralTrainning window to complete			
					System.Threading.Thread.Sleep(1000);	
					if (this._oVRManager.EngineState == VRModuleLib.Dictation.EngineStateConstants.vreStateRecognitionSleeping)		//modeless window deactivates this window
					{
						_bAudioSetupWizardVisible = false;
						isModalWindowShown = false;
						this._oVRManager.ChangeState(VRModuleLib.Dictation.EngineStateConstants.vreStateMicOpen);
					}
				}
			}
			catch (Exception ex)
			{
				// The modal flag is reset on failure so the window is not left treated as blocked
				// by a dialog.
				isModalWindowShown = false;
				VRLog.Output(VRLog.LogType.Error, _sClassName, "ShowTrainingWindow", ex.Message);
			}
		}
		/// <summary>
		/// Shows the shared-usage warning only when the option manager exists and the stored
		/// setting uiConflictConfirmationVRE equals 1. The dialog title depends on the module type
		/// and stays at its default for other types.
		/// </summary>
		private void ShowDragonSharedUsageWarning()
		{
			try
			{
				if (_oIOptionManager != null)
				{
					OptionManagement.CfgWfVRGeneral objCfgWfVRGeneral;
					this._oIOptionManager.GetCfgWfVRGeneral(out objCfgWfVRGeneral);
					if (objCfgWfVRGeneral != null)
					{
						if (objCfgWfVRGeneral.uiConflictConfirmationVRE == 1)
						{
							ConfirmationDialog sharedUsageWarningDialog = new ConfirmationDialog();
							string strDescription = string.Format(Glossary.GetString(4158), Glossary.GetString(3701)) ;
							sharedUsageWarningDialog.Description = strDescription;
							sharedUsageWarningDialog.CheckBoxText = Glossary.GetString(4159);
							if (_moduleType == OptionManagement.ModuleType.KNOWN_VOICE_RECOGNITION)
							{
								sharedUsageWarningDialog.Text = Glossary.GetString(3179);
							}
							else if (_moduleType == OptionManagement.ModuleType.KNOWN_VOICE_RECOGNITION_PLUS)
							{
								sharedUsageWarningDialog.Text = Glossary.GetString(3180);
							}
							sharedUsageWarningDialog.OkButtonText = Glossary.GetString(1110);
							sharedUsageWarningDialog.CheckState = false;
							sharedUsageWarningDialog.LockCheckBox = false;
							sharedUsageWarningDialog.StartPosition = FormStartPosition.CenterParent;
							// isModalWindowShown is true only while the dialog is open, and the
							// catch also resets it if showing fails.
							isModalWindowShown = true;
							sharedUsageWarningDialog.ShowDialog(this);
							isModalWindowShown = false;
							// Ticking the check box stores 0 in the setting, so later start-ups
							// skip the warning.
							if (sharedUsageWarningDialog.CheckState)
							{
								objCfgWfVRGeneral.uiConflictConfirmationVRE = 0;
								_oIOptionManager.SetCfgWfVRGeneral(objCfgWfVRGeneral);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "ShowDragonSharedUsageWarning", ex.Message);
				isModalWindowShown = false;
			}
		}	
		/// <summary>
		/// Continues start-up after a training stage. It chains to general training when the audio
		/// wizard finished but the source is still untrained, activates the window if this is still
		/// pending, and re-enables controls.
		/// </summary>
		private void CompleteTraining()
		{
			try
			{
				if (_oVRManager.IsAudioSetupWizardComplete() && !_oVRManager.IsDictationSourceTrained())
				{
					ShowGeneralTrainingWindow();
				}
				if (!_bWindowInitialized)
				{
					ActivateVRE();
				}
				EnableDisableControls_1(this._bAllowModify);
				EnableDisableControls_2(true);
			}
			catch (Exception ex)
			{
				// The catch repeats the activation and enabling, so the window still becomes
				// usable when a training check throws.
				VRLog.Output(VRLog.LogType.Error, _sClassName, "IsTrainingCompleted", ex.Message);
				if (!_bWindowInitialized)
				{
					ActivateVRE();
				}
				EnableDisableControls_1(_bAllowModify);
				EnableDisableControls_2(true);
			}
		}
		/// <summary>
		/// Applies a font picked from _oCmbFonts to the selection and mirrors the name into the
		/// toolbar font box, so both show the same font.
		/// </summary>
		private void Fonts_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (_oCmbFonts.SelectedItem != null)
			{
				_oTextEditorEx.SelectionFontName = _oCmbFonts.SelectedItem.ToString();
				vreFontTBCmbFontName.Text = _oCmbFonts.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// The selected item must parse as a float. An item such as "12" is applied and mirrored,
		/// and a non-numeric item changes nothing.
		/// </summary>
		private void FontSize_SelectionChangeCommitted(object sender, EventArgs e)
		{
			float fsize;
			if (_oCmbFontSize.SelectedItem != null && float.TryParse(_oCmbFontSize.SelectedItem.ToString(), out fsize))
			{
				_oTextEditorEx.SelectionFontSize = fsize;
				vreFontTBCmbFontSize.Text = _oCmbFontSize.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Returns focus to the editor after either font drop-down closes.
		/// </summary>
		private void vreFontTBCmbFontName_DropDownClosed(object sender, EventArgs e)
		{
			_orichTextBoxVREditor.Focus();
		}

		private void vreFontTBCmbFontSize_DropDownClosed(object sender, EventArgs e)
		{
			_orichTextBoxVREditor.Focus();
		}

        /// <summary>
        /// Returns true when the priority status was switched and the priority image refreshed, and
        /// false when either step threw.
        /// </summary>
        private bool oVoiceInformationOperations_OnChangePriority()
        {
            try
            {
				VoiceRecognitionEventOperation.SwitchPriorityStatus();
                ShowPriorityImage();
                return true;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "oVoiceInformationOperations_OnChangePriority", ex.Message);
            }
            return false;
        }

		/// <summary>
		/// Dispatches edit actions from the edit operations object. Undo and Redo run only when the
		/// editor allows them, then call VREditor_SelectionChanged directly to refresh
		/// selection-dependent state. The method returns true even when an action failed and was
		/// logged.
		/// </summary>
		private bool oEditOperations_OnEdit(EditorOperation action)
		{
			try
			{
				if (action == EditorOperation.Undo)
				{
					if (_orichTextBoxVREditor.CanUndo)
					{
						_orichTextBoxVREditor.Undo();

						VREditor_SelectionChanged(null, null);
					}
				}
				else if (action == EditorOperation.Redo)
				{
					if (_orichTextBoxVREditor.CanRedo)
					{
						_orichTextBoxVREditor.Redo();

						VREditor_SelectionChanged(null, null);
					}
				}
				else if (action == EditorOperation.SelectNextWord)
				{
					this.SelectNextWord();
				}
				else if (action == EditorOperation.SelectPreviousWord)
				{
					this.SelectPreviousWord();
				}
				else if (action == EditorOperation.Capitalize)
				{
					// SyncSelection is called both before and after the current word is selected,
					// and CapSelection then works on whatever selection the editor holds.
					this._oVRManager.SyncSelection();
					this.SelectCurrentWord();
					this._oVRManager.SyncSelection();
					this.CapSelection();
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "oEditOperations_OnEdit", ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Writes the editor content to the given path, deleting any existing file first. When
		/// _nOpenTemplateIndex is 0 or -1, a space is first appended to the editor text itself.
		/// Only IOException is caught and turned into false. Other exceptions reach the caller, and
		/// bCheckEmptyDocument is not read here.
		/// </summary>
		private bool SaveEditorContent(string sDocumentsavePath,bool bCheckEmptyDocument)
		{
			try
			{
                if (File.Exists(sDocumentsavePath))
				{
					File.Delete(sDocumentsavePath);
				}
				if (this._orichTextBoxVREditor._oVREditor._nOpenTemplateIndex == 0 || this._orichTextBoxVREditor._oVREditor._nOpenTemplateIndex == -1)
				{
					this._orichTextBoxVREditor.AppendText(" ");
				}
				this._orichTextBoxVREditor.SaveFileEx(sDocumentsavePath);
			}
			catch (IOException ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "SaveEditorContent", ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Keeps the caret visible after a resize, but not while minimised.
		/// </summary>
		private void VREMainWnd_Resize(object sender, System.EventArgs e)
		{
			if (this.WindowState != FormWindowState.Minimized)
			{
				this._orichTextBoxVREditor.ScrollToCaret();
			}
		}

		/// <summary>
		/// Sets the volume menu items from the current system volume each time the menu opens,
		/// using the Vista or XP volume helper depending on _bWin7vista. For example, 100 disables
		/// Up and keeps Down enabled, 0 does the reverse, and 50 enables both.
		/// </summary>
		private void vreDictationMIVolume_DropDownOpening(object sender, System.EventArgs e)
		{
			try
			{
				int vol;

				if (_bWin7vista)
					vol = SysVolVista.GetVolume();
				else
					vol = SysVolXp.GetVolume();

				if (vol >= 100)
					vreDictationMIVolUp.Enabled = false;
				else
					vreDictationMIVolUp.Enabled = true;

				if (vol <= 0)
					vreDictationMIVolDown.Enabled = false;
				else
					vreDictationMIVolDown.Enabled = true;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, _sClassName, "vreDictationMIVolume_DropDownOpening", ex.Message);
			}

		}

		/// <summary>
		/// The three selection wrappers forward to _oVRUtil. Next and previous pass true, and
		/// current takes no argument.
		/// </summary>
		public void SelectNextWord()
		{
			this._oVRUtil.SelectNextWord(true);
		}

		public void SelectPreviousWord()
		{
			this._oVRUtil.SelectPreviousWord(true);
		}

		public void SelectCurrentWord()
		{
			this._oVRUtil.SelectCurrentWord();
		}

        /// <summary>
        /// Capitalises the current selection only when its first character is an ASCII lowercase
        /// letter. For example, "hELLO" becomes "Hello" and "x" becomes "X". In every case except
        /// an empty selection, the method ends by collapsing the caret to the end of the selection.
        /// </summary>
        private void CapSelection()
        {
            try
            {
                if (_orichTextBoxVREditor.SelectionLength < 1)
                    return;

                //Keeping selection
                string selected = _orichTextBoxVREditor.SelectedText;
                int selStart = _orichTextBoxVREditor.SelectionStart;
                int selLength = _orichTextBoxVREditor.SelectionLength;

                // The font is captured before replacing the text so its style can be restored if
                // the replacement comes back with a different style.
                Font f = new Font(_orichTextBoxVREditor.SelectionFont.FontFamily.Name,
                _orichTextBoxVREditor.SelectionFont.SizeInPoints, _orichTextBoxVREditor.SelectionFont.Style);

                // Text starting with an uppercase letter, a digit or a non-ASCII letter such as
                // "élan" is left unchanged, and only the caret moves.
                if (selected[0] >= 'a' && selected[0] <= 'z')
                {
                    selected = selected.ToLower();

                    if (selected.Length > 1)
                        selected = selected.Substring(0, 1).ToUpper() + selected.Substring(1);
                    else
                        selected = selected.ToUpper();

                    // The engine's SetSelText is tried first, and the editor's SelectedText is set
                    // directly only when that returns false.
                    if (!_oVRManager.SetSelText(selected))
                    {
                        _orichTextBoxVREditor.SelectedText = selected;
                    }
                    // Reselecting the same start and length works because capitalising does not
                    // change the text length.
                    _orichTextBoxVREditor.Select(selStart, selLength);

                    //Set the same font attribute as original text
                    if (_orichTextBoxVREditor.SelectionFont.Style != f.Style)
                        _orichTextBoxVREditor.SelectionFont = f;

                }
                // Moves the caret to just after the selection, so repeated capitalise commands do
                // not keep acting on the same word.
                _orichTextBoxVREditor.SelectionStart = _orichTextBoxVREditor.SelectionStart + _orichTextBoxVREditor.SelectionLength;
                _orichTextBoxVREditor.SelectionLength = 0;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, _sClassName, "CapSelection", ex.Message);
            }
        }

		/// <summary>
		/// Both volume items are re-enabled when the menu closes, so their shortcut keys keep
		/// working even at 0 or 100 percent.
		/// </summary>
		private void vreDictationMIVolume_DropDownClosed(object sender, System.EventArgs e)
		{
			vreDictationMIVolUp.Enabled = true;
			vreDictationMIVolDown.Enabled = true;
		}

		/// <summary>
		/// A double click on rewind or fast forward jumps to the start or end instead.
		/// </summary>
		private void vreDictationTBBtnRewind_DoubleClick(object sender, System.EventArgs e)
		{
			this.JumpToStart();
		}

		private void vreDictationTBBtnFastForward_DoubleClick(object sender, System.EventArgs e)
		{
			this.JumpToEnd();
		}

		/// <summary>
		/// Records size and location only when a user move or resize ends, so these fields hold the
		/// last value the user set.
		/// </summary>
		private void VREMainWnd_ResizeEnd(object sender, System.EventArgs e)
		{
			this._windowNormalSize = this.Size;
			this._windowNormalLocation = this.Location;
		}
		#endregion
		#region File Menu and Toolbar
		/// <summary>
		/// The toolbar button and the menu item share CopyTextToClipboard, and ActivateVRE keeps
		/// their Enabled states equal.
		/// </summary>
		private void vreFileTBBtnCopyToClipboard_Click(object sender, System.EventArgs e)
		{
			CopyTextToClipboard();
		}

		private void vreFileMICopyToClipboard_Click(object sender, System.EventArgs e)
		{
			CopyTextToClipboard();
		}

		/// <summary>
		/// The field navigation buttons and menu items all go through ExecuteDNSCommand with the
		/// matching KeyboardCommand value, so each toolbar and menu pair runs the same command.
		/// </summary>
		private void vreTemplateTBBtnPreviousField_Click(object sender, System.EventArgs e)
		{
			ExecuteDNSCommand((int)OptionManagement.KeyboardCommand.PreviousField);
		}

		private void vreEditMIPreviousField_Click(object sender, System.EventArgs e)
		{
			ExecuteDNSCommand((int)OptionManagement.KeyboardCommand.PreviousField);
		}

		private void vreTemplateTBBtnNextField_Click(object sender, System.EventArgs e)
		{
			ExecuteDNSCommand((int)OptionManagement.KeyboardCommand.NextField);
		}

		private void vreEditMINextField_Click(object sender, System.EventArgs e)
		{
			ExecuteDNSCommand((int)OptionManagement.KeyboardCommand.NextField);
		}

		private void vreTemplateTBBtnClearFieldDelimiters_Click(object sender, System.EventArgs e)
		{
			ExecuteDNSCommand((int)OptionManagement.KeyboardCommand.ClearFieldDelimiters);
		}

		private void vreEditMIClearFieldDelimiters_Click(object sender, System.EventArgs e)
		{
			ExecuteDNSCommand((int)OptionManagement.KeyboardCommand.ClearFieldDelimiters);
		}

		#endregion				
		#region DNSCommands Menu
		/// <summary>
		/// Opens the same create-new-command dialog as the DNS commands path through
		/// ShowCreateNewCommandDialog.
		/// </summary>
		private void vreDNSCommandsTBBtnCreateNewCommand_Click(object sender, System.EventArgs e)
		{
			ShowCreateNewCommandDialog();
		}
		#endregion
	}
}
