/*
 * Ends a dictation session, handles the toolbar buttons of the voice-recognition edit window, and
 * builds the device-commands toolbar from the selected recording device's configuration. Finishing
 * stops the recognizer, turns the audio controls off, writes the output through
 * oFileOperations.Finished, and closes the form only when that returns 1. Most click handlers hand
 * off to other methods of this form or to the operation objects it holds. The Dragon profile
 * helpers keep only the configured profile mappings whose speaker exists in the speaker directory,
 * then pick which entry the dialog preselects. Volume values are clamped to 0..100 and sent to the
 * Vista or XP volume helper, chosen by _bWin7vista; failures are logged through VRLog and not
 * rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using VRELib;
using OptionManagement;
using DSS.GUIResourceLib;
using DSS.GUIControlLib;

namespace VRELib
{
    /// <summary>
    /// 音声認識編集ウィンドウの実装
    /// </summary>
    public partial class VREMainWnd : System.Windows.Forms.Form
    {
        /// <summary>
        /// 音声認識編集ウィンドウで入力をやめた時の処理を実行する
        /// </summary>
        /// <param name="bCloseWindow">Flag indicating that window is going to be closed just after executing this method</param>
        private int FinishDictationProcess(bool bCloseWindow = true)
        {
            // Starts at 2, the failure status. If an exception is thrown before Finished returns,
            // the caller still gets 2. Status 1 means success; any other value neither closes the
            // window nor shows a message.
            int nStatus = 2;

            // Raised for the whole sequence. It is lowered again below on every path, because the
            // catch block swallows exceptions.
            isModalWindowShown = true;

            try
            {
                // Recognition is stopped and given a 10 ms pause before the audio controls are
                // turned off and the output files are written.
                _oVRManager.StopCurrentActivity();
                System.Threading.Thread.Sleep(10);

                this.SetAudioControlState(false, false);

                // 各ファイルの出力
                nStatus = oFileOperations.Finished(this);

                // The window closes only on success, and only if the caller asked for it. With
                // bCloseWindow false, a status of 1 leaves the window open and the caller decides
                // what to do next.
                if (1 == nStatus)
                {
                    if (bCloseWindow == true)
                    {
                        // Both flags are set before Close() is called, so they are already in
                        // place while the form closes.
                        bFinishFlg = true;
                        isModalWindowShown = false;

                        Close();
                    }
                }
                else if (2 == nStatus)
                {
                    // A failure status returned by Finished and a thrown exception both show the
                    // same message, glossary entry 3928.
                    MessageBox.Show(Glossary.GetString(3928), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch(System.Exception esd)
            {
                // nStatus keeps whatever value it had when the exception was thrown. This is 2 if
                // Finished never returned.
                MessageBox.Show(Glossary.GetString(3928), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FinishDictationProcess", esd.Message);
            }

            // Reached on the success, failure and exception paths alike, so the flag never stays
            // set after this method.
            isModalWindowShown = false;

            return nStatus;
        }

        #region Event(Click)Handler

        // ツールバー(レポート原稿作成)
        private void vreDNSCommandsTBBtnCorrectionDialog_Click(object sender, System.EventArgs e)
        {
            this.ShowCorrectionDialog();
        }

        private void vreDNSCommandsTBBtnSpellDialog_Click(object sender, System.EventArgs e)
        {
            this.ShowDragonSpellDialog();
        }

        private void vreDNSCommandsTBBtnTrainWord_Click(object sender, System.EventArgs e)
        {
            this.ShowDragonTrainwordDialog();
        }

        private void vreDNSCommandsTBBtnAddNewWord_Click(object sender, System.EventArgs e)
        {
            this.ShowDragonAddwordDialog();
        }

        private void vreDNSCommandsTBBtnDragonAudioSetupWizard_Click(object sender, System.EventArgs e)
        {
            this.ShowAudioSetupWizardDialog();
        }

        // Toolbar(System information)
        private void vreVoiceInfoTBBtnChangePriority_Click(object sender, System.EventArgs e)
        {
            oVoiceInformationOperations.ChangePriority();
        }

        /// <summary>
        /// Brings the priority button image and the High/Normal menu checks into line with the
        /// current priority. Any icon size other than Size32 uses the 22-pixel image. Exactly one
        /// of the two menu items ends up checked.
        /// </summary>
        private void ShowPriorityImage()
        {
            if (VoiceRecognitionEventOperation.IsHighPriority() == true)
            {
                if (iconSize == CommonMethods.IconSize.Size32)
                {
                    vreVoiceInfoTBBtnChangePriority.Image = Accessor.GetImage("VRE_TB_Priority_High_32");
                }
                else
                {
                    vreVoiceInfoTBBtnChangePriority.Image = Accessor.GetImage("VRE_TB_Priority_High_22");
                }
                vreVoiceInfoMICPHigh.Checked = true;
                vreVoiceInfoMICPNormal.Checked = false;
            }
            else
            {
                if (iconSize == CommonMethods.IconSize.Size32)
                {
                    vreVoiceInfoTBBtnChangePriority.Image = Accessor.GetImage("VRE_TB_Priority_Normal_32");
                }
                else
                {
                    vreVoiceInfoTBBtnChangePriority.Image = Accessor.GetImage("VRE_TB_Priority_Normal_22");
                }
                vreVoiceInfoMICPHigh.Checked = false;
                vreVoiceInfoMICPNormal.Checked = true;
            }
        }

        private void vreVoiceInfoTBBtnInformationWindow_Click(object sender, System.EventArgs e)
        {
            this.ShowInformationWindow();
        }

        /// <summary>
        /// Displays transcriptionist's work month information window
        /// </summary>
        private void ShowInformationWindow()
        {
            try
            {
                // Places the information window just below its toolbar button, in screen
                // coordinates. X is the form's X, plus the button's X, plus the toolbar's left
                // edge, plus 2. Y adds the toolbar top, the menu strip height, the non-client
                // height (window height minus client height) and the button height. Example: form
                // at (100,50), button X 40, toolbar left 0 gives X=142. Toolbar top 30, menu 24,
                // non-client 30 and button 25 give Y=50+30+24+30+25=159.
                Point group = new Point();
                group.X = (int)(Location.X + (int)vreVoiceInfoTBBtnInformationWindow.Bounds.X +
                    (int)vreVoiceInfoToolbar.Bounds.Left + 2);
                group.Y = (int)(Location.Y + (int)vreVoiceInfoToolbar.Bounds.Top + (int)vreMenuStripMainWnd.Height +
                    (this.Height - this.ClientRectangle.Height) + (int)vreVoiceInfoTBBtnInformationWindow.Height);

                oVoiceInformationOperations.ShowInformationwindow(group, this, false);
            }
            catch(System.Exception esd)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ShowInformationWindow", esd.Message);
            }
        }

        // Toolbar(Job Data)
        /// <summary>
        /// Shows main info window to modify selected job data
        /// </summary>
        private bool ShowEditJobData()
        {
            // Returns true only when both configuration objects exist, uiPromptJobData is 1, and
            // the dialog closes with OK. Every other case returns false, including an exception.
            bool bStatus = false;
            try
            {
                if ((_oIOptionManager != null) && (_objCfgWfVRRealTime != null))
                {
                    if (_objCfgWfVRRealTime.uiPromptJobData == 1)
                    {
                        if (vrEventOperation.ShowEditJobDataDialog(this, true) != DialogResult.OK)
                        {
                            bStatus = false;
                        }
                        else
                        {
                            bStatus = true;
                        }
                    }
                }
            }
            catch(System.Exception esd)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ShowEditJobData", esd.Message);
            }
            return bStatus;
        }

        #region 聞き耳表示処理
        /// <summary>
        /// Defaults to true, so a missing _oIOptionManager, or prompting switched off, counts as
        /// success without showing anything. Only a missing _objCfgWfVRDragonDM returns false.
        /// Passing nDisplayStatus 1 forces the dialog even when uiPromptOpenDragonProfile is not 1.
        /// </summary>
        private bool ShowDragonProfileOpenDialog(int nDisplayStatus = 0)
        {
            bool bStatus = true;
            try
            {
                if (_oIOptionManager != null)
                {
                    if (_objCfgWfVRDragonDM != null)
                    {
                        if (_objCfgWfVRDragonDM.uiPromptOpenDragonProfile == 1 ||
                            nDisplayStatus == 1)
                        {
                            bStatus = this.DisplayDragonOpenProfileDialog(nDisplayStatus);
                        }
                    }
                    else
                    {
                        bStatus = false;
                    }
                }
            }
            catch (System.Exception esd)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ShowDragonProfileOpenDialog()", esd.Message);
            }
            return bStatus;
        }

        private bool DisplayDragonOpenProfileDialog(int nDispStatus)
        {
            // Reset on every call. It is set to 1 only when none of the mapped profiles exists on
            // disk, so callers can tell that case apart from a cancel.
            _nListEmptyCondition = 0;
            bool bStatus = true;

            // The speaker directory is looked up once and cached in sSpeakerDirectory; later calls
            // reuse it.
            if (sSpeakerDirectory == string.Empty)
            {
                sSpeakerDirectory = _oVRManager.GetSpeakerDirectory();
            }

            try
            {
                ProfileMapListWithDefault oMappingList =
                    (ProfileMapListWithDefault)((CfgWfVRDragon)_objCfgWfVRDragonDM).cntMappingList;

                List<OpenDragonProfile.Profile> oProList = new List<OpenDragonProfile.Profile>();

                // All three indexes point into oProList, not into the mapping list, and -1 means
                // not found. nRemovedItems counts skipped mappings, so nCounter - nRemovedItems
                // converts between the two. Example: mappings A (missing), B, C; at C, nCounter is
                // 2 and nRemovedItems is 1, giving index 1.
                int nDefaultProfileIndex = -1;
                int nJobDataProfileIndex = -1;
                int nDefaultProfileIndexCopy = -1;
                int nRemovedItems = 0;

                for (int nCounter = 0; nCounter < oMappingList.Count; nCounter++)
                {
                    OpenDragonProfile.Profile oNewProfile =
                        new OpenDragonProfile.Profile((CfgWfVRUserMapRule)oMappingList[nCounter], true);

                    // Mappings whose DNS profile is not in the speaker directory are left out of
                    // the list entirely.
                    if (_oVRManager.IsSpeakerExists(sSpeakerDirectory, oNewProfile.CfgProfileMap.strDnsProfile.ToString()))
                    {
                        oProList.Add(oNewProfile);

                        // Matches the job's AuthorID, but only when _bJobDataSelectedStatus is
                        // true. If several profiles match, the last one wins.
                        if ((oNewProfile.CfgProfileMap.strAuthorID == vrEventOperation.JobData.AuthorID.ToString())
                            && (_bJobDataSelectedStatus == true))
                        {
                            nDefaultProfileIndex = nCounter - nRemovedItems;
                        }
                        //Open new job window, if authorid of job data matches any profile then highlight that profile
                        if (vrEventOperation.IsNewRecord() == false)
                        {
                            if (oNewProfile.CfgProfileMap.strAuthorID == vrEventOperation.JobData.AuthorID.ToString())
                            {
                                nJobDataProfileIndex = nCounter - nRemovedItems;
                            }
                        }

                        if (oNewProfile.IsDefault == true)
                        {
                            // Taken from oProList.Count after the Add, so it is already an
                            // oProList index. If more than one profile is flagged default, the
                            // last one wins.
                            nDefaultProfileIndexCopy = oProList.Count - 1;
                        }
                    }
                    else
                    {
                        nRemovedItems++;
                    }
                }

                // Precedence for the preselected entry is: existing-record author match, then
                // selected-job author match, then the default flag. If none applies, -1 is passed
                // to the dialog.
                if (nDefaultProfileIndex == -1)
                {
                    nDefaultProfileIndex = nDefaultProfileIndexCopy;
                }

                if(nJobDataProfileIndex != -1)
                {
                    nDefaultProfileIndex = nJobDataProfileIndex;
                }

                if (oProList.Count > 0)
                {
                    // The dialog appears only when there is a real choice or the caller forces it.
                    // A single profile without forcing returns false and leaves
                    // _oCfgWfVRUserMapRule unchanged.
                    if ((oProList.Count > 1) || (nDispStatus == 1))
                    {
                        using (OpenDragonProfile oDialog = new OpenDragonProfile(oProList, nDefaultProfileIndex, true))
                        {
                            if (oDialog.ShowDialog() != DialogResult.OK)
                            {
                                // Cancelling clears any previously chosen mapping rule, so stale
                                // selections are not reused.
                                _oCfgWfVRUserMapRule = null;
                                bStatus = false;
                            }
                            else
                            {
                                _oCfgWfVRUserMapRule = oDialog.SelectedProfile.CfgProfileMap;
                            }
                        }
                    }
                    else
                    {
                        bStatus = false;
                    }
                }
                else
                {
                    _nListEmptyCondition = 1;
                    bStatus = false;
                }
            }
            catch (System.Exception esd)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ShowDragonProfileOpenDialog()", esd.Message);
            }

            return bStatus;
        }
        #endregion 聞き耳表示処理

        private void vreVoiceInfoTBBtnEditJobData_Click(object sender, System.EventArgs e)
        {
            vrEventOperation.ShowEditJobDataDialog(this, false);
        }

        // Toolbar(Dictation)
        private void vreDictationTBBtnRecord_Click(object sender, System.EventArgs e)
        {
            StartStopRecording();
        }

        private void vreDictationTBBtnHome_Click(object sender, System.EventArgs e)
        {
            if (_bRecordingStarted == false)
            {
                JumpToStart();
            }
            else
            {
                // While recording, the jump does not happen here. Pending task 2 is recorded and
                // recording is asked to stop; JumpToStart is not called on this path.
                _nPendingTask = 2;
                _oVRManager.StopRecordingEx();
            }
        }

        private void vreDictationTBBtnRewind_Click(object sender, System.EventArgs e)
        {
            RewindDictation();
        }

        private void vreDictationTBBtnPlayStop_Click(object sender, System.EventArgs e)
        {
            PlayStopDictation();
        }

        private void vreDictationTBBtnFastForward_Click(object sender, System.EventArgs e)
        {
            ForwardDictation();
        }

        private void vreDictationTBBtnEnd_Click(object sender, System.EventArgs e)
        {
            JumpToEnd();
        }

        private void OnVolumeChanged(object sender, DSS.GUIControlLib.ValueChangedEventArgs e)
        {
            // Clamps the slider value to 0..100 before it reaches the system volume helper.
            // Example: 120 becomes 100 and -5 becomes 0.
            int currentValue = (int)e.Value;
            if (currentValue < 0)
            {
                currentValue = 0;
            }
            if (currentValue > 100)
            {
                currentValue = 100;
            }
            if (this._bWin7vista)
            {
                SysVolVista.SetVolume(currentValue);
            }
            else
            {
                SysVolXp.SetVolume(currentValue);
            }
          
        }

        private void vreDictationTBBtnVolume_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a left click opens the volume popup; other buttons return at once.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                ToolStripButton buttonVol = (ToolStripButton)sender;
                DMTMFloatingForm floatingFormVol = new DMTMFloatingForm();
                DMTMSliderBase sliderVol = null;

                // Reads the current system volume through the helper matching _bWin7vista and
                // clamps it to 0..100. The shared slider therefore opens showing the real level.
                int i;
                if (this._bWin7vista)
                {
                    i = SysVolVista.GetVolume();
                }
                else
                {
                    i = SysVolXp.GetVolume();
                }
                if (i > 100)
                {
                    i = 100;
                }
                else if (i < 0)
                {
                    i = 0;
                }
             
                 // The same _octlVolume instance is reused for every popup and hosted in a new
                 // floating form each time.
                 _octlVolume.Value = i;
                 sliderVol = _octlVolume;

                floatingFormVol.IconImage = DSS.GUIResourceLib.Accessor.GetImage("Volume_Popup");

                floatingFormVol.SetControl(sliderVol, 1.0);
                sliderVol.SizeAdjustment(1.0);

                floatingFormVol.StartPosition = FormStartPosition.Manual;
                // Placed under the volume button using the same screen offsets as the information
                // window. This one uses +4 on X and -2 on Y, and does not add the button height.
                floatingFormVol.Location = new Point
                {
                    X = (int)(Location.X + (int)buttonVol.Bounds.X +
                    (int)vreDictationToolbar.Bounds.Left + 4),
                    Y = (int)(Location.Y + (int)vreDictationToolbar.Bounds.Top + 
                    (int)vreMenuStripMainWnd.Height + (this.Height - 
                    this.ClientRectangle.Height) - 2)
                };
                floatingFormVol.TopMost = true;
                // Shown modally, so the lines below run only after the popup closes.
                floatingFormVol.ShowDialog();
                // The reused slider is detached before the floating form is disposed, so the next
                // popup can host it again.
                floatingFormVol.RemoveControl(sliderVol);
                floatingFormVol.Dispose();
            }
            catch (System.Exception esd)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "vreDictationTBBtnVolume_MouseDown", esd.Message);
            }
        }

        // Toolbar(Edit)
        private void vreFontTBBtnBold_Click(object sender, System.EventArgs e)
        {
            // Each toolbar formatting handler here clears _bDNSVoiceCmd before applying its
            // format.
            this._bDNSVoiceCmd = false;
            BoldText();
        }

        private void vreFontTBBtnItalic_Click(object sender, System.EventArgs e)
        {
            this._bDNSVoiceCmd = false;
            ItalicizeText();
        }

        private void vreFontTBBtnUnderline_Click(object sender, System.EventArgs e)
        {
            this._bDNSVoiceCmd = false;
            UnderlineText();
        }

        private void vreFontTBBtnColor_Click(object sender, System.EventArgs e)
        {
            ColorDialog cdlgColor = new ColorDialog();
            cdlgColor.AllowFullOpen = true;
            cdlgColor.ShowHelp = false;
            // The dialog opens with the current selection colour and with the custom colours kept
            // from earlier openings.
            cdlgColor.Color = _orichTextBoxVREditor.SelectionColor;
            if (narrCustomColors != null)
            {
                cdlgColor.CustomColors = narrCustomColors;
            }
            if (cdlgColor.ShowDialog() == DialogResult.OK)
            {
                _orichTextBoxVREditor.SelectionColor = cdlgColor.Color;
                // The selection colour and _colorCache change only on OK.
                _colorCache = cdlgColor.Color;
            }
            // Custom colours are saved even after Cancel. They are cloned so the stored array is
            // separate from the dialog's own array.
            narrCustomColors = (int[])cdlgColor.CustomColors.Clone();
        }

        private void vreFontTBBtnAlignLeft_Click(object sender, System.EventArgs e)
        {
            // Each alignment handler unchecks the other two buttons; it does not set its own
            // Checked state.
            _orichTextBoxVREditor.SelectionAlignment = HorizontalAlignment.Left;
            vreFontTBBtnAlignCenter.Checked = false;
            vreFontTBBtnAlignRight.Checked = false;
        }

        private void vreFontTBBtnAlignCenter_Click(object sender, System.EventArgs e)
        {
            _orichTextBoxVREditor.SelectionAlignment = HorizontalAlignment.Center;
            vreFontTBBtnAlignLeft.Checked = false;
            vreFontTBBtnAlignRight.Checked = false;
        }

        private void vreFontTBBtnAlignRight_Click(object sender, System.EventArgs e)
        {
            _orichTextBoxVREditor.SelectionAlignment = HorizontalAlignment.Right;
            vreFontTBBtnAlignLeft.Checked = false;
            vreFontTBBtnAlignCenter.Checked = false;
        }

        private void vreFontTBBtnBullet_Click(object sender, System.EventArgs e)
        {
            this.BulletText();
        }

        // Toolbar(Device Commands)
        #region ツールバー(Device Commands)

        // Toolbar(Edit)
        private void vreEditTBBtnUndo_Click(object sender, System.EventArgs e)
        {
            // Nothing happens when there is nothing to undo. After an undo, the selection-changed
            // handler is run directly with null sender and arguments; the redo handler does the
            // same.
            if (_orichTextBoxVREditor.CanUndo == true)
            {
                _orichTextBoxVREditor.Undo();
                this.VREditor_SelectionChanged(null, null);
            }
        }

        private void vreEditTBBtnRedo_Click(object sender, System.EventArgs e)
        {
            if (_orichTextBoxVREditor.CanRedo == true)
            {
                _orichTextBoxVREditor.Redo();
                this.VREditor_SelectionChanged(null, null);
            }
        }

        private void vreEditTBBtnCut_Click(object sender, System.EventArgs e)
        {
            _orichTextBoxVREditor.Cut();
        }

        private void vreEditTBBtnCopy_Click(object sender, System.EventArgs e)
        {
            _orichTextBoxVREditor.Copy();
        }

        private void vreEditTBBtnPaste_Click(object sender, System.EventArgs e)
        {
            _orichTextBoxVREditor.Paste();
        }

        #endregion

        #endregion

        #region Private Medthods

        /// <summary>
        /// Used to create toolbar using VoiceRecognition button list
        /// </summary>
        private void InitializeDeviceCommandsToolbar()
        {
            try
            {
                // Returns without adding buttons when the device type is Unknown or the device
                // name is empty.
                if (vrEventOperation.SelectedDeviceType == VoiceRecognitionEventOperation.DeviceTypeForVRE.Unknown)
                {
                    return;
                }

                string sDevice = vrEventOperation.SelectedDeviceName;
                bool bIsOrionUSBDevice = false;

                if (sDevice == string.Empty)
                {
                    return;
                }

                // DR-1000 and DR-2000 are flagged so the image and tooltip lookup treats their
                // buttons differently.
                if ((vrEventOperation.SelectedDeviceName == "DR-1000") || (vrEventOperation.SelectedDeviceName == "DR-2000"))
                {
                    bIsOrionUSBDevice = true;
                }

                // Button images are not rescaled (ImageScaling None), so the strip's scaling size
                // follows the chosen icon size.
                if (iconSize == CommonMethods.IconSize.Size22)
                {
                    vreDeviceCommandsToolbar.ImageScalingSize = new System.Drawing.Size(22, 22);
                }
                else
                {
                    vreDeviceCommandsToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
                }

                // RecMic devices take their buttons from the first element in hstElementList whose
                // exact type is CfgDvElmtDRDirectrec. Derived types do not match.
                if ((vrEventOperation.SelectedDeviceType == VoiceRecognitionEventOperation.DeviceTypeForVRE.RecMic1) ||
                        (vrEventOperation.SelectedDeviceType == VoiceRecognitionEventOperation.DeviceTypeForVRE.RecMic2))
                {
                    CfgDvDevice oDevice;

                    _oIOptionManager.GetCfgDvDevice(
                            vrEventOperation.SelectedDeviceName, out oDevice);

                    CfgDvElmtDRDirectrec oElmtDRDirectrec = null;
                    foreach (DictionaryEntry oEntry in oDevice.hstElementList)
                    {
                        if (oEntry.Value.GetType() == typeof(OptionManagement.CfgDvElmtDRDirectrec))
                        {
                            oElmtDRDirectrec = (CfgDvElmtDRDirectrec)oEntry.Value;
                            break;
                        }
                    }

                    foreach (CfgDvButtonAssign oAssign in oElmtDRDirectrec.arrButtonList)
                    {
                        // A button is added only when its command is in
                        // supportedDeviceCommandsList. The trackball button is skipped unless
                        // trackball use is enabled.
                        if (Array.IndexOf<int>(this.supportedDeviceCommandsList, (int)(oAssign.uiCommand)) >= 0)
                        {
                            if ((oAssign.uiId != TrackBallID) || (vrEventOperation.IsTrackBallEnabled == true))
                            {
                                string strCommandLongName = "";

                                // Commands 601..610 are user commands, indexed as (command - 1) %
                                // 10: 601 gives 0 and 610 gives 609 % 10 = 9. The label becomes
                                // "1:name" through "10:name". A user command with no text gets no
                                // button.
                                if ((oAssign.uiCommand >= 601) && (oAssign.uiCommand <= 610))
                                {
                                    uint nArrayIndex = ((uint)oAssign.uiCommand - 1) % 10;
                                    strCommandLongName = this.GetUserCommand(nArrayIndex);
                                    if (strCommandLongName.Length == 0)
                                    {
                                        continue;
                                    }
                                    strCommandLongName = (nArrayIndex + 1).ToString() + ":" + strCommandLongName;
                                }
                                else
                                {
                                    strCommandLongName = oAssign.strFeatureName;
                                }

                                ToolStripButton btnCommand = new ToolStripButton();
                                btnCommand.ImageScaling = ToolStripItemImageScaling.None;
                                btnCommand.Text = strCommandLongName;

                                // The helper returns "image|tooltip"; the part before the bar
                                // names the image resource and the part after is the tooltip.
                                string[] sImageAndTooltip =
                                    this.GetDeviceButtonImageNameAndTooltipText(oAssign.uiId, oAssign.uiShift, oAssign.uiCtrl, bIsOrionUSBDevice).Split('|');
                                btnCommand.Image = Accessor.GetImage(sImageAndTooltip[0]);
                                btnCommand.ToolTipText = sImageAndTooltip[1];
                                // Tag carries the command number for devButton_Click, which all
                                // device buttons share.
                                btnCommand.Tag = oAssign.uiCommand;
                                btnCommand.Click += new EventHandler(devButton_Click);
                                vreDeviceCommandsToolbar.Items.Add(btnCommand);
                            }
                        }
                    }
                }
                else if (vrEventOperation.SelectedDeviceType == VoiceRecognitionEventOperation.DeviceTypeForVRE.DVR)
                {
                    CfgDvDevice oDevice;
                    _oIOptionManager.GetCfgDvDevice(
                        vrEventOperation.SelectedDeviceName, out oDevice);

                    CfgDvElmtButtonFunction oElmtButtonFunction = null;
                    foreach (DictionaryEntry oEntry in oDevice.hstElementList)
                    {
                        if (oEntry.Value.GetType() == typeof(OptionManagement.CfgDvElmtButtonFunction))
                        {
                            oElmtButtonFunction = (CfgDvElmtButtonFunction)oEntry.Value;
                            break;
                        }
                    }

                    // DVR devices expose three function keys, F1, F2 and F3. Each can become one
                    // button, kept in that order.
                    CfgDvBtnCommand oVoiceRecognition =
                        oElmtButtonFunction.clsVoiceRecognition;

                    // Labels for commands that are not user commands come from this table, keyed
                    // by the command number as a string.
                    Hashtable htDisplayString = GetHashtable();

                    uint[] arrCommandList = { oVoiceRecognition.uiF1, oVoiceRecognition.uiF2, oVoiceRecognition.uiF3 };

                    for (int i = 0; i < arrCommandList.Length; i++)
                    {
                        if (Array.IndexOf<int>(this.supportedDeviceCommandsList, (int)arrCommandList[i]) > -1)
                        {
                            string strCommandLongName = "";

                            if ((arrCommandList[i] >= 601) && (arrCommandList[i] <= 610))
                            {
                                uint nArrayIndex = ((uint)arrCommandList[i] - 1) % 10;
                                strCommandLongName = this.GetUserCommand(nArrayIndex);
                                if (strCommandLongName.Length == 0)
                                {
                                    continue;
                                }
                                strCommandLongName = (nArrayIndex + 1).ToString() + ":" + strCommandLongName;
                            }
                            else
                            {
                                // A command missing from the table gets a null label.
                                strCommandLongName = (string)htDisplayString[arrCommandList[i].ToString()];
                            }

                            ToolStripItem btnCommand = new ToolStripButton();

                            uint uMark;
                            // Picks the image and tooltip lookup by key position: F1 uses 15, F2
                            // uses 16 and F3 uses 20. Shift and Ctrl are passed as 0, and the
                            // DR-1000/DR-2000 flag is not used here.
                            switch (i)
                            {
                                case (0):
                                    uMark = 15;
                                    break;
                                case (1):
                                    uMark = 16;
                                    break;
                                default:
                                    uMark = 20;
                                    break;
                            }

                            string[] sImageAndTooltip = this.GetDeviceButtonImageNameAndTooltipText((uint)uMark, 0, 0, false).Split('|');
                            btnCommand.Image = Accessor.GetImage(sImageAndTooltip[0]);
                            btnCommand.ToolTipText = sImageAndTooltip[1];
                            btnCommand.Tag = arrCommandList[i];
                            btnCommand.Text = strCommandLongName;
                            btnCommand.Click += new EventHandler(devButton_Click);
                            vreDeviceCommandsToolbar.Items.Add(btnCommand);
                        }
                    }
                    
                }
            }
            catch (System.Exception esd)
            {
                // Any failure while building the toolbar is logged. Buttons already added stay in
                // place.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "InitializeDeviceCommandsToolbar", esd.Message);
            }
        }

        #endregion
    }
}
